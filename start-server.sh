#!/usr/bin/env bash
# Starts the web server on this machine: the SQL Server stand-in (stubs/SqlServer), the ASP.NET app
# under fastcgi-mono-server4, and nginx in front of it, all on 127.0.0.1. Ctrl-C stops them all.
# test.sh sources this file and calls server_start / server_stop itself.
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
web=$here/Recruit.Web
run=$web/run

wait_for() { # wait_for LOG COMMAND...: until COMMAND succeeds (60 s at most), else shows the LOG
    for _ in $(seq 600); do "${@:2}" 2>/dev/null && return 0; sleep 0.1; done
    echo "timed out waiting for: ${*:2}" >&2; cat "$1" >&2; return 1
}

server_start() {
    mkdir -p "$run/tmp"
    fcgi_port=$(grep -o 'fastcgi_pass 127.0.0.1:[0-9]*' "$web/nginx.conf" | cut -d: -f2)
    dotnet "$here/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$web/src" "$run/RecruitingDB.sqlite" > "$run/sql.log" 2>&1 &
    echo $! > "$run/sql.pid"
    wait_for "$run/sql.log" grep -q listening "$run/sql.log" || return 1
    fastcgi-mono-server4 /applications=/:"$web/src" /socket=tcp:127.0.0.1:"$fcgi_port" > "$run/fastcgi.log" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    nginx -p "$web" -c "$web/nginx.conf" -e "$run/nginx-error.log" &
    echo $! > "$run/nginx.main.pid"
    address=http://$(grep -o 'listen [0-9.:]*' "$web/nginx.conf" | cut -d' ' -f2)/
    wait_for "$run/fastcgi.log" curl -sf -o /dev/null "${address}Dashboard.aspx" || return 1
    echo "web server at $address (Dashboard.aspx, DashboardService.svc, Recruit-Web-RecruitingService.svc)"
}

server_stop() {
    for p in nginx.main fastcgi sql; do
        [ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null
        rm -f "$run/$p.pid"
    done
    wait 2>/dev/null
}

if [ "${BASH_SOURCE[0]}" = "$0" ]; then
    dotnet build "$here/Recruit.slnx" -v q -nologo || exit 1
    trap 'server_stop; exit 0' INT TERM
    server_start || { server_stop; exit 1; }
    wait
fi
