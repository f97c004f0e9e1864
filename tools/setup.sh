#!/bin/bash
# Installs the Debian packages the build, the tests and the program need, when they are missing,
# and starts the CUPS scheduler with the cups-pdf queue "PDF" (the printer the reports go to: a
# print lands as a PDF in ~/PDF of the user) when it is not running.
PKGS="mono-complete xvfb libgdiplus xdotool imagemagick socat gcc python3 cups printer-driver-cups-pdf python3-aiosmtpd"
MISSING=""
for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || MISSING="$MISSING $p"; done
if [ -n "$MISSING" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $MISSING >/dev/null
fi
if [ "$(lpstat -r 2>/dev/null)" != "scheduler is running" ]; then
	cupsd
	until [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ]; do sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
	lpadmin -d PDF
fi
