#!/bin/sh
# Private MariaDB server for the cost engine's tests: data in <repo>/.db, 127.0.0.1:3307.
# Usage: .ci/db.sh start|stop   (start returns at once when the server runs; otherwise it starts it
# and loads JalviNor/Database/schema.sql into a fresh database "costengine", then layer.sql
# beside it (the databases Layer and Library), login costengine/costengine).
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DB="$ROOT/.db"; PORT=3307; SOCK="$DB/mysqld.sock"; ME=$(id -un)
PATH="$PATH:/usr/sbin"
# the install step gives the OS user running it a socket login to the server
CLI="mariadb --no-defaults --socket=$SOCK -u$ME"
up() { mariadb-admin --no-defaults --socket="$SOCK" -u"$ME" ping >/dev/null 2>&1; }
case "$1" in
start)
  up && exit 0
  if [ ! -d "$DB/data/mysql" ]; then
    mkdir -p "$DB/data"
    mariadb-install-db --no-defaults --user="$ME" --datadir="$DB/data" \
      --auth-root-authentication-method=socket --skip-test-db >"$DB/install.log" 2>&1
  fi
  mariadbd --no-defaults --user="$ME" --datadir="$DB/data" --socket="$SOCK" \
    --pid-file="$DB/mysqld.pid" --bind-address=127.0.0.1 --port=$PORT \
    --lower-case-table-names=1 --character-set-server=utf8mb4 --log-error="$DB/error.log" </dev/null >/dev/null 2>&1 &
  i=0; until up; do i=$((i+1)); [ $i -gt 60 ] && { cat "$DB/error.log"; exit 1; }; sleep 1; done
  # each fresh start gives a clean database with the current schema
  $CLI -e "DROP DATABASE IF EXISTS costengine; DROP DATABASE IF EXISTS mtdata;
    DROP DATABASE IF EXISTS layer; DROP DATABASE IF EXISTS library; CREATE DATABASE costengine;
    CREATE USER IF NOT EXISTS 'costengine'@'127.0.0.1' IDENTIFIED BY 'costengine';
    CREATE USER IF NOT EXISTS 'costengine'@'localhost' IDENTIFIED BY 'costengine';
    GRANT ALL ON costengine.* TO 'costengine'@'127.0.0.1'; GRANT ALL ON costengine.* TO 'costengine'@'localhost';
    GRANT ALL ON mtdata.* TO 'costengine'@'127.0.0.1'; GRANT ALL ON mtdata.* TO 'costengine'@'localhost';
    GRANT ALL ON layer.* TO 'costengine'@'127.0.0.1'; GRANT ALL ON layer.* TO 'costengine'@'localhost';
    GRANT ALL ON library.* TO 'costengine'@'127.0.0.1'; GRANT ALL ON library.* TO 'costengine'@'localhost';"
  $CLI costengine < "$ROOT/JalviNor/Database/schema.sql"
  $CLI costengine < "$ROOT/JalviNor/Database/layer.sql" ;;
stop)
  up || exit 0
  mariadb-admin --no-defaults --socket="$SOCK" -u"$ME" shutdown
  while [ -e "$DB/mysqld.pid" ]; do sleep 1; done ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
