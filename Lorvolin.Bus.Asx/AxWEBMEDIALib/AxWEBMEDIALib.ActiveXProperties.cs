/*
 * Exposes a block of settings of an ActiveX media control as ordinary .NET properties on the
 * AxHost-derived AxWebMedia wrapper. Every property here follows one pattern. Its getter or setter
 * first checks the shared ocx field and throws AxHost.InvalidActiveXStateException while that
 * field is null. Otherwise it reads or writes the member of the same name on ocx and passes the
 * value through unchanged. Nothing is cached, converted or range-checked in this class, so each
 * read reflects what the control reports at that moment. The 38 properties carry consecutive
 * dispatch IDs from 234 to 271.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using System.Drawing.Design;
using System.ComponentModel.Design;
namespace AxWEBMEDIALib
{
    public partial class AxWebMedia : AxHost
    {
        #region ActiveX 속성
        #region AvmdFrameDecorationMode
        /// <summary>
        /// DispId 234 binds this property to dispatch member 234 of the control. In this file the
        /// IDs rise by one per property, so a new property must use the ID the control itself
        /// defines rather than simply the next number. Hidden serialization stops the Windows Forms
        /// designer from writing the value into generated setup code, so a value chosen in the
        /// designer is not persisted that way.
        /// </summary>
        [DispId(234)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AvmdFrameDecorationMode
        {
            // The getter asks ocx every time and keeps no copy on the wrapper. Two reads in a row
            // can therefore differ if the value changes inside the control between them.
            get
            {
                // The null test runs before ocx is touched. It turns what would otherwise be a
                // NullReferenceException into an InvalidActiveXStateException that names the
                // property and marks the access as a read.
                if ((this.ocx == null))
                {
                    // The property name is passed as a literal string. If the property is renamed
                    // without updating this string, the exception keeps reporting the old name;
                    // the same holds for every literal in this file.
                    throw new AxHost.InvalidActiveXStateException("AvmdFrameDecorationMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AvmdFrameDecorationMode;
            }
            // The setter forwards value as given. Any int, including zero and negative numbers,
            // reaches the control, and any limits on it are the control's own.
            set
            {
                if ((this.ocx == null))
                {
                    // PropertySet here, against PropertyGet in the getter, records in the
                    // exception which direction of access failed. A caller that catches it can
                    // tell a failed write from a failed read.
                    throw new AxHost.InvalidActiveXStateException("AvmdFrameDecorationMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AvmdFrameDecorationMode = value;
            }
        }
        #endregion
        #region RawImageWidth
        /// <summary>
        /// RawImageWidth (235) and RawImageHeight (236) are separate dispatch members. Code that
        /// needs both must make two calls, and nothing in this class reads them together as one
        /// pair.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(235)]
        public virtual int RawImageWidth
        {
            // The property is virtual. A derived class that overrides it replaces this null check
            // as well, unless the override calls the base accessor.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RawImageWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RawImageWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RawImageWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The width is passed straight through. It is not compared with RawImageHeight or
                // with the control's on-screen size.
                this.ocx.RawImageWidth = value;
            }
        }
        #endregion
        #region RawImageHeight
        /// <summary>
        /// DispId 236 follows RawImageWidth. On these properties the two attributes appear in
        /// either order, and the order has no effect.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(236)]
        public virtual int RawImageHeight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RawImageHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RawImageHeight;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RawImageHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RawImageHeight = value;
            }
        }
        #endregion
        #region PCMORLearnStat
        /// <summary>
        /// PCMORLearnStat, PCMORInputFramerate and PCMORLinestep hold DispIds 237 to 239. This
        /// class reads and writes each one on its own and requires no particular order of
        /// assignment among them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(237)]
        public virtual int PCMORLearnStat
        {
            // The value comes back as the raw int the control returns. No mapping to an enum or
            // flag type happens here, so callers compare against plain numbers.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PCMORLearnStat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PCMORLearnStat;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PCMORLearnStat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PCMORLearnStat = value;
            }
        }
        #endregion
        #region PCMORInputFramerate
        /// <summary>
        /// PCMORInputFramerate is typed int, so only whole numbers can be passed. A value such as
        /// 29.97 must be converted by the caller first, and a C# cast to int truncates it to 29.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(238)]
        public virtual int PCMORInputFramerate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PCMORInputFramerate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PCMORInputFramerate;
            }
            // The setter does not check for zero or negative input. Such values go to the control
            // exactly as the caller supplied them.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PCMORInputFramerate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PCMORInputFramerate = value;
            }
        }
        #endregion
        #region PCMORLinestep
        /// <summary>
        /// DispId 239 ends the PCMOR group; the next property takes 240.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(239)]
        public virtual int PCMORLinestep
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PCMORLinestep", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PCMORLinestep;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PCMORLinestep", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PCMORLinestep = value;
            }
        }
        #endregion
        #region MORInitialLearnMode
        /// <summary>
        /// MORInitialLearnMode uses DispId 240. Like its neighbours it is an int read and written
        /// through ocx without conversion.
        /// </summary>
        [DispId(240)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MORInitialLearnMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MORInitialLearnMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MORInitialLearnMode;
            }
            // Assigning the same value twice still calls into the control twice. The wrapper does
            // not compare the new value with the current one.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MORInitialLearnMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MORInitialLearnMode = value;
            }
        }
        #endregion
        #region AliveEventDrawThreadInterval
        /// <summary>
        /// AliveEventDrawThreadInterval uses DispId 241. It is a 32-bit signed int, so its range is
        /// -2147483648 to 2147483647, and the wrapper accepts the whole range.
        /// </summary>
        [DispId(241)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AliveEventDrawThreadInterval
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AliveEventDrawThreadInterval", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AliveEventDrawThreadInterval;
            }
            // The null check in the setter is separate from the one in the getter. A failed read
            // does not stop a later write from being tried, and each access checks ocx again.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AliveEventDrawThreadInterval", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AliveEventDrawThreadInterval = value;
            }
        }
        #endregion
        #region MORTargetThinnigRate
        /// <summary>
        /// MORTargetThinnigRate uses DispId 242. The name in the attribute-bound property and in
        /// the exception string is spelled exactly as the control member it forwards to.
        /// </summary>
        [DispId(242)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MORTargetThinnigRate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MORTargetThinnigRate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MORTargetThinnigRate;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MORTargetThinnigRate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MORTargetThinnigRate = value;
            }
        }
        #endregion
        #region DragDropEffect
        /// <summary>
        /// DragDropEffect (DispId 243) is the only uint property here. It cannot hold negative
        /// numbers, and a caller working with an int must cast: for example, (uint)-1 becomes
        /// 4294967295.
        /// </summary>
        [DispId(243)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual uint DragDropEffect
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DragDropEffect", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The uint comes back unchanged. Assigning it to an int variable needs an explicit
                // cast, and unchecked, values above 2147483647 turn negative.
                return this.ocx.DragDropEffect;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DragDropEffect", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DragDropEffect = value;
            }
        }
        #endregion

        #region HEVCDecoderType
        /// <summary>
        /// HEVCDecoderType (244), HEVCPreviewMode (245) and DecodeBufferMode (246) form the next
        /// run of int settings. Each forwards its own member with no dependency on the others in
        /// this class.
        /// </summary>
        [DispId(244)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int HEVCDecoderType
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HEVCDecoderType", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HEVCDecoderType;
            }
            // Before the write reaches ocx, the only failure this class can raise is the
            // null-state exception. Any error raised while the control applies the value comes
            // from the control and is not caught here.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HEVCDecoderType", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HEVCDecoderType = value;
            }
        }
        #endregion
        #region HEVCPreviewMode
        /// <summary>
        /// HEVCPreviewMode uses DispId 245 and behaves like HEVCDecoderType. Both the getter and
        /// the setter are guarded separately.
        /// </summary>
        [DispId(245)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int HEVCPreviewMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HEVCPreviewMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HEVCPreviewMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HEVCPreviewMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HEVCPreviewMode = value;
            }
        }
        #endregion
        #region DecodeBufferMode
        /// <summary>
        /// DecodeBufferMode uses DispId 246 and is the last of the three settings that follow
        /// DragDropEffect.
        /// </summary>
        [DispId(246)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DecodeBufferMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DecodeBufferMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DecodeBufferMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DecodeBufferMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DecodeBufferMode = value;
            }
        }
        #endregion
        #region RTSPScheme
        /// <summary>
        /// RTSPScheme uses DispId 247. It is an int rather than a string or enum, so the caller
        /// chooses a scheme by number, and this class does not restrict which numbers are allowed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(247)]
        public virtual int RTSPScheme
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RTSPScheme", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RTSPScheme;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RTSPScheme", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RTSPScheme = value;
            }
        }
        #endregion
        #region IgnoreSSLError
        /// <summary>
        /// IgnoreSSLError (DispId 248) is typed int, not bool. The wrapper passes any int, so
        /// values other than 0 and 1 reach the control unfiltered; how the control reads them is
        /// not decided here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(248)]
        public virtual int IgnoreSSLError
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IgnoreSSLError", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IgnoreSSLError;
            }
            // A write here changes only the control's stored value. This class does not reconnect,
            // restart or otherwise act on the new setting.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IgnoreSSLError", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IgnoreSSLError = value;
            }
        }
        #endregion
        #region DoClientAuth
        /// <summary>
        /// DoClientAuth (DispId 249) is also an int, not a bool. It is forwarded unchanged like the
        /// others.
        /// </summary>
        [DispId(249)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DoClientAuth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DoClientAuth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DoClientAuth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DoClientAuth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DoClientAuth = value;
            }
        }
        #endregion
        #region ClientCertContext
        /// <summary>
        /// ClientCertContext (DispId 250) is a 32-bit int. Whatever number the caller assigns
        /// reaches the control unchanged, and the wrapper performs no conversion or lifetime
        /// handling for it.
        /// </summary>
        [DispId(250)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ClientCertContext
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientCertContext", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClientCertContext;
            }
            // Setting this property does not check DoClientAuth. The two values are independent as
            // far as this class is concerned.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientCertContext", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClientCertContext = value;
            }
        }
        #endregion
        #region NalPacket_Buffsize
        /// <summary>
        /// NalPacket_Buffsize uses DispId 251. The wrapper does not test it for zero or negative
        /// sizes, so such values reach the control as given.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(251)]
        public virtual int NalPacket_Buffsize
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NalPacket_Buffsize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NalPacket_Buffsize;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NalPacket_Buffsize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NalPacket_Buffsize = value;
            }
        }
        #endregion
        #region SleepChkTime
        /// <summary>
        /// SleepChkTime uses DispId 252. It is a plain int, and any unit it is measured in is set
        /// by the control, not by this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(252)]
        public virtual int SleepChkTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SleepChkTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SleepChkTime;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SleepChkTime", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SleepChkTime = value;
            }
        }
        #endregion
        #region SDRecorderMode
        /// <summary>
        /// SDRecorderMode uses DispId 253. Reading it while ocx is null throws instead of returning
        /// 0, so a zero read always comes from the control itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(253)]
        public virtual int SDRecorderMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SDRecorderMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SDRecorderMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SDRecorderMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SDRecorderMode = value;
            }
        }
        #endregion
        #region StreamStatusColor
        /// <summary>
        /// StreamStatusColor (DispId 254) is an int, not System.Drawing.Color. The caller must pack
        /// the color into an int; Color.ToArgb() gives one such packing, but whether it matches the
        /// control's expected layout is not checked here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(254)]
        public virtual int StreamStatusColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("StreamStatusColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StreamStatusColor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("StreamStatusColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StreamStatusColor = value;
            }
        }
        #endregion
        #region FishEyePanoramaStartAngle
        /// <summary>
        /// FishEyePanoramaStartAngle (DispId 255) is the first of three double properties. NaN and
        /// infinities pass through the wrapper unchecked, as do angles outside any particular
        /// range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(255)]
        public virtual double FishEyePanoramaStartAngle
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyePanoramaStartAngle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FishEyePanoramaStartAngle;
            }
            // The double is forwarded at full precision. No rounding or normalisation happens
            // here, so 370.0 is sent as 370.0 and not reduced to 10.0.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyePanoramaStartAngle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FishEyePanoramaStartAngle = value;
            }
        }
        #endregion
        #region FishEyePanoramaCropPosUpDown
        /// <summary>
        /// FishEyePanoramaCropPosUpDown uses DispId 256. Like the start angle it is a double and
        /// travels to and from the control unchanged.
        /// </summary>
        [DispId(256)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double FishEyePanoramaCropPosUpDown
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyePanoramaCropPosUpDown", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FishEyePanoramaCropPosUpDown;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyePanoramaCropPosUpDown", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FishEyePanoramaCropPosUpDown = value;
            }
        }
        #endregion
        #region FishEyeDoublePanoramaCropPosUpDown
        /// <summary>
        /// FishEyeDoublePanoramaCropPosUpDown uses DispId 257 and is the last double property in
        /// this file. The properties that follow return to int.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(257)]
        public virtual double FishEyeDoublePanoramaCropPosUpDown
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeDoublePanoramaCropPosUpDown", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FishEyeDoublePanoramaCropPosUpDown;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeDoublePanoramaCropPosUpDown", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FishEyeDoublePanoramaCropPosUpDown = value;
            }
        }
        #endregion
        #region FisyEyeCropMoveMode
        /// <summary>
        /// FisyEyeCropMoveMode uses DispId 258. The property and its exception string both use this
        /// exact spelling, which is the spelling of the member on ocx.
        /// </summary>
        [DispId(258)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FisyEyeCropMoveMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FisyEyeCropMoveMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FisyEyeCropMoveMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FisyEyeCropMoveMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FisyEyeCropMoveMode = value;
            }
        }
        #endregion
        #region FishEyeSmoothMoveTime
        /// <summary>
        /// FishEyeSmoothMoveTime (259) and FishEyeSmoothMoveCount (260) are set separately. This
        /// class does not relate one to the other, so a time of 0 with a count of 10 is passed on
        /// just as given.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(259)]
        public virtual int FishEyeSmoothMoveTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeSmoothMoveTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FishEyeSmoothMoveTime;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeSmoothMoveTime", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FishEyeSmoothMoveTime = value;
            }
        }
        #endregion
        #region FishEyeSmoothMoveCount
        /// <summary>
        /// FishEyeSmoothMoveCount uses DispId 260. A negative count is not rejected here.
        /// </summary>
        [DispId(260)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FishEyeSmoothMoveCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeSmoothMoveCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FishEyeSmoothMoveCount;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeSmoothMoveCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FishEyeSmoothMoveCount = value;
            }
        }
        #endregion
        #region FishEyeInstallationStyle2
        /// <summary>
        /// FishEyeInstallationStyle2 uses DispId 261. It is a separate dispatch member and this
        /// class does not link it to any other property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(261)]
        public virtual int FishEyeInstallationStyle2
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeInstallationStyle2", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FishEyeInstallationStyle2;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FishEyeInstallationStyle2", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FishEyeInstallationStyle2 = value;
            }
        }
        #endregion
        #region EleZoomCropMoveMode
        /// <summary>
        /// EleZoomCropMoveMode (262), EleZoomSmoothMoveTime (263) and EleZoomSmoothMoveCount (264)
        /// follow the same shape as the three FishEye move settings at 258 to 260. They are
        /// distinct members on ocx and each is forwarded on its own.
        /// </summary>
        [DispId(262)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EleZoomCropMoveMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EleZoomCropMoveMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EleZoomCropMoveMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EleZoomCropMoveMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EleZoomCropMoveMode = value;
            }
        }
        #endregion
        #region EleZoomSmoothMoveTime
        /// <summary>
        /// EleZoomSmoothMoveTime uses DispId 263. It is an int with no unit conversion in the
        /// wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(263)]
        public virtual int EleZoomSmoothMoveTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EleZoomSmoothMoveTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EleZoomSmoothMoveTime;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EleZoomSmoothMoveTime", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EleZoomSmoothMoveTime = value;
            }
        }
        #endregion
        #region EleZoomSmoothMoveCount
        /// <summary>
        /// EleZoomSmoothMoveCount uses DispId 264 and closes the EleZoom group.
        /// </summary>
        [DispId(264)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EleZoomSmoothMoveCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EleZoomSmoothMoveCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EleZoomSmoothMoveCount;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EleZoomSmoothMoveCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EleZoomSmoothMoveCount = value;
            }
        }
        #endregion
        #region SmoothFastPlaySkip
        /// <summary>
        /// SmoothFastPlaySkip uses DispId 265. Its int value is read and written directly through
        /// ocx.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(265)]
        public virtual int SmoothFastPlaySkip
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SmoothFastPlaySkip", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SmoothFastPlaySkip;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SmoothFastPlaySkip", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SmoothFastPlaySkip = value;
            }
        }
        #endregion
        #region DrawManage
        /// <summary>
        /// DrawManage uses DispId 266. Reads and writes behave like those of the neighbouring int
        /// properties, with one null check per access.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(266)]
        public virtual int DrawManage
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DrawManage", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DrawManage;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DrawManage", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DrawManage = value;
            }
        }
        #endregion
        #region AiFrameValid
        /// <summary>
        /// AiFrameValid (267) and AiTraceLineValid (268) are ints rather than bools. Any int, not
        /// only 0 or 1, is forwarded to the control.
        /// </summary>
        [DispId(267)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AiFrameValid
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiFrameValid", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AiFrameValid;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiFrameValid", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AiFrameValid = value;
            }
        }
        #endregion
        #region AiTraceLineValid
        /// <summary>
        /// AiTraceLineValid uses DispId 268. This class does not make writing AiTraceLineColor or
        /// AiTraceLineSize depend on its value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(268)]
        public virtual int AiTraceLineValid
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiTraceLineValid", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AiTraceLineValid;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiTraceLineValid", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AiTraceLineValid = value;
            }
        }
        #endregion
        #region AiTraceLineColor
        /// <summary>
        /// AiTraceLineColor (DispId 269) is an int like StreamStatusColor. The caller supplies the
        /// packed color value, and the wrapper does not convert it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(269)]
        public virtual int AiTraceLineColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiTraceLineColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AiTraceLineColor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiTraceLineColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AiTraceLineColor = value;
            }
        }
        #endregion
        #region AiTraceLineSize
        /// <summary>
        /// AiTraceLineSize uses DispId 270. Zero and negative sizes pass through unchecked.
        /// </summary>
        [DispId(270)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AiTraceLineSize
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiTraceLineSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AiTraceLineSize;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AiTraceLineSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AiTraceLineSize = value;
            }
        }
        #endregion
        #region CongestionFrameValid
        /// <summary>
        /// CongestionFrameValid uses DispId 271, the highest ID in this file. A property added
        /// after it must take its ID from the control's own definition.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(271)]
        public virtual int CongestionFrameValid
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CongestionFrameValid", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CongestionFrameValid;
            }
            // Like every setter above, this write is attempted only while ocx is non-null.
            // Otherwise the call throws and no value is sent.
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CongestionFrameValid", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CongestionFrameValid = value;
            }
        }
        #endregion
        #endregion
    }
}
