#!/usr/bin/env bash
# Builds PELVELIA and serves it on http://127.0.0.1:8080/: the project's PostgreSQL with its data,
# a mail sink on 127.0.0.1:2525 that prints each mail to .run/mail.log, Mono's FastCGI server
# and nginx in front of it. Runs until Ctrl+C; with --background it returns once the site answers
# and scripts/stop.sh stops it.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
web=$root/004_PELVELIAPortalWebApp/src
"$root/scripts/install.sh"
"$root/scripts/db.sh"
dotnet build "$root/PELVELIA.slnx"
"$root/scripts/stop.sh"
mkdir -p "$root/.run/tmp"
cd "$root/.run"
python3 -u -W ignore::DeprecationWarning -m smtpd -n -c DebuggingServer 127.0.0.1:2525 >>mail.log 2>&1 &
echo $! >mail.pid
(cd "$web" && exec fastcgi-mono-server4 /socket=tcp:127.0.0.1:9081 /applications=/:"$web") >fastcgi.log 2>&1 &
echo $! >fastcgi.pid
nginx -p "$root/.run/" -c "$root/scripts/nginx.conf" >nginx.log 2>&1 &
for i in $(seq 120); do
  curl -sf -o /dev/null http://127.0.0.1:8080/ && break
  sleep 1
done
echo "PELVELIA is served on http://127.0.0.1:8080/ (mails: .run/mail.log)"
if [ "${1:-}" != --background ]; then
  trap '"$root/scripts/stop.sh"' EXIT
  wait
fi
