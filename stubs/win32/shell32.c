/*
 * Stand-in for the shell32 entry point that Win32.API calls, for running it under Mono on Linux.
 * Shell_NotifyIconW keeps the notification-area icons, succeeding or failing as the shell does
 * (adding one twice, changing or deleting one that is not there), and writes each call's action,
 * tip and balloon to standard error. It draws nothing and sends no callback message.
 */
#include <stdint.h>
#include <string.h>
#include "win32.h"

#define NIM_ADD 0
#define NIM_MODIFY 1
#define NIM_DELETE 2
#define NIF_INFO 0x10
#define MAX_ICONS 64

typedef struct {
    uint32_t cbSize;
    void *hWnd;
    uint32_t uID, uFlags, uCallbackMessage;
    void *hIcon;
    WCHAR szTip[128];
    uint32_t dwState, dwStateMask;
    WCHAR szInfo[256];
    uint32_t uTimeout;
    WCHAR szInfoTitle[64];
    uint32_t dwInfoFlags;
    uint8_t guidItem[16];
    void *hBalloonIcon;
} NOTIFYICONDATAW;

static struct { void *window; uint32_t id; } icons[MAX_ICONS];
static int iconCount;

static int find(const NOTIFYICONDATAW *data)
{
    for (int i = 0; i < iconCount; i++)
        if (icons[i].window == data->hWnd && icons[i].id == data->uID) return i;
    return -1;
}

int Shell_NotifyIconW(uint32_t message, NOTIFYICONDATAW *data)
{
    static const char *actions[] = { "add", "modify", "delete" };
    int index = find(data), ok;

    if (message == NIM_ADD) ok = index < 0 && iconCount < MAX_ICONS;
    else ok = (message == NIM_MODIFY || message == NIM_DELETE) && index >= 0;
    if (ok && message == NIM_ADD) {
        icons[iconCount].window = data->hWnd;
        icons[iconCount++].id = data->uID;
    } else if (ok && message == NIM_DELETE) {
        icons[index] = icons[--iconCount];
    }

    fprintf(stderr, "Shell_NotifyIconW %s%s tip=\"", message <= NIM_DELETE ? actions[message] : "?", ok ? "" : " failed");
    write_utf16(stderr, data->szTip, -1);
    fputc('"', stderr);
    if (data->uFlags & NIF_INFO) {
        fputs(" balloon title=\"", stderr);
        write_utf16(stderr, data->szInfoTitle, -1);
        fputs("\" text=\"", stderr);
        write_utf16(stderr, data->szInfo, -1);
        fprintf(stderr, "\" type=%u timeout=%u", data->dwInfoFlags, data->uTimeout);
    }
    fputc('\n', stderr);
    fflush(stderr);
    return ok;
}
