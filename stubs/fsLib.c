/*
 * Stand-in for fsLib.dll, the maker's recording reader as NoteEditEngine uses it
 * (NoteEditApi.fsVideoExists2 in 003_NoteEditEngine/src/CEditDefine.cs, called by CNoteTeacher
 * for the teacher video's size). Built into libfsLib.so and mapped by <dllmap> in
 * NoteEditEngine.dll.config. It reads the stand-in recording format of fsfile.h.
 */
#include "fsfile.h"

/* 1 with the teacher video's size when the recording has one at nPos, 0 when not,
   -1 when the file is unreadable. */
int fsVideoExists2(const uint16_t *filename, int32_t nPos, int32_t *nWidth, int32_t *nHeight)
{
    FsInfo info;
    if (fs_read_info_w(filename, &info) != 0)
        return -1;
    if (info.videoSize <= 0 || info.videoWidth <= 0 || nPos < 0 || nPos > info.length)
        return 0;
    *nWidth = info.videoWidth;
    *nHeight = info.videoHeight;
    return 1;
}
