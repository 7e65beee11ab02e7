#!/usr/bin/env bash
# Stops what start.sh started (nginx, the FastCGI server) and MariaDB.
cd "$(dirname "$0")"
RUN="${ASSETEXPERT_RUN:-/var/tmp/assetexpert-web}"
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
[ -x 002_MySqlDb/db/start-db.sh ] && 002_MySqlDb/db/start-db.sh stop
exit 0
