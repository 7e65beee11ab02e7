#!/usr/bin/env bash
# Starts the web application on http://127.0.0.1:8080/ : MariaDB (002_MySqlDb/db/start-db.sh),
# Mono's FastCGI server on 127.0.0.1:9000 (stubs/cmd on its PATH: the cmd.exe BackupRestore starts) and nginx in front of it, all as background processes.
# On a new database it then runs the application's "Verify Database" once (menu, report definitions, category natures).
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
  PATH="$ROOT/stubs/cmd:$PATH" MONO_MANAGED_WATCHER=disabled nohup fastcgi-mono-server4 /applications=/:"$WEB"/ /socket=tcp:127.0.0.1:$FCGI > "$RUN/fastcgi.log" 2>&1 &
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
  case "$code" in 200|302) break;; esac
  [ $i = 120 ] && { echo "the web application did not answer; see $RUN/fastcgi.log" >&2; exit 1; }
  sleep 1
done
# A new database (start-db.sh leaves the mark) gets its menu, report-writer definitions and category
# natures from the application's own "Verify Database" (UpdateDB.aspx), run as the first company's
# admin runs it: sign in (DEMO / Admin / 123, first-company.sql), open the page, press the button.
MARK="${ASSETEXPERT_DB_DIR:-/var/tmp/assetexpert-db}/verify-pending"
if [ -f "$MARK" ]; then
  SITE="http://127.0.0.1:$PORT" JAR="$RUN/verify.cookies" DB="${ASSETEXPERT_DB_NAME:-assetexpert}"
  rm -f "$JAR"
  post_back() {  # GET the page, then post its form back with its hidden fields and the given fields
    local url="$SITE/$1" html tag name args=(); shift
    html=$(curl -s -b "$JAR" -c "$JAR" "$url")
    while read -r tag; do
      name=$(sed -n 's/.* name="\([^"]*\)".*/\1/p' <<< "$tag")
      case " ${*%%=*} " in *" $name "*) continue;; esac   # given below
      [ -n "$name" ] && args+=(--data-urlencode "$name=$(sed -n 's/.* value="\([^"]*\)".*/\1/p' <<< "$tag")")
    done < <(grep -o '<input[^>]*type="hidden"[^>]*>' <<< "$html")
    for f in "$@"; do args+=(--data-urlencode "$f"); done
    curl -s -L -b "$JAR" -c "$JAR" "${args[@]}" "$url"
  }
  company=$(curl -s -G "$SITE/ServiceLogin.asmx/Login" --data-urlencode \
    "LogDet={\"UserName\":\"Admin\",\"DBName\":\"$DB\",\"CompanyCode\":\"DEMO\",\"Password\":\"123\"}" \
    | grep -o '"CompanyId":[0-9]*' | grep -o '[0-9]*$' || true)
  post_back login.aspx "hdnDB=$DB" "hdnUsr=Admin" "hdnCompanyID=${company:-0}" "txtLoginPassword=123" \
    "btnLoginSubmit=Login" > /dev/null
  html=$(post_back UpdateDB.aspx 'ctl00$ContentPlaceHolder1$btnVerify=Verify Database')
  if grep -q "Database verified successfully." <<< "$html"; then
    rm -f "$MARK" "$JAR"
    echo "menu, report definitions and category natures loaded by Verify Database"
  else
    echo "Verify Database did not succeed on the new database; see $RUN/fastcgi.log" >&2
    exit 1
  fi
fi
echo "AssetExpert is up on http://127.0.0.1:$PORT/"
