#!/usr/bin/env python3
# Stand-in for the vendor's licence and update server: "server.py FOLDER [PORT]", on 127.0.0.1.
# licence?...  always refuses ("0").
# cabs?p=ID    three 14-digit versions in a row, the modification times (UTC, yyyyMMddHHmmss) of
#              FOLDER/101.cab, FOLDER/102.cab and of the application's cabinet, the file in FOLDER/ID/;
#              a file that is missing answers 00000000000000.
# cab?f=NAME   sends FOLDER/NAME, or FOLDER/*/NAME.
import glob, os, sys, time
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

folder = sys.argv[1]


def version(path):
    if not os.path.isfile(path):
        return "0" * 14
    return time.strftime("%Y%m%d%H%M%S", time.gmtime(os.path.getmtime(path)))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = {key: values[0] for key, values in parse_qs(url.query).items()}
        status, body = 200, b"0"
        if url.path == "/cabs":
            application = glob.glob(os.path.join(folder, os.path.basename(query["p"]), "*")) + [""]
            body = "".join(version(path) for path in (os.path.join(folder, "101.cab"), os.path.join(folder, "102.cab"), application[0])).encode()
        elif url.path == "/cab":
            name = os.path.basename(query["f"])
            found = glob.glob(os.path.join(folder, name)) + glob.glob(os.path.join(folder, "*", name))
            status, body = (200, open(found[0], "rb").read()) if found else (404, b"")
        self.send_response(status)
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8631), Handler).serve_forever()
