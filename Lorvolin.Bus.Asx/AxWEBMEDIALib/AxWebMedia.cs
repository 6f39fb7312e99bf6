/*
 * Presents a group of settings of a hosted ActiveX control as typed .NET properties on a Windows
 * Forms AxHost control. Every property here follows one pattern. Its getter and setter first test
 * the ocx reference, and when it is null they throw AxHost.InvalidActiveXStateException, which
 * names the property and says whether a get or a set failed. Otherwise they read or write the
 * member of the same name on ocx and return or store the value unchanged. Nothing is cached or
 * validated in between, so callers must wait until ocx is set before using any of these
 * properties, and a value read back is whatever ocx reports at that moment.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWEBMEDIALib
{
	public partial class AxWebMedia : AxHost
	{
		/// <summary>
		/// DispId ties this property to a dispatch id on the control. Keep each id equal to the
		/// control's id for the member of the same name. Here the ids run 196 through 233 in
		/// declaration order, and H264DecoderType alone uses 272.
		/// </summary>
		[DispId(196)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int RTSPSchemeAudio
		{
			// Each read goes straight to ocx with no local copy, so two reads in a row can differ
			// if the control changes the value itself.
			get 
			{
				// The null test comes before any member access on ocx. A caller who touches the
				// property too early therefore gets an AxHost-specific exception rather than a
				// NullReferenceException.
				if( ocx == null )
				{
					// The property name is passed as a literal string, so renaming the property
					// means editing this string as well, or the exception message will name the
					// old property.
					throw new AxHost.InvalidActiveXStateException("RTSPSchemeAudio", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// The int comes back exactly as ocx gives it, with no mapping or clamping.
				return ocx.RTSPSchemeAudio;
			}
			// The setter repeats the getter's guard but reports PropertySet, so the exception
			// tells a failed write apart from a failed read.
			set 
			{
				// Because the check runs before the assignment, a failed set leaves nothing
				// half-applied; no value is stored anywhere when ocx is null.
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("RTSPSchemeAudio", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// Any int passes through, including zero and negatives. Setting -1 with ocx
				// present reaches ocx.RTSPSchemeAudio as -1, since whether to accept it is left to
				// the control.
				ocx.RTSPSchemeAudio = value;
			}
		}

		/// <summary>
		/// DesignerSerializationVisibility.Hidden stops the Windows Forms designer from writing
		/// this property into generated initialization code. A value chosen in the designer is not
		/// persisted, so it has to be assigned in code once ocx exists.
		/// </summary>
		[DispId(197)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string RTSPPathNameAudio
		{
			// This is a string property, and the getter returns the control's string unchanged,
			// including null if ocx returns null.
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("RTSPPathNameAudio", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.RTSPPathNameAudio;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("RTSPPathNameAudio", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The string is forwarded without trimming, parsing or null checks, so a null
				// assignment reaches ocx as null.
				ocx.RTSPPathNameAudio = value;
			}
		}

		/// <summary>
		/// The properties are declared virtual. An override that reads ocx directly without keeping
		/// the null guard would surface a NullReferenceException instead of
		/// InvalidActiveXStateException.
		/// </summary>
		[DispId(198)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeOutputGain
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeOutputGain", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeOutputGain;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeOutputGain", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The gain is an int and is forwarded as is; this wrapper sets no upper or lower
				// bound.
				ocx.BFDecodeOutputGain = value;
			}
		}

		[DispId(199)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeFinalOutputSignalNo
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeFinalOutputSignalNo", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeFinalOutputSignalNo;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeFinalOutputSignalNo", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodeFinalOutputSignalNo = value;
			}
		}

		/// <summary>
		/// Mode-style properties such as this one are plain ints here, with no enum, so any integer
		/// compiles and is handed to ocx unchanged.
		/// </summary>
		[DispId(200)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeVCLMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeVCLMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeVCLMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeVCLMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// An out-of-range mode value is not rejected at this point. Only ocx sees it, and
				// the outcome depends on the control.
				ocx.BFDecodeVCLMode = value;
			}
		}

		[DispId(201)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeVoiceChangeMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeVoiceChangeMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeVoiceChangeMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeVoiceChangeMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodeVoiceChangeMode = value;
			}
		}

		/// <summary>
		/// The port is a bare int with no range check. Assigning 70000 with ocx present writes
		/// 70000 to ocx.AudioHttpPort, and nothing here raises an error.
		/// </summary>
		[DispId(202)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AudioHttpPort
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioHttpPort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioHttpPort;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioHttpPort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AudioHttpPort = value;
			}
		}

		/// <summary>
		/// This property opens a run of VMD-prefixed ints with consecutive ids 203 to 211. Each one
		/// is guarded and forwarded the same way, independent of the others.
		/// </summary>
		[DispId(203)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDAreaRate
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDAreaRate", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDAreaRate;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDAreaRate", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The wrapper enforces no link between related values such as VMDAreaRate and
				// VMDAreaInfo; each set is a separate call to ocx, in whatever order the caller
				// uses.
				ocx.VMDAreaRate = value;
			}
		}

		[DispId(204)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDAreaInfo
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDAreaInfo", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDAreaInfo;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDAreaInfo", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDAreaInfo = value;
			}
		}

		[DispId(205)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDGridWidth
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDGridWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDGridWidth;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDGridWidth", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The wrapper does not check width against crop size or any other member; every
				// assignment is passed on alone.
				ocx.VMDGridWidth = value;
			}
		}

		[DispId(206)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDGripHeight
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDGripHeight", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDGripHeight;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDGripHeight", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDGripHeight = value;
			}
		}

		[DispId(207)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDCropWidth
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDCropWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDCropWidth;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDCropWidth", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDCropWidth = value;
			}
		}

		[DispId(208)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDCropHeight
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDCropHeight", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDCropHeight;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDCropHeight", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDCropHeight = value;
			}
		}

		[DispId(209)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDAreaInfoFontSize
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDAreaInfoFontSize", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDAreaInfoFontSize;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDAreaInfoFontSize", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDAreaInfoFontSize = value;
			}
		}

		/// <summary>
		/// The selected number is forwarded as given, whether zero or negative. If the control
		/// depends on it, setting it before related VMD values is up to the caller.
		/// </summary>
		[DispId(210)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDSelectAreaNo
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDSelectAreaNo", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDSelectAreaNo;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDSelectAreaNo", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDSelectAreaNo = value;
			}
		}

		[DispId(211)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VMDIconTransmittance
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDIconTransmittance", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VMDIconTransmittance;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("VMDIconTransmittance", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VMDIconTransmittance = value;
			}
		}

		/// <summary>
		/// This int is read and written the same way as the rest; the wrapper itself holds no sync
		/// state.
		/// </summary>
		[DispId(212)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AVSyncMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AVSyncMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AVSyncMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AVSyncMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AVSyncMode = value;
			}
		}

		[DispId(213)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AudioMultiCastMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioMultiCastMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioMultiCastMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioMultiCastMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AudioMultiCastMode = value;
			}
		}

		/// <summary>
		/// The address is a string and is not parsed or validated as an address here. Malformed
		/// text reaches ocx unchanged.
		/// </summary>
		[DispId(214)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string AudioMultiCastAddr
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioMultiCastAddr", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioMultiCastAddr;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioMultiCastAddr", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// Assigning a new string does not touch AudioMultiCastMode or AudioMultiCastTTL.
				// Each of the three is a separate pass-through.
				ocx.AudioMultiCastAddr = value;
			}
		}

		/// <summary>
		/// The TTL is a plain int, so values such as 0 or 300 are not narrowed to any byte range by
		/// this wrapper.
		/// </summary>
		[DispId(215)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AudioMultiCastTTL
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioMultiCastTTL", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioMultiCastTTL;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioMultiCastTTL", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AudioMultiCastTTL = value;
			}
		}

		/// <summary>
		/// The getter reflects the control's current value, which may differ from what was last
		/// assigned if the control adjusted it.
		/// </summary>
		[DispId(216)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TouchPanelMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("TouchPanelMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.TouchPanelMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("TouchPanelMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.TouchPanelMode = value;
			}
		}

		[DispId(217)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SendHttpPort
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendHttpPort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SendHttpPort;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendHttpPort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SendHttpPort = value;
			}
		}

		/// <summary>
		/// This int and the proxy name and port that follow are three independent properties.
		/// Changing one does not re-send the others.
		/// </summary>
		[DispId(218)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AudioRcvAccessType
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioRcvAccessType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioRcvAccessType;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioRcvAccessType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AudioRcvAccessType = value;
			}
		}

		/// <summary>
		/// A null or unresolvable name is handed to ocx as given, with no lookup or check done
		/// here.
		/// </summary>
		[DispId(219)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string AudioRcvProxyName
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioRcvProxyName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioRcvProxyName;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioRcvProxyName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AudioRcvProxyName = value;
			}
		}

		/// <summary>
		/// Like AudioHttpPort, this port value is forwarded without range checking.
		/// </summary>
		[DispId(220)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AudioRcvProxyPort
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioRcvProxyPort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.AudioRcvProxyPort;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("AudioRcvProxyPort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.AudioRcvProxyPort = value;
			}
		}

		/// <summary>
		/// The URL is stored as a plain string with no parsing through Uri, so an invalid URL only
		/// fails, if at all, inside the control.
		/// </summary>
		[DispId(221)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SendHealthCheckUrl
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendHealthCheckUrl", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SendHealthCheckUrl;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendHealthCheckUrl", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SendHealthCheckUrl = value;
			}
		}

		/// <summary>
		/// No unit is applied or converted here; the int travels to ocx exactly as the caller
		/// supplied it.
		/// </summary>
		[DispId(222)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SendHealthCheckTime
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendHealthCheckTime", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SendHealthCheckTime;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendHealthCheckTime", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SendHealthCheckTime = value;
			}
		}

		/// <summary>
		/// Zero or negative counts are not filtered. Assigning 0 writes 0 to ocx.SendRetryCount.
		/// </summary>
		[DispId(223)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SendRetryCount
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendRetryCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SendRetryCount;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendRetryCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SendRetryCount = value;
			}
		}

		/// <summary>
		/// SendRetryCount and SendRetryTime are separate calls. Each one is checked against ocx on
		/// its own, and the pair is not applied as one unit.
		/// </summary>
		[DispId(224)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SendRetryTime
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendRetryTime", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SendRetryTime;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("SendRetryTime", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.SendRetryTime = value;
			}
		}

		/// <summary>
		/// This is one of a run of BF-prefixed ints, ids 225 to 229, and each forwards unchanged.
		/// </summary>
		[DispId(225)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeVCLFrequency
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeVCLFrequency", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeVCLFrequency;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeVCLFrequency", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodeVCLFrequency = value;
			}
		}

		[DispId(226)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeSNRReductionMODE
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeSNRReductionMODE", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeSNRReductionMODE;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeSNRReductionMODE", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodeSNRReductionMODE = value;
			}
		}

		/// <summary>
		/// A cutoff value is an int. Fractional values cannot be expressed through this property,
		/// and the wrapper does not round anything itself.
		/// </summary>
		[DispId(227)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodeLCFCutoffFrequency
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeLCFCutoffFrequency", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeLCFCutoffFrequency;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeLCFCutoffFrequency", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodeLCFCutoffFrequency = value;
			}
		}

		[DispId(228)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodePNRMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodePNRMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodePNRMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodePNRMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodePNRMode = value;
			}
		}

		[DispId(229)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BFDecodePNRCutoffFrequency
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodePNRCutoffFrequency", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodePNRCutoffFrequency;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodePNRCutoffFrequency", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.BFDecodePNRCutoffFrequency = value;
			}
		}

		/// <summary>
		/// This is the only double in this group, so gains such as 1.5 keep their fraction. NaN or
		/// infinity would be passed on too, since no check is made.
		/// </summary>
		[DispId(230)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double BFDecodeFocusGain
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeFocusGain", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.BFDecodeFocusGain;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("BFDecodeFocusGain", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The double is assigned to ocx directly with no conversion, so the value is not
				// narrowed on this side.
				ocx.BFDecodeFocusGain = value;
			}
		}

		/// <summary>
		/// This is one of the H264-prefixed ints, ids 231 to 233. They are plain integers here with
		/// no enum to limit the choices.
		/// </summary>
		[DispId(231)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int H264ColorRangeMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264ColorRangeMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.H264ColorRangeMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264ColorRangeMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.H264ColorRangeMode = value;
			}
		}

		[DispId(232)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int H264DecodeThinningMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264DecodeThinningMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.H264DecodeThinningMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264DecodeThinningMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// Changing the mode takes effect only through ocx; this wrapper neither restarts
				// nor refreshes anything.
				ocx.H264DecodeThinningMode = value;
			}
		}

		[DispId(233)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int H264DelayRecoveryMode
		{
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264DelayRecoveryMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.H264DelayRecoveryMode;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264DelayRecoveryMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.H264DelayRecoveryMode = value;
			}
		}

		/// <summary>
		/// H.264のデコーダー種別(H264DecoderType)
		/// </summary>
		[DispId(272)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int H264DecoderType
		{
			// The getter returns the decoder type that ocx reports, using the same guard as every
			// other property in this block.
			get 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264DecoderType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.H264DecoderType;
			}
			set 
			{
				if( ocx == null )
				{
					throw new AxHost.InvalidActiveXStateException("H264DecoderType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				// The decoder type is forwarded as any int. As with the other setters, whether and
				// when the control acts on a new value rests with ocx alone.
				ocx.H264DecoderType = value;
			}
		}
	}
}
