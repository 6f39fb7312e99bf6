/*
 * Exposes the settings and status values of a hosted ActiveX media control to Windows Forms code
 * as ordinary .NET properties on an AxHost subclass. Every property follows one pattern: the
 * getter or setter first checks the ocx field and, when it is null, throws
 * AxHost.InvalidActiveXStateException naming the property and the access kind. Otherwise it
 * forwards the read or write unchanged to the matching member on ocx. The properties carry
 * consecutive dispatch IDs from 39 to 77. All are hidden from designer code serialization, so
 * callers set them at run time once ocx is non-null.
 */
namespace AxWEBMEDIALib
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public partial class AxWebMedia : AxHost
    {
        /// <summary>
        /// Dispatch ID 39, the lowest in the set. The accessors talk to ocx.BackColor, not to a
        /// member called CtlBackColor, because the inherited Control.BackColor already holds that
        /// name with type Color. This int-typed value is a separate channel to the control's own
        /// colour setting. Hidden serialization means no designer-generated assignment is written
        /// for it.
        /// </summary>
        [DispId(39), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CtlBackColor
        {
            // The null test comes before the read, so an access while ocx is null raises
            // InvalidActiveXStateException carrying the name CtlBackColor and PropertyGet, instead
            // of a NullReferenceException.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertyGet); }; return ocx.BackColor;  }

            // On a null ocx the assignment throws with PropertySet and the value is lost;
            // otherwise the int passes through without range checks or conversion.
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertySet); }; ocx.BackColor = value; }
        }

        /// <summary>
        /// Hex 0x28 is dispatch ID 40, one above CtlBackColor; from here the IDs climb by one per
        /// property, ending at 0x4d, which is 77, on AudioTransMethod.
        /// </summary>
        [DispId(0x28), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string GetLiveFrameRateCgi
        {
            get
            {
                // This is the same guard used by every accessor in the class: ocx must be non-null
                // before any COM call is made.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GetLiveFrameRateCgi", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The string comes back exactly as the control reports it; the wrapper adds no
                // trimming, parsing or null replacement, so callers should allow for a null or
                // empty result.
                return this.ocx.GetLiveFrameRateCgi;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GetLiveFrameRateCgi", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A null string is handed on and marshaled to COM as a null BSTR; nothing here
                // rejects it.
                this.ocx.GetLiveFrameRateCgi = value;
            }
        }

        /// <summary>
        /// Hex 0x29 is dispatch ID 41. Like its neighbour VirtualFileEnd, this is a string property
        /// for which the wrapper supplies no default; an unread value is whatever the control
        /// holds.
        /// </summary>
        [DispId(0x29), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string VirtualFileTop
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VirtualFileTop", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Each read crosses into the control again and no copy is cached, so a later read
                // reflects any change the control made in between.
                return this.ocx.VirtualFileTop;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VirtualFileTop", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VirtualFileTop = value;
            }
        }

        /// <summary>
        /// Hex 0x2a is dispatch ID 42. Reads and writes go straight to ocx.VirtualFileEnd with the
        /// same null guard and no coordination with VirtualFileTop; any ordering between the two is
        /// left to the control.
        /// </summary>
        [DispId(0x2a), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string VirtualFileEnd
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VirtualFileEnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VirtualFileEnd;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VirtualFileEnd", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The assignment is the last statement, so an exception from the guard leaves the
                // control's current value untouched.
                this.ocx.VirtualFileEnd = value;
            }
        }

        /// <summary>
        /// Hex 0x2b is dispatch ID 43. The int is forwarded unchanged, so its unit and valid range
        /// are whatever the control defines; zero or negative values are not filtered here.
        /// </summary>
        [DispId(0x2b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int HttpTimeout
        {
            // Although written on one line, the getter performs the same guard and throws with
            // PropertyGet when ocx is null.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HttpTimeout", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.HttpTimeout; }

            // The setter likewise throws with PropertySet before reaching ocx.HttpTimeout.
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("HttpTimeout", AxHost.ActiveXInvokeKind.PropertySet);  } ocx.HttpTimeout = value; }
        }

        /// <summary>
        /// Hex 0x2c is dispatch ID 44. ComAliasName records the COM type as System.Int32, and
        /// Browsable(false) keeps the property out of the property grid as well as out of
        /// serialized code. It is an int held by the control, separate from the inherited
        /// Control.Handle.
        /// </summary>
        [DispId(0x2c), ComAliasName("System.Int32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual int hWnd
        {
            // Returns the int the control reports for hWnd, not the host's own handle; the guard
            // still applies.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);  }  return ocx.hWnd; }
            // Writing only assigns ocx.hWnd; nothing in this setter changes the host's own window.
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertySet);  } ocx.hWnd = value; }
        }

        /// <summary>
        /// Hex 0x2d is dispatch ID 45. RecordNo is typed as a string rather than an int, and the
        /// wrapper does no numeric parsing of it.
        /// </summary>
        [DispId(0x2d), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string RecordNo
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RecordNo", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The getter is the only path to the value; this class keeps no backing field for
                // RecordNo.
                return this.ocx.RecordNo;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RecordNo", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RecordNo = value;
            }
        }

        /// <summary>
        /// Hex 0x2e is dispatch ID 46. Its int is passed through unchanged; no time zone arithmetic
        /// happens in the wrapper.
        /// </summary>
        [DispId(0x2e), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FrameTimeZone
        {
            // This single-line getter uses the standard guard; the exception names FrameTimeZone,
            // so the failing member can be told apart from NextFrameTimeZone.
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("FrameTimeZone", AxHost.ActiveXInvokeKind.PropertyGet); } return ocx.FrameTimeZone; }

            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("FrameTimeZone", AxHost.ActiveXInvokeKind.PropertySet); }  ocx.FrameTimeZone = value; }
        }

        /// <summary>
        /// Hex 0x2f is dispatch ID 47. It is typed as int rather than bool, and the wrapper imposes
        /// no limit on which values may be written.
        /// </summary>
        [DispId(0x2f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ShowStreamStatus
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowStreamStatus", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowStreamStatus;
            }
            set
            {
                // When ocx is null, the setter guard reports PropertySet and the control is never
                // called.
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("ShowStreamStatus", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowStreamStatus = value;
            }
        }

        /// <summary>
        /// Hex 0x30 is dispatch ID 48. Although it reads like a status, it has a public setter that
        /// writes through to the control like any other property.
        /// </summary>
        [DispId(0x30), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PlayFileStatus
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PlayFileStatus", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PlayFileStatus;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("PlayFileStatus", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PlayFileStatus = value;
            }
        }

        /// <summary>
        /// Hex 0x31 is dispatch ID 49. The channel number is forwarded as given, so a negative or
        /// out-of-range int reaches the control unchecked.
        /// </summary>
        [DispId(0x31), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CameraChannel
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CameraChannel", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CameraChannel;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("CameraChannel", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CameraChannel = value;
            }
        }

        /// <summary>
        /// Dispatch ID 50 is written in decimal although its neighbours use hex; 50 equals 0x32, so
        /// the sequence stays unbroken between 0x31 and 0x33.
        /// </summary>
        [DispId(50), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FrameMsec
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FrameMsec", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameMsec;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("FrameMsec", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameMsec = value;
            }
        }

        /// <summary>
        /// Hex 0x33 is dispatch ID 51. Both accessors are compact one-liners over ocx.Compression
        /// with the usual guard.
        /// </summary>
        [DispId(0x33), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Compression
        {
            get { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("Compression", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.Compression; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("Compression", AxHost.ActiveXInvokeKind.PropertySet);  }  ocx.Compression = value;}
        }

        /// <summary>
        /// Hex 0x34 is dispatch ID 52. The value has the width of System.Int32, so the wrapper can
        /// carry sizes only up to 2,147,483,647.
        /// </summary>
        [DispId(0x34), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DataSize
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DataSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DataSize;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("DataSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DataSize = value;
            }
        }

        /// <summary>
        /// Hex 0x35 is dispatch ID 53. Because reads are not cached, polling FrameNumber returns
        /// the control's current value each time.
        /// </summary>
        [DispId(0x35), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FrameNumber
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FrameNumber", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameNumber;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("FrameNumber", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameNumber = value;
            }
        }

        /// <summary>
        /// Hex 0x36 is dispatch ID 54. It is forwarded without validation, and the wrapper does no
        /// arithmetic on it, so a zero is passed through as is.
        /// </summary>
        [DispId(0x36), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FrameRate
        {
            get 
            { 
                if ((this.ocx == null)) 
                {  
                    throw new AxHost.InvalidActiveXStateException("FrameRate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameRate;
            }

            set 
            {
                if ((this.ocx == null)) 
                {  
                    throw new AxHost.InvalidActiveXStateException("FrameRate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameRate = value; 
            }
        }

        /// <summary>
        /// Hex 0x37 is dispatch ID 55. This is an int rather than a bool, readable and writable
        /// through the same guarded pattern.
        /// </summary>
        [DispId(0x37), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ImageExist
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ImageExist", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageExist;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("ImageExist", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ImageExist = value;
            }
        }

        /// <summary>
        /// Hex 0x38 is dispatch ID 56. The getter is a one-liner while the setter is expanded, but
        /// both apply the same null check and forward to ocx.Status1.
        /// </summary>
        [DispId(0x38), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Status1
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("Status1", AxHost.ActiveXInvokeKind.PropertyGet); }  return ocx.Status1; }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("Status1", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Status1 = value;
            }
        }

        /// <summary>
        /// Hex 0x39 is dispatch ID 57, directly after Status1. The two are independent values with
        /// separate dispatch IDs and no shared state in this wrapper.
        /// </summary>
        [DispId(0x39), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Status2
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("Status2", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.Status2; }
            set { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("Status2", AxHost.ActiveXInvokeKind.PropertySet);  }  ocx.Status2 = value;}
        }

        /// <summary>
        /// Hex 0x3a is dispatch ID 58, distinct from FrameTimeZone at 46; writing one does not
        /// touch the other in this wrapper.
        /// </summary>
        [DispId(0x3a), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int NextFrameTimeZone
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("NextFrameTimeZone", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.NextFrameTimeZone; }
            set { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("NextFrameTimeZone", AxHost.ActiveXInvokeKind.PropertySet);  }  ocx.NextFrameTimeZone = value;}
        }

        /// <summary>
        /// Hex 0x3b is dispatch ID 59. It is paired by name with NextFrameTimeZone, but each
        /// forwards on its own and no ordering between them is enforced here.
        /// </summary>
        [DispId(0x3b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int NextFrameTimeMode
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("NextFrameTimeMode", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.NextFrameTimeMode; }
            set { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("NextFrameTimeMode", AxHost.ActiveXInvokeKind.PropertySet);  }  ocx.NextFrameTimeMode = value;}
        }

        /// <summary>
        /// Dispatch ID 60 is given in decimal; 60 equals 0x3c, filling the slot between 0x3b and
        /// 0x3d. As a string property, the port value travels as text and is not parsed by the
        /// wrapper.
        /// </summary>
        [DispId(60), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string MyPortString
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MyPortString", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MyPortString;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MyPortString", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MyPortString = value;
            }
        }

        /// <summary>
        /// Hex 0x3d is dispatch ID 61. It forms a group with RecordGapTime at 62 and
        /// UseRecordGapEvent at 63, and each is read and written separately.
        /// </summary>
        [DispId(0x3d), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int RecordGap
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RecordGap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RecordGap;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RecordGap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RecordGap = value;
            }
        }

        /// <summary>
        /// Hex 0x3e is dispatch ID 62. No unit conversion happens here; the int reaches
        /// ocx.RecordGapTime exactly as passed.
        /// </summary>
        [DispId(0x3e), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int RecordGapTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RecordGapTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RecordGapTime;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("RecordGapTime", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RecordGapTime = value;
            }
        }

        /// <summary>
        /// Hex 0x3f is dispatch ID 63. Because it is typed as int, any value, not just zero or one,
        /// is sent to the control as given.
        /// </summary>
        [DispId(0x3f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int UseRecordGapEvent
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseRecordGapEvent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseRecordGapEvent;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("UseRecordGapEvent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UseRecordGapEvent = value;
            }
        }

        /// <summary>
        /// Hex 0x40 is dispatch ID 64. The date is a string, so no DateTime parsing or
        /// culture-specific formatting happens in the wrapper.
        /// </summary>
        [DispId(0x40), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string NextListFrameDate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NextListFrameDate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NextListFrameDate;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("NextListFrameDate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NextListFrameDate = value;
            }
        }

        /// <summary>
        /// Hex 0x41 is dispatch ID 65. It is forwarded unchanged to ocx.LiveOffRetryTime with no
        /// minimum enforced, so zero or a negative value reaches the control.
        /// </summary>
        [DispId(0x41), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int LiveOffRetryTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("LiveOffRetryTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LiveOffRetryTime;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("LiveOffRetryTime", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LiveOffRetryTime = value;
            }
        }

        /// <summary>
        /// Hex 0x42 is dispatch ID 66. Like NextListFrameDate, it carries a date as a string with
        /// no parsing in this class.
        /// </summary>
        [DispId(0x42), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string VirtualFrameDate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VirtualFrameDate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VirtualFrameDate;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("VirtualFrameDate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VirtualFrameDate = value;
            }
        }

        /// <summary>
        /// Hex 0x43 is dispatch ID 67. The interval is a plain int passed through; the wrapper runs
        /// no timer of its own.
        /// </summary>
        [DispId(0x43), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ExtendPullInterval
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ExtendPullInterval", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtendPullInterval;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("ExtendPullInterval", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExtendPullInterval = value;
            }
        }

        /// <summary>
        /// Hex 0x44 is dispatch ID 68, the first of three adjacent MPEG4 settings running to 70.
        /// </summary>
        [DispId(0x44), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4RetryTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4RetryTime", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4RetryTime;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4RetryTime", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4RetryTime = value;
            }
        }

        /// <summary>
        /// Hex 0x45 is dispatch ID 69. The mode is a bare int, and the wrapper defines no enum for
        /// its values.
        /// </summary>
        [DispId(0x45), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4DecMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4DecMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4DecMode;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4DecMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4DecMode = value;
            }
        }

        /// <summary>
        /// Hex 0x46 is dispatch ID 70, closing the MPEG4 group. Reads and writes each go to the
        /// control independently of MPEG4DecMode.
        /// </summary>
        [DispId(0x46), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MPEG4ViewMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4ViewMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MPEG4ViewMode;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("MPEG4ViewMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MPEG4ViewMode = value;
            }
        }

        /// <summary>
        /// Hex 0x47 is dispatch ID 71. Despite the port name this is an int, separate from the
        /// string MyPortString at 60.
        /// </summary>
        [DispId(0x47), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FixUDPPort
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FixUDPPort", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FixUDPPort;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FixUDPPort", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FixUDPPort = value;
            }
        }

        /// <summary>
        /// Hex 0x48 is dispatch ID 72. The int is forwarded as is, and the wrapper keeps no mask
        /// state of its own.
        /// </summary>
        [DispId(0x48), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int MaskAreaEnable
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MaskAreaEnable", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MaskAreaEnable;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("MaskAreaEnable", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaskAreaEnable = value;
            }
        }

        /// <summary>
        /// Hex 0x49 is dispatch ID 73. Setting it assigns only ocx.CatchFocus and does not call the
        /// inherited Control.Focus.
        /// </summary>
        [DispId(0x49), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CatchFocus
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("CatchFocus", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.CatchFocus; }
            set { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("CatchFocus", AxHost.ActiveXInvokeKind.PropertySet);  }  ocx.CatchFocus = value;}
        }

        /// <summary>
        /// Hex 0x4a is dispatch ID 74. Changing it only assigns ocx.ViewFullMode; the host's own
        /// Bounds or Dock are not adjusted here.
        /// </summary>
        [DispId(0x4a), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ViewFullMode
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("ViewFullMode", AxHost.ActiveXInvokeKind.PropertyGet);  }  return ocx.ViewFullMode; }
            set { if ((this.ocx == null)) { throw new AxHost.InvalidActiveXStateException("ViewFullMode", AxHost.ActiveXInvokeKind.PropertySet);  } ocx.ViewFullMode = value; }
        }

        /// <summary>
        /// Hex 0x4b is dispatch ID 75, the first of three voice and audio ints ending at 77.
        /// </summary>
        [DispId(0x4b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceFormat
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VoiceFormat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VoiceFormat;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("VoiceFormat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VoiceFormat = value;
            }
        }

        /// <summary>
        /// Hex 0x4c is dispatch ID 76. The bit rate is forwarded without checking that it suits
        /// VoiceFormat, so any pairing rules belong to the control.
        /// </summary>
        [DispId(0x4c), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VoiceBitRate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VoiceBitRate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VoiceBitRate;
            }
            set
            {
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("VoiceBitRate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VoiceBitRate = value;
            }
        }

        /// <summary>
        /// Hex 0x4d is dispatch ID 77, the highest in the class. Its getter is a one-liner and its
        /// setter is expanded, with identical guards.
        /// </summary>
        [DispId(0x4d), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AudioTransMethod
        {
            get { if ((this.ocx == null)) {  throw new AxHost.InvalidActiveXStateException("AudioTransMethod", AxHost.ActiveXInvokeKind.PropertyGet);  } return ocx.AudioTransMethod; }
            set
            {
                // As in every setter, the throw happens before the forward, so a failed write
                // never reaches ocx.AudioTransMethod.
                if ((this.ocx == null)) 
                {
                    throw new AxHost.InvalidActiveXStateException("AudioTransMethod", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AudioTransMethod = value;
            }
        }
    }
}
