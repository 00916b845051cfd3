# Stand-in for the Windows desktop that the program runs on, sourced by start.sh and test.sh:
# - the HKCU keys "Control Panel\Desktop" and "Control Panel\Colors" (Mono's registry folders) and
#   the My Pictures folder, which every Windows has;
# - unless DISPLAY is set, a display with two monitors side by side: Xephyr with two screens and
#   +xinerama inside an Xvfb host display, with a window manager (openbox) that can maximise.
# On exit it ends only the processes that it started.
mkdir -p "$HOME/.mono/registry/CurrentUser/control panel/desktop" \
         "$HOME/.mono/registry/CurrentUser/control panel/colors" "$HOME/Pictures"
desktop_pids=()
trap '[ ${#desktop_pids[@]} -eq 0 ] || kill "${desktop_pids[@]}" 2>/dev/null' EXIT

wait_for_display() {
  for _ in $(seq 100); do xdpyinfo -display "$1" >/dev/null 2>&1 && return 0; sleep 0.1; done
  echo "display $1 did not start" >&2; return 1
}

if [ -z "${DISPLAY:-}" ]; then
  n=90
  while [ -e /tmp/.X$n-lock ] || [ -e /tmp/.X$((n + 1))-lock ]; do n=$((n + 2)); done
  Xvfb :$n -screen 0 2200x1200x24 >/dev/null 2>&1 &
  desktop_pids+=($!)
  wait_for_display :$n
  DISPLAY=:$n Xephyr :$((n + 1)) +xinerama -screen 1280x1024 -origin 1280,0 -screen 800x600 >/dev/null 2>&1 &
  desktop_pids+=($!)
  wait_for_display :$((n + 1))
  export DISPLAY=:$((n + 1))
  openbox >/dev/null 2>&1 &
  desktop_pids+=($!)
fi
