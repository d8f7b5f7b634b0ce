#!/usr/bin/env bash
# Installe ce qui manque à la machine : Mono (Windows Forms, SQLite), Xvfb, libgdiplus.
set -e
need=""
for p in mono-devel libmono-system-windows-forms4.0-cil libmono-sqlite4.0-cil libgdiplus xvfb xauth; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $need
fi
