#!/bin/bash
# Starts the Replay Server under mono-service, together with the stand-ins it needs: the recorder
# stand-in (plain on RECORDER_PORT, TLS on RECORDER_TLS_PORT, both serving the calls stored in
# RECORDER_CALLS and answering the audio duration modifier RECORDER_DURATION_MODIFIER, a percentage;
# the TLS one also hosting the transcoder stand-in) and the native libraries of stubs/native. Build
# first with 'make build'. Stop with Ctrl-C or SIGTERM to the process group.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=${REPLAY_RUN:-$ROOT/run}
RECORDER_PORT=${RECORDER_PORT:-8090}
RECORDER_TLS_PORT=${RECORDER_TLS_PORT:-8091}
RECORDER_CALLS=${RECORDER_CALLS:-$RUN/calls}
export RECORDER_DURATION_MODIFIER=${RECORDER_DURATION_MODIFIER:-0}
SERVER=$ROOT/ReplayServer/bin/Release/net48

export MONO_IOMAP=all
export LD_LIBRARY_PATH=$ROOT/stubs/native/build${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}
mkdir -p "$RUN" "$RECORDER_CALLS"

# A self-signed certificate for localhost, trusted by Mono, for the https listener and the recorder.
# Mono's HttpListener takes the certificate of an https port from ~/.config/.mono/httplistener.
CERTS=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener
HTTPS_PORT=$(sed -n 's/.*key="httpsport" value="\([0-9]*\)".*/\1/p' "$SERVER/ReplayServer.exe.config")
HTTPS_PORT=${HTTPS_PORT:-8443}
mkdir -p "$CERTS"
if [ ! -f "$CERTS/localhost.pfx" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
        -addext subjectAltName=DNS:localhost -keyout "$CERTS/localhost.key" -out "$CERTS/localhost.pem" 2>/dev/null
    openssl pkcs12 -export -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 \
        -inkey "$CERTS/localhost.key" -in "$CERTS/localhost.pem" -out "$CERTS/localhost.pfx"
    rm -f "$CERTS/$HTTPS_PORT.cer"
fi
if [ ! -f "$CERTS/$HTTPS_PORT.cer" ]; then
    openssl x509 -in "$CERTS/localhost.pem" -outform DER -out "$CERTS/$HTTPS_PORT.cer"
    openssl rsa -in "$CERTS/localhost.key" -outform PVK -pvk-none -out "$CERTS/$HTTPS_PORT.pvk" 2>/dev/null
fi
cert-sync --quiet --user "$CERTS/localhost.pem"

RECORDER=$ROOT/stubs/Recorder/bin/Release/net48/Recorder.exe
mono "$RECORDER" serve "$RECORDER_CALLS" "$RECORDER_PORT" &
mono "$RECORDER" serve "$RECORDER_CALLS" "$RECORDER_TLS_PORT" "$CERTS/localhost.pfx" &

# A lock left by a service that ended without stopping would keep mono-service from starting
LOCK=$RUN/ReplayServer.lock
if [ -f "$LOCK" ] && ! kill -0 "$(cat "$LOCK")" 2>/dev/null; then
    rm -f "$LOCK"
fi
exec mono-service --no-daemon -l:"$LOCK" -d:"$SERVER" "$SERVER/ReplayServer.exe"
