/*
 * Declares the COM interop surface for the camera's streaming and notification components, plus
 * the managed plumbing that turns the stream component's connection-point callbacks into .NET
 * delegates. The event provider lazily finds one connection point on the component and, for every
 * handler added, advises a new sink helper that holds the handler and the cookie the component
 * returned. Removing a handler unadvises its sink, and removing the last one releases the
 * connection point so the next add starts over. The component classes and interface only map
 * methods to dispatch IDs and forward calls to the COM object.
 */
using System;
using System.Runtime.InteropServices;

namespace DcsCliCtrlLib
{
    /// <summary>
    /// _IDCSStrmControlEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IDCSStrmControlEvents_SinkHelper : _IDCSStrmControlEvents
    {
        #region Events

        /// <summary>
        /// OnStreamOutNotify
        /// </summary>
        /// <param name="a">A.</param>
        public void OnStreamOutNotify(int a)
        {
            // Each sink carries only one of the two delegates, but the component calls both
            // methods on every advised sink, so a null check lets a sink ignore the event it was
            // not made for; with two stream-out handlers added, the component calls two sinks and
            // both invoke.
            if (this.m_OnStreamOutNotifyDelegate != null)
                this.m_OnStreamOutNotifyDelegate(a);
        }

        /// <summary>
        /// OnNotifyMotionAreaChanged
        /// </summary>
        /// <param name="a">A.</param>
        public void OnNotifyMotionAreaChanged(int a)
        {
            // Same filtering as above: a sink created for stream-out notifications gets this call
            // too and does nothing.
            if (this.m_OnNotifyMotionAreaChangedDelegate != null)
                this.m_OnNotifyMotionAreaChangedDelegate(a);
        }

        #endregion Events

        #region Field
        /// <summary>
        /// m_OnStreamOutNotifyDelegate
        /// </summary>
        public _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler m_OnStreamOutNotifyDelegate;
        /// <summary>
        /// m_OnNotifyMotionAreaChangedDelegate
        /// </summary>
        public _IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler m_OnNotifyMotionAreaChangedDelegate;
        /// <summary>
        /// m_dwCookie
        /// </summary>
        public int m_dwCookie;
        #endregion Field



        /// <summary>
        /// Initializes a new instance of the <see cref="_IDCSStrmControlEvents_SinkHelper"/> class.
        /// </summary>
        internal _IDCSStrmControlEvents_SinkHelper()
        {
            // The provider fills in the cookie and delegate only after Advise succeeds, so a
            // callback arriving during Advise sees null delegates and is dropped by the checks
            // above.
            this.m_dwCookie = 0;
            this.m_OnStreamOutNotifyDelegate = null;
            this.m_OnNotifyMotionAreaChangedDelegate = null;
        }

    };

    internal sealed partial class _IDCSStrmControlEvents_EventProvider : _IDCSStrmControlEvents_Event, IDisposable
    {
        #region Field

        /// <summary>
        /// Supplied by the constructor and kept for the provider's lifetime; used only to look up
        /// the event connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler; null until the first add and again after the
        /// last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sinks are advised; the add methods call Init when they see this.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        #endregion Field

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="_IDCSStrmControlEvents_EventProvider"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public _IDCSStrmControlEvents_EventProvider(Object container)
        {
            // The cast throws InvalidCastException if the object does not support connection
            // points; no connection is made until the first handler is added.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        #endregion Ctor

        #region Method

        #region Event

        /// <summary>
        /// Adds the on stream out notify.
        /// </summary>
        /// <param name="value">The value.</param>
        public void add_OnStreamOutNotify(_IDCSStrmControlEvents_OnStreamOutNotifyEventHandler value)
        {
            // Locking the instance serializes all add and remove calls, so Init, the list and the
            // connection point are never changed by two threads at once.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    Init();
                _IDCSStrmControlEvents_SinkHelper sinkHelper = new _IDCSStrmControlEvents_SinkHelper();
                int cookie;
                // If Advise throws, the helper has not yet been added to the list, so the
                // provider's state is unchanged.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnStreamOutNotifyDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the on stream out notify.
        /// </summary>
        /// <param name="value">The value.</param>
        public void remove_OnStreamOutNotify(_IDCSStrmControlEvents_OnStreamOutNotifyEventHandler value)
        {
            lock (this)
            {
                // A null list means nothing was ever added or everything was removed, so removing
                // is a no-op.
                if (this.m_aEventSinkHelpers != null)
                {
                    // This is the count before removal; a value of 1 means the sink being removed
                    // is the last one.
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; helperIndex < helperCount; helperIndex++)
                    {
                        _IDCSStrmControlEvents_SinkHelper sinkHelper = (_IDCSStrmControlEvents_SinkHelper)this.m_aEventSinkHelpers[helperIndex];
                        // Only the first sink whose delegate equals the handler is removed, so a
                        // handler added twice needs two removes to stop both callbacks.
                        if (sinkHelper.m_OnStreamOutNotifyDelegate != null && sinkHelper.m_OnStreamOutNotifyDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(helperIndex);
                            // The cookie stored at add time is what tells the component which
                            // advised sink to drop.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (helperCount == 1)
                            {
                                // With no sinks left, the connection point is released and both
                                // fields are cleared, so the next add calls Init again and gets a
                                // fresh connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the on notify motion area changed.
        /// </summary>
        /// <param name="value">The value.</param>
        public void add_OnNotifyMotionAreaChanged(_IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler value)
        {
            // Mirrors the stream-out add, but the sink holds only the motion-area delegate; each
            // handler gets its own Advise and cookie.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                    Init();
                _IDCSStrmControlEvents_SinkHelper sinkHelper = new _IDCSStrmControlEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNotifyMotionAreaChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the on notify motion area changed.
        /// </summary>
        /// <param name="value">The value.</param>
        public void remove_OnNotifyMotionAreaChanged(_IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler value)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int helperCount = this.m_aEventSinkHelpers.Count;
                    for (int helperIndex = 0; helperIndex < helperCount; helperIndex++)
                    {
                        _IDCSStrmControlEvents_SinkHelper sinkHelper = (_IDCSStrmControlEvents_SinkHelper)this.m_aEventSinkHelpers[helperIndex];
                        // Matches on the motion-area delegate only, so stream-out sinks holding
                        // the same delegate object are never removed here.
                        if (sinkHelper.m_OnNotifyMotionAreaChangedDelegate != null && sinkHelper.m_OnNotifyMotionAreaChangedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(helperIndex);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (helperCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        #endregion Event

        #region Private Method - Init
        /// <summary>
        /// Inits this instance.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint aConnectionPoint = null;
            // The 16 bytes form the interface ID of the outgoing event interface that
            // FindConnectionPoint looks up.
            Guid aEventGuid = new Guid(new byte[]{(byte)214, (byte)120, (byte)34, (byte)220, (byte)247, (byte)185, (byte)46, (byte)76, (byte)176, (byte)105, (byte)19, (byte)150, (byte)151, (byte)219, (byte)183, (byte)207});
            // FindConnectionPoint throws if the component has no connection point for that
            // interface, leaving the fields unset.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref aEventGuid, out aConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)aConnectionPoint;
            // The list is created together with the connection point, so both are either set or
            // null.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        #endregion

        public void Dispose()
        {
            // Unadvises every remaining sink and releases the connection point, as the removal of
            // the last handler does.
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IDCSStrmControlEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }

        #endregion Method
    };

    /// <summary>
    /// A dual dispatch interface of the notification component; each DispId is the dispatch ID the
    /// call is sent under, and it matches the one on the notification class below.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("DA07C5FC-9AC7-47F0-81D0-D231F1EA14D0")]
    public interface IDCSNoitification
    {
        /// <summary>
        /// The string is passed to COM as a BSTR.
        /// </summary>
        [DispId(7)]
        void SetAuthentication([In] [MarshalAs(UnmanagedType.BStr)] string szAuth);

        [DispId(8)]
        void StartNotification();

        /// <summary>
        /// Unlike StartNotification, this returns an integer result from the component.
        /// </summary>
        [DispId(9)]
        int StopNotification();

        [DispId(10)]
        void UseProxy([In] int bUse);

        [DispId(11)]
        int GetIEProxyEnable();

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIEProxy();

        [DispId(13)]
        int GetIEProxyPort();
    }

    /// <summary>
    /// The ComSourceInterfaces string is the double-null-terminated list naming the outgoing event
    /// interface; every extern method is carried out by the COM object under the DispId shown.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("DcsCliCtrlLib._IDCSStrmControlEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [Guid("721700FE-7F0E-49C5-BDED-CA92B7CB1245")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DCSStrmControlClass : IDCSStrmControl, DCSStrmControl, _IDCSStrmControlEvents_Event
    {
        [DispId(5)]
        public virtual extern void SetAuthentication([In] [MarshalAs(UnmanagedType.BStr)] string szAuth);

        [DispId(6)]
        public virtual extern int Play();

        [DispId(7)]
        public virtual extern void Stop();

        [DispId(8)]
        public virtual extern int Snapshot();

        [DispId(12)]
        public virtual extern float GetCurFPS();

        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurFPSStr();

        [DispId(14)]
        public virtual extern int SetVideoWindowOwner([In] int Owner);

        [DispId(15)]
        public virtual extern void SetMsgDrainedWnd([In] int DrainedWnd);

        [DispId(16)]
        public virtual extern int RecordStreamIn([In] int AVOption);

        [DispId(17)]
        public virtual extern void StopRecordStreamIn([In] int AVOption);

        [DispId(18)]
        public virtual extern int IsOnRecordStreamIn([In] int AVOption);

        [DispId(19)]
        public virtual extern int LiveStreamIn([In] int AVOption);

        [DispId(20)]
        public virtual extern void StopLiveStreamIn([In] int AVOption);

        [DispId(21)]
        public virtual extern int IsOnLiveStreamIn([In] int AVOption);

        /// <summary>
        /// The optional argument is marshalled as a VARIANT, and the chosen directory comes back as
        /// a BSTR; C# callers still have to pass a value, such as Type.Missing.
        /// </summary>
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SelectDirectory(
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object varDefPath);

        [DispId(23)]
        public virtual extern int EnablePTWnd(int newVal);

        [DispId(24)]
        public virtual extern int PTHome();

        [DispId(25)]
        public virtual extern int PTCalibration();

        [DispId(28)]
        public virtual extern int StartStreamOut();

        [DispId(29)]
        public virtual extern int StopStreamOut();

        [DispId(33)]
        public virtual extern void ShowMotionDetectionInput();

        /// <summary>
        /// The position string and index are passed unchanged to the component.
        /// </summary>
        [DispId(34)]
        public virtual extern void SetMotionDetectionData([In] [MarshalAs(UnmanagedType.BStr)] string mdPosition, [In] int nIndex);

        /// <summary>
        /// Returns the component's motion-detection data as a BSTR.
        /// </summary>
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMotionDetectionData();

        [DispId(36)]
        public virtual extern void SetMotionDetectionMode([In] int mode);

        [DispId(41)]
        public virtual extern int IsAudioStreamOut();

        [DispId(42)]
        public virtual extern void SetMDMouseState([In] int lMouseState);

        [DispId(43)]
        public virtual extern int ClearAllMDMatrix();

        [DispId(44)]
        public virtual extern void UseProxy([In] int bUse);

        /// <summary>
        /// The method name is kept exactly as the component's type library spells it.
        /// </summary>
        [DispId(46)]
        public virtual extern void AmplifyAduio([In] double dbRatio);

        [DispId(47)]
        public virtual extern void EnableAmplify([In] int bAmplify);

        [DispId(49)]
        public virtual extern void SetSubFolder([In] [MarshalAs(UnmanagedType.BStr)] string sSubFolder);

        [DispId(50)]
        public virtual extern int SetFullScreen([In] int newVal);

        [DispId(51)]
        public virtual extern int IsFullScreen();

        [DispId(52)]
        public virtual extern int EnableDigitalZoom([In] int newVal);

        [DispId(53)]
        public virtual extern int SetStreamType([In] int nStreamType);

        /// <summary>
        /// The double ratio is passed as is; the integer result comes from the component.
        /// </summary>
        [DispId(54)]
        public virtual extern int SetZoomRatio([In] double dbRatio);

        [DispId(55)]
        public virtual extern double GetZoomRatio();

        /// <summary>
        /// These three proxy getters have the same shapes as on the notification interface but sit
        /// under different dispatch IDs here.
        /// </summary>
        [DispId(56)]
        public virtual extern int GetIEProxyEnable();

        [DispId(57)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIEProxy();

        [DispId(58)]
        public virtual extern int GetIEProxyPort();

        [DispId(59)]
        public virtual extern int DynamicProfile([In] int bDynamic);

        public virtual extern event _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler OnStreamOutNotify;
        public virtual extern event _IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler OnNotifyMotionAreaChanged;
    }

    /// <summary>
    /// The notification component's coclass; its dispatch IDs 7 to 13 match IDCSNoitification, and
    /// it names its own outgoing event interface.
    /// </summary>
    [ComImport]
    [Guid("22CF8705-058B-4C21-9F44-09FEC1175BEB")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("DcsCliCtrlLib._IDCSNoitificationEvents\0\0")]
    public class DCSNoitificationClass : IDCSNoitification, DCSNoitification, _IDCSNoitificationEvents_Event
    {
        [DispId(7)]
        public virtual extern void SetAuthentication([In] [MarshalAs(UnmanagedType.BStr)] string szAuth);

        [DispId(8)]
        public virtual extern void StartNotification();

        /// <summary>
        /// Returns the component's integer result, while starting the notification returns nothing.
        /// </summary>
        [DispId(9)]
        public virtual extern int StopNotification();

        [DispId(10)]
        public virtual extern void UseProxy([In] int bUse);

        [DispId(11)]
        public virtual extern int GetIEProxyEnable();

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIEProxy();

        /// <summary>
        /// Returns the port as a separate integer, while the proxy itself comes back as a string.
        /// </summary>
        [DispId(13)]
        public virtual extern int GetIEProxyPort();

        public virtual extern event _IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler OnNotifyMotionDetection;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyGPInputEventHandler OnNotifyGPInput;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyStorageFullEventHandler OnNotifyStorageFull;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler OnNotifyStorageFailure;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyInRecordingEventHandler OnNotifyInRecording;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler OnNotifyInSnapshooting;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler OnNotifyInMotionDetecting;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyGPOutputEventHandler OnNotifyGPOutput;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyCameraNameEventHandler OnNotifyCameraName;
        public virtual extern event _IDCSNoitificationEvents_OnNotifySignalEventHandler OnNotifySignal;
        public virtual extern event _IDCSNoitificationEvents_OnNotifySpeakerEventHandler OnNotifySpeaker;
        public virtual extern event _IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler OnNotifyMicrophone;
        public virtual extern event _IDCSNoitificationEvents_OnNotifySocketCloseEventHandler OnNotifySocketClose;
    }
}
