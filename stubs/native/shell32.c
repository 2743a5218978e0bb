/*
 * Stand-in for the parts of Windows' shell32.dll that the program calls, built as libshell32.so:
 *   SHFileOperation copies, moves (a move within one folder is a rename) and deletes files and
 *   folders named in the double-NUL-terminated UTF-16 lists of SHFILEOPSTRUCT. A delete with
 *   FOF_ALLOWUNDO moves the items into the user's trash folder (the freedesktop.org Trash), without
 *   it removes them. FOF_RENAMEONCOLLISION picks a free name, "name (2).ext" and so on, and with
 *   FOF_WANTMAPPINGHANDLE hNameMappings then holds the old and new names until
 *   SHFreeNameMappings frees them. Returns 0 on success and non-zero when anything failed.
 *   ShellExecuteEx with the verb "properties" stands in for Explorer's property sheet: it records
 *   the file with its size and times and returns success.
 */
#include <dirent.h>
#include <errno.h>
#include <stdint.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <utime.h>
#include "record.h"

#define FO_MOVE 1
#define FO_COPY 2
#define FO_DELETE 3
#define FOF_RENAMEONCOLLISION 0x8
#define FOF_WANTMAPPINGHANDLE 0x20
#define FOF_ALLOWUNDO 0x40

typedef struct {
    void *hwnd;
    uint32_t wFunc;
    const uint16_t *pFrom;
    const uint16_t *pTo;
    uint16_t fFlags;
    int32_t fAnyOperationsAborted;
    void *hNameMappings;
    const uint16_t *lpszProgressTitle;
} SHFILEOPSTRUCTW;

typedef struct {
    uint16_t *pszOldPath;
    uint16_t *pszNewPath;
    int cchOldPath;
    int cchNewPath;
} SHNAMEMAPPINGW;

typedef struct {
    uint32_t uNumberOfMappings;
    SHNAMEMAPPINGW *lpSHNameMapping;
} HANDLETOMAPPINGS;

typedef struct {
    uint32_t cbSize;
    uint32_t fMask;
    void *hwnd;
    const char *lpVerb;
    const char *lpFile;
    const char *lpParameters;
    const char *lpDirectory;
    int nShow;
    void *hInstApp;
    void *lpIDList;
    const char *lpClass;
    void *hkeyClass;
    uint32_t dwHotKey;
    void *hIcon;
    void *hProcess;
} SHELLEXECUTEINFOA;

static size_t length16(const uint16_t *s)
{
    size_t n = 0;
    while (s[n]) n++;
    return n;
}

/* UTF-16 to UTF-8, with '\' turned into '/'. */
static char *to_utf8(const uint16_t *s, size_t n)
{
    char *out = malloc(n * 3 + 1), *p = out;
    size_t i;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        }
        if (c == '\\') c = '/';
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = '\0';
    return out;
}

static uint16_t *to_utf16(const char *s, int *count)
{
    const unsigned char *p = (const unsigned char *)s;
    uint16_t *out = malloc((strlen(s) + 1) * sizeof(uint16_t)), *q = out;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) {
            c = ((c & 0x07) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);
            p += 3;
        } else if (c >= 0xE0) {
            c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
            p += 2;
        } else if (c >= 0xC0) {
            c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
            p += 1;
        }
        if (c >= 0x10000) {
            c -= 0x10000;
            *q++ = (uint16_t)(0xD800 + (c >> 10));
            *q++ = (uint16_t)(0xDC00 + (c & 0x3FF));
        } else {
            *q++ = (uint16_t)c;
        }
    }
    *q = 0;
    *count = (int)(q - out);
    return out;
}

static char *join(const char *folder, const char *name)
{
    size_t length = strlen(folder);
    char *path = malloc(length + strlen(name) + 2);
    sprintf(path, (length > 0 && folder[length - 1] == '/') ? "%s%s" : "%s/%s", folder, name);
    return path;
}

static const char *base_name(const char *path)
{
    const char *slash = strrchr(path, '/');
    return slash ? slash + 1 : path;
}

static int exists(const char *path)
{
    struct stat st;
    return lstat(path, &st) == 0;
}

static int is_folder(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

/* The path itself when it is free, else "name (2).ext", "name (3).ext" and so on. */
static char *free_name(const char *path)
{
    const char *name = base_name(path), *dot = strrchr(name, '.');
    size_t stem = (dot != NULL && dot != name) ? (size_t)(dot - path) : strlen(path);
    char *candidate = malloc(strlen(path) + 16);
    int n;
    strcpy(candidate, path);
    for (n = 2; exists(candidate); n++) {
        sprintf(candidate, "%.*s (%d)%s", (int)stem, path, n, path + stem);
    }
    return candidate;
}

static int remove_tree(const char *path)
{
    struct stat st;
    if (lstat(path, &st) != 0) return -1;
    if (S_ISDIR(st.st_mode)) {
        DIR *dir = opendir(path);
        struct dirent *entry;
        int rc = 0;
        if (dir == NULL) return -1;
        while ((entry = readdir(dir)) != NULL) {
            char *child;
            if (strcmp(entry->d_name, ".") == 0 || strcmp(entry->d_name, "..") == 0) continue;
            child = join(path, entry->d_name);
            rc |= remove_tree(child);
            free(child);
        }
        closedir(dir);
        return rc | rmdir(path);
    }
    return unlink(path);
}

static int copy_tree(const char *from, const char *to)
{
    struct stat st;
    struct utimbuf times;
    if (stat(from, &st) != 0) return -1;
    if (S_ISDIR(st.st_mode)) {
        DIR *dir;
        struct dirent *entry;
        int rc = 0;
        if (mkdir(to, st.st_mode & 07777) != 0 || (dir = opendir(from)) == NULL) return -1;
        while ((entry = readdir(dir)) != NULL) {
            char *source, *target;
            if (strcmp(entry->d_name, ".") == 0 || strcmp(entry->d_name, "..") == 0) continue;
            source = join(from, entry->d_name);
            target = join(to, entry->d_name);
            rc |= copy_tree(source, target);
            free(source);
            free(target);
        }
        closedir(dir);
        return rc;
    } else {
        FILE *in = fopen(from, "rb"), *out;
        char buffer[65536];
        size_t n;
        if (in == NULL) return -1;
        out = fopen(to, "wb");
        if (out == NULL) {
            fclose(in);
            return -1;
        }
        while ((n = fread(buffer, 1, sizeof buffer, in)) > 0) fwrite(buffer, 1, n, out);
        fclose(in);
        fclose(out);
        chmod(to, st.st_mode & 07777);
    }
    times.actime = st.st_atime;
    times.modtime = st.st_mtime;
    return utime(to, &times);
}

static int move(const char *from, const char *to)
{
    if (rename(from, to) == 0) return 0;
    if (errno != EXDEV || copy_tree(from, to) != 0) return -1;
    return remove_tree(from);
}

/* Makes the folder and any missing parents. */
static void make_folders(const char *path)
{
    char *copy = strdup(path), *p;
    for (p = copy + 1; *p; p++) {
        if (*p == '/') {
            *p = '\0';
            mkdir(copy, 0700);
            *p = '/';
        }
    }
    mkdir(copy, 0700);
    free(copy);
}

/* Moves the item into the freedesktop.org trash, with the .trashinfo file that restores it. */
static int trash(const char *path)
{
    const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    char folder[4096], *files, *info, *target, *record_path, absolute[4096];
    char when[32];
    time_t now = time(NULL);
    FILE *file;
    int rc;
    if (data != NULL && *data) snprintf(folder, sizeof folder, "%s/Trash", data);
    else snprintf(folder, sizeof folder, "%s/.local/share/Trash", home ? home : "/tmp");
    files = join(folder, "files");
    info = join(folder, "info");
    make_folders(files);
    make_folders(info);
    {
        char *wanted = join(files, base_name(path));
        target = free_name(wanted);
        free(wanted);
    }
    {
        char *name = malloc(strlen(base_name(target)) + 12);
        sprintf(name, "%s.trashinfo", base_name(target));
        record_path = join(info, name);
        free(name);
    }
    if (realpath(path, absolute) == NULL) snprintf(absolute, sizeof absolute, "%s", path);
    strftime(when, sizeof when, "%Y-%m-%dT%H:%M:%S", localtime(&now));
    file = fopen(record_path, "w");
    if (file != NULL) {
        fprintf(file, "[Trash Info]\nPath=%s\nDeletionDate=%s\n", absolute, when);
        fclose(file);
    }
    rc = move(path, target);
    if (rc != 0) unlink(record_path);
    free(files);
    free(info);
    free(target);
    free(record_path);
    return rc;
}

int SHFileOperation(SHFILEOPSTRUCTW *op)
{
    const uint16_t *item = op->pFrom;
    char *to = op->pTo ? to_utf8(op->pTo, length16(op->pTo)) : NULL;
    HANDLETOMAPPINGS *mappings = calloc(1, sizeof(HANDLETOMAPPINGS));
    int failed = 0;
    op->fAnyOperationsAborted = 0;
    op->hNameMappings = NULL;
    while (item != NULL && *item) {
        size_t n = length16(item);
        char *from = to_utf8(item, n), *target = NULL;
        int rc = -1;
        item += n + 1;
        if (!exists(from)) {
            failed = 1;
            free(from);
            continue;
        }
        if (op->wFunc == FO_DELETE) {
            rc = (op->fFlags & FOF_ALLOWUNDO) ? trash(from) : remove_tree(from);
        } else if ((op->wFunc == FO_COPY || op->wFunc == FO_MOVE) && to != NULL) {
            target = is_folder(to) ? join(to, base_name(from)) : strdup(to);
            if (strcmp(target, from) == 0 && op->wFunc == FO_MOVE) {
                rc = 0;
            } else if (exists(target) && (op->fFlags & FOF_RENAMEONCOLLISION)) {
                char *renamed = free_name(target);
                rc = op->wFunc == FO_COPY ? copy_tree(from, renamed) : move(from, renamed);
                if (rc == 0 && (op->fFlags & FOF_WANTMAPPINGHANDLE)) {
                    SHNAMEMAPPINGW *entry;
                    mappings->lpSHNameMapping = realloc(mappings->lpSHNameMapping,
                        (mappings->uNumberOfMappings + 1) * sizeof(SHNAMEMAPPINGW));
                    entry = &mappings->lpSHNameMapping[mappings->uNumberOfMappings++];
                    entry->pszOldPath = to_utf16(from, &entry->cchOldPath);
                    entry->pszNewPath = to_utf16(renamed, &entry->cchNewPath);
                }
                free(renamed);
            } else if (!exists(target)) {
                rc = op->wFunc == FO_COPY ? copy_tree(from, target) : move(from, target);
            }
        }
        if (rc != 0) failed = 1;
        free(target);
        free(from);
    }
    free(to);
    if (mappings->uNumberOfMappings > 0) op->hNameMappings = mappings;
    else free(mappings);
    return failed;
}

void SHFreeNameMappings(HANDLETOMAPPINGS *mappings)
{
    uint32_t i;
    if (mappings == NULL) return;
    for (i = 0; i < mappings->uNumberOfMappings; i++) {
        free(mappings->lpSHNameMapping[i].pszOldPath);
        free(mappings->lpSHNameMapping[i].pszNewPath);
    }
    free(mappings->lpSHNameMapping);
    free(mappings);
}

static const char *local_time(time_t value, char *buffer, size_t size)
{
    strftime(buffer, size, "%Y-%m-%d %H:%M:%S", localtime(&value));
    return buffer;
}

int ShellExecuteEx(SHELLEXECUTEINFOA *info)
{
    struct stat st;
    char modified[32], changed[32], accessed[32];
    if (info->lpVerb == NULL || strcmp(info->lpVerb, "properties") != 0 || info->lpFile == NULL
        || stat(info->lpFile, &st) != 0) {
        return 0;
    }
    record("properties file=%s size=%lld modified=%s changed=%s accessed=%s", info->lpFile, (long long)st.st_size,
           local_time(st.st_mtime, modified, sizeof modified), local_time(st.st_ctime, changed, sizeof changed),
           local_time(st.st_atime, accessed, sizeof accessed));
    return 1;
}
