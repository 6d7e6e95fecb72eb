/*
 * Holds the engine's numeric limits, the native entry points it calls in ChromaKey.dll and
 * fsLib.dll, and the struct passed to the chroma key routine.
 */
using System;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    #region Constant
    public static class NoteEditConst
    {
        public const int TEMP_NOTE_MINDURATION      = 128;
        public const int TEMP_NOTE_MAXDURATION      = 9999936;                  // #MAGIC_NUMBER - 시간을 정수로 곱해야 해서 int_max로는 못드림.
        public const int EDIT_SLIDE_MIN_PADDING     = 20;

        public const int FS_MAX_WIDTH               = 4096;
        public const int FS_MAX_HEIGHT              = 2560;

        public const int DEFAULT_SLIDE_MAX_WIDTH       = 1366;
        public const int DEFAULT_SLIDE_MAX_HEIGHT      = 800;

        public const int ARROW_KEY_DISTANCE         = 10;
    }

    // for hub
    public static class NoteEditApi
    {
        /// <summary>
        /// The native side receives only a pointer for the array, so nChromaKeyCount must carry the
        /// number of entries in nChromaKey; the buffers are raw IntPtr memory that the caller
        /// allocates and frees.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ChromaKey.dll", EntryPoint = "ChromaKey")]
        public static extern void ChromaKey(
            IntPtr pSrcBuff,
            int nSrcWidth, int nSrcHeight, int nSrcStride, int nSrcColorBits, IntPtr pDstBuff,
            ChromaKeyInfo[] nChromaKey, int nChromaKeyCount, int nColorSpaceType,
            IntPtr pTempResultBuff);

        /// <summary>
        /// CharSet.Unicode marshals filename as a UTF-16 string, and the width and height go by
        /// pointer so the native call can write them back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("fsLib.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int fsVideoExists2(string filename, int nPos, ref int nWidth, ref int nHeight);

        /// <summary>
        /// A C# struct has sequential layout by default, so these three ints must stay in the order
        /// the native routine reads them.
        /// </summary>
        public struct ChromaKeyInfo
        {
            public int   nChromaKey;
            public int   nTolerance;
            public int   nHueTolerance;
        }
    }

    #endregion
}
