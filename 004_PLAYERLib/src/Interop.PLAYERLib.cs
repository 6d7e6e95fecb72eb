#pragma warning disable CS1591

namespace PLAYERLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Dual interface imported from COM under this Guid. No InterfaceType is given, so the runtime
    /// treats it as dual and binds early calls by vtable slot. The order of the methods below must
    /// therefore match the native layout: inserting, removing or reordering one shifts every later
    /// call onto the wrong native method. The DispId values are used only by late-bound callers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("A06A38E0-77BB-4AB4-A1E8-ADC8146CC2BD")]
    [ComImport()]
    public interface IocxPlayer
    {
        
        /// <summary>
        /// BStr marshaling turns the managed string into a COM length-prefixed BSTR for the
        /// duration of the call. With [In], nothing is copied back. Each BStr string parameter
        /// below is handled the same way.
        /// </summary>
        [DispId(3)]
        void SetFile([In, MarshalAs(UnmanagedType.BStr)] string szFilename);
        
        [DispId(4)]
        void Stop();
        
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVersion();
        
        [DispId(10)]
        void InitPlayer();
        
        [DispId(11)]
        void ResizeTo([In] int nWidth, [In] int nHeight);
        
        [DispId(12)]
        void EnableStatus();
        
        [DispId(13)]
        void DisableStatus();
        
        [DispId(14)]
        void SetStatus([MarshalAs(UnmanagedType.BStr)] string szMessage);
        
        [DispId(15)]
        void EnterFullScreen();
        
        [DispId(16)]
        void LeaveFullScreen();
        
        /// <summary>
        /// bEnable is a plain 32-bit int, not a bool, so no boolean conversion happens here and the
        /// value reaches the native side unchanged. SetAutoVideoWindow and the bRepeat argument of
        /// SetBGMFile are declared the same way.
        /// </summary>
        [DispId(18)]
        void EnableLoadingStatus([In] int bEnable);
        
        [DispId(20)]
        void LoadCursorFile([In, MarshalAs(UnmanagedType.BStr)] string szURI);
        
        [DispId(22)]
        void Play();
        
        /// <summary>
        /// The position travels as a 32-bit signed int, so no value above 2,147,483,647 can be
        /// passed. GetPos and GetDuration return the same width.
        /// </summary>
        [DispId(23)]
        void SetPos([In] int lTimestamp);
        
        [DispId(24)]
        int GetPos();
        
        [DispId(25)]
        int GetDuration();
        
        [DispId(27)]
        void Pause();
        
        [DispId(28)]
        void Resume();
        
        [DispId(31)]
        int VideoExist();
        
        [DispId(32)]
        void SetVideoWindowOffset(int nOffsetX, int nOffsetY, int nSizeX, int nSizeY);
        
        /// <summary>
        /// The result comes back as a raw int; no meaning is attached to it in this code.
        /// GotoPrevFrame and VideoExist return theirs the same way.
        /// </summary>
        [DispId(33)]
        int GotoNextFrame();
        
        [DispId(34)]
        int GotoPrevFrame();
        
        /// <summary>
        /// pAudioSeg and pFrameSeg are ref byte, which passes the address of a single byte. Passing
        /// the first element of a byte array by ref hands the native side a pointer to the start of
        /// that array, pinned for the call. The counts travel as separate ints and are not checked
        /// against any array here.
        /// </summary>
        [DispId(45)]
        void SetPlayList([In, MarshalAs(UnmanagedType.BStr)] string bstrSrcFiles, int srcFileNum, ref byte pAudioSeg, int audioSegNum, ref byte pFrameSeg, int frameSegNum);
        
        [DispId(46)]
        void RefreshPlayList();
        
        [DispId(48)]
        void SetVideoRatioAndPosition(int nRatio, int nPosition);
        
        [DispId(49)]
        void SetAutoVideoWindow(int bEnable);
        
        [DispId(50)]
        void SetLanguage([In, MarshalAs(UnmanagedType.BStr)] string szLanguage);
        
        [DispId(51)]
        void SetBGMFile([In, MarshalAs(UnmanagedType.BStr)] string szBGMFilename, int nVolume, int nBitrate, int bRepeat);
        
        /// <summary>
        /// hdc is passed as a pointer-sized value with no conversion; the native side receives the
        /// handle exactly as given. Every Draw method below takes it the same way.
        /// </summary>
        [DispId(52)]
        void DrawCurFrame([In] System.IntPtr hdc);
        
        [DispId(53)]
        void DrawCurCursor([In] System.IntPtr hdc);
        
        [DispId(54)]
        void DrawCurVideo([In] System.IntPtr hdc);
        
        /// <summary>
        /// Each out int is passed as a pointer that the native side writes through, and the
        /// caller's variables hold those values once the call returns. GetFsSrcPosition,
        /// GetCurVideoSize and GetPreviewPosition return their values the same way.
        /// </summary>
        [DispId(55)]
        void GetFsPosition([In] int nFsPos, out int pnX, out int pnY, out int pnWidth, out int pnHeight);
        
        [DispId(56)]
        void GetFsSrcPosition([In] int nFsPos, out int pnX, out int pnY, out int pnWidth, out int pnHeight, out int pnSrcWidth, out int pnSrcHeight);
        
        [DispId(57)]
        void SetNoteBuffer([In, MarshalAs(UnmanagedType.BStr)] string szBuffer);
        
        [DispId(58)]
        void SetZoomBuffer([In, MarshalAs(UnmanagedType.BStr)] string szBuffer);
        
        [DispId(59)]
        void SetAudioNoiseSuppressionLevel([In] int nLevel);
        
        [DispId(60)]
        void DrawCurCursorEvent([In] System.IntPtr hdc);
        
        [DispId(63)]
        void GetCurVideoSize(out int pnWidth, out int pnHeight);
        
        [DispId(64)]
        void DrawCurSrcVideo([In] System.IntPtr hdc);
        
        [DispId(65)]
        void DrawCurFsForThemeEdit([In] System.IntPtr hdc);
        
        [DispId(66)]
        void GetPreviewPosition(out int pnX, out int pnY, out int pnWidth, out int pnHeight);

    }

    /// <summary>
    /// Dispatch-only source interface. The native control raises each event by calling
    /// IDispatch::Invoke with one of these DispIds, so the ids select the method and the
    /// declaration order does not. Each id must match the native one exactly, or the event never
    /// reaches its handler.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("AE96A679-7ED9-45BA-B4BF-851DCD0D20C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _IocxPlayerEvents
    {
        /// <summary>
        /// index arrives as a raw int, and nothing here maps it to a menu entry.
        /// </summary>
        [DispId(1)]
        void OnMenuClick([In] int index);
        
        [DispId(3)]
        void OnDownloadFinish([In, MarshalAs(UnmanagedType.BStr)] string dst);
        
        [DispId(4)]
        void OnSeekFinish();
        
        [DispId(5)]
        void OnLoadingFinish();
        
        [DispId(6)]
        void OnDataFinish();
        
        [DispId(8)]
        void OnCreateFinish();
        
        /// <summary>
        /// nPlayState arrives as a raw int; this code defines no names for its values.
        /// </summary>
        [DispId(9)]
        void OnPlayStateChange([In] int nPlayState);
        
        [DispId(10)]
        void OnLeaveFullScreen();
    }
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("PLAYERLib._IocxPlayerEvents\0\0")]
    [Guid("AB5BFF84-43FF-438C-85BD-8142E456DE97")]
    [ComImport()]
    public partial class ocxPlayerClass : IocxPlayer, ocxPlayer, _IocxPlayerEvents_Event
    {
        
        /// <summary>
        /// Each member is extern with InternalCall, so it has no managed body, and the runtime
        /// routes the call to the COM object created for this class. Its signature and marshaling
        /// must stay identical to the matching IocxPlayer member it implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetFile([In, MarshalAs(UnmanagedType.BStr)] string szFilename);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Stop();
        
        /// <summary>
        /// The BSTR returned by the native side is converted to a managed string, and the marshaler
        /// frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVersion();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void InitPlayer();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void ResizeTo([In] int nWidth, [In] int nHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void EnableStatus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void DisableStatus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetStatus([MarshalAs(UnmanagedType.BStr)] string szMessage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void EnterFullScreen();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void LeaveFullScreen();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void EnableLoadingStatus([In] int bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void LoadCursorFile([In, MarshalAs(UnmanagedType.BStr)] string szURI);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void Play();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void SetPos([In] int lTimestamp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern int GetPos();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern int GetDuration();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void Pause();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void Resume();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern int VideoExist();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void SetVideoWindowOffset(int nOffsetX, int nOffsetY, int nSizeX, int nSizeY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern int GotoNextFrame();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern int GotoPrevFrame();
        
        /// <summary>
        /// The marshaling here must match IocxPlayer.SetPlayList, including ref byte for both
        /// segment pointers, or the two declarations would pass different native arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void SetPlayList([In, MarshalAs(UnmanagedType.BStr)] string bstrSrcFiles, int srcFileNum, ref byte pAudioSeg, int audioSegNum, ref byte pFrameSeg, int frameSegNum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void RefreshPlayList();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void SetVideoRatioAndPosition(int nRatio, int nPosition);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void SetAutoVideoWindow(int bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void SetLanguage([In, MarshalAs(UnmanagedType.BStr)] string szLanguage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void SetBGMFile([In, MarshalAs(UnmanagedType.BStr)] string szBGMFilename, int nVolume, int nBitrate, int bRepeat);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void DrawCurFrame([In] System.IntPtr hdc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void DrawCurCursor([In] System.IntPtr hdc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void DrawCurVideo([In] System.IntPtr hdc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void GetFsPosition([In] int nFsPos, out int pnX, out int pnY, out int pnWidth, out int pnHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void GetFsSrcPosition([In] int nFsPos, out int pnX, out int pnY, out int pnWidth, out int pnHeight, out int pnSrcWidth, out int pnSrcHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern void SetNoteBuffer([In, MarshalAs(UnmanagedType.BStr)] string szBuffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void SetZoomBuffer([In, MarshalAs(UnmanagedType.BStr)] string szBuffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void SetAudioNoiseSuppressionLevel([In] int nLevel);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern void DrawCurCursorEvent([In] System.IntPtr hdc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void GetCurVideoSize(out int pnWidth, out int pnHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        public virtual extern void DrawCurSrcVideo([In] System.IntPtr hdc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void DrawCurFsForThemeEdit([In] System.IntPtr hdc);
        
        /// <summary>
        /// This closes the method list of the class; its event members are declared in the second
        /// part of this partial class further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern void GetPreviewPosition(out int pnX, out int pnY, out int pnWidth, out int pnHeight);
    }
    
    /// <summary>
    /// Each delegate carries the same parameters as its method on _IocxPlayerEvents.
    /// ComVisible(false) keeps these delegates out of anything exported to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnCreateFinishEventHandler();
    
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnDataFinishEventHandler();
    
    /// <summary>
    /// dst keeps the BStr marshaling of OnDownloadFinish, so handlers receive it as a managed
    /// string.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnDownloadFinishEventHandler([MarshalAs(UnmanagedType.BStr)] [In] string dst);
    
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnLeaveFullScreenEventHandler();
    
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnLoadingFinishEventHandler();
    
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnMenuClickEventHandler([In] int index);
    
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnPlayStateChangeEventHandler([In] int nPlayState);
    
    [ComVisible(false)]
    public delegate void _IocxPlayerEvents_OnSeekFinishEventHandler();

    /// <summary>
    /// The coclass interface of the player: what a caller holds when it creates the control
    /// (new ocxPlayer() makes an ocxPlayerClass). It joins the methods and the events.
    /// </summary>
    [Guid("A06A38E0-77BB-4AB4-A1E8-ADC8146CC2BD")]
    [CoClass(typeof(ocxPlayerClass))]
    [ComImport()]
    public interface ocxPlayer : IocxPlayer, _IocxPlayerEvents_Event
    {
    }

    /// <summary>
    /// The events of _IocxPlayerEvents as managed events, one per event method, each with its
    /// delegate below.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IocxPlayerEvents_Event
    {
        /// <summary>
        /// Each event pairs with the _IocxPlayerEvents method of the same name. A new event method
        /// needs an entry here, a delegate and an extern event in ocxPlayerClass.
        /// </summary>
        event _IocxPlayerEvents_OnMenuClickEventHandler OnMenuClick;
        event _IocxPlayerEvents_OnDownloadFinishEventHandler OnDownloadFinish;
        event _IocxPlayerEvents_OnSeekFinishEventHandler OnSeekFinish;
        event _IocxPlayerEvents_OnLoadingFinishEventHandler OnLoadingFinish;
        event _IocxPlayerEvents_OnDataFinishEventHandler OnDataFinish;
        event _IocxPlayerEvents_OnCreateFinishEventHandler OnCreateFinish;
        event _IocxPlayerEvents_OnPlayStateChangeEventHandler OnPlayStateChange;
        event _IocxPlayerEvents_OnLeaveFullScreenEventHandler OnLeaveFullScreen;
    }

    public partial class ocxPlayerClass
    {
        /// <summary>
        /// These events are extern and have no managed add or remove bodies; the runtime supplies
        /// them for this ComImport class. They implement _IocxPlayerEvents_Event, so each name and
        /// delegate type must match that interface.
        /// </summary>
        public virtual extern event _IocxPlayerEvents_OnMenuClickEventHandler OnMenuClick;
        public virtual extern event _IocxPlayerEvents_OnDownloadFinishEventHandler OnDownloadFinish;
        public virtual extern event _IocxPlayerEvents_OnSeekFinishEventHandler OnSeekFinish;
        public virtual extern event _IocxPlayerEvents_OnLoadingFinishEventHandler OnLoadingFinish;
        public virtual extern event _IocxPlayerEvents_OnDataFinishEventHandler OnDataFinish;
        public virtual extern event _IocxPlayerEvents_OnCreateFinishEventHandler OnCreateFinish;
        public virtual extern event _IocxPlayerEvents_OnPlayStateChangeEventHandler OnPlayStateChange;
        public virtual extern event _IocxPlayerEvents_OnLeaveFullScreenEventHandler OnLeaveFullScreen;
    }
}
