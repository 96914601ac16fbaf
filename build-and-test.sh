#!/usr/bin/env bash
# Builds every project into out/ and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Programs.sln -nologo -v:q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)
cd out
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$runner" Tests.dll -parallel none -noshadow | tee ../out/test-output.txt
status=${PIPESTATUS[0]}
set -e
# The plain closing line with the totals.
awk '/Tests  Total:/ { gsub(",", ""); total=$3; err=$5; fail=$7; skip=$9; print (total-fail-err-skip) " passed, " (fail+err) " failed, " skip " skipped" }' ../out/test-output.txt
exit $status
