// Stand-in for the VLC ActiveX plugin, v1 and v2 (the controls behind AxVLCPlugin and AxVLCPlugin2),
// which needs Windows and the registered plugin. It keeps a playlist, the current item, volume, mute
// and the settings it is given, and raises the playback events on play, pause and stop; it decodes
// nothing, so time and length stay 0.
using System;
using System.Collections.Generic;
using AXVLC;

namespace ComControls
{
    public class VlcPluginStandIn : ConnectionPoints<DVLCEvents>, IVLCControl, IVLCControl2, IVLCPlaylist, IVLCAudio
    {
        private readonly List<string> items = new List<string>();
        private bool paused;
        private string mrl;

        public bool Visible { get; set; }
        public bool Playing { get; private set; }
        public float Position { get; set; }
        public int Time { get; set; }
        public int Length { get; }
        public int Volume { get; set; }
        public int PlaylistIndex { get; private set; } = -1;
        public int PlaylistCount => items.Count;
        public string VersionInfo => "stand-in";
        public bool AutoPlay { get; set; }
        public bool AutoLoop { get; set; }
        public string BaseURL { get; set; }
        public int StartTime { get; set; }
        public uint BackColor { get; set; }
        public bool Toolbar { get; set; }
        public bool FullscreenEnabled { get; set; }
        public bool mute { get; set; }
        public IVLCAudio audio => this;
        public IVLCPlaylist playlist => this;
        public IVLCInput input => null;
        public IVLCSubtitle subtitle => null;
        public IVLCVideo video => null;
        public IVLCMediaDescription mediaDescription => null;

        /// <summary>Setting the MRL puts it in the playlist, and plays it when AutoPlay is on.</summary>
        public string MRL
        {
            get { return mrl; }
            set
            {
                mrl = value;
                PlaylistIndex = add(value, null, null);
                if (AutoPlay)
                    play();
            }
        }

        public int add(string uri, object name, object options)
        {
            items.Add(uri);
            return items.Count - 1;
        }

        public void addTarget(string uri, object options, VLCPlaylistMode mode, int position)
        {
            if ((mode & VLCPlaylistMode.VLCPlayListReplace) != 0)
                playlistClear();
            if ((mode & VLCPlaylistMode.VLCPlayListAppend) != 0 || position < 0 || position > items.Count)
                position = items.Count;
            items.Insert(position, uri);
            if (((int)mode & 8) != 0)
            {
                PlaylistIndex = position;
                play();
            }
        }

        public void play()
        {
            if (items.Count == 0)
            {
                Raise(s => s.MediaPlayerEncounteredError());
                return;
            }
            if (PlaylistIndex < 0)
                PlaylistIndex = 0;
            if (!paused)
                Raise(s => s.MediaPlayerOpening());
            Playing = true;
            paused = false;
            Raise(s => s.MediaPlayerPlaying());
            Raise(s => s.play());
        }

        public void pause()
        {
            if (!Playing)
                return;
            Playing = false;
            paused = true;
            Raise(s => s.MediaPlayerPaused());
            Raise(s => s.pause());
        }

        public void togglePause()
        {
            if (Playing)
                pause();
            else if (paused)
                play();
        }

        public void stop()
        {
            Playing = false;
            paused = false;
            Raise(s => s.MediaPlayerStopped());
            Raise(s => s.stop());
        }

        public void toggleMute()
        {
            mute = !mute;
        }

        public void playlistClear()
        {
            if (Playing || paused)
                stop();
            items.Clear();
            PlaylistIndex = -1;
        }

        public void shuttle(int seconds) { throw new NotSupportedException(); }
        public void fullscreen() { throw new NotSupportedException(); }
        public void playFaster() { throw new NotSupportedException(); }
        public void playSlower() { throw new NotSupportedException(); }
        public void setVariable(string name, object value) { throw new NotSupportedException(); }
        public object getVariable(string name) { throw new NotSupportedException(); }
        public void playlistNext() { throw new NotSupportedException(); }
        public void playlistPrev() { throw new NotSupportedException(); }
    }
}
