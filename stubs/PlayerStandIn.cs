// Stands in for PLAYERLib's COM player control (ocxPlayerClass), which cannot be created where it
// is not registered (under Mono there is no COM at all). It knows a file's video size and length,
// from ffprobe of Debian ffmpeg, and draws a plain frame of that size where the player draws a
// frame or a video. It decodes and plays nothing and has no cursor track; what DalvoTro does not
// call throws.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using PLAYERLib;

namespace DalvoTro
{
    public class PlayerStandIn : IocxPlayer
    {
        private int m_nWidth;
        private int m_nHeight;
        private int m_nDuration;

        /// <summary>
        /// Size and length of the file's first video stream; 0 when ffprobe finds none. The path may
        /// be written with Windows' backslashes, as the project's paths are.
        /// </summary>
        public void SetFile(string szFilename)
        {
            m_nWidth = m_nHeight = m_nDuration = 0;
            ProcessStartInfo psi = new ProcessStartInfo("ffprobe", "-v quiet -select_streams v:0 -show_entries stream=width,height:format=duration -of default=nw=1 \"" + szFilename.Replace('\\', '/') + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            using (Process proc = Process.Start(psi))
            {
                foreach (string strLine in proc.StandardOutput.ReadToEnd().Split('\n'))
                {
                    string[] arrPair = strLine.Trim().Split('=');
                    double dValue;
                    if (arrPair.Length != 2 || !double.TryParse(arrPair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                        continue;
                    if (arrPair[0] == "width") m_nWidth = (int)dValue;
                    else if (arrPair[0] == "height") m_nHeight = (int)dValue;
                    else if (arrPair[0] == "duration") m_nDuration = (int)(dValue * 1000);
                }
                proc.WaitForExit();
            }
        }

        public int VideoExist() { return m_nWidth > 0 && m_nHeight > 0 ? 1 : 0; }
        public int GetDuration() { return m_nDuration; }
        public void GetCurVideoSize(out int pnWidth, out int pnHeight) { pnWidth = m_nWidth; pnHeight = m_nHeight; }

        public void DrawCurFrame(IntPtr hdc) { DrawPlainFrame(hdc); }
        public void DrawCurVideo(IntPtr hdc) { DrawPlainFrame(hdc); }
        public void DrawCurFsForThemeEdit(IntPtr hdc) { DrawPlainFrame(hdc); }
        public void DrawCurCursor(IntPtr hdc) { }

        private void DrawPlainFrame(IntPtr hdc)
        {
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                g.FillRectangle(Brushes.DimGray, 0, 0, m_nWidth, m_nHeight);
                g.DrawRectangle(Pens.Silver, 0, 0, m_nWidth - 1, m_nHeight - 1);
            }
        }

        public void Stop() { throw new NotSupportedException(); }
        public string GetVersion() { throw new NotSupportedException(); }
        public void InitPlayer() { throw new NotSupportedException(); }
        public void ResizeTo(int nWidth, int nHeight) { throw new NotSupportedException(); }
        public void EnableStatus() { throw new NotSupportedException(); }
        public void DisableStatus() { throw new NotSupportedException(); }
        public void SetStatus(string szMessage) { throw new NotSupportedException(); }
        public void EnterFullScreen() { throw new NotSupportedException(); }
        public void LeaveFullScreen() { throw new NotSupportedException(); }
        public void EnableLoadingStatus(int bEnable) { throw new NotSupportedException(); }
        public void LoadCursorFile(string szURI) { throw new NotSupportedException(); }
        public void Play() { throw new NotSupportedException(); }
        public void SetPos(int lTimestamp) { throw new NotSupportedException(); }
        public int GetPos() { throw new NotSupportedException(); }
        public void Pause() { throw new NotSupportedException(); }
        public void Resume() { throw new NotSupportedException(); }
        public void SetVideoWindowOffset(int nOffsetX, int nOffsetY, int nSizeX, int nSizeY) { throw new NotSupportedException(); }
        public int GotoNextFrame() { throw new NotSupportedException(); }
        public int GotoPrevFrame() { throw new NotSupportedException(); }
        public void SetPlayList(string bstrSrcFiles, int srcFileNum, ref byte pAudioSeg, int audioSegNum, ref byte pFrameSeg, int frameSegNum) { throw new NotSupportedException(); }
        public void RefreshPlayList() { throw new NotSupportedException(); }
        public void SetVideoRatioAndPosition(int nRatio, int nPosition) { throw new NotSupportedException(); }
        public void SetAutoVideoWindow(int bEnable) { throw new NotSupportedException(); }
        public void SetLanguage(string szLanguage) { throw new NotSupportedException(); }
        public void SetBGMFile(string szBGMFilename, int nVolume, int nBitrate, int bRepeat) { throw new NotSupportedException(); }
        public void GetFsPosition(int nFsPos, out int pnX, out int pnY, out int pnWidth, out int pnHeight) { throw new NotSupportedException(); }
        public void GetFsSrcPosition(int nFsPos, out int pnX, out int pnY, out int pnWidth, out int pnHeight, out int pnSrcWidth, out int pnSrcHeight) { throw new NotSupportedException(); }
        public void SetNoteBuffer(string szBuffer) { throw new NotSupportedException(); }
        public void SetZoomBuffer(string szBuffer) { throw new NotSupportedException(); }
        public void SetAudioNoiseSuppressionLevel(int nLevel) { throw new NotSupportedException(); }
        public void DrawCurCursorEvent(IntPtr hdc) { throw new NotSupportedException(); }
        public void DrawCurSrcVideo(IntPtr hdc) { throw new NotSupportedException(); }
        public void GetPreviewPosition(out int pnX, out int pnY, out int pnWidth, out int pnHeight) { throw new NotSupportedException(); }
    }
}
