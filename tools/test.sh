#!/bin/bash
# Builds src/, stubs/ and tests/ and runs the tests under Xvfb; prints "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build Ralmetra.slnx -c Release -nologo -v q
export MONO_IOMAP=all
rm -rf tests/results
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Ralmetra.Tests -c Release --no-build \
	--logger "trx;LogFileName=results.trx" --results-directory tests/results
rc=$?
python3 - <<'PY'
import re
t = open('tests/results/results.trx').read()
c = dict(re.findall(r'(total|executed|passed|failed)="(\d+)"', re.search(r'<Counters[^>]*>', t).group(0)))
print(f"{c['passed']} passed, {c['failed']} failed, {int(c['total']) - int(c['executed'])} skipped")
PY
exit $rc
