namespace AXISMEDIACONTROLLib
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  #region Helper classes

      public interface AxisMediaControl : AXISMEDIACONTROLLib.IAxisMediaControl, AXISMEDIACONTROLLib._IAxisMediaControlEvents_Event
  {
  }

#endregion

  
  [ComImport, Guid("DE625294-70E6-45ED-B895-CFFA13AEB044"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("AXISMEDIACONTROLLib._IAxisMediaControlEvents\0\0")]
  public class AxisMediaControlClass : IAxisMediaControl, AxisMediaControl, AXISMEDIACONTROLLib._IAxisMediaControlEvents_Event
  {
    [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Play();
    [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Stop();
    [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void TogglePause();
    [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StartRecord([In, MarshalAs(UnmanagedType.BStr)] string theFile);
    [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void StopRecord();
    [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetCurrentImage([In] int theFormat, [MarshalAs(UnmanagedType.Struct)] out object theBuffer, out int theBufferSize);
    [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SaveCurrentImage([In] int theFormat, [In, MarshalAs(UnmanagedType.BStr)] string theFile);
    [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AudioTransmitStart();
    [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AudioReceiveStart();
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
    [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetImage([In, MarshalAs(UnmanagedType.Struct)] ref object theImage, [In] ref int theSize);
    [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetReconnectionStrategy([In] int theDuration1, [In] int theConnectionInterval1, [In] int theDuration2, [In] int theConnectionInterval2, [In] int theDuration3, [In] int theConnectionInterval3, [In] bool infiniteMode);
    [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetVersion([In, MarshalAs(UnmanagedType.BStr)] string theClsId, out int major, out int minor, out int build, out int revision);
    [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetUserWindow([In] short theID, [In, MarshalAs(UnmanagedType.BStr)] string theName, [In] int theXPos, [In] int theYPos, [In] int theWidth, [In] int theHeight, [In] int theColor, [In] int theOpacity, [In] int theFlags);
    [DispId(140), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetUserWindow([In] short theID);
    [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void RemoveUserWindow([In] short theID);
    [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetVersionPart([In, MarshalAs(UnmanagedType.BStr)] string theClsId, [In] int thePartIndex);

  }

  
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("0BED584E-62E7-43CF-8C8B-8771322752D6")]
  public interface IAxisMediaControl
  {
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

  
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("3FB92497-CE37-4A1A-9275-1854700C5E58")]
  public interface _IAxisMediaControlEvents
  {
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
    [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnStatusChange(int theNewStatus, int theOldStatus);
    [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnJoyDown(int nButton);
    [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnJoyUp(int nButton);
    [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnMouseWheel(int nShiftState, int Delta, int fX, int fY);
    [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void OnUserWindowChanged(short theID, int theXPos, int theYPos, int theWidth, int theHeight, int theState, bool isForced);
  }

  



  #region Event interface _IAxisMediaControlEvents_Event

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

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnStatusChangeEventHandler(int theNewStatus, int theOldStatus);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnJoyDownEventHandler(int nButton);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnJoyUpEventHandler(int nButton);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnMouseWheelEventHandler(int nShiftState, int Delta, int fX, int fY);

  [ComVisible(false)]
  public delegate void _IAxisMediaControlEvents_OnUserWindowChangedEventHandler(short theID, int theXPos, int theYPos, int theWidth, int theHeight, int theState, bool isForced);

  #endregion
}
