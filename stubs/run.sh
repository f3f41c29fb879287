#!/usr/bin/env bash
# The start: runs the built SerialTool.exe (build first: dotnet build src/SerialTool) against the
# stand-ins: the update server on FOLDER (default stubs/update-server/sample) at 127.0.0.1:PORT
# (default 8765) as its HTTP proxy, the browser, the font, and WMI_DATA (default the sample table).
# Usage: stubs/run.sh [FOLDER]
set -eu
stubs=$(cd "$(dirname "$0")" && pwd)
root=$(cd "${1:-$stubs/update-server/sample}" && pwd)
port=${PORT:-8765}
table=$(realpath -m "${WMI_DATA:-$stubs/System.Management/devices.txt}")
work=$(mktemp -d)
python3 "$stubs/update-server/server.py" "$port" "$root" & server=$!
trap 'kill $server; rm -rf "$work"' EXIT
for i in $(seq 50); do (: <>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
page="$work/http:/www.vendor.example/pages/SerialPort/serialport.html"
mkdir -p "$(dirname "$page")" && ln -s "$stubs/browser.sh" "$page"
cd "$work"
http_proxy=http://127.0.0.1:$port WMI_DATA=$table FONTCONFIG_FILE=$stubs/fonts/fonts.conf \
  mono "$stubs/../src/SerialTool/bin/Debug/net48/SerialTool.exe"
