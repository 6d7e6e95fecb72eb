/*
 * Declares P/Invoke entry points into user32 (GetWindowLong, SetWindowLong) and dwmapi
 * (DwmSetWindowAttribute), letting callers read and change a window's long values and set DWM
 * attributes on it.
 */
using System;
using System.Runtime.InteropServices;

namespace PowerCam
{
    public static class WinApi
    {
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        public static extern int DwmSetWindowAttribute(IntPtr hWnd, int dwAttribute, ref int pvAttribute, int cbAttribute);
    }
}
