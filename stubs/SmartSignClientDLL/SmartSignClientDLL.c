/*
 * Stand-in for SmartSignClientDLL.dll, the client of the remote SmartSign signing server, with the
 * exports Common.SignUtility calls (cdecl, UTF-16 strings, BOOL result).
 * Protocol (the same as stubs/SmartSignServer): the client sends one line
 * "SIGN <length> <channel>\n" (the channel is the rest of the line, maybe empty) and <length>
 * bytes of PDF; the server answers "OK <length>\n" and the signed PDF, or "ERR <reason>\n".
 * A connection closed without a request is a connection check.
 */
#include <netdb.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#include "../utf16.h"

static int connect_to(const char *host, unsigned port)
{
    char service[16];
    struct addrinfo hints = {0}, *list, *a;
    snprintf(service, sizeof service, "%u", port);
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, service, &hints, &list) != 0) return -1;
    int fd = -1;
    for (a = list; a && fd < 0; a = a->ai_next) {
        fd = socket(a->ai_family, a->ai_socktype, a->ai_protocol);
        if (fd >= 0 && connect(fd, a->ai_addr, a->ai_addrlen) != 0) { close(fd); fd = -1; }
    }
    freeaddrinfo(list);
    return fd;
}

static int send_all(int fd, const char *data, size_t length)
{
    while (length > 0) {
        ssize_t n = send(fd, data, length, MSG_NOSIGNAL);
        if (n <= 0) return 0;
        data += n;
        length -= n;
    }
    return 1;
}

int CheckConnection(const wchar16 *host, unsigned port)
{
    char *name = to_path(host);
    int fd = connect_to(name, port);
    free(name);
    if (fd < 0) return 0;
    close(fd);
    return 1;
}

/* host is "host" or "host:channel"; the signed document replaces docOut. */
int Sign(const wchar16 *host, unsigned port, const wchar16 *docIn, const wchar16 *docOut)
{
    char *name = to_path(host), *in = to_path(docIn), *out = to_path(docOut);
    char *channel = strchr(name, ':');
    if (channel) *channel++ = 0; else channel = "";
    int ok = 0, fd = -1;
    char *data = NULL;
    long length = 0;
    FILE *f = fopen(in, "rb");
    if (f) {
        fseek(f, 0, SEEK_END);
        length = ftell(f);
        rewind(f);
        data = malloc(length + 1);
        if (fread(data, 1, length, f) != (size_t)length) length = -1;
        fclose(f);
    }
    if (data && length >= 0 && (fd = connect_to(name, port)) >= 0) {
        char header[512];
        int n = snprintf(header, sizeof header, "SIGN %ld %s\n", length, channel);
        FILE *reply = NULL;
        long signedLength;
        if (send_all(fd, header, n) && send_all(fd, data, length) && (reply = fdopen(dup(fd), "rb"))
            && fgets(header, sizeof header, reply) && sscanf(header, "OK %ld", &signedLength) == 1) {
            char *signedData = malloc(signedLength + 1);
            if (fread(signedData, 1, signedLength, reply) == (size_t)signedLength && (f = fopen(out, "wb"))) {
                ok = fwrite(signedData, 1, signedLength, f) == (size_t)signedLength;
                ok = (fclose(f) == 0) && ok;
            }
            free(signedData);
        }
        if (reply) fclose(reply);
        close(fd);
    }
    free(data); free(name); free(in); free(out);
    return ok;
}
