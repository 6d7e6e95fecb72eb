using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace PowerCam
{
    /// <summary>
    /// Converts an audio file (the upgrade's BGM.wav to BGM.mp3) with the ffmpeg program, which
    /// is looked up on the PATH. The output format follows the extension of the destination.
    /// </summary>
    public class CFFmpegAudioDecoder
    {
        private Process m_Process;
        private double m_dDuration;
        private double m_dDone;

        public void Start(string strSrc, string strDst)
        {
            m_dDuration = 0;
            m_dDone = 0;
            // ffmpeg, another program, gets the paths with the OS's separator.
            strSrc = strSrc.Replace('\\', Path.DirectorySeparatorChar);
            strDst = strDst.Replace('\\', Path.DirectorySeparatorChar);
            ProcessStartInfo psi = new ProcessStartInfo("ffmpeg", "-nostdin -y -i \"" + strSrc + "\" \"" + strDst + "\"");
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardError = true;
            m_Process = new Process();
            m_Process.StartInfo = psi;
            // ffmpeg reports the input's "Duration: hh:mm:ss.xx" first, then "time=hh:mm:ss.xx"
            // as it goes.
            m_Process.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data == null)
                    return;
                Match m = Regex.Match(e.Data, @"Duration: (\d+):(\d+):(\d+(\.\d+)?)");
                if (m.Success)
                    m_dDuration = ToSeconds(m);
                m = Regex.Match(e.Data, @"time=(\d+):(\d+):(\d+(\.\d+)?)");
                if (m.Success)
                    m_dDone = ToSeconds(m);
            };
            try
            {
                m_Process.Start();
                m_Process.BeginErrorReadLine();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                m_Process = null;   // no ffmpeg
            }
        }

        /// <summary>
        /// Percent done: 100 when ffmpeg has ended well, -1 when it failed or could not start.
        /// </summary>
        public int GetProgress()
        {
            if (m_Process == null)
                return -1;
            if (m_Process.HasExited)
            {
                m_Process.WaitForExit();
                return m_Process.ExitCode == 0 ? 100 : -1;
            }
            if (m_dDuration <= 0)
                return 0;
            return Math.Min(99, (int)(m_dDone * 100 / m_dDuration));
        }

        private static double ToSeconds(Match m)
        {
            return int.Parse(m.Groups[1].Value) * 3600 + int.Parse(m.Groups[2].Value) * 60
                + double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
        }
    }
}
