#!/usr/bin/env bash
# Builds the solution and runs every test assembly under tests/ with the xunit console runner under mono
# (inside xvfb-run, since some tests open Windows Forms). Last line: "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
if ! dotnet build Enterprise.sln -nologo -v:q -clp:ErrorsOnly; then
  echo "build failed"
  echo "0 passed, 1 failed"
  exit 1
fi
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
results=$(mktemp -d)
status=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  echo "== $name"
  xvfb-run -a mono "$runner" "$dll" -noshadow -parallel none -xml "$results/$name.xml" || status=1
done
summary=$(python3 - "$results" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
passed = failed = 0
for f in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0))
        failed += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{passed} passed, {failed} failed")
PY
)
rm -rf "$results"
case "$summary" in *" 0 failed") ;; *) status=1 ;; esac
echo "$summary"
exit $status
