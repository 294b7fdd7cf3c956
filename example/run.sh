#!/usr/bin/env bash
# Builds the example, serves the catalogue stand-in (stubs/catalog) on loopback, runs the example
# with the given product name and version, and stops the server when the window closes.
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build example -v quiet -nologo
python3 -m http.server 8731 --bind 127.0.0.1 --directory stubs/catalog >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
sleep 1

mono example/bin/Debug/net48/MelteRio.Example.exe "$@"
