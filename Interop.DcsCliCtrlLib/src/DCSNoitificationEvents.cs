/*
 * Silences warning 1591 (missing XML documentation on public members) for the whole file and
 * restores it at the end. The file connects .NET delegates to the COM connection point of the
 * _IDCSNoitificationEvents outgoing interface. The event provider wraps a connection point
 * container and looks up the connection point only on the first add_ call. Each add_ call creates
 * a new sink helper, advises it with the connection point, stores the returned cookie and keeps
 * the helper in a list. The COM source calls every advised helper, and each helper forwards only
 * to the single delegate it holds. A remove_ call unadvises the first matching helper; when no
 * helper is left, it releases the connection point and resets the provider to its starting state.
 */
#pragma warning disable 1591

namespace DcsCliCtrlLib {
    
    
    /// <summary>
    /// Sink object passed to IConnectionPoint.Advise. ClassInterfaceType.None means COM sees only
    /// the _IDCSNoitificationEvents interface it implements, and FHidden marks the type as hidden
    /// in the type library. The provider creates one helper per add_ call and sets exactly one of
    /// its delegate fields. The source still calls every method on every advised helper, so the
    /// null checks decide which calls reach user code.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IDCSNoitificationEvents_SinkHelper : _IDCSNoitificationEvents {
        
        /// <summary>
        /// Public so the provider can set it after Advise and compare it during removal; null on
        /// helpers created for any other event.
        /// </summary>
        public _IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler m_OnNotifyMotionDetectionDelegate;
        
        /// <summary>
        /// Set only by add_OnNotifyGPInput; a helper with this field set receives motion, storage
        /// and other calls too, but drops them.
        /// </summary>
        public _IDCSNoitificationEvents_OnNotifyGPInputEventHandler m_OnNotifyGPInputDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyStorageFullEventHandler m_OnNotifyStorageFullDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler m_OnNotifyStorageFailureDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyInRecordingEventHandler m_OnNotifyInRecordingDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler m_OnNotifyInSnapshootingDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler m_OnNotifyInMotionDetectingDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyGPOutputEventHandler m_OnNotifyGPOutputDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyCameraNameEventHandler m_OnNotifyCameraNameDelegate;
        
        public _IDCSNoitificationEvents_OnNotifySignalEventHandler m_OnNotifySignalDelegate;
        
        public _IDCSNoitificationEvents_OnNotifySpeakerEventHandler m_OnNotifySpeakerDelegate;
        
        public _IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler m_OnNotifyMicrophoneDelegate;
        
        public _IDCSNoitificationEvents_OnNotifySocketCloseEventHandler m_OnNotifySocketCloseDelegate;
        
        /// <summary>
        /// Cookie returned by Advise for this helper; the provider passes it to Unadvise when
        /// removing the helper. It stays 0 until Advise has returned.
        /// </summary>
        public int m_dwCookie;
        
        // Methods
        public void OnNotifyMotionDetection(int a, int b) {
            // Without this check, every helper not made for motion detection would throw a
            // NullReferenceException back into the source on each notification.
            if ((this.m_OnNotifyMotionDetectionDelegate != null)) {
                // Runs synchronously on whatever thread the source uses for the call; any
                // exception the handler throws leaves this method toward that caller.
                this.m_OnNotifyMotionDetectionDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Same forwarding pattern with two integers; only a helper built by add_OnNotifyGPInput
        /// passes the call on.
        /// </summary>
        public void OnNotifyGPInput(int a, int b) {
            if ((this.m_OnNotifyGPInputDelegate != null)) {
                this.m_OnNotifyGPInputDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Two-integer forward to the storage-full delegate. When three helpers are advised, the
        /// source makes three calls here, and at most the matching one acts.
        /// </summary>
        public void OnNotifyStorageFull(int a, int b) {
            if ((this.m_OnNotifyStorageFullDelegate != null)) {
                this.m_OnNotifyStorageFullDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Two-integer forward to the storage-failure delegate; a missing handler makes the call a
        /// no-op.
        /// </summary>
        public void OnNotifyStorageFailure(int a, int b) {
            if ((this.m_OnNotifyStorageFailureDelegate != null)) {
                this.m_OnNotifyStorageFailureDelegate(a, b);
            }
        }
        
        /// <summary>
        /// From here on, the notifications carry a single integer argument, passed through
        /// unchanged.
        /// </summary>
        public void OnNotifyInRecording(int a) {
            if ((this.m_OnNotifyInRecordingDelegate != null)) {
                this.m_OnNotifyInRecordingDelegate(a);
            }
        }
        
        /// <summary>
        /// Forwards to the delegate installed by add_OnNotifyInSnapshooting, if this helper was
        /// made for it.
        /// </summary>
        public void OnNotifyInSnapshooting(int a) {
            if ((this.m_OnNotifyInSnapshootingDelegate != null)) {
                this.m_OnNotifyInSnapshootingDelegate(a);
            }
        }
        
        /// <summary>
        /// Forwards to the delegate installed by add_OnNotifyInMotionDetecting. This is a separate
        /// field from the motion detection delegate, so handlers for the two events never see each
        /// other's calls.
        /// </summary>
        public void OnNotifyInMotionDetecting(int a) {
            if ((this.m_OnNotifyInMotionDetectingDelegate != null)) {
                this.m_OnNotifyInMotionDetectingDelegate(a);
            }
        }
        
        /// <summary>
        /// Single-integer forward for the output notification, unlike the two-integer input
        /// notification above.
        /// </summary>
        public void OnNotifyGPOutput(int a) {
            if ((this.m_OnNotifyGPOutputDelegate != null)) {
                this.m_OnNotifyGPOutputDelegate(a);
            }
        }
        
        /// <summary>
        /// The only notification with a string argument. Whatever string the caller passes,
        /// including null, reaches the delegate unchanged.
        /// </summary>
        public void OnNotifyCameraName(string a) {
            if ((this.m_OnNotifyCameraNameDelegate != null)) {
                this.m_OnNotifyCameraNameDelegate(a);
            }
        }
        
        /// <summary>
        /// Single-integer forward to the signal delegate.
        /// </summary>
        public void OnNotifySignal(int a) {
            if ((this.m_OnNotifySignalDelegate != null)) {
                this.m_OnNotifySignalDelegate(a);
            }
        }
        
        /// <summary>
        /// Single-integer forward to the speaker delegate.
        /// </summary>
        public void OnNotifySpeaker(int a) {
            if ((this.m_OnNotifySpeakerDelegate != null)) {
                this.m_OnNotifySpeakerDelegate(a);
            }
        }
        
        /// <summary>
        /// Single-integer forward to the microphone delegate.
        /// </summary>
        public void OnNotifyMicrophone(int a) {
            if ((this.m_OnNotifyMicrophoneDelegate != null)) {
                this.m_OnNotifyMicrophoneDelegate(a);
            }
        }
        
        /// <summary>
        /// Single-integer forward to the socket-close delegate. No state in the helper or provider
        /// changes when this arrives; the helper remains advised until a remove_ call unadvises it.
        /// </summary>
        public void OnNotifySocketClose(int a) {
            if ((this.m_OnNotifySocketCloseDelegate != null)) {
                this.m_OnNotifySocketCloseDelegate(a);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider's add_ methods, creates
        /// helpers. Every field starts at 0 or null, so a new helper forwards nothing until the
        /// provider assigns one delegate.
        /// </summary>
        internal _IDCSNoitificationEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnNotifyMotionDetectionDelegate = null;
            this.m_OnNotifyGPInputDelegate = null;
            this.m_OnNotifyStorageFullDelegate = null;
            this.m_OnNotifyStorageFailureDelegate = null;
            this.m_OnNotifyInRecordingDelegate = null;
            this.m_OnNotifyInSnapshootingDelegate = null;
            this.m_OnNotifyInMotionDetectingDelegate = null;
            this.m_OnNotifyGPOutputDelegate = null;
            this.m_OnNotifyCameraNameDelegate = null;
            this.m_OnNotifySignalDelegate = null;
            this.m_OnNotifySpeakerDelegate = null;
            this.m_OnNotifyMicrophoneDelegate = null;
            this.m_OnNotifySocketCloseDelegate = null;
        }
    }
    
    /// <summary>
    /// Implements the add_/remove_ pairs of _IDCSNoitificationEvents_Event on top of one connection
    /// point. All add_ and remove_ methods lock on this instance, so they are serialized against
    /// each other. Notifications arriving on the helpers take no lock.
    /// </summary>
    internal sealed partial class _IDCSNoitificationEvents_EventProvider : _IDCSNoitificationEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Cast from the constructor argument; read only by Init to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Helpers in the order they were added. It is null before the first add and after the last
        /// helper has been removed, and Init creates it together with the connection point.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not yet connected. The add_ methods test it to decide whether to call Init,
        /// and the remove_ methods reset it when the last helper goes.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// It runs only under the lock, from an add_ method, when m_ConnectionPoint is null. At
        /// that point the list is also null, because the two are always set and cleared together.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Interface identifier passed to FindConnectionPoint, built through the Guid(byte[])
            // constructor from these 16 bytes.
            System.Guid tempGuid = new System.Guid(new byte[] {
                        163,
                        137,
                        166,
                        253,
                        47,
                        167,
                        196,
                        73,
                        137,
                        123,
                        222,
                        221,
                        210,
                        0,
                        74,
                        152});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            // The list is created only after the lookup succeeded, so a failed Init never leaves a
            // list without a connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Registers a handler for motion detection notifications. Each call advises its own new
        /// helper, even for a delegate already added. Adding the same handler twice gives two
        /// helpers, two invocations per notification, and requires two removals.
        /// </summary>
        public void add_OnNotifyMotionDetection(_IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler value) {
            lock (this) {
                // This is the lazy first-use connection: the first add_ of any event type triggers
                // Init, and later adds of any type reuse the same connection point.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Fresh helper with every delegate field null; the delegate is set only after
                // Advise has succeeded.
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // Kept on the helper so the matching remove_ can pass it to Unadvise.
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyMotionDetectionDelegate = value;
                // Recorded only after a successful Advise, so every list entry has a valid cookie.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Unregisters one registration of the handler. With a null list (nothing added, or
        /// everything removed), the call does nothing. Delegate.Equals compares method and target,
        /// so a new delegate instance for the same method on the same object still matches.
        /// </summary>
        public void remove_OnNotifyMotionDetection(_IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Captured once before any removal; it serves both as the loop bound and as
                    // the test for whether the matched helper is the last one.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // Skips the loop for an empty list. Because the list is reset to null when it
                    // empties, this case is reached only if the list is empty but still allocated.
                    if ((0 < count)) {
                        do {
                            // The list holds only sink helpers added by the add_ methods, so this
                            // cast matches every entry.
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only this event's field is compared, so helpers for other events are
                            // passed over even when they wrap the same method and target.
                            if (((helper.m_OnNotifyMotionDetectionDelegate != null) 
                                        && helper.m_OnNotifyMotionDetectionDelegate.Equals(value))) {
                                // Drops the helper from the list first, then disconnects it from
                                // the source with the cookie stored at add time.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: count 3 means two helpers remain after the removal, so
                                // the connection point stays and the loop ends here. With count 1,
                                // the list is now empty and the code falls through to release.
                                if ((count > 1)) {
                                    break;
                                }
                                // Releases the runtime's reference to the connection point.
                                // Nulling both fields afterwards makes the next add_ call run Init
                                // and fetch the connection point again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                // Only the first matching helper is removed; a handler added twice
                                // needs a second remove_ call.
                                break;
                            }
                            // When no entry matches, index reaches count and the method returns
                            // without changing anything.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy-connect, advise-then-store pattern as add_OnNotifyMotionDetection, installing
        /// the GP input delegate.
        /// </summary>
        public void add_OnNotifyGPInput(_IDCSNoitificationEvents_OnNotifyGPInputEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is attached after Advise, as in every add_ method.
                helper.m_OnNotifyGPInputDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose GP input delegate equals value; the helper list and
        /// connection point are shared with all other events.
        /// </summary>
        public void remove_OnNotifyGPInput(_IDCSNoitificationEvents_OnNotifyGPInputEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyGPInputDelegate != null) 
                                        && helper.m_OnNotifyGPInputDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other helpers remain, possibly for other events, so the shared
                                // connection point must stay.
                                if ((count > 1)) {
                                    break;
                                }
                                // Last helper of any event type is gone; the connection point is
                                // released and both fields cleared.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a storage-full handler through a newly advised helper, connecting first if
        /// needed.
        /// </summary>
        public void add_OnNotifyStorageFull(_IDCSNoitificationEvents_OnNotifyStorageFullEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyStorageFullDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one storage-full registration; a value that was never added, or a null value,
        /// leaves everything untouched.
        /// </summary>
        public void remove_OnNotifyStorageFull(_IDCSNoitificationEvents_OnNotifyStorageFullEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyStorageFullDelegate != null) 
                                        && helper.m_OnNotifyStorageFullDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count is the size before the removal; the test is greater than
                                // 1, not greater than 0.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a storage-failure handler; each call costs one Advise and one list entry.
        /// </summary>
        public void add_OnNotifyStorageFailure(_IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyStorageFailureDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one storage-failure registration by delegate equality, searching from the oldest
        /// helper.
        /// </summary>
        public void remove_OnNotifyStorageFailure(_IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyStorageFailureDelegate != null) 
                                        && helper.m_OnNotifyStorageFailureDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: count 1 and a match at index 0 empty the list, so the
                                // code goes on to release the connection point.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers an in-recording handler; a failure in Init or Advise throws before anything is
        /// stored.
        /// </summary>
        public void add_OnNotifyInRecording(_IDCSNoitificationEvents_OnNotifyInRecordingEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyInRecordingDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one in-recording registration; only the first equal delegate is unadvised.
        /// </summary>
        public void remove_OnNotifyInRecording(_IDCSNoitificationEvents_OnNotifyInRecordingEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyInRecordingDelegate != null) 
                                        && helper.m_OnNotifyInRecordingDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Keeps the connection point while other registrations exist.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers an in-snapshooting handler through its own helper and cookie.
        /// </summary>
        public void add_OnNotifyInSnapshooting(_IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyInSnapshootingDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one in-snapshooting registration; a no-op when nothing has been added or
        /// everything has been removed.
        /// </summary>
        public void remove_OnNotifyInSnapshooting(_IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyInSnapshootingDelegate != null) 
                                        && helper.m_OnNotifyInSnapshootingDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Break here leaves the connection point advised for the remaining
                                // helpers.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers an in-motion-detecting handler; it is independent of the motion detection
        /// event and has its own delegate field.
        /// </summary>
        public void add_OnNotifyInMotionDetecting(_IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyInMotionDetectingDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one in-motion-detecting registration; a motion detection handler with the same
        /// method is not matched.
        /// </summary>
        public void remove_OnNotifyInMotionDetecting(_IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyInMotionDetectingDelegate != null) 
                                        && helper.m_OnNotifyInMotionDetectingDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other helpers still rely on the connection point.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a GP output handler with the same lazy connection and per-handler Advise.
        /// </summary>
        public void add_OnNotifyGPOutput(_IDCSNoitificationEvents_OnNotifyGPOutputEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyGPOutputDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one GP output registration by delegate equality.
        /// </summary>
        public void remove_OnNotifyGPOutput(_IDCSNoitificationEvents_OnNotifyGPOutputEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyGPOutputDelegate != null) 
                                        && helper.m_OnNotifyGPOutputDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Released below only when this removal empties the list.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a camera name handler; its helper forwards a string rather than integers.
        /// </summary>
        public void add_OnNotifyCameraName(_IDCSNoitificationEvents_OnNotifyCameraNameEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyCameraNameDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one camera name registration, unadvising the first matching helper.
        /// </summary>
        public void remove_OnNotifyCameraName(_IDCSNoitificationEvents_OnNotifyCameraNameEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyCameraNameDelegate != null) 
                                        && helper.m_OnNotifyCameraNameDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Remaining helpers keep the shared connection point alive.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a signal handler through a newly advised helper.
        /// </summary>
        public void add_OnNotifySignal(_IDCSNoitificationEvents_OnNotifySignalEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifySignalDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one signal registration; searching stops at the first match.
        /// </summary>
        public void remove_OnNotifySignal(_IDCSNoitificationEvents_OnNotifySignalEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifySignalDelegate != null) 
                                        && helper.m_OnNotifySignalDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // With count greater than 1, at least one other helper is still
                                // advised.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a speaker handler, connecting on first use.
        /// </summary>
        public void add_OnNotifySpeaker(_IDCSNoitificationEvents_OnNotifySpeakerEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifySpeakerDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one speaker registration; unmatched values change nothing.
        /// </summary>
        public void remove_OnNotifySpeaker(_IDCSNoitificationEvents_OnNotifySpeakerEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifySpeakerDelegate != null) 
                                        && helper.m_OnNotifySpeakerDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Release happens only after the final helper is gone.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a microphone handler with its own helper and cookie.
        /// </summary>
        public void add_OnNotifyMicrophone(_IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifyMicrophoneDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one microphone registration by delegate equality.
        /// </summary>
        public void remove_OnNotifyMicrophone(_IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifyMicrophoneDelegate != null) 
                                        && helper.m_OnNotifyMicrophoneDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Keeps the connection point for the helpers that remain.
                                if ((count > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Registers a socket-close handler. Like every add_, it creates a separate Advise
        /// connection, so the source calls one more sink per notification.
        /// </summary>
        public void add_OnNotifySocketClose(_IDCSNoitificationEvents_OnNotifySocketCloseEventHandler value) {
            lock (this) {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDCSNoitificationEvents_SinkHelper helper = new _IDCSNoitificationEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNotifySocketCloseDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Removes one socket-close registration; the last removal of any event type releases the
        /// connection point.
        /// </summary>
        public void remove_OnNotifySocketClose(_IDCSNoitificationEvents_OnNotifySocketCloseEventHandler value) {
            lock (this) {
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IDCSNoitificationEvents_SinkHelper helper = ((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNotifySocketCloseDelegate != null) 
                                        && helper.m_OnNotifySocketCloseDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other registrations remain, so the connection point is kept.
                                if ((count > 1)) {
                                    break;
                                }
                                // Both fields go back to null, matching the state right after
                                // construction.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
        }
        
        /// <summary>
        /// Only casts the argument; for a COM object the cast queries for IConnectionPointContainer
        /// and throws InvalidCastException if that interface is not supported. No connection point
        /// is looked up until the first add_ call.
        /// </summary>
        public _IDCSNoitificationEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Unadvises every remaining helper, releases the connection point and resets the provider
        /// to its starting state, then calls GC.SuppressFinalize.
        /// </summary>
        public void Dispose() {
            lock (this) {
                if ((this.m_ConnectionPoint != null)) {
                    for (int i = 0; (i < this.m_aEventSinkHelpers.Count); i++) {
                        this.m_ConnectionPoint.Unadvise(((_IDCSNoitificationEvents_SinkHelper)(this.m_aEventSinkHelpers[i])).m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
