#!/usr/bin/env bash
# Builds, creates the database from db/ when it is missing, and serves the screen on 127.0.0.1:8080
# (fastcgi-mono-server4 behind nginx) until Ctrl-C.
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build src/UID02116A.csproj -nologo -v q
mkdir -p web/App_Data run
[ -f web/App_Data/ports.db ] || cat db/schema.sql db/data.sql | sqlite3 web/App_Data/ports.db
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
nginx -p "$PWD" -c scripts/nginx.conf -g 'daemon off;' &
echo "Open http://127.0.0.1:8080/UID02116A.aspx?ZZLiveBlock=DEMO"
wait
