#!/usr/bin/env bash
# Builds every part, starts what the tests need (MariaDB, then the web application) and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build AssetExpert.sln -nologo -v q
if [ -x 002_MySqlDb/db/start-db.sh ]; then 002_MySqlDb/db/start-db.sh; fi
# the web application joins here once it starts (issue 5): ./start.sh --no-build
dotnet test tests/Tests.csproj --no-build -nologo
