#!/usr/bin/env bash
# Installs what the SCM web application needs, starts MariaDB on 127.0.0.1:3306 with a data folder of
# its own, creates the database and its user and loads src/App_Data/schema.sql. Running it again is
# harmless: what is there already is kept.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
data=/var/tmp/scm-mariadb
sock=$data/mysqld.sock

missing=""
for package in mono-complete mariadb-server mono-fastcgi-server4 nginx curl; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

if ! mariadb-admin --socket="$sock" ping >/dev/null 2>&1; then
    mkdir -p "$data"
    [ -d "$data/db/mysql" ] || mariadb-install-db --user=root --datadir="$data/db" >"$data/install.log"
    setsid mariadbd --user=root --datadir="$data/db" --socket="$sock" --pid-file="$data/mysqld.pid" \
        --bind-address=127.0.0.1 --port=3306 >"$data/mysqld.log" 2>&1 < /dev/null &
    for _ in $(seq 60); do
        mariadb-admin --socket="$sock" ping >/dev/null 2>&1 && break
        sleep 1
    done
fi

mariadb --socket="$sock" -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS scm CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'scm'@'127.0.0.1' IDENTIFIED BY 'scm';
CREATE USER IF NOT EXISTS 'scm'@'localhost' IDENTIFIED BY 'scm';
GRANT ALL ON scm.* TO 'scm'@'127.0.0.1';
GRANT ALL ON scm.* TO 'scm'@'localhost';
SQL
mariadb --socket="$sock" -u root scm < "$root/src/App_Data/schema.sql"
