#!/usr/bin/env bash
# Stand-in for the Events update site, the folder that the UpdateSite setting names: serves,
# on 127.0.0.1 with Python's own http.server, an EventsVersion.xml offering the version given
# and the package it names, a stand-in installer compiled here from EventsSetup.cs.
# Usage: stubs/update-server/serve.sh [version] [port]    (defaults: 1.1.0 and 8642)
set -euo pipefail
version=${1:-1.1.0}
port=${2:-8642}
site=$(mktemp -d)
sed "s/VERSION/$version/" "$(dirname "$0")/EventsSetup.cs" > "$site/EventsSetup.cs"
mcs -out:"$site/EventsSetup.exe" "$site/EventsSetup.cs"
echo "<?xml version='1.0' encoding='UTF-8'?><EventsVersion><Current href=\"EventsSetup.exe\">$version</Current></EventsVersion>" > "$site/EventsVersion.xml"
exec python3 -m http.server "$port" --bind 127.0.0.1 --directory "$site"
