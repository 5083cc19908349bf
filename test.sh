#!/usr/bin/env bash
# Builds the whole suite and runs every test: the libraries' tests with dotnet test, the energy
# programs' net48 tests under Mono with xunit's console runner (and Xvfb for WinForms).
# Every test run goes on when another fails; the exit code is non-zero if any failed.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build QUANOTO.slnx -c Release || exit 1
rc=0
dotnet test tests/QUANOTO.Tests/QUANOTO.Tests.csproj -c Release --no-build --blame-hang-timeout 5m || rc=1
dotnet test tests/QUANOTO.Ecat.Tests/QUANOTO.Ecat.Tests.csproj -c Release --no-build --blame-hang-timeout 5m || rc=1
timeout 1200 xvfb-run -a mono tests/Energy.Tests/bin/Release/net48/xunit.console.exe \
  tests/Energy.Tests/bin/Release/net48/Energy.Tests.dll -parallel none || rc=1
exit $rc
