#!/usr/bin/env bash
# Builds the solution and runs every test project under Mono (inside Xvfb, for the form tests).
# Ends with the line "N passed, N failed"; exits non-zero on a failure or when no test ran.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build UserServiceSoftware.slnx -nologo -v:q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p TestResults
rm -f TestResults/*.xml
assemblies=$(ls tests/*/bin/Debug/net48/*.Tests.dll)
status=0
export MONO_IOMAP=all
xvfb-run -a mono "$runner" $assemblies -xml TestResults/results.xml -parallel none -noshadow || status=$?
passed=0; failed=0
if [ -f TestResults/results.xml ]; then
  passed=$(grep '<assembly ' TestResults/results.xml | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' | awk '{s+=$1} END {print s+0}')
  failed=$(grep '<assembly ' TestResults/results.xml | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' | awk '{s+=$1} END {print s+0}')
fi
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
