#!/usr/bin/env bash
# Stops the update server stand-in.
[ -f /tmp/update-standin.pid ] && kill "$(cat /tmp/update-standin.pid)" 2>/dev/null; rm -f /tmp/update-standin.pid
