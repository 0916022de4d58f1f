#!/usr/bin/env bash
# Builds an example of examples/ and starts it under mono with the stand-ins, for instance:
#   bash example.sh VirtualServerExample
set -euo pipefail
cd "$(dirname "$0")"
source stubs/env.sh
dotnet build "examples/$1" -nologo -v q >/dev/null
mono "examples/$1/bin/Debug/net48/$1.exe"
