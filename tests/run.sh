#!/usr/bin/env bash
# Builds the program and the tests, then runs every test under mono (windows under Xvfb).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q
bash stubs/devices/devices.sh build
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rm -f tests/results.xml
status=0
# The pty modem library lets Mono's SerialPort open the device stand-in's ports.
LD_PRELOAD=$PWD/stubs/devices/bin/ptymodem.so xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -xml tests/results.xml || status=$?
[ -f tests/results.xml ] || { echo "0 passed, 1 failed"; exit 1; }
passed=$(grep -o 'passed="[0-9]*"' tests/results.xml | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' tests/results.xml | head -1 | tr -dc 0-9)
echo "$passed passed, $failed failed"
exit $status
