#!/usr/bin/env bash
# Builds the stand-ins into stubs/bin: libole32.so (CoCreateInstance for the virtual-server
# interop) and VirtualServerStandIn.dll (the virtual-machine server's stand-in objects).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall $(pkg-config --cflags mono-2) -o bin/libole32.so ole32/ole32.c
dotnet build VirtualServer/VirtualServerStandIn.csproj -nologo -v q
