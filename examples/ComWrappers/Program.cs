// Example for the COM control parts (010, 011, 012, 017, 018, 019, 020), which nothing in the program
// calls: a form holding each wrapper with its stand-in control from stubs/ComControls, calling its
// members and printing the events that come back, on the console and in the form.
// Under Mono, AxHost creates no ActiveX control and can't be shown on a form. So the form keeps the
// wrappers without placing them, and AxHostSite puts each stand-in where the wrapper expects its
// control, as AxHost does on Windows. The coclass interfaces of 017 and 020 are called on their
// stand-ins, and their events come through the interop's event providers and sink helpers.
using System;
using System.Drawing;
using System.Windows.Forms;
using AxAXISMEDIACONTROLLib;
using AxAXVLC;
using ComControls;
using DcsCliCtrlLib;
using PelroVo;

namespace ComWrappers
{
    public class ExampleForm : Form
    {
        private readonly AxAxisMediaControl axis = new AxAxisMediaControl();
        private readonly AxVLCPlugin vlc = new AxVLCPlugin();
        private readonly AxVLCPlugin2 vlc2 = new AxVLCPlugin2();
        private readonly TextBox log = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };

        public ExampleForm()
        {
            Text = "COM control wrappers on stand-in controls";
            ClientSize = new Size(900, 640);
            Controls.Add(log);
            Load += delegate { RunAxis(); RunVlc(); RunVlc2(); RunMediaPlayer(); RunDcs(); RunPelroVo(); };
        }

        private void Print(string line)
        {
            Console.WriteLine(line);
            log.AppendText(line + Environment.NewLine);
        }

        private void RunAxis()
        {
            var control = new AxisMediaStandIn();
            AxHostSite.Attach(axis, control, new AxAxisMediaControlEventMulticaster(axis), typeof(AXISMEDIACONTROLLib._IAxisMediaControlEvents));
            axis.OnError += (s, e) => Print($"axis   OnError {e.theErrorCode}: {e.theErrorInfo}");
            axis.OnStatusChange += (s, e) => Print($"axis   OnStatusChange {e.theOldStatus} -> {e.theNewStatus}");
            axis.OnNewImage += (s, e) => Print("axis   OnNewImage");
            axis.OnClick += (s, e) => Print($"axis   OnClick at {e.x},{e.y}");
            axis.Play();
            axis.MediaURL = "rtsp://camera.example/axis-media/media.amp";
            axis.MediaType = "h264";
            axis.Volume = 40;
            axis.Play();
            control.ClickAt(120, 80);
            Print($"axis   MediaURL={axis.MediaURL} MediaType={axis.MediaType} Volume={axis.Volume} Status={axis.Status} FramesDrawn={axis.FramesDrawn}");
            axis.Stop();
        }

        private void RunVlc()
        {
            AxHostSite.Attach(vlc, new VlcPluginStandIn(), new AxVLCPluginEventMulticaster(vlc), typeof(AXVLC.DVLCEvents));
            vlc.MediaPlayerOpening += (s, e) => Print("vlc    MediaPlayerOpening");
            vlc.MediaPlayerPlaying += (s, e) => Print("vlc    MediaPlayerPlaying");
            vlc.MediaPlayerPaused += (s, e) => Print("vlc    MediaPlayerPaused");
            vlc.MediaPlayerStopped += (s, e) => Print("vlc    MediaPlayerStopped");
            vlc.playEvent += (s, e) => Print("vlc    playEvent");
            vlc.pauseEvent += (s, e) => Print("vlc    pauseEvent");
            vlc.stopEvent += (s, e) => Print("vlc    stopEvent");
            vlc.addTarget("file:///media/intro.mp4", null, AXVLC.VLCPlaylistMode.VLCPlayListAppend, 0);
            vlc.addTarget("rtsp://camera.example/live", null, AXVLC.VLCPlaylistMode.VLCPlayListAppend, 0);
            vlc.play();
            vlc.Volume = 120;
            vlc.toggleMute();
            vlc.pause();
            Print($"vlc    PlaylistCount={vlc.PlaylistCount} PlaylistIndex={vlc.PlaylistIndex} Playing={vlc.Playing} Volume={vlc.Volume}");
            vlc.stop();
        }

        private void RunVlc2()
        {
            AxHostSite.Attach(vlc2, new VlcPluginStandIn(), new AxVLCPlugin2EventMulticaster(vlc2), typeof(AXVLC.DVLCEvents));
            vlc2.MediaPlayerOpening += (s, e) => Print("vlc2   MediaPlayerOpening");
            vlc2.MediaPlayerPlaying += (s, e) => Print("vlc2   MediaPlayerPlaying");
            vlc2.MediaPlayerPaused += (s, e) => Print("vlc2   MediaPlayerPaused");
            vlc2.MediaPlayerStopped += (s, e) => Print("vlc2   MediaPlayerStopped");
            vlc2.play += (s, e) => Print("vlc2   play");
            vlc2.pause += (s, e) => Print("vlc2   pause");
            vlc2.stop += (s, e) => Print("vlc2   stop");
            vlc2.AutoPlay = true;
            vlc2.MRL = "file:///media/intro.mp4";
            int item = vlc2.playlist.add("rtsp://camera.example/live", null, null);
            vlc2.playlist.togglePause();
            vlc2.Volume = 80;
            vlc2.audio.mute = true;
            Print($"vlc2   MRL={vlc2.MRL} added item {item} Volume={vlc2.Volume} mute={vlc2.audio.mute}");
            vlc2.playlist.togglePause();
            vlc2.playlist.stop();
        }

        private void RunMediaPlayer()
        {
            var player = new MediaPlayerStandIn();
            player.Warning += (s, e) => Print($"wmp    Warning {e.warningType}: {e.description}");
            player.PositionChange += (s, e) => Print($"wmp    PositionChange {e.oldPosition} -> {e.newPosition}");
            player.ScriptCommand += (s, e) => Print($"wmp    ScriptCommand {e.scType} {e.param}");
            player.PlaylistCollectionPlaylistSetAsDeleted += (s, e) => Print($"wmp    PlaylistSetAsDeleted {e.bstrPlaylistName} {e.varfIsDeleted}");
            player.PlaylistCollectionPlaylistRemoved += (s, e) => Print($"wmp    PlaylistRemoved {e.bstrPlaylistName}");
            player.URL = "/media/missing-menu-video.wmv";
            player.AddScriptCommand(12.5, "URL", "http://menu.example/specials");
            player.currentPosition = 20;
            player.newPlaylist("Lunch");
            player.setDeleted("Lunch", true);
            player.removePlaylist("Lunch");
        }

        private void RunDcs()
        {
            DCSStrmControl stream = new DcsStreamStandIn();
            stream.OnStreamOutNotify += result => Print($"dcs    OnStreamOutNotify {result}");
            stream.OnNotifyMotionAreaChanged += index => Print($"dcs    OnNotifyMotionAreaChanged {index}");
            stream.SetAuthentication("admin:secret");
            Print($"dcs    Play -> {stream.Play()}");
            Print($"dcs    StartStreamOut -> {stream.StartStreamOut()}");
            stream.SetMotionDetectionData("10,10,80,60", 1);
            Print($"dcs    GetMotionDetectionData -> {stream.GetMotionDetectionData()}");
            stream.Stop();

            var notificationControl = new DcsNotificationStandIn();
            DCSNoitification notification = notificationControl;
            notification.OnNotifySocketClose += result => Print($"dcs    OnNotifySocketClose {result}");
            notification.OnNotifyMotionDetection += (region, result) => Print($"dcs    OnNotifyMotionDetection region {region} result {result}");
            notification.StartNotification();
            notification.SetAuthentication("admin:secret");
            notification.StartNotification();
            notificationControl.MotionDetected(2);
            Print($"dcs    StopNotification -> {notification.StopNotification()}");
        }

        private void RunPelroVo()
        {
            var viewerControl = new EvrinoViewerStandIn();
            EvrinoViewer viewer = viewerControl;
            viewer.ConnStatus += status => Print($"pelro  ConnStatus {status}");
            viewer.MDClick += index => Print($"pelro  MDClick {index}");
            viewer.SetRemoteIP("camera.example");
            Print($"pelro  SetBasePortNumber(\"8080\") -> {viewer.SetBasePortNumber("8080")}");
            viewer.ViewerOpen();
            viewerControl.ClickMotionArea(3);
            Print($"pelro  GetConnectStatus -> {viewer.GetConnectStatus()}");
            viewer.ViewerClose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (AxHost host in new AxHost[] { axis, vlc, vlc2 })
                {
                    AxHostSite.Detach(host);
                    host.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
