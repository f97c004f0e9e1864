#!/bin/bash
# Builds and starts the program under Mono (under Xvfb when there is no display); arguments go to the program.
set -e
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build src/Ralmetra.csproj -c Release -nologo -v q
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
	exec xvfb-run -a -s "-screen 0 1280x1024x24" mono src/bin/Release/net48/Ralmetra.exe "$@"
fi
exec mono src/bin/Release/net48/Ralmetra.exe "$@"
