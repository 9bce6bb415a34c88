#!/usr/bin/env python3
# Stand-in for the managed hosts: plays each sample host of hosts.tsv at its own loopback address
# on port STANDIN_HOST_PORT. A client sends "user<TAB>password"; the host answers "DENIED", or
# "OK" and a line with its problem codes. A host whose problems read "down" is not served.
import os, socketserver, sys, threading

PORT = int(os.environ.get("STANDIN_HOST_PORT", "8902"))
HOSTS = {}
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "hosts.tsv")) as data:
    for line in data:
        name, dns, ip, user, password, version, cluster, problems = line.rstrip("\n").split("\t")
        HOSTS[ip] = (user, password, problems)


class Host(socketserver.StreamRequestHandler):
    def handle(self):
        user, password, problems = HOSTS[self.request.getsockname()[0]]
        login = self.rfile.readline().decode().rstrip("\n").split("\t", 1)
        if login != [user, password]:
            self.wfile.write(b"DENIED\n")
            return
        self.wfile.write(("OK\n" + problems.replace(",", " ") + "\n").encode())


socketserver.ThreadingTCPServer.allow_reuse_address = True
servers = [socketserver.ThreadingTCPServer((ip, PORT), Host)
           for ip, (_, _, problems) in HOSTS.items() if problems != "down"]
for server in servers:
    threading.Thread(target=server.serve_forever, daemon=True).start()
print("hosts stand-in serving %d hosts on port %d" % (len(servers), PORT), flush=True)
threading.Event().wait()
