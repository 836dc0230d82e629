#!/usr/bin/env bash
# The start: builds the game, starts the score server stand-in on loopback, and plays the game from its
# first scene with http_proxy pointed at that server. Commands come from standard input (README.md).
set -e
cd "$(dirname "$0")"
port=${SCORE_SERVER_PORT:-8765}
dotnet build example -v q --nologo >/dev/null
dotnet build stubs/ScoreServer -v q --nologo >/dev/null
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.1; done
http_proxy="http://127.0.0.1:$port" dotnet example/bin/Debug/net10.0/Example.dll
