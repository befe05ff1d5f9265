#!/bin/bash
# Starts CUPS and makes a CUPS-PDF queue named PDF the default printer (once). The chart's print
# tests print to it; cups-pdf writes each job's PDF to the "Out" directory of
# /etc/cups/cups-pdf.conf (${HOME}/PDF of the printing user by default).
set -euo pipefail
lpstat -r 2>/dev/null | grep -q "is running" || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
lpstat -v PDF >/dev/null 2>&1 ||
    lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
[ "$(lpstat -d 2>/dev/null)" = "system default destination: PDF" ] || lpadmin -d PDF
