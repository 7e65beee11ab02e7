#!/bin/sh
# Starts MariaDB for AssetExpert on 127.0.0.1:3306 and loads the database when it is new.
#   start-db.sh         start (or reuse a server that already answers), create and load the DB
#   start-db.sh stop    stop the server this script started
# Environment (all optional):
#   ASSETEXPERT_DB_DIR   data directory      (default /var/tmp/assetexpert-db)
#   ASSETEXPERT_DB_NAME  database name       (default assetexpert)
#   ASSETEXPERT_DB_USER  application user    (default assetexpert)
#   ASSETEXPERT_DB_PASS  its password        (default assetexpert)
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
SRC="$HERE/../src"
DIR=${ASSETEXPERT_DB_DIR:-/var/tmp/assetexpert-db}
DB=${ASSETEXPERT_DB_NAME:-assetexpert}
APPUSER=${ASSETEXPERT_DB_USER:-assetexpert}
APPPASS=${ASSETEXPERT_DB_PASS:-assetexpert}
CNF="$HERE/my.cnf"
SOCK="$DIR/mysqld.sock"
PIDF="$DIR/mysqld.pid"
RUNAS=""
[ "$(id -u)" = 0 ] && RUNAS="--user=root"

root_sql() { mariadb --defaults-file="$CNF" --socket="$SOCK" -uroot --local-infile=1 "$@"; }

if [ "$1" = "stop" ]; then
    if [ -f "$PIDF" ]; then
        kill "$(cat "$PIDF")"
        while [ -f "$PIDF" ]; do sleep 0.5; done
        echo "MariaDB stopped"
    else
        echo "MariaDB is not running from $DIR"
    fi
    exit 0
fi

if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 \
   && ! mariadb-admin --host=127.0.0.1 --port=3306 ping >/dev/null 2>&1; then
    if [ ! -d "$DIR/mysql" ]; then
        mkdir -p "$DIR"
        mariadb-install-db --defaults-file="$CNF" --datadir="$DIR" $RUNAS \
            --auth-root-authentication-method=normal --skip-test-db > "$DIR/install.log" 2>&1
    fi
    mariadbd --defaults-file="$CNF" --datadir="$DIR" --socket="$SOCK" --pid-file="$PIDF" \
        $RUNAS --log-error="$DIR/error.log" > /dev/null 2>&1 &
    i=0
    until mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; do
        i=$((i + 1))
        if [ $i -gt 60 ]; then echo "MariaDB did not start, see $DIR/error.log" >&2; exit 1; fi
        sleep 0.5
    done
fi

if ! root_sql -e "select 1" >/dev/null 2>&1; then
    # a server this script did not start answers on 3306: use it only if the database is there
    echo "MariaDB answers on 127.0.0.1:3306 (not started from $DIR); leaving it as it is"
    exit 0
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
    # the first company and its admin user, made by the code's own procedure
    root_sql "$DB" < "$HERE/first-company.sql"
    echo "database $DB created and loaded"
fi
echo "MariaDB ready on 127.0.0.1:3306, database $DB, user $APPUSER"
