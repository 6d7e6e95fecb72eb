/*
 * Shared by the stand-ins for fsOptimize8.dll and fsOptimize9.dll (fsOptimize8.c, fsOptimize9.c):
 * the entry points that both versions export with the same signature (frmFmtCvt.cs imports them
 * with a _v8 / _v9 suffix). The recording file format is the one of fsfile.h.
 */
#ifndef FSOPTIMIZE_H
#define FSOPTIMIZE_H

#include "fsfile.h"

static FsJob g_mp4Job, g_videoJob;
static int32_t g_area[4];   /* SetVideoAreaInMp4: width, height, top, left (0 = whole) */

/* 1 with the teacher video's size when the recording has one, 0 when not, -1 when unreadable. */
int GetVideoMinDim(const uint16_t *strFsPath, int32_t *nWidth, int32_t *nHeight)
{
    FsInfo info;
    if (fs_read_info_w(strFsPath, &info) != 0)
        return -1;
    if (info.videoSize <= 0 || info.videoWidth <= 0 || info.videoHeight <= 0)
        return 0;
    *nWidth = info.videoWidth;
    *nHeight = info.videoHeight;
    return 1;
}

/* The area of the screen that the next conversion keeps; the stand-in copies the media whole. */
void SetVideoAreaInMp4(int32_t nWidth, int32_t nHeight, int32_t nTop, int32_t nLeft)
{
    g_area[0] = nWidth;
    g_area[1] = nHeight;
    g_area[2] = nTop;
    g_area[3] = nLeft;
}

/* Starts writing the media of strFileName as <strDstFolder>/media.mp4; nonzero when started. */
static int start_fs2mp4(const uint16_t *strFileName, const uint16_t *strDstFolder, int32_t *nWidth, int32_t *nHeight)
{
    FsInfo info;
    char *src = fs_path(strFileName), *dir = fs_path(strDstFolder), *dst;
    if (fs_read_info(src, &info) != 0 || dir == NULL || FS_HEADER_SIZE + (long)info.mediaSize > info.fileSize)
    {
        free(src);
        free(dir);
        return 0;
    }
    dst = fs_join(dir, "media.mp4");
    free(dir);
    *nWidth = info.width;
    *nHeight = info.height;
    return fs_job_start(&g_mp4Job, fs_copy_work, src, dst, FS_HEADER_SIZE, info.mediaSize, info.length);
}

int getFs2mp4Status(void) { return fs_job_status(&g_mp4Job); }

int stopFs2mp4(void)
{
    fs_job_join(&g_mp4Job);
    return 1;
}

/* Starts writing the teacher video of strFileName as <strDstFolder>/vid.mp4; 1 when started. */
int fsVideo2mp4(const uint16_t *strFileName, const uint16_t *strDstFolder, const uint16_t *strExecPath, int32_t *nPro)
{
    FsInfo info;
    char *src = fs_path(strFileName), *dir = fs_path(strDstFolder), *dst;
    if (fs_read_info(src, &info) != 0 || dir == NULL || info.videoSize <= 0
        || info.extraOffset > info.fileSize)
    {
        free(src);
        free(dir);
        return 0;
    }
    dst = fs_join(dir, "vid.mp4");
    free(dir);
    return fs_job_start(&g_videoJob, fs_copy_work, src, dst, FS_HEADER_SIZE + (long)info.mediaSize, info.videoSize, info.length);
}

int getFsVideo2mp4Status(void) { return fs_job_status(&g_videoJob); }

int stopFsVideo2mp4(void)
{
    fs_job_join(&g_videoJob);
    return 1;
}

#endif
