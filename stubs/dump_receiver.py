#!/usr/bin/env python3
"""Stand-in for the crash-dump upload server that DalvoTro's frmDumpUpload sends its zip to.

A small HTTP receiver (python3 standard library only) on 127.0.0.1: every POST body is stored in
the folder given by --dir, under the file name of the `name` query value (or dump<N>.zip).
It prints "listening on <port>" once it is ready; --port 0 takes a free port.
Point DalvoTro at it with the setting HKCU\\Software\\DalvoTro\\settings\\PowerCam dump_url,
e.g. http://127.0.0.1:8765/dump (the default). Started by the test or by hand, never by the program.
"""
import argparse
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse


class Receiver(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length", "0"))
        body = self.rfile.read(length)
        name = parse_qs(urlparse(self.path).query).get("name", [""])[0]
        name = os.path.basename(name.replace("\\", "/"))
        if not name:
            name = "dump%d.zip" % (len(os.listdir(self.server.folder)) + 1)
        path = os.path.join(self.server.folder, name)
        with open(path, "wb") as f:
            f.write(body)
        reply = b"OK"
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)
        print("stored %s (%d bytes)" % (path, len(body)), flush=True)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--dir", default=".")
    args = parser.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    server = HTTPServer(("127.0.0.1", args.port), Receiver)
    server.folder = args.dir
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
