#!/usr/bin/env python3
# Stand-in for the web cell-location service that SmartGas.Helpers.BTSFindServie asks where a GSM
# cell stands. It answers from the table it is given (see cells.csv) on 127.0.0.1:
#   GET /?operator=26001&lac=1200&cid=34001  ->  200 "52.2297;21.0122", or 404 for an unknown cell.
# Usage: bts_locator.py PORT TABLE.csv
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs


def load(path):
    # Columns: operator;name;status;lac;cid;bsic;rxlvl;arfcn;latitude;longitude ('#' starts a comment).
    cells = {}
    with open(path, encoding="utf-8") as f:
        for line in f:
            line = line.strip()
            if not line or line.startswith("#"):
                continue
            c = line.split(";")
            cells[(c[0], int(c[3]), int(c[4]))] = (c[8], c[9])
    return cells


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        q = parse_qs(urlparse(self.path).query)
        try:
            key = (q["operator"][0], int(q["lac"][0]), int(q["cid"][0]))
        except (KeyError, ValueError):
            self.send_error(400)
            return
        pos = self.server.cells.get(key)
        if pos is None:
            self.send_error(404)
            return
        body = ("%s;%s" % pos).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *args):
        sys.stderr.write("bts_locator: " + fmt % args + "\n")


if __name__ == "__main__":
    server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.cells = load(sys.argv[2])
    print("bts_locator: %d komórek na 127.0.0.1:%s" % (len(server.cells), sys.argv[1]), flush=True)
    server.serve_forever()
