#!/usr/bin/env bash
# Builds everything, starts the SQL Server stand-in on a free loopback port, runs all tests under Mono and the start
# once (a copy of the example's site pointed at that port), stops it.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build DynamicRepayments.slnx
dotnet build stubs/SqlServer
export SQLSERVER_STANDIN_PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
log=$(mktemp)
site=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll "$SQLSERVER_STANDIN_PORT" 002_RepaymentsDatabaseAccessLayer/sql example/sample-study.sql > "$log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null; wait $standin 2>/dev/null || true; rm -rf "$site"' EXIT
for i in $(seq 100); do grep -q listening "$log" && break; kill -0 $standin || { cat "$log"; exit 1; }; sleep 0.2; done
dotnet test DynamicRepayments.slnx --no-build 2>&1 | tee "$log.tests"
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/tests: \2 passed, \1 failed, \3 skipped/p' "$log.tests"
cp -r example/bin/Debug/net48/. "$site"
sed -i "s/127.0.0.1,14330/127.0.0.1,$SQLSERVER_STANDIN_PORT/" "$site/Web.config"
(cd "$site" && mono RepaymentsExample.exe 1 demo study.xml)
