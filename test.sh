#!/usr/bin/env bash
# Builds everything, starts the web server on this machine with a new database (start-server.sh),
# runs the tests under Mono, and stops the server.
here=$(cd "$(dirname "$0")" && pwd)
cd "$here" || exit 1
dotnet build Recruit.slnx -nologo -v q || exit 1
source ./start-server.sh
rm -f "$run/RecruitingDB.sqlite"
server_start || { server_stop; exit 1; }
dotnet test tests/Recruit.Tests/Recruit.Tests.csproj --no-build -nologo "$@"
rc=$?
server_stop
exit $rc
