#!/usr/bin/env bash
# ./run.sh test | ./run.sh example
# Installs Debian's mariadb-server when it is missing, starts it, loads examples/catalog.sql,
# then runs the tests (dotnet test at the root) or the example program.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb status >/dev/null 2>&1 || service mariadb start
mariadb < examples/catalog.sql

case "${1:-}" in
    test) dotnet test ;;
    example) dotnet run --project examples ;;
    *) echo "usage: ./run.sh test|example" >&2; exit 2 ;;
esac
