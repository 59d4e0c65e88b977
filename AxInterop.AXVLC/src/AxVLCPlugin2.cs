/*
 * Wraps an ActiveX control as a Windows Forms control by deriving from AxHost. It forwards typed
 * properties to the control's AXVLC.IVLCControl2 interface and republishes its notifications as
 * .NET events. AxHost drives the lifecycle: AttachInterfaces casts the created COM object into the
 * ocx field, CreateSink builds an event multicaster and advises the control's DVLCEvents
 * connection point with it, and DetachSink disconnects that link. Every property except BackColor
 * reads ocx and throws InvalidActiveXStateException until a non-null interface is stored.
 * Subscriptions live in private delegate fields updated by lock-free compare-and-swap loops, and
 * the internal Raise methods invoke whatever handlers those fields hold.
 */
namespace AxAXVLC {
    
    
    /// <summary>
    /// Windows Forms host for the ActiveX class named by this ClsidAttribute. The constructor
    /// passes AxHost the same class id string, so the two values are kept identical.
    /// DesignTimeVisible(true) lets the control be shown in designers.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{9be31822-fdad-461b-ad51-be1d1c159921}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxVLCPlugin2 : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed interface to the running control, and AttachInterfaces is the only place that
        /// assigns it. It is null before that call, and stays null if the cast there fails. Each
        /// wrapper member checks it before use.
        /// </summary>
        private AXVLC.IVLCControl2 ocx;
        
        /// <summary>
        /// Sink object created in CreateSink with a reference back to this host. It is handed to
        /// the connection point as the receiver of DVLCEvents calls, and this field keeps it
        /// referenced while the host lives.
        /// </summary>
        private AxAXVLC.AxVLCPlugin2EventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection returned when CreateSink advises the control, and DetachSink calls Disconnect
        /// on it. It stays null if CreateSink failed; DetachSink's call then throws, and the catch
        /// there discards the exception.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for the play event, where null means no subscribers. The add and remove
        /// accessors replace it atomically, and RaiseOnplay invokes it.
        /// </summary>
        private System.EventHandler onplayEvent;
        
        private System.EventHandler onpauseEvent;
        
        private System.EventHandler onstopEvent;
        
        /// <summary>
        /// From here each backing field pairs with one MediaPlayer* event and its
        /// RaiseOnMediaPlayer* method. The fields typed System.EventHandler deliver plain EventArgs
        /// to their handlers.
        /// </summary>
        private System.EventHandler MediaPlayerNothingSpecialEvent;
        
        private System.EventHandler MediaPlayerOpeningEvent;
        
        /// <summary>
        /// Uses its own delegate type, so the matching raise method takes a
        /// DVLCEvents_MediaPlayerBufferingEvent object instead of EventArgs.
        /// </summary>
        private DVLCEvents_MediaPlayerBufferingEventHandler MediaPlayerBufferingEvent;
        
        private System.EventHandler MediaPlayerPlayingEvent;
        
        private System.EventHandler MediaPlayerPausedEvent;
        
        private System.EventHandler MediaPlayerForwardEvent;
        
        private System.EventHandler MediaPlayerBackwardEvent;
        
        private System.EventHandler MediaPlayerEncounteredErrorEvent;
        
        private System.EventHandler MediaPlayerEndReachedEvent;
        
        private System.EventHandler MediaPlayerStoppedEvent;
        
        /// <summary>
        /// Like the buffering field, these four fields use dedicated delegate types. Their raise
        /// methods take the matching DVLCEvents_* argument objects.
        /// </summary>
        private DVLCEvents_MediaPlayerTimeChangedEventHandler MediaPlayerTimeChangedEvent;
        
        private DVLCEvents_MediaPlayerPositionChangedEventHandler MediaPlayerPositionChangedEvent;
        
        private DVLCEvents_MediaPlayerSeekableChangedEventHandler MediaPlayerSeekableChangedEvent;
        
        private DVLCEvents_MediaPlayerPausableChangedEventHandler MediaPlayerPausableChangedEvent;
        
        /// <summary>
        /// Hands the class id string to AxHost, which uses it to create the COM instance later.
        /// Nothing else happens here, so ocx stays null until AttachInterfaces runs.
        /// </summary>
        public AxVLCPlugin2() : 
                base("9be31822-fdad-461b-ad51-be1d1c159921") {
        }
        
        /// <summary>
        /// Forwarded to the control's AutoLoop. DesignerSerializationVisibility.Hidden appears on
        /// every property in this class. It keeps the Windows Forms designer from writing the value
        /// into form initialization code, so a design-time setting is not persisted that way.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual bool AutoLoop {
            // Each forwarding accessor has this shape. When ocx is null it throws
            // InvalidActiveXStateException with the property name and the Get or Set kind;
            // otherwise it calls the COM interface. Nothing is cached, so each read returns what
            // the control reports at that moment.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoLoop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoLoop;
            }
            // The value goes to the control untouched. No validation or change notification
            // happens on the .NET side.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoLoop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoLoop = value;
            }
        }
        
        /// <summary>
        /// Same pass-through as AutoLoop, for the control's AutoPlay. Reading or writing it before
        /// AttachInterfaces has run throws; the value is not stored for later.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual bool AutoPlay {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoPlay;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoPlay = value;
            }
        }
        
        /// <summary>
        /// String pass-through. The setter checks only that ocx exists, so null or any text is
        /// handed to the control unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string BaseURL {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BaseURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BaseURL;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BaseURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BaseURL = value;
            }
        }
        
        /// <summary>
        /// Integer pass-through to ocx.StartTime. The wrapper applies no range check or unit
        /// conversion, so the control alone decides how the number is read.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual int StartTime {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StartTime;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StartTime = value;
            }
        }
        
        /// <summary>
        /// String pass-through to ocx.MRL, with the same ocx-null guard as the other forwarded
        /// properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual string MRL {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MRL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MRL;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MRL", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MRL = value;
            }
        }
        
        /// <summary>
        /// Read-only, with no setter, so only the PropertyGet kind of invalid-state exception can
        /// occur here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string VersionInfo {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VersionInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VersionInfo;
            }
        }
        
        /// <summary>
        /// Maps to ocx.Visible, the control's own visibility flag, under a name kept apart from the
        /// inherited Control.Visible, which governs the host window. Setting one does not set the
        /// other in this code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual bool CtlVisible {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Visible;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Visible = value;
            }
        }
        
        /// <summary>
        /// Integer pass-through to ocx.Volume. This class clamps nothing, so a negative or very
        /// large value is forwarded as is.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual int Volume {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Volume", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Volume;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Volume", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Volume = value;
            }
        }
        
        /// <summary>
        /// Unlike the other properties, this one never throws when no control is present; it falls
        /// back to AxHost's own BackColor. ComAliasName records that the control's value is an
        /// unsigned 32-bit OLE color, and Browsable(true) keeps it in the property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.UInt32")]
        [System.ComponentModel.Browsable(true)]
        public override System.Drawing.Color BackColor {
            get {
                // The control's color is read only when ocx is set and PropsValid() reports its
                // properties usable. GetColorFromOleColor converts the OLE color into a
                // System.Drawing.Color.
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return System.Windows.Forms.AxHost.GetColorFromOleColor(this.ocx.BackColor);
                }
                // Before the control is attached, or while its properties are not valid, the value
                // stored on the base class is returned.
                return base.BackColor;
            }
            set {
                // Storing in the base first keeps a color set before attachment, and the getter's
                // fallback returns it.
                base.BackColor = value;
                // With a live control, the same color is also converted by GetOleColorFromColor
                // and written to it. Without one, only the base copy changes.
                if ((this.ocx != null)) {
                    this.ocx.BackColor = System.Windows.Forms.AxHost.GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Bool pass-through to ocx.Toolbar under the usual null guard.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual bool Toolbar {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Toolbar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Toolbar;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Toolbar", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Toolbar = value;
            }
        }
        
        /// <summary>
        /// Returns the control's audio sub-object as AXVLC.IVLCAudio, and Browsable(false) hides it
        /// from the property grid. Each get makes a new call to the control; whether the same
        /// object comes back each time is up to the control.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual AXVLC.IVLCAudio audio {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("audio", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.audio;
            }
        }
        
        /// <summary>
        /// Read-only access to the control's input sub-object, guarded and hidden the same way as
        /// audio.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual AXVLC.IVLCInput input {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("input", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.input;
            }
        }
        
        /// <summary>
        /// Read-only access to the control's playlist sub-object. It throws
        /// InvalidActiveXStateException when ocx is null, like the other getters.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual AXVLC.IVLCPlaylist playlist {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("playlist", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.playlist;
            }
        }
        
        /// <summary>
        /// Read-only access to the subtitle sub-object, hidden from the property grid and guarded
        /// on ocx.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual AXVLC.IVLCSubtitle subtitle {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("subtitle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.subtitle;
            }
        }
        
        /// <summary>
        /// Read-only access to the video sub-object, with the same guard and Browsable(false) as
        /// its siblings.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual AXVLC.IVLCVideo video {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("video", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.video;
            }
        }
        
        /// <summary>
        /// Bool pass-through to ocx.FullscreenEnabled. Unlike the sub-object properties it carries
        /// no Browsable(false), and it shares the usual null guard.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual bool FullscreenEnabled {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FullscreenEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FullscreenEnabled;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FullscreenEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FullscreenEnabled = value;
            }
        }
        
        /// <summary>
        /// Read-only access to the control's media description sub-object, typed as
        /// AXVLC.IVLCMediaDescription and hidden from the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual AXVLC.IVLCMediaDescription mediaDescription {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("mediaDescription", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.mediaDescription;
            }
        }
        
        /// <summary>
        /// Each event in this class stores its subscribers in its own private field and updates it
        /// with this same lock-free loop. Add and remove can therefore run on different threads
        /// without a lock. Only the field and the delegate type change from event to event.
        /// </summary>
        public event System.EventHandler play {
            add {
                System.EventHandler handler;
                // Snapshot of the current invocation list. Delegates are immutable, so building a
                // new list from this snapshot never disturbs a list another thread is reading or
                // invoking.
                handler = this.onplayEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    // Combine appends value to the end of the snapshot's list. If the snapshot is
                    // null the result is value itself, and if value is null the snapshot comes
                    // back unchanged, so subscribing null adds nothing.
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    // CompareExchange stores newValue only if the field still equals assumedValue,
                    // and it returns what the field held either way. Example: the field holds A
                    // and this thread builds A+B, but another thread has meanwhile stored A+C. The
                    // exchange sees A+C, leaves it and returns it, the loop repeats, and the next
                    // pass combines A+C with B, so neither subscription is lost.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onplayEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            // Unsubscribe mirrors subscribe: it swaps in the list without value under the same
            // compare-and-swap loop.
            remove {
                System.EventHandler handler;
                handler = this.onplayEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    // Remove takes out the last occurrence of value's invocation list, and if that
                    // is absent the snapshot is returned unchanged. Removing the only handler
                    // yields null, which the raise method treats as no subscribers.
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    // Same retry rule as in add: a concurrent change makes CompareExchange return
                    // a different list, and the removal is recomputed from that newer list.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onplayEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Subscribers land in onpauseEvent and are run by RaiseOnpause. Adding the same handler
        /// twice stores it twice, so it runs twice per raise and needs two removals.
        /// </summary>
        public event System.EventHandler pause {
            add {
                System.EventHandler handler;
                handler = this.onpauseEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onpauseEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            // Removing a handler that was never added leaves onpauseEvent as it is. If no other
            // thread changed the field, the exchange writes back the same list and the loop ends
            // after one pass.
            remove {
                System.EventHandler handler;
                handler = this.onpauseEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onpauseEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Backed by onstopEvent and fired by RaiseOnstop. Like play and pause, it carries plain
        /// EventArgs.
        /// </summary>
        public event System.EventHandler stop {
            add {
                System.EventHandler handler;
                handler = this.onstopEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onstopEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.onstopEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onstopEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Each MediaPlayer* event from here down has a backing field named after it with an Event
        /// suffix, and a raise method named RaiseOn plus the event name.
        /// </summary>
        public event System.EventHandler MediaPlayerNothingSpecial {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerNothingSpecialEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerNothingSpecialEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerNothingSpecialEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerNothingSpecialEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Plain EventHandler event backed by MediaPlayerOpeningEvent, with the same
        /// compare-and-swap add and remove.
        /// </summary>
        public event System.EventHandler MediaPlayerOpening {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerOpeningEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerOpeningEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerOpeningEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerOpeningEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Uses the DVLCEvents_MediaPlayerBufferingEventHandler delegate, so handlers receive a
        /// DVLCEvents_MediaPlayerBufferingEvent object instead of EventArgs. The cast after Combine
        /// restores that delegate type, because Combine returns a plain Delegate.
        /// </summary>
        public event DVLCEvents_MediaPlayerBufferingEventHandler MediaPlayerBuffering {
            add {
                DVLCEvents_MediaPlayerBufferingEventHandler handler;
                handler = this.MediaPlayerBufferingEvent;
                DVLCEvents_MediaPlayerBufferingEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerBufferingEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerBufferingEventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerBufferingEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                DVLCEvents_MediaPlayerBufferingEventHandler handler;
                handler = this.MediaPlayerBufferingEvent;
                DVLCEvents_MediaPlayerBufferingEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerBufferingEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerBufferingEventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerBufferingEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// The loop makes no separate re-read of MediaPlayerPlayingEvent: the value returned by
        /// CompareExchange serves as the snapshot for the next try.
        /// </summary>
        public event System.EventHandler MediaPlayerPlaying {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerPlayingEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPlayingEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerPlayingEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPlayingEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Separate from the pause event above: each has its own field and raise method. Nothing
        /// here links the two, so a handler on one does not receive the other.
        /// </summary>
        public event System.EventHandler MediaPlayerPaused {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerPausedEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPausedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerPausedEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPausedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Backed by MediaPlayerForwardEvent and raised only through RaiseOnMediaPlayerForward.
        /// </summary>
        public event System.EventHandler MediaPlayerForward {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerForwardEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerForwardEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerForwardEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerForwardEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Backed by MediaPlayerBackwardEvent, with handlers run by RaiseOnMediaPlayerBackward.
        /// </summary>
        public event System.EventHandler MediaPlayerBackward {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerBackwardEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerBackwardEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerBackwardEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerBackwardEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Carries only EventArgs, so the raise method passes along no error detail of its own.
        /// </summary>
        public event System.EventHandler MediaPlayerEncounteredError {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerEncounteredErrorEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerEncounteredErrorEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerEncounteredErrorEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerEncounteredErrorEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Backed by MediaPlayerEndReachedEvent. Once the last handler is removed the field returns
        /// to null and raising does nothing.
        /// </summary>
        public event System.EventHandler MediaPlayerEndReached {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerEndReachedEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerEndReachedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerEndReachedEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerEndReachedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Backed by MediaPlayerStoppedEvent, and separate from the stop event declared earlier.
        /// </summary>
        public event System.EventHandler MediaPlayerStopped {
            add {
                System.EventHandler handler;
                handler = this.MediaPlayerStoppedEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerStoppedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                System.EventHandler handler;
                handler = this.MediaPlayerStoppedEvent;
                System.EventHandler assumedValue;
                do {
                    assumedValue = handler;
                    System.EventHandler newValue;
                    newValue = ((System.EventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerStoppedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Uses the DVLCEvents_MediaPlayerTimeChangedEventHandler delegate type, so its handlers
        /// take a DVLCEvents_MediaPlayerTimeChangedEvent argument.
        /// </summary>
        public event DVLCEvents_MediaPlayerTimeChangedEventHandler MediaPlayerTimeChanged {
            add {
                DVLCEvents_MediaPlayerTimeChangedEventHandler handler;
                handler = this.MediaPlayerTimeChangedEvent;
                DVLCEvents_MediaPlayerTimeChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerTimeChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerTimeChangedEventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerTimeChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                DVLCEvents_MediaPlayerTimeChangedEventHandler handler;
                handler = this.MediaPlayerTimeChangedEvent;
                DVLCEvents_MediaPlayerTimeChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerTimeChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerTimeChangedEventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerTimeChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Uses the DVLCEvents_MediaPlayerPositionChangedEventHandler delegate type, with the same
        /// lock-free subscription loop.
        /// </summary>
        public event DVLCEvents_MediaPlayerPositionChangedEventHandler MediaPlayerPositionChanged {
            add {
                DVLCEvents_MediaPlayerPositionChangedEventHandler handler;
                handler = this.MediaPlayerPositionChangedEvent;
                DVLCEvents_MediaPlayerPositionChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerPositionChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerPositionChangedEventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPositionChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                DVLCEvents_MediaPlayerPositionChangedEventHandler handler;
                handler = this.MediaPlayerPositionChangedEvent;
                DVLCEvents_MediaPlayerPositionChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerPositionChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerPositionChangedEventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPositionChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Handlers take a DVLCEvents_MediaPlayerSeekableChangedEvent argument, and they are stored
        /// in MediaPlayerSeekableChangedEvent.
        /// </summary>
        public event DVLCEvents_MediaPlayerSeekableChangedEventHandler MediaPlayerSeekableChanged {
            add {
                DVLCEvents_MediaPlayerSeekableChangedEventHandler handler;
                handler = this.MediaPlayerSeekableChangedEvent;
                DVLCEvents_MediaPlayerSeekableChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerSeekableChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerSeekableChangedEventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerSeekableChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                DVLCEvents_MediaPlayerSeekableChangedEventHandler handler;
                handler = this.MediaPlayerSeekableChangedEvent;
                DVLCEvents_MediaPlayerSeekableChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerSeekableChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerSeekableChangedEventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerSeekableChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Handlers take a DVLCEvents_MediaPlayerPausableChangedEvent argument, and they are stored
        /// in MediaPlayerPausableChangedEvent.
        /// </summary>
        public event DVLCEvents_MediaPlayerPausableChangedEventHandler MediaPlayerPausableChanged {
            add {
                DVLCEvents_MediaPlayerPausableChangedEventHandler handler;
                handler = this.MediaPlayerPausableChangedEvent;
                DVLCEvents_MediaPlayerPausableChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerPausableChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerPausableChangedEventHandler)(System.Delegate.Combine(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPausableChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
            remove {
                DVLCEvents_MediaPlayerPausableChangedEventHandler handler;
                handler = this.MediaPlayerPausableChangedEvent;
                DVLCEvents_MediaPlayerPausableChangedEventHandler assumedValue;
                do {
                    assumedValue = handler;
                    DVLCEvents_MediaPlayerPausableChangedEventHandler newValue;
                    newValue = ((DVLCEvents_MediaPlayerPausableChangedEventHandler)(System.Delegate.Remove(assumedValue, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.MediaPlayerPausableChangedEvent, newValue, assumedValue);
                }
                while ((handler != assumedValue));
            }
        }
        
        /// <summary>
        /// Called by AxHost to hook the control's events. It builds the multicaster and advises the
        /// control's DVLCEvents connection point with it, keeping the returned cookie for
        /// DetachSink.
        /// </summary>
        protected override void CreateSink() {
            // Any exception from either step is swallowed, and the host keeps running. If the
            // advise did not complete, no notification from the control reaches these events, and
            // cookie may stay null.
            try {
                // Passing this instance gives the multicaster a reference back to this host.
                this.eventMulticaster = new AxAXVLC.AxVLCPlugin2EventMulticaster(this);
                // Uses ocx, so it depends on AttachInterfaces having already stored the interface.
                // The typeof argument selects which connection point of the control is advised.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(AXVLC.DVLCEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called by AxHost to unhook events. Disconnecting the cookie ends the advise made in
        /// CreateSink.
        /// </summary>
        protected override void DetachSink() {
            try {
                // If CreateSink never set cookie, this throws NullReferenceException. The catch
                // discards it, so detaching a host that was never advised stays silent.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called by AxHost once the COM object exists. It casts the object to AXVLC.IVLCControl2
        /// and stores it in ocx, the only assignment to that field.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // If GetOcx returns an object lacking that interface, the cast throws
                // InvalidCastException and the catch discards it. A null result casts to null
                // without error. Either way ocx stays null, and every property except BackColor
                // then throws InvalidActiveXStateException.
                this.ocx = ((AXVLC.IVLCControl2)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Fires play synchronously on the calling thread with the given sender and arguments. With
        /// no subscribers the field is null and the call does nothing.
        /// </summary>
        internal void RaiseOnplay(object sender, System.EventArgs e) {
            if ((this.onplayEvent != null)) {
                this.onplayEvent(sender, e);
            }
        }
        
        /// <summary>
        /// If a handler throws, the exception propagates to the caller of RaiseOnpause, and
        /// handlers later in the list do not run.
        /// </summary>
        internal void RaiseOnpause(object sender, System.EventArgs e) {
            if ((this.onpauseEvent != null)) {
                this.onpauseEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes onstopEvent with the caller's sender and arguments, unchanged.
        /// </summary>
        internal void RaiseOnstop(object sender, System.EventArgs e) {
            if ((this.onstopEvent != null)) {
                this.onstopEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Nothing in this class calls these internal methods, and only code in the same assembly
        /// can use them to fire the matching public events.
        /// </summary>
        internal void RaiseOnMediaPlayerNothingSpecial(object sender, System.EventArgs e) {
            if ((this.MediaPlayerNothingSpecialEvent != null)) {
                this.MediaPlayerNothingSpecialEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Handlers see whatever sender the caller passes in, which need not be this host.
        /// </summary>
        internal void RaiseOnMediaPlayerOpening(object sender, System.EventArgs e) {
            if ((this.MediaPlayerOpeningEvent != null)) {
                this.MediaPlayerOpeningEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the DVLCEvents_MediaPlayerBufferingEvent object through unchanged, so handlers
        /// share the exact instance the caller built.
        /// </summary>
        internal void RaiseOnMediaPlayerBuffering(object sender, DVLCEvents_MediaPlayerBufferingEvent e) {
            if ((this.MediaPlayerBufferingEvent != null)) {
                this.MediaPlayerBufferingEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Runs every MediaPlayerPlaying handler in subscription order before returning.
        /// </summary>
        internal void RaiseOnMediaPlayerPlaying(object sender, System.EventArgs e) {
            if ((this.MediaPlayerPlayingEvent != null)) {
                this.MediaPlayerPlayingEvent(sender, e);
            }
        }
        
        internal void RaiseOnMediaPlayerPaused(object sender, System.EventArgs e) {
            if ((this.MediaPlayerPausedEvent != null)) {
                this.MediaPlayerPausedEvent(sender, e);
            }
        }
        
        internal void RaiseOnMediaPlayerForward(object sender, System.EventArgs e) {
            if ((this.MediaPlayerForwardEvent != null)) {
                this.MediaPlayerForwardEvent(sender, e);
            }
        }
        
        internal void RaiseOnMediaPlayerBackward(object sender, System.EventArgs e) {
            if ((this.MediaPlayerBackwardEvent != null)) {
                this.MediaPlayerBackwardEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the caller's EventArgs to MediaPlayerEncounteredError subscribers. With none
        /// subscribed, the error notification is simply dropped.
        /// </summary>
        internal void RaiseOnMediaPlayerEncounteredError(object sender, System.EventArgs e) {
            if ((this.MediaPlayerEncounteredErrorEvent != null)) {
                this.MediaPlayerEncounteredErrorEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Invokes MediaPlayerEndReached handlers in the order they were added.
        /// </summary>
        internal void RaiseOnMediaPlayerEndReached(object sender, System.EventArgs e) {
            if ((this.MediaPlayerEndReachedEvent != null)) {
                this.MediaPlayerEndReachedEvent(sender, e);
            }
        }
        
        internal void RaiseOnMediaPlayerStopped(object sender, System.EventArgs e) {
            if ((this.MediaPlayerStoppedEvent != null)) {
                this.MediaPlayerStoppedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Delivers the caller's DVLCEvents_MediaPlayerTimeChangedEvent object to every
        /// MediaPlayerTimeChanged handler, in subscription order.
        /// </summary>
        internal void RaiseOnMediaPlayerTimeChanged(object sender, DVLCEvents_MediaPlayerTimeChangedEvent e) {
            if ((this.MediaPlayerTimeChangedEvent != null)) {
                this.MediaPlayerTimeChangedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same null check and direct invoke as the other raise methods, using the position-changed
        /// argument type.
        /// </summary>
        internal void RaiseOnMediaPlayerPositionChanged(object sender, DVLCEvents_MediaPlayerPositionChangedEvent e) {
            if ((this.MediaPlayerPositionChangedEvent != null)) {
                this.MediaPlayerPositionChangedEvent(sender, e);
            }
        }
        
        internal void RaiseOnMediaPlayerSeekableChanged(object sender, DVLCEvents_MediaPlayerSeekableChangedEvent e) {
            if ((this.MediaPlayerSeekableChangedEvent != null)) {
                this.MediaPlayerSeekableChangedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Last of the raise methods. Like the rest, it returns only after all
        /// MediaPlayerPausableChanged handlers have run or one has thrown.
        /// </summary>
        internal void RaiseOnMediaPlayerPausableChanged(object sender, DVLCEvents_MediaPlayerPausableChangedEvent e) {
            if ((this.MediaPlayerPausableChangedEvent != null)) {
                this.MediaPlayerPausableChangedEvent(sender, e);
            }
        }
    }
}
