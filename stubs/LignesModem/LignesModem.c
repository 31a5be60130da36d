/*
 * Stand-in for the modem lines (RTS, DTR, CTS, DSR, CD) of the serial cable that a pseudo-terminal
 * pair (socat) replaces between the program and a stand-in instrument or printer. A pseudo-terminal
 * has no such lines and refuses their ioctls, and Mono's SerialPort sets RTS/DTR when it opens a
 * port, so without them RS232Transfert and PrinterRS232 cannot open the link at all.
 * Loaded with LD_PRELOAD, it answers those ioctls on a terminal that refuses them: RTS/DTR are kept
 * as set, CTS/DSR/CD always read as up. Every other call goes to the C library unchanged.
 * Build: build.sh (run by stubs/Stubs.csproj).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lignes = TIOCM_RTS | TIOCM_DTR;

int ioctl(int fd, unsigned long requete, ...)
{
    static int (*ioctlReel)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int *bits;
    int ret;

    va_start(args, requete);
    arg = va_arg(args, void *);
    va_end(args);
    bits = (int *)arg;

    if (!ioctlReel)
        ioctlReel = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = ioctlReel(fd, requete, arg);
    if (ret != -1 || errno != ENOTTY || !isatty(fd))
        return ret;
    switch (requete) {
    case TIOCMGET: *bits = lignes | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
    case TIOCMSET: lignes = *bits; return 0;
    case TIOCMBIS: lignes |= *bits; return 0;
    case TIOCMBIC: lignes &= ~*bits; return 0;
    }
    errno = ENOTTY;
    return ret;
}
