/*
 * Shared by the Windows API stand-ins in this folder, for running Win32.API under Mono on Linux:
 * UTF-16 text (Linux wchar_t is 32-bit) and the settings that the stand-ins answer from.
 */
#ifndef WIN32_STANDIN_H
#define WIN32_STANDIN_H

#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef uint16_t WCHAR;

/* Writes UTF-16 text to a stream as UTF-8; length -1 stops at the null. */
static inline void write_utf16(FILE *stream, const WCHAR *text, long length)
{
    for (long i = 0; text != NULL && (length < 0 ? text[i] != 0 : i < length); i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000 && (length < 0 || i + 1 < length))
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) fputc((int)c, stream);
        else if (c < 0x800) fprintf(stream, "%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
        else if (c < 0x10000) fprintf(stream, "%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
        else fprintf(stream, "%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F), 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
    }
}

/* A setting: the environment variable's number, read at each call, or the default. */
static inline long setting(const char *name, long fallback)
{
    const char *value = getenv(name);
    return value != NULL && *value != 0 ? strtol(value, NULL, 0) : fallback;
}

#endif
