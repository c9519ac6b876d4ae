#!/usr/bin/env bash
# Start: builds if needed, starts the web-service stand-in on 127.0.0.1, runs the device
# console on the app (MainActivity first) and stops the stand-in at the end.
# Settings: CONSUMO_WS_PUERTO (8085), ANDROID_ID (the device id, see stubs/Servidor/datos.json).
set -euo pipefail
cd "$(dirname "$0")"
case "$(uname -m)" in aarch64|arm64) rid=linux-arm64 ;; *) rid=linux-x64 ;; esac

for proyecto in stubs/Consola/Consola.csproj stubs/Servidor/Servidor.csproj; do
    dotnet build "$proyecto" -nologo -v q > compilacion.log 2>&1 || { cat compilacion.log >&2; exit 1; }
done

puerto="${CONSUMO_WS_PUERTO:-8085}"
mono "stubs/Servidor/bin/Debug/net48/$rid/Servidor.exe" --puerto "$puerto" < /dev/null > servidor.log 2>&1 &
servidor=$!
trap 'kill $servidor 2>/dev/null || true' EXIT
sleep 1

export CONSUMO_WS_URL="http://127.0.0.1:$puerto/"
cd "stubs/Consola/bin/Debug/net48/$rid"
mono Consola.exe
