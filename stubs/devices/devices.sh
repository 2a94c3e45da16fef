#!/bin/bash
# Device stand-in: starts and stops the simulated pressure transmitter and secondary meter.
#   devices.sh build   builds bin/ptymodem.so (gcc) and the simulator (dotnet build)
#   devices.sh start   builds, then per device: a socat pty linked as /dev/ttyUSB<n> running the
#                      simulator, and the port registered in Mono's registry (HKLM\ttyusb<n>, default value)
#   devices.sh stop    stops them and removes the links and registrations
# Readings: the value file $DEVICE_VALUES (default /tmp/teststation-devices/values; key=value lines,
# see DeviceSimulator.cs), created when missing.
# The program needs LD_PRELOAD=<this folder>/bin/ptymodem.so to open the ptys.
set -e
here=$(cd "$(dirname "$0")" && pwd)
state=/tmp/teststation-devices
values=${DEVICE_VALUES:-$state/values}
registry=${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine
devices="transmitter:0 meter:1"

build() {
    mkdir -p "$here/bin"
    # a new file, not one rewritten in place: a running program may have the old one loaded
    [ "$here/bin/ptymodem.so" -nt "$here/ptymodem.c" ] ||
        { gcc -shared -fPIC -O2 -o "$here/bin/ptymodem.tmp" "$here/ptymodem.c" -ldl && mv "$here/bin/ptymodem.tmp" "$here/bin/ptymodem.so"; }
    dotnet build -nologo -v q -o "$here/bin" "$here/DeviceSimulator.csproj" >"$state/build.log" || { cat "$state/build.log"; exit 1; }
}

stop() {
    for d in $devices; do
        n=${d#*:}
        if [ -f "$state/$n.pid" ]; then
            kill "$(cat "$state/$n.pid")" 2>/dev/null || true
            rm -f "$state/$n.pid"
        fi
        rm -rf "$registry/ttyusb$n"
    done
    for d in $devices; do
        wait_for "! -e /dev/ttyUSB${d#*:}" || rm -f "/dev/ttyUSB${d#*:}"
    done
}

# Waits up to 5 s for a test condition.
wait_for() {
    for i in $(seq 50); do
        if eval "[ $1 ]"; then return 0; fi
        sleep 0.1
    done
    return 1
}

mkdir -p "$state"
case "$1" in
build) build ;;
start)
    stop
    build
    [ -f "$values" ] || printf 'pressure=0\nauxiliary=0\nsecondary=0\n' >"$values"
    for d in $devices; do
        n=${d#*:}
        socat "PTY,link=/dev/ttyUSB$n,rawer" "EXEC:mono $here/bin/DeviceSimulator.exe ${d%:*} $values" >"$state/$n.log" 2>&1 &
        echo $! >"$state/$n.pid"
        mkdir -p "$registry/ttyusb$n"
        printf '<values>\n<value name=""\ntype="string">/dev/ttyUSB%s</value>\n</values>\n' "$n" >"$registry/ttyusb$n/values.xml"
        # one after the other: /dev lists the newest first, so the meter's port comes before the
        # transmitter's, and a failed transmitter scan ends in NotFound (after the meter's port, NoPortAvailable)
        wait_for "-e /dev/ttyUSB$n" || { cat "$state/$n.log"; exit 1; }
    done
    ;;
stop) stop ;;
*) echo "usage: $0 build|start|stop" >&2; exit 2 ;;
esac
