#!/bin/sh
# Builds everything and runs all tests under Mono, with HOME pointed at a temporary folder so that
# no user's settings are touched. Ends with the line "N passed, N failed"; fails when a test fails.
root=$(cd "$(dirname "$0")" && pwd)
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
dotnet build "$root/IrisBatchJobs.sln" || exit 1
if [ -z "$DISPLAY" ]; then
    Xvfb :78 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:78
    sleep 1
fi
export MONO_IOMAP=all
passed=0; failed=0
for dll in "$root"/tests/*/bin/Debug/*.Tests.dll; do
    out=$(mktemp)
    HOME=$(mktemp -d) timeout 1200 mono "$runner" "$dll" -noshadow 2>&1 | tee "$out"
    total=$(sed -n 's/.*Total: \([0-9]*\).*/\1/p' "$out")
    bad=$(sed -n 's/.*Failed: \([0-9]*\).*/\1/p' "$out")
    errors=$(sed -n 's/.*Errors: \([0-9]*\).*/\1/p' "$out")
    if [ -z "$total" ]; then failed=$((failed + 1)); echo "no result from $dll"; continue; fi
    passed=$((passed + total - bad)); failed=$((failed + bad + errors))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
