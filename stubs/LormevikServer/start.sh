#!/bin/bash
# Stand-in for the product's server: starts PostgreSQL (seeded with the sample database) and the server stand-in in the background.
# Usage: stubs/LormevikServer/start.sh [PORT]  (PORT defaults to the Port setting of app.config, 8090).
# The server's output goes to bin/server.log, its process id to bin/server.pid; running this again restarts it.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8090}

if ! command -v pg_ctlcluster > /dev/null; then
    apt-get update && apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$version *main " || pg_createcluster "$version" main
pg_ctlcluster "$version" main start > /dev/null 2>&1 || pg_lsclusters -h | grep -q "^$version *main .*online"
su postgres -c "psql -q -v ON_ERROR_STOP=1" < "$here/data/seed.sql"

exe="$here/bin/Debug/site/bin/LormevikServer.exe"
[ -f "$exe" ] || dotnet build "$here/LormevikServer.csproj"
if [ -f "$here/bin/server.pid" ]; then
    kill "$(cat "$here/bin/server.pid")" 2> /dev/null || true
    sleep 1
fi
nohup mono "$exe" --port "$port" > "$here/bin/server.log" 2>&1 &
echo $! > "$here/bin/server.pid"
for i in $(seq 1 60); do
    if (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; then
        echo "Lormevik server stand-in on http://127.0.0.1:$port; templates in $here/bin/Debug/site/TemplateLibrary"
        exit 0
    fi
    sleep 1
done
echo "The server stand-in did not start; see $here/bin/server.log" >&2
exit 1
