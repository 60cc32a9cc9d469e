#!/usr/bin/env bash
# Builds everything and runs all tests under Mono.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build DynamicRepayments.slnx
dotnet test DynamicRepayments.slnx --no-build 2>&1 | tee /tmp/dynamic-repayments-tests.log
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/tests: \2 passed, \1 failed, \3 skipped/p' /tmp/dynamic-repayments-tests.log
