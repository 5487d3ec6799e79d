#!/usr/bin/env bash
# Installs from Debian's packages what the build, the tests and the start need, when it is missing.
set -e
packages="mono-runtime libmono-system-web4.0-cil libmono-system-data4.0-cil libmono-sqlite4.0-cil sqlite3 mono-fastcgi-server4 nginx-light"
if ! dpkg -s $packages > /dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $packages > /dev/null
fi
