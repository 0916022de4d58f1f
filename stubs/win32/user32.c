/*
 * Stand-in for the user32 entry points that Win32.API calls, for running it under Mono on Linux.
 * wsprintfW fills in %s (a UTF-16 string) and %%. The desktop calls and SystemParametersInfoW
 * answer from settings (environment variables read at each call): WIN32_LOCKED (0; 1 makes the
 * input desktop impossible to open) and WIN32_SCREENSAVER (0; 1 when it runs, -1 makes the query
 * fail with ERROR_ACCESS_DENIED).
 */
#include <errno.h>
#include <stdarg.h>
#include <stdint.h>
#include "win32.h"

#define SPI_GETSCREENSAVERRUNNING 0x72
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_PARAMETER 87
#define WSPRINTF_LIMIT 1024

static int desktop;

int wsprintfW(WCHAR *output, const WCHAR *format, ...)
{
    va_list arguments;
    int length = 0;

    va_start(arguments, format);
    for (; *format != 0 && length < WSPRINTF_LIMIT - 1; format++) {
        if (format[0] == '%' && format[1] == 's') {
            const WCHAR *text = va_arg(arguments, const WCHAR *);
            while (text != NULL && *text != 0 && length < WSPRINTF_LIMIT - 1) output[length++] = *text++;
            format++;
        } else {
            if (format[0] == '%' && format[1] == '%') format++;
            output[length++] = *format;
        }
    }
    va_end(arguments);
    output[length] = 0;
    return length;
}

void *OpenInputDesktop(uint32_t flags, int inherit, uint32_t access)
{
    (void)flags; (void)inherit; (void)access;
    if (setting("WIN32_LOCKED", 0)) {
        errno = ERROR_ACCESS_DENIED;
        return NULL;
    }
    return &desktop;
}

int SwitchDesktop(void *handle)
{
    return handle == &desktop;
}

int CloseDesktop(void *handle)
{
    return handle == &desktop;
}

int SystemParametersInfoW(uint32_t action, uint32_t parameter, void *value, uint32_t winIni)
{
    long running = setting("WIN32_SCREENSAVER", 0);

    (void)parameter; (void)winIni;
    if (action != SPI_GETSCREENSAVERRUNNING) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (running < 0) {
        errno = ERROR_ACCESS_DENIED;
        return 0;
    }
    *(int32_t *)value = running != 0;
    return 1;
}
