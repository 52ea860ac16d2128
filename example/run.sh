#!/usr/bin/env bash
# Starts the content service replacement, runs the example with http_proxy pointing at it, and
# stops the replacement after. The port is a setting: CONTENT_PORT (default 8765).
set -euo pipefail
cd "$(dirname "$0")/.."
port=${CONTENT_PORT:-8765}
dotnet build -v q --nologo stubs/ContentServer/ContentServer.csproj >/dev/null
dotnet build -v q --nologo example/Example.csproj >/dev/null
CONTENT_PORT=$port dotnet stubs/ContentServer/bin/Debug/net10.0/ContentServer.dll &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet example/bin/Debug/net10.0/Example.dll
