/*
 * Stand-in for the parts of Windows' kernel32.dll that the program calls, built as libkernel32.so
 * (App.config maps kernel32.dll to it under Mono):
 *   GetPrivateProfileStringA / WritePrivateProfileStringA read and write real INI files as Windows
 *   does: a null section lists the section names, a null key lists the section's keys (each name
 *   ends in a NUL, the list in a second NUL), a missing key copies the default, the return value
 *   is the count copied, and writing creates the file, section and key as needed. A path may use
 *   '\' as its separator.
 *   LoadLibraryEx: no Windows module can be loaded here, so it answers NULL, as Windows does for a
 *   file it cannot load.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
    char *copy = strdup(path), *p;
    for (p = copy; *p; p++) {
        if (*p == '\\') *p = '/';
    }
    return copy;
}

/* Reads the whole file; NULL when it cannot be read. */
static char *read_all(const char *path)
{
    char *name = unix_path(path), *text = NULL;
    FILE *file = fopen(name, "rb");
    long size;
    free(name);
    if (file == NULL) return NULL;
    fseek(file, 0, SEEK_END);
    size = ftell(file);
    fseek(file, 0, SEEK_SET);
    text = calloc(1, size + 1);
    if (fread(text, 1, size, file) != (size_t)size) size = 0;
    text[size] = '\0';
    fclose(file);
    return text;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* One line of an INI file: a section header, a key and value, or anything else. */
typedef struct { char *section; char *key; char *value; } line_t;

static int parse_line(char *text, line_t *line)
{
    char *s = trim(text), *eq;
    line->section = line->key = line->value = NULL;
    if (*s == '[') {
        char *close = strchr(s, ']');
        if (close == NULL) return 0;
        *close = '\0';
        line->section = trim(s + 1);
        return 1;
    }
    if (*s == ';' || (eq = strchr(s, '=')) == NULL) return 0;
    *eq = '\0';
    line->key = trim(s);
    line->value = trim(eq + 1);
    return 1;
}

/* Appends one name and its NUL to the list, as far as the buffer allows. */
static void append_name(char *buffer, uint32_t size, uint32_t *count, const char *name)
{
    size_t length = strlen(name);
    if (size < 2) return;
    if (*count + length + 2 > size) length = size - 2 - *count;
    memcpy(buffer + *count, name, length);
    *count += length;
    buffer[(*count)++] = '\0';
}

static uint32_t copy_string(char *buffer, uint32_t size, const char *text)
{
    size_t length = strlen(text);
    if (size == 0) return 0;
    if (length >= size) length = size - 1;
    memcpy(buffer, text, length);
    buffer[length] = '\0';
    return (uint32_t)length;
}

uint32_t GetPrivateProfileStringA(const char *section, const char *key, const char *fallback,
                                  char *buffer, uint32_t size, const char *fileName)
{
    char *text = read_all(fileName), *cursor, *next;
    const char *current = NULL;
    uint32_t count = 0;
    int listing = section == NULL || key == NULL;
    if (fallback == NULL) fallback = "";
    if (text == NULL) {
        if (listing) {
            if (size > 1) buffer[0] = buffer[1] = '\0';
            return 0;
        }
        return copy_string(buffer, size, fallback);
    }
    for (cursor = text; cursor != NULL && *cursor; cursor = next) {
        line_t line;
        next = strchr(cursor, '\n');
        if (next != NULL) *next++ = '\0';
        if (!parse_line(cursor, &line)) continue;
        if (line.section != NULL) {
            current = line.section;
            if (section == NULL) append_name(buffer, size, &count, current);
            continue;
        }
        if (section == NULL || current == NULL || strcasecmp(current, section) != 0) continue;
        if (key == NULL) {
            append_name(buffer, size, &count, line.key);
        } else if (strcasecmp(line.key, key) == 0) {
            size_t length = strlen(line.value);
            /* A value in matching quotes loses them. */
            if (length >= 2 && (line.value[0] == '"' || line.value[0] == '\'') && line.value[length - 1] == line.value[0]) {
                line.value[length - 1] = '\0';
                line.value++;
            }
            count = copy_string(buffer, size, line.value);
            free(text);
            return count;
        }
    }
    free(text);
    if (!listing) return copy_string(buffer, size, fallback);
    if (size > count) buffer[count] = '\0';
    return count;
}

/*
 * Rewrites the file with the key set (value NULL deletes the key, key NULL deletes the section).
 * All NULL flushes Windows' cached copy of the file, which does not exist here: it succeeds.
 */
int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *fileName)
{
    char *text, *cursor, *next, *name;
    int found_section = 0, done = 0, skipping = 0, in_section = 0;
    FILE *out;
    size_t length;
    char *result;
    if (section == NULL) return key == NULL && value == NULL;
    text = read_all(fileName);
    if (text == NULL) text = strdup("");
    out = open_memstream(&result, &length);
    for (cursor = text; cursor != NULL && *cursor; cursor = next) {
        line_t line;
        char *copy;
        next = strchr(cursor, '\n');
        if (next != NULL) *next++ = '\0';
        copy = strdup(cursor);
        if (parse_line(copy, &line) && line.section != NULL) {
            /* Leaving the wanted section: a new key goes at its end. */
            if (found_section && !done && key != NULL && value != NULL) {
                fprintf(out, "%s=%s\n", key, value);
                done = 1;
            }
            in_section = strcasecmp(line.section, section) == 0;
            found_section = found_section || in_section;
            skipping = in_section && key == NULL;
        } else if (in_section && line.key != NULL
                   && key != NULL && strcasecmp(line.key, key) == 0) {
            if (value != NULL && !done) fprintf(out, "%s=%s\n", key, value);
            done = 1;
            free(copy);
            continue;
        }
        free(copy);
        if (!skipping) fprintf(out, "%s\n", cursor);
    }
    if (!done && key != NULL && value != NULL) {
        if (!found_section) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    free(text);
    name = unix_path(fileName);
    out = fopen(name, "wb");
    free(name);
    if (out == NULL) {
        free(result);
        return 0;
    }
    fwrite(result, 1, length, out);
    fclose(out);
    free(result);
    return 1;
}

void *LoadLibraryEx(const char *fileName, void *file, uint32_t flags)
{
    (void)fileName;
    (void)file;
    (void)flags;
    return NULL;
}
