#!/usr/bin/env bash
# Runs a program under the 32-bit Mono, where IntPtr.Size is 4 as this framework needs, and
# installs that Mono first when it is missing: Debian's mono-devel for the class libraries, the
# facades and mcs, and beside it the 32-bit runtime (i386 on x86_64, armhf on aarch64), which apt
# cannot install next to them, unpacked into one folder.
# Usage: bash mono32.sh program.exe [arguments...]
set -euo pipefail
case "$(uname -m)" in
  x86_64) arch=i386 ;;
  aarch64) arch=armhf ;;
  *) echo "mono32.sh: no 32-bit architecture known for $(uname -m)" >&2; exit 1 ;;
esac
dir="${MONO32_DIR:-$HOME/.cache/mono32-$arch}"
if [ ! -x "$dir/usr/bin/mono-sgen" ] || [ ! -d /usr/lib/mono/4.5 ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo dpkg --add-architecture "$arch"
  $sudo apt-get update -qq
  $sudo apt-get install -y -qq --no-install-recommends mono-devel "libc6:$arch" "zlib1g:$arch" "libgssapi-krb5-2:$arch" >/dev/null
  tmp=$(mktemp -d)
  (cd "$tmp" && apt-get download -qq "mono-runtime-sgen:$arch" "mono-runtime-common:$arch" 2>/dev/null)
  rm -rf "$dir" && mkdir -p "$dir"
  for deb in "$tmp"/*.deb; do dpkg -x "$deb" "$dir"; done
  rm -rf "$dir/usr/lib/mono" "$tmp"
  ln -s /usr/lib/mono "$dir/usr/lib/mono"
fi
MONO_CFG_DIR=/etc exec "$dir/usr/bin/mono-sgen" "$@"
