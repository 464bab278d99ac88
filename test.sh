#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono (Xvfb for the tests that open windows).
# Prints the closing line "N passed, N failed, N skipped"; exits non-zero on a failed build or test.
set -eo pipefail
cd "$(dirname "$0")"
source ./env.sh
ensure_packages
dotnet build Embedded.sln -c Release -nologo -v q -clp:NoSummary
ensure_display
ensure_serial_shim
runner="$(nuget_packages)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
rm -f r.xml
set +e
mono --debug "$runner" tests/Embedded.Tests/bin/Release/net48/Embedded.Tests.dll -parallel none -noshadow -xml r.xml "$@" &
pid=$!
# A thread a test leaves running can keep the runner alive after it has written its results.
while kill -0 $pid 2>/dev/null; do
  if [ -s r.xml ]; then sleep 10; kill $pid 2>/dev/null; break; fi
  sleep 1
done
wait $pid
rc=$?
set -e
[ -f r.xml ] || { echo "0 passed, 1 failed, 0 skipped"; exit 1; }
python3 - <<'PY'
import xml.etree.ElementTree as ET
r = ET.parse('r.xml').getroot()
n = {k: sum(int(a.get(k, 0)) for a in r.iter('assembly')) for k in ('passed', 'failed', 'skipped', 'errors')}
print(f"{n['passed']} passed, {n['failed'] + n['errors']} failed, {n['skipped']} skipped")
exit(1 if n['failed'] + n['errors'] else 0)
PY
