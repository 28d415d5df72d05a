# stand-in for the web server flightmods.example, which can't be had here: serves the folder
# site/ beside this file on 127.0.0.1 to clients that use it as their http proxy (the whole
# address in the request line) and answers 404 for anything it lacks.
# usage: python3 stubs/flightmods.py [PORT]   (then http_proxy=http://127.0.0.1:PORT)
import functools
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        # the request line holds http://flightmods.example/PATH: only PATH names the file
        return super().translate_path(urllib.parse.urlsplit(path).path)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8931
site = os.path.join(os.path.dirname(os.path.abspath(__file__)), "site")
http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=site)).serve_forever()
