#!/bin/bash
# Builds ptyshim.c (gcc) into bin/libptyshim.so when it is missing or older, and prints its path:
# run Mono with LD_PRELOAD=$(bash stubs/Scanner/shim.sh) to let it open the stand-in's port.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$HERE/bin"
if [ ! -f "$HERE/bin/libptyshim.so" ] || [ "$HERE/ptyshim.c" -nt "$HERE/bin/libptyshim.so" ]; then
	gcc -shared -fPIC -o "$HERE/bin/libptyshim.so" "$HERE/ptyshim.c" -ldl
fi
echo "$HERE/bin/libptyshim.so"
