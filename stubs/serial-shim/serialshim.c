/* Stand-in for a real serial port's modem lines: an LD_PRELOAD library that lets Mono's
 * System.IO.Ports.SerialPort open a pty (socat link such as /tmp/ttyV0). A pty has no modem lines,
 * so TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY; here they succeed and TIOCMGET reports
 * DTR|RTS|CTS|DSR|CD. Every other ioctl goes to the C library unchanged.
 * Build: gcc -shared -fPIC -O2 -o libserialshim.so serialshim.c -ldl
 * Use:   LD_PRELOAD=$PWD/libserialshim.so mono Program.exe */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == -1 && errno == ENOTTY &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}
