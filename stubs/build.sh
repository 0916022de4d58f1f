#!/usr/bin/env bash
# Builds the stand-ins into stubs/bin: libole32.so (CoCreateInstance for the virtual-server
# interop), VirtualServerStandIn.dll (the virtual-machine server's stand-in objects), and
# libkernel32.so, libuser32.so, libshell32.so and libwtsapi32.so (the Windows API for Win32.API).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall $(pkg-config --cflags mono-2) -o bin/libole32.so ole32/ole32.c
for library in kernel32 user32 shell32 wtsapi32; do
    gcc -shared -fPIC -O2 -Wall -o "bin/lib$library.so" "win32/$library.c"
done
dotnet build VirtualServer/VirtualServerStandIn.csproj -nologo -v q
