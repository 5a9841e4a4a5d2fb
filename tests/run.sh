#!/usr/bin/env bash
# Runs the built exe as a user does, each case in a fresh working folder with a fresh HOME.
set -u
export LANG=C.UTF-8
exe=$PWD/bin/Debug/net48/dravoVel.exe
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
fresh() { cd "$(mktemp -d)" && export HOME=$PWD/home; }
log() { iconv -f GB2312 -t UTF-8 '\\dravoVellog.log'; }

fresh; out=$(mono "$exe" /SAY 你好)
check "/SAY speaks the text" '[ "$out" = "Microsoft Simplified Chinese (rate 3): 你好" ] && log | grep -qx "启动dravoVel:/SAY"'

fresh; mkdir '\\dravoVellog.log'; out=$(mono "$exe" /SAY hello 2>&1)
check "/SAY speaks when the log can't be written" '[ "$out" = "Microsoft Simplified Chinese (rate 3): hello" ]'

fresh; out=$(timeout 120 xvfb-run -a bash -c 'mono "$0" /SAY & timeout 60 xdotool search --sync --name "^OK\$" >/dev/null || exit 9
  xdotool key Return; wait $!' "$exe"); rc=$?
check "/SAY with no text shows the usage box" '[ $rc = 0 ] && [ -z "$out" ]'

fresh; mono "$exe" /p "Microsoft Sam"; out=$(mono "$exe" /SAY hello)
check "/P sets the reader of later /SAY" '[ "$out" = "Microsoft Sam (rate 3): hello" ]'

fresh; mono "$exe" /P Nobody; out=$(mono "$exe" /SAY hello)
check "/P with no such voice keeps the first one" '[ "$out" = "Microsoft Simplified Chinese (rate 3): hello" ] && log | grep -q sound-loadsetting'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
