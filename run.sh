#!/usr/bin/env bash
# ./run.sh NAME [args]: builds if needed and starts one program under Mono.
set -eo pipefail
cd "$(dirname "$0")"
source ./env.sh
name="$1"; shift || true
case "$name" in
  UpdateProcess) exe=013_UpdateProcess/bin/Release/net48/UpdateProcess.exe ;;
  *) echo "usage: ./run.sh UpdateProcess [args]" >&2; exit 2 ;;
esac
ensure_packages
[ -f "$exe" ] || dotnet build Embedded.sln -c Release -nologo -v q -clp:NoSummary
ensure_display
exec mono --debug "$exe" "$@"
