#!/usr/bin/env bash
# Builds the native stand-ins into stubs/bin (or the folder given): the Win32 library and its
# dllmap, the application stand-in under each application's name in apps/, and the scripts that
# stand in for Windows programs (cmd.exe, ...) in path/, which the tests and the host put on PATH.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/bin}
mkdir -p "$out/apps" "$out/path"
out=$(cd "$out" && pwd)
gcc -shared -fPIC -O2 -o "$out/libwin32stub.so" "$here/win32/win32stub.c"
# The dllmap names the library by its full path, so that a shadow copy of garraTec.dll finds it.
sed "s|target=\"libwin32stub.so\"|target=\"$out/libwin32stub.so\"|" "$here/garraTec.dll.config" > "$out/garraTec.dll.config"
gcc -O2 -o "$out/apps/appstub" "$here/apps/appstub.c"
for name in Photoshop Illustrator AfterFX InDesign XD CorelDRW; do
  cp "$out/apps/appstub" "$out/apps/$name"
done
cp "$here"/apps/*.js "$out/apps/" 2>/dev/null || true
cp "$here"/path/* "$out/path/" 2>/dev/null || true
