/*
 * Stand-in for the unpacking entry points of the maker's compress.dll (Comp_UnpackFiles_Legacy and
 * PDSHandler_Unpack). The real archive format is not available; the archive is handed to Debian's
 * libarchive, which extracts whatever format it holds into the target folder. The progress
 * callback is driven the way the program's handler reads it (kinds from ELTADOR.Interop.Callback).
 * Backslashes in the paths the program passes are taken as folder separators.
 */
#include <archive.h>
#include <archive_entry.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int (*progress_cb)(intptr_t kind, intptr_t value, const char *msg);

enum { INC_PROG_METER = 0, SET_NUM_STEPS = 1, IS_CANCELLED = 6, RESET_POSITION = 8 };

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static struct archive *open_archive(const char *file)
{
    struct archive *a = archive_read_new();
    archive_read_support_filter_all(a);
    archive_read_support_format_all(a);
    if (archive_read_open_filename(a, file, 65536) != ARCHIVE_OK) {
        archive_read_free(a);
        return NULL;
    }
    return a;
}

static int count_entries(const char *file)
{
    struct archive_entry *entry;
    struct archive *a = open_archive(file);
    int n = 0;
    if (a == NULL)
        return -1;
    while (archive_read_next_header(a, &entry) == ARCHIVE_OK)
        n++;
    archive_read_free(a);
    return n;
}

static int copy_data(struct archive *in, struct archive *out)
{
    const void *buf;
    size_t size;
    la_int64_t offset;
    int r;
    while ((r = archive_read_data_block(in, &buf, &size, &offset)) == ARCHIVE_OK)
        if (archive_write_data_block(out, buf, size, offset) != ARCHIVE_OK)
            return 0;
    return r == ARCHIVE_EOF;
}

static int unpack(const char *srcFile, const char *destPath, int deleteSrc, progress_cb cb)
{
    char *src = unix_path(srcFile), *dest = unix_path(destPath);
    struct archive *in, *out;
    struct archive_entry *entry;
    int ok = 0, total = count_entries(src), r;

    if (total < 0 || (in = open_archive(src)) == NULL)
        goto done;
    out = archive_write_disk_new();
    archive_write_disk_set_options(out, ARCHIVE_EXTRACT_TIME | ARCHIVE_EXTRACT_SECURE_NODOTDOT | ARCHIVE_EXTRACT_SECURE_SYMLINKS);
    if (cb) {
        cb(RESET_POSITION, 0, "");
        cb(SET_NUM_STEPS, total, "");
    }
    ok = 1;
    while (ok && (r = archive_read_next_header(in, &entry)) != ARCHIVE_EOF) {
        char *target;
        if (r != ARCHIVE_OK || (cb && cb(IS_CANCELLED, 0, "") != 0)) {
            ok = 0;
            break;
        }
        target = malloc(strlen(dest) + strlen(archive_entry_pathname(entry)) + 2);
        sprintf(target, "%s/%s", dest, archive_entry_pathname(entry));
        archive_entry_set_pathname(entry, target);
        free(target);
        ok = archive_write_header(out, entry) == ARCHIVE_OK
            && (archive_entry_size(entry) == 0 || copy_data(in, out))
            && archive_write_finish_entry(out) == ARCHIVE_OK;
        if (ok && cb)
            cb(INC_PROG_METER, 1, archive_entry_pathname(entry));
    }
    archive_write_free(out);
    archive_read_free(in);
    if (ok && deleteSrc)
        unlink(src);
done:
    free(src);
    free(dest);
    return ok;
}

int Comp_UnpackFiles_Legacy(const char *strSrcFile, const char *strDestPath, int bDeleteSrcFile, progress_cb cb)
{
    return unpack(strSrcFile, strDestPath, bDeleteSrcFile, cb);
}

int PDSHandler_Unpack(const char *strSrcFile, const char *strDestPath, int bDeleteSrcFile, progress_cb cb)
{
    return unpack(strSrcFile, strDestPath, bDeleteSrcFile, cb);
}
