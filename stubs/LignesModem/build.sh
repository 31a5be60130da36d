#!/bin/sh
# Builds the modem-line stand-in as $1 (default libLignesModem.so here); only gcc is needed.
gcc -shared -fPIC -O2 -o "${1:-libLignesModem.so}" "$(dirname "$0")/LignesModem.c" -ldl
