#!/usr/bin/env bash
# Builds and starts the example host: ./start.sh [phID custID entity]. Unless something already
# listens on the example's port (14330), it first starts the SQL Server stand-in there, keeping
# its database in .data/ between runs.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
dotnet build example/ReportViewerExample -v q -nologo
if ! (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  dotnet build stubs/SqlServer -v q -nologo
  mkdir -p .data
  nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 14330 .data/ReportViewer.db src/Database/RepX.sql > .data/server.log 2>&1 &
  for i in $(seq 100); do
    (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null && break
    sleep 0.2
  done
fi
cd example/ReportViewerExample/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  exec mono ReportViewerExample.exe "$@"
fi
exec xvfb-run -a mono ReportViewerExample.exe "$@"
