#!/usr/bin/env bash
# Starts a program of the suite against the stand-in server (stubs/Server) on 127.0.0.1, starting
# the server first when it isn't running. The programs run from a copy of QualeNo's build folder,
# where Elrenor.Guncelle.exe lies beside elrenornet.exe.
#   ./start.sh server                       only the stand-in server
#   ./start.sh qualeno [-a]                 the main program (elrenornet.exe)
#   ./start.sh guncelle [update|change [true]]   the updater
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-5080}
APP_DIR=${APP_DIR:-/tmp/elrenor-app}
export UPDATES_ROOT=${UPDATES_ROOT:-/tmp/elrenor-updates}
export ELRENOR_PORTAL_URL="http://127.0.0.1:$PORT/api" ELRENOR_DEFTER_URL="http://127.0.0.1:$PORT/api" \
  ELRENOR_GUNCELLE_URL="http://127.0.0.1:$PORT/api" HIZLI_URL="http://127.0.0.1:$PORT" MONO_IOMAP=all
[ -d stubs/Server/bin/Debug/net10.0 ] && [ -d QualeNo/bin/Debug/net48 ] || dotnet build Elrenor.sln -nologo -v q
if ! curl -s -o /dev/null "http://127.0.0.1:$PORT/"; then
  mkdir -p "$UPDATES_ROOT"
  dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$PORT" > /tmp/elrenor-server.log 2>&1 &
  for i in $(seq 1 60); do curl -s -o /dev/null "http://127.0.0.1:$PORT/" && break; sleep 0.5; done
fi
program=${1:-qualeno}; shift || true
case "$program" in
  server) echo "stand-in server on http://127.0.0.1:$PORT, updates root $UPDATES_ROOT"; wait ;;
  qualeno|guncelle)
    [ -d "$APP_DIR" ] || cp -r QualeNo/bin/Debug/net48 "$APP_DIR"
    cd "$APP_DIR"
    if [ "$program" = qualeno ]; then exec mono elrenornet.exe "$@"; else exec mono Elrenor.Guncelle.exe "$@"; fi ;;
  *) echo "usage: $0 server | qualeno [-a] | guncelle [update|change [true]]" >&2; exit 2 ;;
esac
