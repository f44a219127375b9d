#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/: PostgreSQL, fastcgi-mono-server4 and nginx.
#   bash run.sh start   builds and starts the site; the database is made from the schema where it is missing
#   bash run.sh test    installs what the machine lacks, starts the site on a new database holding the
#                       tests' data (tests/Seed.sql), and runs the tests
set -euo pipefail
cd "$(dirname "$0")"
top=$PWD
site=$top/src
state=$top/.run
port=8080
fastcgi=9080

install() {
  local need=()
  for package in mono-devel mono-fastcgi-server4 nginx libgdiplus postgresql curl; do
    dpkg -s "$package" >/dev/null 2>&1 || need+=("$package")
  done
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
  fi
}

sql() { runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 "$@"; }

# $1 = new drops the database first.
database() {
  # a server that was killed leaves the lock of its socket, and a new one will not start beside it
  pg_lsclusters -h | grep -q ' online ' || rm -f /var/run/postgresql/.s.PGSQL.*.lock
  service postgresql start
  until runuser -u postgres -- pg_isready -q; do sleep 1; done
  [ -n "$(sql -tAc "select 1 from pg_roles where rolname = 'laundry'")" ] || sql -c "create role laundry login password 'laundry'"
  [ "${1:-}" != new ] || sql -c "drop database if exists laundry with (force)"
  if [ -z "$(sql -tAc "select 1 from pg_database where datname = 'laundry'")" ]; then
    sql -c "create database laundry owner laundry"
    PGPASSWORD=laundry psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U laundry -d laundry -f "$site/App_Data/Schema.sql"
  fi
}

start() {
  dotnet build "$site/Site.csproj" -nologo -v q
  mkdir -p "$state"
  for name in fastcgi nginx; do
    [ ! -f "$state/$name.pid" ] || kill "$(cat "$state/$name.pid")" 2>/dev/null || true
  done
  sleep 1
  cat > "$state/nginx.conf" <<CONF
daemon off;
pid $state/nginx.pid;
error_log $state/nginx-error.log;
events {}
http {
  access_log $state/nginx-access.log;
  client_body_temp_path $state/body;
  fastcgi_temp_path $state/fastcgi-temp;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      fastcgi_pass 127.0.0.1:$fastcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  setsid fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:$fastcgi \
    > "$state/fastcgi.log" 2>&1 < /dev/null & echo $! > "$state/fastcgi.pid"
  setsid nginx -c "$state/nginx.conf" > "$state/nginx.log" 2>&1 < /dev/null &
  for _ in $(seq 180); do
    curl -sf -o /dev/null "http://127.0.0.1:$port/BagLabelsPrint.aspx" && { echo "site: http://127.0.0.1:$port/"; return; }
    sleep 1
  done
  echo "the site did not start; see $state/fastcgi.log" >&2
  exit 1
}

case "${1:-}" in
  start) database; start ;;
  test)
    install
    database new
    PGPASSWORD=laundry psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U laundry -d laundry -f tests/Seed.sql
    start
    dotnet test tests/Tests.csproj -nologo ;;
  *) echo "usage: bash run.sh start|test" >&2; exit 2 ;;
esac
