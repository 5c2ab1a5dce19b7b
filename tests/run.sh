#!/usr/bin/env bash
# Builds every project, starts the stand-ins on 127.0.0.1, runs the xunit tests under Mono
# (MONO_IOMAP=all for the code's backslash paths) and prints "N passed, N failed".
set -u
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
dotnet build AndroidTool.slnx -c Release -nologo -v q 2>&1 | grep -E "error|Warn|Error" | grep -v " 0 Error" ; build=${PIPESTATUS[0]}
if [ "$build" != 0 ]; then echo "build failed"; echo "0 passed, 1 failed"; exit 1; fi
out="$root/tests/bin/Release/net48"
export MONO_IOMAP=all
# the stand-in server on 127.0.0.1 (STUB_PORT and the next port), with a copy of its data
export STUB_PORT=${STUB_PORT:-2741}
sed "s/127.0.0.1:2741/127.0.0.1:$STUB_PORT/g; s/127.0.0.1:2742/127.0.0.1:$((STUB_PORT + 1))/g" tests/App.config > "$out/Tests.dll.config"
export STUB_DATA=$(mktemp -d)
cp -r "$root/stubs/Server/bin/Release/net48/data/." "$STUB_DATA/"
mono "$root/stubs/Server/bin/Release/net48/StubServer.exe" "$STUB_DATA" > "$STUB_DATA/server.log" 2>&1 &
server=$!
for i in $(seq 50); do grep -q "ready" "$STUB_DATA/server.log" && break; sleep 0.2; done
# the phone stand-in (adb.exe, fastboot.exe, cmd.exe) first on PATH, its phone's state in a copy
export PATH="$root/stubs/Phone:$PATH"
export PHONE_DIR=$(mktemp -d)
cp -r "$root/stubs/Phone/phone/." "$PHONE_DIR/"
log=$(mktemp)
mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe "$out/Tests.dll" -parallel none 2>&1 | tee "$log"
line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
total=$(echo "$line" | grep -oP "Total: \K[0-9]+"); errors=$(echo "$line" | grep -oP "Errors: \K[0-9]+")
failed=$(echo "$line" | grep -oP "Failed: \K[0-9]+"); skipped=$(echo "$line" | grep -oP "Skipped: \K[0-9]+")
total=${total:-0}; errors=${errors:-1}; failed=${failed:-0}; skipped=${skipped:-0}
bad=$((failed + errors))
echo "$((total - failed - skipped)) passed, $bad failed"
rm -f "$log"
kill $server 2>/dev/null; rm -rf "$STUB_DATA" "$PHONE_DIR"
[ "$bad" = 0 ] && [ "$total" -gt 0 ]
