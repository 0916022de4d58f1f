#!/usr/bin/env bash
# Builds the solution and runs the tests under mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet test Solution.sln
