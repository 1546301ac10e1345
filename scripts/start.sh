#!/usr/bin/env bash
# Starts the database and the printer, builds (incremental), and runs the example host:
#   scripts/start.sh                              the order sets window (套餐医嘱定义)
#   scripts/start.sh discharge PATIENT_ID VISIT_ID the discharge drugs panel (出院带药)
#   scripts/start.sh --sample [...]               first loads tests/data/sample.sql (replaces the
#                                                 data of the tables it fills)
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
bash scripts/db.sh
if [ "${1:-}" = "--sample" ]; then
    shift
    PGPASSWORD=emr psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "${EMR_PGPORT:-55432}" -U emr -d emr \
        -f tests/data/sample.sql
fi
bash scripts/printer.sh
dotnet build example/EMRHost.csproj -nologo -v q
exe=example/bin/Debug/net48/EMRHost.exe
if [ -n "${DISPLAY:-}" ]; then
    exec env -u MONO_IOMAP mono "$exe" "$@"
fi
exec env -u MONO_IOMAP xvfb-run -a mono "$exe" "$@"
