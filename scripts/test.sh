#!/usr/bin/env bash
# Installs PostgreSQL and the CJK font of the receipt PDF where needed, starts PostgreSQL, then builds and runs every test.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || [ ! -f /usr/share/fonts/truetype/wqy/wqy-microhei.ttc ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql fonts-wqy-microhei >/dev/null
fi
cluster=$(pg_lsclusters -h | head -n1 | awk '{print $1" "$2}')
[ -n "$cluster" ] || { pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -n1)" main; cluster=$(pg_lsclusters -h | head -n1 | awk '{print $1" "$2}'); }
pg_ctlcluster $cluster start 2>/dev/null || true
for _ in $(seq 60); do su postgres -c "psql -qc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\"" >/dev/null
dotnet test RenneVik.CBP.slnx "$@"
