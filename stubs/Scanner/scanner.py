#!/usr/bin/env python3
"""Stands in for the clinic's handheld thermal spine scanner (two infrared sensors, left and right
of the spine, on a serial line). It speaks the line protocol that src/Scanner.cs, C5Scan, NCM and
Calibrate read: standard input is what the program writes to the port, standard output is what it
reads (start.sh puts it behind a pseudo-terminal with socat).

- Pressing the trigger: create the file "trigger" in the control folder (--dir; press.sh does it)
  or send SIGUSR1. The trigger is then held: the scanner sends a line "T" every 100 ms until the
  program asks for data, or for 5 s.
- "G" while the trigger is held: "Power = hhhh", "Reference = hhhh" and "Ambient = hhhh", then one
  sample line ", LLLL RRRR" (left and right sensor counts, hex) every --seconds / --samples, as the
  scanner is drawn up a spine from the sacrum to the neck; each pass differs a little from the
  last, as a patient's scans do. When the control folder holds a file "pass.txt", its lines are
  sent instead, from the first (a recorded pass). Then the trigger is released, and a "G" gets no
  answer until the next press. The lines of each pass are also written to "last-pass.txt" in the
  control folder.
- "F" while the trigger is held: "Dllllaaaarrrrffff" lines (left, ambient, right, reference) for
  5 s, as on the calibration rig.
Lines end in CR LF. The counts are those of a scanner with neutral calibration (scale 1000,
offsets 0): a count pair converts to the temperatures of the built-in spine profile with the
program's formulas, in a room of --ambient degrees C.
"""
import argparse
import math
import os
import random
import select
import signal
import sys
import time

p = argparse.ArgumentParser()
p.add_argument("--dir", default="/tmp/ralmetra-scanner", help="control folder")
p.add_argument("--samples", type=int, default=360, help="sample lines per pass")
p.add_argument("--seconds", type=float, default=4.5, help="length of a pass")
p.add_argument("--ambient", type=float, default=22.0, help="room temperature, degrees C")
p.add_argument("--seed", type=int, default=None, help="seed of the sensor noise")
args = p.parse_args()
os.makedirs(args.dir, exist_ok=True)
trigger_file = os.path.join(args.dir, "trigger")
rng = random.Random(args.seed)

REFERENCE = 0x0800
POWER = round(3.7 * 4096 / 6.6)  # a 3.7 V battery
# The program: ambient = ((Ambient - Reference) / 2 - 204.8) * 10, in counts of 1/40.96 F above 50 F.
AMBIENT = round(REFERENCE + 2 * (((args.ambient * 9 / 5 + 32) * 40.96 - 2048) / 10 + 204.8))
AMBIENT_COUNTS = ((AMBIENT - REFERENCE) / 2 - 204.8) * 10


def count(celsius):
    """Sensor count for a skin temperature: the program computes
    (((count - Reference) / 2 + 1024 + ambient + 1024) / 40.96 - 32) * 5 / 9."""
    total = (celsius * 9 / 5 + 32) * 40.96
    return round(REFERENCE + 2 * (total - AMBIENT_COUNTS - 2048))


def profile(x, warm=0.0, hot=1.0):
    """Left and right skin temperature at x, 0 at the sacrum and 1 at the neck: warmer towards the
    neck, with a left-hot area low in the thoracic spine and a right-hot one in the neck. warm
    shifts both sides and hot scales the differences."""
    base = 32.4 + warm + 1.3 * x + 0.25 * math.sin(x * 9.0)
    delta = hot * (0.7 * math.exp(-((x - 0.45) / 0.06) ** 2) - 0.45 * math.exp(-((x - 0.88) / 0.04) ** 2))
    return base + delta / 2, base - delta / 2


def send(line, log=None):
    sys.stdout.write(line + "\r\n")
    sys.stdout.flush()
    if log is not None:
        log.append(line)


pressed = False


def press(*_):
    global pressed
    pressed = True


signal.signal(signal.SIGUSR1, press)

held_until = 0.0  # the trigger is held until this time
next_t = 0.0
pass_lines = None  # the sample lines still to send in a pass
next_sample = 0.0
interval = args.seconds / args.samples
log = None
rig_until = 0.0
buf = b""

while True:
    now = time.monotonic()
    if os.path.exists(trigger_file):
        os.remove(trigger_file)
        pressed = True
    if pressed:
        pressed = False
        held_until = now + 5
        next_t = now
    try:
        ready, _, _ = select.select([sys.stdin], [], [], 0.005)
    except InterruptedError:
        continue
    if ready:
        data = os.read(sys.stdin.fileno(), 256)
        if not data:
            break
        for c in data.decode("ascii", "replace"):
            if now >= held_until or pass_lines is not None:
                continue
            if c == "G" and os.path.exists(os.path.join(args.dir, "pass.txt")):
                log = []
                with open(os.path.join(args.dir, "pass.txt")) as f:
                    pass_lines = f.read().splitlines()
                next_sample = now
            elif c == "G":
                log = []
                send("Power = %04X" % POWER, log)
                send("Reference = %04X" % REFERENCE, log)
                send("Ambient = %04X" % AMBIENT, log)
                pass_lines = []
                warm, hot = rng.uniform(-0.3, 0.3), rng.uniform(0.6, 1.3)
                for i in range(args.samples):
                    left, right = profile(i / (args.samples - 1), warm, hot)
                    pass_lines.append(", %04X %04X" % (count(left + rng.gauss(0, 0.04)), count(right + rng.gauss(0, 0.04))))
                next_sample = now
            elif c == "F":
                rig_until = now + 5
                next_sample = now
                held_until = rig_until
    if pass_lines is not None:
        while pass_lines and now >= next_sample:
            send(pass_lines.pop(0), log)
            next_sample += interval
        if not pass_lines:
            pass_lines = None
            held_until = 0
            with open(os.path.join(args.dir, "last-pass.txt"), "w") as f:
                f.write("\n".join(log) + "\n")
    elif now < rig_until:
        if now >= next_sample:
            left, right = profile(0.5)
            send("D%04X%04X%04X%04X" % (count(left), AMBIENT, count(right), REFERENCE))
            next_sample += 0.05
    elif now < held_until and now >= next_t:
        send("T")
        next_t = now + 0.1
