#!/usr/bin/env bash
# Starts every stand-in the program needs (each may be started again): the kernel32 library,
# the disk images, the JCDL unit (needs root) and the update server. Source env.sh first.
set -euo pipefail
cd "$(dirname "$0")"
kernel32/build.sh
disks/make-images.py "$DIAG_DISK_IMAGES"
jcdl/start.sh >/dev/null
update/start.sh
