#!/usr/bin/env bash
# Installe ce qui manque à la machine : Mono (Windows Forms, SQLite), Xvfb, libgdiplus, la police
# Liberation Sans, et l'imprimante stand-in : CUPS avec une file cups-pdf (PDF) par défaut.
set -e
need=""
for p in mono-devel libmono-system-windows-forms4.0-cil libmono-sqlite4.0-cil libgdiplus fonts-liberation xvfb xauth libcups2 cups printer-driver-cups-pdf; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $need
fi
# La police par défaut de Windows Forms, Microsoft Sans Serif, prise dans Liberation Sans aux mêmes
# mesures (5 x 13) : les fenêtres, dessinées avec AutoScaleBaseSize 5 x 13, ne sont pas agrandies au
# chargement (avec DejaVu Sans, Mono les élargit et leur barre de boutons sort de la fenêtre).
if [ ! -f /etc/fonts/conf.d/30-meltetec.conf ]; then
  cat > /etc/fonts/conf.d/30-meltetec.conf <<'EOF'
<?xml version="1.0"?>
<!DOCTYPE fontconfig SYSTEM "fonts.dtd">
<fontconfig>
  <alias binding="same">
    <family>Microsoft Sans Serif</family>
    <accept><family>Liberation Sans</family></accept>
  </alias>
</fontconfig>
EOF
fi
# L'imprimante : cupsd (lancé tel quel sans gestionnaire de services), puis la file PDF par défaut.
export LC_ALL=C
if ! lpstat -d 2>/dev/null | grep -q "system default destination:"; then
  if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    if [ -d /run/systemd/system ]; then systemctl start cups; else /usr/sbin/cupsd; fi
    for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
  fi
  lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
  lpadmin -d PDF
fi
