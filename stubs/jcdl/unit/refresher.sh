#!/bin/bash
# Part of the stand-in for the JCDL diagnostic unit: refresher.sh keeps running and starts the
# recorder DiagConc again whenever DiagConc is not running (checked every 3 s).
# The program stops it with "sudo killall refresher.sh" and starts it with
# "sudo /usr/diagConc/refresher.sh > /dev/null &" over an SSH session that closes at once, so it
# lets go of that session's input and outputs and ignores SIGHUP.
exec </dev/null >/dev/null 2>&1
trap '' HUP
cd /usr/diagConc 2>/dev/null || cd /

# Live (not zombie) processes of this user named $1, one line "pid starttime" each.
live() {
    local p f
    for p in $(pgrep -u "$(id -u)" -x "$1"); do
        f=($(sed 's/.*) //' "/proc/$p/stat" 2>/dev/null)) || continue
        [ ${#f[@]} -gt 20 ] && [ "${f[0]}" != Z ] && echo "$p ${f[19]}"
    done
}

# Only one refresher: this copy ends when an older one is running.
me=$(live refresher.sh | awk -v me=$$ '$1 == me {print $2}')
if live refresher.sh | awk -v me=$$ -v t="$me" '$1 != me && ($2 < t || ($2 == t && $1 < me)) {f=1} END {exit !f}'; then
    exit 0
fi

trap 'kill "$nap" 2>/dev/null; exit 0' TERM INT
while :; do
    if [ -z "$(live DiagConc)" ]; then
        /usr/diagConc/DiagConc &
    fi
    sleep 3 & nap=$!
    wait "$nap"
done
