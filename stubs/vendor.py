#!/usr/bin/env python3
"""Stand-in of the vendor's servers at pridatrosoft.example, for trying and testing Setup:
FTP over TLS (port 21, AUTH TLS required, login <ftp-user> / <ftp-password>) serving Pridatro.bak, and HTTPS (port 443) serving
/wp-content/uploads/2026/06/debug.zip, both from ROOT. Makes the two files when they are missing:
Pridatro.bak in the SQL Server stand-in's backup format (a zip of Pridatro.mdf and Pridatro_log.ldf),
debug.zip holding Debug/PRIDATRO.exe. Runs with Debian's python3-pyftpdlib and python3-openssl.
Usage: vendor.py ROOT CERTFILE KEYFILE"""
import functools, http.server, os, ssl, sys, threading, zipfile
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import TLS_FTPHandler
from pyftpdlib.servers import FTPServer

root, certfile, keyfile = sys.argv[1:4]


def make(path, entries):
    if not os.path.exists(path):
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with zipfile.ZipFile(path + '.part', 'w') as archive:
            for name, size in entries:
                archive.writestr(name, os.urandom(size))
        os.replace(path + '.part', path)


make(os.path.join(root, 'Pridatro.bak'), [('Pridatro.mdf', 4 << 20), ('Pridatro_log.ldf', 1 << 20)])
make(os.path.join(root, 'wp-content/uploads/2026/06/debug.zip'), [('Debug/PRIDATRO.exe', 2 << 20)])


class Handler(TLS_FTPHandler):
    """Answers SIZE in ASCII mode too, as Mono's FtpWebRequest asks for it there."""

    def ftp_SIZE(self, path):
        current, self._current_type = self._current_type, 'i'
        try:
            return super().ftp_SIZE(path)
        finally:
            self._current_type = current


authorizer = DummyAuthorizer()
authorizer.add_user('<ftp-user>', '<ftp-password>', root)
Handler.authorizer = authorizer
Handler.certfile, Handler.keyfile = certfile, keyfile
Handler.tls_control_required = Handler.tls_data_required = True
threading.Thread(target=FTPServer(('', 21), Handler).serve_forever, daemon=True).start()

https = http.server.ThreadingHTTPServer(('', 443), functools.partial(http.server.SimpleHTTPRequestHandler, directory=root))
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(certfile, keyfile)
https.socket = context.wrap_socket(https.socket, server_side=True)
https.serve_forever()
