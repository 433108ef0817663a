# Stand-in for SQL Server, not the real one: answers Mono's SqlClient in TDS 7.4 on
# 127.0.0.1:1433 and runs only Exec stp_InsertBOPGResponse, appending its values
# as a tab-separated line to the table file named as the first argument.
import re, socketserver, struct, sys

EXEC = re.compile(r"Exec stp_InsertBOPGResponse '((?:[^']|'')*)','((?:[^']|'')*)'")


def done(status, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while head := self.rfile.read(8):
            body = self.rfile.read(struct.unpack('>H', head[2:4])[0] - 8)
            if head[0] == 0x12:
                out = bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF]) + bytes(6) + b'\2'
            elif head[0] == 0x10:
                out = struct.pack('<BHB4sB4x', 0xAD, 10, 1, b'\x74\0\0\4', 0) + done(0)
            else:
                row = EXEC.fullmatch(body[struct.unpack('<I', body[:4])[0]:].decode('utf-16-le'))
                out = done(2)
                if row:
                    with open(sys.argv[1], 'a') as table:
                        table.write('\t'.join(v.replace("''", "'") for v in row.groups()) + '\n')
                    out = done(0x10, 1)
            self.wfile.write(struct.pack('>BBHI', 4, 1, len(out) + 8, 0) + out)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
