// Stand-in for the Windows Media Player control (AxWindowsMediaPlayer over wmp.dll), which needs
// Windows and of which the project holds only the delegates of five events. It keeps its URL, its
// position, the script commands of its media and its playlists, and raises those five events: a
// position change when the position is set, a script command when the position passes one, a
// warning when the URL is a local file that isn't there, and the playlist collection's removed and
// set-as-deleted events.
using System.Collections.Generic;
using System.IO;
using AxWMPLib;

namespace ComControls
{
    public class MediaPlayerStandIn
    {
        // The stand-in's own warning type.
        public const int WarningFileNotFound = 1;

        private readonly List<KeyValuePair<double, string[]>> scriptCommands = new List<KeyValuePair<double, string[]>>();
        private readonly List<string> playlists = new List<string>();
        private string url;
        private double position;

        public event _WMPOCXEvents_PositionChangeEventHandler PositionChange;
        public event _WMPOCXEvents_ScriptCommandEventHandler ScriptCommand;
        public event _WMPOCXEvents_WarningEventHandler Warning;
        public event _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler PlaylistCollectionPlaylistRemoved;
        public event _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler PlaylistCollectionPlaylistSetAsDeleted;

        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                position = 0;
                if (!value.Contains("://") && !File.Exists(value))
                    Warning?.Invoke(this, new _WMPOCXEvents_WarningEvent(WarningFileNotFound, 0, "File not found: " + value));
            }
        }

        public double currentPosition
        {
            get { return position; }
            set
            {
                double old = position;
                position = value;
                PositionChange?.Invoke(this, new _WMPOCXEvents_PositionChangeEvent(old, value));
                foreach (var command in scriptCommands)
                    if (command.Key > old && command.Key <= value)
                        ScriptCommand?.Invoke(this, new _WMPOCXEvents_ScriptCommandEvent(command.Value[0], command.Value[1]));
            }
        }

        /// <summary>A script command that the media carries at the given position.</summary>
        public void AddScriptCommand(double at, string type, string param)
        {
            scriptCommands.Add(new KeyValuePair<double, string[]>(at, new[] { type, param }));
        }

        public void newPlaylist(string name)
        {
            playlists.Add(name);
        }

        public void removePlaylist(string name)
        {
            if (playlists.Remove(name))
                PlaylistCollectionPlaylistRemoved?.Invoke(this, new _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEvent(name));
        }

        public void setDeleted(string name, bool isDeleted)
        {
            if (playlists.Contains(name))
                PlaylistCollectionPlaylistSetAsDeleted?.Invoke(this, new _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEvent(name, isDeleted));
        }
    }
}
