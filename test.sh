#!/bin/sh
# Runs bin/Program.exe under X with the rundll32.exe stand-in first on PATH.
PATH=$PWD/stubs:$PATH p=0 f=0 out=$(mktemp)
check() { if [ $? = 0 ]; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
link() { printf slatedesktop:; printf %s "$1" | base64 -w0; }
a=https://apps.example.com/a.application l=$(link $a)
[ "$(timeout 20 mono bin/Program.exe $l)" = "rundll32.exe dfshim.dll,ShOpenVerbApplication $a" ]; check launch
# Each refusal shows the message box and launches nothing.
for arg in "x${l#?}" "$(link file:///etc/passwd)" "$(link "$a\"")" "$(link "$a b")" slatedesktop:%; do
  timeout 20 mono bin/Program.exe "$arg" >$out &
  timeout 20 xdotool search --sync --onlyvisible --name . key Return >/dev/null 2>&1
  s=$?; wait $!; [ $s = 0 ] && [ ! -s $out ]; check "$arg"
done
rm -f $out
echo "$p passed, $f failed"
[ $f = 0 ]
