#!/usr/bin/env bash
# Installs what is missing, builds, loads the database anew and runs the tests.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
"$root/scripts/install.sh"
"$root/scripts/db.sh" --reset
dotnet test "$root/PELVELIA.slnx"
