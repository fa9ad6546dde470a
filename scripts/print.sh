#!/usr/bin/env bash
# Hands a PostScript file to the print processor through the host stand-in, as the virtual
# printer does with each captured job: the file is copied into the spool folder first, since the
# processor moves the job away. Usage: scripts/print.sh file.ps [key]
set -euo pipefail
source "$(dirname "$0")/env.sh"
start_mail_server
spool=${PRINT_SPOOL:-/var/spool/pidprinter}
mkdir -p "$spool"
job="$spool/$(basename "${1%.*}")_$(date +%Y%m%d%H%M%S).ps"
cp "$1" "$job"
on_display mono "$top/bin/PrinterPlusPlus.exe" "$job" "${2:-}"
