#!/bin/bash
# Part of the stand-in for the JCDL diagnostic unit: stops it (as root): its SSH/SFTP server
# (jcdl-init and the sshd it runs) and every process of the unit user (refresher.sh, DiagConc,
# archivePrepare, open sessions). The unit's files stay; start.sh starts it again.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
. "$HERE/common.sh"
need_root
take_lock
# The unit user's processes first, while jcdl-init is still there to reap them.
stop_all_unit_user_procs
stop_server
if port_listening; then
    say "WARNING: something still listens on $JCDL_ADDR:$JCDL_PORT"
else
    say "stopped"
fi
