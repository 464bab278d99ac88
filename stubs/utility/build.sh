#!/bin/sh
# Builds libutility.so (needs gcc) into the folder given (default: beside this script) and prints its path.
out="${1:-$(dirname "$0")}"
gcc -shared -fPIC -O2 -o "$out/libutility.so" "$(dirname "$0")/utility.c" && echo "$out/libutility.so"
