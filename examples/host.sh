#!/usr/bin/env bash
# Starts the example host: builds it, then runs `mono Host.exe <StartupMethod> [argument]` from
# the current folder, with MONO_IOMAP=all (backslash paths map to folders) and the stand-in
# programs of stubs/path (cmd.exe, wscript.exe, Explorer.exe) on PATH.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=$here/Host/bin/Debug/net48
log=$(mktemp)
dotnet build "$here/Host/Host.csproj" > "$log" || { cat "$log"; rm -f "$log"; exit 1; }
rm -f "$log"
PATH=$out/path:$PATH MONO_IOMAP=all exec mono "$out/Host.exe" "$@"
