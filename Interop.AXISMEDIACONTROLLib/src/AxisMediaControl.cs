/*
 * Declares the managed bindings for a COM media control: a creatable class, its dual property and
 * method interface, its dispatch-only event interface, and one delegate per event. None of these
 * types has a managed body. Every property, method and event is extern and is carried out by the
 * runtime through COM. Calls and property access reach the native object through IAxisMediaControl
 * by vtable slot or by DispId. The native object reports back through _IAxisMediaControlEvents,
 * and each sink method's parameters are repeated in a matching delegate. These declarations are a
 * binary contract, so signatures, DispIds, GUIDs and member order must stay in step with the
 * native component.
 */
namespace AXISMEDIACONTROLLib
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  #region Helper classes

      /// <summary>
      /// Joins the property and method interface with the event interface, so one reference gives
      /// callers both the control's members and its events. It adds no members of its own, and
      /// AxisMediaControlClass implements it alongside the two interfaces it merges.
      /// </summary>
      public interface AxisMediaControl : AXISMEDIACONTROLLib.IAxisMediaControl, AXISMEDIACONTROLLib._IAxisMediaControlEvents_Event
  {
  }

#endregion

  
  /// <summary>
  /// ComImport with a Guid makes the runtime build this class through COM from that CLSID instead
  /// of in managed code, and FCanCreate marks it as creatable. ClassInterface None stops the
  /// runtime from making a class interface, so callers go through IAxisMediaControl.
  /// ComSourceInterfaces takes a list of event interface names, each ended by a null character,
  /// with a second null closing the list. That is why the one name here is followed by two nulls.
  /// </summary>
  [ComImport, Guid("DE625294-70E6-45ED-B895-CFFA13AEB044"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("AXISMEDIACONTROLLib._IAxisMediaControlEvents\0\0")]
  public class AxisMediaControlClass : IAxisMediaControl, AxisMediaControl, AXISMEDIACONTROLLib._IAxisMediaControlEvents_Event
  {
    /// <summary>
    /// Each DispId in this class must equal the DispId of the same member in IAxisMediaControl.
    /// Late-bound callers resolve members by these numbers, so a mismatch would route a call to the
    /// wrong native member.
    /// </summary>
    [DispId(1)]
    public virtual extern string MediaURL { get; set; }
    [DispId(2)]
    public virtual extern bool AutoStart { get; set; }
    [DispId(3)]
    public virtual extern string UIMode { get; set; }
    [DispId(4)]
    public virtual extern bool Mute { get; set; }
    [DispId(5)]
    public virtual extern int Volume { get; set; }
    [DispId(6)]
    public virtual extern string MediaUsername { get; set; }
    [DispId(7)]
    public virtual extern string MediaPassword { get; set; }
    [DispId(8)]
    public virtual extern int NetworkTimeout { get; set; }
    [DispId(9)]
    public virtual extern string MediaType { get; set; }
    [DispId(10)]
    public virtual extern bool FullScreen { get; set; }
    [DispId(11)]
    public virtual extern string MediaFile { get; set; }
    [DispId(12)]
    public virtual extern int CurrentPosition { get; set; }
    /// <summary>
    /// Duration, FramesDrawn and Status have only a getter, here and in the interface. That matches
    /// the native members exposing no setter, so adding one would not create a writable property on
    /// the control.
    /// </summary>
    [DispId(13)]
    public virtual extern int Duration { get; }
    [DispId(14)]
    public virtual extern int FramesDrawn { get; }
    [DispId(15)]
    public virtual extern int Status { get; }
    /// <summary>
    /// From here the DispIds are written in hexadecimal and continue the decimal run above. For
    /// example, 0x10 is 16, one past Status at 15. The gaps that come later, such as 0x13 to 0x1e,
    /// are simply numbers that no member uses.
    /// </summary>
    [DispId(0x10)]
    public virtual extern bool StretchToFit { get; set; }
    [DispId(0x11)]
    public virtual extern bool ShowToolbar { get; set; }
    [DispId(0x12)]
    public virtual extern bool ShowStatusBar { get; set; }
    [DispId(0x13)]
    public virtual extern string ToolbarConfiguration { get; set; }
    [DispId(0x1e)]
    public virtual extern string PTZControlURL { get; set; }
    [DispId(0x28)]
    public virtual extern int MPEG2VideoDecodingMode { get; set; }
    [DispId(0x32)]
    public virtual extern string MotionConfigURL { get; set; }
    [DispId(0x33)]
    public virtual extern string MotionDataURL { get; set; }
    [DispId(0x3c)]
    public virtual extern string AudioConfigURL { get; set; }
    [DispId(0x3d)]
    public virtual extern string AudioReceiveURL { get; set; }
    [DispId(0x3e)]
    public virtual extern string AudioTransmitURL { get; set; }
    [DispId(0x3f)]
    public virtual extern string AudioFile { get; set; }
    [DispId(0x40)]
    public virtual extern bool AudioTransmitMute { get; set; }
    [DispId(0x41)]
    public virtual extern int AudioTransmitVolume { get; set; }
    [DispId(0x50)]
    public virtual extern bool ClarifyEnabled { get; set; }
    [DispId(0x51)]
    public virtual extern int ClarifyLevel { get; set; }
    [DispId(0x52)]
    public virtual extern string ClarifyLicenseFile { get; set; }
    [DispId(0x53)]
    public virtual extern string ClarifyValidatorsLocation { get; set; }
    [DispId(0x70)]
    public virtual extern int MPEG4VideoDecodingMode { get; set; }
    [DispId(0x71)]
    public virtual extern bool DisplayMessages { get; set; }
    [DispId(0x72)]
    public virtual extern int MPEG4VideoRenderer { get; set; }
    [DispId(0x73)]
    public virtual extern bool EnableContextMenu { get; set; }
    [DispId(0x74)]
    public virtual extern int EnableRecording { get; set; }
    [DispId(0x75)]
    public virtual extern bool EnableReconnect { get; set; }
    [DispId(0x7e)]
    public virtual extern string SvgDataUrl { get; set; }
    [DispId(0x7f)]
    public virtual extern bool JoystickConnected { get; }
    [DispId(0x82)]
    public virtual extern bool EnableJoystick { get; set; }
    [DispId(0x83)]
    public virtual extern bool EnableAreaZoom { get; set; }
    [DispId(0x84)]
    public virtual extern int ClientOverlay { get; set; }
    [DispId(0x85)]
    public virtual extern int Popups { get; set; }
    [DispId(0x86)]
    public virtual extern int H264VideoDecodingMode { get; set; }
    [DispId(0x87)]
    public virtual extern int H264VideoRenderer { get; set; }
    /// <summary>
    /// ButtonColor is the only unsigned property, and the interface declares it the same way.
    /// Changing it to int would alter the managed type without matching the interface member it
    /// implements.
    /// </summary>
    [DispId(0x88)]
    public virtual extern uint ButtonColor { get; set; }
    [DispId(0x8a)]
    public virtual extern bool OneClickZoom { get; set; }
    [DispId(0x8f)]
    public virtual extern bool MaintainAspectRatio { get; set; }
    [DispId(0x90)]
    public virtual extern int MPEG4RTPDelay { get; set; }
    [DispId(0x91)]
    public virtual extern int MPEG4RTPDelayAudio { get; set; }
    [DispId(0x92)]
    public virtual extern int H264RTPDelay { get; set; }
    [DispId(0x93)]
    public virtual extern int H264RTPDelayAudio { get; set; }
    /// <summary>
    /// These extern events have no managed add or remove bodies, so subscribing is left to the
    /// runtime. A handler must match the delegate of the same name declared below, whose parameters
    /// copy the sink method in _IAxisMediaControlEvents.
    /// </summary>
    public virtual extern event _IAxisMediaControlEvents_OnErrorEventHandler OnError;
    public virtual extern event _IAxisMediaControlEvents_OnNewImageEventHandler OnNewImage;
    public virtual extern event _IAxisMediaControlEvents_OnClickEventHandler OnClick;
    public virtual extern event _IAxisMediaControlEvents_OnDoubleClickEventHandler OnDoubleClick;
    public virtual extern event _IAxisMediaControlEvents_OnMouseDownEventHandler OnMouseDown;
    public virtual extern event _IAxisMediaControlEvents_OnMouseUpEventHandler OnMouseUp;
    public virtual extern event _IAxisMediaControlEvents_OnMouseMoveEventHandler OnMouseMove;
    public virtual extern event _IAxisMediaControlEvents_OnStatusChangeEventHandler OnStatusChange;
    public virtual extern event _IAxisMediaControlEvents_OnJoyDownEventHandler OnJoyDown;
    public virtual extern event _IAxisMediaControlEvents_OnJoyUpEventHandler OnJoyUp;
    public virtual extern event _IAxisMediaControlEvents_OnMouseWheelEventHandler OnMouseWheel;
    public virtual extern event _IAxisMediaControlEvents_OnUserWindowChangedEventHandler OnUserWindowChanged;
    /// <summary>
    /// The runtime supplies the bodies of these methods, as MethodImplOptions.InternalCall with
    /// MethodCodeType.Runtime marks, and forwards each call to the COM object. DispIds 0x65 upward
    /// number the methods apart from the properties.
    /// </summary>
    [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Play();
    [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Stop();
    [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void TogglePause();
    /// <summary>
    /// The path is passed as a BSTR, and the runtime allocates and frees it around the call.
    /// </summary>
    [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StartRecord([In, MarshalAs(UnmanagedType.BStr)] string theFile);
    [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StopRecord();
    /// <summary>
    /// DispId 110 is decimal and equals 0x6E, so it fits between 0x69 and 0x6F in the method
    /// sequence. The out object marshals as a VARIANT, which the runtime turns into a managed
    /// object. theBufferSize is filled by the native side alongside it.
    /// </summary>
    [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetCurrentImage([In] int theFormat, [MarshalAs(UnmanagedType.Struct)] out object theBuffer, out int theBufferSize);
    [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SaveCurrentImage([In] int theFormat, [In, MarshalAs(UnmanagedType.BStr)] string theFile);
    [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AudioTransmitStart();
    [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AudioReceiveStart();
    /// <summary>
    /// DispId 120 is decimal and equals 0x78, so it sits between AudioReceiveStart at 0x77 and
    /// AudioTransmitStop at 0x79.
    /// </summary>
    [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AudioReceiveStop();
    [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AudioTransmitStop();
    [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StartRecordMedia([In, MarshalAs(UnmanagedType.BStr)] string theFile, [In] int theFlags, [In, MarshalAs(UnmanagedType.BStr)] string theMediaTypes);
    [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StopRecordMedia();
    [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StartTransmitMedia([In, MarshalAs(UnmanagedType.BStr)] string theFile, [In] int theFlags);
    [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StopTransmitMedia();
    /// <summary>
    /// Both arguments are passed by reference. The image travels as a VARIANT from the
    /// UnmanagedType.Struct marshaling, and its size goes as a pointer to a 32-bit integer. Any
    /// value the native side writes back through either one replaces the caller's variables.
    /// </summary>
    [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetImage([In, MarshalAs(UnmanagedType.Struct)] ref object theImage, [In] ref int theSize);
    /// <summary>
    /// Takes three pairs, each a duration followed by a connection interval, and ends with a flag.
    /// The pairs must be given in their numbered order, because the signature binds them by
    /// position only. infiniteMode is a bool, which COM interface marshaling passes as VARIANT_BOOL
    /// by default.
    /// </summary>
    [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetReconnectionStrategy([In] int theDuration1, [In] int theConnectionInterval1, [In] int theDuration2, [In] int theConnectionInterval2, [In] int theDuration3, [In] int theConnectionInterval3, [In] bool infiniteMode);
    /// <summary>
    /// Returns four integers through out parameters for the CLSID given as a BSTR string.
    /// GetVersionPart at 0x8E takes the same string and returns one part chosen by an index, for
    /// callers that cannot use out parameters.
    /// </summary>
    [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetVersion([In, MarshalAs(UnmanagedType.BStr)] string theClsId, out int major, out int minor, out int build, out int revision);
    /// <summary>
    /// The window is keyed by a 16-bit theID. The same short ID is passed to GetUserWindow and
    /// RemoveUserWindow, and it comes back as the first argument of OnUserWindowChanged. DispId 140
    /// on GetUserWindow is decimal and equals 0x8C, so it falls between 0x8B and 0x8D.
    /// </summary>
    [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetUserWindow([In] short theID, [In, MarshalAs(UnmanagedType.BStr)] string theName, [In] int theXPos, [In] int theYPos, [In] int theWidth, [In] int theHeight, [In] int theColor, [In] int theOpacity, [In] int theFlags);
    [DispId(140), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetUserWindow([In] short theID);
    [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void RemoveUserWindow([In] short theID);
    /// <summary>
    /// The int result is the method's own return value, not a PreserveSig HRESULT. A failing
    /// HRESULT from the native side is raised as a managed exception instead.
    /// </summary>
    [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetVersionPart([In, MarshalAs(UnmanagedType.BStr)] string theClsId, [In] int thePartIndex);

  }

  
  /// <summary>
  /// The interface has no InterfaceType attribute, so a ComImport interface defaults to dual, which
  /// matches FDual here. Early-bound calls therefore go through vtable slots, taken in declaration
  /// order after the IDispatch methods, with a get slot before its set slot. Reordering, inserting
  /// or removing members would shift every later slot and call the wrong native function.
  /// AxisMediaControlClass repeats these members with the same DispIds.
  /// </summary>
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("0BED584E-62E7-43CF-8C8B-8771322752D6")]
  public interface IAxisMediaControl
  {
    [DispId(1)]
    string MediaURL { get; set; }
    [DispId(2)]
    bool AutoStart { get; set; }
    [DispId(3)]
    string UIMode { get; set; }
    [DispId(4)]
    bool Mute { get; set; }
    [DispId(5)]
    int Volume { get; set; }
    [DispId(6)]
    string MediaUsername { get; set; }
    [DispId(7)]
    string MediaPassword { get; set; }
    [DispId(8)]
    int NetworkTimeout { get; set; }
    [DispId(9)]
    string MediaType { get; set; }
    [DispId(10)]
    bool FullScreen { get; set; }
    [DispId(11)]
    string MediaFile { get; set; }
    [DispId(12)]
    int CurrentPosition { get; set; }
    /// <summary>
    /// Read-only members declare only a get accessor, so they take a single vtable slot. Adding a
    /// setter here would shift every slot after it.
    /// </summary>
    [DispId(13)]
    int Duration { get; }
    [DispId(14)]
    int FramesDrawn { get; }
    [DispId(15)]
    int Status { get; }
    [DispId(0x10)]
    bool StretchToFit { get; set; }
    [DispId(0x11)]
    bool ShowToolbar { get; set; }
    [DispId(0x12)]
    bool ShowStatusBar { get; set; }
    [DispId(0x13)]
    string ToolbarConfiguration { get; set; }
    [DispId(0x1e)]
    string PTZControlURL { get; set; }
    [DispId(0x28)]
    int MPEG2VideoDecodingMode { get; set; }
    [DispId(0x32)]
    string MotionConfigURL { get; set; }
    [DispId(0x33)]
    string MotionDataURL { get; set; }
    [DispId(0x3c)]
    string AudioConfigURL { get; set; }
    [DispId(0x3d)]
    string AudioReceiveURL { get; set; }
    [DispId(0x3e)]
    string AudioTransmitURL { get; set; }
    [DispId(0x3f)]
    string AudioFile { get; set; }
    [DispId(0x40)]
    bool AudioTransmitMute { get; set; }
    [DispId(0x41)]
    int AudioTransmitVolume { get; set; }
    [DispId(0x50)]
    bool ClarifyEnabled { get; set; }
    [DispId(0x51)]
    int ClarifyLevel { get; set; }
    [DispId(0x52)]
    string ClarifyLicenseFile { get; set; }
    [DispId(0x53)]
    string ClarifyValidatorsLocation { get; set; }
    [DispId(0x70)]
    int MPEG4VideoDecodingMode { get; set; }
    [DispId(0x71)]
    bool DisplayMessages { get; set; }
    [DispId(0x72)]
    int MPEG4VideoRenderer { get; set; }
    [DispId(0x73)]
    bool EnableContextMenu { get; set; }
    [DispId(0x74)]
    int EnableRecording { get; set; }
    [DispId(0x75)]
    bool EnableReconnect { get; set; }
    [DispId(0x7e)]
    string SvgDataUrl { get; set; }
    [DispId(0x7f)]
    bool JoystickConnected { get; }
    [DispId(0x82)]
    bool EnableJoystick { get; set; }
    [DispId(0x83)]
    bool EnableAreaZoom { get; set; }
    [DispId(0x84)]
    int ClientOverlay { get; set; }
    [DispId(0x85)]
    int Popups { get; set; }
    [DispId(0x86)]
    int H264VideoDecodingMode { get; set; }
    [DispId(0x87)]
    int H264VideoRenderer { get; set; }
    [DispId(0x88)]
    uint ButtonColor { get; set; }
    [DispId(0x8a)]
    bool OneClickZoom { get; set; }
    [DispId(0x8f)]
    bool MaintainAspectRatio { get; set; }
    [DispId(0x90)]
    int MPEG4RTPDelay { get; set; }
    [DispId(0x91)]
    int MPEG4RTPDelayAudio { get; set; }
    [DispId(0x92)]
    int H264RTPDelay { get; set; }
    [DispId(0x93)]
    int H264RTPDelayAudio { get; set; }
    /// <summary>
    /// The methods follow all the properties in slot order, even though their DispIds begin at
    /// 0x65. Vtable position comes from declaration order, while DispId only matters to dispatch
    /// callers, so the two orders are kept separately.
    /// </summary>
    [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Play();
    [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void Stop();
    [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void TogglePause();
    [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void StartRecord([In, MarshalAs(UnmanagedType.BStr)] string theFile);
    [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void StopRecord();
    /// <summary>
    /// UnmanagedType.Struct on an object parameter means a VARIANT. The caller receives whatever
    /// the native side placed in that VARIANT, converted to the matching managed type, so callers
    /// must check the runtime type before casting.
    /// </summary>
    [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void GetCurrentImage([In] int theFormat, [MarshalAs(UnmanagedType.Struct)] out object theBuffer, out int theBufferSize);
    [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SaveCurrentImage([In] int theFormat, [In, MarshalAs(UnmanagedType.BStr)] string theFile);
    [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void AudioTransmitStart();
    [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void AudioReceiveStart();
    [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void AudioReceiveStop();
    [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void AudioTransmitStop();
    [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void StartRecordMedia([In, MarshalAs(UnmanagedType.BStr)] string theFile, [In] int theFlags, [In, MarshalAs(UnmanagedType.BStr)] string theMediaTypes);
    [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void StopRecordMedia();
    [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void StartTransmitMedia([In, MarshalAs(UnmanagedType.BStr)] string theFile, [In] int theFlags);
    [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void StopTransmitMedia();
    [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetImage([In, MarshalAs(UnmanagedType.Struct)] ref object theImage, [In] ref int theSize);
    [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetReconnectionStrategy([In] int theDuration1, [In] int theConnectionInterval1, [In] int theDuration2, [In] int theConnectionInterval2, [In] int theDuration3, [In] int theConnectionInterval3, [In] bool infiniteMode);
    [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void GetVersion([In, MarshalAs(UnmanagedType.BStr)] string theClsId, out int major, out int minor, out int build, out int revision);
    [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void SetUserWindow([In] short theID, [In, MarshalAs(UnmanagedType.BStr)] string theName, [In] int theXPos, [In] int theYPos, [In] int theWidth, [In] int theHeight, [In] int theColor, [In] int theOpacity, [In] int theFlags);
    [DispId(140), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void GetUserWindow([In] short theID);
    [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void RemoveUserWindow([In] short theID);
    [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    int GetVersionPart([In, MarshalAs(UnmanagedType.BStr)] string theClsId, [In] int thePartIndex);
  }

  
  /// <summary>
  /// InterfaceIsIDispatch makes this a dispatch-only interface. Calls into it are matched by DispId
  /// alone, not by slot, so its member order is free, but every DispId and parameter list must
  /// match what the native control raises. The native object calls these members, and managed
  /// handlers receive the calls.
  /// </summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("3FB92497-CE37-4A1A-9275-1854700C5E58")]
  public interface _IAxisMediaControlEvents
  {
    /// <summary>
    /// PreserveSig stops the runtime from treating these void methods as returning an HRESULT to be
    /// converted. The sink answers the native caller directly, and the runtime does not rewrite the
    /// signature.
    /// </summary>
    [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnError(int theErrorCode, [MarshalAs(UnmanagedType.BStr)] string theErrorInfo);
    [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnNewImage();
    [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnClick([In] int X, [In] int Y);
    [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnDoubleClick(int nButton, int nShiftState, int fX, int fY);
    [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnMouseDown(int nButton, int nShiftState, int fX, int fY);
    [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnMouseUp(int nButton, int nShiftState, int fX, int fY);
    [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnMouseMove(int nButton, int nShiftState, int fX, int fY);
    /// <summary>
    /// Carries both the new status and the previous one, so a handler can see the transition
    /// without reading the Status property again. Both values are plain ints passed in that order.
    /// </summary>
    [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnStatusChange(int theNewStatus, int theOldStatus);
    [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnJoyDown(int nButton);
    [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnJoyUp(int nButton);
    [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnMouseWheel(int nShiftState, int Delta, int fX, int fY);
    /// <summary>
    /// Reports the user window by its short ID, together with its position, size and state.
    /// isForced marshals as VARIANT_BOOL by default, and it must stay last to match the native
    /// parameter order.
    /// </summary>
    [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnUserWindowChanged(short theID, int theXPos, int theYPos, int theWidth, int theHeight, int theState, bool isForced);
  }

  



  #region Event interface _IAxisMediaControlEvents_Event

      /// <summary>
      /// ComVisible false keeps these delegates from being exported to COM. Each one copies the
      /// parameter list of the sink method with the same suffix, including the BSTR marshaling of
      /// theErrorInfo.
      /// </summary>
      [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnErrorEventHandler(int theErrorCode, [MarshalAs(UnmanagedType.BStr)] string theErrorInfo);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnNewImageEventHandler();

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnClickEventHandler([In] int X, [In] int Y);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnDoubleClickEventHandler(int nButton, int nShiftState, int fX, int fY);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnMouseDownEventHandler(int nButton, int nShiftState, int fX, int fY);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnMouseUpEventHandler(int nButton, int nShiftState, int fX, int fY);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnMouseMoveEventHandler(int nButton, int nShiftState, int fX, int fY);

  /// <summary>
  /// Takes the same two ints in the same order as OnStatusChange, new status first, then old.
  /// </summary>
  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnStatusChangeEventHandler(int theNewStatus, int theOldStatus);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnJoyDownEventHandler(int nButton);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnJoyUpEventHandler(int nButton);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnMouseWheelEventHandler(int nShiftState, int Delta, int fX, int fY);

  /// <summary>
  /// Copies OnUserWindowChanged's seven parameters. Changing its order or types while leaving the
  /// sink method as it is would break the match that handlers depend on.
  /// </summary>
  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnUserWindowChangedEventHandler(short theID, int theXPos, int theYPos, int theWidth, int theHeight, int theState, bool isForced);

  #endregion
}
