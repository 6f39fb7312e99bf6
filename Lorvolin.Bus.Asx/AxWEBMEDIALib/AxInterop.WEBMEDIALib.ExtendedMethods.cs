/*
 * Exposes additional operations of the hosted WebMedia ActiveX control as virtual methods on the
 * AxHost wrapper, each a thin pass-through to the ocx field. Every method takes the same path: it
 * checks ocx, throws AxHost.InvalidActiveXStateException carrying its own name when ocx is null,
 * and otherwise forwards its arguments unchanged and returns what the control gives back. Integer
 * results are returned uninterpreted, the four Image methods convert the returned picture object
 * through GetPictureFromIPicture, and the two double getters cast the control's result. No state
 * is kept here beyond ocx, so any ordering between related Set, Get, Delete, Start and Stop calls
 * is left to the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AxWEBMEDIALib
{
	public partial class AxWebMedia : AxHost
	{

		/// <summary>
		/// Because the method is virtual, like every other one here, a subclass can override it to
		/// log, validate or replace the call without touching the interop layer.
		/// </summary>
		public virtual int GetDepthFrame(int lFrameID, int lPos)
		{
			// Checking ocx first makes a missing control surface as InvalidActiveXStateException
			// rather than a NullReferenceException; for example, a call made while ocx is null
			// throws an exception whose method name is "GetDepthFrame" and whose kind is
			// MethodInvoke.
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDepthFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// No range checks happen in this layer: lFrameID and lPos reach the control exactly as
			// given, so an invalid value is reported only by whatever the control returns or
			// throws.
			int result = this.ocx.GetDepthFrame(lFrameID, lPos);
			return result;
		}

		/// <summary>
		/// Takes no arguments and clears nothing on the .NET side; the returned int is the
		/// control's own status, passed back unchanged.
		/// </summary>
		public virtual int DeleteDepthAllFrame()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteDepthAllFrame", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DeleteDepthAllFrame();
			return result;
		}

		/// <summary>
		/// All six arguments are ints forwarded in declaration order, so swapping two of them
		/// compiles silently and only changes what the control receives.
		/// </summary>
		public virtual int SetDepthResult(int lDelPoint1, int lDelPoint2, int lPointX, int lPointY, int lWidth, int lHeight)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDepthResult", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetDepthResult(lDelPoint1, lDelPoint2, lPointX, lPointY, lWidth, lHeight);
			return result;
		}

		/// <summary>
		/// The wrapper does not remember the size set here, so GetAvmdFrameAreaFrontSize always
		/// asks the control again rather than echoing this call.
		/// </summary>
		public virtual int SetAvmdFrameAreaFrontSize(int lWidth, int lHeight)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAvmdFrameAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAvmdFrameAreaFrontSize(lWidth, lHeight);
			return result;
		}

		public virtual int GetAvmdFrameAreaFrontSize(int lDirect)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAvmdFrameAreaFrontSize", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetAvmdFrameAreaFrontSize(lDirect);
			return result;
		}

		/// <summary>
		/// lColor is passed as a raw int; no conversion from System.Drawing.Color happens here, so
		/// callers must supply the value already in the form the control expects.
		/// </summary>
		public virtual int SetAvmdFrameColor(int lFrameType, int lColor)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAvmdFrameColor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAvmdFrameColor(lFrameType, lColor);
			return result;
		}

		public virtual int GetAvmdFrameColor(int lFrameType)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAvmdFrameColor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetAvmdFrameColor(lFrameType);
			return result;
		}

		public virtual int SetAvmdFrameEdgeSize(int lFrameType, int lWidth)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAvmdFrameEdgeSize", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAvmdFrameEdgeSize(lFrameType, lWidth);
			return result;
		}

		public virtual int GetAvmdFrameEdgeSize(int lFrameType)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAvmdFrameEdgeSize", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetAvmdFrameEdgeSize(lFrameType);
			return result;
		}

		/// <summary>
		/// lTrans travels with lColor unchanged; this method and SetAvmdSensingFillColor share the
		/// same signature and differ only in the control entry they call.
		/// </summary>
		public virtual int SetAvmdSensingEdgeColor(int lAreaNo, int lColor, int lTrans)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAvmdSensingEdgeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAvmdSensingEdgeColor(lAreaNo, lColor, lTrans);
			return result;
		}

		public virtual int SetAvmdSensingFillColor(int lAreaNo, int lColor, int lTrans)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAvmdSensingFillColor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAvmdSensingFillColor(lAreaNo, lColor, lTrans);
			return result;
		}

		/// <summary>
		/// Ten arguments are forwarded in order, with text and font marshalled as strings by COM
		/// interop; DeleteTitle takes the same kind of id, so callers must keep track of the ids
		/// they have used.
		/// </summary>
		public virtual int SetTitle(int id, string text, int x, int y, int align, string font, int size, int foreColor, int borderColor, int style)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetTitle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetTitle(id, text, x, y, align, font, size, foreColor, borderColor, style);
			return result;
		}

		public virtual int DeleteTitle(int id)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteTitle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DeleteTitle(id);
			return result;
		}

		/// <summary>
		/// Both out values are assigned only by the control call; if the null check throws, the
		/// exception propagates and the caller never reads them.
		/// </summary>
		public virtual Image GetDecodeImageData(out string frameDate, out int timeMode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDecodeImageData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object obj = this.ocx.GetDecodeImageData(out frameDate, out timeMode);
			// GetPictureFromIPicture turns the COM picture object into a System.Drawing.Image and
			// returns null when the control returns null, so callers must check the result before
			// drawing it.
			Image result = GetPictureFromIPicture(obj);
			return result;
		}

		/// <summary>
		/// Same shape as GetDecodeImageData: out values filled by the control, then the picture
		/// object converted to an Image; only the control entry point differs.
		/// </summary>
		public virtual Image GetImageDataBySuperResolution(out string frameDate, out int timeMode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetImageDataBySuperResolution", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object obj = this.ocx.GetImageDataBySuperResolution(out frameDate, out timeMode);
			Image result = GetPictureFromIPicture(obj);
			return result;
		}

		/// <summary>
		/// lNo selects the header slot, and GetRTSPHeader and DeleteRTSPHeader take the same
		/// number, so all three calls must agree on it.
		/// </summary>
		public virtual int SetRTSPHeader(int lNo, string methodVal, string keyVal, string valueVal)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetRTSPHeader", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetRTSPHeader(lNo, methodVal, keyVal, valueVal);
			return result;
		}

		public virtual string GetRTSPHeader(int lNo)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetRTSPHeader", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The string comes back exactly as the control returned it, with no trimming or
			// parsing.
			string result = this.ocx.GetRTSPHeader(lNo);
			return result;
		}

		public virtual int DeleteRTSPHeader(int lNo)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteRTSPHeader", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DeleteRTSPHeader(lNo);
			return result;
		}

		/// <summary>
		/// Coordinates and lMode go straight to the control; the getter below takes lXY and lMode
		/// and returns a single int per call.
		/// </summary>
		public virtual int SetFishEyeCropPos(int lID, int lX, int lY, int lMode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFishEyeCropPos", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetFishEyeCropPos(lID, lX, lY, lMode);
			return result;
		}

		public virtual int GetFishEyeCropPos(int lID, int lXY, int lMode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFishEyeCropPos", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetFishEyeCropPos(lID, lXY, lMode);
			return result;
		}

		public virtual int SetFishEyeCropSize(int lID, int lWidth, int lHeight)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFishEyeCropSize", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetFishEyeCropSize(lID, lWidth, lHeight);
			return result;
		}

		public virtual int GetFishEyeCropSize(int lID, int lWH)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFishEyeCropSize", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetFishEyeCropSize(lID, lWH);
			return result;
		}

		/// <summary>
		/// Writes the control's current settings to its own log (a diagnostic call the live components make before
		/// starting); the area's control (WebMediaActiveX) writes them to the application log instead.
		/// </summary>
		public virtual void OutputWebMediaProperty()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OutputWebMediaProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.OutputWebMediaProperty();
		}

		/// <summary>
		/// lSwitch is forwarded unchanged; the wrapper keeps no record of the current view mode.
		/// </summary>
		public virtual int DotByDotView(int lSwitch)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DotByDotView", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DotByDotView(lSwitch);
			return result;
		}

		/// <summary>
		/// Unlike the other image getters, this one also sends a target size after its out
		/// parameters, and the result is converted through GetPictureFromIPicture in the same way.
		/// </summary>
		public virtual Image GetFishEyeDecodeImageData(out string frameDate, out int timeMode, int lWidth, int lHeight)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFishEyeDecodeImageData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object obj = this.ocx.GetFishEyeDecodeImageData(out frameDate, out timeMode, lWidth, lHeight);
			Image result = GetPictureFromIPicture(obj);
			return result;
		}

		/// <summary>
		/// dbRatio is forwarded as a double with no clamping, so zero, negative or very large
		/// ratios reach the control as given.
		/// </summary>
		public virtual int SetFishEyeZoomRatio(int lID, double dbRatio)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFishEyeZoomRatio", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetFishEyeZoomRatio(lID, dbRatio);
			return result;
		}

		public virtual double GetFishEyeZoomRatio(int lID)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFishEyeZoomRatio", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The explicit cast fixes the public return type at double, matching the double taken
			// by SetFishEyeZoomRatio.
			double result = (double)this.ocx.GetFishEyeZoomRatio(lID);
			return result;
		}

		/// <summary>
		/// The three angles go in roll, pitch, yaw order; all are doubles, so the compiler will not
		/// catch swapped arguments.
		/// </summary>
		public virtual int SetFishEyeCropPitching(int lID, double dbRoll, double dbPitch, double dbYaw)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFishEyeCropPitching", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetFishEyeCropPitching(lID, dbRoll, dbPitch, dbYaw);
			return result;
		}

		public virtual double GetFishEyeCropPitching(int lID, int lType)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetFishEyeCropPitching", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// Returns one double per call; lType is forwarded unchanged to the control.
			double result = (double)this.ocx.GetFishEyeCropPitching(lID, lType);
			return result;
		}

		public virtual int SetVMDAreaColor(int lAreaNo, int lColor)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetVMDAreaColor", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetVMDAreaColor(lAreaNo, lColor);
			return result;
		}

		/// <summary>
		/// No flag records whether enhancement is running, so repeated Start or Stop calls each
		/// reach the control and any guarding against them happens there.
		/// </summary>
		public virtual int ImageEnhancementStart()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ImageEnhancementStart", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.ImageEnhancementStart();
			return result;
		}

		public virtual int ImageEnhancementStop()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ImageEnhancementStop", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.ImageEnhancementStop();
			return result;
		}

		/// <summary>
		/// Takes no arguments and returns the control's status unchanged; the wrapper holds no
		/// parameter values to reset.
		/// </summary>
		public virtual int SetImageEnhancementParamReset()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetImageEnhancementParamReset", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetImageEnhancementParamReset();
			return result;
		}

		public virtual int SetImageEnhancementSnowParam(int lMode, int lLevel)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetImageEnhancementSnowParam", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetImageEnhancementSnowParam(lMode, lLevel);
			return result;
		}

		/// <summary>
		/// Five ints are forwarded in order with no validation of levels or sizes.
		/// </summary>
		public virtual int SetImageEnhancementDtccParam(int lMode, int lLevel, int lBrightness, int lColorLevel, int lSize)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetImageEnhancementDtccParam", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetImageEnhancementDtccParam(lMode, lLevel, lBrightness, lColorLevel, lSize);
			return result;
		}

		public virtual int SetImageEnhancementFrmsynParam(int lType, int lPrecision, int lRange, int lDetectMode, int lDetectLevel, int lNoiseLevel)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetImageEnhancementFrmsynParam", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetImageEnhancementFrmsynParam(lType, lPrecision, lRange, lDetectMode, lDetectLevel, lNoiseLevel);
			return result;
		}

		/// <summary>
		/// regionID ties this call to DeleteImageEnhancementExclusionArea and
		/// GetImageEnhancementExclusionArea, which take the same id.
		/// </summary>
		public virtual int SetImageEnhancementExclusionArea(int regionID, int x, int y, int width, int height)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetImageEnhancementExclusionArea", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetImageEnhancementExclusionArea(regionID, x, y, width, height);
			return result;
		}

		public virtual int DeleteImageEnhancementExclusionArea(int regionID)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteImageEnhancementExclusionArea", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DeleteImageEnhancementExclusionArea(regionID);
			return result;
		}

		public virtual int GetImageEnhancementExclusionArea(int regionID, out int x, out int y, out int width, out int height)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetImageEnhancementExclusionArea", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The four out values receive whatever the control writes, and the int result is
			// passed back so the caller can decide whether those values are usable.
			int result = this.ocx.GetImageEnhancementExclusionArea(regionID, out x, out y, out width, out height);
			return result;
		}

		public virtual int GetAudioIOState(out int lUID, out int lAudioMode, out int lVoiceSendState)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAudioIOState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// All three out values come from the control; nothing is read from the caller's
			// variables beforehand.
			int result = this.ocx.GetAudioIOState(out lUID, out lAudioMode, out lVoiceSendState);
			return result;
		}

		/// <summary>
		/// Unlike GetDecodeImageData, these are ref parameters: C# requires the caller to assign
		/// frameDate and timeMode before the call, their current values are sent to the control,
		/// and they may be replaced on return.
		/// </summary>
		public virtual Image GetDecodeImageData2(ref string frameDate, ref int timeMode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDecodeImageData2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object obj = this.ocx.GetDecodeImageData2(ref frameDate, ref timeMode);
			Image result = GetPictureFromIPicture(obj);
			return result;
		}

		/// <summary>
		/// The position-to-angle conversion is done entirely by the control; this layer only
		/// forwards the four ints and returns the int result.
		/// </summary>
		public virtual int GetExtractionAngleFromPos(int posX, int posY, int device, int info)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetExtractionAngleFromPos", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetExtractionAngleFromPos(posX, posY, device, info);
			return result;
		}

		public virtual int GetExtractionPosFromAngle(int horizontal, int vertical, int device, int info)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetExtractionPosFromAngle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetExtractionPosFromAngle(horizontal, vertical, device, info);
			return result;
		}

		/// <summary>
		/// With ref strings the caller's current userName and passWord values are sent to the
		/// control and may be overwritten by it, so the variables must be assigned before the call.
		/// </summary>
		public virtual int GetUserAuthAudio(ref string userName, ref string passWord, ref int mode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetUserAuthAudio", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetUserAuthAudio(ref userName, ref passWord, ref mode);
			return result;
		}

		/// <summary>
		/// The credentials are forwarded as plain strings; the wrapper neither stores nor
		/// transforms them.
		/// </summary>
		public virtual int SetUserAuthAudio(string userName, string passWord, int mode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetUserAuthAudio", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetUserAuthAudio(userName, passWord, mode);
			return result;
		}

		/// <summary>
		/// lNo selects the entry, matching the number taken by GetAudioExtractionAngle and
		/// DeleteAudioExtractionAngle.
		/// </summary>
		public virtual int SetAudioExtractionAngle(int lNo, int lhorizontal, int lvertical, int lRange)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAudioExtractionAngle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAudioExtractionAngle(lNo, lhorizontal, lvertical, lRange);
			return result;
		}

		public virtual int GetAudioExtractionAngle(int lNo, int info)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAudioExtractionAngle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetAudioExtractionAngle(lNo, info);
			return result;
		}

		public virtual int DeleteAudioExtractionAngle(int lNo)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteAudioExtractionAngle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DeleteAudioExtractionAngle(lNo);
			return result;
		}

		public virtual int GetBFDecodeMicState(int lNo)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetBFDecodeMicState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetBFDecodeMicState(lNo);
			return result;
		}

		/// <summary>
		/// The string result is returned as given, with no parsing of its contents.
		/// </summary>
		public virtual string GetMicPresetInfo(int lNo, int info)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetMicPresetInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string result = this.ocx.GetMicPresetInfo(lNo, info);
			return result;
		}

		public virtual int GetVMDIconViewEnable(int lID)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetVMDIconViewEnable", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetVMDIconViewEnable(lID);
			return result;
		}

		public virtual int SetVMDIconViewEnable(int lID, int lflg)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetVMDIconViewEnable", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetVMDIconViewEnable(lID, lflg);
			return result;
		}

		/// <summary>
		/// path is passed as a string; the wrapper does not open it or check that it exists.
		/// </summary>
		public virtual int SetMicExtractionIcon(int lID, string path, int lPoint)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetMicExtractionIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetMicExtractionIcon(lID, path, lPoint);
			return result;
		}

		/// <summary>
		/// Same signature as GetExtractionAngleFromPos but a separate control entry point, so the
		/// two are not interchangeable.
		/// </summary>
		public virtual int GetExtractionAngleFromPosHD(int posX, int posY, int device, int info)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetExtractionAngleFromPosHD", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetExtractionAngleFromPosHD(posX, posY, device, info);
			return result;
		}

		public virtual int GetExtractionPosFromAngleHD(int horizontal, int vertical, int device, int info)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetExtractionPosFromAngleHD", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetExtractionPosFromAngleHD(horizontal, vertical, device, info);
			return result;
		}

		/// <summary>
		/// Identical in shape to SetHEVCDecodeMaxRate; the codec is chosen by which method is
		/// called, not by an argument.
		/// </summary>
		public virtual int SetH264DecodeMaxRate(int lNo, int lResolution, int lUpper)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetH264DecodeMaxRate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetH264DecodeMaxRate(lNo, lResolution, lUpper);
			return result;
		}

		public virtual int GetH264DecoderState()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetH264DecoderState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetH264DecoderState();
			return result;
		}

		public virtual int GetH264DelayRecoveryState()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetH264DelayRecoveryState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetH264DelayRecoveryState();
			return result;
		}

		public virtual int SetCroppingMode(int mode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCroppingMode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetCroppingMode(mode);
			return result;
		}

		/// <summary>
		/// Twelve ints in order: an id, a source rectangle, a destination rectangle, then three
		/// mode values, all forwarded without checks that the rectangles are non-empty.
		/// </summary>
		public virtual int CroppingView(int id, int srcX, int srcY, int srcWidth, int srcHeight, int dstX, int dstY, int dstWidth, int dstHeight, int showMode, int mode1, int mode2)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CroppingView", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.CroppingView(id, srcX, srcY, srcWidth, srcHeight, dstX, dstY, dstWidth, dstHeight, showMode, mode1, mode2);
			return result;
		}

		/// <summary>
		/// Colors and weights are raw ints, as in the other drawing calls, so no Color conversion
		/// is done here.
		/// </summary>
		public virtual int DrawCroppingRect(int id, int x, int y, int w, int h, int color, int lineWeight, int dotEdgeColor, int dotFillColor, int dotWeight, int mode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DrawCroppingRect", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DrawCroppingRect(id, x, y, w, h, color, lineWeight, dotEdgeColor, dotFillColor, dotWeight, mode);
			return result;
		}

		public virtual int UpdateCroppingView(int mode)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UpdateCroppingView", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.UpdateCroppingView(mode);
			return result;
		}

		public virtual int SetMaxDrawRate(int maxrate)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetMaxDrawRate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetMaxDrawRate(maxrate);
			return result;
		}

		/// <summary>
		/// lVal is forwarded and the control's int answer returned unchanged.
		/// </summary>
		public virtual int QueryFunction(int lVal)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("QueryFunction", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.QueryFunction(lVal);
			return result;
		}

		/// <summary>
		/// Combines in one call the position arguments of SetFishEyeCropPos and the ratio of
		/// SetFishEyeZoomRatio.
		/// </summary>
		public virtual int SetFishEyeCropPosZoomRatio(int lID, int lX, int lY, int lMode, double dbRatio)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFishEyeCropPosZoomRatio", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetFishEyeCropPosZoomRatio(lID, lX, lY, lMode, dbRatio);
			return result;
		}

		public virtual int SetMORMode(int lVal)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetMORMode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetMORMode(lVal);
			return result;
		}

		/// <summary>
		/// figinfo is a string forwarded as given, together with the image size it goes with.
		/// </summary>
		public virtual int SetMORArea(int id, int type, int color, int imgWidth, int imgHeight, string figinfo)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetMORArea", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetMORArea(id, type, color, imgWidth, imgHeight, figinfo);
			return result;
		}

		public virtual int StartMORInitialLearn()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("StartMORInitialLearn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.StartMORInitialLearn();
			return result;
		}

		public virtual int SetHEVCDecodeMaxRate(int lNo, int lResolution, int lUpper)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetHEVCDecodeMaxRate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetHEVCDecodeMaxRate(lNo, lResolution, lUpper);
			return result;
		}

		public virtual int GetHEVCDecoderState()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetHEVCDecoderState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetHEVCDecoderState();
			return result;
		}

		public virtual int GetHEVCDelayRecoveryState()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetHEVCDelayRecoveryState", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetHEVCDelayRecoveryState();
			return result;
		}

		/// <summary>
		/// name is forwarded as a string and cnt as an int, with no check that cnt is positive.
		/// </summary>
		public virtual int SetHWResourceMax(int type, string name, int cnt)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetHWResourceMax", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetHWResourceMax(type, name, cnt);
			return result;
		}

		public virtual int SetEleZoomView(int posX, int posY, int width, int height)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetEleZoomView", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetEleZoomView(posX, posY, width, height);
			return result;
		}

		/// <summary>
		/// The four out values are filled by the control; they share their names with the arguments
		/// of SetEleZoomView.
		/// </summary>
		public virtual int GetViewPosition(out int posX, out int posY, out int width, out int height)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetViewPosition", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetViewPosition(out posX, out posY, out width, out height);
			return result;
		}

		public virtual int GetAudioStereoMode()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetAudioStereoMode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.GetAudioStereoMode();
			return result;
		}

		/// <summary>
		/// The string is forwarded unchanged; this layer does not open or read the named file.
		/// </summary>
		public virtual int SetAESPassword(string fileName)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAESPassword", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.SetAESPassword(fileName);
			return result;
		}

		/// <summary>
		/// Takes no arguments and returns the control's status unchanged.
		/// </summary>
		public virtual int CancelAESPassword()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CancelAESPassword", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.CancelAESPassword();
			return result;
		}

	}

}
