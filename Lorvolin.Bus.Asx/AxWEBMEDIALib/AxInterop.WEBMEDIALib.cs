/*
 * Wraps an ActiveX control in a Windows Forms AxHost so that a form can host it and read or write
 * its settings as ordinary .NET properties. The constructor gives AxHost the control's class id.
 * The ocx field holds the control's dispatch interface, and every property is a pass-through over
 * it. Each property first checks that ocx is set. If it is not, the property throws
 * InvalidActiveXStateException naming itself and whether a get or a set was attempted; otherwise
 * it reads or writes the member of the same name on ocx. Callers must wait until ocx has been
 * assigned before using any property, because the wrapper keeps no copy of any value.
 */
namespace AxWEBMEDIALib {
    
    
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEvent("OLEDragDrop")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{9e2728f7-fdd2-4798-91e3-72478908c6a1}")]
    public partial class AxWebMedia : System.Windows.Forms.AxHost {
        /// <summary>
        /// Typed dispatch interface of the hosted control, and the single object every property
        /// below forwards to. While it is null, every getter and setter in this class throws
        /// instead of reaching the control.
        /// </summary>
        private WEBMEDIALib._DWebMedia ocx;
        
        /// <summary>
        /// Field of the AxWebMediaEventMulticaster type, kept beside the connection-point cookie.
        /// None of the members in this class read it.
        /// </summary>
        private AxWebMediaEventMulticaster eventMulticaster;

        /// <summary>
        /// Delegate field typed with the OLEDragDrop handler from the control's event interface.
        /// The DefaultEvent attribute on the class also names OLEDragDrop, so the designer picks
        /// that event by default.
        /// </summary>
        private _DWebMediaEvents_OLEDragDropEventHandler oleDragDropHandler;

        /// <summary>
        /// Handler slot for the control's OLEDragOver event, typed with the matching delegate from
        /// the event interface.
        /// </summary>
        private _DWebMediaEvents_OLEDragOverEventHandler oleDragOverHandler;

        /// <summary>
        /// Handler slot for the control's Err event. It uses its own delegate type, so its
        /// arguments differ from a plain System.EventHandler.
        /// </summary>
        private _DWebMediaEvents_ErrEventHandler errHandler;

        /// <summary>
        /// Handler slot typed for the OLEStartDrag event of the control's event interface.
        /// </summary>
        private _DWebMediaEvents_OLEStartDragEventHandler oleStartDragHandler;

        /// <summary>
        /// Mouse-move handler slot, typed with the control's own delegate rather than a Windows
        /// Forms MouseEventHandler.
        /// </summary>
        private _DWebMediaEvents_MouseMoveEventHandler mouseMoveHandler;

        /// <summary>
        /// Mouse-down handler slot, typed with the control's delegate for that event.
        /// </summary>
        private _DWebMediaEvents_MouseDownEventHandler mouseDownHandler;

        /// <summary>
        /// Mouse-up handler slot, typed with the control's delegate for that event.
        /// </summary>
        private _DWebMediaEvents_MouseUpEventHandler mouseUpHandler;

        /// <summary>
        /// Double-click handler slot, typed with the control's delegate for that event.
        /// </summary>
        private _DWebMediaEvents_DblClickEventHandler dblClickHandler;

        /// <summary>
        /// The first of the plain System.EventHandler fields, for events that carry no arguments
        /// beyond sender and EventArgs.
        /// </summary>
        private System.EventHandler eventHandler1;

        private System.EventHandler eventHandler2;

        private System.EventHandler eventHandler3;

        private System.EventHandler eventHandler4;

        private System.EventHandler eventHandler5;

        /// <summary>
        /// Handler slot typed for the MenuSelect event of the control's event interface.
        /// </summary>
        private _DWebMediaEvents_MenuSelectEventHandler menuSelectHandler;

        /// <summary>
        /// Handler slot whose delegate type is named MouseWheelEvent in the control's event
        /// interface; the name is kept exactly as the interface gives it.
        /// </summary>
        private _DWebMediaEvents_MouseWheelEventEventHandler mouseWheelEventHandler;

        private System.EventHandler eventHandler6;

        /// <summary>
        /// Click handler slot, typed with the control's delegate, separate from the double-click
        /// slot above.
        /// </summary>
        private _DWebMediaEvents_ClickEventHandler clickHandler;

        /// <summary>
        /// Handler slot typed for the AudioErr event, distinct from the Err slot.
        /// </summary>
        private _DWebMediaEvents_AudioErrEventHandler audioErrHandler;

        /// <summary>
        /// Handler slot typed for the OnImage event of the control's event interface.
        /// </summary>
        private _DWebMediaEvents_OnImageEventHandler onImageHandler;

        /// <summary>
        /// Handler slot typed for the ActXEvent event of the control's event interface.
        /// </summary>
        private _DWebMediaEvents_ActXEventEventHandler actXEventHandler;

        /// <summary>
        /// Holds a Windows Forms ConnectionPointCookie, the object that represents a subscription
        /// to a COM connection point, so that the subscription can later be disconnected.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Passes AxHost the same GUID string that appears in the ClsidAttribute on the class. The
        /// two must stay identical, because AxHost creates the COM object from this class id.
        /// </summary>
        public AxWebMedia() : 
                base("9e2728f7-fdd2-4798-91e3-72478908c6a1") {
        }

        /// <summary>
        /// DispId 1 ties this property to member 1 of the control's dispatch interface.
        /// DesignerSerializationVisibility.Hidden stops the Windows Forms designer from writing the
        /// value into generated InitializeComponent code, so the value has to be set in code at run
        /// time, after ocx exists. The same pair of attributes appears on every property below,
        /// with DispIds counting up to 38.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual int ProxyPort {
            // Reads directly from the control on each call, with nothing cached here. Two reads
            // therefore return whatever the control reports at each moment.
            get {
                // Guards against use before the interface is available. Without this check, the
                // forwarding line below would dereference a null reference and raise a
                // NullReferenceException instead of a descriptive error.
                if ((this.ocx == null)) {
                    // The exception carries the property name and PropertyGet. For example,
                    // reading ProxyPort too early fails naming "ProxyPort" as a get, which tells
                    // it apart from the PropertySet failure thrown by the setter.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProxyPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProxyPort;
            }
            // The setter repeats the null guard because a write can come before any read.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProxyPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwards the value unchanged, with no range check, so 0 or -1 reaches the
                // control exactly as given. Any error the control raises on the assignment comes
                // straight back to the caller.
                this.ocx.ProxyPort = value;
            }
        }

        /// <summary>
        /// DispId 2, an int pass-through. The wrapper does not limit which integers may be sent, so
        /// the control alone decides which values it accepts.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int ImageFormat {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageFormat;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ImageFormat = value;
            }
        }

        /// <summary>
        /// DispId 3. It has the same guard-then-forward shape as ProxyPort, and PropertyGet or
        /// PropertySet in the exception shows which accessor was called too early.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual int TransMethod {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TransMethod", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TransMethod;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TransMethod", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TransMethod = value;
            }
        }

        /// <summary>
        /// DispId 4, an int passed straight to and from the control. Setting it before ocx is
        /// assigned throws; the value is not stored for later.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual int MultiCastMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiCastMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiCastMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiCastMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MultiCastMode = value;
            }
        }

        /// <summary>
        /// DispId 5. There is no bounds check on the number: 70000, for example, is forwarded
        /// unchanged and can only be refused by the control itself.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual int UDPPort {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UDPPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UDPPort;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UDPPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UDPPort = value;
            }
        }

        /// <summary>
        /// DispId 6, an int with no translation in either direction: the getter returns exactly
        /// what ocx reports.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual int ShowMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowMode = value;
            }
        }

        /// <summary>
        /// DispId 7. Like every property here it is virtual, so a derived class can override it to
        /// validate a value before calling the base accessor.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual int HealthCheckTime {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HealthCheckTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HealthCheckTime;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HealthCheckTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HealthCheckTime = value;
            }
        }

        /// <summary>
        /// DispId 8. It is typed int rather than bool, so callers pass numbers and this wrapper
        /// maps nothing to true or false.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual int VmdEnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VmdEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VmdEnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VmdEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VmdEnable = value;
            }
        }

        /// <summary>
        /// DispId 9, an int forwarded as is. Reading it back returns the control's current value,
        /// not necessarily the last value written, since the wrapper keeps no copy.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual int EncryptType {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EncryptType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EncryptType = value;
            }
        }

        /// <summary>
        /// DispId 10, an int pass-through guarded by the same null check on ocx.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual int TimeMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TimeMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TimeMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TimeMode = value;
            }
        }

        /// <summary>
        /// DispId 11. Like VmdEnable it is an int, not a bool, and any integer is forwarded.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual int MenuEnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MenuEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MenuEnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MenuEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MenuEnable = value;
            }
        }

        /// <summary>
        /// DispId 12, another int pass-through. An early get or set throws
        /// InvalidActiveXStateException naming "AlterEnable".
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual int AlterEnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AlterEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlterEnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AlterEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AlterEnable = value;
            }
        }

        /// <summary>
        /// DispId 13. Negative or very large values are sent to the control unchecked.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual int MaxBitRate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxBitRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaxBitRate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxBitRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaxBitRate = value;
            }
        }

        /// <summary>
        /// DispId 14, an int forwarded in both directions with no clamping.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual int MaxViewRate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxViewRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaxViewRate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MaxViewRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaxViewRate = value;
            }
        }

        /// <summary>
        /// DispId 15 and the only property typed double. Fractional values such as 0.5 or 1.5 reach
        /// the control without rounding, unlike the int properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual double FastPlay {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FastPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FastPlay;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FastPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FastPlay = value;
            }
        }

        /// <summary>
        /// DispId 16, an int pass-through. The name is kept exactly as the dispatch interface gives
        /// it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual int PTEnable {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PTEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PTEnable;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PTEnable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PTEnable = value;
            }
        }

        /// <summary>
        /// DispId 17, an int forwarded unchanged. The wrapper applies no scaling, so the number set
        /// is the number the control receives.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual int EleZoom {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EleZoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EleZoom;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EleZoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EleZoom = value;
            }
        }

        /// <summary>
        /// DispId 18, the last int property before the run of string properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual int RateEstimateMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RateEstimateMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RateEstimateMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RateEstimateMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RateEstimateMode = value;
            }
        }

        /// <summary>
        /// DispId 19 starts a run of string properties that ends at DispId 32. Strings are passed
        /// through exactly as given, whether empty or null; this wrapper neither trims nor
        /// validates them.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual string JPEGPushUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JPEGPushUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JPEGPushUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JPEGPushUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.JPEGPushUrl = value;
            }
        }

        /// <summary>
        /// DispId 20. The string is sent to the control unchanged; the getter returns the control's
        /// current string.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual string JPEGPullUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JPEGPullUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JPEGPullUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JPEGPullUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.JPEGPullUrl = value;
            }
        }

        /// <summary>
        /// DispId 21, a string pass-through. Setting it before ocx exists throws rather than
        /// keeping the text.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual string JPEGPushStopUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JPEGPushStopUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JPEGPushStopUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JPEGPushStopUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.JPEGPushStopUrl = value;
            }
        }

        /// <summary>
        /// DispId 22, a string forwarded verbatim in both directions.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual string MPEG4Url {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4Url", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4Url;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4Url", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4Url = value;
            }
        }

        /// <summary>
        /// DispId 23. The string goes to the control unchanged, with no format check in this
        /// wrapper.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual string MPEG4PullUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4PullUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4PullUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4PullUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4PullUrl = value;
            }
        }

        /// <summary>
        /// DispId 24, a string pass-through guarded like the others.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual string MPEG4StopUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4StopUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4StopUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4StopUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4StopUrl = value;
            }
        }

        /// <summary>
        /// DispId 25. The name is kept exactly as the dispatch interface gives it; the text is
        /// forwarded without change.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual string ThinningOutCgi {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ThinningOutCgi", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ThinningOutCgi;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ThinningOutCgi", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ThinningOutCgi = value;
            }
        }

        /// <summary>
        /// DispId 26, a string pass-through. It is separate from the int ProxyPort at DispId 1, so
        /// each of the two needs its own call.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual string ProxyName {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProxyName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ProxyName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProxyName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ProxyName = value;
            }
        }

        /// <summary>
        /// DispId 27. The string is forwarded as is and is not parsed or checked as an address
        /// here. It is separate from the int MultiCastMode at DispId 4.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual string MultiCastAddr {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiCastAddr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiCastAddr;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiCastAddr", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MultiCastAddr = value;
            }
        }

        /// <summary>
        /// DispId 28, a string forwarded unchanged. It is independent of the int HealthCheckTime at
        /// DispId 7, and each is set with its own call.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual string HealthCheckUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HealthCheckUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HealthCheckUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HealthCheckUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HealthCheckUrl = value;
            }
        }

        /// <summary>
        /// DispId 29. It is typed string, not DateTime, so no date parsing or culture formatting
        /// happens in this wrapper.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual string FrameDate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameDate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameDate = value;
            }
        }

        /// <summary>
        /// DispId 30, also a plain string with no date conversion. Reads return whatever text the
        /// control reports.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual string NextFrameDate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NextFrameDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NextFrameDate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NextFrameDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NextFrameDate = value;
            }
        }

        /// <summary>
        /// DispId 31, a string pass-through guarded by the ocx null check.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual string CameraName {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CameraName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CameraName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CameraName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CameraName = value;
            }
        }

        /// <summary>
        /// DispId 32, the last string property. The value is forwarded with no path or existence
        /// check.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual string FileName {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FileName;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FileName = value;
            }
        }

        /// <summary>
        /// DispId 33, where int properties resume. The value is forwarded as is, so zero or
        /// negative widths are not rejected here.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual int ViewWidth {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ViewWidth;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ViewWidth = value;
            }
        }

        /// <summary>
        /// DispId 34. Width and height are separate properties, each its own call to the control,
        /// so setting both takes two calls and between them the control holds the new width with
        /// the old height.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual int ViewHeight {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ViewHeight;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ViewHeight = value;
            }
        }

        /// <summary>
        /// DispId 35, an int forwarded unchanged, with no port-range check; it is separate from
        /// UDPPort and ProxyPort.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual int HttpPort {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HttpPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HttpPort;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HttpPort", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HttpPort = value;
            }
        }

        /// <summary>
        /// DispId 36, an int pass-through with the same get and set guards as every other property.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual int AccessType {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AccessType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AccessType;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AccessType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AccessType = value;
            }
        }

        /// <summary>
        /// DispId 37. There is no lower bound in this wrapper: setting -1, for example, forwards -1
        /// unchanged.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual int RetryCount {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RetryCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RetryCount;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RetryCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RetryCount = value;
            }
        }

        /// <summary>
        /// DispId 38, the highest in this class. Like every other property it throws
        /// InvalidActiveXStateException while ocx is null and otherwise forwards directly to the
        /// control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual int RetryTime {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RetryTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RetryTime;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RetryTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RetryTime = value;
            }
        }
    }
}
