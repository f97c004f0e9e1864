#!/usr/bin/env python3
"""Stands in for the range-of-motion device: a two-axis inclinometer that the patient holds (or
wears) while moving, on a serial line. It speaks the protocol src/ROMCalInterface.cs reads:
standard input is what the program writes to the port, standard output is what it reads
(start.sh puts it behind a pseudo-terminal with socat).

- "A": one line "a,b" and LF: the angles of axis 0 and axis 1 in degrees, one decimal, with "."
  as the decimal point.
- The angles are the pose the patient holds: the file "pose" in the control folder (--dir), two
  numbers "a b" (pose.sh writes it), read again at every request. Without that file the patient
  keeps bending slowly to and fro on both axes (axis 0 up to 55 degrees each way over 12 s,
  axis 1 up to 40 degrees over 17 s), with a hand's tremor of a few tenths of a degree.
"""
import argparse
import math
import os
import random
import sys
import time

p = argparse.ArgumentParser()
p.add_argument("--dir", default="/tmp/ralmetra-rom", help="control folder")
args = p.parse_args()
os.makedirs(args.dir, exist_ok=True)
pose_file = os.path.join(args.dir, "pose")
start = time.monotonic()


def angles():
    try:
        with open(pose_file) as f:
            a, b = f.read().replace(",", " ").split()[:2]
        return float(a), float(b)
    except (OSError, ValueError):
        t = time.monotonic() - start
        return (55 * math.sin(2 * math.pi * t / 12) + random.gauss(0, 0.2),
                40 * math.sin(2 * math.pi * t / 17) + random.gauss(0, 0.2))


while True:
    data = os.read(sys.stdin.fileno(), 64)
    if not data:
        break
    for _ in range(data.count(b"A")):
        sys.stdout.write("%.1f,%.1f\n" % angles())
        sys.stdout.flush()
