#!/bin/bash
# Presses the scanner stand-in's trigger. Usage: press.sh [CONTROL_FOLDER] (default /tmp/ralmetra-scanner).
touch "${1:-/tmp/ralmetra-scanner}/trigger"
