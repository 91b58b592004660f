#!/usr/bin/env bash
# The start: runs the server stand-in (stubs/GameServer) on free loopback ports, then the host with the scene named
# (default Splash), standard input passed through; the server stops when the host ends. Builds what is missing or
# older than its sources. SERVER_ARGS adds server options (e.g. SERVER_ARGS="--turn 60 --ai-join 2").
set -e
cd "$(dirname "$0")"

build() { # project folder, assembly name
  local dll=$1/bin/Release/net10.0/$2.dll
  if [ ! -f "$dll" ] || [ -n "$(find src stubs host -name '*.cs*' -not -path '*/obj/*' -not -path '*/bin/*' -newer "$dll" | head -1)" ]; then
    out=$(dotnet build "$1/$2.csproj" -c Release -nologo -v q 2>&1) || { echo "$out" >&2; exit 1; }
  fi
}
build stubs/GameServer GameServer
build host Host

export STANDIN_DATA=${STANDIN_DATA:-$PWD/.standin-data}
export STANDIN_LOCATION=${STANDIN_LOCATION-26.9124,75.7870}
mkdir -p "$STANDIN_DATA"
log=$STANDIN_DATA/server.log
: > "$log"
# shellcheck disable=SC2086
dotnet stubs/GameServer/bin/Release/net10.0/GameServer.dll --http 0 --tcp 0 \
  --users demo:demo123:100000,rival:rival123:100000 $SERVER_ARGS > "$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
until grep -q '^READY' "$log"; do
  kill -0 $server 2>/dev/null || { cat "$log" >&2; exit 1; }
  sleep 0.1
done
read -r http tcp < <(sed -n 's/^READY http=\([0-9]*\) tcp=\([0-9]*\).*/\1 \2/p' "$log")

web=127.0.0.1:$http
hosts=gameserver.example=127.0.0.1:$tcp
for name in backoffice.example demo.dorridor.example 203.0.113.10 www.google.com google.com maps.googleapis.com images.example; do
  hosts=$hosts,$name=$web
done
export STANDIN_HOSTS=$hosts
dotnet host/bin/Release/net10.0/Host.dll "${1:-Splash}"
