#!/usr/bin/env bash
# Builds every part and runs all tests under Mono (run under xvfb-run where there is no display).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all LANG=C.UTF-8
dotnet build PBS.slnx -c Debug -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mono "$runner" tests/out/PBS.Tests.dll -parallel none -noshadow | tee tests/out/result.txt
# The plain closing line: passed and failed counts from the runner's summary.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' tests/out/result.txt |
    awk '{ print $1 - $2 - $3 " passed, " $2 + $3 " failed" }'
