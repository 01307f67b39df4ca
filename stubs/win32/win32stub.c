/*
 * Stand-in for the Win32 entry points that garraTec P/Invokes (gdi32, user32, kernel32,
 * wininet), for running the library under Mono on Linux. garraTec.dll.config maps those DLL
 * names to this library. It is not part of garraTec: the test project and the example host
 * build it with gcc (stubs/build.sh) and copy it beside garraTec.dll.
 *
 * The font table is real: like Windows, which keeps added fonts for the session across
 * processes, the table is kept in a file under the temp folder ($TMPDIR or /tmp), one line a
 * reference to a font file. There are no windows here, so no window is ever found.
 */
#define _GNU_SOURCE
#include <ifaddrs.h>
#include <limits.h>
#include <net/if.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_WINDOW_HANDLE 1400
#define HWND_BROADCAST 0xFFFF

static __thread int last_error;

static void table_path(char *buf, size_t size)
{
    const char *tmp = getenv("TMPDIR");
    snprintf(buf, size, "%s/win32stub-fonttable", tmp && *tmp ? tmp : "/tmp");
}

/* The number of fonts a file holds by its sfnt header: 1 for TrueType/OpenType, the count of a
 * collection, 0 when it isn't a font. */
static int count_fonts(FILE *f)
{
    unsigned char h[12];
    if (fread(h, 1, sizeof h, f) < 4)
        return 0;
    if (!memcmp(h, "\0\1\0\0", 4) || !memcmp(h, "OTTO", 4) || !memcmp(h, "true", 4) || !memcmp(h, "typ1", 4))
        return 1;
    if (!memcmp(h, "ttcf", 4))
        return (int)((uint32_t)h[8] << 24 | (uint32_t)h[9] << 16 | (uint32_t)h[10] << 8 | h[11]);
    return 0;
}

int AddFontResource(const char *fileName)
{
    char full[PATH_MAX], table[PATH_MAX];
    FILE *f = fileName && realpath(fileName, full) ? fopen(full, "rb") : NULL;
    if (!f) {
        last_error = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    int count = count_fonts(f);
    fclose(f);
    if (count <= 0) {
        last_error = ERROR_INVALID_DATA;
        return 0;
    }
    table_path(table, sizeof table);
    FILE *t = fopen(table, "a");
    if (!t) {
        last_error = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    fprintf(t, "%s\n", full);
    fclose(t);
    return count;
}

/* Drops one reference to the file; nonzero only when the table held it. */
int RemoveFontResource(const char *fileName)
{
    char full[PATH_MAX], table[PATH_MAX], line[PATH_MAX + 2];
    if (!fileName || !realpath(fileName, full))
        snprintf(full, sizeof full, "%s", fileName ? fileName : "");
    table_path(table, sizeof table);
    FILE *t = fopen(table, "r");
    char *kept = NULL;
    size_t keptSize = 0;
    FILE *out = open_memstream(&kept, &keptSize);
    int found = 0;
    if (t) {
        while (fgets(line, sizeof line, t)) {
            line[strcspn(line, "\n")] = 0;
            if (!found && !strcmp(line, full))
                found = 1;
            else
                fprintf(out, "%s\n", line);
        }
        fclose(t);
    }
    fclose(out);
    if (found && (t = fopen(table, "w"))) {
        fwrite(kept, 1, keptSize, t);
        fclose(t);
    }
    free(kept);
    if (!found)
        last_error = ERROR_FILE_NOT_FOUND;
    return found;
}

/* Only the broadcast has a receiver: there are no windows here. */
int PostMessage(int hWnd, int msg, int wParam, int lParam)
{
    (void)msg; (void)wParam; (void)lParam;
    if (hWnd == HWND_BROADCAST)
        return 1;
    last_error = ERROR_INVALID_WINDOW_HANDLE;
    return 0;
}

int GetLastError(void)
{
    return last_error;
}

/* True when a network interface other than loopback is up. */
int InternetGetConnectedState(int description, int reservedValue)
{
    (void)description; (void)reservedValue;
    struct ifaddrs *list, *i;
    int connected = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (i = list; i; i = i->ifa_next)
        if ((i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    return connected;
}

void *FindWindowEx(void *parent, void *child, const char *className, const char *windowName)
{
    (void)parent; (void)child; (void)className; (void)windowName;
    return NULL;
}

int ShowWindowAsync(void *hWnd, int cmdShow)
{
    (void)hWnd; (void)cmdShow;
    last_error = ERROR_INVALID_WINDOW_HANDLE;
    return 0;
}

int SetForegroundWindow(void *hWnd)
{
    (void)hWnd;
    return 0;
}
