#!/usr/bin/env bash
# Installs what the tests need, starts the MongoDB stand-in, builds and runs all the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
(cd stubs/mongo && npm ci --no-audit --no-fund --silent)
port=$(grep -oP 'mongodb://127\.0\.0\.1:\K[0-9]+' tests/App.config)
node stubs/mongo/server.js "$port" &
mongo_pid=$!
trap 'kill $mongo_pid 2>/dev/null || true' EXIT
for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
dotnet test tests/Common.Tests.csproj
