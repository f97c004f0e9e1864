#!/bin/bash
# Starts the range-of-motion device stand-in (romdevice.py) behind a pseudo-terminal, the port the
# program opens. Runs in the foreground until killed. Usage: start.sh [PORT [CONTROL_FOLDER]]
# (defaults /dev/ttyUSB8 and /tmp/ralmetra-rom). The program must run with
# LD_PRELOAD=$(bash stubs/Scanner/shim.sh) (built here when missing) and with its ROM port set to
# PORT (Setup > ROM > Port, or the registry value ROMPort under HKEY_CURRENT_USER\SOFTWARE\Ralmetra\ROM).
# Set the pose the patient holds with pose.sh.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
PORT=${1:-/dev/ttyUSB8}
DIR=${2:-/tmp/ralmetra-rom}
mkdir -p "$DIR"
bash "$HERE/../Scanner/shim.sh" > /dev/null
exec socat pty,raw,echo=0,link="$PORT" EXEC:"python3 -u $HERE/romdevice.py --dir $DIR"
