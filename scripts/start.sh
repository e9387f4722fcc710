#!/usr/bin/env bash
# Builds and starts GoldSmith (on this display, or under Xvfb when there is none).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build 002_GoldSmith/GoldSmith.csproj -v q -nologo
cd 002_GoldSmith/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then exec mono GoldSmith.exe; fi
exec xvfb-run -a -s "-screen 0 1600x1000x24" mono GoldSmith.exe
