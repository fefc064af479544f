#!/usr/bin/env bash
# bash run.sh test   builds PriveVio.sln and runs the tests under mono and xvfb-run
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
    xvfb-run -a mono "$runner" tests/PriveVio.Tests/bin/Debug/net48/PriveVio.Tests.dll -parallel none -noshadow 2>&1 | tee "$out"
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
  *)
    echo "usage: bash run.sh test" >&2
    exit 2
    ;;
esac
