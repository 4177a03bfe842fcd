#!/bin/bash
# Part of the stand-in for the JCDL diagnostic unit: sets the stand-in up and starts it (as root).
#
#   start.sh           set up what is missing, start the SSH/SFTP server on 127.0.0.1:10022 and
#                      the unit's processes (refresher.sh, which starts DiagConc) if not running;
#                      safe to run again: it never starts a second server
#   start.sh --reset   also restore the unit's files to their initial state (removing what the
#                      program uploaded or created) and restart the unit's processes
#
# See README.md next to this script.
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
. "$HERE/common.sh"

RESET=0
for arg in "$@"; do
    case $arg in
        --reset) RESET=1 ;;
        -h|--help) sed -n '2,10p' "$0" | sed 's/^# \{0,1\}//'; exit 0 ;;
        *) die "unknown argument: $arg (use --reset or --help)" ;;
    esac
done

need_root
for tool in "$SSHD" ssh-keygen setpriv pgrep flock perl tar gzip killall; do
    command -v "$tool" >/dev/null || die "$tool is missing (Debian: openssh-server, openssh-client, procps, psmisc, util-linux)"
done
take_lock

# --- the unit user -----------------------------------------------------------------------------
if ! user_exists; then
    useradd --create-home --shell /bin/bash --user-group "$JCDL_USER"
    say "created user $JCDL_USER"
fi
[ "$(getent passwd "$JCDL_USER" | cut -d: -f7)" = /bin/bash ] || usermod --shell /bin/bash "$JCDL_USER"
usermod -p '*' "$JCDL_USER"          # unlocked, but no password: sshd accepts it for keys only
JCDL_HOME=$(getent passwd "$JCDL_USER" | cut -d: -f6)
mkdir -p "$JCDL_HOME" && chown "$JCDL_USER:" "$JCDL_HOME"
[ -e /etc/nologin ] && say "WARNING: /etc/nologin exists; sshd refuses $JCDL_USER while it does"

# --- state folder, host key, authorised key ------------------------------------------------------
install -d -m 755 -o root -g root "$STATE_DIR"
if [ ! -s "$STATE_DIR/ssh_host_ed25519_key" ]; then
    ssh-keygen -q -t ed25519 -N '' -C jcdl-standin-host -f "$STATE_DIR/ssh_host_ed25519_key"
    say "generated host key $STATE_DIR/ssh_host_ed25519_key"
fi
KEY=$HERE/../../src/AZDPrivateKey.ppk
[ -r "$KEY" ] || die "project key not found: $KEY"
tmpkey=$(mktemp)
trap 'rm -f "$tmpkey"' EXIT
cat "$KEY" > "$tmpkey" && chmod 600 "$tmpkey"     # ssh-keygen refuses a key readable by others
pub=$(ssh-keygen -y -P '' -f "$tmpkey") || die "cannot derive the public key from $KEY"
printf '%s jcdl-unit-standin\n' "$pub" > "$STATE_DIR/authorized_keys.new"
chmod 644 "$STATE_DIR/authorized_keys.new"
mv -f "$STATE_DIR/authorized_keys.new" "$STATE_DIR/authorized_keys"

# --- stand-in commands and jcdl-init ---------------------------------------------------------------
install -d -m 755 "$BIN_DIR" "$SBIN_DIR"
install -m 755 "$HERE/cmd/sudo" "$HERE/cmd/reboot" "$BIN_DIR/"
install -m 755 "$HERE/jcdl-init" "$SBIN_DIR/"

# --- the unit's files --------------------------------------------------------------------------------
install_unit_files() {
    case $UNIT_DIR in /usr/diagConc) ;; *) die "unexpected UNIT_DIR $UNIT_DIR" ;; esac
    mkdir -p "$UNIT_DIR"
    find "$UNIT_DIR" -mindepth 1 -delete
    local u=$HERE/unit
    install -m 755 "$u/DiagConc" "$u/refresher.sh" "$u/archivePrepare" "$u/flashDownloader" \
                   "$u/JCDLsettime.sh" "$u/LED_blink.sh" "$UNIT_DIR/"
    install -m 644 "$u/battery_log_file.txt" "$u/klic1.publ" "$UNIT_DIR/"
    install -m 600 "$u/klic1.priv.PEM" "$UNIT_DIR/"
    perl "$HERE/gen-recorded-data" "$UNIT_DIR"           # archive.bin, archive.bin.header, persistentInfo.bin
    printf '\001' > "$UNIT_DIR/batstatus.bin"            # 0x01: power OK
    : > "$UNIT_DIR/archPrepare.log"
    chmod 644 "$UNIT_DIR"/archive.bin* "$UNIT_DIR/persistentInfo.bin" "$UNIT_DIR/batstatus.bin" "$UNIT_DIR/archPrepare.log"
    chmod 755 "$UNIT_DIR"
    chown -R "$JCDL_USER:" "$UNIT_DIR"
    mkdir -p "$AKPKG_DIR" "$AKSUM_DIR"
    find "$AKPKG_DIR" "$AKSUM_DIR" -mindepth 1 -delete
    chown -R "$JCDL_USER:" "$AKPKG_DIR" "$AKSUM_DIR"
    chmod 755 "$AKPKG_DIR" "$AKSUM_DIR"
    date '+%Y-%m-%d %H:%M:%S' > "$INSTALLED_MARK"
}

if [ "$RESET" = 1 ]; then
    say "reset: stopping the unit's processes and restoring its files"
    stop_unit_procs
    install_unit_files
elif [ ! -e "$INSTALLED_MARK" ] || [ ! -d "$UNIT_DIR" ]; then
    say "installing the unit's files"
    install_unit_files
else
    mkdir -p "$AKPKG_DIR" "$AKSUM_DIR"
    chown "$JCDL_USER:" "$UNIT_DIR" "$AKPKG_DIR" "$AKSUM_DIR"
fi

# --- sshd configuration --------------------------------------------------------------------------
sed -e "s|@STATE_DIR@|$STATE_DIR|g" -e "s|@BIN_DIR@|$BIN_DIR|g" -e "s|@ADDR@|$JCDL_ADDR|g" \
    -e "s|@PORT@|$JCDL_PORT|g" -e "s|@USER@|$JCDL_USER|g" "$HERE/sshd_config" > "$SSHD_CONFIG.new"
mkdir -p /run/sshd && chmod 755 /run/sshd
"$SSHD" -t -f "$SSHD_CONFIG.new" || die "the rendered sshd configuration is not valid ($SSHD_CONFIG.new)"
config_changed=0
if ! cmp -s "$SSHD_CONFIG.new" "$SSHD_CONFIG" 2>/dev/null; then config_changed=1; fi
mv -f "$SSHD_CONFIG.new" "$SSHD_CONFIG"

# --- the server: jcdl-init running sshd -D -f $SSHD_CONFIG --------------------------------------
fresh_server=0
if ipid=$(init_pid) && spid=$(sshd_pid); then
    if [ "$config_changed" = 1 ]; then
        kill -HUP "$ipid"
        say "configuration changed: sshd (pid $spid) reloads it"
    else
        say "server already running (jcdl-init pid $ipid, sshd pid $spid)"
    fi
else
    # Something half-running (jcdl-init without sshd, or an sshd of ours without jcdl-init): end it.
    stop_server
    # Any other listener on our address and port: ours if its command line names our config.
    for p in $(listener_pids); do
        if tr '\0' ' ' < "/proc/$p/cmdline" 2>/dev/null | grep -qF -- "-f $SSHD_CONFIG"; then
            say "ending a stray sshd of the stand-in (pid $p)"
            end_pids "$p"
        fi
    done
    if port_listening; then
        die "$JCDL_ADDR:$JCDL_PORT is in use by another program (pid $(listener_pids | tr '\n' ' '))"
    fi
    (cd / && setsid -f "$SBIN_DIR/jcdl-init" --sshd "$SSHD" --sshd-config "$SSHD_CONFIG" \
        --sshd-log "$SSHD_LOG" --pidfile "$INIT_PIDFILE" --user "$JCDL_USER" \
        --unit-dir "$UNIT_DIR" --path "$BIN_DIR:/usr/bin:/bin" </dev/null >>"$INIT_LOG" 2>&1 9>&-)
    for i in $(seq 100); do
        port_listening && init_pid >/dev/null && sshd_pid >/dev/null && break
        sleep 0.1
    done
    ipid=$(init_pid) || die "jcdl-init did not start; see $INIT_LOG"
    spid=$(sshd_pid) || die "sshd did not start; see $SSHD_LOG and $INIT_LOG"
    port_listening || die "sshd does not listen on $JCDL_ADDR:$JCDL_PORT; see $SSHD_LOG"
    say "server started (jcdl-init pid $ipid, sshd pid $spid) on $JCDL_ADDR:$JCDL_PORT"
    fresh_server=1
fi

# --- the unit's processes ------------------------------------------------------------------------
# Unit processes left from an earlier jcdl-init (one that was killed) are not its descendants, so the
# new one could not reap them: start them again under the new one.
if [ "$fresh_server" = 1 ] && [ -n "$(for n in "${UNIT_PROCS[@]}"; do unit_pids "$n"; done)" ]; then
    say "restarting the unit's processes left from an earlier server under the new jcdl-init"
    stop_unit_procs
fi
if unit_running refresher.sh; then
    say "refresher.sh already running (pid $(unit_pids refresher.sh | tr '\n' ' '))"
else
    kill -USR1 "$ipid"              # jcdl-init starts refresher.sh as $JCDL_USER; it starts DiagConc
fi
for i in $(seq 100); do
    unit_running refresher.sh && unit_running DiagConc && break
    sleep 0.1
done
unit_running refresher.sh || die "refresher.sh did not start; see $INIT_LOG"
unit_running DiagConc || die "DiagConc is not running"
say "unit processes: refresher.sh pid $(unit_pids refresher.sh | tr '\n' ' ')| DiagConc pid $(unit_pids DiagConc | tr '\n' ' ')"
say "ready: ssh -p $JCDL_PORT $JCDL_USER@$JCDL_ADDR (key src/AZDPrivateKey.ppk), unit files in $UNIT_DIR"
