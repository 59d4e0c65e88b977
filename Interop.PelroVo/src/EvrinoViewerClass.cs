/*
 * Connects a managed program to a COM viewer control: EvrinoViewerClass forwards each call
 * through its dispatch ID, and the two helper classes carry the control's events back to managed
 * handlers. Every event subscription creates its own _DEvrinoViewerEvents_SinkHelper holding a
 * single delegate. The event provider advises that helper on one shared connection point and keeps
 * it in a list together with its cookie. Removing a handler unadvises its helper, and removing the
 * last helper of any kind releases the connection point. The next subscription then runs Init
 * again from scratch. Add and remove both lock on the provider, so the list, the connection point
 * and the cookies change under one lock.
 */
namespace PelroVo
{
    /// <summary>
    /// COM calls this object for every event on the interface, because each instance is advised on
    /// its own. ClassInterfaceType.None means COM sees only the implemented event interface, not a
    /// generated class interface. Each instance has exactly one delegate field set, so the null
    /// checks below make it forward only the event it was created for. All other events are
    /// silently ignored.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DEvrinoViewerEvents_SinkHelper : _DEvrinoViewerEvents
    {
        /// <summary>
        /// Set only by _DEvrinoViewerEvents_EventProvider.add_MDClick. It is set after Advise has
        /// returned, so an MDClick that arrives in that short gap is dropped.
        /// </summary>
        public _DEvrinoViewerEvents_MDClickEventHandler m_MDClickDelegate;

        public _DEvrinoViewerEvents_AVIPathEventHandler m_AVIPathDelegate;

        public _DEvrinoViewerEvents_LBtnDownEventHandler m_LBtnDownDelegate;

        public _DEvrinoViewerEvents_ConnStatusEventHandler m_ConnStatusDelegate;

        public _DEvrinoViewerEvents_RxVideoFrameEventHandler m_RxVideoFrameDelegate;

        public _DEvrinoViewerEvents_RxAudioFrameEventHandler m_RxAudioFrameDelegate;

        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper. The provider passes it back
        /// to Unadvise to end exactly this subscription; it stays 0 until Advise succeeds.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Invoked by the control on every advised helper. Only the helper whose m_MDClickDelegate
        /// is set calls a handler, so one MDClick reaches each subscribed handler once.
        /// </summary>
        public void MDClick(short arg1)
        {
            if ((m_MDClickDelegate != null))
            {
                this.m_MDClickDelegate(arg1);
            }
        }

        public void AVIPath(short arg1)
        {
            if ((m_AVIPathDelegate != null))
            {
                this.m_AVIPathDelegate(arg1);
            }
        }

        /// <summary>
        /// Both values are passed through in the order the control supplies them.
        /// </summary>
        public void LBtnDown(short arg1, short arg2)
        {
            if ((m_LBtnDownDelegate != null))
            {
                this.m_LBtnDownDelegate(arg1, arg2);
            }
        }

        public void ConnStatus(short arg1)
        {
            if ((m_ConnStatusDelegate != null))
            {
                this.m_ConnStatusDelegate(arg1);
            }
        }

        /// <summary>
        /// The handler gets this method's own ref parameters, not copies, so any value it writes
        /// into arg1 or arg2 becomes the value of these parameters when the method returns.
        /// </summary>
        public void RxVideoFrame(ref int arg1, ref int arg2)
        {
            if ((m_RxVideoFrameDelegate != null))
            {
                this.m_RxVideoFrameDelegate(ref arg1, ref arg2);
            }
        }

        /// <summary>
        /// Same ref pass-through as RxVideoFrame, used for the audio-frame event. When no
        /// RxAudioFrame handler is attached, both values are left untouched.
        /// </summary>
        public void RxAudioFrame(ref int arg1, ref int arg2)
        {
            if ((m_RxAudioFrameDelegate != null))
            {
                this.m_RxAudioFrameDelegate(ref arg1, ref arg2);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, in practice the event provider, creates
        /// helpers. Every helper starts with cookie 0 and no delegates.
        /// </summary>
        internal _DEvrinoViewerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MDClickDelegate = null;
            this.m_AVIPathDelegate = null;
            this.m_LBtnDownDelegate = null;
            this.m_ConnStatusDelegate = null;
            this.m_RxVideoFrameDelegate = null;
            this.m_RxAudioFrameDelegate = null;
        }
    }

    internal sealed partial class _DEvrinoViewerEvents_EventProvider : _DEvrinoViewerEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, which asks it for the event
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One entry per subscribed handler, of any event kind, in subscription order. It is null
        /// before the first add and again after the last helper is removed, and the remove methods
        /// check for that null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means "not yet initialised" or "fully torn down". Each add method tests it and
        /// calls Init lazily, so the constructor never talks to the control.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// If FindConnectionPoint throws, m_ConnectionPoint stays null, so the next add tries Init
        /// again.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Interface ID of the event interface that the connection point is looked up by. The
            // Guid(byte[]) constructor requires exactly 16 bytes.
            System.Guid tempCPGuid = new System.Guid(new byte[]
            {
                (byte)212,
                (byte)247,
                (byte)76,
                (byte)195,
                (byte)113,
                (byte)217,
                (byte)51,
                (byte)73,
                (byte)151,
                (byte)34,
                (byte)28,
                (byte)203,
                (byte)197,
                (byte)121,
                (byte)221,
                (byte)143
            });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempCPGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // A fresh list on every Init, so helpers from an earlier, torn-down connection point
            // can never be unadvised against the new one.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Lock first, so concurrent add/remove calls cannot race on Init, the list or the cookies.
        /// A handler added twice gets two helpers and two COM subscriptions, and it then needs two
        /// removals.
        /// </summary>
        public void add_MDClick(_DEvrinoViewerEvents_MDClickEventHandler h)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint
                            == null))
                {
                    this.Init();
                }
                _DEvrinoViewerEvents_SinkHelper tempSinkHelper = new _DEvrinoViewerEvents_SinkHelper();
                int tempCookie = 0;
                // If Advise throws, the helper is never added to the list. Nothing then has to be
                // unadvised, and the lazily created connection point is kept for the next attempt.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_MDClickDelegate = h;
                // The list entry is what makes later removal possible; a helper missing from it
                // could never be unadvised.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Finds the first helper whose MDClick delegate equals h; Delegate.Equals matches a new
        /// delegate built from the same target and method. It unadvises only that helper, so a
        /// handler that is not subscribed, or a remove before any add, changes nothing.
        /// </summary>
        public void remove_MDClick(_DEvrinoViewerEvents_MDClickEventHandler h)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Counts helpers of every event kind, taken before the removal. Example: one
                    // MDClick and one ConnStatus handler give tempCount 2, so removing the MDClick
                    // handler keeps the connection point alive.
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1))
                    {
                        _DEvrinoViewerEvents_SinkHelper tempSinkHelper = ((_DEvrinoViewerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_MDClickDelegate != null)
                                    && tempSinkHelper.m_MDClickDelegate.Equals(h)))
                        {
                            // The helper leaves the list before Unadvise. Every path then breaks
                            // straight away, so the loop never reads past the list that has just
                            // become shorter.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // More than one helper before this removal means others remain, so the
                            // shared connection point must stay.
                            if ((tempCount > 1))
                            {
                                break;
                            }
                            // This was the only helper: release the connection point's
                            // runtime-callable wrapper and null both fields. A later add then sees
                            // null and runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription steps as add_MDClick, with h stored in m_AVIPathDelegate. The helper
        /// shares the list and connection point with every other event kind.
        /// </summary>
        public void add_AVIPath(_DEvrinoViewerEvents_AVIPathEventHandler h)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint
                            == null))
                {
                    this.Init();
                }
                _DEvrinoViewerEvents_SinkHelper tempSinkHelper = new _DEvrinoViewerEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_AVIPathDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Matches only on m_AVIPathDelegate, so an equal delegate subscribed to another event is
        /// never removed here.
        /// </summary>
        public void remove_AVIPath(_DEvrinoViewerEvents_AVIPathEventHandler h)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1))
                    {
                        _DEvrinoViewerEvents_SinkHelper tempSinkHelper = ((_DEvrinoViewerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_AVIPathDelegate != null)
                                    && tempSinkHelper.m_AVIPathDelegate.Equals(h)))
                        {
                            // Same removal order and teardown rule as remove_MDClick: drop the
                            // list entry, unadvise, and release the connection point only when
                            // this was the last helper.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a two-argument handler; otherwise identical to the other add methods.
        /// </summary>
        public void add_LBtnDown(_DEvrinoViewerEvents_LBtnDownEventHandler h)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint
                            == null))
                {
                    this.Init();
                }
                _DEvrinoViewerEvents_SinkHelper tempSinkHelper = new _DEvrinoViewerEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_LBtnDownDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Removes one LBtnDown subscription per call, even if the same handler was added more than
        /// once.
        /// </summary>
        public void remove_LBtnDown(_DEvrinoViewerEvents_LBtnDownEventHandler h)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1))
                    {
                        _DEvrinoViewerEvents_SinkHelper tempSinkHelper = ((_DEvrinoViewerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_LBtnDownDelegate != null)
                                    && tempSinkHelper.m_LBtnDownDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Counts helpers of all kinds, so remaining handlers for other events
                            // keep the connection point open.
                            if ((tempCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy Init, Advise and record steps as the other add methods, storing h in
        /// m_ConnStatusDelegate.
        /// </summary>
        public void add_ConnStatus(_DEvrinoViewerEvents_ConnStatusEventHandler h)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint
                            == null))
                {
                    this.Init();
                }
                _DEvrinoViewerEvents_SinkHelper tempSinkHelper = new _DEvrinoViewerEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ConnStatusDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Scans in subscription order and removes the earliest matching ConnStatus helper.
        /// </summary>
        public void remove_ConnStatus(_DEvrinoViewerEvents_ConnStatusEventHandler h)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1))
                    {
                        _DEvrinoViewerEvents_SinkHelper tempSinkHelper = ((_DEvrinoViewerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_ConnStatusDelegate != null)
                                    && tempSinkHelper.m_ConnStatusDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1))
                            {
                                break;
                            }
                            // Teardown after the last helper: later ConnStatus events reach
                            // nothing until a handler is added again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handlers added here receive ref arguments through RxVideoFrame on the helper. Otherwise
        /// the steps are those of add_MDClick.
        /// </summary>
        public void add_RxVideoFrame(_DEvrinoViewerEvents_RxVideoFrameEventHandler h)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint
                            == null))
                {
                    this.Init();
                }
                _DEvrinoViewerEvents_SinkHelper tempSinkHelper = new _DEvrinoViewerEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_RxVideoFrameDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Only helpers with a non-null m_RxVideoFrameDelegate are compared, which skips helpers
        /// for the other events.
        /// </summary>
        public void remove_RxVideoFrame(_DEvrinoViewerEvents_RxVideoFrameEventHandler h)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1))
                    {
                        _DEvrinoViewerEvents_SinkHelper tempSinkHelper = ((_DEvrinoViewerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_RxVideoFrameDelegate != null)
                                    && tempSinkHelper.m_RxVideoFrameDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1))
                            {
                                break;
                            }
                            // Reached only when tempCount was 1, so no other helper of any kind
                            // still depends on the connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Last of the six add methods; same lock, lazy Init, Advise, cookie and list steps.
        /// </summary>
        public void add_RxAudioFrame(_DEvrinoViewerEvents_RxAudioFrameEventHandler h)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint
                            == null))
                {
                    this.Init();
                }
                _DEvrinoViewerEvents_SinkHelper tempSinkHelper = new _DEvrinoViewerEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_RxAudioFrameDelegate = h;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Same single-match removal as the other remove methods, keyed on m_RxAudioFrameDelegate.
        /// </summary>
        public void remove_RxAudioFrame(_DEvrinoViewerEvents_RxAudioFrameEventHandler h)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempCount); i = (i + 1))
                    {
                        _DEvrinoViewerEvents_SinkHelper tempSinkHelper = ((_DEvrinoViewerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_RxAudioFrameDelegate != null)
                                    && tempSinkHelper.m_RxAudioFrameDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempCount > 1))
                            {
                                break;
                            }
                            // Releasing here, and not in Dispose, is what drops the connection
                            // point in the normal path once every handler has been removed.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if container does not implement
        /// IConnectionPointContainer. No connection point is looked up until the first handler is
        /// added.
        /// </summary>
        public _DEvrinoViewerEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Runs the class's Finalize cleanup directly, then SuppressFinalize so the garbage
        /// collector does not run it a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// ComImport with this Guid makes `new EvrinoViewerClass()` ask COM to create the control
    /// registered under that class ID. ComSourceInterfaces names _DEvrinoViewerEvents as its event
    /// source; its string is a list ended by two null characters. The flags mark the class as
    /// creatable and as a control.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.Guid("EFFDEEEC-F9E1-4461-91D2-DAEB8CC595F1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("PelroVo._DEvrinoViewerEvents\0\0")]
    public class EvrinoViewerClass : _DEvrinoViewer, EvrinoViewer, _DEvrinoViewerEvents_Event
    {
        /// <summary>
        /// Every extern member has no managed body: the runtime forwards the call to the COM
        /// object. DispId gives the member's number in the control's dispatch interface, so it must
        /// match that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ViewerOpen();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void ViewerClose();

        /// <summary>
        /// The managed string is marshalled as a BSTR, as are all string parameters and string
        /// results marked with UnmanagedType.BStr below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void SetRemoteIP([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pCameraIP);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void StartVideoRecord();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void StopVideoRecord();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern void SetFilePath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFilePath);

        /// <summary>
        /// The control's result comes back as a managed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern bool AudioStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern void AudioStop();

        /// <summary>
        /// Returns a short, the same type the ConnStatus event carries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern short GetConnectStatus();

        /// <summary>
        /// The BSTR result is marshalled into a new managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string encode();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void SetImageSize(short Width, short Height);

        /// <summary>
        /// InBufferPtr is passed by reference, so the control can write a new int into the caller's
        /// variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern int Status(ref int InBufferPtr);

        /// <summary>
        /// Takes four shorts and returns its result as a string rather than as separate numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetMDDRect(short mdCount, short per1, short per2, short per3);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern short SetClientCookie([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CookieBuf);

        /// <summary>
        /// Takes the port as a string, not a number, and returns the control's bool result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern bool SetBasePortNumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PortStr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern bool SetStreamPortNumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PortStr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern void SetMDPage();

        /// <summary>
        /// Both coordinates are 16-bit shorts, so values must fit in −32768 to 32767.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern void SetPTLocation(short x, short y);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern void PanTilt(short Status);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern void ZoomIn(short Status);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern void UpsideDown(short Status);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern void Mirrored(short Status);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern void SetVideoFormat(short Format);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern void SetDisplayOn(short On);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern void SetFileName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pFileName);

        /// <summary>
        /// pBuf is passed by reference and BufLen by value; the int result comes from the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int GetImageRawData(ref int pBuf, int BufLen);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern short GetResolution();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern void SetFirmwareVer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string VerString);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void SetModelID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string id);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetAVIPath();

        /// <summary>
        /// index and szMDDName are passed together in one call, index as a short and the name as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern void OpenMDD(short index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szMDDName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern void OpenMSD();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void SetAVIPath();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern void SetIEMax();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern void SetMDDName(short index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szMDDName);

        /// <summary>
        /// Sends an index, a name and two corner points (x1, y1) and (x2, y2), each coordinate a
        /// short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern void SetMDDPosition(short index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szName, short x1, short y1, short x2, short y2);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern void SnapVideo();

        /// <summary>
        /// Last dispatch member (DispId 41); returns the control's short result directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern short GetSelMD();

        public virtual extern event _DEvrinoViewerEvents_MDClickEventHandler MDClick;
        public virtual extern event _DEvrinoViewerEvents_AVIPathEventHandler AVIPath;
        public virtual extern event _DEvrinoViewerEvents_LBtnDownEventHandler LBtnDown;
        public virtual extern event _DEvrinoViewerEvents_ConnStatusEventHandler ConnStatus;
        public virtual extern event _DEvrinoViewerEvents_RxVideoFrameEventHandler RxVideoFrame;
        public virtual extern event _DEvrinoViewerEvents_RxAudioFrameEventHandler RxAudioFrame;
    }
}
