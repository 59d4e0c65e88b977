/*
 * Exposes a hosted ActiveX media viewer to Windows Forms code: AttachInterfaces stores the
 * component's interface in ocx, CreateSink registers an event sink on it, and DetachSink removes
 * that registration on teardown. Every property and method checks that ocx is set, throws
 * InvalidActiveXStateException if it is not, and otherwise forwards the call to the component
 * unchanged. The wrapper keeps no copies of settings, so every read returns whatever the component
 * holds at that moment. Component events come back through the internal RaiseOnOn methods, which
 * call whatever handlers the application added through the matching public events; events with no
 * handlers are dropped.
 */
namespace AxAXISMEDIACONTROLLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DefaultEvent makes the Windows Forms designer pick OnError when a developer double-clicks
    /// the control, and DesignTimeVisible lets the control appear on the design surface. The class
    /// identifier in ClsidAttribute has to match the string passed to the base constructor, because
    /// both name the same component.
    /// </summary>
    [DefaultEvent("OnError"), AxHost.ClsidAttribute("{de625294-70e6-45ed-b895-cffa13aeb044}"), DesignTimeVisible(true)]
    public class AxAxisMediaControl : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. Every member checks this field first, so a
        /// failed cast in AttachInterfaces shows up later as an InvalidActiveXStateException on
        /// first use rather than as an error at creation.
        /// </summary>
        private AXISMEDIACONTROLLib.IAxisMediaControl ocx;
        /// <summary>
        /// Sink object created in CreateSink and handed to the connection point. It is constructed
        /// with this wrapper, which gives it a way back to the internal RaiseOnOn methods.
        /// </summary>
        private AxAxisMediaControlEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the connection between the component's event source and the sink. DetachSink uses
        /// it to disconnect. It stays null if CreateSink threw before or while creating it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate fields for the public events. Each one is null when no handler is
        /// attached, which is the case every RaiseOnOn method checks before invoking.
        /// </summary>
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnErrorEventHandler _IAxisMediaControlEvents_OnErrorEvent;
        /// <summary>
        /// OnNewImage uses the standard EventHandler, unlike its siblings, so its event carries
        /// only the sender and an EventArgs and no component-specific data.
        /// </summary>
        private EventHandler _IAxisMediaControlEvents_OnNewImageEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnClickEventHandler _IAxisMediaControlEvents_OnClickEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnDoubleClickEventHandler _IAxisMediaControlEvents_OnDoubleClickEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseDownEventHandler _IAxisMediaControlEvents_OnMouseDownEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseUpEventHandler _IAxisMediaControlEvents_OnMouseUpEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseMoveEventHandler _IAxisMediaControlEvents_OnMouseMoveEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnStatusChangeEventHandler _IAxisMediaControlEvents_OnStatusChangeEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnJoyDownEventHandler _IAxisMediaControlEvents_OnJoyDownEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnJoyUpEventHandler _IAxisMediaControlEvents_OnJoyUpEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseWheelEventHandler _IAxisMediaControlEvents_OnMouseWheelEvent;
        private AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnUserWindowChangedEventHandler _IAxisMediaControlEvents_OnUserWindowChangedEvent;

        /// <summary>
        /// Passes the component's class identifier to AxHost, which creates the component from it
        /// when the control is created. Until then ocx is null and every member throws.
        /// </summary>
        public AxAxisMediaControl() : base("de625294-70e6-45ed-b895-cffa13aeb044")
        {
        }

        /// <summary>
        /// Hidden serialization keeps the Windows Forms designer from writing this value into
        /// generated initialization code, so it has to be set at run time once the component
        /// exists. The same applies to every property below that carries this attribute. The DispId
        /// is the dispatch identifier the component assigns to the member.
        /// </summary>
        [DispId(0x70), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4VideoDecodingMode
        {
            get
            {
                // The null test is the only guard. There is no check of the value or its range, so
                // the component alone decides whether a given integer is acceptable.
                if (this.ocx == null)
                {
                    // The exception names the member and says whether a get, a set or a method
                    // call was attempted. This gives the caller a precise message when the wrapper
                    // is used before the component is attached.
                    throw new AxHost.InvalidActiveXStateException("MPEG4VideoDecodingMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reads straight from the component each time. Two successive reads can therefore
                // differ if the component changes the value itself.
                return this.ocx.MPEG4VideoDecodingMode;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4VideoDecodingMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4VideoDecodingMode = value;
            }
        }

        /// <summary>
        /// Boolean flag forwarded both ways without conversion. Setting it before the component is
        /// attached throws instead of being remembered for later.
        /// </summary>
        [DispId(0x71), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DisplayMessages
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DisplayMessages", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisplayMessages;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DisplayMessages", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisplayMessages = value;
            }
        }

        /// <summary>
        /// Integer mode value forwarded unchanged. Its meaningful values are defined by the
        /// component, not by this wrapper.
        /// </summary>
        [DispId(0x72), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4VideoRenderer
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4VideoRenderer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4VideoRenderer;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4VideoRenderer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4VideoRenderer = value;
            }
        }

        /// <summary>
        /// Boolean pass-through. The wrapper neither caches nor validates the flag, so a read right
        /// after a write returns what the component reports, which may differ if the component
        /// rejects or adjusts it.
        /// </summary>
        [DispId(0x73), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableContextMenu
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableContextMenu", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableContextMenu;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableContextMenu", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableContextMenu = value;
            }
        }

        /// <summary>
        /// Typed as int rather than bool, unlike the neighbouring Enable flags. Callers must pass
        /// the integer the component expects; no conversion from true or false happens here.
        /// </summary>
        [DispId(0x74), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EnableRecording
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableRecording", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableRecording;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableRecording", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableRecording = value;
            }
        }

        /// <summary>
        /// Boolean pass-through with the same null guard. No reconnection logic exists in the
        /// wrapper itself; any behaviour that follows from the flag happens inside the component.
        /// </summary>
        [DispId(0x75), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableReconnect
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableReconnect", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableReconnect;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableReconnect", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableReconnect = value;
            }
        }

        /// <summary>
        /// String forwarded as given, including null or empty. The wrapper does not parse or check
        /// the address.
        /// </summary>
        [DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MediaURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MediaURL = value;
            }
        }

        /// <summary>
        /// Boolean pass-through. Because it is hidden from designer serialization, a value set in
        /// the Properties window is not persisted, and it has to be assigned in code after the
        /// control is created.
        /// </summary>
        [DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoStart
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoStart", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoStart;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoStart", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoStart = value;
            }
        }

        /// <summary>
        /// Free-form string handed to the component unchanged. The wrapper does not restrict which
        /// strings are accepted.
        /// </summary>
        [DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string UIMode
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UIMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UIMode;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UIMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UIMode = value;
            }
        }

        /// <summary>
        /// Boolean forwarded directly. It is independent of Volume in this wrapper: setting one
        /// never touches the other here.
        /// </summary>
        [DispId(4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Mute
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Mute", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Mute;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Mute", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Mute = value;
            }
        }

        /// <summary>
        /// Integer passed through without clamping. For example, assigning a negative number or a
        /// very large one reaches the component as is, and any limit is enforced there.
        /// </summary>
        [DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Volume
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Volume;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Volume = value;
            }
        }

        /// <summary>
        /// Credential string passed to the component unchanged. The wrapper stores nothing itself;
        /// the value lives only inside the component.
        /// </summary>
        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MediaUsername
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaUsername", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaUsername;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaUsername", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MediaUsername = value;
            }
        }

        /// <summary>
        /// Forwarded like MediaUsername. Reading it returns whatever the component hands back,
        /// because the wrapper holds no field for it.
        /// </summary>
        [DispId(7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MediaPassword
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaPassword", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaPassword;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaPassword", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MediaPassword = value;
            }
        }

        /// <summary>
        /// Integer handed over unchanged. Its unit and valid range are set by the component; zero
        /// and negative values are not intercepted here.
        /// </summary>
        [DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int NetworkTimeout
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NetworkTimeout", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NetworkTimeout;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NetworkTimeout", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NetworkTimeout = value;
            }
        }

        /// <summary>
        /// String forwarded without validation. The component decides which type names it
        /// understands.
        /// </summary>
        [DispId(9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MediaType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MediaType = value;
            }
        }

        /// <summary>
        /// Boolean pass-through. Any window-state change happens inside the component, and the
        /// wrapper does not resize or reposition the host control.
        /// </summary>
        [DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FullScreen
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FullScreen", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FullScreen;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FullScreen", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FullScreen = value;
            }
        }

        /// <summary>
        /// Path string forwarded unchanged. The wrapper does not check that the file exists or can
        /// be opened.
        /// </summary>
        [DispId(11), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MediaFile
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaFile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MediaFile;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MediaFile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MediaFile = value;
            }
        }

        /// <summary>
        /// Read and write go to the component. Writing a value outside what Duration reports is not
        /// prevented here.
        /// </summary>
        [DispId(12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CurrentPosition
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CurrentPosition", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CurrentPosition;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CurrentPosition", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CurrentPosition = value;
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so assignments are rejected when the code is compiled.
        /// The value is fetched from the component on every read.
        /// </summary>
        [DispId(13), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Duration
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Duration", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Duration;
            }
        }

        /// <summary>
        /// Read-only counter fetched from the component on each access. Cache it locally if a
        /// stable value is needed across several statements.
        /// </summary>
        [DispId(14), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FramesDrawn
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FramesDrawn", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FramesDrawn;
            }
        }

        /// <summary>
        /// Read-only integer. Its meaning is defined by the component; OnStatusChange reports
        /// changes without the need to poll this property.
        /// </summary>
        [DispId(15), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Status
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Status", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Status;
            }
        }

        /// <summary>
        /// Boolean pass-through. It has no effect on the host control's own Dock or Anchor
        /// settings, which Windows Forms layout still handles.
        /// </summary>
        [DispId(0x10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool StretchToFit
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StretchToFit", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StretchToFit;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StretchToFit", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StretchToFit = value;
            }
        }

        /// <summary>
        /// Boolean pass-through, forwarded immediately and not deferred until the control is shown.
        /// </summary>
        [DispId(0x11), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowToolbar
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolbar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowToolbar;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolbar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowToolbar = value;
            }
        }

        /// <summary>
        /// Boolean forwarded unchanged with the same attach check as the other settings.
        /// </summary>
        [DispId(0x12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowStatusBar
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowStatusBar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowStatusBar;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowStatusBar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowStatusBar = value;
            }
        }

        /// <summary>
        /// Configuration string passed through verbatim. The wrapper neither splits nor checks its
        /// contents.
        /// </summary>
        [DispId(0x13), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ToolbarConfiguration
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToolbarConfiguration", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ToolbarConfiguration;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToolbarConfiguration", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ToolbarConfiguration = value;
            }
        }

        /// <summary>
        /// Address string forwarded unchanged. The wrapper performs no network access of its own.
        /// </summary>
        [DispId(30), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string PTZControlURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PTZControlURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PTZControlURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PTZControlURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PTZControlURL = value;
            }
        }

        /// <summary>
        /// Integer mode forwarded as is, independently of the MPEG4 and H264 decoding-mode
        /// properties, which each have their own dispatch identifier.
        /// </summary>
        [DispId(40), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG2VideoDecodingMode
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG2VideoDecodingMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG2VideoDecodingMode;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG2VideoDecodingMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG2VideoDecodingMode = value;
            }
        }

        /// <summary>
        /// Address string forwarded verbatim, with the same attach guard as every other member.
        /// </summary>
        [DispId(50), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MotionConfigURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MotionConfigURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MotionConfigURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MotionConfigURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MotionConfigURL = value;
            }
        }

        [DispId(0x33), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MotionDataURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MotionDataURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MotionDataURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MotionDataURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MotionDataURL = value;
            }
        }

        /// <summary>
        /// Audio setting forwarded verbatim. The receive and transmit addresses below are separate
        /// properties, so setting one never changes the others in this wrapper.
        /// </summary>
        [DispId(60), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AudioConfigURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioConfigURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioConfigURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioConfigURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioConfigURL = value;
            }
        }

        [DispId(0x3d), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AudioReceiveURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioReceiveURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioReceiveURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioReceiveURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioReceiveURL = value;
            }
        }

        [DispId(0x3e), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AudioTransmitURL
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransmitURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioTransmitURL;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransmitURL", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioTransmitURL = value;
            }
        }

        [DispId(0x3f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AudioFile
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioFile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioFile;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioFile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioFile = value;
            }
        }

        /// <summary>
        /// Boolean pass-through for the outgoing direction, separate from the Mute property, which
        /// has its own dispatch identifier.
        /// </summary>
        [DispId(0x40), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AudioTransmitMute
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransmitMute", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioTransmitMute;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransmitMute", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioTransmitMute = value;
            }
        }

        /// <summary>
        /// Integer forwarded without range checks, separately from Volume.
        /// </summary>
        [DispId(0x41), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AudioTransmitVolume
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransmitVolume", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AudioTransmitVolume;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransmitVolume", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioTransmitVolume = value;
            }
        }

        /// <summary>
        /// Boolean pass-through. ClarifyLevel and the two Clarify strings below are independent
        /// properties; the wrapper does not enforce any order for setting them.
        /// </summary>
        [DispId(80), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ClarifyEnabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClarifyEnabled;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClarifyEnabled = value;
            }
        }

        [DispId(0x51), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ClarifyLevel
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyLevel", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClarifyLevel;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyLevel", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClarifyLevel = value;
            }
        }

        /// <summary>
        /// Path string forwarded unchanged. Nothing here reads or checks the file.
        /// </summary>
        [DispId(0x52), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ClarifyLicenseFile
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyLicenseFile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClarifyLicenseFile;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyLicenseFile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClarifyLicenseFile = value;
            }
        }

        [DispId(0x53), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ClarifyValidatorsLocation
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyValidatorsLocation", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClarifyValidatorsLocation;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClarifyValidatorsLocation", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClarifyValidatorsLocation = value;
            }
        }

        /// <summary>
        /// Address string passed through as is.
        /// </summary>
        [DispId(0x7e), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string SvgDataUrl
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SvgDataUrl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SvgDataUrl;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SvgDataUrl", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SvgDataUrl = value;
            }
        }

        /// <summary>
        /// Read-only flag fetched from the component. It has no setter, so it reports a state
        /// rather than configuring one.
        /// </summary>
        [DispId(0x7f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool JoystickConnected
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("JoystickConnected", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JoystickConnected;
            }
        }

        /// <summary>
        /// Boolean pass-through. OnJoyDown and OnJoyUp handlers are wired whatever this flag says;
        /// whether those events fire is up to the component.
        /// </summary>
        [DispId(130), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableJoystick
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableJoystick", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableJoystick;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableJoystick", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableJoystick = value;
            }
        }

        [DispId(0x83), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableAreaZoom
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableAreaZoom", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableAreaZoom;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableAreaZoom", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableAreaZoom = value;
            }
        }

        /// <summary>
        /// Integer forwarded unchanged. Any bit layout or value set is the component's business.
        /// </summary>
        [DispId(0x84), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ClientOverlay
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClientOverlay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClientOverlay;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClientOverlay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClientOverlay = value;
            }
        }

        [DispId(0x85), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Popups
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Popups", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Popups;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Popups", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Popups = value;
            }
        }

        [DispId(0x86), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int H264VideoDecodingMode
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264VideoDecodingMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.H264VideoDecodingMode;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264VideoDecodingMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.H264VideoDecodingMode = value;
            }
        }

        [DispId(0x87), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int H264VideoRenderer
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264VideoRenderer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.H264VideoRenderer;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264VideoRenderer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.H264VideoRenderer = value;
            }
        }

        /// <summary>
        /// Typed as uint, so a colour value with the top bit set, such as 0xFF000000, fits without
        /// an overflow or a cast. The wrapper does no conversion to or from System.Drawing.Color.
        /// </summary>
        [DispId(0x88), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual uint ButtonColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ButtonColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ButtonColor;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ButtonColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ButtonColor = value;
            }
        }

        [DispId(0x8a), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool OneClickZoom
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OneClickZoom", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OneClickZoom;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("OneClickZoom", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OneClickZoom = value;
            }
        }

        [DispId(0x8f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MaintainAspectRatio
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaintainAspectRatio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaintainAspectRatio;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaintainAspectRatio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaintainAspectRatio = value;
            }
        }

        /// <summary>
        /// Integer delay passed through without checks. The four delay properties here are
        /// independent; setting the video delay never changes the matching audio delay in the
        /// wrapper.
        /// </summary>
        [DispId(0x90), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4RTPDelay
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4RTPDelay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4RTPDelay;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4RTPDelay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4RTPDelay = value;
            }
        }

        [DispId(0x91), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4RTPDelayAudio
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4RTPDelayAudio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4RTPDelayAudio;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4RTPDelayAudio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4RTPDelayAudio = value;
            }
        }

        [DispId(0x92), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int H264RTPDelay
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264RTPDelay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.H264RTPDelay;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264RTPDelay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.H264RTPDelay = value;
            }
        }

        [DispId(0x93), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int H264RTPDelayAudio
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264RTPDelayAudio", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.H264RTPDelayAudio;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("H264RTPDelayAudio", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.H264RTPDelayAudio = value;
            }
        }

        /// <summary>
        /// Public event backed by a private delegate field. Handlers added here run when the
        /// component raises its error event through RaiseOnOnError.
        /// </summary>
        public event _IAxisMediaControlEvents_OnErrorEventHandler OnError
        {
            // Synchronized locks on this instance for the duration of the accessor, so concurrent
            // adds and removes cannot lose a handler while the delegate is being combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combining delegates builds a new invocation list. For example, adding handler A
                // twice and then B gives a list A, A, B, and A will run twice per event.
                this._IAxisMediaControlEvents_OnErrorEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing takes off the last matching entry. From A, A, B, removing A leaves A,
                // B. Removing a handler that was never added leaves the list unchanged, and
                // removing the only handler sets the field back to null.
                this._IAxisMediaControlEvents_OnErrorEvent -= value;
            }
        }

        /// <summary>
        /// Same add and remove pattern as OnError, but with the plain EventHandler type, so
        /// subscribers receive no component-specific arguments.
        /// </summary>
        public event EventHandler OnNewImage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnNewImageEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnNewImageEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnClickEventHandler OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnClickEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnClickEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnDoubleClickEventHandler OnDoubleClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnDoubleClickEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnDoubleClickEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnMouseDownEventHandler OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnMouseDownEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnMouseDownEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnMouseUpEventHandler OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnMouseUpEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnMouseUpEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnMouseMoveEventHandler OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnMouseMoveEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnMouseMoveEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnStatusChangeEventHandler OnStatusChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnStatusChangeEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnStatusChangeEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnJoyDownEventHandler OnJoyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnJoyDownEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnJoyDownEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnJoyUpEventHandler OnJoyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnJoyUpEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnJoyUpEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnMouseWheelEventHandler OnMouseWheel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnMouseWheelEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnMouseWheelEvent -= value;
            }
        }

        public event _IAxisMediaControlEvents_OnUserWindowChangedEventHandler OnUserWindowChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._IAxisMediaControlEvents_OnUserWindowChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._IAxisMediaControlEvents_OnUserWindowChangedEvent -= value;
            }
        }

        /// <summary>
        /// Forwards the query and fills all four out parameters from the component. If ocx is null
        /// it throws before any out parameter is assigned, so callers must not rely on them after
        /// an exception.
        /// </summary>
        public virtual void GetVersion(string theClsId, out int major, out int minor, out int build, out int revision)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetVersion(theClsId, out major, out minor, out build, out revision);
        }

        /// <summary>
        /// All nine arguments are forwarded in order without checks. theID is a short, so callers
        /// holding an int must narrow it themselves, and a value outside the short range will not
        /// compile without an explicit cast.
        /// </summary>
        public virtual void SetUserWindow(short theID, string theName, int theXPos, int theYPos, int theWidth, int theHeight, int theColor, int theOpacity, int theFlags)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetUserWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetUserWindow(theID, theName, theXPos, theYPos, theWidth, theHeight, theColor, theOpacity, theFlags);
        }

        /// <summary>
        /// Returns nothing to the caller. Whatever the component does with the request, no value
        /// comes back through this method.
        /// </summary>
        public virtual void GetUserWindow(short theID)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetUserWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetUserWindow(theID);
        }

        /// <summary>
        /// Forwards the identifier only. No local bookkeeping of user windows exists in the wrapper
        /// to update.
        /// </summary>
        public virtual void RemoveUserWindow(short theID)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveUserWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveUserWindow(theID);
        }

        /// <summary>
        /// Returns the component's integer for the given identifier and part index unchanged. The
        /// index is not range-checked here.
        /// </summary>
        public virtual int GetVersionPart(string theClsId, int thePartIndex)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVersionPart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVersionPart(theClsId, thePartIndex);
        }

        /// <summary>
        /// Three arguments forwarded in order. The wrapper does not check the file path or the
        /// media type string, and does not track whether a recording is in progress, so calling it
        /// twice reaches the component twice.
        /// </summary>
        public virtual void StartRecordMedia(string theFile, int theFlags, string theMediaTypes)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartRecordMedia", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartRecordMedia(theFile, theFlags, theMediaTypes);
        }

        /// <summary>
        /// Forwarded without checking that a recording was started. Any error for an unmatched stop
        /// comes from the component.
        /// </summary>
        public virtual void StopRecordMedia()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopRecordMedia", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopRecordMedia();
        }

        /// <summary>
        /// Path and flags forwarded as given; pairs with StopTransmitMedia, but the wrapper keeps
        /// no state linking the two calls.
        /// </summary>
        public virtual void StartTransmitMedia(string theFile, int theFlags)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartTransmitMedia", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartTransmitMedia(theFile, theFlags);
        }

        public virtual void StopTransmitMedia()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopTransmitMedia", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopTransmitMedia();
        }

        /// <summary>
        /// Both arguments are passed by reference, so the component can replace the object and the
        /// size the caller supplied. Read them again after the call if the updated values matter.
        /// </summary>
        public virtual void SetImage(ref object theImage, ref int theSize)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetImage(ref theImage, ref theSize);
        }

        /// <summary>
        /// Passes three duration and interval pairs and the infinite flag in exactly this order.
        /// Swapping arguments would not be caught, because every value is an int and none is
        /// validated here.
        /// </summary>
        public virtual void SetReconnectionStrategy(int theDuration1, int theConnectionInterval1, int theDuration2, int theConnectionInterval2, int theDuration3, int theConnectionInterval3, bool infiniteMode)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetReconnectionStrategy", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetReconnectionStrategy(theDuration1, theConnectionInterval1, theDuration2, theConnectionInterval2, theDuration3, theConnectionInterval3, infiniteMode);
        }

        /// <summary>
        /// Forwards the start request only. Settings such as the media address must already be in
        /// the component, because the wrapper adds nothing to the call.
        /// </summary>
        public virtual void Play()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Play", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Play();
        }

        public virtual void Stop()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }

        /// <summary>
        /// Single call for both pausing and resuming. The wrapper does not expose which state
        /// results; the component holds it.
        /// </summary>
        public virtual void TogglePause()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("TogglePause", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.TogglePause();
        }

        /// <summary>
        /// File name forwarded unchanged. This and StartRecordMedia reach different component
        /// methods, and the wrapper does not coordinate between them.
        /// </summary>
        public virtual void StartRecord(string theFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartRecord(theFile);
        }

        public virtual void StopRecord()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopRecord();
        }

        /// <summary>
        /// Both outputs come from the component. theBuffer is typed as object, so the caller must
        /// cast it to the concrete type the component returns, and theBufferSize gives the byte
        /// count the component reports.
        /// </summary>
        public virtual void GetCurrentImage(int theFormat, out object theBuffer, out int theBufferSize)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCurrentImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetCurrentImage(theFormat, out theBuffer, out theBufferSize);
        }

        /// <summary>
        /// Format code and path are forwarded. Writing the file happens entirely in the component;
        /// the wrapper does no file I/O.
        /// </summary>
        public virtual void SaveCurrentImage(int theFormat, string theFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveCurrentImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveCurrentImage(theFormat, theFile);
        }

        /// <summary>
        /// Forwards the request only. The transmit address and mute setting must already be set on
        /// the component through their properties.
        /// </summary>
        public virtual void AudioTransmitStart()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AudioTransmitStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AudioTransmitStart();
        }

        /// <summary>
        /// Receive and transmit are started and stopped by four independent calls. The wrapper does
        /// not pair them, so stopping one direction leaves the other running.
        /// </summary>
        public virtual void AudioReceiveStart()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AudioReceiveStart", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AudioReceiveStart();
        }

        public virtual void AudioReceiveStop()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AudioReceiveStop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AudioReceiveStop();
        }

        public virtual void AudioTransmitStop()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AudioTransmitStop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AudioTransmitStop();
        }

        /// <summary>
        /// Called by AxHost when the component is ready to raise events. It relies on ocx having
        /// already been set by AttachInterfaces, because the connection point is taken from that
        /// object.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The sink receives this wrapper so the events it gets from the component can be
                // routed back to this instance's handlers.
                this.eventMulticaster = new AxAxisMediaControlEventMulticaster(this);
                // Connects the sink to the component's connection point for the
                // _IAxisMediaControlEvents interface. If this throws, the exception is discarded,
                // cookie stays null and no component events reach the public events.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(AXISMEDIACONTROLLib._IAxisMediaControlEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost on teardown. It undoes the connection made in CreateSink, so the
        /// component stops calling into the sink.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Any exception from disconnecting is discarded, including the one raised when
                // cookie is null because CreateSink failed, so teardown continues either way.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost once the component instance exists. This is the only place ocx is
        /// assigned.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // The cast picks out the component's main interface from the object returned by
                // GetOcx. If the cast or the call throws, the exception is discarded and ocx
                // remains null.
                this.ocx = (AXISMEDIACONTROLLib.IAxisMediaControl) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can call it. It is the route by which an error
        /// notification from the component reaches handlers added through OnError, with sender and
        /// arguments passed through unchanged.
        /// </summary>
        internal void RaiseOnOnError(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnErrorEvent e)
        {
            // With no handlers attached the field is null, and the notification is dropped without
            // error.
            if (this._IAxisMediaControlEvents_OnErrorEvent != null)
            {
                // Handlers run in the order they were added, on whatever thread calls this method.
                // An exception from one handler stops the rest from running and propagates back to
                // the caller.
                this._IAxisMediaControlEvents_OnErrorEvent(sender, e);
            }
        }

        /// <summary>
        /// Same forwarding as RaiseOnOnError, with a plain EventArgs instead of a
        /// component-specific argument object.
        /// </summary>
        internal void RaiseOnOnNewImage(object sender, EventArgs e)
        {
            if (this._IAxisMediaControlEvents_OnNewImageEvent != null)
            {
                this._IAxisMediaControlEvents_OnNewImageEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards the click arguments object as is. Handlers read the component's click data from
        /// e, which this method neither copies nor changes.
        /// </summary>
        internal void RaiseOnOnClick(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnClickEvent e)
        {
            if (this._IAxisMediaControlEvents_OnClickEvent != null)
            {
                this._IAxisMediaControlEvents_OnClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Same null check and forwarding as the other raise methods, for double-click
        /// notifications.
        /// </summary>
        internal void RaiseOnOnDoubleClick(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnDoubleClickEvent e)
        {
            if (this._IAxisMediaControlEvents_OnDoubleClickEvent != null)
            {
                this._IAxisMediaControlEvents_OnDoubleClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards mouse-down data unchanged. This is separate from the Control.MouseDown event
        /// inherited through AxHost, and handlers on one are not called for the other.
        /// </summary>
        internal void RaiseOnOnMouseDown(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseDownEvent e)
        {
            if (this._IAxisMediaControlEvents_OnMouseDownEvent != null)
            {
                this._IAxisMediaControlEvents_OnMouseDownEvent(sender, e);
            }
        }

        internal void RaiseOnOnMouseUp(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseUpEvent e)
        {
            if (this._IAxisMediaControlEvents_OnMouseUpEvent != null)
            {
                this._IAxisMediaControlEvents_OnMouseUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards mouse-move data unchanged. It may be called often, so handlers added through
        /// OnMouseMove should return quickly to avoid delaying the caller.
        /// </summary>
        internal void RaiseOnOnMouseMove(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseMoveEvent e)
        {
            if (this._IAxisMediaControlEvents_OnMouseMoveEvent != null)
            {
                this._IAxisMediaControlEvents_OnMouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards the component's status-change arguments. Handlers can read the Status property
        /// for the current value, because that always queries the component.
        /// </summary>
        internal void RaiseOnOnStatusChange(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnStatusChangeEvent e)
        {
            if (this._IAxisMediaControlEvents_OnStatusChangeEvent != null)
            {
                this._IAxisMediaControlEvents_OnStatusChangeEvent(sender, e);
            }
        }

        /// <summary>
        /// Joystick button events follow the same forwarding rule: nothing is raised when no
        /// handler is attached.
        /// </summary>
        internal void RaiseOnOnJoyDown(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnJoyDownEvent e)
        {
            if (this._IAxisMediaControlEvents_OnJoyDownEvent != null)
            {
                this._IAxisMediaControlEvents_OnJoyDownEvent(sender, e);
            }
        }

        internal void RaiseOnOnJoyUp(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnJoyUpEvent e)
        {
            if (this._IAxisMediaControlEvents_OnJoyUpEvent != null)
            {
                this._IAxisMediaControlEvents_OnJoyUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards wheel data from the component. This is separate from the inherited
        /// Control.MouseWheel event.
        /// </summary>
        internal void RaiseOnOnMouseWheel(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnMouseWheelEvent e)
        {
            if (this._IAxisMediaControlEvents_OnMouseWheelEvent != null)
            {
                this._IAxisMediaControlEvents_OnMouseWheelEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards user-window change notifications, the event side of SetUserWindow,
        /// GetUserWindow and RemoveUserWindow, with arguments passed through unchanged.
        /// </summary>
        internal void RaiseOnOnUserWindowChanged(object sender, AxAXISMEDIACONTROLLib._IAxisMediaControlEvents_OnUserWindowChangedEvent e)
        {
            if (this._IAxisMediaControlEvents_OnUserWindowChangedEvent != null)
            {
                this._IAxisMediaControlEvents_OnUserWindowChangedEvent(sender, e);
            }
        }
    }
}
