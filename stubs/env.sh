# Sourced by check.sh and example.sh: builds the stand-ins and points the programs at them.
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
bash "$here/build.sh" >/dev/null
export LD_LIBRARY_PATH="$here/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export VIRTUAL_SERVER_STANDIN="$here/bin/VirtualServerStandIn.dll"
# Windows Forms needs a display: without one, a virtual one is started for as long as the script runs.
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
    trap "kill $! 2>/dev/null" EXIT
    export DISPLAY=:99
    sleep 1
fi
