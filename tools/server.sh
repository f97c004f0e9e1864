#!/bin/bash
# Builds and runs the records server's stand-in (stubs/RecordsServer) on 127.0.0.1.
# Port: RALMETRA_PORT (8420), store: RALMETRA_DATA ($HOME/.ralmetra-server). The first run needs the
# first clinic and its owner: --clinic "Name" --user owner --password pw [--display "Owner Name"].
set -e
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build stubs/RecordsServer/RecordsServer.csproj -c Release -nologo -v q >/dev/null
exec mono stubs/RecordsServer/bin/Release/net48/RecordsServer.exe --port "${RALMETRA_PORT:-8420}" \
	--data "${RALMETRA_DATA:-$HOME/.ralmetra-server}" "$@"
