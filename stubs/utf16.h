/* UTF-16 strings of the Windows calls stood in for here, turned into UTF-8 C strings. */
#ifndef UTF16_H
#define UTF16_H
#include <stdint.h>
#include <stdlib.h>

typedef uint16_t wchar16;

/* UTF-16 to a new UTF-8 string (caller frees). */
static char *to_utf8(const wchar16 *s)
{
    size_t n = 0, i = 0, o = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1);
    while (i < n) {
        uint32_t c = s[i++];
        if (c >= 0xD800 && c < 0xDC00 && i < n && s[i] >= 0xDC00 && s[i] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i++] - 0xDC00);
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xF0 | (c >> 18); out[o++] = 0x80 | ((c >> 12) & 0x3F); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    return out;
}

/* A path: UTF-8, with '\\' read as '/'. */
static char *to_path(const wchar16 *s)
{
    char *path = to_utf8(s);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    return path;
}

#endif
