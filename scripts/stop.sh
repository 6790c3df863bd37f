#!/usr/bin/env bash
# Stops what scripts/start.sh started.
root=$(cd "$(dirname "$0")/.." && pwd)
for name in nginx fastcgi mail; do
  pidfile=$root/.run/$name.pid
  [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null
  rm -f "$pidfile"
done
exit 0
