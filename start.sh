#!/usr/bin/env bash
# Starts the program the way its users run it here: built for net48, under Mono and Xvfb, with the
# Windows stand-ins of stubs/ in place. Arguments are passed to brarora.exe.
set -eo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
exe="$here/src/brarora/bin/Release/net48/brarora.exe"
if [ ! -f "$exe" ]; then
    dotnet build "$here/src/brarora/brarora.csproj" -c Release -nologo -v q
fi
bash "$here/stubs/registry.sh"
export PATH="$here/stubs/bin:$PATH"
export MONO_IOMAP=all
export ALSA_CONFIG_PATH="$here/stubs/asound.conf"
exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$exe" "$@"
