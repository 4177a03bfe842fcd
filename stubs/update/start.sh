#!/usr/bin/env bash
# Stand-in for the update server: serves www/ (the version list VL.xml and the newest
# configuration pair sddvzconf.xml + sddvzconfcode.bin) over HTTP on 127.0.0.1:10080, the
# address sddvzconf.xml names. Running it again leaves one server.
set -euo pipefail
cd "$(dirname "$0")"
port=10080
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  nohup python3 -m http.server $port --bind 127.0.0.1 --directory www >/dev/null 2>&1 &
  echo $! > /tmp/update-standin.pid
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
fi
