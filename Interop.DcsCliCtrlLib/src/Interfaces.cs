/*
 * Declares the managed view of a native COM control. It has one dual interface whose members are
 * named for playback, recording, snapshots, motion-detection areas, zoom and proxy settings. Two
 * dispatch-only interfaces carry callbacks from the control, and one delegate mirrors each
 * callback method. Nothing here has a body. The runtime routes each call to the COM object through
 * the interface IID and, for the dual interface, its vtable slot. Callbacks arrive as IDispatch
 * invocations keyed by DispId, and their arguments match the delegate signatures declared after
 * the interfaces.
 */
namespace DcsCliCtrlLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// No InterfaceType attribute means the interface defaults to dual, so .NET calls bind through
    /// the vtable and not through IDispatch. Member order must therefore match the native type
    /// library exactly. Reordering, removing or inserting a member would make every later call land
    /// in the wrong slot. The Guid must equal the native IID, or the cast from the COM object
    /// fails.
    /// </summary>
    [ComImport, Guid("1C8449D5-FA91-412A-8A66-8164D2F44BB1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface IDCSStrmControl
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime marks a member with no managed body; the CLR
        /// forwards the call to COM. The string is marshaled in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void SetAuthentication([In, MarshalAs(UnmanagedType.BStr)] string szAuth);
        /// <summary>
        /// PreserveSig is not set, so the native HRESULT is hidden. A failing HRESULT surfaces as a
        /// COMException, and the returned int is the native out-retval value, passed back
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        int Play();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        int Snapshot();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        float GetCurFPS();
        /// <summary>
        /// The BSTR returned by the native side is converted to a managed string, and the marshaler
        /// frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurFPSStr();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        int SetVideoWindowOwner([In] int Owner);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        void SetMsgDrainedWnd([In] int DrainedWnd);
        /// <summary>
        /// DispIds are fixed per member and are mixed hex and decimal literals, so they must be
        /// read by value. Here 0x10 is 16, continuing from 15 above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        int RecordStreamIn([In] int AVOption);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void StopRecordStreamIn([In] int AVOption);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        int IsOnRecordStreamIn([In] int AVOption);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        int LiveStreamIn([In] int AVOption);
        /// <summary>
        /// DispId(20) is decimal, equal to 0x14. That keeps the run 0x13, 20, 0x15 contiguous as
        /// 19, 20, 21.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void StopLiveStreamIn([In] int AVOption);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        int IsOnLiveStreamIn([In] int AVOption);
        /// <summary>
        /// The optional object is marshaled as a VARIANT. A caller that has no value to pass can
        /// supply Type.Missing, which reaches the native side as an empty optional argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SelectDirectory([In, Optional, MarshalAs(UnmanagedType.Struct)] object varDefPath);
        /// <summary>
        /// This int has no [In], but a by-value int is only ever marshaled inward, so the call
        /// behaves the same as its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        int EnablePTWnd(int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        int PTHome();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        int PTCalibration();
        /// <summary>
        /// DispIds jump from 0x19 to 0x1c here. The gap is harmless because dispatch IDs name
        /// members rather than positions, and vtable binding uses declaration order instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        int StartStreamOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        int StopStreamOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        void ShowMotionDetectionInput();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void SetMotionDetectionData([In, MarshalAs(UnmanagedType.BStr)] string mdPosition, [In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMotionDetectionData();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        void SetMotionDetectionMode([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        int IsAudioStreamOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        void SetMDMouseState([In] int lMouseState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        int ClearAllMDMatrix();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        void UseProxy([In] int bUse);
        /// <summary>
        /// The double is passed by value as an 8-byte floating-point argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        void AmplifyAduio([In] double dbRatio);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        void EnableAmplify([In] int bAmplify);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        void SetSubFolder([In, MarshalAs(UnmanagedType.BStr)] string sSubFolder);
        /// <summary>
        /// DispId(50) is decimal 50, equal to 0x32. It sits between 0x31 and 0x33.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        int SetFullScreen([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        int IsFullScreen();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        int EnableDigitalZoom([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        int SetStreamType([In] int nStreamType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        int SetZoomRatio([In] double dbRatio);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        double GetZoomRatio();
        /// <summary>
        /// Attribute order inside the brackets has no effect. DispId and MethodImpl apply the same
        /// way as on the other members.
        /// </summary>
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetIEProxyEnable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIEProxy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)]
        int GetIEProxyPort();
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DynamicProfile([In] int bDynamic);
    }

    /// <summary>
    /// InterfaceIsIDispatch means the control calls these methods only through IDispatch::Invoke.
    /// Matching therefore relies on the DispId values, not on declaration order. A sink
    /// implementing this interface must keep DispId 1 and 2 on the methods the source fires with
    /// those IDs.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DC2278D6-B9F7-4C2E-B069-139697DBB7CF")]
    public interface _IDCSStrmControlEvents
    {
        /// <summary>
        /// The single int argument arrives as passed by the source. Its meaning is not defined
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnStreamOutNotify(int lResult);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotifyMotionAreaChanged(int lResult);
    }

    /// <summary>
    /// A second dispatch-only source interface, with its own IID, used for thirteen notification
    /// callbacks, DispIds 1 through 13. A connection to the control must advise on this IID
    /// separately from _IDCSStrmControlEvents.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("FDA689A3-A72F-49C4-897B-DEDDD2004A98"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IDCSNoitificationEvents
    {
        /// <summary>
        /// Two-argument callbacks like this one carry an index-style first value, lRegion or
        /// lIndex, before the result. Sinks must keep that parameter order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnNotifyMotionDetection(int lRegion, int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void OnNotifyGPInput(int lIndex, int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void OnNotifyStorageFull(int lIndex, int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void OnNotifyStorageFailure(int lIndex, int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void OnNotifyInRecording(int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void OnNotifyInSnapshooting(int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void OnNotifyInMotionDetecting(int lResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void OnNotifyGPOutput(int lResult);
        /// <summary>
        /// The name arrives as a BSTR owned by the caller. The marshaler copies it into a managed
        /// string for the duration of the callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void OnNotifyCameraName([MarshalAs(UnmanagedType.BStr)] string camName);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotifySignal(int lResult);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotifySpeaker(int lResult);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotifyMicrophone(int lResult);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNotifySocketClose(int lResult);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of any type library exported from this
    /// assembly. There is one delegate for each callback method in the two event interfaces, each
    /// with an identical parameter list, so handlers written against a delegate can be bound to the
    /// matching event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler(int lResult);

    /// <summary>
    /// The MarshalAs(BStr) on the delegate parameter mirrors the event method, so a handler invoked
    /// through native marshaling receives the string the same way.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyCameraNameEventHandler([MarshalAs(UnmanagedType.BStr)] string camName);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyGPInputEventHandler(int lIndex, int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyGPOutputEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyInRecordingEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler(int lResult);

    /// <summary>
    /// Parameter order matches OnNotifyMotionDetection, with region first and result second.
    /// Swapping them would compile but hand handlers the values reversed.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler(int lRegion, int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifySignalEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifySocketCloseEventHandler(int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifySpeakerEventHandler(int lResult);

    /// <summary>
    /// The storage-failure and storage-full delegates share the same (int, int) shape. They are
    /// interchangeable at compile time, so binding a handler to the wrong one would not be caught.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler(int lIndex, int lResult);

    [ComVisible(false)]
    public delegate void _IDCSNoitificationEvents_OnNotifyStorageFullEventHandler(int lIndex, int lResult);
}
