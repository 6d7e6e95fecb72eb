/*
 * Stand-in for FmtConvert.dll, the maker's library that reads, repairs and upgrades its older
 * recording and project formats (imported in 005_fsFmtCvt/src/frmFmtCvt.cs and by the PowerCam
 * FsApi class). Built into libFmtConvert.so and mapped by <dllmap> in fsFmtCvt.dll.config.
 * It reads the stand-in recording format of fsfile.h:
 * - header queries (length, size, format version) answer from the header, -1 when unreadable;
 * - upgrades and conversions write a copy of the media where the code expects the result, the
 *   polled ones on a thread of their own reporting their position until done (-1) or failed (-2);
 * - verification fails a damaged file, repair writes the whole parts of it anew;
 * - GetExtendDataFromProjectEx writes out the extended-data entries (project.fsp, cursor, photo,
 *   index, background music, images) to the paths given;
 * - EncryptFsFile has no cipher to apply: the file stays as it is.
 */
#include "fsfile.h"

static FsJob g_fixJob8, g_fixJob9, g_fscJob, g_wavJob;

/* ---- header queries ---- */

int GetFsLength(const uint16_t *strFileName)
{
    FsInfo info;
    return fs_read_info_w(strFileName, &info) == 0 ? info.length : -1;
}

int GetFileHeaderDim(const uint16_t *strFileName, int32_t *nWidth, int32_t *nHeight)
{
    FsInfo info;
    if (fs_read_info_w(strFileName, &info) != 0)
        return -1;
    *nWidth = info.width;
    *nHeight = info.height;
    return 1;
}

int GetP5FileHeaderDim(const uint16_t *strFileName, int32_t *nWidth, int32_t *nHeight)
{
    return GetFileHeaderDim(strFileName, nWidth, nHeight);
}

int GetFileFormatVersion(const uint16_t *strFileName)
{
    FsInfo info;
    return fs_read_info_w(strFileName, &info) == 0 ? info.version : -1;
}

int EncryptFsFile(const uint16_t *strFileName)
{
    char *p = fs_path(strFileName);
    int r = p != NULL && access(p, R_OK | W_OK) == 0;
    free(p);
    return r;
}

/* ---- upgrades of versions 5 to 7: the media written as one file, at once ---- */

static int upgrade(const uint16_t *strSrc, const uint16_t *strDst)
{
    FsInfo info;
    char *src = fs_path(strSrc), *dst = fs_path(strDst);
    FILE *in;
    int r = 0;
    if (fs_read_info(src, &info) == 0 && dst != NULL && FS_HEADER_SIZE + (long)info.mediaSize <= info.fileSize
        && (in = fopen(src, "rb")) != NULL)
    {
        r = fs_copy_part(in, FS_HEADER_SIZE, info.mediaSize, dst, NULL, NULL) == 0;
        fclose(in);
    }
    free(src);
    free(dst);
    return r;
}

int E7Upgrade(const uint16_t *strFileNameE7, const uint16_t *strFileNameUpgrade) { return upgrade(strFileNameE7, strFileNameUpgrade); }
int P6Upgrade(const uint16_t *strFileNameP6, const uint16_t *strFileNameUpgrade) { return upgrade(strFileNameP6, strFileNameUpgrade); }
int P5Upgrade(const uint16_t *strFileNameP5, const uint16_t *strFileNameUpgrade) { return upgrade(strFileNameP5, strFileNameUpgrade); }

/* ---- extended data ---- */

typedef struct
{
    const char *paths[5];   /* project.fsp, icons/cursor.gif, photo.gif, inteIndex.txt, BGM.fsa */
    const char *imageFolder;
    int failed;
} ExtendTargets;

static int extract_entry(FILE *f, const char *name, long dataOffset, int32_t dataSize, void *ctx)
{
    static const char *names[5] = { "project.fsp", "icons/cursor.gif", "photo.gif", "inteIndex.txt", "BGM.fsa" };
    ExtendTargets *t = ctx;
    char *dst = NULL;
    int i;
    for (i = 0; i < 5; i++)
        if (strcmp(name, names[i]) == 0 && t->paths[i] != NULL)
            dst = strdup(t->paths[i]);
    if (strncmp(name, "images/", 7) == 0 && name[7] != 0 && strchr(name + 7, '/') == NULL
        && strcmp(name + 7, "..") != 0 && t->imageFolder != NULL)
    {
        mkdir(t->imageFolder, 0777);
        dst = fs_join(t->imageFolder, name + 7);
    }
    if (dst != NULL)
    {
        if (fs_copy_part(f, dataOffset, dataSize, dst, NULL, NULL) != 0)
            t->failed = 1;
        free(dst);
    }
    return 0;
}

int GetExtendDataFromProjectEx(const uint16_t *projectFileName, const uint16_t *fspFileName, const uint16_t *csrPicFileName,
                               const uint16_t *photoFileName, const uint16_t *inteIndexFileName, const uint16_t *BGMFileName,
                               const uint16_t *ImageFolder)
{
    const uint16_t *w[5] = { fspFileName, csrPicFileName, photoFileName, inteIndexFileName, BGMFileName };
    char *src = fs_path(projectFileName);
    ExtendTargets t;
    FsInfo info;
    FILE *f = src != NULL ? fopen(src, "rb") : NULL;
    int i, r = -1;

    for (i = 0; i < 5; i++)
        t.paths[i] = fs_path(w[i]);
    t.imageFolder = fs_path(ImageFolder);
    t.failed = 0;
    if (f != NULL)
    {
        if (fs_read_info_f(f, &info) == 0 && info.whole && fs_walk_entries(f, &info, extract_entry, &t) == 0 && !t.failed)
            r = 0;
        fclose(f);
    }
    for (i = 0; i < 5; i++)
        free((char *)t.paths[i]);
    free((char *)t.imageFolder);
    free(src);
    return r;
}

/* ---- verification and repair ---- */

static int verify(const uint16_t *fileName, int minMajor, int maxMajor)
{
    FsInfo info;
    return fs_read_info_w(fileName, &info) == 0 && info.whole
        && info.version / 256 >= minMajor && info.version / 256 <= maxMajor;
}

int verifyWholeFsFile_6_to_8(const uint16_t *fileName) { return verify(fileName, 6, 8); }
int verifyWholeFsFile_9(const uint16_t *fileName) { return verify(fileName, 9, 9); }

typedef struct
{
    FILE *out;
    int32_t count;
} FixCopy;

static int copy_entry(FILE *f, const char *name, long dataOffset, int32_t dataSize, void *ctx)
{
    FixCopy *c = ctx;
    char buf[65536];
    long left = dataSize;
    int32_t nameSize = (int32_t)strlen(name);
    fs_write_i32(c->out, nameSize);
    fwrite(name, 1, nameSize, c->out);
    fs_write_i32(c->out, dataSize);
    fseek(f, dataOffset, SEEK_SET);
    while (left > 0)
    {
        size_t n = fread(buf, 1, left < (long)sizeof(buf) ? (size_t)left : sizeof(buf), f);
        if (n == 0)
            break;
        fwrite(buf, 1, n, c->out);
        left -= (long)n;
    }
    c->count++;
    return 0;
}

/* Work: write src anew to dst with its whole parts; a cut media shortens the length with it. */
static int fix_work(FsJob *job)
{
    FsInfo info, part;
    FixCopy c = { NULL, 0 };
    long media, videoEnd;
    int32_t length;
    FILE *in = fopen(job->src, "rb"), *out;
    char buf[65536];
    long left;

    if (in == NULL)
        return -1;
    if (fs_read_info_f(in, &info) != 0 || (out = fopen(job->dst, "wb")) == NULL)
    {
        fclose(in);
        return -1;
    }
    media = info.fileSize - FS_HEADER_SIZE;
    if (media > info.mediaSize)
        media = info.mediaSize;
    if (media < 0)
        media = 0;
    length = info.mediaSize > 0 ? (int32_t)((int64_t)info.length * media / info.mediaSize) : info.length;
    videoEnd = FS_HEADER_SIZE + (long)info.mediaSize + info.videoSize;
    part = info;
    if (videoEnd > info.fileSize)
    {
        part.videoWidth = part.videoHeight = part.videoSize = 0;
        part.extraCount = 0;
    }

    fwrite("FSSB", 1, 4, out);
    fs_write_i32(out, info.version);
    fs_write_i32(out, info.width);
    fs_write_i32(out, info.height);
    fs_write_i32(out, length);
    fs_write_i32(out, part.videoWidth);
    fs_write_i32(out, part.videoHeight);
    fs_write_i32(out, (int32_t)media);
    fs_write_i32(out, part.videoSize);
    fs_write_i32(out, 0);   /* entry count, written once known */

    fseek(in, FS_HEADER_SIZE, SEEK_SET);
    left = media + part.videoSize;
    job->size = left;
    while (left > 0 && !job->stop)
    {
        size_t n = fread(buf, 1, left < (long)sizeof(buf) ? (size_t)left : sizeof(buf), in);
        if (n == 0 || fwrite(buf, 1, n, out) != n)
            break;
        left -= (long)n;
        job->done = job->size - left;
    }
    if (part.extraCount > 0 && left == 0)
    {
        c.out = out;
        fs_walk_entries(in, &info, copy_entry, &c);   /* stops at the first broken entry */
        fseek(out, 36, SEEK_SET);
        fs_write_i32(out, c.count);
    }
    fclose(in);
    if (fclose(out) != 0 || left > 0)
    {
        remove(job->dst);
        return -1;
    }
    return 0;
}

static int try_fix(FsJob *job, const uint16_t *strSrc, const uint16_t *strDst)
{
    char *src = fs_path(strSrc), *dst = fs_path(strDst);
    if (src == NULL || dst == NULL)
    {
        free(src);
        free(dst);
        return 0;
    }
    return fs_job_start(job, fix_work, src, dst, 0, 0, 0);
}

/* 1 once the repair has ended (or none runs), 0 while it runs. */
static int is_fix_finish(FsJob *job) { return !job->started || job->finished; }

int TryFix_7_to_8(const uint16_t *strSrc, const uint16_t *strDst) { return try_fix(&g_fixJob8, strSrc, strDst); }
int IsTryFixFinish_7_to_8(void) { return is_fix_finish(&g_fixJob8); }
void CloseTryFixThread_7_to_8(void) { fs_job_join(&g_fixJob8); }

int TryFix_9(const uint16_t *strSrc, const uint16_t *strDst) { return try_fix(&g_fixJob9, strSrc, strDst); }
int IsTryFixFinish_9(void) { return is_fix_finish(&g_fixJob9); }
void CloseTryFixThread_9(void) { fs_job_join(&g_fixJob9); }

/* ---- polled conversions ---- */

/* fs to fsc: the recording copied whole. */
int fs2fsc(const uint16_t *strSrc, const uint16_t *strDst)
{
    FsInfo info;
    char *src = fs_path(strSrc), *dst = fs_path(strDst);
    if (fs_read_info(src, &info) != 0 || dst == NULL)
    {
        free(src);
        free(dst);
        return 0;
    }
    return fs_job_start(&g_fscJob, fs_copy_work, src, dst, 0, info.fileSize, info.length);
}

int Getfs2fscStatus(void) { return fs_job_status(&g_fscJob); }
int stopfs2fsc(void) { fs_job_join(&g_fscJob); return 1; }

/* Background music: the media of the .fsa written out as the .wav. */
int fsa2wav(const uint16_t *strSrc, const uint16_t *strDst, int32_t nFsaBitrate)
{
    FsInfo info;
    char *src = fs_path(strSrc), *dst = fs_path(strDst);
    if (fs_read_info(src, &info) != 0 || dst == NULL || FS_HEADER_SIZE + (long)info.mediaSize > info.fileSize)
    {
        free(src);
        free(dst);
        return 0;
    }
    return fs_job_start(&g_wavJob, fs_copy_work, src, dst, FS_HEADER_SIZE, info.mediaSize, info.length);
}

int Getfsa2wavStatus(void) { return fs_job_status(&g_wavJob); }
int stopfsa2wav(void) { fs_job_join(&g_wavJob); return 1; }
