#!/usr/bin/env bash
# Starts the web application on http://127.0.0.1:8080/ : MariaDB (002_MySqlDb/db/start-db.sh),
# Mono's FastCGI server on 127.0.0.1:9000 and nginx in front of it, all as background processes.
# The web root must be writable: the application saves web.config at start and keeps ViewState in temp/.
# Usage: ./start.sh [--no-build]      stop with ./stop.sh
set -euo pipefail
cd "$(dirname "$0")"
ROOT="$PWD"
WEB="$ROOT/002_MySqlDb/src"
RUN="${ASSETEXPERT_RUN:-/var/tmp/assetexpert-web}"
PORT="${ASSETEXPERT_PORT:-8080}"
FCGI="${ASSETEXPERT_FCGI_PORT:-9000}"
export MONO_IOMAP=all
[ "${1:-}" = "--no-build" ] || dotnet build 002_MySqlDb/AssetExpert.csproj -nologo -v q
002_MySqlDb/db/start-db.sh
mkdir -p "$RUN" "$WEB/temp"
if ! (exec 3<>/dev/tcp/127.0.0.1/$FCGI) 2>/dev/null; then
  MONO_MANAGED_WATCHER=disabled nohup fastcgi-mono-server4 /applications=/:"$WEB"/ /socket=tcp:127.0.0.1:$FCGI > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
fi
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 64m;
  client_body_temp_path $RUN/body; fastcgi_temp_path $RUN/fcgi; proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi; scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB;
    index Index.aspx;
    location ~* \.(js|css|png|gif|jpg|ico|htm|html)$ { try_files \$uri @app; }
    location / { try_files /nonexistent @app; }
    location @app {
      fastcgi_pass 127.0.0.1:$FCGI;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
if [ -f "$RUN/nginx.pid" ] && kill -0 "$(cat "$RUN/nginx.pid")" 2>/dev/null; then
  nginx -c "$RUN/nginx.conf" -s reload
else
  nginx -c "$RUN/nginx.conf"
fi
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/login.aspx" || true)
  case "$code" in 200|302) echo "AssetExpert is up on http://127.0.0.1:$PORT/"; exit 0;; esac
  sleep 1
done
echo "the web application did not answer; see $RUN/fastcgi.log" >&2
exit 1
