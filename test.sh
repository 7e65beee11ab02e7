#!/usr/bin/env bash
# Builds every part, starts what the tests need (MariaDB, then the web application) and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build AssetExpert.sln -nologo -v q
./start.sh --no-build
dotnet test tests/Tests.csproj --no-build -nologo
