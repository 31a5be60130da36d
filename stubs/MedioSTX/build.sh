#!/bin/sh
# Builds the MedioSTX.dll stand-in as $1 (default libMedioSTX.so here); only g++ is needed.
g++ -x c++ -shared -fPIC -O2 -o "${1:-libMedioSTX.so}" "$(dirname "$0")/MedioSTX.c"
