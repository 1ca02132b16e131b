#!/usr/bin/env bash
# Builds every project of ZalveZa.sln, then runs the xunit tests under Mono and Xvfb.
# Prints a last line "N passed, N failed" from the test results.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build ZalveZa.sln -nologo -v:q -m || exit 1
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
rm -f results.xml
xvfb-run -a -s "-screen 0 1280x900x24" mono "$runner" bin/Tests.dll -parallel none -noshadow -xml results.xml
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().findall("assembly")
p = sum(int(x.get("passed", 0)) for x in a)
f = sum(int(x.get("failed", 0)) + int(x.get("errors", 0)) for x in a)
s = sum(int(x.get("skipped", 0)) for x in a)
print(f"{p} passed, {f} failed" + (f", {s} skipped" if s else ""))
PY
exit $rc
