#!/usr/bin/env bash
# Starts what the library needs on this machine: PostgreSQL 15, the two databases made afresh from
# db/schema.sql and db/seed.sql (lanbelio2020 for ConnectionString, lanbelio2021 for
# ConnectionString21), and the SQL Server stand-in in the background (log: stubs/SqlServer/stand-in.log).
set -euo pipefail
cd "$(dirname "$0")/../.."
wait_for() { for _ in $(seq 120); do "$@" 2>/dev/null && return 0; sleep 0.5; done; echo "timed out: $*" >&2; return 1; }
port=$(grep -o '"Port": *[0-9]*' stubs/SqlServer/appsettings.json | grep -o '[0-9]*$')
pg_ctlcluster 15 main start 2>/dev/null || true
wait_for pg_isready -q -h 127.0.0.1
runuser -u postgres -- psql -q -c "alter user postgres password 'postgres'"
for db in lanbelio2020 lanbelio2021; do
  runuser -u postgres -- dropdb --if-exists --force "$db"
  runuser -u postgres -- createdb "$db"
  cat db/schema.sql db/seed.sql | runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -d "$db"
done
pkill -f 'SqlServer/bin/out/SqlServer.dll' || true
dotnet build stubs/SqlServer -c Release -o stubs/SqlServer/bin/out -v q -nologo
nohup dotnet stubs/SqlServer/bin/out/SqlServer.dll > stubs/SqlServer/stand-in.log 2>&1 &
wait_for bash -c "echo > /dev/tcp/127.0.0.1/$port"
echo "SQL Server stand-in ready on 127.0.0.1:$port"
