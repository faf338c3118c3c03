#!/usr/bin/env python3
"""A local SMTP server for trying the auto mail sender: takes every mail on HOST:PORT and writes it
to OUTDIR as NNN.eml, with the envelope recipients in an X-Envelope-To header on top.
Usage: smtp_sink.py [HOST] [PORT] [OUTDIR]   (127.0.0.1 2525 ./mail; Python 3.11's smtpd)"""
import os, sys, warnings

warnings.filterwarnings("ignore", category=DeprecationWarning)
import asyncore, smtpd  # noqa: E402  (deprecated in 3.11, kept quiet)

host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
port = int(sys.argv[2]) if len(sys.argv) > 2 else 2525
outdir = sys.argv[3] if len(sys.argv) > 3 else "mail"
os.makedirs(outdir, exist_ok=True)


class Sink(smtpd.SMTPServer):
    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        n = len([f for f in os.listdir(outdir) if f.endswith(".eml")]) + 1
        tmp = os.path.join(outdir, "%03d.tmp" % n)
        with open(tmp, "wb") as f:
            f.write(("X-Envelope-To: %s\r\n" % ", ".join(rcpttos)).encode())
            f.write(data if isinstance(data, bytes) else data.encode())
        os.replace(tmp, os.path.join(outdir, "%03d.eml" % n))


Sink((host, port), None, decode_data=False)
print("smtp_sink: %s:%d -> %s" % (host, port, outdir), flush=True)
asyncore.loop()
