# Stands in for the mail server the e-mail jobs send through: a plain SMTP server on 127.0.0.1
# that keeps every message it receives as a numbered .eml file in a folder.
# Usage: python3 smtp_server.py [port (default 2525)] [folder (default ./mail)]
import os
import socketserver
import sys


class Handler(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode())

    def handle(self):
        self.reply("220 localhost SMTP ready")
        sender, recipients = None, []
        while True:
            line = self.rfile.readline()
            if not line:
                return
            command = line.decode("utf-8", "replace").strip()
            verb = command[:4].upper()
            if verb in ("HELO", "EHLO"):
                self.reply("250 localhost")
            elif verb == "MAIL":
                sender, recipients = command[10:].strip(), []
                self.reply("250 OK")
            elif verb == "RCPT":
                recipients.append(command[8:].strip())
                self.reply("250 OK")
            elif verb == "DATA":
                self.reply("354 End data with <CR><LF>.<CR><LF>")
                data = []
                while True:
                    line = self.rfile.readline()
                    if not line or line.rstrip(b"\r\n") == b".":
                        break
                    data.append(line[1:] if line.startswith(b"..") else line)
                self.server.save(sender, recipients, b"".join(data))
                self.reply("250 OK")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            elif verb in ("RSET", "NOOP"):
                self.reply("250 OK")
            else:
                self.reply("502 Command not implemented")


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

    def __init__(self, port, folder):
        super().__init__(("127.0.0.1", port), Handler)
        self.folder = folder
        os.makedirs(folder, exist_ok=True)

    def save(self, sender, recipients, data):
        name = os.path.join(self.folder, "%d.eml" % (len(os.listdir(self.folder)) + 1))
        with open(name, "wb") as f:
            f.write(("X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (sender, ", ".join(recipients))).encode())
            f.write(data)
        print("received", name, flush=True)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 2525
    folder = sys.argv[2] if len(sys.argv) > 2 else "mail"
    Server(port, folder).serve_forever()
