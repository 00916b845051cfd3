#!/usr/bin/env bash
# Builds the program and starts it on the stand-in Windows desktop (stubs/desktop.sh).
set -eu
cd "$(dirname "$0")"
dotnet build 1337WallpaperChanger.csproj
. stubs/desktop.sh
mono bin/Debug/net48/1337WallpaperChanger.exe
