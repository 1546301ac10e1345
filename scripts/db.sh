#!/usr/bin/env bash
# Starts the project's own PostgreSQL server on 127.0.0.1 and creates the database from db/.
#   scripts/db.sh          start (if not running) and create the database once
#   scripts/db.sh --reset  drop the database and create it again from db/schema.sql
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
bin=/usr/lib/postgresql/15/bin
data=${EMR_PGDATA:-/var/tmp/emr-pgdata}
port=${EMR_PGPORT:-55432}
as_pg() { runuser -u postgres -- "$@"; }

if [ ! -s "$data/PG_VERSION" ]; then
    mkdir -p "$data" && chown postgres:postgres "$data" && chmod 700 "$data"
    echo postgres > "$data.pw" && chown postgres "$data.pw"
    as_pg "$bin/initdb" -D "$data" -E UTF8 --locale=C.UTF-8 -A scram-sha-256 -U postgres --pwfile="$data.pw" >/dev/null
    rm -f "$data.pw"
fi
if ! pg_isready -q -h 127.0.0.1 -p "$port"; then
    # No server answers: lock files left by one that is gone may name a live process of another program.
    rm -f "$data/postmaster.pid" "$data"/.s.PGSQL.*
    as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
        -o "-c listen_addresses=127.0.0.1 -c port=$port -c unix_socket_directories=$data" start >/dev/null
fi
psql_pg() { PGPASSWORD=postgres psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres "$@"; }
if [ "${1:-}" = "--reset" ]; then
    psql_pg -d postgres -c "DROP DATABASE IF EXISTS emr" 
fi
if [ -z "$(psql_pg -d postgres -tAc "SELECT 1 FROM pg_roles WHERE rolname='emr'")" ]; then
    psql_pg -d postgres -c "CREATE ROLE emr LOGIN PASSWORD 'emr'"
fi
if [ -z "$(psql_pg -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname='emr'")" ]; then
    psql_pg -d postgres -c "CREATE DATABASE emr OWNER emr ENCODING 'UTF8'"
    PGPASSWORD=emr psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U emr -d emr -f "$root/db/schema.sql"
fi
echo "PostgreSQL on 127.0.0.1:$port, database emr"
