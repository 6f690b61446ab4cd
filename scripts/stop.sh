#!/usr/bin/env bash
# Stops what scripts/start.sh started: nginx and fastcgi-mono-server4.
root=$(cd "$(dirname "$0")/.." && pwd)
nginx -p "$root/" -c config/nginx.conf -s stop
kill "$(cat /tmp/scm-nginx/fastcgi.pid)"
