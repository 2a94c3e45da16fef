/* Preload library (LD_PRELOAD) for runs with the device stand-in: stands in for the modem-control
 * lines of a serial adapter. A pseudo-terminal has no DTR/RTS, and Mono's SerialPort.Open sets them
 * (TIOCMGET/TIOCMSET), which fails with ENOTTY on a pty; here a pty keeps its lines in memory. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines[4096];

static int is_pty(int fd)
{
    struct stat st;
    /* 136-143: Unix98 pty slaves */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && fd >= 0 && fd < 4096 && is_pty(fd)) {
        int *bits = arg;
        if (request == TIOCMGET)
            *bits = lines[fd];
        else if (request == TIOCMSET)
            lines[fd] = *bits;
        else if (request == TIOCMBIS)
            lines[fd] |= *bits;
        else
            lines[fd] &= ~*bits;
        return 0;
    }
    return real(fd, request, arg);
}
