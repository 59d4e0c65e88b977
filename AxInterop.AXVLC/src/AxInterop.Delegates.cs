namespace AxAXVLC
{
    /// <summary>
    /// Represents the method that will handle the <see cref="DVLCEvents_MediaPlayerBufferingEvent" /> event of a <see cref="AxVLCPlugin2" />.
    /// </summary>
    public delegate void DVLCEvents_MediaPlayerBufferingEventHandler(object sender, DVLCEvents_MediaPlayerBufferingEvent e);

    /// <summary>
    /// Represents the method that will handle the <see cref="DVLCEvents_MediaPlayerPausableChangedEvent" /> event of a <see cref="AxVLCPlugin2" />.
    /// </summary>
    public delegate void DVLCEvents_MediaPlayerPausableChangedEventHandler(object sender, DVLCEvents_MediaPlayerPausableChangedEvent e);

    /// <summary>
    /// Represents the method that will handle the <see cref="DVLCEvents_MediaPlayerPositionChangedEvent" /> event of a <see cref="AxVLCPlugin2" />.
    /// </summary>
    public delegate void DVLCEvents_MediaPlayerPositionChangedEventHandler(object sender, DVLCEvents_MediaPlayerPositionChangedEvent e);

    /// <summary>
    /// Represents the method that will handle the <see cref="DVLCEvents_MediaPlayerSeekableChangedEvent" /> event of a <see cref="AxVLCPlugin2" />.
    /// </summary>
    public delegate void DVLCEvents_MediaPlayerSeekableChangedEventHandler(object sender, DVLCEvents_MediaPlayerSeekableChangedEvent e);

    /// <summary>
    /// Represents the method that will handle the <see cref="DVLCEvents_MediaPlayerTimeChangedEvent" /> event of a <see cref="AxVLCPlugin2" />.
    /// </summary>
    public delegate void DVLCEvents_MediaPlayerTimeChangedEventHandler(object sender, DVLCEvents_MediaPlayerTimeChangedEvent e);
}
