#!/usr/bin/env bash
# Start script of 003_BTWLyncIntf on its stand-ins (see the README, section 003).
#   run.sh [--no-build] [--trace] [--without BTStackServer|communicator] [input-file]
# Builds 003, lays out a run folder (the program, the stand-ins and their data from this folder;
# removed when the script ends),
# makes the local account EVRITRA\alice if it is missing (as root), and, as that account and on a
# virtual display, starts the placeholder processes BTStackServer and communicator (copies of
# sleep) and the program. The input file (default: example-input.txt) feeds the program's
# standard input line by line, except these lines, which this script carries out itself:
#   pause <seconds>        wait before the next line
#   stop <process>         end the placeholder BTStackServer or communicator
#   start BTWLyncIntf      start a second copy of the program and report how it ended
# --trace turns the program's own trace (registry value BtwLyncTrace) on, to standard output.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
account='EVRITRA\alice'

if [ "${1:-}" != "--as-account" ]; then
  build=1 trace=0 without=""
  while [ $# -gt 0 ]; do
    case "$1" in
      --no-build) build=0 ;;
      --trace) trace=1 ;;
      --without) without=$2; shift ;;
      *) break ;;
    esac
    shift
  done
  input=$(cd "$(dirname "${1:-$here/example-input.txt}")" && pwd)/$(basename "${1:-$here/example-input.txt}")
  repo=$(cd "$here/../.." && pwd)
  if [ $build = 1 ]; then
    dotnet build "$repo/003_BTWLyncIntf/BTWLyncIntf.csproj" -nologo > /tmp/btwlyncintf-build.log || { cat /tmp/btwlyncintf-build.log >&2; exit 1; }
  fi
  run=$(mktemp -d /tmp/btwlyncintf-run.XXXXXX)
  trap 'rm -rf "$run"' EXIT
  cp "$repo"/003_BTWLyncIntf/bin/Debug/net48/*.exe "$repo"/003_BTWLyncIntf/bin/Debug/net48/*.dll "$run"/
  cp "$here"/lync.xml "$here"/mailbox.xml "$here"/directory.txt "$here"/run.sh "$input" "$run"/
  cp "$(command -v sleep)" "$run"/BTStackServer
  cp "$(command -v sleep)" "$run"/communicator
  # Mono names another process after its executable file, so the program runs on a copy of mono
  # named BTWLyncIntf: that is the name its own already-running check looks for.
  cp "$(readlink -f "$(command -v mono)")" "$run"/BTWLyncIntf
  if [ $trace = 1 ]; then
    mkdir -p "$run"/registry/LocalMachine/software/talvalio/btconfig/debug
    printf '<values>\n<value name="BtwLyncTrace"\ntype="string">true</value>\n</values>\n' > "$run"/registry/LocalMachine/software/talvalio/btconfig/debug/values.xml
  fi
  chmod -R a+rwX "$run"
  if [ "$(id -un)" != "$account" ]; then
    id "$account" >/dev/null 2>&1 || useradd --badname -M "$account"
    runuser -u "$account" -- env HOME="$run" xvfb-run -a bash "$run"/run.sh --as-account "$run" "$trace" "$without" "$run/$(basename "$input")"
  else
    xvfb-run -a bash "$run"/run.sh --as-account "$run" "$trace" "$without" "$run/$(basename "$input")"
  fi
  exit
fi

# As the account, on the virtual display.
run=$2 trace=$3 without=$4 input=$5
cd "$run"
if [ "$trace" = 1 ]; then
  export MONO_REGISTRY_PATH="$run/registry" MONO_TRACE_LISTENER=Console.Out
fi
declare -A placeholder
stop() {
  if [ -n "${placeholder[$1]:-}" ]; then
    kill "${placeholder[$1]}" 2>/dev/null || true
    wait "${placeholder[$1]}" 2>/dev/null || true
    unset "placeholder[$1]"
  fi
}
trap 'for name in "${!placeholder[@]}"; do stop "$name"; done' EXIT
trap '' PIPE
for name in BTStackServer communicator; do
  if [ "$name" != "$without" ]; then
    ./$name 86400 &
    placeholder[$name]=$!
  fi
done
mkfifo program.in
./BTWLyncIntf BTWLyncIntf.exe < program.in &
program=$!
exec 3> program.in
while IFS= read -r line || [ -n "$line" ]; do
  case "$line" in
    "pause "*) sleep "${line#pause }" ;;
    "stop "*) stop "${line#stop }" ;;
    "start BTWLyncIntf")
      status=0; ./BTWLyncIntf BTWLyncIntf.exe < /dev/null || status=$?
      echo "run.sh: second BTWLyncIntf ended, exit code $status" ;;
    *) printf '%s\n' "$line" >&3 2>/dev/null || true ;;
  esac
done < "$input"
exec 3>&-
status=0; wait "$program" || status=$?
echo "run.sh: BTWLyncIntf ended, exit code $status"
