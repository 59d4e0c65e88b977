// Stand-in for the Axis media control (the ActiveX control behind AxAxisMediaControl), which needs
// Windows, the vendor's control and a network camera. It keeps every setting it is given, plays and
// stops with the status change events, counts one frame per play, reports a play without a media URL
// or file as an error, and raises the click that a user's click on the video would give.
using System;
using AXISMEDIACONTROLLib;

namespace ComControls
{
    public class AxisMediaStandIn : ConnectionPoints<_IAxisMediaControlEvents>, IAxisMediaControl
    {
        // The stand-in's own status values and error code.
        public const int StatusStopped = 0, StatusPlaying = 1, StatusPaused = 2;
        public const int ErrorNoMedia = 1;

        public string MediaURL { get; set; }
        public bool AutoStart { get; set; }
        public string UIMode { get; set; }
        public bool Mute { get; set; }
        public int Volume { get; set; }
        public string MediaUsername { get; set; }
        public string MediaPassword { get; set; }
        public int NetworkTimeout { get; set; }
        public string MediaType { get; set; }
        public bool FullScreen { get; set; }
        public string MediaFile { get; set; }
        public int CurrentPosition { get; set; }
        public int Duration { get; }
        public int FramesDrawn { get; private set; }
        public int Status { get; private set; }
        public bool StretchToFit { get; set; }
        public bool ShowToolbar { get; set; }
        public bool ShowStatusBar { get; set; }
        public string ToolbarConfiguration { get; set; }
        public string PTZControlURL { get; set; }
        public int MPEG2VideoDecodingMode { get; set; }
        public string MotionConfigURL { get; set; }
        public string MotionDataURL { get; set; }
        public string AudioConfigURL { get; set; }
        public string AudioReceiveURL { get; set; }
        public string AudioTransmitURL { get; set; }
        public string AudioFile { get; set; }
        public bool AudioTransmitMute { get; set; }
        public int AudioTransmitVolume { get; set; }
        public bool ClarifyEnabled { get; set; }
        public int ClarifyLevel { get; set; }
        public string ClarifyLicenseFile { get; set; }
        public string ClarifyValidatorsLocation { get; set; }
        public int MPEG4VideoDecodingMode { get; set; }
        public bool DisplayMessages { get; set; }
        public int MPEG4VideoRenderer { get; set; }
        public bool EnableContextMenu { get; set; }
        public int EnableRecording { get; set; }
        public bool EnableReconnect { get; set; }
        public string SvgDataUrl { get; set; }
        public bool JoystickConnected { get; }
        public bool EnableJoystick { get; set; }
        public bool EnableAreaZoom { get; set; }
        public int ClientOverlay { get; set; }
        public int Popups { get; set; }
        public int H264VideoDecodingMode { get; set; }
        public int H264VideoRenderer { get; set; }
        public uint ButtonColor { get; set; }
        public bool OneClickZoom { get; set; }
        public bool MaintainAspectRatio { get; set; }
        public int MPEG4RTPDelay { get; set; }
        public int MPEG4RTPDelayAudio { get; set; }
        public int H264RTPDelay { get; set; }
        public int H264RTPDelayAudio { get; set; }

        public void Play()
        {
            if (string.IsNullOrEmpty(MediaURL) && string.IsNullOrEmpty(MediaFile))
            {
                Raise(s => s.OnError(ErrorNoMedia, "Neither MediaURL nor MediaFile is set"));
                return;
            }
            SetStatus(StatusPlaying);
            FramesDrawn++;
            Raise(s => s.OnNewImage());
        }

        public void Stop()
        {
            SetStatus(StatusStopped);
        }

        public void TogglePause()
        {
            if (Status != StatusStopped)
                SetStatus(Status == StatusPlaying ? StatusPaused : StatusPlaying);
        }

        /// <summary>What a user's click on the video gives.</summary>
        public void ClickAt(int x, int y)
        {
            Raise(s => s.OnClick(x, y));
        }

        private void SetStatus(int status)
        {
            int old = Status;
            Status = status;
            if (old != status)
                Raise(s => s.OnStatusChange(status, old));
        }

        public void StartRecord(string theFile) { throw new NotSupportedException(); }
        public void StopRecord() { throw new NotSupportedException(); }
        public void GetCurrentImage(int theFormat, out object theBuffer, out int theBufferSize) { throw new NotSupportedException(); }
        public void SaveCurrentImage(int theFormat, string theFile) { throw new NotSupportedException(); }
        public void AudioTransmitStart() { throw new NotSupportedException(); }
        public void AudioReceiveStart() { throw new NotSupportedException(); }
        public void AudioReceiveStop() { throw new NotSupportedException(); }
        public void AudioTransmitStop() { throw new NotSupportedException(); }
        public void StartRecordMedia(string theFile, int theFlags, string theMediaTypes) { throw new NotSupportedException(); }
        public void StopRecordMedia() { throw new NotSupportedException(); }
        public void StartTransmitMedia(string theFile, int theFlags) { throw new NotSupportedException(); }
        public void StopTransmitMedia() { throw new NotSupportedException(); }
        public void SetImage(ref object theImage, ref int theSize) { throw new NotSupportedException(); }
        public void SetReconnectionStrategy(int theDuration1, int theConnectionInterval1, int theDuration2, int theConnectionInterval2, int theDuration3, int theConnectionInterval3, bool infiniteMode) { throw new NotSupportedException(); }
        public void GetVersion(string theClsId, out int major, out int minor, out int build, out int revision) { throw new NotSupportedException(); }
        public void SetUserWindow(short theID, string theName, int theXPos, int theYPos, int theWidth, int theHeight, int theColor, int theOpacity, int theFlags) { throw new NotSupportedException(); }
        public void GetUserWindow(short theID) { throw new NotSupportedException(); }
        public void RemoveUserWindow(short theID) { throw new NotSupportedException(); }
        public int GetVersionPart(string theClsId, int thePartIndex) { throw new NotSupportedException(); }
    }
}
