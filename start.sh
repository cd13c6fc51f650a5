#!/bin/bash
# Builds, creates the database when missing and serves http://127.0.0.1:8080/ until stopped.
cd "$(dirname "$0")/src" || exit 1
dotnet build -v q || exit 1
[ -f App_Data/norvator.db ] || sqlite3 App_Data/norvator.db < App_Data/schema.sql || exit 1
cat > /tmp/norvator-nginx.conf <<CONF
daemon off; pid /tmp/norvator-nginx.pid; error_log /tmp/norvator-nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $PWD;
    location / {
      rewrite ^/$ /hecho last;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -c /tmp/norvator-nginx.conf
