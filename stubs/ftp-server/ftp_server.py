# Stand-in FTP server (pyftpdlib, Debian package python3-pyftpdlib) for the FTPHelpers jobs:
# serves DIR on 127.0.0.1:PORT to one user with write rights. SIZE is answered in ASCII mode too,
# because Mono's FtpWebRequest sends SIZE without switching to binary first.
# Start: /usr/bin/python3 stubs/ftp-server/ftp_server.py PORT DIR USER PASSWORD
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        kept, self._current_type = self._current_type, 'i'
        try:
            return super().ftp_SIZE(path)
        finally:
            self._current_type = kept


port, folder, user, password = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
auth = DummyAuthorizer()
auth.add_user(user, password, folder, perm='elradfmwMT')
Handler.authorizer = auth
FTPServer(('127.0.0.1', port), Handler).serve_forever()
