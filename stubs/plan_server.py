# Stand-in for the ad plan server: answers every GET on 127.0.0.1 at the port it is given with
# plan.json beside it, also one sent to it as to an HTTP proxy. Usage: python3 stubs/plan_server.py PORT
import http.server
import pathlib
import sys

PLAN = pathlib.Path(__file__).with_name("plan.json").read_bytes()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(PLAN)))
        self.end_headers()
        self.wfile.write(PLAN)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
