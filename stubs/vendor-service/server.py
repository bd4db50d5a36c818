#!/usr/bin/env python3
"""Stand-in for the vendor's web service (www.vendor-service.example), which cannot be had.

    python3 server.py PORT FOLDER

Listens on 127.0.0.1:PORT. The library keeps its own URLs and reaches this server through the
proxy setting (http_proxy=http://127.0.0.1:PORT, or WebRequest.DefaultWebProxy), so requests
come with the absolute URL in the request line; they are routed by path alone.

- GET /Update2/NAME          the file NAME from FOLDER (e.g. version.txt), else 404.
- POST /DradaRel/check.htm   a licence server's stand-in: always refuses. It answers a type that
                             is none of 1 to 4 (the caller's right becomes FailUser) and no
                             hospital fields.
- POST /DradaRel/RightInsert.htm   always refuses: never answers "ok".
Anything else is 404.
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote

REFUSALS = {
    "/DradaRel/check.htm": b"type=0",
    "/DradaRel/RightInsert.htm": b"refused",
}


class Handler(BaseHTTPRequestHandler):
    folder = "."

    def path_only(self):
        return unquote(urlsplit(self.path).path)

    def reply(self, code, body, ctype="text/plain; charset=utf-8"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Connection", "close")
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def do_GET(self):
        path = self.path_only()
        if path.startswith("/Update2/"):
            name = path[len("/Update2/"):]
            full = os.path.realpath(os.path.join(self.folder, name))
            root = os.path.realpath(self.folder)
            if name and full.startswith(root + os.sep) and os.path.isfile(full):
                with open(full, "rb") as f:
                    return self.reply(200, f.read(), "application/octet-stream")
        self.reply(404, b"not found")

    do_HEAD = do_GET

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.rfile.read(length)
        path = self.path_only()
        if path in REFUSALS:
            return self.reply(200, REFUSALS[path])
        self.reply(404, b"not found")

    def log_message(self, fmt, *args):
        sys.stderr.write("vendor-service stand-in: " + (fmt % args) + "\n")


def main():
    if len(sys.argv) != 3:
        sys.exit("usage: server.py PORT FOLDER")
    Handler.folder = sys.argv[2]
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("vendor-service stand-in on 127.0.0.1:%d serving %s" % (server.server_address[1], Handler.folder), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
