#!/bin/bash
# Builds and starts the program under Mono (under Xvfb when there is no display); arguments go to
# the program. Starts the records server's stand-in when nothing listens on its port, and points
# the program's ServerAddress setting at it.
set -e
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build src/Ralmetra.csproj -c Release -nologo -v q
PORT=${RALMETRA_PORT:-8420}
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
	bash tools/server.sh > /tmp/ralmetra-server.log 2>&1 &
	SERVER=$!
	until (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do
		if ! kill -0 $SERVER 2>/dev/null; then cat /tmp/ralmetra-server.log; exit 1; fi
		sleep 0.5
	done
	trap 'kill $SERVER' EXIT
fi
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra\", \"ServerAddress\", \"http://127.0.0.1:$PORT\");"
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
	xvfb-run -a -s "-screen 0 1280x1024x24" mono src/bin/Release/net48/Ralmetra.exe "$@"
else
	mono src/bin/Release/net48/Ralmetra.exe "$@"
fi
