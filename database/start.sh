#!/usr/bin/env bash
# Starts a MariaDB for the suite on 127.0.0.1:3306 with its own data folder (default
# /tmp/retail-mariadb, or $RETAIL_DB_DIR), initialising it when absent, waits until it answers,
# then loads every database/*.sql in name order. Re-runnable: a server already running from that
# folder is reused and the files are loaded again (they are written to be re-run).
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
dir="${RETAIL_DB_DIR:-/tmp/retail-mariadb}"
port="${RETAIL_DB_PORT:-3306}"
sock="$dir/mysqld.sock"
user="$(id -un)"
opts=(--no-defaults --datadir="$dir/data" --socket="$sock" --pid-file="$dir/mysqld.pid"
      --port="$port" --bind-address=127.0.0.1 --skip-name-resolve --user="$user"
      --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci
      --sql-mode=NO_ENGINE_SUBSTITUTION --log-error="$dir/error.log")

client() { mariadb --no-defaults --socket="$sock" -uroot "$@"; }
ping() { mariadb-admin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1; }

mkdir -p "$dir"
if ! ping; then
  if [ ! -d "$dir/data/mysql" ]; then
    echo "database: initialising $dir/data"
    mariadb-install-db --no-defaults --datadir="$dir/data" --user="$user" --lower-case-table-names=1 \
      --auth-root-authentication-method=socket --skip-test-db >"$dir/install.log" 2>&1 \
      || { cat "$dir/install.log"; exit 1; }
  fi
  echo "database: starting mariadbd on 127.0.0.1:$port"
  setsid mariadbd "${opts[@]}" </dev/null >/dev/null 2>&1 &
  for _ in $(seq 1 60); do
    ping && break
    sleep 1
  done
  ping || { echo "database: mariadbd did not start"; tail -20 "$dir/error.log"; exit 1; }
fi

for f in "$here"/*.sql; do
  [ -e "$f" ] || continue
  echo "database: loading $(basename "$f")"
  client < "$f" || { echo "database: $(basename "$f") failed"; exit 1; }
done
echo "database: ready"
