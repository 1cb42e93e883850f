#!/usr/bin/env python3
"""Stand-in for the update server: answers every GET on 127.0.0.1:8731 (the address in the
setting updateUrl) with the version given on its command line, as the program's version check
reads it.

    python3 stubs/update_server.py 1.0.0.0
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = sys.argv[1].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", 8731), Handler).serve_forever()
