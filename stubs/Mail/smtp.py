#!/usr/bin/python3
"""Stand-in for the clinic's outgoing mail server (the SMTP server of Setup > Email Server Settings).

Debian's python3-aiosmtpd on 127.0.0.1: STARTTLS (the program's SmtpClient sets EnableSsl, which
under Mono speaks only TLS 1.0, so the TLS context allows it), AUTH LOGIN/PLAIN accepting any user
and password, and each mail kept as DIR/NNN.eml (one line per mail on stdout).

  /usr/bin/python3 stubs/Mail/smtp.py [--port 2525] [--dir mail] [--cert smtp-cert.pem]

The certificate (CN localhost, also valid for 127.0.0.1) and its key are made with openssl when
the file is missing. The program checks the server's certificate, so it must trust that file, e.g.
for the user who runs it: cert-sync --user smtp-cert.pem
"""
import argparse, os, ssl, subprocess, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

ap = argparse.ArgumentParser()
ap.add_argument("--port", type=int, default=2525)
ap.add_argument("--dir", default="mail")
ap.add_argument("--cert", default="smtp-cert.pem")
a = ap.parse_args()

os.makedirs(a.dir, exist_ok=True)
if not os.path.exists(a.cert):
	subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650", "-subj", "/CN=localhost",
		"-addext", "subjectAltName=DNS:localhost,IP:127.0.0.1", "-addext", "basicConstraints=critical,CA:TRUE",
		"-keyout", a.cert + ".key", "-out", a.cert], check=True, stderr=subprocess.DEVNULL)

context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.minimum_version = ssl.TLSVersion.TLSv1
context.load_cert_chain(a.cert, a.cert + ".key")


class Keep:
	async def handle_DATA(self, server, session, envelope):
		n = len(os.listdir(a.dir)) + 1
		with open(os.path.join(a.dir, "%03d.eml" % n), "wb") as f:
			f.write(envelope.content)
		print("mail %03d from %s to %s, %d bytes" % (n, envelope.mail_from, ",".join(envelope.rcpt_tos), len(envelope.content)), flush=True)
		return "250 OK"


controller = Controller(Keep(), hostname="127.0.0.1", port=a.port, tls_context=context, require_starttls=True,
	authenticator=lambda server, session, envelope, mechanism, auth_data: AuthResult(success=True))
controller.start()
print("listening on 127.0.0.1:%d" % a.port, flush=True)
try:
	while True:
		time.sleep(3600)
except KeyboardInterrupt:
	pass
controller.stop()
