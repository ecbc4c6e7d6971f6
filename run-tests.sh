#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs every test under Mono inside Xvfb.
set -e
cd "$(dirname "$0")"
cc -shared -fPIC -o stubs/WinLogon/liblogonstub.so stubs/WinLogon/logon.c && mcs -nologo -target:winexe -r:System.Windows.Forms.dll -out:stubs/WinLogon/lusrmgr.exe stubs/WinLogon/lusrmgr.cs
dotnet build tests/JalvaTor.Tests -nologo -v q
export MONO_IOMAP=all
out=$(mktemp)
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/JalvaTor.Tests/bin/Debug/net48/JalvaTor.Tests.dll -parallel none "$@" | tee "$out"
rc=${PIPESTATUS[0]}
set -e
# the summary as "N passed, N failed, N skipped"
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" | tail -1 |
    awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
rm -f "$out"
exit $rc
