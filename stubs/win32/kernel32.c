/*
 * Stand-in for the kernel32 entry points that Win32.API calls, for running it under Mono on
 * Linux. OutputDebugStringW writes to standard error; CreateFileW, WriteFile and CloseHandle work
 * on real files; GetVersionExW answers from settings (environment variables read at each call):
 * WIN32_VERSION "major.minor.build" (5.1.2600), WIN32_PLATFORM (2), WIN32_PRODUCT_TYPE (1) and
 * WIN32_SUITE_MASK (0).
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>
#include "win32.h"

#define GENERIC_WRITE 0x40000000u
#define GENERIC_READ 0x80000000u
#define FILE_APPEND_DATA 0x4u
#define CREATE_NEW 1
#define CREATE_ALWAYS 2
#define OPEN_ALWAYS 4
#define TRUNCATE_EXISTING 5
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

typedef struct {
    uint32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    WCHAR szCSDVersion[128];
    uint16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
    uint8_t wProductType, wReserved;
} OSVERSIONINFOEXW;

void OutputDebugStringW(const WCHAR *text)
{
    write_utf16(stderr, text, -1);
    fflush(stderr);
}

void *CreateFileW(const WCHAR *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t attributes, void *templateFile)
{
    char path[4096];
    FILE *buffer = fmemopen(path, sizeof path - 1, "w");
    int flags, fd;

    (void)share; (void)security; (void)attributes; (void)templateFile;
    write_utf16(buffer, name, -1);
    fputc(0, buffer);
    fclose(buffer);
    path[sizeof path - 1] = 0;
    if (access & (GENERIC_WRITE | FILE_APPEND_DATA))
        flags = access & GENERIC_READ ? O_RDWR : O_WRONLY;
    else
        flags = O_RDONLY;
    if (!(access & GENERIC_WRITE) && (access & FILE_APPEND_DATA))
        flags |= O_APPEND;
    if (disposition == CREATE_NEW) flags |= O_CREAT | O_EXCL;
    else if (disposition == CREATE_ALWAYS) flags |= O_CREAT | O_TRUNC;
    else if (disposition == OPEN_ALWAYS) flags |= O_CREAT;
    else if (disposition == TRUNCATE_EXISTING) flags |= O_TRUNC;
    fd = open(path, flags, 0666);
    return fd < 0 ? INVALID_HANDLE_VALUE : (void *)(intptr_t)fd;
}

int WriteFile(void *file, const void *data, uint32_t length, uint32_t *written, void *overlapped)
{
    ssize_t done = write((int)(intptr_t)file, data, length);
    (void)overlapped;
    if (written != NULL) *written = done < 0 ? 0 : (uint32_t)done;
    return done == (ssize_t)length;
}

int CloseHandle(void *handle)
{
    return close((int)(intptr_t)handle) == 0;
}

int GetVersionExW(OSVERSIONINFOEXW *info)
{
    const char *version = getenv("WIN32_VERSION");
    unsigned major = 5, minor = 1, build = 2600;

    if (info == NULL || info->dwOSVersionInfoSize < sizeof *info) {
        errno = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    if (version != NULL) sscanf(version, "%u.%u.%u", &major, &minor, &build);
    memset(&info->dwMajorVersion, 0, sizeof *info - sizeof info->dwOSVersionInfoSize);
    info->dwMajorVersion = major;
    info->dwMinorVersion = minor;
    info->dwBuildNumber = build;
    info->dwPlatformId = (uint32_t)setting("WIN32_PLATFORM", 2);
    info->wProductType = (uint8_t)setting("WIN32_PRODUCT_TYPE", 1);
    info->wSuiteMask = (uint16_t)setting("WIN32_SUITE_MASK", 0);
    return 1;
}
