#!/usr/bin/env bash
# Installs what the build, the tests and the programs need on a fresh Debian machine
# (the .NET SDK is already on the machine). Used by the README and by .ci/run.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
need=""
for p in mono-complete libgdiplus xvfb xauth gcc make libsqlite3-0 fonts-ipafont-gothic xdotool imagemagick; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -q
    apt-get install -y -q --no-install-recommends $need
fi
# The forms name Windows fonts; fontconfig maps them to the IPA fonts.
install -m 644 "$(dirname "$0")/fonts.conf" /etc/fonts/conf.d/65-pbs-fonts.conf
