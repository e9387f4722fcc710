#!/usr/bin/env bash
# Builds and starts GoldSmith (on this display, or under Xvfb when there is none), with the SMS
# gateway stand-in (stubs/Msg91Stub) in place of MSG91, which can't be reached from here.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build GoldSmith/GoldSmith.csproj -v q -nologo
dotnet build stubs/Msg91Stub/Msg91Stub.csproj -v q -nologo

# The stand-in listens on 127.0.0.1:5091 and logs each message (the code sent) to its log file.
mono stubs/Msg91Stub/bin/Debug/net48/Msg91Stub.exe 5091 "$PWD/stubs/Msg91Stub/bin/msg91-stub.log" &
stub=$!
trap 'kill $stub' EXIT

cd GoldSmith/bin/Debug/net48
# Point this run's copy of the settings at the stand-in (the shipped setting names MSG91 itself).
sed -i 's|"BaseAddress": "[^"]*"|"BaseAddress": "http://127.0.0.1:5091/api/v5/"|' appsettings.json
if [ -n "${DISPLAY:-}" ]; then mono GoldSmith.exe; else xvfb-run -a -s "-screen 0 1600x1000x24" mono GoldSmith.exe; fi
