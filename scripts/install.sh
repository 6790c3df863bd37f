#!/usr/bin/env bash
# Puts on this machine the Debian packages PELVELIA builds and runs with.
set -euo pipefail
packages="mono-complete libmono-system-web-mvc3.0-cil mono-fastcgi-server4 nginx-light postgresql"
if ! dpkg -s $packages >/dev/null 2>&1; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y $packages
fi
