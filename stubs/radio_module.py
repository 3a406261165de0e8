#!/usr/bin/env python3
"""Stand-in for a serial radio module (E30 ... E71) in its settings mode, on a pseudo-terminal.

Usage: radio_module.py LINK [FRAME_HEX] [VERSION_HEX]
  LINK         path of the link to the new pty (the port name to type in RF_Setting)
  FRAME_HEX    the stored frame, C0 then the settings bytes (default: E32TTL100's preset C0 00 00 1A 17 44)
  VERSION_HEX  the 4-byte version reply, C3 ID version additional (default: none, the module does not answer C3)

C1 C1 C1 answers the stored frame; C3 C3 C3 answers the version reply, if any;
C0 and the settings bytes (the whole frame) are stored and answered.
"""
import os
import pty
import sys
import tty

link = sys.argv[1]
frame = bytes.fromhex(sys.argv[2]) if len(sys.argv) > 2 else bytes.fromhex("C0 00 00 1A 17 44")
version = bytes.fromhex(sys.argv[3]) if len(sys.argv) > 3 else b""

master, slave = pty.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
print("module on " + link, flush=True)

received = b""
while True:
    received += os.read(master, 256)
    while received:
        if received[:3] == b"\xC1\xC1\xC1":
            os.write(master, frame)
            received = received[3:]
        elif received[:3] == b"\xC3\xC3\xC3":
            os.write(master, version)
            received = received[3:]
        elif received[0] == 0xC0:
            if len(received) < len(frame):
                break
            frame = received[:len(frame)]
            os.write(master, frame)
            received = received[len(frame):]
        elif received in (b"\xC1", b"\xC1\xC1", b"\xC3", b"\xC3\xC3"):
            break
        else:
            received = received[1:]
