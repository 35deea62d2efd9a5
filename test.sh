#!/usr/bin/env bash
# Builds everything, starts the SQL Server stand-in on a free loopback port with a new database,
# runs the tests under Mono inside Xvfb and ends with the line "N passed, N failed".
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
dotnet build stubs/SqlServer -v q -nologo
dotnet build tests/ReportViewer.Tests -v q -nologo

work=$(mktemp -d)
for port in $(shuf -i 20000-60000 -n 50); do
  (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null || break
done
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$port" "$work/test.db" src/Database/RepX.sql > "$work/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$work"' EXIT
for i in $(seq 100); do
  (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break
  kill -0 $server 2>/dev/null || { cat "$work/server.log"; exit 1; }
  sleep 0.2
done

out=tests/ReportViewer.Tests/bin/Debug/net48
sed -i "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$port/" "$out/ReportViewer.Tests.dll.config"
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
(cd "$out" && xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner" ReportViewer.Tests.dll -parallel none) | tee "$work/tests.log"
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$work/tests.log" | tail -1)
read -r total errors failed skipped <<< "$(echo "$summary" | tr -cd '0-9 ' | tr -s ' ')"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed"
exit $rc
