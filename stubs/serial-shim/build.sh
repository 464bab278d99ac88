#!/bin/sh
# Builds libserialshim.so beside this script (needs gcc) and prints its path.
cd "$(dirname "$0")" && gcc -shared -fPIC -O2 -o libserialshim.so serialshim.c -ldl && echo "$PWD/libserialshim.so"
