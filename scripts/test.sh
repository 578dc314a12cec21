#!/usr/bin/env bash
# Installs and starts PostgreSQL where needed, then builds and runs every test.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v pg_ctlcluster >/dev/null 2>&1 || ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql fonts-wqy-microhei >/dev/null
fi
if ! fc-list 2>/dev/null | grep -qi "wqy\|noto sans cjk"; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq fonts-wqy-microhei fontconfig >/dev/null
fi
cluster=$(pg_lsclusters -h | head -n1 | awk '{print $1" "$2}')
[ -n "$cluster" ] || { pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -n1)" main; cluster=$(pg_lsclusters -h | head -n1 | awk '{print $1" "$2}'); }
pg_ctlcluster $cluster start 2>/dev/null || true
until su postgres -c "psql -qc 'select 1'" >/dev/null 2>&1; do sleep 1; done
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\"" >/dev/null
dotnet test RenneVik.CBP.slnx "$@"
