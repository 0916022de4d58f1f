#!/usr/bin/env bash
# Builds the stand-ins and the solution, and runs the tests under mono.
set -euo pipefail
cd "$(dirname "$0")"
source stubs/env.sh
dotnet test Solution.sln
