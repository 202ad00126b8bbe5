#!/usr/bin/env bash
# Builds the whole suite, starts the stand-in server (stubs/Server) on 127.0.0.1, runs the tests
# under Mono and Xvfb with the settings pointing at it, and stops the server.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-5080}
dotnet build Elrenor.sln -nologo -v q
export UPDATES_ROOT=$(mktemp -d)
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$PORT" > "$UPDATES_ROOT.log" 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; wait $SERVER 2>/dev/null; rm -rf "$UPDATES_ROOT"' EXIT
for i in $(seq 1 60); do curl -s -o /dev/null "http://127.0.0.1:$PORT/" && break; sleep 0.5; done
export ELRENOR_PORTAL_URL="http://127.0.0.1:$PORT/api" ELRENOR_DEFTER_URL="http://127.0.0.1:$PORT/api" \
  ELRENOR_GUNCELLE_URL="http://127.0.0.1:$PORT/api" HIZLI_URL="http://127.0.0.1:$PORT" MONO_IOMAP=all
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo
