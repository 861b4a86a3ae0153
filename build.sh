#!/usr/bin/env bash
# The one command: builds the native stand-ins (stubs/) and every assembly and program into bin/, then runs all tests
# under Mono with xunit's console runner.
set -euo pipefail
cd "$(dirname "$0")"
# tesseract's OpenMP threads make recognition many times slower on small pages: one thread each
export OMP_THREAD_LIMIT=1
make -C stubs
dotnet build Galtarix.OmniPageCSDK.sln -nologo -v quiet
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# run from bin/: the WinForms samples find their inputs beside the program that runs (Application.StartupPath/../Samples)
cp "$runner" "$runner.config" "$(dirname "$runner")"/xunit.runner.*.dll bin/ && runner=bin/xunit.console.exe
# the windowed programs' tests need a display: a virtual one where there is none
xvfb=""
[ -z "${DISPLAY:-}" ] && xvfb="xvfb-run -a"
set +e
$xvfb mono "$runner" bin/Galtarix.OmniPageCSDK.Tests.dll -noshadow 2>&1 | tee bin/tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+' bin/tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit "$rc"
