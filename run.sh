#!/bin/bash
# Builds the program and the unit stand-in (stubs/IPOffice), starts the stand-in in the
# background on 127.0.0.1, then runs the program; the stand-in stops when the program exits.
# Options are passed to the stand-in, e.g. ./run.sh --auth plain --mode primary
# The unit's security settings are kept between runs in stubs/IPOffice/bin/IPOfficeSecurity.xml.
set -e
cd "$(dirname "$0")"
dotnet build stubs/IPOffice/IPOffice.csproj -nologo -v q
# Mono trusts the stand-in's TLS certificate only once it is in the user's store.
cert-sync --user stubs/IPOffice/unit.pem >/dev/null
export MONO_IOMAP=all
mono stubs/IPOffice/bin/Debug/net48/IPOffice.exe --data stubs/IPOffice/bin/IPOfficeSecurity.xml "$@" &
unit=$!
trap 'kill $unit 2>/dev/null; wait $unit 2>/dev/null' EXIT
sleep 2
kill -0 $unit
mono src/bin/Debug/net48/SecurityManager.exe
