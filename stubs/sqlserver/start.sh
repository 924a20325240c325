#!/bin/sh
# Stand-in for the SQL Server the database export writes to: MariaDB in sql_mode=MSSQL on
# 127.0.0.1, reached through the MariaDB ODBC driver registered as "SQL Server". Installs nothing
# (needs mariadb-server, mariadb-client, odbc-mariadb, unixodbc); run as root or as the data dir's owner.
set -e
PORT=${TLL_DB_PORT:-3306}
DIR=${TLL_DB_DIR:-/tmp/tll-sqlserver}
DB=${TLL_DB_NAME:-truelastlogon}
DBUSER=${TLL_DB_USER:-tll}
DBPASS=${TLL_DB_PASSWORD:-tll_pass}
HERE=$(cd "$(dirname "$0")" && pwd)
SOCK="$DIR/mysqld.sock"

# The export's connection strings name Driver={SQL Server}: the MariaDB driver, from where odbc-mariadb put it here.
if ! odbcinst -q -d -n "SQL Server" >/dev/null 2>&1; then
  mkdir -p "$DIR"
  DRIVER=$(dpkg -L odbc-mariadb | grep '/libmaodbc\.so$' | head -n 1)
  sed "s|^Driver .*|Driver      = $DRIVER|" "$HERE/odbcinst.ini" >"$DIR/odbcinst.ini"
  odbcinst -i -d -f "$DIR/odbcinst.ini"
fi

if ! mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  mkdir -p "$DIR"
  # lower_case_table_names=1: table names are looked up case-insensitively, as SQL Server's default collation does.
  OPTS="--datadir=$DIR/data --lower-case-table-names=1 --character-set-server=utf8mb4"
  [ -d "$DIR/data/mysql" ] || mariadb-install-db --no-defaults --user="$(id -un)" $OPTS >"$DIR/install.log" 2>&1
  setsid mariadbd --no-defaults --user="$(id -un)" $OPTS --socket="$SOCK" --pid-file="$DIR/mysqld.pid" \
    --bind-address=127.0.0.1 --port="$PORT" --sql-mode=MSSQL --log-error="$DIR/error.log" </dev/null >/dev/null 2>&1 &
  i=0
  until mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; do
    i=$((i+1)); [ $i -le 60 ] || { cat "$DIR/error.log" >&2; exit 1; }; sleep 0.5
  done
fi

mariadb --no-defaults --socket="$SOCK" -uroot <<SQL
CREATE DATABASE IF NOT EXISTS \`$DB\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
GRANT ALL ON \`$DB\`.* TO '$DBUSER'@'127.0.0.1';
GRANT ALL ON \`$DB\`.* TO '$DBUSER'@'localhost';
SQL
echo "SQL Server stand-in on 127.0.0.1:$PORT: Driver={SQL Server};Server=127.0.0.1;Port=$PORT;Database=$DB;Uid=$DBUSER;Pwd=$DBPASS;"
