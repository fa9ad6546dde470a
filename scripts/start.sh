#!/usr/bin/env bash
# Starts the settings program (after scripts/build-and-test.sh has built it), on the display
# there is, or under Xvfb when there is none.
set -euo pipefail
source "$(dirname "$0")/env.sh"
start_mail_server
on_display mono "$top/bin/ConfigTORDALORPrinter.exe"
