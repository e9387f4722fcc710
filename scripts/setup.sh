#!/usr/bin/env bash
# Installs Mono, libgdiplus, Xvfb, PostgreSQL and an emoji font where missing, starts PostgreSQL and makes
# the role that appsettings.json names (goldsmith / goldsmith, allowed to create its database).
set -euo pipefail

need=()
command -v mono >/dev/null || need+=(mono-complete)
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/libgdiplus.so.0 ] || ls /usr/lib/*/libgdiplus.so* >/dev/null 2>&1 || need+=(libgdiplus)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v pg_ctlcluster >/dev/null || need+=(postgresql)
# The screens' button captions begin with emoji, which Debian's default fonts lack.
dpkg -s fonts-symbola >/dev/null 2>&1 || need+=(fonts-symbola)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
fi

cluster=$(pg_lsclusters --no-header | awk 'NR==1 {print $1" "$2}')
if ! pg_lsclusters --no-header | awk 'NR==1 {print $4}' | grep -q online; then
    pg_ctlcluster $cluster start
fi
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='goldsmith'\"" | grep -q 1 ||
    su postgres -c "psql -c \"CREATE ROLE goldsmith LOGIN CREATEDB PASSWORD 'goldsmith'\""
