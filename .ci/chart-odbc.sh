#!/bin/bash
# Registers the PostgreSQL ODBC driver and the "chart" DSN (the hrtree database on 127.0.0.1, made
# by hrtree-db.sh, which runs first) and creates the table the chart binding tests read.
set -euo pipefail
tmp=$(mktemp)
trap 'rm -f "$tmp"' EXIT
if ! odbcinst -q -d -n "PostgreSQL Unicode" >/dev/null 2>&1; then
  printf '[PostgreSQL Unicode]\nDescription=PostgreSQL ODBC driver (Unicode version)\nDriver=psqlodbcw.so\nSetup=libodbcpsqlS.so\n' >"$tmp"
  odbcinst -i -d -f "$tmp"
fi
if ! odbcinst -q -s -l -n chart >/dev/null 2>&1; then
  printf '[chart]\nDriver=PostgreSQL Unicode\nServername=127.0.0.1\nPort=5432\nDatabase=hrtree\nUsername=hrtree\nPassword=hrtree\n' >"$tmp"
  odbcinst -i -s -l -f "$tmp"
fi
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=hrtree psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U hrtree -d hrtree \
  -c "CREATE TABLE IF NOT EXISTS chart_values (id int PRIMARY KEY, label varchar(20), amount float8)"
