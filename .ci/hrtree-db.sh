#!/bin/bash
# Starts the PostgreSQL cluster, creates the HR tree role and database (once) and loads 003's schema.
set -euo pipefail
cd "$(dirname "$0")/.."
ver=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$ver" main status >/dev/null 2>&1 || pg_ctlcluster "$ver" main start
psql_pg() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ "$(psql_pg -c "SELECT 1 FROM pg_roles WHERE rolname = 'hrtree'")" = 1 ] ||
    psql_pg -c "CREATE ROLE hrtree LOGIN PASSWORD 'hrtree'"
[ "$(psql_pg -c "SELECT 1 FROM pg_database WHERE datname = 'hrtree'")" = 1 ] ||
    psql_pg -c "CREATE DATABASE hrtree OWNER hrtree"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=hrtree psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U hrtree -d hrtree -f 003_HRTreeService/schema.sql
