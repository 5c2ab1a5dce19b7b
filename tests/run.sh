#!/usr/bin/env bash
# Builds every project, starts the stand-ins on 127.0.0.1, runs the xunit tests under Mono
# (MONO_IOMAP=all for the code's backslash paths) and prints "N passed, N failed".
set -u
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
dotnet build AndroidTool.slnx -c Release -nologo -v q 2>&1 | grep -E "error|Warn|Error" | grep -v " 0 Error" ; build=${PIPESTATUS[0]}
if [ "$build" != 0 ]; then echo "build failed"; echo "0 passed, 1 failed"; exit 1; fi
out="$root/tests/bin/Release/net48"
arch=$(uname -m); case "$arch" in aarch64|arm64) rid=linux-arm64;; *) rid=linux-x64;; esac
cp ~/.nuget/packages/sqlitepclraw.lib.e_sqlite3/2.1.11/runtimes/$rid/native/libe_sqlite3.so "$out/" 2>/dev/null
export MONO_IOMAP=all
log=$(mktemp)
mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe "$out/Tests.dll" -parallel none 2>&1 | tee "$log"
line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
total=$(echo "$line" | grep -oP "Total: \K[0-9]+"); errors=$(echo "$line" | grep -oP "Errors: \K[0-9]+")
failed=$(echo "$line" | grep -oP "Failed: \K[0-9]+"); skipped=$(echo "$line" | grep -oP "Skipped: \K[0-9]+")
total=${total:-0}; errors=${errors:-1}; failed=${failed:-0}; skipped=${skipped:-0}
bad=$((failed + errors))
echo "$((total - failed - skipped)) passed, $bad failed"
rm -f "$log"
[ "$bad" = 0 ] && [ "$total" -gt 0 ]
