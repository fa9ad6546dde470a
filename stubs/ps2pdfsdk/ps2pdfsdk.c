/*
 * Stand-in for ps2pdfsdk.dll, the PostScript to PDF converter the print processor calls.
 * VeryPDF_PSToPDF takes the command line ConvertPsToPdf builds, whose two quoted arguments are
 * the input and output paths, and converts with Debian's Ghostscript. Returns 1 on success and 0
 * on failure.
 */
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <unistd.h>

/* The next quoted argument after *p, with '\' read as '/'; NULL when there is none. */
static char *next_quoted(const char **p)
{
    const char *start = strchr(*p, '"'), *end;
    if (!start || !(end = strchr(start + 1, '"'))) return NULL;
    char *arg = strndup(start + 1, end - start - 1);
    for (char *c = arg; *c; c++) if (*c == '\\') *c = '/';
    *p = end + 1;
    return arg;
}

int VeryPDF_PSToPDF(const char *commandLine)
{
    const char *p = commandLine;
    char *input = next_quoted(&p), *output = next_quoted(&p);
    int ok = 0;
    if (input && output) {
        char *outputArg = malloc(strlen(output) + 16);
        strcpy(outputArg, "-sOutputFile=");
        strcat(outputArg, output);
        pid_t pid = fork();
        if (pid == 0) {
            execlp("gs", "gs", "-q", "-dNOPAUSE", "-dBATCH", "-dSAFER", "-sDEVICE=pdfwrite",
                   outputArg, input, (char *)NULL);
            _exit(127);
        }
        int status;
        struct stat st;
        ok = pid > 0 && waitpid(pid, &status, 0) == pid && WIFEXITED(status) && WEXITSTATUS(status) == 0
             && stat(output, &st) == 0 && st.st_size > 0;
        free(outputArg);
        if (!ok) unlink(output); /* a failed conversion leaves no partial PDF behind */
    }
    free(input);
    free(output);
    return ok;
}
