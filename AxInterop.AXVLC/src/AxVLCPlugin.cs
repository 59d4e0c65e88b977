/*
 * Hosts an external ActiveX media-player control inside Windows Forms by building on AxHost, which
 * creates the COM object from the class id given to the base constructor. AttachInterfaces stores
 * the object's IVLCControl interface in ocx. Every public property and method forwards to ocx
 * after checking that it is not null, and throws InvalidActiveXStateException when it is.
 * CreateSink connects an AxVLCPluginEventMulticaster to the object's DVLCEvents connection point,
 * and DetachSink disconnects it through the saved cookie. The internal RaiseOn methods each invoke
 * one public event when that event has subscribers.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using AXVLC;


namespace AxAXVLC
{
	/// <summary>
	/// The class id in ClsidAttribute is the same one the constructor passes to the AxHost base, so
	/// the designer and runtime creation refer to one COM class.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(true)]
	[AxHost.ClsidAttribute("{e23fe9c6-778e-49d4-b537-38fcde4887d8}")]
	public class AxVLCPlugin : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds. Because that method swallows a failed cast,
		/// it can stay null for the control's whole life, and then every member below throws
		/// instead of calling through.
		/// </summary>
		private IVLCControl ocx = null;

		/// <summary>
		/// Built with a reference to this control and handed to the connection point as the sink
		/// object. It stays referenced here for as long as the control lives.
		/// </summary>
		private AxVLCPluginEventMulticaster eventMulticaster;

		/// <summary>
		/// Set only when CreateSink connects successfully; DetachSink needs it to break the
		/// connection. If CreateSink failed, it is null and Disconnect throws, which DetachSink's
		/// catch absorbs.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Maps to the COM control's own Visible property, not to Control.Visible inherited from
		/// the host window. Hidden serialization keeps the designer from writing it into generated
		/// code, since reading it requires a live control.
		/// </summary>
		[DispId(100)]
		[Bindable(BindableSupport.Yes)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CtlVisible {
			get
			{
				if ((this.ocx == null)) {
					// The ActiveXInvokeKind value tells the caller whether the get or the set was
					// refused.
					throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Visible;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Visible = value;
			}
		}

			
		/// <summary>
		/// Read-only and hidden from the property grid; the value comes straight from the control
		/// on each read, with nothing cached here.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(101)]
		public virtual bool Playing {
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Playing", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Playing;
			}
		}

			
		/// <summary>
		/// Both accessors pass the float through unchanged; no range is enforced in this wrapper,
		/// so any limits are applied by the COM control.
		/// </summary>
		[DispId(102)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual float Position
		{
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Position", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Position;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Position", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Position = value;
			}
		}

			
		/// <summary>
		/// Any int value, including negatives, is forwarded unchanged; this wrapper neither clamps
		/// nor converts units.
		/// </summary>
		[DispId(103)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Time {
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Time", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Time;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Time", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Time = value;
			}
		}

			
		/// <summary>
		/// Read-only; each read asks the control again, so the value can change as media is loaded.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DispId(104)]
		public virtual int Length {
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Length", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Length;
			}
		}

			
		/// <summary>
		/// The setter forwards the value as given; out-of-range values are left for the COM control
		/// to handle.
		/// </summary>
		[DispId(105)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Volume
		{
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Volume;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Volume = value;
			}
		}

			
		/// <summary>
		/// Read-only; like every member here it throws before AttachInterfaces has stored the
		/// interface.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0x60020015)]
		public virtual int PlaylistIndex {
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("PlaylistIndex", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PlaylistIndex;
			}
		}

			
		/// <summary>
		/// Read-only count reported by the control; nothing here keeps it in step with addTarget or
		/// playlistClear calls.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0x60020016)]
		public virtual int PlaylistCount {
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("PlaylistCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PlaylistCount;
			}
		}

			
		/// <summary>
		/// Returns whatever string the control reports, without parsing it.
		/// </summary>
		[DispId(0x6002001A)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string VersionInfo {
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("VersionInfo", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.VersionInfo;
			}
		}

			
		/// <summary>
		/// The setter passes the string, including null or empty, unchanged to the control.
		/// </summary>
		[DispId(106)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string MRL
		{
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("MRL", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MRL;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("MRL", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MRL = value;
			}
		}

			
		/// <summary>
		/// Forwarded in both directions with no local copy, so the control's own state is always
		/// the one read back.
		/// </summary>
		[DispId(107)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AutoPlay
		{
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("AutoPlay", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AutoPlay;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("AutoPlay", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AutoPlay = value;
			}
		}

			
		/// <summary>
		/// Same pass-through pattern as AutoPlay; nothing is stored in this class.
		/// </summary>
		[DispId(108)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AutoLoop
		{
			get
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("AutoLoop", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AutoLoop;
			}
			set
			{
				if ((this.ocx == null)) {
					throw new AxHost.InvalidActiveXStateException("AutoLoop", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AutoLoop = value;
			}
		}

			
		/// <summary>
		/// Field-like events stay null until a handler subscribes, which is why each RaiseOn method
		/// checks for null before invoking.
		/// </summary>
		public event System.EventHandler playEvent;
			
		public event System.EventHandler pauseEvent;
			
		public event System.EventHandler stopEvent;
			
		public event EventHandler MediaPlayerNothingSpecial;
			
		public event EventHandler MediaPlayerOpening;
			
		/// <summary>
		/// Events declared with DVLCEvents delegate types carry event-argument objects with data;
		/// the plain EventHandler events carry only EventArgs.
		/// </summary>
		public event DVLCEvents_MediaPlayerBufferingEventHandler MediaPlayerBuffering;
			
		public event EventHandler MediaPlayerPlaying;
			
		public event EventHandler MediaPlayerPaused;
			
		public event EventHandler MediaPlayerForward;
			
		public event EventHandler MediaPlayerBackward;
			
		public event EventHandler MediaPlayerEncounteredError;
			
		public event EventHandler MediaPlayerEndReached;
			
		public event EventHandler MediaPlayerStopped;
			
		public event DVLCEvents_MediaPlayerTimeChangedEventHandler MediaPlayerTimeChanged;
			
		public event DVLCEvents_MediaPlayerPositionChangedEventHandler MediaPlayerPositionChanged;
			
		public event DVLCEvents_MediaPlayerSeekableChangedEventHandler MediaPlayerSeekableChanged;
			
		public event DVLCEvents_MediaPlayerPausableChangedEventHandler MediaPlayerPausableChanged;

		/// <summary>
		/// Method wrappers report ActiveXInvokeKind.MethodInvoke when the interface has not been
		/// attached yet.
		/// </summary>
		public virtual void play()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("play", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.play();
		}

		public virtual void pause()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("pause", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.pause();
		}

		public virtual void stop()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("stop", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.stop();
		}

		/// <summary>
		/// The seconds value is forwarded without a sign or range check.
		/// </summary>
		public virtual void shuttle(int seconds)
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("shuttle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.shuttle(seconds);
		}

		/// <summary>
		/// Has no local state; the toggle or switch itself happens in the control.
		/// </summary>
		public virtual void fullscreen()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("fullscreen", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.fullscreen();
		}

		public virtual void playFaster()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("playFaster", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.playFaster();
		}

		public virtual void playSlower()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("playSlower", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.playSlower();
		}

		public virtual void toggleMute()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("toggleMute", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.toggleMute();
		}

		/// <summary>
		/// Through COM interop, the object argument is marshalled as a VARIANT, so value must be of
		/// a type that can be converted to one.
		/// </summary>
		public virtual void setVariable(string name, object value)
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("setVariable", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.setVariable(name, value);
		}

		/// <summary>
		/// Returns the control's reply as a plain object; the caller must cast it to the expected
		/// type.
		/// </summary>
		public virtual object getVariable(string name)
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("getVariable", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.getVariable(name);
		}

		/// <summary>
		/// All four arguments go through unchanged; the meaning of mode and position is defined by
		/// the control, not checked here.
		/// </summary>
		public virtual void addTarget(string uri, object options, VLCPlaylistMode mode, int position)
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("addTarget", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.addTarget(uri, options, mode, position);
		}

		public virtual void playlistNext()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("playlistNext", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.playlistNext();
		}

		public virtual void playlistPrev()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("playlistPrev", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.playlistPrev();
		}

		/// <summary>
		/// Clears the control's list only; this class keeps no playlist state of its own.
		/// </summary>
		public virtual void playlistClear()
		{
			if ((this.ocx == null)) {
				throw new AxHost.InvalidActiveXStateException("playlistClear", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.playlistClear();
		}


		/// <summary>
		/// AxHost calls this override to connect events; it relies on ocx already being set,
		/// because the cookie is built against that object.
		/// </summary>
		protected override void CreateSink()
		{
			try {
				// The multicaster is created first so the connection point has a sink object to
				// register.
				this.eventMulticaster = new AxVLCPluginEventMulticaster(this);
				// Registration against the DVLCEvents interface means the control's outgoing event
				// calls reach the multicaster. Any failure, including a null ocx, is caught and
				// swallowed, leaving the control usable but without events and with cookie left
				// null.
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(DVLCEvents));
			}
			catch (Exception ) {
			}
		}

		/// <summary>
		/// Breaks the event connection so the COM object stops calling into the sink. Errors,
		/// including a null cookie when CreateSink failed, are swallowed.
		/// </summary>
		protected override void DetachSink()
		{
			try {
				this.cookie.Disconnect();
			}
			catch (Exception ) {
			}
		}

		/// <summary>
		/// Casts the hosted COM object to IVLCControl. If the cast throws, the exception is
		/// swallowed and ocx stays null, so each member later throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try {
				this.ocx = ((IVLCControl)(this.GetOcx()));
			}
			catch (Exception ) {
			}
		}


		/// <summary>
		/// The sender and event arguments are passed on unchanged; with no subscribers the call
		/// does nothing.
		/// </summary>
		internal void RaiseOnplayEvent(object sender, System.EventArgs e)
		{
			if ((this.playEvent != null)) {
				this.playEvent(sender, e);
			}
		}


		internal void RaiseOnpauseEvent(object sender, System.EventArgs e)
		{
			if ((this.pauseEvent != null)) {
				this.pauseEvent(sender, e);
			}
		}


		internal void RaiseOnstopEvent(object sender, System.EventArgs e)
		{
			if ((this.stopEvent != null)) {
				this.stopEvent(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerNothingSpecial(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerNothingSpecial != null)) {
				this.MediaPlayerNothingSpecial(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerOpening(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerOpening != null)) {
				this.MediaPlayerOpening(sender, e);
			}
		}


		/// <summary>
		/// Carries the buffering event-argument object through to subscribers as it was received.
		/// </summary>
		internal void RaiseOnMediaPlayerBuffering(object sender, DVLCEvents_MediaPlayerBufferingEvent e)
		{
			if ((this.MediaPlayerBuffering != null)) {
				this.MediaPlayerBuffering(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerPlaying(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerPlaying != null)) {
				this.MediaPlayerPlaying(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerPaused(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerPaused != null)) {
				this.MediaPlayerPaused(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerForward(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerForward != null)) {
				this.MediaPlayerForward(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerBackward(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerBackward != null)) {
				this.MediaPlayerBackward(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerEncounteredError(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerEncounteredError != null)) {
				this.MediaPlayerEncounteredError(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerEndReached(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerEndReached != null)) {
				this.MediaPlayerEndReached(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerStopped(object sender, System.EventArgs e)
		{
			if ((this.MediaPlayerStopped != null)) {
				this.MediaPlayerStopped(sender, e);
			}
		}


		/// <summary>
		/// Passes the time event-argument object through unchanged, so subscribers read the data
		/// from the control's own event.
		/// </summary>
		internal void RaiseOnMediaPlayerTimeChanged(object sender, DVLCEvents_MediaPlayerTimeChangedEvent e)
		{
			if ((this.MediaPlayerTimeChanged != null)) {
				this.MediaPlayerTimeChanged(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerPositionChanged(object sender, DVLCEvents_MediaPlayerPositionChangedEvent e)
		{
			if ((this.MediaPlayerPositionChanged != null)) {
				this.MediaPlayerPositionChanged(sender, e);
			}
		}


		internal void RaiseOnMediaPlayerSeekableChanged(object sender, DVLCEvents_MediaPlayerSeekableChangedEvent e)
		{
			if ((this.MediaPlayerSeekableChanged != null)) {
				this.MediaPlayerSeekableChanged(sender, e);
			}
		}


		/// <summary>
		/// Last of the forwarding methods; like the others, it does nothing when no handler is
		/// attached.
		/// </summary>
		internal void RaiseOnMediaPlayerPausableChanged(object sender, DVLCEvents_MediaPlayerPausableChangedEvent e)
		{
			if ((this.MediaPlayerPausableChanged != null)) {
				this.MediaPlayerPausableChanged(sender, e);
			}
		}


		/// <summary>
		/// Creates a new instance of the AxVLCPlugin control
		/// </summary>
		public AxVLCPlugin() : 
				base("e23fe9c6-778e-49d4-b537-38fcde4887d8") 
		{
		}

	}
}
