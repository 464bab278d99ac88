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

ensure_display() {
  if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    if ! xdpyinfo >/dev/null 2>&1 && [ ! -e /tmp/.X11-unix/X99 ]; then
      Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
      sleep 1
    fi
  fi
}

# Mono opens a pty (socat link) as a serial port only with this LD_PRELOAD library (stubs/serial-shim).
ensure_serial_shim() {
  local so=stubs/serial-shim/libserialshim.so
  [ -f "$so" ] || stubs/serial-shim/build.sh >/dev/null
  export LD_PRELOAD="$PWD/$so${LD_PRELOAD:+:$LD_PRELOAD}"
}
