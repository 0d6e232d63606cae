#!/usr/bin/env bash
# Starts the program on the stand-ins: the company's mobile device portal stand-in (127.0.0.1:5280) over the
# company server folder, filled from stubs/CompanyData, and the device (stubs/AndroidDevice) booting the app (017)
# from its manifest; the PPCC service stand-in in the app reads the same server folder (DORTARIA_SERVER). The device
# takes its commands from standard input. Usage: stubs/start-app.sh [data folder]   (default: ./run)
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
data="$(realpath -m "${1:-run}")"
out=bin/Debug/net10.0
for project in DortaRia.Droid.Application stubs/PortalServer stubs/AndroidDevice; do
  dotnet build "$root/$project" -nologo -v q >&2
done
mkdir -p "$data"
dotnet "$root/stubs/PortalServer/$out/PortalServer.dll" "$data/server" >&2 &
portal=$!
trap 'kill $portal' EXIT
DORTARIA_SERVER="$data/server" dotnet "$root/stubs/AndroidDevice/$out/AndroidDevice.dll" \
  "$root/DortaRia.Droid.Application/$out/AndroidManifest.xml" "$root/DortaRia.Droid.Application/$out/DortaRia.Droid.Application.dll" "$data/device"
