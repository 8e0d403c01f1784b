/* Stand-in for the modem-control lines (DTR, RTS, ...) of a serial port, preloaded into Mono
 * (LD_PRELOAD) beside the display stand-in: a pseudo-terminal has no such lines, so Mono's
 * SerialPort.Open() fails on it. Where ioctl TIOCMGET or TIOCMSET fails with ENOTTY, the line
 * bits are kept here and the call succeeds. Nothing else changes. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    int *arg = va_arg(args, int *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET)
            *arg = lines;
        else
            lines = *arg;
        return 0;
    }
    return result;
}
