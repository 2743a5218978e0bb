/*
 * Shared by the native stand-ins: record() writes one line about a call that Windows' own program
 * would have carried out, on standard error and, when BRARORA_STUB_LOG names a file, into that file.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

static void record(const char *format, ...)
{
    va_list args;
    const char *log = getenv("BRARORA_STUB_LOG");
    va_start(args, format);
    vfprintf(stderr, format, args);
    va_end(args);
    fputc('\n', stderr);
    if (log != NULL && *log != '\0') {
        FILE *file = fopen(log, "a");
        if (file != NULL) {
            va_start(args, format);
            vfprintf(file, format, args);
            va_end(args);
            fputc('\n', file);
            fclose(file);
        }
    }
}
