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
SRC="$HERE/../src"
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

root_sql() { mariadb --defaults-file="$CNF" --socket="$SOCK" -uroot --local-infile=1 "$@"; }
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
        flush privileges;"
    root_sql "$DB" < "$HERE/schema.sql"
    root_sql "$DB" < "$HERE/procedures.sql"
    root_sql "$DB" < "$HERE/seed.sql"
    # the menu and the category natures come from the same files "Verify Database" reloads
    root_sql "$DB" -e "load xml local infile '$SRC/mymenu.xml' into table tbl_pages rows identified by '<tbl_pages>';
        load xml local infile '$SRC/categorynature.xml' into table tbl_categorynature rows identified by '<tbl_categorynature>';"
    # the report-writer definitions, as ReportWriter "ImportMaster" reads RW.xml (the record lists keep their CR LF)
    root_sql "$DB" -e "load xml local infile '$SRC/RW.xml' into table tbl_reportmaster rows identified by '<tbl_reportmaster>'
            (rpt_pid, rptname, query, @field_list, default_conditions, querylang, fromcode, conditionspage,
             default_order, filters, default_group, @default_fields)
            set field_list = replace(@field_list, '&#xD;&#xA;', '\\r\\n'),
                default_fields = replace(@default_fields, '&#xD;&#xA;', '\\r\\n');
        load xml local infile '$SRC/RW.xml' into table tbl_reportoptions rows identified by '<tbl_reportoptions>'
            set fromreportwriter = 1, company_fid = 0, inactive = 0;"
    # the first company and its admin user, made by the code's own procedure (it also grants the
    # menu pages to the new admin role, so the menu must be loaded first)
    root_sql "$DB" < "$HERE/first-company.sql"
    echo "database $DB created and loaded"
fi
echo "MariaDB ready on 127.0.0.1:$PORT, database $DB, user $APPUSER"
