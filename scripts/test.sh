#!/usr/bin/env bash
# Installs what is missing, builds the screen and its tests, and runs the tests under Mono.
set -e
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build tests/UID02116A.Tests.csproj -nologo -v q
set +e
mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/UID02116A.Tests.dll -noshadow 2>&1 | tee run-tests.log
status=${PIPESTATUS[0]}
summary=$(grep -E 'Total: [0-9]+' run-tests.log | tail -n 1)
rm -f run-tests.log
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $status
