/*
 * Exposes the control's send-side audio and RTSP destination settings as .NET properties, each a
 * pass-through to the ocx field. Every accessor first checks that ocx is non-null. If it is null,
 * the accessor throws InvalidActiveXStateException naming the property and whether a get or a set
 * failed. No value is stored in the wrapper, so reads always come from the control's current state
 * and writes take effect only while ocx is set.
 */
namespace AxWEBMEDIALib
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Voice-sending (the camera's audio output) and RTSP destination settings of the control that the
    /// multi-sensor camera's live component sets: each forwards to the control.
    /// </summary>
    public partial class AxWebMedia : AxHost
    {
        /// <summary>
        /// Hidden keeps the Windows Forms designer from writing this value into generated code, so
        /// it is set only at runtime once ocx exists; the same holds for every property below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AudioTransSendMethod
        {
            // Nothing is cached in the wrapper: each read goes to the control, and a null ocx
            // raises InvalidActiveXStateException tagged PropertyGet instead of returning a
            // default.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioTransSendMethod", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.AudioTransSendMethod; }
            // A set made before ocx exists throws with PropertySet; the value is not kept for
            // later.
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("AudioTransSendMethod", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.AudioTransSendMethod = value; }
        }

        /// <summary>
        /// The host string passes through unchanged; the wrapper checks neither null nor format, so
        /// the control's own handling decides.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string DstHost
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("DstHost", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.DstHost; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("DstHost", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.DstHost = value; }
        }

        /// <summary>
        /// There is no range check here; any int, including values outside 0–65535, reaches the
        /// control as is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DstUDPPort
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("DstUDPPort", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.DstUDPPort; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("DstUDPPort", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.DstUDPPort = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HTTPSpkrUrl
        {
            // As with the other URL properties, the string goes straight to ocx, and building a
            // valid URL is the caller's job.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPSpkrUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.HTTPSpkrUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPSpkrUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.HTTPSpkrUrl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HTTPStartSendUrl
        {
            // This is paired with HTTPStopSendUrl, but the wrapper links neither, so setting one
            // leaves the other as the control holds it.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPStartSendUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.HTTPStartSendUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPStartSendUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.HTTPStartSendUrl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string HTTPStopSendUrl
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPStopSendUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.HTTPStopSendUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HTTPStopSendUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.HTTPStopSendUrl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MicrophoneVolume
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MicrophoneVolume", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.MicrophoneVolume; }
            // The wrapper clamps nothing; the volume int goes to the control unchanged.
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("MicrophoneVolume", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.MicrophoneVolume = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RTPStartSendUrl
        {
            // The RTP start and stop URLs are separate from the HTTP ones; each set touches only
            // its own property on ocx.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPStartSendUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RTPStartSendUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPStartSendUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RTPStartSendUrl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RTPStopSendUrl
        {
            // This is independent of RTPStartSendUrl; clearing one does not clear the other.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPStopSendUrl", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RTPStopSendUrl; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTPStopSendUrl", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RTPStopSendUrl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RTSPDstHost
        {
            // The exception message uses the literal "RTSPDstHost", so renaming the property
            // without changing the literal leaves messages with the old name.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTSPDstHost", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RTSPDstHost; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTSPDstHost", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RTSPDstHost = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RTSPPathName
        {
            // The value is passed to ocx verbatim; no leading slash or escaping is added.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTSPPathName", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.RTSPPathName; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("RTSPPathName", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.RTSPPathName = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceSendBitRate
        {
            // Bit rate, format and interval are independent ints; the wrapper enforces no
            // combination among them.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceSendBitRate", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.VoiceSendBitRate; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceSendBitRate", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.VoiceSendBitRate = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceSendFormat
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceSendFormat", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.VoiceSendFormat; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceSendFormat", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.VoiceSendFormat = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceSendInterval
        {
            // Like the others this is virtual, so a subclass override that skips the base call
            // also skips the ocx null check.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceSendInterval", AxHost.ActiveXInvokeKind.PropertyGet); } return this.ocx.VoiceSendInterval; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("VoiceSendInterval", AxHost.ActiveXInvokeKind.PropertySet); } this.ocx.VoiceSendInterval = value; }
        }
    }
}
