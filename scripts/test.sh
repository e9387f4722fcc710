#!/usr/bin/env bash
# Builds the solution and runs its tests on a clean checkout (under Xvfb: the tests open screens).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
xvfb-run -a -s "-screen 0 1600x1000x24" dotnet test GoldSmith.sln
