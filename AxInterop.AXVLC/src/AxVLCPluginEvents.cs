/*
 * Turns callbacks on the DVLCEvents interface into calls on the Raise methods of an AxVLCPlugin,
 * passing that plugin as the sender. Callbacks without data each get a new System.EventArgs. The
 * five callbacks that carry a value wrap it in one of the small holder classes declared here,
 * which keep it unchanged in a public field. The multicaster's only state is the parent reference
 * set in its constructor; a null parent makes every callback throw NullReferenceException.
 */
namespace AxAXVLC {
    
    
    public class DVLCEvents_MediaPlayerBufferingEvent {
        
        /// <summary>
        /// Receives the buffering value exactly as given to the constructor; no range or unit is
        /// checked.
        /// </summary>
        public int cache;
        
        public DVLCEvents_MediaPlayerBufferingEvent(int cache) {
            this.cache = cache;
        }
    }
    
    public class DVLCEvents_MediaPlayerTimeChangedEvent {
        
        /// <summary>
        /// Holds the time argument of MediaPlayerTimeChanged unchanged.
        /// </summary>
        public int time;
        
        public DVLCEvents_MediaPlayerTimeChangedEvent(int time) {
            this.time = time;
        }
    }
    
    public class DVLCEvents_MediaPlayerPositionChangedEvent {
        
        /// <summary>
        /// Holds the position argument of MediaPlayerPositionChanged unchanged; it stays an int,
        /// with no scaling.
        /// </summary>
        public int position;
        
        public DVLCEvents_MediaPlayerPositionChangedEvent(int position) {
            this.position = position;
        }
    }
    
    public class DVLCEvents_MediaPlayerSeekableChangedEvent {
        
        /// <summary>
        /// True or false exactly as passed to MediaPlayerSeekableChanged.
        /// </summary>
        public bool seekable;
        
        public DVLCEvents_MediaPlayerSeekableChangedEvent(bool seekable) {
            this.seekable = seekable;
        }
    }
    
    public class DVLCEvents_MediaPlayerPausableChangedEvent {
        
        /// <summary>
        /// True or false exactly as passed to MediaPlayerPausableChanged.
        /// </summary>
        public bool pausable;
        
        public DVLCEvents_MediaPlayerPausableChangedEvent(bool pausable) {
            this.pausable = pausable;
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM callers see this
    /// object only through the interfaces it implements, here DVLCEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxVLCPluginEventMulticaster : AXVLC.DVLCEvents {
        
        /// <summary>
        /// Set only in the constructor. Every callback forwards to this object and also passes it
        /// as the sender argument.
        /// </summary>
        private AxVLCPlugin parent;
        
        public AxVLCPluginEventMulticaster(AxVLCPlugin parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Virtual, like every callback here, so a subclass can override a single callback and
        /// still inherit the others.
        /// </summary>
        public virtual void play() {
            // A new EventArgs is created on each call, so handlers never share an argument
            // instance across calls.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnplayEvent(this.parent, e);
        }
        
        public virtual void pause() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnpauseEvent(this.parent, e);
        }
        
        public virtual void stop() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnstopEvent(this.parent, e);
        }
        
        public virtual void MediaPlayerNothingSpecial() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerNothingSpecial(this.parent, e);
        }
        
        public virtual void MediaPlayerOpening() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerOpening(this.parent, e);
        }
        
        public virtual void MediaPlayerBuffering(int cache) {
            // The value passes straight through: MediaPlayerBuffering(50) reaches the parent with
            // e.cache equal to 50.
            AxAXVLC.DVLCEvents_MediaPlayerBufferingEvent e = new AxAXVLC.DVLCEvents_MediaPlayerBufferingEvent(cache);
            this.parent.RaiseOnMediaPlayerBuffering(this.parent, e);
        }
        
        public virtual void MediaPlayerPlaying() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerPlaying(this.parent, e);
        }
        
        public virtual void MediaPlayerPaused() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerPaused(this.parent, e);
        }
        
        public virtual void MediaPlayerForward() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerForward(this.parent, e);
        }
        
        public virtual void MediaPlayerBackward() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerBackward(this.parent, e);
        }
        
        public virtual void MediaPlayerEncounteredError() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerEncounteredError(this.parent, e);
        }
        
        public virtual void MediaPlayerEndReached() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerEndReached(this.parent, e);
        }
        
        public virtual void MediaPlayerStopped() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMediaPlayerStopped(this.parent, e);
        }
        
        public virtual void MediaPlayerTimeChanged(int time) {
            // Each call creates a new holder, so a handler that keeps e sees only the time from
            // its own call, even after later callbacks.
            AxAXVLC.DVLCEvents_MediaPlayerTimeChangedEvent e = new AxAXVLC.DVLCEvents_MediaPlayerTimeChangedEvent(time);
            this.parent.RaiseOnMediaPlayerTimeChanged(this.parent, e);
        }
        
        public virtual void MediaPlayerPositionChanged(int position) {
            AxAXVLC.DVLCEvents_MediaPlayerPositionChangedEvent e = new AxAXVLC.DVLCEvents_MediaPlayerPositionChangedEvent(position);
            this.parent.RaiseOnMediaPlayerPositionChanged(this.parent, e);
        }
        
        public virtual void MediaPlayerSeekableChanged(bool seekable) {
            AxAXVLC.DVLCEvents_MediaPlayerSeekableChangedEvent e = new AxAXVLC.DVLCEvents_MediaPlayerSeekableChangedEvent(seekable);
            this.parent.RaiseOnMediaPlayerSeekableChanged(this.parent, e);
        }
        
        public virtual void MediaPlayerPausableChanged(bool pausable) {
            // Like the other value callbacks, this one only wraps and forwards the flag; the
            // parent gets the notification even when the flag has not changed since the last call.
            AxAXVLC.DVLCEvents_MediaPlayerPausableChangedEvent e = new AxAXVLC.DVLCEvents_MediaPlayerPausableChangedEvent(pausable);
            this.parent.RaiseOnMediaPlayerPausableChanged(this.parent, e);
        }
    }
}
