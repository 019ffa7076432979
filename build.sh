#!/bin/bash
# Installs what is missing (Debian's packages), builds everything, and then
#   bash build.sh test    runs the tests under Xvfb, with the stand-in servers of stubs/ running;
#   bash build.sh start   starts the agent with the stand-ins (under Xvfb where there is no display).
set -e
cd "$(dirname "$0")"

packages="mono-complete ca-certificates-mono libgdiplus xvfb xauth x11-utils xdotool libx11-dev libxi-dev gcc openssl curl python3"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    sudo=$([ "$(id -u)" = 0 ] || echo sudo)
    $sudo apt-get update
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y --no-install-recommends $missing
fi

gcc -shared -fPIC -O2 -o stubs/User32/libUser32.so stubs/User32/user32.c -lXi -lX11 -lpthread
dotnet build BrataBex.sln -nologo -v q
# Under Mono the agent runs in a copy of the runtime named after it, so that its process name is
# the agent's, as on Windows (Program.KillOtherAgent looks for that name).
agent=BrataBex.SmartActivity.Agent/bin/Debug/net48/BrataBex.SmartActivity.Agent
runtime="$(readlink -f "$(command -v mono)")"
cmp -s "$runtime" "$agent" || cp --remove-destination "$runtime" "$agent"

export PATH="$PWD/stubs/bin:$PATH"
screen=(xvfb-run -a -s "-screen 0 1280x1024x24")
case "$1" in
    test)
        # A new user's folder for the settings, the logs and Mono's trust store
        export XDG_CONFIG_HOME="$(mktemp -d)"
        stubs/run.sh "${screen[@]}" dotnet test tests --no-build -nologo "${@:2}"
        ;;
    start)
        [ -n "$DISPLAY" ] && screen=()
        exec stubs/run.sh "${screen[@]}" "$agent" "$agent.exe"
        ;;
esac
