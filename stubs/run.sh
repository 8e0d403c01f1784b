#!/usr/bin/env bash
# Runs a command (the program or the tests) with the stand-ins of this folder: builds the two native
# ones (libptymodem.so, preloaded; libkernel32.so, on the library path), brings up the VFD2300
# display stand-in, runs the command, and brings the display stand-in down when it ends.
# The display stand-in: socat links a pseudo-terminal at $VFD_PORT (default /dev/ttyUSB3) and
# appends every byte that the program sends to it to $VFD_RECEIVED (default stubs/bin/received.bin).
set -u
stubs=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$stubs/bin"
gcc -shared -fPIC -o "$stubs/bin/libptymodem.so" "$stubs/ptymodem.c" -ldl || exit 1
gcc -shared -fPIC -o "$stubs/bin/libkernel32.so" "$stubs/kernel32.c" -liniparser || exit 1
export VFD_PORT=${VFD_PORT:-/dev/ttyUSB3} VFD_RECEIVED=${VFD_RECEIVED:-$stubs/bin/received.bin}
socat -u pty,link="$VFD_PORT",rawer OPEN:"$VFD_RECEIVED",creat,append &
display=$!
trap 'kill $display; wait $display' EXIT
while [ ! -e "$VFD_PORT" ]; do kill -0 $display 2>/dev/null || exit 1; sleep 0.1; done
LD_PRELOAD="$stubs/bin/libptymodem.so" LD_LIBRARY_PATH="$stubs/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" "$@"
