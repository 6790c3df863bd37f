#!/usr/bin/env bash
# Starts the project's own PostgreSQL on 127.0.0.1:$PGPORT (folder .data/pg) and loads
# App_Data/schema.sql with its data into the database pelvelia when that does not exist yet;
# with --reset it loads it anew.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export PGPORT=${PGPORT:-54329} PGOPTIONS="-c client_min_messages=warning"
data=$root/.data/pg
bin=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ ! -f "$data/PG_VERSION" ]; then
  mkdir -p "$data"
  [ "$(id -u)" != 0 ] || chown postgres "$data"
  pg "$bin/initdb" -D "$data" -A trust -U postgres >/dev/null
fi
if ! pg "$bin/pg_ctl" -D "$data" status >/dev/null; then
  pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w start \
    -o "-c listen_addresses=127.0.0.1 -p $PGPORT -k $data" >/dev/null
fi
psql="psql -h 127.0.0.1 -U postgres -v ON_ERROR_STOP=1 -q"
if [ "${1:-}" = --reset ] || ! $psql -d pelvelia -c "select 1" >/dev/null 2>&1; then
  $psql -d postgres -c "DROP DATABASE IF EXISTS pelvelia WITH (FORCE)" -c "CREATE DATABASE pelvelia"
  $psql -d pelvelia -f "$root/004_PELVELIAPortalWebApp/src/App_Data/schema.sql"
fi
