/*
 * Stand-in for a desktop application that garraTec drives by script: Photoshop, Illustrator,
 * AfterFX, InDesign, XD and CorelDRW. stubs/build.sh copies this one program under each of those
 * names, because the code finds the application's process by its executable's name and then runs
 * that same executable with a script.
 *
 * With no argument it stays running, as the application does. Given a script (After Effects
 * passes "-r <file>"), it has the Node.js runner beside it (runner.js) execute the script against
 * this application's open document, and exits with the runner's status.
 */
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    char self[PATH_MAX], dir[PATH_MAX], name[PATH_MAX], runner[PATH_MAX + 16];
    ssize_t n;

    if (argc < 2) {
        for (;;)
            pause();
    }
    n = readlink("/proc/self/exe", self, sizeof self - 1);
    if (n < 0) {
        perror("readlink");
        return 1;
    }
    self[n] = 0;
    strcpy(dir, self);
    strcpy(name, self);
    snprintf(runner, sizeof runner, "%s/runner.js", dirname(dir));

    char *args[argc + 4];
    args[0] = "node";
    args[1] = runner;
    args[2] = basename(name);
    for (int i = 1; i < argc; i++)
        args[i + 2] = argv[i];
    args[argc + 2] = NULL;
    execvp("node", args);
    perror("node");
    return 1;
}
