# Environment of the program under Mono with the stand-ins; sourced by run.sh and test.sh.
stubs_dir=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
# The code writes Windows paths such as dataPath + "\\file".
export MONO_IOMAP=all
# The program writes and parses dates the Czech way (d.M.yyyy). Mono's cs-CZ data has an empty
# NaN symbol, so "" parses as NaN there; the Slovak culture has the same formats without that.
export LANG=sk_SK.UTF-8
# kernel32 stand-in (raw disk access) and the folder of the disk images it and the WMI stand-in serve.
export LD_LIBRARY_PATH="$stubs_dir/kernel32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export DIAG_DISK_IMAGES="${DIAG_DISK_IMAGES:-$HOME/.local/share/diag-disk-images}"
