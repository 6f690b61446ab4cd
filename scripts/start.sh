#!/usr/bin/env bash
# Starts the SCM web application at http://127.0.0.1:8080/: MariaDB through scripts/setup.sh, the
# build, fastcgi-mono-server4 on src/ (127.0.0.1:9001) and nginx with config/nginx.conf.
# scripts/stop.sh stops the site (MariaDB keeps running).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run=/tmp/scm-nginx

bash "$root/scripts/setup.sh"
dotnet build "$root/src/Web.csproj"

mkdir -p "$run"
setsid fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9001 >"$run/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$run/fastcgi.pid"
nginx -p "$root/" -c config/nginx.conf

for _ in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Home/Index && break
    sleep 1
done
echo "The site answers at http://127.0.0.1:8080/"
