#!/usr/bin/env bash
# Stops the MariaDB that database/start.sh started (the one of its data folder).
set -u
dir="${RETAIL_DB_DIR:-/tmp/retail-mariadb}"
sock="$dir/mysqld.sock"
if mariadb-admin --no-defaults --socket="$sock" -uroot shutdown >/dev/null 2>&1; then
  echo "database: stopped"
elif [ -f "$dir/mysqld.pid" ]; then
  kill "$(cat "$dir/mysqld.pid")" 2>/dev/null && echo "database: stopped"
fi
exit 0
