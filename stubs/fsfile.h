/*
 * Shared by the stand-ins for the maker's recording libraries (fsLib.c, FmtConvert.c,
 * fsOptimize8.c, fsOptimize9.c). Those libraries read and convert the maker's recording formats
 * (.fs, .ecm, .fsa), which no served package reads. The stand-ins instead read the small file
 * format defined here, which a test or a user can write:
 *
 *   offset  size  (all numbers 32-bit little-endian)
 *        0     4  magic "FSSB"
 *        4     4  format version, major * 256 + minor (0x0900 = 9.0)
 *        8     4  screen width
 *       12     4  screen height
 *       16     4  length, in the code's time units (the denominator of its progress bars)
 *       20     4  teacher video width  (0 = no teacher video)
 *       24     4  teacher video height
 *       28     4  media size M in bytes
 *       32     4  teacher video size V in bytes
 *       36     4  number N of extended-data entries
 *       40     M  media: written out as the converted media (media.mp4, media.ecm, BGM.wav)
 *     40+M     V  teacher video: written out as vid.mp4
 *   40+M+V        N entries, each: name size, name (UTF-8), data size, data. Names are
 *                 project.fsp, icons/cursor.gif, photo.gif, inteIndex.txt, BGM.fsa and images/<file>.
 *
 * A file shorter than its header says is damaged: it fails verification, and repair keeps the
 * whole parts (media cut to what is there, length cut in proportion).
 * Paths come from .NET as UTF-16 with Windows separators; they are turned into UTF-8 with '/'.
 */
#ifndef FSFILE_H
#define FSFILE_H

#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define FS_HEADER_SIZE 40

typedef struct
{
    int32_t version, width, height, length;
    int32_t videoWidth, videoHeight;
    int32_t mediaSize, videoSize, extraCount;
    long fileSize;
    long extraOffset;    /* where the entries start */
    int whole;           /* every part the header names is in the file */
} FsInfo;

/* UTF-16 path from .NET to a UTF-8 path with '/' separators; NULL-safe, caller frees. */
static inline char *fs_path(const uint16_t *w)
{
    size_t n = 0, i, o = 0;
    char *s;
    if (w == NULL)
        return NULL;
    while (w[n])
        n++;
    s = malloc(n * 3 + 1);
    if (s == NULL)
        return NULL;
    for (i = 0; i < n; i++)
    {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (w[i + 1] - 0xDC00);
            i++;
        }
        if (c == '\\')
            c = '/';
        if (c < 0x80)
            s[o++] = (char)c;
        else if (c < 0x800)
        {
            s[o++] = (char)(0xC0 | (c >> 6));
            s[o++] = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            s[o++] = (char)(0xE0 | (c >> 12));
            s[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            s[o++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            s[o++] = (char)(0xF0 | (c >> 18));
            s[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            s[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            s[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    s[o] = 0;
    return s;
}

static inline char *fs_join(const char *dir, const char *name)
{
    size_t n = strlen(dir);
    char *s = malloc(n + strlen(name) + 2);
    if (s != NULL)
        sprintf(s, "%s%s%s", dir, (n > 0 && dir[n - 1] == '/') ? "" : "/", name);
    return s;
}

static inline int fs_read_i32(FILE *f, int32_t *v)
{
    uint8_t b[4];
    if (fread(b, 1, 4, f) != 4)
        return -1;
    *v = (int32_t)((uint32_t)b[0] | ((uint32_t)b[1] << 8) | ((uint32_t)b[2] << 16) | ((uint32_t)b[3] << 24));
    return 0;
}

static inline void fs_write_i32(FILE *f, int32_t v)
{
    uint8_t b[4] = { (uint8_t)v, (uint8_t)(v >> 8), (uint8_t)(v >> 16), (uint8_t)(v >> 24) };
    fwrite(b, 1, 4, f);
}

/* Visits the entries; stops early when visit returns nonzero. Returns 0 when all are whole. */
typedef int (*fs_entry_fn)(FILE *f, const char *name, long dataOffset, int32_t dataSize, void *ctx);

static inline int fs_walk_entries(FILE *f, const FsInfo *info, fs_entry_fn visit, void *ctx)
{
    long pos = info->extraOffset;
    int32_t i;
    for (i = 0; i < info->extraCount; i++)
    {
        int32_t nameSize, dataSize;
        char name[512];
        if (fseek(f, pos, SEEK_SET) != 0 || fs_read_i32(f, &nameSize) != 0 || nameSize <= 0 || nameSize >= (int32_t)sizeof(name)
            || fread(name, 1, nameSize, f) != (size_t)nameSize || fs_read_i32(f, &dataSize) != 0 || dataSize < 0
            || pos + 8 + nameSize + (long)dataSize > info->fileSize)
            return -1;
        name[nameSize] = 0;
        pos += 8 + nameSize;
        if (visit != NULL && visit(f, name, pos, dataSize, ctx) != 0)
            return 0;
        pos += dataSize;
    }
    return 0;
}

/* Reads the header; 0 when the file is one of these files (whole or not), -1 when unreadable. */
static inline int fs_read_info_f(FILE *f, FsInfo *info)
{
    char magic[4];
    memset(info, 0, sizeof(*info));
    if (fseek(f, 0, SEEK_END) != 0)
        return -1;
    info->fileSize = ftell(f);
    if (fseek(f, 0, SEEK_SET) != 0 || fread(magic, 1, 4, f) != 4 || memcmp(magic, "FSSB", 4) != 0
        || fs_read_i32(f, &info->version) || fs_read_i32(f, &info->width) || fs_read_i32(f, &info->height)
        || fs_read_i32(f, &info->length) || fs_read_i32(f, &info->videoWidth) || fs_read_i32(f, &info->videoHeight)
        || fs_read_i32(f, &info->mediaSize) || fs_read_i32(f, &info->videoSize) || fs_read_i32(f, &info->extraCount)
        || info->mediaSize < 0 || info->videoSize < 0 || info->extraCount < 0 || info->length < 0)
        return -1;
    info->extraOffset = FS_HEADER_SIZE + (long)info->mediaSize + info->videoSize;
    info->whole = info->extraOffset <= info->fileSize && fs_walk_entries(f, info, NULL, NULL) == 0;
    return 0;
}

static inline int fs_read_info(const char *path, FsInfo *info)
{
    FILE *f;
    int r;
    if (path == NULL || (f = fopen(path, "rb")) == NULL)
        return -1;
    r = fs_read_info_f(f, info);
    fclose(f);
    return r;
}

static inline int fs_read_info_w(const uint16_t *wpath, FsInfo *info)
{
    char *p = fs_path(wpath);
    int r = fs_read_info(p, info);
    free(p);
    return r;
}

/* Copies size bytes at offset off of in to the new file dst; progress in 0..size through *done. */
static inline int fs_copy_part(FILE *in, long off, long size, const char *dst, volatile long *done, volatile int *stop)
{
    char buf[65536];
    long left = size;
    FILE *out;
    if (fseek(in, off, SEEK_SET) != 0 || (out = fopen(dst, "wb")) == NULL)
        return -1;
    while (left > 0 && !(stop && *stop))
    {
        size_t n = fread(buf, 1, left < (long)sizeof(buf) ? (size_t)left : sizeof(buf), in);
        if (n == 0 || fwrite(buf, 1, n, out) != n)
            break;
        left -= (long)n;
        if (done)
            *done = size - left;
    }
    if (fclose(out) != 0 || left > 0)
    {
        remove(dst);
        return -1;
    }
    return 0;
}

/*
 * A conversion running on a thread of its own, as the real libraries run them: the status call
 * gives the position reached in the file's length units, -1 when finished, -2 after an error.
 */
typedef struct FsJob
{
    pthread_t thread;
    int started;
    volatile int stop;
    volatile int finished;
    volatile int failed;
    volatile long done;
    long size;
    int32_t length;
    char *src, *dst;
    long off;
    int (*work)(struct FsJob *);
} FsJob;

static inline void *fs_job_main(void *arg)
{
    FsJob *job = arg;
    job->failed = job->work(job) != 0;
    job->finished = 1;
    return NULL;
}

static inline void fs_job_join(FsJob *job)
{
    if (job->started)
    {
        job->stop = 1;
        pthread_join(job->thread, NULL);
        job->started = 0;
    }
    free(job->src);
    free(job->dst);
    job->src = job->dst = NULL;
}

/* Starts work on src/dst (taken over); 1 when started, 0 when not. */
static inline int fs_job_start(FsJob *job, int (*work)(FsJob *), char *src, char *dst, long off, long size, int32_t length)
{
    fs_job_join(job);
    job->stop = 0;
    job->finished = 0;
    job->failed = 0;
    job->done = 0;
    job->work = work;
    job->src = src;
    job->dst = dst;
    job->off = off;
    job->size = size;
    job->length = length;
    if (pthread_create(&job->thread, NULL, fs_job_main, job) != 0)
        return 0;
    job->started = 1;
    return 1;
}

static inline int fs_job_status(FsJob *job)
{
    if (job->finished)
        return job->failed ? -2 : -1;
    if (!job->started)
        return -2;
    if (job->size <= 0)
        return 0;
    return (int)((int64_t)job->length * job->done / job->size);
}

/* Work: copy the part [off, off+size) of src to dst. */
static inline int fs_copy_work(FsJob *job)
{
    FILE *in = fopen(job->src, "rb");
    int r;
    if (in == NULL)
        return -1;
    r = fs_copy_part(in, job->off, job->size, job->dst, &job->done, &job->stop);
    fclose(in);
    return job->stop ? -1 : r;
}

#endif
