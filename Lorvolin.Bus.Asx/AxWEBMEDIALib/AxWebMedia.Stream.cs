/*
 * Exposes stream, decode and audio settings of the hosted ActiveX control as .NET properties.
 * Every property here is a pass-through: the getter returns the same-named member of the ocx
 * interface field and the setter assigns to it, with no conversion, caching or range check in
 * between. Before touching ocx, each accessor checks it for null and throws
 * AxHost.InvalidActiveXStateException naming the property and whether a get or a set failed.
 * Because every property is marked Hidden for the designer, these values are set from code at run
 * time and are not written into designer-generated code.
 */
namespace AxWEBMEDIALib
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Stream and audio settings of the control that the live components of the recorders and
    /// cameras set (stream URLs, UDP ports, decode size, voice): each forwards to the control.
    /// </summary>
    public partial class AxWebMedia : AxHost
    {
        /// <summary>
        /// The string is handed over as given, so null or an empty string reaches the control
        /// unchanged. Reading the property asks the control again and does not return a value
        /// stored by this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AudioHealthCheckUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioHealthCheckUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.AudioHealthCheckUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioHealthCheckUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.AudioHealthCheckUrl = value; }
        }

        /// <summary>
        /// Any int, including zero or a negative number, goes to the control as is. The allowed
        /// values are decided by the control and are not checked here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AudioMode
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioMode", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.AudioMode; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioMode", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.AudioMode = value; }
        }

        /// <summary>
        /// This port is typed as a string, while AudioUDPPort below is typed as an int. The wrapper
        /// converts neither, so callers pass text here and a number there.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AudioMyPortString
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioMyPortString", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.AudioMyPortString; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioMyPortString", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.AudioMyPortString = value; }
        }

        /// <summary>
        /// The null check runs before any read or write. If the ocx interface is not available, the
        /// caller gets InvalidActiveXStateException with PropertyGet or PropertySet instead of a
        /// NullReferenceException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AudioUDPPort
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioUDPPort", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.AudioUDPPort; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioUDPPort", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.AudioUDPPort = value; }
        }

        /// <summary>
        /// Like every property in this file it is virtual, so a derived host can override it. An
        /// override replaces both the null check and the forwarding.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DecodeBufferCount
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("DecodeBufferCount", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.DecodeBufferCount; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("DecodeBufferCount", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.DecodeBufferCount = value; }
        }

        /// <summary>
        /// The Hidden designer attribute keeps this value out of the code the forms designer
        /// generates, so it has to be assigned in code after the control exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ErrorConcealment
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("ErrorConcealment", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.ErrorConcealment; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("ErrorConcealment", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.ErrorConcealment = value; }
        }

        /// <summary>
        /// The name literal passed to the exception must match the property. If the property is
        /// renamed and the literal is not, errors will report the old name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string H264PullUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("H264PullUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.H264PullUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("H264PullUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.H264PullUrl = value; }
        }

        /// <summary>
        /// This forms a pair by name with H264StopUrl. Each is a separate plain forward, and
        /// setting one does not touch the other in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string H264StartUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("H264StartUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.H264StartUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("H264StartUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.H264StartUrl = value; }
        }

        /// <summary>
        /// As with the start URL, only the control holds this value; the wrapper keeps no field for
        /// it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string H264StopUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("H264StopUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.H264StopUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("H264StopUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.H264StopUrl = value; }
        }

        /// <summary>
        /// Assigning null is not rejected here. Whether the control accepts it is left to the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HTTPPullUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPPullUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.HTTPPullUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPPullUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.HTTPPullUrl = value; }
        }

        /// <summary>
        /// This pairs with HTTPPushUrl in the same start/stop pattern as the H264 and RTP
        /// properties in this file. Each setter is independent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HTTPPushStopUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPPushStopUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.HTTPPushStopUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPPushStopUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.HTTPPushStopUrl = value; }
        }

        /// <summary>
        /// The value is forwarded unchanged. The getter and setter each repeat the null check, so a
        /// get can fail even after an earlier set succeeded if ocx has become null in between.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HTTPPushUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPPushUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.HTTPPushUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPPushUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.HTTPPushUrl = value; }
        }

        /// <summary>
        /// This int is forwarded without mapping. Which numbers the control accepts is not
        /// constrained here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int InterpolationMode
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("InterpolationMode", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.InterpolationMode; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("InterpolationMode", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.InterpolationMode = value; }
        }

        /// <summary>
        /// Height and width are separate properties, so changing the decode size takes two
        /// assignments, for example width 640 and then height 480. Setting one leaves the other as
        /// the control holds it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4DecHeight
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MPEG4DecHeight", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.MPEG4DecHeight; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MPEG4DecHeight", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.MPEG4DecHeight = value; }
        }

        /// <summary>
        /// Width is forwarded on its own, with no check against MPEG4DecHeight and no aspect
        /// calculation in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4DecWidth
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MPEG4DecWidth", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.MPEG4DecWidth; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MPEG4DecWidth", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.MPEG4DecWidth = value; }
        }

        /// <summary>
        /// This int is passed to the control exactly as given, with no translation in this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4FluctionCtrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MPEG4FluctionCtrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.MPEG4FluctionCtrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MPEG4FluctionCtrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.MPEG4FluctionCtrl = value; }
        }

        /// <summary>
        /// Mute is an int, not a bool. The wrapper converts nothing, so callers pass a number.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Mute
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("Mute", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.Mute; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("Mute", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.Mute = value; }
        }

        /// <summary>
        /// This pairs with RTPUrl below as a stop/start pair. Like the others, it is forwarded with
        /// no check on the string's content.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RTPStopUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPStopUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RTPStopUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPStopUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RTPStopUrl = value; }
        }

        /// <summary>
        /// The URL string reaches the control unchanged. Reading it returns the control's current
        /// value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RTPUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RTPUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RTPUrl = value; }
        }

        /// <summary>
        /// This int is forwarded unchanged. No unit or range is enforced at this level.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ReceiveWaitTime
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("ReceiveWaitTime", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.ReceiveWaitTime; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("ReceiveWaitTime", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.ReceiveWaitTime = value; }
        }

        /// <summary>
        /// Any int is passed to the control. This wrapper does not check it against a list of known
        /// types.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int RecorderType
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RecorderType", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RecorderType; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RecorderType", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RecorderType = value; }
        }

        /// <summary>
        /// This int setting is forwarded the same way as the others, and it throws if ocx is null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int SmoothFastPlay
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("SmoothFastPlay", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.SmoothFastPlay; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("SmoothFastPlay", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.SmoothFastPlay = value; }
        }

        /// <summary>
        /// This int is forwarded as is. No minimum or maximum is applied here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VMDAreaMax
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VMDAreaMax", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.VMDAreaMax; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VMDAreaMax", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.VMDAreaMax = value; }
        }

        /// <summary>
        /// Together with VoiceInterval below, this forms one of two separate voice settings.
        /// Setting one does not change the other in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceBuffer
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceBuffer", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.VoiceBuffer; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceBuffer", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.VoiceBuffer = value; }
        }

        /// <summary>
        /// This int is forwarded unchanged, and it throws InvalidActiveXStateException when ocx is
        /// null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceInterval
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceInterval", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.VoiceInterval; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceInterval", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.VoiceInterval = value; }
        }

        /// <summary>
        /// Volume and Mute are independent ints here. Changing Volume does not clear Mute in this
        /// wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Volume
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.Volume; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("Volume", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.Volume = value; }
        }
    }
}
