#!/usr/bin/env bash
# Installs what the tests need, starts the MongoDB stand-in and the FTP server, builds and runs all the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
missing=$(for p in python3-pyftpdlib chromium chromium-driver; do dpkg -s "$p" 2>/dev/null | grep -q '^Status: install ok installed' || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
(cd stubs/mongo && npm ci --no-audit --no-fund --silent)
port=$(grep -oP 'mongodb://127\.0\.0\.1:\K[0-9]+' tests/App.config)
node stubs/mongo/server.js "$port" &
mongo_pid=$!
setting() { grep -oP "key=\"$1\" value=\"\K[^\"]+" tests/App.config; }
ftp_port=$(setting ftp-host | grep -oP ':\K[0-9]+$')
mkdir -p /tmp/evrifen-tests/ftp
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$ftp_port" -w -d /tmp/evrifen-tests/ftp \
  -u "$(setting ftp-user)" -P "$(setting ftp-password)" 2>/tmp/evrifen-tests/ftp.log &
ftp_pid=$!
trap 'kill $mongo_pid $ftp_pid 2>/dev/null || true' EXIT
for p in "$port" "$ftp_port"; do
  for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$p") 2>/dev/null && break; sleep 0.2; done
done
dotnet test tests/Common.Tests.csproj
