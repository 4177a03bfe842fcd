#!/usr/bin/env bash
# Builds the program and its tests and runs the tests under Xvfb with every stand-in started.
# Arguments go to the xunit console runner, e.g. -method "*Login*".
set -euo pipefail
cd "$(dirname "$0")"
. stubs/env.sh
# The tests get their own disk images and per-user data folder.
export DIAG_DISK_IMAGES=$(mktemp -d)
export XDG_CONFIG_HOME=$(mktemp -d)
stubs/start-all.sh
dotnet build tests/Diagnostic_downloader.Tests.csproj -v quiet -nologo
out=tests/bin/Debug/net48
xvfb-run -a mono "$out/xunit.console.exe" "$out/Diagnostic_downloader.Tests.dll" -noappdomain -parallel none "$@"
