#!/usr/bin/env bash
# Builds every project of the solution and runs the xunit tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Brarenix.sln -nologo -v:q -clp:ErrorsOnly
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/Brarenix.Tests.dll -noshadow -noappdomain | tee /tmp/xunit.out
rc=${PIPESTATUS[0]}
set -e
total=$(grep -oP 'Total: \K[0-9]+' /tmp/xunit.out | tail -1)
failed=$(grep -oP 'Failed: \K[0-9]+' /tmp/xunit.out | tail -1)
errors=$(grep -oP 'Errors: \K[0-9]+' /tmp/xunit.out | tail -1)
echo "$(( ${total:-0} - ${failed:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
exit $rc
