#!/usr/bin/env python3
"""Stand-in for the USB disks and for the recording unit that fills DiL disks.

Makes the disk images that the WMI and kernel32 stand-ins serve as \\\\.\\PHYSICALDRIVEn, in the
folder given as argument (else $DIAG_DISK_IMAGES), in name order:
  disk0-system.img  the computer's own disk (an MBR with a signature); never acted on
  disk1-dil.img     a DiL disk as the recording unit leaves it: header with identification
                    and recorded data after it
  disk2-usb.img     a blank USB disk
Existing images are kept unless --reset is given.
Header (sector 0): mark "DILDISK-HEADER-1", eleven 32-byte UTF-8 fields (application, unit,
configuration, SW version, product number, UIC, description, formatted by, formatted when,
read by, read when), then the recorded data length as Int64 little endian; data from sector 1.
"""
import os
import random
import struct
import sys

MiB = 1024 * 1024


def dil_header(fields, recorded):
    header = bytearray(512)
    header[0:16] = b"DILDISK-HEADER-1"
    for index, text in enumerate(fields):
        data = text.encode("utf-8")[:32]
        header[16 + 32 * index:16 + 32 * index + len(data)] = data
    header[368:376] = struct.pack("<q", recorded)
    return bytes(header)


def main():
    args = [a for a in sys.argv[1:] if a != "--reset"]
    folder = args[0] if args else os.environ["DIAG_DISK_IMAGES"]
    reset = "--reset" in sys.argv
    os.makedirs(folder, exist_ok=True)

    system = bytearray(MiB)
    system[440:444] = struct.pack("<I", 0x1DA2C0DE)
    system[510:512] = b"\x55\xaa"

    recorded = bytes(random.Random(61).getrandbits(8) for _ in range(300 * 1024))
    fields = ["DZSMTV", "A", "DKEMP", "rel. 1.0.0", "806125300-001-B1300003",
              "CZ CD 91 54 7 150 215-2", "JDLG-1", "Recording unit", "01.12.2026 08:00:00", "", ""]
    dil = dil_header(fields, len(recorded)) + recorded
    dil += bytes(4 * MiB - len(dil))

    for name, content in (("disk0-system.img", bytes(system)), ("disk1-dil.img", dil), ("disk2-usb.img", bytes(2 * MiB))):
        path = os.path.join(folder, name)
        if reset or not os.path.exists(path):
            with open(path, "wb") as image:
                image.write(content)


if __name__ == "__main__":
    main()
