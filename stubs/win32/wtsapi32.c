/*
 * Stand-in for the wtsapi32 entry points that Win32.API calls, for running it under Mono on
 * Linux. WTSQuerySessionInformationW answers for the current session from settings (environment
 * variables read at each call): WIN32_SESSION_PROTOCOL (0 console, 1 ICA, 2 RDP; default 0) and
 * WIN32_SESSION_STATE (a WTS_CONNECTSTATE_CLASS number; default 0, active).
 */
#include <errno.h>
#include <stdint.h>
#include "win32.h"

#define WTSConnectState 8
#define WTSClientProtocolType 16
#define ERROR_INVALID_PARAMETER 87

int WTSQuerySessionInformationW(void *server, uint32_t session, int infoClass, void **buffer, uint32_t *bytes)
{
    (void)server; (void)session;
    if (infoClass == WTSClientProtocolType) {
        uint16_t *protocol = malloc(sizeof *protocol);
        *protocol = (uint16_t)setting("WIN32_SESSION_PROTOCOL", 0);
        *buffer = protocol;
        *bytes = sizeof *protocol;
        return 1;
    }
    if (infoClass == WTSConnectState) {
        int32_t *state = malloc(sizeof *state);
        *state = (int32_t)setting("WIN32_SESSION_STATE", 0);
        *buffer = state;
        *bytes = sizeof *state;
        return 1;
    }
    errno = ERROR_INVALID_PARAMETER;
    return 0;
}

void WTSFreeMemory(void *memory)
{
    free(memory);
}
