#!/usr/bin/env bash
# Starts the time stand-in on a loopback port, then the game, pointed at it through http_proxy.
set -e
cd "$(dirname "$0")"
dotnet build stubs/TimeServer -nologo -v q >/dev/null
dotnet build src -nologo -v q >/dev/null
port=${TIME_PORT:-8123}
dotnet stubs/TimeServer/bin/Debug/net10.0/TimeServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
http_proxy=http://127.0.0.1:$port dotnet src/bin/Debug/net10.0/Game.dll
