#!/usr/bin/env bash
# Installe ce qui manque, construit la solution et exécute les tests sous Mono et Xvfb.
set -e
cd "$(dirname "$0")"
bash install.sh
dotnet build Meltetec.slnx -c Release -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$runner" tests/bin/Release/Meltetec.Tests.dll -parallel none -noshadow "$@" | tee /tmp/meltetec-tests.log
rc=${PIPESTATUS[0]}
set -e
# Ligne de clôture lisible par la CI : "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/meltetec-tests.log | tail -1 |
  awk '{print $1-$2-$3-$4 " passed, " $2+$3 " failed, " $4 " skipped"}'
exit $rc
