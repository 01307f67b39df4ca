#!/usr/bin/env bash
# Builds the native stand-ins into stubs/bin (or the folder given): the Win32 library.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/bin}
mkdir -p "$out"
gcc -shared -fPIC -O2 -o "$out/libwin32stub.so" "$here/win32/win32stub.c"
cp "$here/garraTec.dll.config" "$out/"
