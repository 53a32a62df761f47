#!/usr/bin/env bash
# ObraLio: ./run.sh install | test | start | stop
#   install  the Debian packages that the site needs (Mono, fastcgi-mono-server4, nginx, MariaDB, python3, curl)
#   test     builds, starts a clean database and the site, runs the tests, stops it all
#   start    builds and starts the site on http://127.0.0.1:8080/ (keeps the database)
#   stop     stops what start started
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
WEB=$ROOT/ObraLio
RUN=/tmp/obralio

install() {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx mariadb-server python3 curl
}

build() {
    dotnet build ObraLio/ObraLio.csproj
    dotnet build stubs/Providers/StubProviders.csproj
    dotnet build stubs/SqlServer/SqlServer.csproj
}

wait_port() {
    for _ in $(seq 1 120); do
        (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 1
    done
    echo "nothing listens on port $1" >&2
    return 1
}

start_all() {
    stop_all
    mkdir -p "$RUN/mail" "$RUN"/nginx-{body,fastcgi,proxy,uwsgi,scgi}
    mysqladmin ping >/dev/null 2>&1 || setsid service mariadb start
    mysql -e "CREATE USER IF NOT EXISTS 'obralio'@'localhost' IDENTIFIED BY 'obralio';
              CREATE USER IF NOT EXISTS 'obralio'@'127.0.0.1' IDENTIFIED BY 'obralio';
              GRANT ALL ON ASPNETDB.* TO 'obralio'@'localhost';
              GRANT ALL ON ASPNETDB.* TO 'obralio'@'127.0.0.1';"
    setsid dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --schema "$WEB/App_Data/ASPNETDB.sql" "$@" > "$RUN/sqlserver.log" 2>&1 &
    echo $! > "$RUN/sqlserver.pid"
    wait_port 1433
    setsid python3 stubs/Smtp/pickup.py "$RUN/mail" > "$RUN/smtp.log" 2>&1 &
    echo $! > "$RUN/smtp.pid"
    MONO_IOMAP=all setsid fastcgi-mono-server4 --applications=/:"$WEB" --socket=tcp:127.0.0.1:9001 > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    wait_port 9001
    nginx -p "$ROOT/" -c "$ROOT/nginx/obralio.conf"
    curl -s -o /dev/null --retry 30 --retry-connrefused --retry-delay 1 http://127.0.0.1:8080/Default.aspx
}

stop_all() {
    [ -f "$RUN/nginx.pid" ] && nginx -p "$ROOT/" -c "$ROOT/nginx/obralio.conf" -s stop 2>/dev/null || true
    for p in fastcgi sqlserver smtp; do
        [ -f "$RUN/$p.pid" ] && { kill -- "-$(cat "$RUN/$p.pid")" 2>/dev/null || kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true; rm -f "$RUN/$p.pid"; }
    done
    sleep 1
}

case "${1:-}" in
    install) install ;;
    test)
        build
        dotnet build tests
        trap stop_all EXIT
        start_all --recreate
        dotnet test tests --no-build | tee "$RUN/test.log"
        sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$RUN/test.log"
        ;;
    start)
        build
        start_all
        echo "ObraLio runs at http://127.0.0.1:8080/ (./run.sh stop stops it)"
        ;;
    stop) stop_all ;;
    *) sed -n '2,6p' "$0"; exit 1 ;;
esac
