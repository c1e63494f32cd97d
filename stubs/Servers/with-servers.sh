#!/usr/bin/env bash
# Runs a command with the server stand-ins up: jdwel.com on https://jdwel.com (127.0.0.1:443) and
# the WordPress site + translation endpoint on http://localhost:5080.
# Usage (as root): bash stubs/Servers/with-servers.sh CMD ARGS...
set -u
here="$(cd "$(dirname "$0")" && pwd)"
run="$here/.run"
bundle=/etc/ssl/certs/ca-certificates.crt
if [ "$(id -u)" != 0 ]; then echo "with-servers.sh: run as root (needs /etc/hosts and port 443)" >&2; exit 1; fi
if [ $# -eq 0 ]; then echo "usage: $0 CMD ARGS..." >&2; exit 2; fi

missing=()
command -v openssl >/dev/null || missing+=(openssl)
command -v curl >/dev/null || missing+=(curl)
[ -s "$bundle" ] || missing+=(ca-certificates)
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null || exit 1
fi
grep -qE '^[[:space:]]*127\.0\.0\.1[[:space:]](.*[[:space:]])?jdwel\.com([[:space:]]|$)' /etc/hosts \
    || echo '127.0.0.1 jdwel.com' >> /etc/hosts

mkdir -p "$run"
if [ ! -s "$run/jdwel.crt" ] || [ ! -s "$run/jdwel.key" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj /CN=jdwel.com \
        -addext subjectAltName=DNS:jdwel.com -keyout "$run/jdwel.key" -out "$run/jdwel.crt" 2>/dev/null || exit 1
fi
cat "$bundle" "$run/jdwel.crt" > "$run/trust.pem"
export SSL_CERT_FILE="$run/trust.pem" CURL_CA_BUNDLE="$run/trust.pem"

up() {
    curl -sf -o /dev/null --max-time 3 https://jdwel.com/today \
        && curl -sf -o /dev/null --max-time 3 "http://localhost:5080/wp-json/wp/v2/posts?per_page=1"
}
pid=
if ! up; then
    dotnet build "$here/Servers.csproj" -c Release -o "$run/bin" -nologo -v q >"$run/build.log" 2>&1 \
        || { cat "$run/build.log" >&2; exit 1; }
    STUB_CERT="$run/jdwel.crt" STUB_KEY="$run/jdwel.key" dotnet "$run/bin/Servers.dll" >"$run/server.log" 2>&1 &
    pid=$!
    trap 'kill "$pid" 2>/dev/null; wait "$pid" 2>/dev/null' EXIT
    for _ in $(seq 60); do
        up && break
        kill -0 "$pid" 2>/dev/null || { cat "$run/server.log" >&2; exit 1; }
        sleep 1
    done
    up || { echo "with-servers.sh: servers did not answer" >&2; cat "$run/server.log" >&2; exit 1; }
fi

"$@"
exit $?
