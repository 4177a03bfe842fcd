# Part of the stand-in for the JCDL diagnostic unit: settings and helpers shared by start.sh and stop.sh.
# Sourced, not run. Everything the stand-in puts outside the repository lives in the paths below.

# The stand-in runs in the C locale, whatever the program is started with.
export LC_ALL=C

JCDL_ADDR=127.0.0.1
JCDL_PORT=10022
JCDL_USER=jcdl
STATE_DIR=/var/lib/jcdl-standin          # host key, rendered sshd config, authorized_keys, pid files, logs
INSTALL_DIR=/opt/jcdl-standin
BIN_DIR=$INSTALL_DIR/bin                 # first on the unit user's PATH: sudo, reboot
SBIN_DIR=$INSTALL_DIR/sbin               # jcdl-init
UNIT_DIR=/usr/diagConc                   # the unit's own folder
AKPKG_DIR=/mnt/card/akpkg                # update packages are uploaded here
AKSUM_DIR=/var/aksum
SSHD=/usr/sbin/sshd
SSHD_CONFIG=$STATE_DIR/sshd_config
SSHD_PIDFILE=$STATE_DIR/sshd.pid
SSHD_LOG=$STATE_DIR/sshd.log
INIT_PIDFILE=$STATE_DIR/jcdl-init.pid
INIT_LOG=$STATE_DIR/jcdl-init.log
INSTALLED_MARK=$STATE_DIR/unit-installed
# Programs of the unit that may be running (names as `ps -o comm` shows them).
UNIT_PROCS=(refresher.sh DiagConc archivePrepare flashDownloader LED_blink.sh JCDLsettime.sh)

say() { printf 'jcdl-standin: %s\n' "$*"; }
die() { printf 'jcdl-standin: ERROR: %s\n' "$*" >&2; exit 1; }

need_root() { [ "$(id -u)" = 0 ] || die "run this as root"; }

# Serialise start.sh / stop.sh runs.
take_lock() {
    mkdir -p "$STATE_DIR"
    exec 9>"$STATE_DIR/lock"
    flock -w 60 9 || die "another start.sh/stop.sh holds $STATE_DIR/lock"
}

user_exists() { id -u "$JCDL_USER" >/dev/null 2>&1; }

# Pid from a pid file if that process is alive and its command line contains $2.
live_pid() {
    local file=$1 want=$2 pid
    [ -s "$file" ] || return 1
    pid=$(head -n1 "$file" 2>/dev/null | tr -dc 0-9)
    [ -n "$pid" ] && [ -r "/proc/$pid/cmdline" ] || return 1
    tr '\0' ' ' < "/proc/$pid/cmdline" | grep -qF -- "$want" || return 1
    echo "$pid"
}

init_pid() { live_pid "$INIT_PIDFILE" "jcdl-init"; }
sshd_pid() { live_pid "$SSHD_PIDFILE" "-f $SSHD_CONFIG"; }

# Socket inodes listening on $JCDL_ADDR:$JCDL_PORT, read from /proc/net/tcp (no iproute2 needed).
listen_inodes() {
    local a b c d want
    IFS=. read -r a b c d <<< "$JCDL_ADDR"
    want=$(printf '%02X%02X%02X%02X:%04X' "$d" "$c" "$b" "$a" "$JCDL_PORT")
    awk -v want="$want" '$2 == want && $4 == "0A" {print $10}' /proc/net/tcp
}
port_listening() { [ -n "$(listen_inodes)" ]; }

# Pids of processes listening on $JCDL_ADDR:$JCDL_PORT (empty if none).
listener_pids() {
    local inode fd
    for inode in $(listen_inodes); do
        for fd in /proc/[0-9]*/fd/*; do
            [ "$(readlink "$fd" 2>/dev/null)" = "socket:[$inode]" ] && echo "${fd%/fd/*}" | cut -d/ -f3
        done
    done | sort -un
}

# Pids of the unit user's live processes named $1 (exact `comm`); zombies, which a slow PID 1 may
# keep for a while after an earlier server's processes were ended, do not count.
unit_pids() {
    local p
    user_exists || return 0
    for p in $(pgrep -u "$JCDL_USER" -x "$1" || true); do
        [ "$(sed 's/.*) //' "/proc/$p/stat" 2>/dev/null | cut -d' ' -f1)" = Z ] || [ ! -d "/proc/$p" ] || echo "$p"
    done
}
unit_running() { [ -n "$(unit_pids "$1")" ]; }

# Send TERM to the given pids, wait up to 5 s, then KILL what is left.
end_pids() {
    local pids=("$@") i p left
    [ ${#pids[@]} -gt 0 ] || return 0
    kill -TERM "${pids[@]}" 2>/dev/null || true
    for i in $(seq 50); do
        left=()
        for p in "${pids[@]}"; do [ -d "/proc/$p" ] && ! grep -q '^State:.*Z' "/proc/$p/status" 2>/dev/null && left+=("$p"); done
        [ ${#left[@]} -eq 0 ] && return 0
        sleep 0.1
    done
    kill -KILL "${left[@]}" 2>/dev/null || true
}

# End the unit's own programs (refresher.sh, DiagConc, archivePrepare, ...).
stop_unit_procs() {
    local name pids=()
    for name in "${UNIT_PROCS[@]}"; do pids+=($(unit_pids "$name")); done
    end_pids "${pids[@]}"
}

# End every process of the unit user (its programs and its SSH/SFTP sessions).
stop_all_unit_user_procs() {
    user_exists || return 0
    end_pids $(pgrep -u "$JCDL_USER" || true)
}

# Stop jcdl-init, which stops the sshd it runs; then any sshd still running on our config.
stop_server() {
    local p
    p=$(init_pid) && { say "stopping jcdl-init (pid $p) and its sshd"; end_pids "$p"; }
    p=$(sshd_pid) && { say "stopping left-over sshd (pid $p)"; end_pids "$p"; }
    rm -f "$INIT_PIDFILE" "$SSHD_PIDFILE"
}
