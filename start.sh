#!/usr/bin/env bash
# Builds the program, starts the device stand-in and then the program (under Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build TestStation.csproj -nologo -v q
bash stubs/devices/devices.sh start
trap 'bash stubs/devices/devices.sh stop' EXIT
run=""
[ -n "$DISPLAY" ] || run="xvfb-run -a"
# The program is written for German users: its dates, decimals and archive names follow that culture.
LANG=de_DE.UTF-8 LD_PRELOAD=$PWD/stubs/devices/bin/ptymodem.so $run mono bin/Debug/net48/TestStation.exe
