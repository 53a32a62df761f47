# Stand-in for the SMTP server, which can't be had here: takes mail on 127.0.0.1:2525 and writes
# each message as a .eml file into the pickup directory given as the first argument.
import warnings

warnings.simplefilter("ignore", DeprecationWarning)
import asyncore, os, smtpd, sys, uuid  # noqa: E402


class Pickup(smtpd.SMTPServer):
    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        with open(os.path.join(sys.argv[1], "%s.eml" % uuid.uuid4()), "wb") as mail:
            mail.write(data if isinstance(data, bytes) else data.encode("utf-8"))


Pickup(("127.0.0.1", 2525), None, decode_data=False)
asyncore.loop()
