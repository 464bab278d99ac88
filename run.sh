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
  CmbEmulator) exe=stubs/CmbEmulator/bin/Release/net48/CmbEmulator.exe ;;
  ModemStandIn) exe=stubs/ModemStandIn/bin/Release/net48/ModemStandIn.exe ;;
  *) echo "usage: ./run.sh UpdateProcess|PrineNex-03|GazModemEmulator|CmbEmulator|ModemStandIn [args]" >&2; exit 2 ;;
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
exec mono --debug "$exe" "$@"
