using System;

namespace PowerCam
{
    public static class FsTime
    {
        /// <summary>
        /// A recording position in milliseconds as text: "m:ss" down to strUnit "sec", or
        /// "m:ss.f" (tenths) for "ms". bShowHour always shows the hours ("h:mm:ss"); otherwise
        /// they appear only from one hour on. bRoundUp counts a started second (or tenth) as
        /// full. For example 123456 gives "2:03" ("sec") and "2:03.4" ("ms").
        /// </summary>
        public static string GetString(int nTimeMs, string strUnit, bool bShowHour, bool bRoundUp)
        {
            int nStep = strUnit == "ms" ? 100 : 1000;
            long nSteps = bRoundUp ? ((long)nTimeMs + nStep - 1) / nStep : nTimeMs / nStep;
            long nSec = nSteps * nStep / 1000;
            string str = (bShowHour || nSec >= 3600)
                ? string.Format("{0}:{1:00}:{2:00}", nSec / 3600, nSec / 60 % 60, nSec % 60)
                : string.Format("{0}:{1:00}", nSec / 60, nSec % 60);
            if (nStep == 100)
                str += "." + (nSteps % 10).ToString();
            return str;
        }
    }
}
