#!/usr/bin/env bash
# Installs what is missing, loads the database anew, builds and starts the site, and runs the
# tests against it.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
"$root/scripts/install.sh"
"$root/scripts/db.sh" --reset
"$root/scripts/start.sh" --background
trap '"$root/scripts/stop.sh"' EXIT
dotnet test "$root/PELVELIA.slnx" --no-build
