#!/usr/bin/env bash
# Builds everything and runs every test under Mono: starts a throwaway PostgreSQL on a loopback
# port in a temporary folder and a virtual display (Xvfb), and stops both when done.
set -eu -o pipefail
cd "$(dirname "$0")"
dotnet build SQLEditor.sln -nologo -v quiet

work=$(mktemp -d)
chmod 755 "$work"
pgbin=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | tail -n 1)
export PATH="$PATH:$pgbin"
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
cleanup() {
  as_pg pg_ctl -D "$work/pg" -m immediate stop >/dev/null 2>&1 || true
  rm -rf "$work"
}
trap cleanup EXIT

mkdir "$work/pg"
[ "$(id -u)" = 0 ] && chown postgres "$work/pg"
as_pg initdb -D "$work/pg" -A trust -U postgres -E UTF8 >/dev/null
export PGHOST=127.0.0.1
export PGPORT=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
as_pg pg_ctl -D "$work/pg" -l "$work/pg/log" -w \
  -o "-p $PGPORT -k $work/pg -c listen_addresses=$PGHOST" start >/dev/null

packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
MONO_IOMAP=all timeout 1200 xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/Tests.dll -parallel none | tee "$work/out"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' "$work/out" |
  awk '{ print $1 - $2 - $3 " passed, " $2 + $3 " failed" }'
