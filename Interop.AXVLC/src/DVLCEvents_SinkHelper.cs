/*
 * Relays a player's event notifications to .NET delegates: DVLCEvents_SinkHelper implements the
 * DVLCEvents interface, and each interface method looks up its own public delegate field and
 * invokes it. Where an event carries a single int or bool argument, that argument is passed
 * through unchanged. Owner code assigns the delegate fields directly after construction, and a
 * field left null makes that event a no-op rather than an error. Apart from these delegates and an
 * int cookie the class holds no state, and no method depends on another, so events can be handled
 * in any order.
 */
namespace AXVLC
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden marks the class as hidden in type library browsers, and ClassInterfaceType.None
    /// stops a class interface from being generated, so COM clients see it only through the
    /// DVLCEvents interface it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class DVLCEvents_SinkHelper : DVLCEvents
    {
        /// <summary>
        /// One delegate per event method below. Each is public so the owning code can set, combine
        /// or clear handlers directly, and a multicast delegate runs every handler in its
        /// invocation list in order.
        /// </summary>
        public DVLCEvents_playEventHandler m_playDelegate;
        public DVLCEvents_pauseEventHandler m_pauseDelegate;
        public DVLCEvents_stopEventHandler m_stopDelegate;
        public DVLCEvents_MediaPlayerNothingSpecialEventHandler m_MediaPlayerNothingSpecialDelegate;
        public DVLCEvents_MediaPlayerOpeningEventHandler m_MediaPlayerOpeningDelegate;
        public DVLCEvents_MediaPlayerBufferingEventHandler m_MediaPlayerBufferingDelegate;
        public DVLCEvents_MediaPlayerPlayingEventHandler m_MediaPlayerPlayingDelegate;
        public DVLCEvents_MediaPlayerPausedEventHandler m_MediaPlayerPausedDelegate;
        public DVLCEvents_MediaPlayerForwardEventHandler m_MediaPlayerForwardDelegate;
        public DVLCEvents_MediaPlayerBackwardEventHandler m_MediaPlayerBackwardDelegate;
        public DVLCEvents_MediaPlayerEncounteredErrorEventHandler m_MediaPlayerEncounteredErrorDelegate;
        public DVLCEvents_MediaPlayerEndReachedEventHandler m_MediaPlayerEndReachedDelegate;
        public DVLCEvents_MediaPlayerStoppedEventHandler m_MediaPlayerStoppedDelegate;
        public DVLCEvents_MediaPlayerTimeChangedEventHandler m_MediaPlayerTimeChangedDelegate;
        public DVLCEvents_MediaPlayerPositionChangedEventHandler m_MediaPlayerPositionChangedDelegate;
        public DVLCEvents_MediaPlayerSeekableChangedEventHandler m_MediaPlayerSeekableChangedDelegate;
        public DVLCEvents_MediaPlayerPausableChangedEventHandler m_MediaPlayerPausableChangedDelegate;
        /// <summary>
        /// Integer cookie kept for the owner, starting at 0; no code in this class reads or changes
        /// it after construction.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. The explicit null and zero
        /// assignments match the defaults the runtime already gives these fields, so every event
        /// starts unhandled.
        /// </summary>
        internal DVLCEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_playDelegate = null;
            this.m_pauseDelegate = null;
            this.m_stopDelegate = null;
            this.m_MediaPlayerNothingSpecialDelegate = null;
            this.m_MediaPlayerOpeningDelegate = null;
            this.m_MediaPlayerBufferingDelegate = null;
            this.m_MediaPlayerPlayingDelegate = null;
            this.m_MediaPlayerPausedDelegate = null;
            this.m_MediaPlayerForwardDelegate = null;
            this.m_MediaPlayerBackwardDelegate = null;
            this.m_MediaPlayerEncounteredErrorDelegate = null;
            this.m_MediaPlayerEndReachedDelegate = null;
            this.m_MediaPlayerStoppedDelegate = null;
            this.m_MediaPlayerTimeChangedDelegate = null;
            this.m_MediaPlayerPositionChangedDelegate = null;
            this.m_MediaPlayerSeekableChangedDelegate = null;
            this.m_MediaPlayerPausableChangedDelegate = null;
        }

        /// <summary>
        /// Pattern shared by every event method: test the field, then invoke it, so a missing
        /// handler drops the event silently. An exception thrown by a handler is not caught here
        /// and propagates back to whoever raised the event.
        /// </summary>
        public void play()
        {
            if (this.m_playDelegate != null)
            {
                this.m_playDelegate();
            }
        }

        public void pause()
        {
            if (this.m_pauseDelegate != null)
            {
                this.m_pauseDelegate();
            }
        }

        public void stop()
        {
            if (this.m_stopDelegate != null)
            {
                this.m_stopDelegate();
            }
        }

        public void MediaPlayerNothingSpecial()
        {
            if (this.m_MediaPlayerNothingSpecialDelegate != null)
            {
                this.m_MediaPlayerNothingSpecialDelegate();
            }
        }

        public void MediaPlayerOpening()
        {
            if (this.m_MediaPlayerOpeningDelegate != null)
            {
                this.m_MediaPlayerOpeningDelegate();
            }
        }

        /// <summary>
        /// The int argument is forwarded unchanged; nothing here checks its range or interprets it.
        /// </summary>
        public void MediaPlayerBuffering(int a)
        {
            if (this.m_MediaPlayerBufferingDelegate != null)
            {
                this.m_MediaPlayerBufferingDelegate(a);
            }
        }

        public void MediaPlayerPlaying()
        {
            if (this.m_MediaPlayerPlayingDelegate != null)
            {
                this.m_MediaPlayerPlayingDelegate();
            }
        }

        public void MediaPlayerPaused()
        {
            if (this.m_MediaPlayerPausedDelegate != null)
            {
                this.m_MediaPlayerPausedDelegate();
            }
        }

        public void MediaPlayerForward()
        {
            if (this.m_MediaPlayerForwardDelegate != null)
            {
                this.m_MediaPlayerForwardDelegate();
            }
        }

        public void MediaPlayerBackward()
        {
            if (this.m_MediaPlayerBackwardDelegate != null)
            {
                this.m_MediaPlayerBackwardDelegate();
            }
        }

        public void MediaPlayerEncounteredError()
        {
            if (this.m_MediaPlayerEncounteredErrorDelegate != null)
            {
                this.m_MediaPlayerEncounteredErrorDelegate();
            }
        }

        public void MediaPlayerEndReached()
        {
            if (this.m_MediaPlayerEndReachedDelegate != null)
            {
                this.m_MediaPlayerEndReachedDelegate();
            }
        }

        public void MediaPlayerStopped()
        {
            if (this.m_MediaPlayerStoppedDelegate != null)
            {
                this.m_MediaPlayerStoppedDelegate();
            }
        }

        /// <summary>
        /// As with the buffering event, the int value reaches the handler as received, with no
        /// conversion or validation.
        /// </summary>
        public void MediaPlayerTimeChanged(int a)
        {
            if (this.m_MediaPlayerTimeChangedDelegate != null)
            {
                this.m_MediaPlayerTimeChangedDelegate(a);
            }
        }

        public void MediaPlayerPositionChanged(int a)
        {
            if (this.m_MediaPlayerPositionChangedDelegate != null)
            {
                this.m_MediaPlayerPositionChangedDelegate(a);
            }
        }

        /// <summary>
        /// The bool flag goes straight to the handler; the sink keeps no copy, so it cannot report
        /// the last seekable state later.
        /// </summary>
        public void MediaPlayerSeekableChanged(bool a)
        {
            if (this.m_MediaPlayerSeekableChangedDelegate != null)
            {
                this.m_MediaPlayerSeekableChangedDelegate(a);
            }
        }

        /// <summary>
        /// Last of the forwarding methods, using the same null check. Adding an event needs a new
        /// delegate field plus a method matching the DVLCEvents signature that checks and invokes
        /// it.
        /// </summary>
        public void MediaPlayerPausableChanged(bool a)
        {
            if (this.m_MediaPlayerPausableChangedDelegate != null)
            {
                this.m_MediaPlayerPausableChangedDelegate(a);
            }
        }
    }
}
