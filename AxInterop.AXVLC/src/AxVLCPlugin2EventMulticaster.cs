/*
 * Receives player callbacks through the AXVLC.DVLCEvents interface and forwards each one to the
 * AxVLCPlugin2 given at construction, by calling that control's matching Raise method. Callbacks
 * that carry no data pass a fresh System.EventArgs. Those with an int or bool argument first wrap
 * it in the matching DVLCEvents_..._Event object. The only state is the parent reference, which
 * every callback reads. With ClassInterfaceType.None, COM clients reach this class only through
 * the interfaces it implements.
 */
namespace AxAXVLC
{
    using System;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    /// <summary>
    /// NET WRAPPER AXVLC
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxVLCPlugin2EventMulticaster: AXVLC.DVLCEvents
    {
        /// <summary>
        /// The single target of every forwarded callback. The constructor sets it and nothing shown
        /// changes it afterwards.
        /// </summary>
        private AxVLCPlugin2 parent;
        
        /// <summary>
        /// EventConstructor
        /// </summary>
        public AxVLCPlugin2EventMulticaster(AxVLCPlugin2 parent)
        {
            // The value is stored as given, so a null parent makes the first callback throw a
            // NullReferenceException.
            this.parent = parent;
        }
        
        #region Event Definition

        /// <summary>
        /// Occurs when a play event is encountered.
        /// </summary>
        public virtual void play()
        {
            // The sender passed is the parent control rather than this multicaster, so handlers
            // see the control as the event's source.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnplay(parent, e);
        }
        
        /// <summary>
        /// Occurs when a pause event is encountered.
        /// </summary>
        public virtual void pause()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnpause(parent, e);
        }
        
        /// <summary>
        /// Occurs when a stop event is encountered.
        /// </summary>
        public virtual void stop()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnstop(parent, e);
        }
        /// <summary>
        /// The state callbacks from here to MediaPlayerBackward follow the same pattern: a new
        /// empty EventArgs is sent to the matching Raise method.
        /// </summary>
        public virtual void MediaPlayerNothingSpecial()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerNothingSpecial(parent, e);
        }
        public virtual void MediaPlayerOpening()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerOpening(parent, e);
        }
        public virtual void MediaPlayerBuffering(int cache)
        {
            // The cache value is copied unchanged into the event object, and the handler reads it
            // from there.
            DVLCEvents_MediaPlayerBufferingEvent e = new DVLCEvents_MediaPlayerBufferingEvent(cache);
            parent.RaiseOnMediaPlayerBuffering(parent, e);
        }
        public virtual void MediaPlayerPlaying()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerPlaying(parent, e);
        }
        public virtual void MediaPlayerPaused()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerPaused(parent, e);
        }
        public virtual void MediaPlayerForward()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerForward(parent, e);
        }
        public virtual void MediaPlayerBackward()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerBackward(parent, e);
        }
        
        /// <summary>
        /// Occurs when a Media player encounters error.
        /// </summary>
        public virtual void MediaPlayerEncounteredError()
        {
            // The error callback carries no details, so handlers learn only that an error
            // occurred.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerEncounteredError(parent, e);
        }
        public virtual void MediaPlayerEndReached()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerEndReached(parent, e);
        }
        public virtual void MediaPlayerStopped()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnMediaPlayerStopped(parent, e);
        }
        public virtual void MediaPlayerTimeChanged(int time)
        {
            // The time is passed through unconverted, so its units are whatever the caller
            // supplies.
            DVLCEvents_MediaPlayerTimeChangedEvent e = new DVLCEvents_MediaPlayerTimeChangedEvent(time);
            parent.RaiseOnMediaPlayerTimeChanged(parent, e);
        }
        public virtual void MediaPlayerPositionChanged(int position)
        {
            // The position is forwarded as the int received, with no scaling or range check.
            DVLCEvents_MediaPlayerPositionChangedEvent e = new DVLCEvents_MediaPlayerPositionChangedEvent(position);
            parent.RaiseOnMediaPlayerPositionChanged(parent, e);
        }
        public virtual void MediaPlayerSeekableChanged(bool seekable)
        {
            // The flag is forwarded as received, so handlers get the new seekable state directly.
            DVLCEvents_MediaPlayerSeekableChangedEvent e = new DVLCEvents_MediaPlayerSeekableChangedEvent(seekable);
            parent.RaiseOnMediaPlayerSeekableChanged(parent, e);
        }
        public virtual void MediaPlayerPausableChanged(bool pausable)
        {
            // This works the same way as the seekable callback: the pausable flag is wrapped and
            // forwarded unchanged.
            DVLCEvents_MediaPlayerPausableChangedEvent e = new DVLCEvents_MediaPlayerPausableChangedEvent(pausable);
            parent.RaiseOnMediaPlayerPausableChanged(parent, e);
        }        
        #endregion
    }
    
}
