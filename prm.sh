#!/usr/bin/env bash
# The PRM's commands on Debian 12:
#   ./prm.sh test   installs what is missing, starts PostgreSQL, makes the database from the SQL files, builds and runs the tests
#   ./prm.sh serve  the same up to the build, then serves the site at http://127.0.0.1:8080/ (fastcgi-mono-server4 behind nginx)
#   ./prm.sh stop   stops the site
set -euo pipefail
cd "$(dirname "$0")"
top=$(pwd)
web="$top/EVROTRA.JALLEBEX.PRM.MainApp"
run="$top/run"

setup() {
    local missing=""
    command -v mono >/dev/null || missing="$missing mono-complete"
    command -v fastcgi-mono-server4 >/dev/null || missing="$missing mono-fastcgi-server4"
    command -v nginx >/dev/null || missing="$missing nginx-light"
    [ -x /usr/lib/postgresql/15/bin/postgres ] || missing="$missing postgresql"
    if [ -n "$missing" ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
    fi
    if ! su postgres -c "pg_isready -q"; then
        # Locks left by a server that is gone (the machine was restarted, or the server was killed and is not yet reaped) keep PostgreSQL from starting.
        if ! pgrep -r R,S,D -u postgres -x postgres >/dev/null; then
            rm -f /var/run/postgresql/.s.PGSQL.5432 /var/run/postgresql/.s.PGSQL.5432.lock /var/lib/postgresql/15/main/postmaster.pid
        fi
        service postgresql start
    fi
    until su postgres -c "pg_isready -q"; do sleep 1; done
    # The database prm, owned by the role prm, made anew from the schema and seed files.
    su postgres -c "psql -q -c \"DROP DATABASE IF EXISTS prm WITH (FORCE)\" -c \"DROP ROLE IF EXISTS prm\" -c \"CREATE ROLE prm LOGIN PASSWORD 'prm'\" -c \"CREATE DATABASE prm OWNER prm\""
    PGPASSWORD=prm psql -h 127.0.0.1 -U prm -d prm -q -v ON_ERROR_STOP=1 \
        -f EVROTRA.JALLEBEX.PRM.DAL/Database/schema.sql -f EVROTRA.JALLEBEX.PRM.DAL/Database/seed.sql
    dotnet build PRM.sln
}

stop() {
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
    pkill -f "fastcgi-mono-server4.*127.0.0.1:9000" || true
}

serve() {
    stop
    mkdir -p "$run"
    cat > "$run/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    server {
        listen 127.0.0.1:8080;
        root $web;
        location /Scripts/ { }
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    (cd "$web" && nohup fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &)
    nohup nginx -c "$run/nginx.conf" > "$run/nginx.log" 2>&1 &
    echo "Serving http://127.0.0.1:8080/ (log in as admin / admin123); stop with ./prm.sh stop"
}

case "${1:-}" in
    test) setup; dotnet test tests/PRM.Tests/PRM.Tests.csproj --no-build ;;
    serve) setup; serve ;;
    stop) stop ;;
    *) echo "usage: $0 test|serve|stop" >&2; exit 2 ;;
esac
