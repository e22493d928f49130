#!/usr/bin/env bash
# Stand-in patch server for the patch utility (part 006), and its start script under Mono.
#
# Builds the demo site in a temp folder: the manifests of site/, signed with the stand-in key
# (rsaKeyPrivate.xml), the packages (SelfExtractor with Setup inside) and the applicability check.
# Serves it with python3's http.server on 127.0.0.1 (GET and HEAD; Last-Modified; 404 for what is
# missing), seeds a temp Mono registry with ServerPath and ServerPathForUpdate pointing at it, and
# runs the utility with the given arguments. Prints the utility's exit code and returns it.
#
# usage: stubs/PatchServer/start.sh [-r [Subkey\]Name=Value]... [-t] [--] <utility arguments>
#   -r  an extra string value under HKLM\Software\Evritra\GARTENIA, e.g. -r Mode=TEST,
#       -r 'NotificationMethod\Recommended=QUIET'; Policies\...=... goes under Software\Policies
#   -t  start a system tray (trayer) in $DISPLAY first, for balloon mode
# Needs `dotnet build EvritraSuite.sln` first, a display ($DISPLAY, e.g. xvfb-run -a), mono and python3.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
cfg="${CONFIGURATION:-Debug}"
utility="$root/006_EvritraEvritraPatchUtility/bin/$cfg/net48/EvritraPatchUtility.exe"
bin() { echo "$here/$1/bin/$cfg/net48/$1.exe"; }

values=(); tray=0
while [ $# -gt 0 ]; do
  case "$1" in
    -r) values+=("$2"); shift 2 ;;
    -t) tray=1; shift ;;
    --) shift; break ;;
    *) break ;;
  esac
done

work="$(mktemp -d)"
pids=()
cleanup() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; rm -rf "$work"; }
trap cleanup EXIT

# The site: signed manifests, packages and the applicability check.
mkdir -p "$work/site" "$work/registry" "$work/home" "$work/tmp"
for dir in lpupatches lpuupdates; do
  mkdir -p "$work/site/$dir"
  for manifest in "$here/site/$dir"/*.xml; do
    mono "$(bin ManifestSigner)" "$here/rsaKeyPrivate.xml" "$manifest" "$work/site/$dir/$(basename "$manifest")"
  done
done
mono "$(bin SelfExtractor)" /pack "$work/site/lpupatches/fix.exe" "$(bin Setup)"
cp "$work/site/lpupatches/fix.exe" "$work/site/lpuupdates/update.exe"
cp "$(bin ApplicabilityCheck)" "$work/site/lpuupdates/"

python3 -u -m http.server 0 --bind 127.0.0.1 --directory "$work/site" >"$work/server.log" 2>&1 &
pids+=($!)
for _ in $(seq 50); do grep -q "port" "$work/server.log" && break; sleep 0.1; done
port="$(sed -n 's/.* port \([0-9]*\) .*/\1/p' "$work/server.log" | head -1)"
echo "stand-in patch server: http://127.0.0.1:$port/ serving $work/site" >&2

# Mono's registry: HKLM under MONO_REGISTRY_PATH, HKCU under $HOME/.mono/registry.
setvalue() { # subkey name value
  local dir="$work/registry/LocalMachine/$(echo "$1" | tr 'A-Z\\' 'a-z/')"
  mkdir -p "$dir"
  [ -f "$dir/values.xml" ] || echo "<values>" >"$dir/values.xml"
  sed -i '/<\/values>/d' "$dir/values.xml"
  printf '<value name="%s" type="string">%s</value>\n</values>\n' "$2" "$3" >>"$dir/values.xml"
}
setvalue 'Software\Evritra\GARTENIA' ServerPath "http://127.0.0.1:$port/lpupatches/"
setvalue 'Software\Evritra\GARTENIA' ServerPathForUpdate "http://127.0.0.1:$port/lpuupdates/"
for v in "${values[@]+"${values[@]}"}"; do
  name="${v%%=*}"; key='Software\Evritra\GARTENIA'
  case "$name" in Policies\\*) key='Software\Policies\Evritra\GARTENIA'; name="${name#Policies\\}" ;; esac
  case "$name" in *\\*) key="$key\\${name%\\*}"; name="${name##*\\}" ;; esac
  setvalue "$key" "$name" "${v#*=}"
done

if [ "$tray" = 1 ]; then
  trayer --edge top --align right --widthtype pixel --width 100 --height 24 >/dev/null 2>&1 &
  pids+=($!)
  sleep 1
fi

export MONO_IOMAP=all MONO_REGISTRY_PATH="$work/registry" HOME="$work/home" TMPDIR="$work/tmp"
set +e
mono "$utility" "$@" | tee "$work/utility.out"
code=${PIPESTATUS[0]}
echo "exit code: $code" >&2
# After a self-update the stand-in Setup has started the utility again; wait for it to end too.
restarted="$(sed -n 's/^Setup: restarted .* as process \([0-9]*\)$/\1/p' "$work/utility.out")"
if [ -n "$restarted" ]; then
  tail --pid="$restarted" -f /dev/null
  echo "the restarted utility (process $restarted) has ended" >&2
fi
exit $code
