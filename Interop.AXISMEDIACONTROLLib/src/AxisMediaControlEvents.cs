/*
 * Lets managed handlers receive the viewer component's outgoing COM events by registering sink
 * objects on the component's connection point. The provider wraps the object passed to its
 * constructor and looks up the connection point lazily, on the first add call. It keeps every
 * registered sink in a list together with the cookie that Advise returned. Each add call creates
 * its own sink with exactly one delegate slot filled, so the component calls every sink for every
 * event and only the sink whose slot is set forwards the call. A remove call finds the first sink
 * holding an equal delegate and unadvises it by its cookie; when that was the last sink, the
 * connection point is released so the next add starts over through Init. All add and remove calls
 * lock on the provider instance.
 */
#pragma warning disable 1591

namespace AXISMEDIACONTROLLib {
    
    
    /// <summary>
    ///_IAxisMediaControlEvents
    ///</summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IAxisMediaControlEvents_SinkHelper : _IAxisMediaControlEvents {
        
        /// <summary>
        /// Each of these delegate fields is one slot. A helper created by a provider add method has
        /// exactly one slot set and the rest left null. They are public, and the provider writes
        /// and compares them directly.
        /// </summary>
        public _IAxisMediaControlEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        /// <summary>
        /// Takes no arguments; only add_OnNewImage sets it, and only remove_OnNewImage compares
        /// against it.
        /// </summary>
        public _IAxisMediaControlEvents_OnNewImageEventHandler m_OnNewImageDelegate;
        
        /// <summary>
        /// Set by add_OnClick; remove_OnClick finds a helper by calling Equals on this slot.
        /// </summary>
        public _IAxisMediaControlEvents_OnClickEventHandler m_OnClickDelegate;
        
        /// <summary>
        /// Set by add_OnDoubleClick and matched by remove_OnDoubleClick; null in every helper made
        /// for another event.
        /// </summary>
        public _IAxisMediaControlEvents_OnDoubleClickEventHandler m_OnDoubleClickDelegate;
        
        /// <summary>
        /// Filled only by add_OnMouseDown after Advise has returned the cookie.
        /// </summary>
        public _IAxisMediaControlEvents_OnMouseDownEventHandler m_OnMouseDownDelegate;
        
        /// <summary>
        /// Filled only by add_OnMouseUp; a non-null value marks the helper as a mouse-up
        /// subscriber.
        /// </summary>
        public _IAxisMediaControlEvents_OnMouseUpEventHandler m_OnMouseUpDelegate;
        
        /// <summary>
        /// Filled only by add_OnMouseMove; remove_OnMouseMove skips helpers where it is null.
        /// </summary>
        public _IAxisMediaControlEvents_OnMouseMoveEventHandler m_OnMouseMoveDelegate;
        
        /// <summary>
        /// Filled only by add_OnStatusChange; receives both status values unchanged.
        /// </summary>
        public _IAxisMediaControlEvents_OnStatusChangeEventHandler m_OnStatusChangeDelegate;
        
        /// <summary>
        /// Filled only by add_OnJoyDown; takes a single int.
        /// </summary>
        public _IAxisMediaControlEvents_OnJoyDownEventHandler m_OnJoyDownDelegate;
        
        /// <summary>
        /// Filled only by add_OnJoyUp; takes a single int, like the joy-down slot.
        /// </summary>
        public _IAxisMediaControlEvents_OnJoyUpEventHandler m_OnJoyUpDelegate;
        
        /// <summary>
        /// Filled only by add_OnMouseWheel; takes four ints, like the mouse button and move slots.
        /// </summary>
        public _IAxisMediaControlEvents_OnMouseWheelEventHandler m_OnMouseWheelDelegate;
        
        /// <summary>
        /// Filled only by add_OnUserWindowChanged; its signature mixes a short, five ints and a
        /// bool.
        /// </summary>
        public _IAxisMediaControlEvents_OnUserWindowChangedEventHandler m_OnUserWindowChangedDelegate;
        
        /// <summary>
        /// Cookie that the connection point's Advise returned for this helper. The remove methods
        /// pass it to Unadvise, so it identifies this exact registration. It stays 0 until the add
        /// method stores the real value.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The component calls this through the event interface. Every advised helper receives
        /// every event, so for most helpers the slot is null, the empty else branch runs, and the
        /// call does nothing.
        /// </summary>
        public void OnError(int A_1, string A_2) {
            if ((this.m_OnErrorDelegate != null)) {
                // Only the helper built by add_OnError gets here. It passes both values through in
                // order, with no checks or conversion.
                this.m_OnErrorDelegate(A_1, A_2);
            }
            else {
            }
        }
        
        /// <summary>
        /// Invoked once per frame notification on every helper. Only a helper with the new-image
        /// slot set calls out, and the call has no arguments.
        /// </summary>
        public void OnNewImage() {
            if ((this.m_OnNewImageDelegate != null)) {
                this.m_OnNewImageDelegate();
            }
            else {
            }
        }
        
        /// <summary>
        /// Forwards both ints unchanged when this helper was made for click events; otherwise it
        /// returns at once.
        /// </summary>
        public void OnClick(int A_1, int A_2) {
            if ((this.m_OnClickDelegate != null)) {
                this.m_OnClickDelegate(A_1, A_2);
            }
            else {
            }
        }
        
        /// <summary>
        /// Passes the four ints through in the order received. Helpers made for other events ignore
        /// the call.
        /// </summary>
        public void OnDoubleClick(int A_1, int A_2, int A_3, int A_4) {
            if ((this.m_OnDoubleClickDelegate != null)) {
                this.m_OnDoubleClickDelegate(A_1, A_2, A_3, A_4);
            }
            else {
            }
        }
        
        /// <summary>
        /// Mouse-down notifications reach every sink; only a sink holding a mouse-down delegate
        /// calls it, with the four ints in order.
        /// </summary>
        public void OnMouseDown(int A_1, int A_2, int A_3, int A_4) {
            if ((this.m_OnMouseDownDelegate != null)) {
                this.m_OnMouseDownDelegate(A_1, A_2, A_3, A_4);
            }
            else {
            }
        }
        
        /// <summary>
        /// Same forwarding as the mouse-down method, using the mouse-up slot.
        /// </summary>
        public void OnMouseUp(int A_1, int A_2, int A_3, int A_4) {
            if ((this.m_OnMouseUpDelegate != null)) {
                this.m_OnMouseUpDelegate(A_1, A_2, A_3, A_4);
            }
            else {
            }
        }
        
        /// <summary>
        /// Runs for every move the component reports, on every advised helper. Helpers without the
        /// move slot return immediately, which keeps the cost per helper small.
        /// </summary>
        public void OnMouseMove(int A_1, int A_2, int A_3, int A_4) {
            if ((this.m_OnMouseMoveDelegate != null)) {
                this.m_OnMouseMoveDelegate(A_1, A_2, A_3, A_4);
            }
            else {
            }
        }
        
        /// <summary>
        /// Forwards the two status ints unchanged, and only from the helper registered through
        /// add_OnStatusChange.
        /// </summary>
        public void OnStatusChange(int A_1, int A_2) {
            if ((this.m_OnStatusChangeDelegate != null)) {
                this.m_OnStatusChangeDelegate(A_1, A_2);
            }
            else {
            }
        }
        
        /// <summary>
        /// Single-int notification. Only the helper whose joy-down slot is set passes the value on.
        /// </summary>
        public void OnJoyDown(int A_1) {
            if ((this.m_OnJoyDownDelegate != null)) {
                this.m_OnJoyDownDelegate(A_1);
            }
            else {
            }
        }
        
        /// <summary>
        /// Mirrors OnJoyDown, using the joy-up slot.
        /// </summary>
        public void OnJoyUp(int A_1) {
            if ((this.m_OnJoyUpDelegate != null)) {
                this.m_OnJoyUpDelegate(A_1);
            }
            else {
            }
        }
        
        /// <summary>
        /// Forwards the four wheel ints in order when the wheel slot is set.
        /// </summary>
        public void OnMouseWheel(int A_1, int A_2, int A_3, int A_4) {
            if ((this.m_OnMouseWheelDelegate != null)) {
                this.m_OnMouseWheelDelegate(A_1, A_2, A_3, A_4);
            }
            else {
            }
        }
        
        /// <summary>
        /// The first argument is a short and the last a bool, matching the delegate's signature.
        /// All seven values pass through in order with no conversion.
        /// </summary>
        public void OnUserWindowChanged(System.Int16 A_1, int A_2, int A_3, int A_4, int A_5, int A_6, bool A_7) {
            if ((this.m_OnUserWindowChangedDelegate != null)) {
                this.m_OnUserWindowChangedDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7);
            }
            else {
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly creates helpers. A new helper has cookie 0 and
        /// all slots null; the add method that creates it fills one slot after Advise.
        /// </summary>
        internal _IAxisMediaControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnNewImageDelegate = null;
            this.m_OnClickDelegate = null;
            this.m_OnDoubleClickDelegate = null;
            this.m_OnMouseDownDelegate = null;
            this.m_OnMouseUpDelegate = null;
            this.m_OnMouseMoveDelegate = null;
            this.m_OnStatusChangeDelegate = null;
            this.m_OnJoyDownDelegate = null;
            this.m_OnJoyUpDelegate = null;
            this.m_OnMouseWheelDelegate = null;
            this.m_OnUserWindowChangedDelegate = null;
        }
    }
    /// <summary>
    ///_IAxisMediaControlEvents
    ///</summary>
    internal sealed partial class _IAxisMediaControlEvents_EventProvider : _IAxisMediaControlEvents_Event, global::System.IDisposable {
        
        /// <summary>
        /// Set once, in the constructor, and never cleared. This lets Init look up the connection
        /// point again after the last sink was removed and the point released.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the sinks currently advised, in add order, across all event kinds. It is null
        /// before the first add and again after the last remove, and the remove methods check for
        /// that before scanning.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not yet looked up, or released after the last remove. The add methods test it
        /// to decide whether to call Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Asks the container for the connection point of the event interface named by the GUID
        /// below, then starts an empty sink list. It is called only from add methods, with the lock
        /// held and the connection point null, so it never replaces a list that still holds advised
        /// sinks. A failing lookup throws out of the add call, leaving the connection point null.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface ID is built from sixteen bytes in Guid's byte-array layout. It must
            // name the interface the helper implements, because the component calls the helper
            // through that interface.
            global::System.Guid g = new global::System.Guid(new byte[] { 151, 36, 185, 63, 55, 206, 26, 74, 146, 117, 24, 84, 112, 12, 94, 88});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Every call advises a new helper, even for a delegate that is already registered. Adding
        /// the same handler twice therefore gives two helpers, two cookies and two calls per error,
        /// and each registration needs its own remove.
        /// </summary>
        public void add_OnError(_IAxisMediaControlEvents_OnErrorEventHandler h) {
            // Holding the provider's monitor makes Init, Advise and the list change one step with
            // respect to other adds and removes on this instance. The finally block releases the
            // monitor even when Advise or Init throws.
            global::System.Threading.Monitor.Enter(this);
            try {
                // Lazy setup: the first add, or the first add after the last remove released the
                // point, builds the connection point and a fresh list.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // One helper per subscription, not one shared helper, so each registration has its
                // own cookie and can be unadvised alone.
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                // Advise registers the helper with the component and returns the cookie. If Advise
                // throws, the helper never reaches the list, so the list holds only helpers that
                // were advised.
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                // Only this slot is set, so this helper forwards error events and ignores all
                // others.
                sinkHelper.m_OnErrorDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans from the front and removes only the first helper whose error slot equals h. If no
        /// helper matches, or no add has happened yet, the call changes nothing and raises nothing.
        /// </summary>
        public void remove_OnError(_IAxisMediaControlEvents_OnErrorEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // cnt is taken before any removal and bounds the scan. The later cnt <= 1 test
                    // relies on it being the old count.
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate Equals compares target and method (and the invocation list
                            // for combined delegates), so a new delegate for the same method on
                            // the same object matches the stored one.
                            if (((sinkHelper.m_OnErrorDelegate != null) 
                                        && sinkHelper.m_OnErrorDelegate.Equals(h))) {
                                // The helper leaves the list before Unadvise. RemoveAt shifts
                                // later entries down, and the break right after keeps the loop
                                // from reading the shifted indexes.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Because cnt is the count before RemoveAt, this is true only when
                                // the list held just this one helper. Example: with two helpers,
                                // cnt = 2 and the point is kept. When the remaining helper is
                                // removed later, cnt = 1 and the point is released.
                                if ((cnt <= 1)) {
                                    // Drops the runtime wrapper's reference to the connection
                                    // point. Both fields are then nulled, so the next add goes
                                    // through Init again.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            // No other thread can change the list during the scan because the
                            // monitor is held, and the only change inside the loop is followed by
                            // break.
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                // Releases the monitor on every path, including when Unadvise or ReleaseComObject
                // throws.
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_OnError, filling the no-argument new-image slot. The component still
        /// calls every method on this helper, but only OnNewImage forwards anything.
        /// </summary>
        public void add_OnNewImage(_IAxisMediaControlEvents_OnNewImageEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                // The cookie is stored before the slot is set; the remove scan later needs both.
                sinkHelper.m_OnNewImageDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose new-image slot equals h. Helpers registered for other
        /// events are skipped because their new-image slot is null, and the null check runs before
        /// Equals.
        /// </summary>
        public void remove_OnNewImage(_IAxisMediaControlEvents_OnNewImageEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnNewImageDelegate != null) 
                                        && sinkHelper.m_OnNewImageDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // All event kinds share one connection point and one list.
                                // Removing the last new-image helper therefore releases the point
                                // only if no helper for any other event remains.
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a click subscription with its own helper and cookie. The connection point is looked
        /// up first if none is held.
        /// </summary>
        public void add_OnClick(_IAxisMediaControlEvents_OnClickEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnClickDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Click handlers are matched by Equals on the click slot; only the first match is
        /// unadvised.
        /// </summary>
        public void remove_OnClick(_IAxisMediaControlEvents_OnClickEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnClickDelegate != null) 
                                        && sinkHelper.m_OnClickDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // cnt counts helpers of every kind. For example, one click helper
                                // plus one error helper gives cnt = 2, so removing the click
                                // helper keeps the point alive for the error helper.
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a double-click handler. Two calls with the same delegate produce two helpers,
        /// each forwarding every double-click.
        /// </summary>
        public void add_OnDoubleClick(_IAxisMediaControlEvents_OnDoubleClickEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnDoubleClickDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one double-click registration. If h was added twice, a second call is needed to
        /// remove the other helper.
        /// </summary>
        public void remove_OnDoubleClick(_IAxisMediaControlEvents_OnDoubleClickEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnDoubleClickDelegate != null) 
                                        && sinkHelper.m_OnDoubleClickDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // True only for the very last helper of any kind. Afterwards the
                                // list is null, so a further remove call does nothing until a new
                                // add runs Init.
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a mouse-down handler through a new helper. Init runs first if no connection
        /// point is held.
        /// </summary>
        public void add_OnMouseDown(_IAxisMediaControlEvents_OnMouseDownEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnMouseDownDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finds the first helper whose mouse-down slot equals h. Helpers for mouse-up, mouse-move
        /// and other events never match because their mouse-down slot is null.
        /// </summary>
        public void remove_OnMouseDown(_IAxisMediaControlEvents_OnMouseDownEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnMouseDownDelegate != null) 
                                        && sinkHelper.m_OnMouseDownDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Nulling the list here is why every remove method checks
                                    // m_aEventSinkHelpers for null before reading its Count.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a mouse-up handler. The helper gets its cookie from Advise before the slot is
        /// filled and the helper is listed.
        /// </summary>
        public void add_OnMouseUp(_IAxisMediaControlEvents_OnMouseUpEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnMouseUpDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one mouse-up registration by delegate equality and unadvises it with its stored
        /// cookie.
        /// </summary>
        public void remove_OnMouseUp(_IAxisMediaControlEvents_OnMouseUpEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnMouseUpDelegate != null) 
                                        && sinkHelper.m_OnMouseUpDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a mouse-move handler. Every move then calls all advised helpers, and only this
        /// one forwards.
        /// </summary>
        public void add_OnMouseMove(_IAxisMediaControlEvents_OnMouseMoveEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnMouseMoveDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first mouse-move helper equal to h. The scan stops at the first match, so
        /// duplicates stay registered.
        /// </summary>
        public void remove_OnMouseMove(_IAxisMediaControlEvents_OnMouseMoveEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnMouseMoveDelegate != null) 
                                        && sinkHelper.m_OnMouseMoveDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a status-change handler on the shared connection point, starting it through
        /// Init if needed.
        /// </summary>
        public void add_OnStatusChange(_IAxisMediaControlEvents_OnStatusChangeEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnStatusChangeDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one status-change registration. When the list held only this helper, the
        /// connection point is released as well.
        /// </summary>
        public void remove_OnStatusChange(_IAxisMediaControlEvents_OnStatusChangeEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnStatusChangeDelegate != null) 
                                        && sinkHelper.m_OnStatusChangeDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a joystick-down handler with its own cookie.
        /// </summary>
        public void add_OnJoyDown(_IAxisMediaControlEvents_OnJoyDownEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnJoyDownDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first joy-down helper equal to h; the joy-up helpers are separate and
        /// untouched.
        /// </summary>
        public void remove_OnJoyDown(_IAxisMediaControlEvents_OnJoyDownEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnJoyDownDelegate != null) 
                                        && sinkHelper.m_OnJoyDownDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a joystick-up handler with a fresh helper and cookie.
        /// </summary>
        public void add_OnJoyUp(_IAxisMediaControlEvents_OnJoyUpEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnJoyUpDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first joy-up helper equal to h; if none matches, nothing is unadvised.
        /// </summary>
        public void remove_OnJoyUp(_IAxisMediaControlEvents_OnJoyUpEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnJoyUpDelegate != null) 
                                        && sinkHelper.m_OnJoyUpDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a wheel handler. The same delegate added twice gets two helpers.
        /// </summary>
        public void add_OnMouseWheel(_IAxisMediaControlEvents_OnMouseWheelEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnMouseWheelDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first wheel helper equal to h and unadvises its cookie.
        /// </summary>
        public void remove_OnMouseWheel(_IAxisMediaControlEvents_OnMouseWheelEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnMouseWheelDelegate != null) 
                                        && sinkHelper.m_OnMouseWheelDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Registers a user-window-changed handler. The helper forwards all seven values unchanged.
        /// </summary>
        public void add_OnUserWindowChanged(_IAxisMediaControlEvents_OnUserWindowChangedEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IAxisMediaControlEvents_SinkHelper sinkHelper = new _IAxisMediaControlEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_OnUserWindowChangedDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one user-window-changed registration with the same first-match, release-on-last
        /// rule as the other remove methods.
        /// </summary>
        public void remove_OnUserWindowChanged(_IAxisMediaControlEvents_OnUserWindowChangedEventHandler h) {
            global::System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do {
                            _IAxisMediaControlEvents_SinkHelper sinkHelper = ((_IAxisMediaControlEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sinkHelper.m_OnUserWindowChangedDelegate != null) 
                                        && sinkHelper.m_OnUserWindowChangedDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if ((cnt <= 1)) {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps the component object as the connection point container. Casting a COM object
        /// queries it for that interface and throws InvalidCastException if the object does not
        /// support it. The connection point itself is not looked up until the first add.
        /// </summary>
        public _IAxisMediaControlEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the instance's finalization logic directly, then tells the garbage collector not to
        /// call the finalizer for this instance later, so that logic does not run a second time.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }
    }
}
