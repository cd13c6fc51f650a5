#!/bin/bash
set -e
cd "$(dirname "$0")/src" && dotnet build -v q
[ -f App_Data/norvator.db ] || sqlite3 App_Data/norvator.db < App_Data/schema.sql
echo "daemon off; events {} http { server { listen 127.0.0.1:8080; root $PWD; location / { rewrite ^/$ /hecho last;
include /etc/nginx/fastcgi.conf; fastcgi_pass 127.0.0.1:9000; } } }" > /tmp/norvator.conf
fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -c /tmp/norvator.conf
