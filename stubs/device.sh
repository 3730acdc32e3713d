#!/usr/bin/env bash
# Stand-in for the microcontroller, which these machines do not have: with socat it makes a
# pseudo-terminal at $SERIAL_PORT_DIR/ttyMCU0 (default /tmp/serial) and sends each reading given
# as an argument as the frame a<reading>b (253 -> a253b, that is 25.3 °C), one a second, round
# and round until it is stopped; an empty argument sends the empty frame ab.
set -u
dir=${SERIAL_PORT_DIR:-/tmp/serial}
mkdir -p "$dir"
printf -v DEVICE_READINGS '%s\n' "$@"
export DEVICE_READINGS
trap 'kill $socat 2>/dev/null; exit' INT TERM
# The pseudo-terminal goes when the program closes the port, so a new one is made each time.
while true; do
  socat PTY,link="$dir/ttyMCU0",raw,echo=0,wait-slave \
    SYSTEM:'set -e; while true; do printf %s \"$DEVICE_READINGS\" | while IFS= read -r r; do printf a%sb \"$r\"; sleep 1; done; done' &
  socat=$!
  wait $socat
done
