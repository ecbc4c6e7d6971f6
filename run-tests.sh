#!/bin/bash
# Builds the program, its stand-ins and the tests, then runs every test under Mono inside Xvfb.
set -e
cd "$(dirname "$0")"
cc -shared -fPIC -o stubs/WinLogon/liblogonstub.so stubs/WinLogon/logon.c && mcs -nologo -target:winexe -r:System.Windows.Forms.dll -out:stubs/WinLogon/lusrmgr.exe stubs/WinLogon/lusrmgr.cs
dotnet build tests/JalvaTor.Tests -nologo -v q
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/JalvaTor.Tests/bin/Debug/net48/JalvaTor.Tests.dll -parallel none "$@"
