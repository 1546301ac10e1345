#!/usr/bin/env bash
# Builds everything and runs the tests (xunit under Mono and Xvfb) against a fresh database.
# Installs the Debian packages that a fresh machine lacks. Exits non-zero when anything fails.
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
missing=""
for p in mono-complete xvfb xauth cups printer-driver-cups-pdf fonts-wqy-zenhei postgresql poppler-utils; do
    dpkg -s "$p" 2>/dev/null | grep -q '^Status: install ok installed' || missing="$missing $p"
done
if [ -n "$missing" ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q && apt-get install -y -q $missing </dev/null
fi
bash scripts/db.sh --reset
bash scripts/printer.sh
dotnet build EMRDoctOrder.sln -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')"
runner="${runner%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xml=tests/bin/TestResult.xml
rm -f "$xml"
rc=0
env -u MONO_IOMAP xvfb-run -a mono "$runner" tests/bin/Debug/net48/EMRDoctOrder.Tests.dll \
    -parallel none -xml "$xml" || rc=$?
python3 - "$xml" <<'PY' || rc=1
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().findall("assembly")
n = lambda k: sum(int(x.get(k, 0)) for x in a)
print(f"{n('passed')} passed, {n('failed') + n('errors')} failed" + (f", {n('skipped')} skipped" if n("skipped") else ""))
PY
exit $rc
