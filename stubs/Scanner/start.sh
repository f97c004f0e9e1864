#!/bin/bash
# Starts the scanner stand-in (scanner.py) behind a pseudo-terminal, the port the program opens,
# and builds the LD_PRELOAD shim (shim.sh) that Mono needs to open it. Runs in the foreground
# until killed. Usage: start.sh [PORT [CONTROL_FOLDER]] (defaults /dev/ttyUSB9 and
# /tmp/ralmetra-scanner); further arguments go to scanner.py. The program must run with
# LD_PRELOAD=<this folder>/bin/libptyshim.so. Press the trigger with press.sh.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
PORT=${1:-/dev/ttyUSB9}
DIR=${2:-/tmp/ralmetra-scanner}
shift $(( $# < 2 ? $# : 2 ))
mkdir -p "$DIR"
bash "$HERE/shim.sh" > /dev/null
exec socat pty,raw,echo=0,link="$PORT" EXEC:"python3 -u $HERE/scanner.py --dir $DIR${*:+ $*}"
