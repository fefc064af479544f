#!/usr/bin/env bash
# bash run.sh test   builds PriveVio.sln and runs the tests under mono and xvfb-run
# bash run.sh start  builds, starts the SQL Server and e-invoice stand-ins on the ports src/App.config names, runs the program
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

build() {
  dotnet build PriveVio.sln -c Debug -nologo -v quiet
}

case "${1:-}" in
  test)
    build
    runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    out=$(mktemp)
    set +e
    for _ in 1 2; do # a run that hangs (a dialog nobody answers) is stopped and, once, run again
      timeout -k 10 1200 xvfb-run -a mono "$runner" tests/PriveVio.Tests/bin/Debug/net48/PriveVio.Tests.dll -parallel none -noshadow 2>&1 | tee "$out"
      [ "${PIPESTATUS[0]}" = 124 ] || break
    done
    set -e
    line=$(grep -E '^=== TEST EXECUTION SUMMARY ===' -A 20 "$out" | grep -E 'Total: [0-9]+' | tail -1)
    total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
    failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
    skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
    rm -f "$out"
    if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
    echo "$((total - failed - skipped)) passed, $failed failed, $skipped skipped"
    [ "$failed" = 0 ] && [ "$total" -gt 0 ]
    ;;
  start)
    build
    data="${PRIVEVIO_DATA:-$HOME/.privevio/sql}"
    sqlport=$(grep -o '127\.0\.0\.1,[0-9]*' src/App.config | head -1 | cut -d, -f2)
    efport=$(grep -o 'http://127\.0\.0\.1:[0-9]*' src/App.config | head -1 | sed 's/.*://')
    mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe --port "$sqlport" --data "$data" & sqlpid=$!
    mono stubs/Uyumsoft/bin/Debug/net48/Uyumsoft.exe --port "$efport" & efpid=$!
    trap 'kill $sqlpid $efpid 2>/dev/null' EXIT
    for port in "$sqlport" "$efport"; do
      for _ in $(seq 150); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
    done
    (cd src/bin/Debug/net48 && mono PriveVio.exe)
    ;;
  *)
    echo "usage: bash run.sh test | start" >&2
    exit 2
    ;;
esac
