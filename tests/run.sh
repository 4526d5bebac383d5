#!/bin/bash
# Builds wintask, then runs it under Mono with the stand-ins, once a case, in a fresh folder.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q src/wintask || exit 1
root=$PWD passed=0 failed=0
check() { # check CASE CCLEANER-LINE [NAMES TO INSTALL...]
  local name=$1 line=$2 d=$(mktemp -d); shift 2
  got=$(cd "$d" && "$root/stubs/install-ccleaner" "$@" && PATH=$root/stubs:$PATH timeout 30 mono "$root/src/wintask/bin/Debug/net48/wintask.exe" </dev/null; echo "exit $?")
  want=$(printf '%s\n' 'Checking for installed software...' 'Executing "cleanmgr.exe" the windows disk cleanup utility...' 'cleanmgr.exe /AUTOCLEAN' 'Running your installed version of CCleaner...' ${line:+"$line"} '' 'Program Completed!' 'exit 0')
  if [ "$got" = "$want" ]; then echo "ok: $name"; ((passed++)); else echo "FAIL: $name"; diff <(echo "$want") <(echo "$got"); ((failed++)); fi
}
check 'no CCleaner' ''
check 'CCleaner.exe only' 'CCleaner.exe /AUTO' CCleaner.exe
check 'both' 'CCleaner64.exe /AUTO' CCleaner.exe CCleaner64.exe
echo "$passed passed, $failed failed"
[ $failed = 0 ]
