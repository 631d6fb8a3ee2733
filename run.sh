#!/usr/bin/env bash
# Builds ArxaKlik for Windows and runs it under Wine: ./run.sh test | ./run.sh start <args...>
set -euo pipefail
cd "$(dirname "$0")"
export WINEDEBUG=-all
rid=win-x64; [ "$(uname -m)" = aarch64 ] && rid=win-arm64
# Linux has no "Segoe UI", the font the markers draw their numbers in.
wine reg add 'HKCU\Software\Wine\Fonts\Replacements' /v 'Segoe UI' /d 'DejaVu Sans' /f >/dev/null
case "${1:-}" in
  test)
    dotnet publish tests/ArxaKlik.Tests -r "$rid" --self-contained -o out/tests -v q
    xvfb-run -a wine out/tests/ArxaKlik.Tests.exe ;;
  start)
    shift
    dotnet publish src -r "$rid" --self-contained -o out/app -v q
    wine out/app/ArxaKlik.exe "$@" ;;
  *) echo "usage: ./run.sh test | ./run.sh start <colour> <size> <opacity> <window title> <x> <y> ..." >&2; exit 1 ;;
esac
