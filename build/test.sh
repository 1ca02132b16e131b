#!/usr/bin/env bash
# Builds every project of ZalveZa.sln, then runs the xunit tests under Mono and Xvfb, a batch of test classes a
# process: Mono's libgdiplus now and then dies in native code (a double free in fontconfig as a font is freed), and
# then only that batch is lost; an updater test, which starts the updater as a process of its own, once failed in a
# run where it passes alone. A batch whose process ends without results, or with a failed test, is run once more, and
# its second run counts.
# Prints a last line "N passed, N failed" from the test results.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build ZalveZa.sln -nologo -v:q -m || exit 1
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
rm -rf results
mkdir results
python3 - > results/batches <<'PY'
import glob, re
names = set()
for f in glob.glob("tests/**/*.cs", recursive=True):
    s = open(f, encoding="utf-8-sig").read()
    if "/obj/" in f or not re.search(r"\[(Fact|Theory)", s):
        continue
    ns = re.search(r"^\s*namespace\s+([\w.]+)", s, re.M).group(1)
    names.update(ns + "." + c for c in re.findall(r"^\s*(?:public\s+|internal\s+)?(?:sealed\s+)?class\s+(\w+)", s, re.M))
names = sorted(names)
for i in range(0, len(names), 12):
    print(" ".join(names[i:i + 12]))
PY
rc=0
n=0
while read -r batch; do
  n=$((n + 1))
  args=()
  for c in $batch; do args+=(-class "$c"); done
  for try in 1 2; do
    MONO_DEBUG=no-gdb-backtrace xvfb-run -a -s "-screen 0 1280x900x24" timeout -k 30 1200 \
      mono "$runner" bin/Tests.dll -nologo -parallel none -noshadow -xml "results/$n.xml" "${args[@]}"
    r=$?
    # a process that died in native code leaves its server host running and the client's Remoting.Config on its port
    pkill -f ZENROVIO.Server.exe; rm -f bin/Remoting.Config
    [ -s "results/$n.xml" ] && [ $r -eq 0 ] && break
    echo "batch $n ($batch): the test process ended with $r"
  done
  [ $r -ne 0 ] && rc=1
done < results/batches
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
a = [x for f in glob.glob("results/*.xml") for x in ET.parse(f).getroot().findall("assembly")]
p = sum(int(x.get("passed", 0)) for x in a)
f = sum(int(x.get("failed", 0)) + int(x.get("errors", 0)) for x in a)
s = sum(int(x.get("skipped", 0)) for x in a)
lost = len(open("results/batches").read().splitlines()) - len(glob.glob("results/*.xml"))
print(f"{p} passed, {f} failed" + (f", {s} skipped" if s else "") + (f", {lost} batches without results" if lost else ""))
PY
exit $rc
