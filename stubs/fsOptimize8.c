/*
 * Stand-in for fsOptimize8.dll, the maker's converter of version-8 recordings to MP4 (imported
 * in 005_fsFmtCvt/src/frmFmtCvt.cs with the _v8 suffix). Built into libfsOptimize8.so and mapped
 * by <dllmap> in fsFmtCvt.dll.config. It reads the stand-in recording format of fsfile.h: the
 * conversions write a copy of the recording's media / teacher video where the code expects the
 * MP4 and report progress until done. The shared entry points are in fsoptimize.h.
 */
#include "fsoptimize.h"

int fs2mp4(const uint16_t *strFileName, const uint16_t *strProjFolder, const uint16_t *strDstFileName,
           const uint16_t *strExecPath, int32_t *nWidth, int32_t *nHeight, int32_t *nPro, int32_t nFreeTag,
           int32_t nRealCursor, int32_t nEndTime)
{
    return start_fs2mp4(strFileName, strDstFileName, nWidth, nHeight);
}
