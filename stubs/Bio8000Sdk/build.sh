#!/usr/bin/env bash
# Builds the stand-in of the 8000 series terminals' native SDK (bio8000sdk.c) into
# bin/libBio8000Sdk.so beside this script; the 005_Bio project copies it to the outputs.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
tmp=$(mktemp bin/libBio8000Sdk.XXXXXX)
${CC:-gcc} -shared -fPIC -O2 -o "$tmp" bio8000sdk.c -lpthread
mv -f "$tmp" bin/libBio8000Sdk.so
