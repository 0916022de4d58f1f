# Sourced by check.sh and run.sh: builds the stand-ins and points the programs at them.
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
bash "$here/build.sh" >/dev/null
export LD_LIBRARY_PATH="$here/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export VIRTUAL_SERVER_STANDIN="$here/bin/VirtualServerStandIn.dll"
