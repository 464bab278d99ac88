#!/usr/bin/env bash
# ./run.sh NAME [args]: builds if needed and starts one program under Mono.
set -eo pipefail
cd "$(dirname "$0")"
source ./env.sh
name="$1"; shift || true
case "$name" in
  UpdateProcess) exe=013_UpdateProcess/bin/Release/net48/UpdateProcess.exe ;;
  PrineNex-03) exe=002_GalmeBex/bin/Release/net48/PrineNex-03.exe ;;
  GazModemEmulator) exe=stubs/GazModemEmulator/bin/Release/net48/GazModemEmulator.exe ;;
  CTS04Config) exe=006_CTS04Config/bin/Release/net48/CTS04Config.exe ;;
  CTS04Emulator) exe=stubs/CTS04Emulator/bin/Release/net48/CTS04Emulator.exe ;;
  CmbEmulator) exe=stubs/CmbEmulator/bin/Release/net48/CmbEmulator.exe ;;
  SMSReceiver) exe=007_CyroLia/bin/Release/net48/SMSReceiver.exe ;;
  MultiInfoStandIn) exe=stubs/MultiInfoStandIn/bin/Release/net48/MultiInfoStandIn.exe ;;
  ModemStandIn) exe=stubs/ModemStandIn/bin/Release/net48/ModemStandIn.exe ;;
  SmartGasMeter) exe=stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe ;;
  SmartGasMaster) exe=011_SmartGas/bin/Release/net48/SmartGasMaster.exe ;;
  *) echo "usage: ./run.sh UpdateProcess|PrineNex-03|GazModemEmulator|CmbEmulator|ModemStandIn|SmartGasMeter|SmartGasMaster|CTS04Config|CTS04Emulator|SMSReceiver|MultiInfoStandIn [args]" >&2; exit 2 ;;
esac
ensure_packages
[ -f "$exe" ] || dotnet build Embedded.sln -c Release -nologo -v q -clp:NoSummary
ensure_display
ensure_serial_shim
if [ "$name" = UpdateProcess ] && [ -n "$1" ]; then
  # The updater works from a subfolder of the application's folder that holds the new files:
  # UPDATE_DIR, by default the folder "update" beside the application.
  upd="${UPDATE_DIR:-$(dirname "$1")/update}"
  [ -d "$upd" ] || { echo "no update folder $upd" >&2; exit 2; }
  cp "$exe" "$upd/" && exe="$upd/UpdateProcess.exe"
fi
if [ "$name" = SMSReceiver ] && [ -z "$1" ]; then
  # Without arguments: the gateway stand-in on 127.0.0.1:8781 (started unless something listens
  # there; its input stays open on a fifo, /tmp/multiinfo-standin.in) and a throw-away client certificate.
  if ! (exec 3<>/dev/tcp/127.0.0.1/8781) 2>/dev/null; then
    fifo=/tmp/multiinfo-standin.in
    [ -p "$fifo" ] || mkfifo "$fifo"
    sleep infinity > "$fifo" &
    mono stubs/MultiInfoStandIn/bin/Release/net48/MultiInfoStandIn.exe 8781 < "$fifo" > /tmp/multiinfo-standin.log 2>&1 &
    trap 'pkill -P $$' EXIT  # what was started here ends with SMSReceiver
    sleep 2
  fi
  cert=/tmp/smsreceiver-cert.p12
  if [ ! -f "$cert" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=SMSReceiver -days 365 -keyout /tmp/smsreceiver-key.pem -out /tmp/smsreceiver-cert.pem 2>/dev/null
    openssl pkcs12 -export -inkey /tmp/smsreceiver-key.pem -in /tmp/smsreceiver-cert.pem -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout pass:smartgas -out "$cert"
  fi
  set -- smartgas smartgas 1 "$cert" smartgas
fi
[ -n "$(trap -p EXIT)" ] || exec mono --debug "$exe" "$@"
mono --debug "$exe" "$@"
