#!/bin/bash
# Builds the program and its tests, then runs the tests with xunit under Mono (and Xvfb where
# there is no display). Exits non-zero when the build or a test fails.
set -e
cd "$(dirname "$0")"
dotnet build tests/PrinoVex.Migration.Dedupe.Tests.csproj -c Release -nologo -v q
PACKAGES=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
cp "$PACKAGES/xunit.runner.console/2.9.3/tools/net48/"xunit.* tests/bin/Release/net48/
export MONO_IOMAP=all
xvfb-run -a mono tests/bin/Release/net48/xunit.console.exe tests/bin/Release/net48/PrinoVex.Migration.Dedupe.Tests.dll "$@"
