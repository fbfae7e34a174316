#!/bin/sh
# Install through Mono's installutil, Uninstall through the example, stubs/ standing in for cmd.exe.
cd "$(dirname "$0")/.."
dotnet build example >/dev/null || exit 1
export PATH="$PWD/stubs:$PATH" FIREWALL_RULES="$(mktemp)"
pass=0 fail=0
check() {
  if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1: $2"; fi
}
mono /usr/lib/mono/4.5/installutil.exe src/bin/Debug/net48/SetFireWall.dll >/dev/null
check install "$(cut -d' ' -f2- "$FIREWALL_RULES")" "dir=out protocol=udp remoteport=50130 action=allow
dir=in protocol=udp localport=50131 action=allow"
mono example/bin/Debug/net48/Uninstall.exe
check uninstall "$(cat "$FIREWALL_RULES")" ""
mono example/bin/Debug/net48/Uninstall.exe
check "uninstall with no rules left" $? 0
rm -f "$FIREWALL_RULES"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
