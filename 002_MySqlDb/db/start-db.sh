#!/bin/sh
# Starts MariaDB for AssetExpert on 127.0.0.1:3306 and loads the database when it is new.
#   start-db.sh          start (or reuse the server this script started), create and load the database
#   start-db.sh stop     stop the server this script started (also: --stop)
# Environment (all optional):
#   ASSETEXPERT_DB_DIR   data directory, outside the repository (default /var/tmp/assetexpert-db)
#   ASSETEXPERT_DB_NAME  database name       (default assetexpert)
#   ASSETEXPERT_DB_USER  application user    (default assetexpert)
#   ASSETEXPERT_DB_PASS  its password        (default assetexpert)
#   ASSETEXPERT_DB_PORT  port on 127.0.0.1   (default 3306)
# The first company is DEMO with the user Admin, password 123 (first-company.sql).
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
DIR=${ASSETEXPERT_DB_DIR:-/var/tmp/assetexpert-db}
DB=${ASSETEXPERT_DB_NAME:-assetexpert}
APPUSER=${ASSETEXPERT_DB_USER:-assetexpert}
APPPASS=${ASSETEXPERT_DB_PASS:-assetexpert}
PORT=${ASSETEXPERT_DB_PORT:-3306}
CNF="$HERE/my.cnf"
SOCK="$DIR/mysqld.sock"
PIDF="$DIR/mysqld.pid"
RUNAS=""
[ "$(id -u)" = 0 ] && RUNAS="--user=root"

root_sql() { mariadb --defaults-file="$CNF" --socket="$SOCK" -uroot "$@"; }
ours_up() { mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; }
port_up() { mariadb-admin --host=127.0.0.1 --port=$PORT --connect-timeout=2 ping >/dev/null 2>&1; }

case "$1" in
stop|--stop)
    if [ -f "$PIDF" ]; then
        kill "$(cat "$PIDF")"
        while [ -f "$PIDF" ]; do sleep 0.5; done
        echo "MariaDB stopped"
    else
        echo "MariaDB is not running from $DIR"
    fi
    exit 0;;
esac

if ! ours_up && port_up; then
    # another server holds 127.0.0.1:3306: use it if it already has the database
    if mariadb -h127.0.0.1 -P$PORT -u"$APPUSER" -p"$APPPASS" "$DB" -e "select 1 from tbl_version" >/dev/null 2>&1; then
        echo "MariaDB on 127.0.0.1:3306 already holds database $DB; using it"
        exit 0
    fi
    # the distribution's own service (started when mariadb-server was installed) lacks these
    # settings; stop it so that this configuration can take the port
    if mariadb-admin --socket=/run/mysqld/mysqld.sock -uroot shutdown >/dev/null 2>&1; then
        echo "stopped the distribution's MariaDB service that held 127.0.0.1:3306"
        while port_up; do sleep 0.5; done
    else
        echo "127.0.0.1:3306 is taken by another server without database $DB; stop it first" >&2
        exit 1
    fi
fi

if ! ours_up; then
    if [ ! -d "$DIR/mysql" ]; then
        mkdir -p "$DIR"
        mariadb-install-db --defaults-file="$CNF" --datadir="$DIR" $RUNAS \
            --auth-root-authentication-method=normal --skip-test-db > "$DIR/install.log" 2>&1
    fi
    mariadbd --defaults-file="$CNF" --datadir="$DIR" --socket="$SOCK" --pid-file="$PIDF" --port="$PORT" \
        $RUNAS --log-error="$DIR/error.log" > /dev/null 2>&1 &
    i=0
    until ours_up; do
        i=$((i + 1))
        if [ $i -gt 120 ]; then echo "MariaDB did not start, see $DIR/error.log" >&2; exit 1; fi
        sleep 0.5
    done
fi

if [ -z "$(root_sql -N -e "show databases like '$DB'")" ]; then
    root_sql -e "create database \`$DB\` character set utf8mb4 collate utf8mb4_general_ci;
        create user if not exists '$APPUSER'@'%' identified by '$APPPASS';
        create user if not exists '$APPUSER'@'localhost' identified by '$APPPASS';
        grant all privileges on \`$DB\`.* to '$APPUSER'@'%';
        grant all privileges on \`$DB\`.* to '$APPUSER'@'localhost';
        grant set user on *.* to '$APPUSER'@'%';
        grant set user on *.* to '$APPUSER'@'localhost';
        flush privileges;"
    # (set user above: a Backup/Restore dump, restored as the application user, recreates the views root defined)
    root_sql "$DB" < "$HERE/schema.sql"
    root_sql "$DB" < "$HERE/procedures.sql"
    root_sql "$DB" < "$HERE/seed.sql"
    # the first company and its admin user, made by the code's own procedure
    root_sql "$DB" < "$HERE/first-company.sql"
    # the menu (mymenu.xml), the report-writer definitions (RW.xml) and the category natures
    # (categorynature.xml) come from the code's own "Verify Database", which start.sh runs once
    # the site is up (its admin role gets the new menu pages)
    touch "$DIR/verify-pending"
    echo "database $DB created and loaded"
fi
echo "MariaDB ready on 127.0.0.1:$PORT, database $DB, user $APPUSER"
