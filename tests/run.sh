#!/bin/bash
# Builds KillVBADialog and runs it as its caller does, one case a job.
# Needs an X display for the message boxes: run it under xvfb-run (see README).
cd "$(dirname "$0")/.." && dotnet build -nologo -v q || exit 1
exe=bin/Debug/net48/KillVBADialog.exe
passed=0 failed=0

check() {
  local name=$1; shift
  if "$@"; then passed=$((passed + 1)); echo "ok: $name"; else failed=$((failed + 1)); echo "FAILED: $name"; fi
}

# Answers the message box with Return; fails when none is shown.
answer_box() {
  local window
  window=$(timeout 20 xdotool search --sync --name '^KillVBADialog$' | head -1)
  [ -n "$window" ] && xdotool windowfocus --sync "$window" key Return
}

ends_running_process() {
  sleep 30 & local target=$!
  timeout 20 mono $exe $target
  wait $target
  [ $? -eq 137 ]
}

passes_over_unknown_id() {
  sleep 0 & local gone=$!
  wait $gone
  # A message box would keep it open until the timeout.
  timeout 20 mono $exe $gone
}

# Runs it with the given arguments; passes when it shows a box and ends once that is answered.
shows_box() {
  timeout 30 mono $exe "$@" & local program=$!
  answer_box && wait $program
}

shows_box_for_two_arguments() {
  sleep 30 & local target=$!
  shows_box $target 1 && kill -0 $target
  local result=$?
  kill $target
  return $result
}

check "ends the process whose id it is given" ends_running_process
check "passes quietly over an id that no process has" passes_over_unknown_id
check "shows a box when no id is passed" shows_box
check "shows a box for two arguments and ends nothing" shows_box_for_two_arguments
check "shows a box for an id that is not a number" shows_box abc

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
