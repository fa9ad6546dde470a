#!/usr/bin/env bash
# On a clean machine, as root: installs what is missing from Debian's packages, builds everything
# into bin/ and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
packages="mono-complete xvfb xauth x11-utils gcc ghostscript fonts-dejavu-core poppler-utils cups cups-client openssl"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $missing
fi
dotnet build TORDALORPrinter.sln
source scripts/env.sh
add_certificate "PIDPrinter Test"
xvfb-run -a dotnet test TORDALORPrinter.sln --no-build
