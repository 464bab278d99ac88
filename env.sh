# Shared by test.sh, run.sh and .ci/run: installs what the build and Mono need, starts Xvfb.
export MONO_IOMAP=all
packages="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-services4.0-cil
  libmono-system-data4.0-cil libmono-system-xml-linq4.0-cil libmono-system-configuration4.0-cil
  libgdiplus xvfb xauth socat gcc libc6-dev python3-pyftpdlib"

ensure_packages() {
  local missing=""
  for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
  [ -z "$missing" ] && return 0
  echo "installing:$missing"
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
}

nuget_packages() {
  echo "${NUGET_PACKAGES:-$HOME/.nuget/packages}"
}

# A display is up when its socket takes a connection (a stopped Xvfb leaves its socket behind).
display_up() {
  python3 -c 'import socket, sys; socket.socket(socket.AF_UNIX).connect(sys.argv[1])' "/tmp/.X11-unix/X${1#:}" 2>/dev/null
}

ensure_display() {
  [ -n "$DISPLAY" ] && display_up "${DISPLAY%.*}" && return 0
  local f; f=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$f" >/dev/null 2>&1 &
  for _ in $(seq 150); do [ -s "$f" ] && break; sleep 0.2; done
  export DISPLAY=":$(head -1 "$f")"
  rm -f "$f"
}

# Mono opens a pty (socat link) as a serial port only with this LD_PRELOAD library (stubs/serial-shim).
ensure_serial_shim() {
  local so=stubs/serial-shim/libserialshim.so
  [ -f "$so" ] || stubs/serial-shim/build.sh >/dev/null
  export LD_PRELOAD="$PWD/$so${LD_PRELOAD:+:$LD_PRELOAD}"
}
