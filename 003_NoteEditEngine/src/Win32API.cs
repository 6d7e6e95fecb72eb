using System;
using System.Runtime.InteropServices;

namespace NoteEditEngine
{
    /// <summary>
    /// Win32API函数调用封装
    /// </summary>
    /// 
    class Win32API
    {
        /// <summary>
        /// Virtual-key codes for Shift, Ctrl and Alt, as passed to GetKeyState. GetKeyState returns
        /// a negative value while the key is down, since the high bit is set; the low bit holds the
        /// toggle state.
        /// </summary>
        public const int VK_SHIFT = 0x10;
        public const int VK_CONTROL = 0x11;
        public const int VK_MENU = 0x12;
        /// <summary>
        /// The same three key codes as an enum; callers cast them to int for GetKeyState.
        /// </summary>
        public enum VIRTUAL_KEY { VK_SHIFT = Win32API.VK_SHIFT, VK_CONTROL = Win32API.VK_CONTROL, VK_MENU = Win32API.VK_MENU }
        /// <summary>
        /// Window message codes for the left mouse button going down and up.
        /// </summary>
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;


        #region Gdi32.dll

       /// <summary>
       /// lpPoint receives the viewport origin as it was before the offset, so it can be restored
       /// afterwards. Keep the handle SelectObject returns and select it back before DeleteObject,
       /// since an object still selected into a DC is not deleted. Each GetDC needs a ReleaseDC
       /// with the same window.
       /// </summary>
       [DllImport("gdi32.dll")]
       internal static extern bool OffsetViewportOrgEx(System.IntPtr hdc,int nXOffset,int nYOffset,out POINT lpPoint); 

        /// <summary>
        /// 决定用哪一种方式处理三元光栅操作顺序
        /// </summary>
        [DllImport("gdi32.dll",EntryPoint="BitBlt")]
        public static extern int BitBlt(
            System.IntPtr hdcDest,//目标设备的句柄 //内存DC的HBDC
            int nXDest,           // 目标对象的左上角的X坐标
            int nYDest,           // 目标对象的左上角的Y坐标
            int nWidth,           // 目标对象的矩形宽度
            int nHeight,          // 目标对象的矩形高度
            System.IntPtr hdcSrc, // 源设备的句柄
            int nXSrc,            // 源对象的左上角的X坐标
            int nYSrc,            // 源对象的左上角的Y坐标
            uint dwRop           // 光栅的操作值
       );

        /// <summary>
        /// 用指定的对象替换设备上下文中的当前对象
        /// </summary>
        /// <param name="hdc">设备环境句柄</param>
        /// <param name="hgdiobj">替换对象句柄</param>
        /// <returns>正在被替换的对象句柄。若出现错误,返回NULL</returns>
        [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true, SetLastError = true)]
        public static extern IntPtr SelectObject(
            IntPtr hdc,
            IntPtr hgdiobj
            );

        /// <summary>
        /// 删除句柄，释放内存
        /// </summary>
        [DllImport("gdi32.dll",EntryPoint="DeleteObject")]
        public static extern bool DeleteObject(System.IntPtr hObject);
        #endregion

        #region User32.dll

        /// <summary>
        /// 设置截获指向后续鼠标事件的一个窗口。一旦一个窗口截获了鼠标，所有鼠标输入都针对该窗口，直至鼠标按钮被释放为止
        /// </summary>
        /// <param name="hWnd">窗口句柄。应要求接收后续鼠标事件的窗口句柄</param>
        /// <returns> 上次可接受鼠标事件的窗口句柄</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr SetCapture(System.IntPtr hWnd);

        /// <summary>
        /// 获得某一特定的虚键状态
        /// </summary>
        /// <param name="keyCode">虚拟健代码</param>
        /// <returns>如果某键被按下，说谎话的低字节为0XFF，若键是组合键之一，则带有0XFF的高字节清零</returns>
        [DllImport("user32.dll")]
        public static extern short GetKeyState(int keyCode);

        /// <summary>
        /// 获得某一客户区域的显示 DC
        /// </summary>
        /// <param name="hwnd">窗口句柄</param> 
        /// <returns>若成功返回创建设备场景的句柄，否则返回NULL</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(
            IntPtr hwnd
            );

        /// <summary>
        /// 把窗口中的DC释回给系统
        /// </summary>
        /// <param name="hWnd">窗口的句柄</param>
        /// <param name="hDC">DC的句柄</param>
        [DllImport("user32.dll")]
        public static extern bool ReleaseDC(
            IntPtr hWnd,
            IntPtr hDC
            );

        #endregion User32.dll

        #region GDI32.dll

        /// <summary>
        /// 获得一个像素的 RGB 值
        /// </summary>
        /// <param name="hdc">设备上下文的句柄</param>
        /// <param name="nXPos">预取样点的逻辑横坐标</param>
        /// <param name="nYPos">预取样点的逻辑纵坐标</param>
        /// <returns> 如果函数执行成功，返回32bit的RGB颜色值；否则返回-1</returns>
        [DllImport("gdi32.dll")]
        public static extern uint GetPixel(
            IntPtr hdc,
            int nXPos,
            int nYPos
            );

        #endregion GDI32.DLL

        /// <summary>
        /// Sequential layout keeps X before Y as two 32-bit ints, matching the native POINT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;
        }
    }
}
