using System.Collections.Generic;
using System.Windows.Forms;
using AxAXISMEDIACONTROLLib;
using AxAXVLC;
using ComControls;
using DcsCliCtrlLib;
using PelroVo;
using Xunit;

namespace Com.Tests
{
    public class ComControlTests
    {
        [Fact]
        public void AxisMediaControl_PlaysAStreamAndReportsStatusClickAndError()
        {
            var axis = new AxAxisMediaControl();
            var control = new AxisMediaStandIn();
            AxHostSite.Attach(axis, control, new AxAxisMediaControlEventMulticaster(axis), typeof(AXISMEDIACONTROLLib._IAxisMediaControlEvents));
            var events = new List<string>();
            axis.OnError += (s, e) => events.Add("error " + e.theErrorCode);
            axis.OnStatusChange += (s, e) => events.Add($"status {e.theOldStatus}->{e.theNewStatus}");
            axis.OnClick += (s, e) => events.Add($"click {e.x},{e.y}");

            axis.Play();
            axis.MediaURL = "rtsp://camera/media.amp";
            axis.Play();
            control.ClickAt(5, 6);
            int playing = axis.Status;
            axis.Stop();

            Assert.Equal("rtsp://camera/media.amp", axis.MediaURL);
            Assert.Equal(AxisMediaStandIn.StatusPlaying, playing);
            Assert.Equal(new[] { "error 1", "status 0->1", "click 5,6", "status 1->0" }, events);
            Release(axis);
        }

        [Fact]
        public void VlcPlugin_PlaysItsPlaylistWithVolumeAndMute()
        {
            var vlc = new AxVLCPlugin();
            AxHostSite.Attach(vlc, new VlcPluginStandIn(), new AxVLCPluginEventMulticaster(vlc), typeof(AXVLC.DVLCEvents));
            var events = new List<string>();
            vlc.MediaPlayerPlaying += (s, e) => events.Add("playing");
            vlc.MediaPlayerPaused += (s, e) => events.Add("paused");
            vlc.stopEvent += (s, e) => events.Add("stop");

            vlc.addTarget("a.mp4", null, AXVLC.VLCPlaylistMode.VLCPlayListAppend, 0);
            vlc.addTarget("b.mp4", null, AXVLC.VLCPlaylistMode.VLCPlayListReplaceAndGo, 0);
            vlc.Volume = 150;
            vlc.toggleMute();
            vlc.pause();
            vlc.stop();

            Assert.Equal(1, vlc.PlaylistCount);
            Assert.Equal(150, vlc.Volume);
            Assert.Equal(new[] { "playing", "paused", "stop" }, events);
            Release(vlc);
        }

        [Fact]
        public void VlcPlugin2_AutoPlaysItsMrlAndPausesThroughThePlaylist()
        {
            var vlc = new AxVLCPlugin2();
            AxHostSite.Attach(vlc, new VlcPluginStandIn(), new AxVLCPlugin2EventMulticaster(vlc), typeof(AXVLC.DVLCEvents));
            var events = new List<string>();
            vlc.play += (s, e) => events.Add("play");
            vlc.pause += (s, e) => events.Add("pause");
            vlc.MediaPlayerStopped += (s, e) => events.Add("stopped");

            vlc.AutoPlay = true;
            vlc.MRL = "a.mp4";
            vlc.playlist.togglePause();
            vlc.audio.mute = true;
            vlc.playlist.stop();

            Assert.True(vlc.audio.mute);
            Assert.Equal(new[] { "play", "pause", "stopped" }, events);
            Release(vlc);
        }

        [Fact]
        public void MediaPlayerEvents_ReachTheirHandlers()
        {
            var player = new MediaPlayerStandIn();
            var events = new List<string>();
            player.PositionChange += (s, e) => events.Add($"position {e.oldPosition}->{e.newPosition}");
            player.ScriptCommand += (s, e) => events.Add($"{e.scType} {e.param}");
            player.PlaylistCollectionPlaylistRemoved += (s, e) => events.Add("removed " + e.bstrPlaylistName);

            player.AddScriptCommand(5, "caption", "Welcome");
            player.currentPosition = 10;
            player.newPlaylist("Lunch");
            player.removePlaylist("Lunch");

            Assert.Equal(new[] { "position 0->10", "caption Welcome", "removed Lunch" }, events);
        }

        [Fact]
        public void DcsControls_CallTheCameraAndReportThroughTheirSinks()
        {
            DCSStrmControl stream = new DcsStreamStandIn();
            var notificationControl = new DcsNotificationStandIn();
            DCSNoitification notification = notificationControl;
            var events = new List<string>();
            stream.OnStreamOutNotify += result => events.Add("stream out " + result);
            stream.OnNotifyMotionAreaChanged += index => events.Add("area " + index);
            notification.OnNotifyMotionDetection += (region, result) => events.Add("motion " + region);

            int refused = stream.Play();
            stream.SetAuthentication("admin:pw");
            int played = stream.Play();
            stream.StartStreamOut();
            stream.SetMotionDetectionData("0,0,10,10", 2);
            notification.SetAuthentication("admin:pw");
            notification.StartNotification();
            notificationControl.MotionDetected(4);

            Assert.Equal(0, refused);
            Assert.Equal(1, played);
            Assert.Equal("2:0,0,10,10", stream.GetMotionDetectionData());
            Assert.Equal(new[] { "stream out 1", "area 2", "motion 4" }, events);
        }

        [Fact]
        public void PelroVoViewer_ConnectsAndReportsThroughItsSinks()
        {
            var control = new EvrinoViewerStandIn();
            EvrinoViewer viewer = control;
            var events = new List<string>();
            viewer.ConnStatus += status => events.Add("status " + status);
            viewer.MDClick += index => events.Add("md " + index);

            viewer.SetRemoteIP("camera");
            viewer.ViewerOpen();
            control.ClickMotionArea(1);
            short connected = viewer.GetConnectStatus();
            viewer.ViewerClose();

            Assert.Equal(EvrinoViewerStandIn.Connected, connected);
            Assert.Equal(new[] { "status 1", "md 1", "status 0" }, events);
        }

        [Fact]
        public void EventProvider_StopsCallingARemovedHandlerOnly()
        {
            DCSStrmControl stream = new DcsStreamStandIn();
            var events = new List<string>();
            _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler first = result => events.Add("first");
            stream.OnStreamOutNotify += first;
            stream.OnStreamOutNotify += result => events.Add("second");

            stream.OnStreamOutNotify -= first;
            stream.StartStreamOut();

            Assert.Equal(new[] { "second" }, events);
        }

        [Fact]
        public void Wrapper_WithoutItsControl_Throws()
        {
            var axis = new AxAxisMediaControl();

            Assert.Throws<AxHost.InvalidActiveXStateException>(() => axis.MediaURL = "rtsp://camera/media.amp");
        }

        private static void Release(AxHost host)
        {
            AxHostSite.Detach(host);
            host.Dispose();
        }
    }
}
