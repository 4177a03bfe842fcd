#!/usr/bin/env bash
# Builds the program and starts it with every stand-in it needs (see README.md).
set -euo pipefail
cd "$(dirname "$0")"
. stubs/env.sh
stubs/start-all.sh
dotnet build src/Diagnostic_downloader.csproj -c Release -v quiet -nologo
cd src/bin/Release/net48
if [ -n "${DISPLAY:-}" ]; then
  exec mono Diagnostic_downloader.exe
else
  exec xvfb-run -a mono Diagnostic_downloader.exe
fi
