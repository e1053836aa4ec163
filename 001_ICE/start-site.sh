#!/usr/bin/env bash
# Serves the site (src/ICE, built into src/ICE/bin) on 127.0.0.1: mono-fastcgi-server4 behind nginx.
# The port is the setting ICE_PORT (8080 by default); the FastCGI server listens on ICE_FASTCGI_PORT
# (ICE_PORT + 1 by default). Runs until it is stopped.
set -eu
port=${ICE_PORT:-8080}
fastcgi_port=${ICE_FASTCGI_PORT:-$((port + 1))}
root=$(cd "$(dirname "$0")/src/ICE" && pwd)
work=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$work"' EXIT
trap 'exit 0' INT TERM
cat > "$work/nginx.conf" <<CONF
pid $work/nginx.pid;
error_log $work/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $work;
    fastcgi_temp_path $work;
    server {
        listen 127.0.0.1:$port;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$fastcgi_port;
        }
        root $root;
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fastcgi_port &
nginx -p "$work" -e "$work/error.log" -c "$work/nginx.conf" -g 'daemon off;' &
echo "ICE site on http://127.0.0.1:$port/"
wait
