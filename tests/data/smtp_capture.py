# aiosmtpd handler for EmailTests: appends each message it receives to the file named by its
# argument as plain lines (envelope sender and recipients, subject, body, each attachment).
import email
from email import policy


class Capture:
    def __init__(self, path):
        self.path = path

    @classmethod
    def from_cli(cls, parser, path):
        return cls(path)

    async def handle_DATA(self, server, session, envelope):
        msg = email.message_from_bytes(envelope.content, policy=policy.default)
        lines = ["from: " + envelope.mail_from, "to: " + " ".join(envelope.rcpt_tos),
                 "subject: " + msg["subject"], "body: " + msg.get_body(("plain",)).get_content()]
        for part in msg.iter_attachments():
            lines.append("attachment " + part.get_filename() + ": " + part.get_payload(decode=True).decode())
        with open(self.path, "a", encoding="utf-8") as f:
            f.write("\n".join(line.replace("\r\n", "\n") for line in lines) + "\n")
        return "250 OK"
