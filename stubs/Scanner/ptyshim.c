/* Stands in for the modem-control lines of a real serial port. Loaded with LD_PRELOAD into Mono,
 * it lets System.IO.Ports.SerialPort open the scanner stand-in's pseudo-terminal: Mono sets DTR
 * and RTS through the TIOCM ioctls when it opens a port, and a pty refuses those. Only a TIOCM
 * request that the real ioctl refuses is answered here (as done; TIOCMGET reports no line
 * raised); every other call goes to the real ioctl unchanged.
 * Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	if (r < 0 && (errno == ENOTTY || errno == EINVAL) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return r;
}
