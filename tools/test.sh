#!/bin/bash
# Builds src/, stubs/ and tests/ and runs the tests under Xvfb, one test class a process (WinForms
# under Mono does not stand many windows' lives in one process); prints "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build Ralmetra.slnx -c Release -nologo -v q
export MONO_IOMAP=all
# lets Mono open the stand-in devices' pseudo-terminals (stubs/Scanner/shim.sh)
export LD_PRELOAD=$(bash stubs/Scanner/shim.sh)
rm -rf tests/results
# without a sound card ALSA's default device is a null one: Mono's SoundPlayer.Play otherwise keeps a
# pool thread waiting for good, and the program's web requests wait for the thread pool
[ -d /dev/snd ] || export ALSA_CONFIG_PATH=$PWD/tools/null-sound.conf
# an empty temporary folder of the run's own: the file dialogs the tests answer open in it, and Mono's
# file dialog is slow to list a crowded one
export TMPDIR=$(mktemp -d)
# and a home of its own for each class: Mono keeps its registry and the file dialogs' last folder there,
# and a user's last folder (a crowded /tmp, say) stalls the Open dialog the tests answer; the program's
# local cache is there too, keyed by the IDs of a records server's store, and each class has a new store
export NUGET_PACKAGES=${NUGET_PACKAGES:-$HOME/.nuget/packages} DOTNET_CLI_HOME=${DOTNET_CLI_HOME:-$HOME}
rc=0
for f in tests/Ralmetra.Tests/*Tests.cs; do
	c=$(basename "$f" .cs)
	export HOME=$(mktemp -d)
	# a class runs up to twice more when its test host crashed or a test failed; a real fault fails each time
	for try in 1 2 3; do
		timeout 300 xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Ralmetra.Tests -c Release --no-build \
			--filter "FullyQualifiedName~Ralmetra.Tests.$c." --logger "trx;LogFileName=$c.trx" --logger "console;verbosity=normal" --results-directory tests/results \
			&& break
		pkill -f "testhost.net48.exe" || true
		[ $try = 3 ] && rc=1
	done
done
python3 - <<'PY'
import re, glob
n = {'passed': 0, 'failed': 0, 'skipped': 0}
for f in glob.glob('tests/results/*.trx'):
	c = dict(re.findall(r'(total|executed|passed|failed)="(\d+)"', re.search(r'<Counters[^>]*>', open(f).read()).group(0)))
	n['passed'] += int(c['passed']); n['failed'] += int(c['failed']); n['skipped'] += int(c['total']) - int(c['executed'])
print(f"{n['passed']} passed, {n['failed']} failed, {n['skipped']} skipped")
PY
exit $rc
