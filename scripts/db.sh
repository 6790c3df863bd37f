#!/usr/bin/env bash
# Starts the project's own PostgreSQL on 127.0.0.1:$PGPORT and loads App_Data/schema.sql with its
# data into the database pelvelia when that does not exist yet; with --reset it loads it anew.
# Its data folder is .data/pg, or for root one in the home of the postgres user (which may not
# reach the checkout).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export PGPORT=${PGPORT:-54329} PGOPTIONS="-c client_min_messages=warning"
bin=$(ls -d /usr/lib/postgresql/*/bin | tail -n 1)
if [ "$(id -u)" = 0 ]; then
  data=$(getent passwd postgres | cut -d: -f6)/pelvelia-$(printf %s "$root" | md5sum | cut -c1-8)
  pg() { runuser -u postgres -- "$@"; }
else
  data=$root/.data/pg
  pg() { "$@"; }
fi
if [ ! -f "$data/PG_VERSION" ]; then
  pg mkdir -p "$data"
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
