#!/bin/bash
# Builds MapTo and the stand-ins, starts the stand-in server (stubs/), points http_proxy at it,
# runs MapTo with mono and stops the server when MapTo ends.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${STUB_PORT:-8765}
dotnet build src -o "$ROOT/build/app" -v q -nologo >/dev/null
dotnet build stubs/StubServer -o "$ROOT/build/stubs" -v q -nologo >/dev/null
mono "$ROOT/build/stubs/StubServer.exe" "$PORT" "$ROOT/stubs" > "$ROOT/stubs/server.log" 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
export http_proxy=http://127.0.0.1:$PORT/
# MapForm.OpenBrowser takes the browser from HKEY_CLASSES_ROOT\HTTP\shell\open\command, which Mono
# keeps in files; it lowercases the value and cuts it after ".exe", hence a lowercase .exe link.
ln -sf "$ROOT/stubs/browser" /tmp/mapto-browser.exe
# Mono reads HKEY_CLASSES_ROOT from MONO_REGISTRY_PATH, so the registration stays under build/.
export MONO_REGISTRY_PATH="$ROOT/build/registry"
REG=$MONO_REGISTRY_PATH/ClassesRoot/http/shell/open/command
mkdir -p "$REG"
printf '<values>\n<value name=""\ntype="string">&quot;/tmp/mapto-browser.exe&quot; &quot;%%1&quot;</value>\n</values>\n' > "$REG/values.xml"
mono "$ROOT/build/app/MapTo.exe" "$@"
