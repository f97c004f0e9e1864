#!/bin/bash
# Installs the Debian packages the build, the tests and the program need, when they are missing.
PKGS="mono-complete xvfb libgdiplus xdotool imagemagick socat gcc python3"
MISSING=""
for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || MISSING="$MISSING $p"; done
if [ -n "$MISSING" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $MISSING >/dev/null
fi
