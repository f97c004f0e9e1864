#!/bin/bash
# Sets the pose the patient holds the range-of-motion device in: the angles of axis 0 and axis 1.
# Usage: pose.sh A B [CONTROL_FOLDER] (default /tmp/ralmetra-rom); pose.sh off [CONTROL_FOLDER]
# lets the patient move freely again.
if [ "$1" = off ]; then rm -f "${2:-/tmp/ralmetra-rom}/pose"; exit; fi
DIR=${3:-/tmp/ralmetra-rom}
echo "$1 $2" > "$DIR/pose.new" && mv "$DIR/pose.new" "$DIR/pose"
