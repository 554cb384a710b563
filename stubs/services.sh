#!/usr/bin/env bash
# Stand-in for the program's database server and printers on these machines (no SQL Server, no
# printer here): starts the local PostgreSQL and creates the role, database and table t_sys_system
# that App.config's entry "Server" points at; starts CUPS with one file-backed queue, set as default.
# Run as root; running it again is harmless.
set -e
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
cd /
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname='server'\"" | grep -q 1 \
  || su postgres -c "psql -qc \"CREATE ROLE server LOGIN PASSWORD 'server'\""
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname='server'\"" | grep -q 1 \
  || su postgres -c "psql -qc 'CREATE DATABASE server OWNER server'"
PGPASSWORD=server psql -q -h 127.0.0.1 -U server -d server -c "SET client_min_messages = warning;
  CREATE TABLE IF NOT EXISTS t_sys_system (sys_var_id text PRIMARY KEY, sys_var_name text,
  sys_var_value text, is_changed text, sys_var_desc text, sys_ver_flag text, sys_inited text, memo text)"

pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
lpadmin -p FilePrinter -E -v file:///dev/null -m raw
lpadmin -d FilePrinter
