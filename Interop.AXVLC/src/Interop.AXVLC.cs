// Stands in for the vendor's type library import (Interop.AXVLC) that this part lacks: the plugin's
// control interfaces for v1 and v2, the playlist mode, the event interface, the sub-object
// interfaces with the members their callers use, and the event delegates of the sink helper.
namespace AXVLC
{
    using System.Runtime.InteropServices;

    public enum VLCPlaylistMode
    {
        VLCPlayListInsert = 1,
        VLCPlayListReplace = 2,
        VLCPlayListAppend = 4,
        VLCPlayListInsertAndGo = 9,
        VLCPlayListReplaceAndGo = 10,
        VLCPlayListAppendAndGo = 12,
        VLCPlayListCheckInsert = 16
    }

    [ComImport, Guid("C2FA41D0-B113-476E-AC8C-9BD14999C1C1")]
    public interface IVLCControl
    {
        bool Visible { get; set; }
        bool Playing { get; }
        float Position { get; set; }
        int Time { get; set; }
        int Length { get; }
        int Volume { get; set; }
        int PlaylistIndex { get; }
        int PlaylistCount { get; }
        string VersionInfo { get; }
        string MRL { get; set; }
        bool AutoPlay { get; set; }
        bool AutoLoop { get; set; }
        void play();
        void pause();
        void stop();
        void shuttle(int seconds);
        void fullscreen();
        void playFaster();
        void playSlower();
        void toggleMute();
        void setVariable(string name, object value);
        object getVariable(string name);
        void addTarget(string uri, object options, VLCPlaylistMode mode, int position);
        void playlistNext();
        void playlistPrev();
        void playlistClear();
    }

    [ComImport, Guid("2D719729-5333-406C-BF12-8DE787FD65E3")]
    public interface IVLCControl2
    {
        bool AutoLoop { get; set; }
        bool AutoPlay { get; set; }
        string BaseURL { get; set; }
        int StartTime { get; set; }
        string MRL { get; set; }
        string VersionInfo { get; }
        bool Visible { get; set; }
        int Volume { get; set; }
        uint BackColor { get; set; }
        bool Toolbar { get; set; }
        IVLCAudio audio { get; }
        IVLCInput input { get; }
        IVLCPlaylist playlist { get; }
        IVLCSubtitle subtitle { get; }
        IVLCVideo video { get; }
        bool FullscreenEnabled { get; set; }
        IVLCMediaDescription mediaDescription { get; }
    }

    public interface IVLCAudio
    {
        bool mute { get; set; }
    }

    public interface IVLCInput
    {
    }

    public interface IVLCPlaylist
    {
        int add(string uri, object name, object options);
        void play();
        void togglePause();
        void stop();
    }

    public interface IVLCSubtitle
    {
    }

    public interface IVLCVideo
    {
    }

    public interface IVLCMediaDescription
    {
    }

    [ComImport, Guid("DF48072F-5EF8-434E-9B40-E2F3AE759B5F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DVLCEvents
    {
        [DispId(100)] void play();
        [DispId(101)] void pause();
        [DispId(102)] void stop();
        [DispId(200)] void MediaPlayerNothingSpecial();
        [DispId(201)] void MediaPlayerOpening();
        [DispId(202)] void MediaPlayerBuffering(int cache);
        [DispId(203)] void MediaPlayerPlaying();
        [DispId(204)] void MediaPlayerPaused();
        [DispId(205)] void MediaPlayerForward();
        [DispId(206)] void MediaPlayerBackward();
        [DispId(207)] void MediaPlayerEncounteredError();
        [DispId(208)] void MediaPlayerEndReached();
        [DispId(209)] void MediaPlayerStopped();
        [DispId(210)] void MediaPlayerTimeChanged(int time);
        [DispId(211)] void MediaPlayerPositionChanged(int position);
        [DispId(212)] void MediaPlayerSeekableChanged(bool seekable);
        [DispId(213)] void MediaPlayerPausableChanged(bool pausable);
    }

    public delegate void DVLCEvents_playEventHandler();
    public delegate void DVLCEvents_pauseEventHandler();
    public delegate void DVLCEvents_stopEventHandler();
    public delegate void DVLCEvents_MediaPlayerNothingSpecialEventHandler();
    public delegate void DVLCEvents_MediaPlayerOpeningEventHandler();
    public delegate void DVLCEvents_MediaPlayerBufferingEventHandler(int cache);
    public delegate void DVLCEvents_MediaPlayerPlayingEventHandler();
    public delegate void DVLCEvents_MediaPlayerPausedEventHandler();
    public delegate void DVLCEvents_MediaPlayerForwardEventHandler();
    public delegate void DVLCEvents_MediaPlayerBackwardEventHandler();
    public delegate void DVLCEvents_MediaPlayerEncounteredErrorEventHandler();
    public delegate void DVLCEvents_MediaPlayerEndReachedEventHandler();
    public delegate void DVLCEvents_MediaPlayerStoppedEventHandler();
    public delegate void DVLCEvents_MediaPlayerTimeChangedEventHandler(int time);
    public delegate void DVLCEvents_MediaPlayerPositionChangedEventHandler(int position);
    public delegate void DVLCEvents_MediaPlayerSeekableChangedEventHandler(bool seekable);
    public delegate void DVLCEvents_MediaPlayerPausableChangedEventHandler(bool pausable);
}
