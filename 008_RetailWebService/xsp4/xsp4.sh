#!/usr/bin/env bash
# Runs Mono's xsp4 (Debian's mono-xsp4) on this machine: xsp4 4.2 names TLS classes that Mono 6.8's
# Mono.Security no longer holds, so /usr/bin/xsp4 stops at start. This makes, once, a copy of xsp4.exe
# whose references to those classes point at XspTls.dll (XspTls.cs, Patch.cs beside this script), then
# runs it with the arguments given, e.g.:
#   008_RetailWebService/xsp4/xsp4.sh --root 008_RetailWebService/web --address 127.0.0.1 --port 8080 --nonstop
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
out="$here/obj"
if [ ! -f "$out/xsp4.exe" ] || [ "$here/XspTls.cs" -nt "$out/xsp4.exe" ] || [ "$here/Patch.cs" -nt "$out/xsp4.exe" ]; then
  mkdir -p "$out"
  cecil=$(ls /usr/lib/mono/gac/Mono.Cecil/0.11*/Mono.Cecil.dll | head -1)
  mcs -nologo -target:library -out:"$out/XspTls.dll" "$here/XspTls.cs"
  mcs -nologo -out:"$out/patch.exe" -r:"$cecil" "$here/Patch.cs"
  MONO_PATH="$(dirname "$cecil")" mono "$out/patch.exe" /usr/lib/mono/4.5/xsp4.exe "$out/xsp4.exe"
fi
MONO_PATH="$out${MONO_PATH:+:$MONO_PATH}" exec mono "$out/xsp4.exe" "$@"
