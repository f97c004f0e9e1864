#!/bin/bash
# Builds and starts the program under Mono (under Xvfb when there is no display); arguments go to
# the program. Starts the records server's stand-in when nothing listens on its port and points the
# program's ServerAddress setting at it, and starts the scanner's stand-in on /dev/ttyUSB9,
# registered as serial scanner 4711 (press its trigger with: bash stubs/Scanner/press.sh), the ROM
# device's stand-in on /dev/ttyUSB8, set as the ROM port (pose: bash stubs/ROMDevice/pose.sh A B), and
# the mail server's stand-in on port 2525 (mails kept in /tmp/ralmetra-mail), its certificate
# trusted by Mono. Printing goes to the CUPS queue PDF (tools/setup.sh).
set -e
cd "$(dirname "$0")/.."
bash tools/setup.sh
dotnet build Ralmetra.slnx -c Release -nologo -v q
PORT=${RALMETRA_PORT:-8420}
PIDS=""
trap 'kill $PIDS 2>/dev/null' EXIT
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
	bash tools/server.sh > /tmp/ralmetra-server.log 2>&1 &
	PIDS="$PIDS $!"
	until (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do
		if ! kill -0 $! 2>/dev/null; then cat /tmp/ralmetra-server.log; exit 1; fi
		sleep 0.5
	done
fi
if [ ! -e /dev/ttyUSB9 ]; then
	bash stubs/Scanner/start.sh /dev/ttyUSB9 /tmp/ralmetra-scanner &
	PIDS="$PIDS $!"
	until [ -e /dev/ttyUSB9 ]; do sleep 0.2; done
fi
if [ ! -e /dev/ttyUSB8 ]; then
	bash stubs/ROMDevice/start.sh /dev/ttyUSB8 /tmp/ralmetra-rom &
	PIDS="$PIDS $!"
	until [ -e /dev/ttyUSB8 ]; do sleep 0.2; done
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null; then
	/usr/bin/python3 stubs/Mail/smtp.py --port 2525 --dir /tmp/ralmetra-mail --cert "$HOME/.ralmetra-smtp-cert.pem" > /tmp/ralmetra-mail.log 2>&1 &
	PIDS="$PIDS $!"
	until grep -q listening /tmp/ralmetra-mail.log; do
		if ! kill -0 $! 2>/dev/null; then cat /tmp/ralmetra-mail.log; exit 1; fi
		sleep 0.2
	done
	cert-sync --quiet --user "$HOME/.ralmetra-smtp-cert.pem"
fi
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra\", \"ServerAddress\", \"http://127.0.0.1:$PORT\");
Microsoft.Win32.Registry.SetValue(@\"HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra\\ROM\", \"ROMPort\", \"/dev/ttyUSB8\");
Microsoft.Win32.Registry.SetValue(@\"HKEY_CURRENT_USER\\SOFTWARE\\Ralmetra\\Scanners\\4711\", \"Port\", \"/dev/ttyUSB9\");"
export MONO_IOMAP=all
# without a sound card ALSA's default device is a null one: Mono's SoundPlayer.Play otherwise keeps a
# pool thread waiting for good, and the program's web requests wait for the thread pool
[ -d /dev/snd ] || export ALSA_CONFIG_PATH=$PWD/tools/null-sound.conf
export LD_PRELOAD=$(bash stubs/Scanner/shim.sh)
# the program starts its updater (stubs/Updater) by its bare name, which Mono looks for in the working
# folder only: the updater goes beside the program, and the program runs in its own folder
cp stubs/Updater/bin/Release/net48/RalmetraUpdater.exe src/bin/Release/net48/
cd src/bin/Release/net48
if [ -z "$DISPLAY" ]; then
	xvfb-run -a -s "-screen 0 1280x1024x24" mono Ralmetra.exe "$@"
else
	mono Ralmetra.exe "$@"
fi
