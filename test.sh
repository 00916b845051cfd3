#!/usr/bin/env bash
# Builds the program and its tests and runs the tests on the stand-in Windows desktop
# (stubs/desktop.sh), in a home folder of their own; the FTP tests start their own server.
set -eu
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj
runner=$(dotnet nuget locals global-packages --list | sed 's/^[^/]*//')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
export HOME=$(mktemp -d)
. stubs/desktop.sh
mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow
