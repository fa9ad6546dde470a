/*
 * Stand-in for the KERNEL32.DLL calls the project P/Invokes (INIUtility, SignUtility):
 * GetPrivateProfileStringW / WritePrivateProfileStringW over real INI files, and
 * LoadLibrary / GetProcAddress / FreeLibrary over dlopen / dlsym / dlclose.
 * Strings in the W calls are UTF-16 (Mono fills INIUtility's buffer in place); files are UTF-8
 * on disk; a '\' in a path is read as '/'. Sections and keys match without regard to ASCII case.
 * Mapped to this library by the dllmap in Common.dll.config.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#include "../utf16.h"

/* UTF-8 into at most size-1 UTF-16 units plus a terminator; returns the units written. */
static int from_utf8(const char *s, wchar16 *out, int size)
{
    const unsigned char *p = (const unsigned char *)s;
    int o = 0;
    while (*p && o < size - 1) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (o + 2 > size - 1) break;
            c -= 0x10000;
            out[o++] = 0xD800 + (c >> 10);
            out[o++] = 0xDC00 + (c & 0x3FF);
        } else out[o++] = (wchar16)c;
    }
    out[o] = 0;
    return o;
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    char *e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) e--;
    *e = 0;
    return s;
}

/* The file's lines, each a malloc'd string without its line end; NULL when the file is missing. */
static char **read_lines(const char *path, int *count)
{
    FILE *f = fopen(path, "r");
    if (!f) { *count = 0; return NULL; }
    char **lines = NULL, *line = NULL;
    size_t cap = 0;
    int n = 0;
    while (getline(&line, &cap, f) != -1) {
        lines = realloc(lines, sizeof(char *) * (n + 1));
        line[strcspn(line, "\r\n")] = 0;
        lines[n++] = strdup(line);
    }
    free(line);
    fclose(f);
    *count = n;
    return lines;
}

static void free_lines(char **lines, int n)
{
    for (int i = 0; i < n; i++) free(lines[i]);
    free(lines);
}

/* Whether the line is the header "[section]", compared without case. */
static int is_section(const char *line, const char *section)
{
    char *copy = strdup(line), *t = trim(copy);
    int result = 0;
    if (*t == '[' && t[strlen(t) - 1] == ']') {
        t[strlen(t) - 1] = 0;
        result = section == NULL || strcasecmp(trim(t + 1), section) == 0;
    }
    free(copy);
    return result;
}

/* The value of "key=value" when the line holds that key, else NULL (malloc'd). */
static char *key_value(const char *line, const char *key)
{
    const char *eq = strchr(line, '=');
    if (!eq) return NULL;
    char *name = strndup(line, eq - line);
    char *value = strcasecmp(trim(name), key) == 0 ? strdup(eq + 1) : NULL;
    free(name);
    if (value) {
        char *t = trim(value);
        memmove(value, t, strlen(t) + 1);
    }
    return value;
}

int GetPrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *def,
                             wchar16 *ret, int size, const wchar16 *file)
{
    if (size <= 0) return 0;
    char *path = to_path(file), *section = to_utf8(app), *name = to_utf8(key), *found = NULL;
    int n = 0, inside = 0;
    char **lines = read_lines(path, &n);
    for (int i = 0; i < n && !found; i++) {
        if (is_section(lines[i], NULL)) inside = is_section(lines[i], section);
        else if (inside) found = key_value(lines[i], name);
    }
    free_lines(lines, n);
    int written;
    if (found) written = from_utf8(found, ret, size);
    else {
        char *d = def ? to_utf8(def) : strdup("");
        written = from_utf8(d, ret, size);
        free(d);
    }
    free(found); free(path); free(section); free(name);
    return written;
}

int WritePrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *value,
                               const wchar16 *file)
{
    char *path = to_path(file), *section = to_utf8(app), *name = to_utf8(key);
    char *text = value ? to_utf8(value) : strdup("");
    int n = 0, start = -1, last = -1, keyline = -1;
    char **lines = read_lines(path, &n);
    for (int i = 0; i < n; i++) {
        if (is_section(lines[i], NULL)) {
            if (start >= 0 && keyline < 0) break;
            start = is_section(lines[i], section) ? i : -1;
            last = start;
        } else if (start >= 0) {
            char *v = key_value(lines[i], name);
            if (v) { keyline = i; free(v); break; }
            if (*lines[i]) last = i;
        }
    }
    FILE *f = fopen(path, "w");
    int ok = f != NULL;
    if (f) {
        for (int i = 0; i < n; i++) {
            if (i == keyline) fprintf(f, "%s=%s\n", name, text);
            else fprintf(f, "%s\n", lines[i]);
            if (i == last && keyline < 0) fprintf(f, "%s=%s\n", name, text);
        }
        if (start < 0) fprintf(f, "[%s]\n%s=%s\n", section, name, text);
        fclose(f);
    }
    free_lines(lines, n);
    free(path); free(section); free(name); free(text);
    return ok;
}

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
