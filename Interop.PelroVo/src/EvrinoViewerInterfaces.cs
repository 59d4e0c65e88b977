/*
 * Declares the managed COM interop definitions for an ActiveX viewer control: one dispatch
 * interface the program calls, one dispatch interface the control calls back, and one delegate per
 * callback. No member has a managed body. The runtime sends each call through IDispatch::Invoke
 * using the member's DispId, so the DispIds, argument order and parameter types bind to the
 * control, not the names. Outgoing calls take strings, 16-bit values and by-reference ints, and
 * return void, bool, short, int or string. The delegates repeat the callback signatures one for
 * one, so an event method and its delegate must always change together.
 */
namespace PelroVo {

    /// <summary>
    /// ComImport with InterfaceIsIDispatch means a cast of the control's object to this interface
    /// yields a proxy that invokes members by DispId rather than through a vtable. The Guid must
    /// equal the interface ID the control answers to, or the cast fails with InvalidCastException.
    /// TypeLibType 4112 combines FDispatchable and FHidden from TypeLibTypeFlags, which marks a
    /// hidden dispinterface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("1E07F969-3113-4F6A-B9A6-33C44F0BC5C6")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    public interface _DEvrinoViewer {
        
        /// <summary>
        /// DispId 4 is the key the control uses to find this method, and the numbers here rise by
        /// one per member in declaration order. Reordering the members is harmless, but editing a
        /// DispId binds the call to a different method of the control or to none.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ViewerOpen();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ViewerClose();
        
        /// <summary>
        /// The string is marshalled as a BSTR for the call, and a null string arrives on the native
        /// side as a null BSTR. Nothing on the managed side checks the address format.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRemoteIP([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pCameraIP);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartVideoRecord();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopVideoRecord();
        
        /// <summary>
        /// SetFilePath and SetFileName both take a single BSTR, but they have separate DispIds (9
        /// and 28). Passing a path to one is not the same call as passing it to the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFilePath([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath);
        
        /// <summary>
        /// Invoke hands the result back in a VARIANT, which the runtime converts to bool. Only this
        /// method and the two port setters report success as a bool; the other void members return
        /// no outcome at all.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool AudioStart();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AudioStop();
        
        /// <summary>
        /// The status comes back as a 16-bit code whose values belong to the control. The
        /// ConnStatus callback delivers a short of the same width, so a caller can poll here or
        /// wait for the event.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short GetConnectStatus();
        
        /// <summary>
        /// The returned BSTR is turned into a managed string by the marshaller, so callers receive
        /// an ordinary string and free nothing themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string encode();
        
        /// <summary>
        /// Both sizes are 16-bit, so values above 32767 need an explicit cast. For example, 640 by
        /// 480 fits, while an unchecked cast of 40000 wraps to -25536 before the call is made.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetImageSize(short Width, short Height);
        
        /// <summary>
        /// The int is passed by reference, so the control receives the caller's variable and any
        /// value it writes back is visible after the call. The int return value is a separate
        /// result from that written-back value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Status(ref int InBufferPtr);
        
        /// <summary>
        /// All four arguments are 16-bit and are matched by position, so mdCount must stay first
        /// and per1 to per3 must stay in that order. The result arrives as a managed string built
        /// from the returned BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetMDDRect(short mdCount, short per1, short per2, short per3);
        
        /// <summary>
        /// The cookie travels as a BSTR, and the outcome comes back as a short rather than a bool,
        /// so callers compare it as a number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short SetClientCookie([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string CookieBuf);
        
        /// <summary>
        /// The port goes over as text, not a number, so no parsing or range check happens on the
        /// managed side. For example, "8080" is sent as those four characters, and the bool result
        /// is the only outcome reported.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SetBasePortNumber([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PortStr);
        
        /// <summary>
        /// This has the same shape as SetBasePortNumber but a different DispId (19 against 18), so
        /// swapping the two calls sets the other port.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SetStreamPortNumber([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PortStr);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMDPage();
        
        /// <summary>
        /// The x and y values are both shorts in that order. Callers holding int coordinates must
        /// narrow them, and the cast wraps silently outside -32768 to 32767.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPTLocation(short x, short y);
        
        /// <summary>
        /// PanTilt, ZoomIn, UpsideDown and Mirrored each take one 16-bit Status argument and return
        /// nothing. Any effect has to be observed through other members or through the events.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PanTilt(short Status);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ZoomIn(short Status);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpsideDown(short Status);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Mirrored(short Status);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetVideoFormat(short Format);
        
        /// <summary>
        /// On is a short rather than a bool, so it crosses as a 16-bit integer, and the meaning of
        /// each value is defined by the control.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDisplayOn(short On);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFileName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName);
        
        /// <summary>
        /// pBuf is a single int passed by reference, not an array, and BufLen travels by value
        /// beside it. The int result is returned separately from whatever the control writes into
        /// pBuf.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetImageRawData(ref int pBuf, int BufLen);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short GetResolution();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFirmwareVer([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string VerString);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetModelID([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string id);
        
        /// <summary>
        /// GetAVIPath returns a managed string built from the returned BSTR. SetAVIPath, at DispId
        /// 36, takes no argument, unlike SetFilePath and SetFileName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetAVIPath();
        
        /// <summary>
        /// OpenMDD and SetMDDName share the same shape (a short index, then a BSTR name) but have
        /// different DispIds, 34 and 38.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OpenMDD(short index, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szMDDName);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OpenMSD();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetAVIPath();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIEMax();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMDDName(short index, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szMDDName);
        
        /// <summary>
        /// Arguments are passed to Invoke by position, so the order index, name, x1, y1, x2, y2
        /// must stay as declared. Swapping x2 and y1, for instance, would still compile but would
        /// send different values to the control.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMDDPosition(short index, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szName, short x1, short y1, short x2, short y2);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SnapVideo();
        
        /// <summary>
        /// This is the last method in the interface, at DispId 41. Its short result has the same
        /// width as the index carried by the MDClick callback.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short GetSelMD();
    }

    /// <summary>
    /// This is the source interface that the control calls into when it raises an event.
    /// TypeLibType 4096 is FDispatchable alone, so unlike _DEvrinoViewer it is not marked hidden.
    /// Its DispIds start again at 1 and are looked up by the control when it fires, so an event
    /// sink must match this Guid and these numbers exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("C34CF7D4-D971-4933-9722-1CCBC579DD8F")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _DEvrinoViewerEvents {
        
        /// <summary>
        /// MDClick delivers one 16-bit index by value, so a handler cannot change anything on the
        /// control through its argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MDClick(short index);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AVIPath(short index);
        
        /// <summary>
        /// stepx and stepy arrive by value as two shorts in that order. The matching delegate must
        /// keep the same order, or the two values swap.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LBtnDown(short stepx, short stepy);
        
        /// <summary>
        /// ConnStatus delivers a 16-bit code of the same width as the result of GetConnectStatus.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConnStatus(short Status);
        
        /// <summary>
        /// Both arguments arrive by reference, so a handler sees the control's int values and may
        /// overwrite them. The audio callback below has exactly the same shape under DispId 6.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RxVideoFrame(ref int pHeader, ref int pBody);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RxAudioFrame(ref int pHeader, ref int pBody);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of what COM sees. Its single short parameter
    /// mirrors MDClick, so a handler of this type receives the same index the control fires.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DEvrinoViewerEvents_MDClickEventHandler(short index);

    /// <summary>
    /// This delegate mirrors the AVIPath callback's single short index, so changing one without the
    /// other breaks the match.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DEvrinoViewerEvents_AVIPathEventHandler(short index);

    /// <summary>
    /// This delegate keeps LBtnDown's two shorts in the same stepx, stepy order.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DEvrinoViewerEvents_LBtnDownEventHandler(short stepx, short stepy);

    /// <summary>
    /// This delegate carries the same 16-bit status as the ConnStatus callback.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DEvrinoViewerEvents_ConnStatusEventHandler(short Status);

    /// <summary>
    /// This delegate keeps both ref int parameters, so a handler can write back into the values the
    /// video callback passes.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DEvrinoViewerEvents_RxVideoFrameEventHandler(ref int pHeader, ref int pBody);

    /// <summary>
    /// This delegate has the same by-reference shape as the video delegate, mirroring the
    /// RxAudioFrame callback at DispId 6.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DEvrinoViewerEvents_RxAudioFrameEventHandler(ref int pHeader, ref int pBody);
}
