#!/bin/bash
# Builds the program, the unit stand-in and the tests, then runs every test under Mono.
# Needs a display (DISPLAY set, e.g. by Xvfb); prints "N passed, N failed" at the end.
set -e
cd "$(dirname "$0")"
dotnet build src/SecurityManager.csproj -nologo -v q
dotnet build stubs/IPOffice/IPOffice.csproj -nologo -v q
dotnet build tests/SecurityManager.Tests/SecurityManager.Tests.csproj -nologo -v q
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# The tests run in a home of their own, so that Mono's file dialog starts afresh and does not
# open in a folder an earlier run remembered; the folder may be gone.
export HOME=$(mktemp -d)
trap 'rm -rf "$HOME"' EXIT
# Mono trusts the unit stand-in's TLS certificate only once it is in the user's store.
cert-sync --user stubs/IPOffice/unit.pem >/dev/null
set +e
out=tests/SecurityManager.Tests/bin/Debug/net48
mono $runner \
    "$out/SecurityManager.Tests.dll" -noshadow -xml "$out/results.xml"
rc=$?
total=$(grep -o 'total="[0-9]*"' "$out/results.xml" | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$out/results.xml" | head -1 | grep -o '[0-9]*')
skipped=$(grep -o 'skipped="[0-9]*"' "$out/results.xml" | head -1 | grep -o '[0-9]*')
errors=$(grep -o 'errors="[0-9]*"' "$out/results.xml" | head -1 | grep -o '[0-9]*')
failed=$(( ${failed:-0} + ${errors:-0} ))
echo "$(( ${total:-0} - failed - ${skipped:-0} )) passed, $failed failed"
[ $rc -eq 0 ] && [ $failed -eq 0 ] && [ "${total:-0}" -gt 0 ]
