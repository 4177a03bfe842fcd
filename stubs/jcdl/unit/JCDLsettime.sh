#!/bin/bash
# Part of the stand-in for the JCDL diagnostic unit: JCDLsettime.sh. The unit sets its clock from
# an argument like "2026.12.14-10:5" (year.month.day-hour:minute, not zero-padded). The stand-in
# only records the request in /usr/diagConc/JCDLsettime.log; the machine's clock stays as it is.
LOG=/usr/diagConc/JCDLsettime.log
now=$(date '+%Y-%m-%d %H:%M:%S')
if [[ $# -eq 1 && $1 =~ ^([0-9]{4})\.([0-9]{1,2})\.([0-9]{1,2})-([0-9]{1,2}):([0-9]{1,2})$ ]] &&
   (( 10#${BASH_REMATCH[2]} >= 1 && 10#${BASH_REMATCH[2]} <= 12 &&
      10#${BASH_REMATCH[3]} >= 1 && 10#${BASH_REMATCH[3]} <= 31 &&
      10#${BASH_REMATCH[4]} <= 23 && 10#${BASH_REMATCH[5]} <= 59 )); then
    printf '%s requested time: %s (stand-in: clock not changed)\n' "$now" "$1" 2>/dev/null >> "$LOG"
    exit 0
fi
printf '%s rejected request: %s\n' "$now" "$*" 2>/dev/null >> "$LOG"
echo "usage: JCDLsettime.sh YYYY.M.D-H:M" >&2
exit 1
