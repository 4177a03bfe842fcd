#!/usr/bin/env bash
# Builds the kernel32 stand-in (libkernel32.so) next to this script.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o libkernel32.so kernel32.c
