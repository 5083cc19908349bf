#!/usr/bin/env bash
# Builds the whole suite and runs every test: the net10.0 libraries' tests with dotnet test,
# the energy programs' net48 tests under Mono with xunit's console runner (and Xvfb for WinForms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build QUANOTO.slnx -c Release
dotnet test tests/QUANOTO.Tests/QUANOTO.Tests.csproj -c Release --no-build
dotnet test tests/QUANOTO.Ecat.Tests/QUANOTO.Ecat.Tests.csproj -c Release --no-build
xvfb-run -a mono tests/Energy.Tests/bin/Release/net48/xunit.console.exe tests/Energy.Tests/bin/Release/net48/Energy.Tests.dll -parallel none
