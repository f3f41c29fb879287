#!/usr/bin/env python3
# Stand-in for the vendor's web server, reached as an HTTP proxy: serves the files of FOLDER on
# 127.0.0.1:PORT, found by the path part of the absolute URL in the request line; a missing file
# gets 404. Usage: server.py PORT FOLDER
import functools, http.server, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


handler = functools.partial(Handler, directory=sys.argv[2])
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), handler).serve_forever()
