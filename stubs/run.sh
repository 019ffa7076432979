#!/bin/bash
# Starts the stand-in servers of stubs/Servers (or uses those of another run that still runs), runs
# the given command while they run, and stops them again when no other run needs them: timeCard 10
# on https://localhost:$TIMECARD10_PORT (users in timecard10-users.txt) and the licence server,
# which refuses every licence, on http://localhost:$LICENSE_PORT.
# The self-signed certificate of the timeCard 10 stand-in is made here on first use and handed to
# Mono's trust store of the user (cert-sync --user). SmartActivity.ApiBaseUrl in the user's settings
# file is set to the licence stand-in when it is not set.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
export TIMECARD10_PORT="${TIMECARD10_PORT:-44310}" LICENSE_PORT="${LICENSE_PORT:-44311}"
run="$here/run"
mkdir -p "$run"

if [ ! -f "$run/cert.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=localhost \
        -addext subjectAltName=DNS:localhost -keyout "$run/key.pem" -out "$run/cert.pem" 2>/dev/null
fi
cert-sync --quiet --user "$run/cert.pem"

# Servers that already answer (another start's) are used; the last command to end stops them.
touch "$run/user.$$"
trap 'rm -f "$run/user.$$"; for u in "$run"/user.*; do kill -0 "${u##*.}" 2>/dev/null && servers=; done; kill $servers 2>/dev/null || true' EXIT
answers() { curl -s --cacert "$run/cert.pem" -o /dev/null "https://localhost:$TIMECARD10_PORT/"; }
if ! answers; then
dotnet "$here/Servers/bin/Debug/net10.0/Servers.dll" "$TIMECARD10_PORT" "$LICENSE_PORT" \
    "$run/cert.pem" "$run/key.pem" "$here/timecard10-users.txt" > "$run/servers.log" 2>&1 &
echo $! > "$run/servers.pid"
fi
servers=$(cat "$run/servers.pid")
for _ in $(seq 120); do
    answers && break
    kill -0 $servers 2>/dev/null || { cat "$run/servers.log"; exit 1; }
    sleep 0.5
done

settings="${XDG_CONFIG_HOME:-$HOME/.config}/BrataBex/SmartActivity/settings.json"
mkdir -p "$(dirname "$settings")"
[ -s "$settings" ] || echo '{}' > "$settings"
python3 - "$settings" "http://localhost:$LICENSE_PORT" <<'PY'
import json, sys
path, url = sys.argv[1], sys.argv[2]
with open(path, encoding="utf-8-sig") as f:
    settings = json.load(f)
section = settings.setdefault("SmartActivity", {})
if not section.get("ApiBaseUrl"):
    section["ApiBaseUrl"] = url
    with open(path, "w", encoding="utf-8") as f:
        json.dump(settings, f, indent=2, ensure_ascii=False)
PY

"$@"
