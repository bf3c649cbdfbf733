/*
 * Stand-in for the modem-control lines of a serial port (DTR, RTS, CTS, DSR, CD) on the pseudo-terminal
 * that PaxTerminal.exe offers as the terminal's port. A pty has no such lines, and Mono's SerialPort.Open
 * sets DTR/RTS through TIOCMGET/TIOCMSET, which a pty refuses (ENOTTY). Preloaded (LD_PRELOAD) into the
 * process that opens the port, it answers those calls on a pty as a port whose lines are up, and
 * leaves every other ioctl to the C library.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*prawdziwy)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!prawdziwy)
        prawdziwy = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int wynik = prawdziwy(fd, request, arg);
    if (wynik == -1 && errno == ENOTTY && isatty(fd)) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return wynik;
}
