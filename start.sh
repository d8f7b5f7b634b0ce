#!/usr/bin/env bash
# Construit et démarre Meltetec sous Mono (sous Xvfb s'il n'y a pas d'écran).
set -e
cd "$(dirname "$0")"
bash install.sh
dotnet build Jalterio.Meltetec/Jalterio.Meltetec.csproj -c Release -nologo -v q
cd Jalterio.Meltetec/bin/Release
export MONO_IOMAP=all
# Première exécution : le stand-in de SQL Server crée la base et l'état d'installation.
if [ ! -f Data/Meltetec.db ] && [ -f SqlServer.exe ]; then mono SqlServer.exe setup; fi
if [ -n "$DISPLAY" ]; then exec mono Meltetec.exe "$@"; else exec xvfb-run -a -s "-screen 0 1600x1200x24" mono Meltetec.exe "$@"; fi
