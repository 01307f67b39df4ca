#!/usr/bin/env bash
# Builds the native stand-ins into stubs/bin (or the folder given): the Win32 library and its
# dllmap, the application stand-in under each application's name in apps/, and the scripts that
# stand in for Windows programs (cmd.exe, ...) in path/, which the tests and the host put on PATH.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/bin}
mkdir -p "$out/apps" "$out/path"
out=$(cd "$out" && pwd)
# Only what is older than its source is made again, so a stand-in that is running keeps its file.
fresh() { [ -e "$2" ] && [ ! "$1" -nt "$2" ]; }
fresh "$here/win32/win32stub.c" "$out/libwin32stub.so" || gcc -shared -fPIC -O2 -o "$out/libwin32stub.so" "$here/win32/win32stub.c"
# The dllmap names the library by its full path, so that a shadow copy of garraTec.dll finds it.
sed "s|target=\"libwin32stub.so\"|target=\"$out/libwin32stub.so\"|" "$here/garraTec.dll.config" > "$out/garraTec.dll.config"
fresh "$here/apps/appstub.c" "$out/apps/appstub" || gcc -O2 -o "$out/apps/appstub" "$here/apps/appstub.c"
for name in Photoshop Illustrator AfterFX InDesign XD CorelDRW; do
  fresh "$out/apps/appstub" "$out/apps/$name" || cp --remove-destination "$out/apps/appstub" "$out/apps/$name"
done
cp -u "$here"/apps/*.js "$out/apps/" 2>/dev/null || true
cp -u "$here"/path/* "$out/path/" 2>/dev/null || true
