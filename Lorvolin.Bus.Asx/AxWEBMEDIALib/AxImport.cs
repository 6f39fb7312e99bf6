/*
 * Hosts an ActiveX media control in Windows Forms and exposes its COM methods and events to
 * managed code. Each AxWebMedia method checks the ocx interface field and throws
 * InvalidActiveXStateException, naming itself, when it is null; otherwise it calls the COM method
 * of the same name and returns the result unchanged. AttachInterfaces assigns ocx. CreateSink uses
 * ocx to connect an event multicaster to the control's _DWebMediaEvents connection point and keeps
 * a cookie that DetachSink disconnects. Incoming events reach subscribers through the internal
 * RaiseOn methods, and the small classes at the end carry each event's values as public fields.
 */
namespace AxWEBMEDIALib {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class AxWebMedia : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Returns the control's int result as it is, without mapping any codes. When ocx is null,
        /// the guard throws InvalidActiveXStateException built from the literal
        /// "QueryHevcDXVADecode" and MethodInvoke. Every wrapper below has this same
        /// guard-then-forward shape, so renaming a method also means updating its literal, or the
        /// exception will name the wrong call.
        /// </summary>
        public virtual int QueryHevcDXVADecode() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("QueryHevcDXVADecode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Nothing here catches errors from the COM call, so a failing call reaches the caller
            // as an exception rather than as a return value.
            int retVal =  this.ocx.QueryHevcDXVADecode();
            return retVal;
        }
        
        /// <summary>
        /// Returns the string the control produces for this index. The index is not range-checked
        /// here, so an index the control does not support gets whatever the control returns or
        /// throws.
        /// </summary>
        public virtual string GetHevcDXVAHWAdapterInfo(int index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHevcDXVAHWAdapterInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal =  this.ocx.GetHevcDXVAHWAdapterInfo(index);
            return retVal;
        }
        
        /// <summary>
        /// Passes the index straight through and returns the control's int status. The wrapper
        /// itself stores nothing from this call.
        /// </summary>
        public virtual int SetHevcDXVAHWAdapter(int index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHevcDXVAHWAdapter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetHevcDXVAHWAdapter(index);
            return retVal;
        }
        
        /// <summary>
        /// Forwards lVal unchanged and returns the int result as it is; the meaning of both values
        /// is defined by the control, not by this wrapper.
        /// </summary>
        public virtual int QueryDXVAFunction(int lVal) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("QueryDXVAFunction", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.QueryDXVAFunction(lVal);
            return retVal;
        }
        
        /// <summary>
        /// Passes mode and style by position in that order. Because both are ints, swapping them at
        /// a call site still compiles but sends each value to the other parameter.
        /// </summary>
        public virtual int SetFishEyeDecodeModeAndInstallationStyle2(int mode, int style) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetFishEyeDecodeModeAndInstallationStyle2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetFishEyeDecodeModeAndInstallationStyle2(mode, style);
            return retVal;
        }
        
        /// <summary>
        /// color is a plain int. No conversion from System.Drawing.Color happens here, so the
        /// caller must supply the value already in the integer form the control expects.
        /// </summary>
        public virtual int SetAiFrameColor(int aiAlmType, int color) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAiFrameColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetAiFrameColor(aiAlmType, color);
            return retVal;
        }
        
        /// <summary>
        /// Forwards the time string without parsing or trimming, so any format checking is up to
        /// the control; a null reference is passed through rather than rejected.
        /// </summary>
        public virtual int StartPlay(string time) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StartPlay(time);
            return retVal;
        }
        
        /// <summary>
        /// Takes no arguments and returns the control's int result. Because the guard throws when
        /// ocx is null, this cannot serve as a harmless no-op while the control is absent.
        /// </summary>
        public virtual int StopPlay() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopPlay();
            return retVal;
        }
        
        /// <summary>
        /// Forwards a parameterless call. The wrapper does not track what is playing, so calls to
        /// StartAllPlay and StopAllPlay are neither counted nor balanced here.
        /// </summary>
        public virtual int StartAllPlay() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartAllPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StartAllPlay();
            return retVal;
        }
        
        /// <summary>
        /// Returns the control's result directly; calling it without an earlier StartAllPlay is not
        /// prevented on this side.
        /// </summary>
        public virtual int StopAllPlay() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopAllPlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopAllPlay();
            return retVal;
        }
        
        /// <summary>
        /// Hands val to the control untouched; empty and null strings are not filtered out.
        /// </summary>
        public virtual int JpegOneView(string val) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("JpegOneView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.JpegOneView(val);
            return retVal;
        }
        
        /// <summary>
        /// Suspend, NextImage and PrevImage each forward a parameterless call and return the
        /// control's int. The wrapper does not enforce any order among them.
        /// </summary>
        public virtual int Suspend() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Suspend", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.Suspend();
            return retVal;
        }
        
        /// <summary>
        /// The wrapper keeps no position state of its own, so each call simply repeats the COM call
        /// and returns whatever the control reports.
        /// </summary>
        public virtual int NextImage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NextImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.NextImage();
            return retVal;
        }
        
        public virtual int PrevImage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrevImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.PrevImage();
            return retVal;
        }
        
        /// <summary>
        /// StartFile and StopFile forward parameterless calls; any pairing between them is left to
        /// the caller and the control.
        /// </summary>
        public virtual int StartFile() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StartFile();
            return retVal;
        }
        
        public virtual int StopFile() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopFile();
            return retVal;
        }
        
        /// <summary>
        /// Passes val unparsed, so checking its content belongs to the control.
        /// </summary>
        public virtual int Jump(string val) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Jump", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.Jump(val);
            return retVal;
        }
        
        public virtual int ClearBuffer() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearBuffer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.ClearBuffer();
            return retVal;
        }
        
        /// <summary>
        /// Save and Print take no arguments, so any destination or settings are chosen inside the
        /// control rather than passed from managed code.
        /// </summary>
        public virtual int Save() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Save", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.Save();
            return retVal;
        }
        
        public virtual int Print() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Print", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.Print();
            return retVal;
        }
        
        /// <summary>
        /// Forwards both ints by position and returns a single int. Reading several values
        /// therefore takes several calls, each one a COM round trip.
        /// </summary>
        public virtual int GetVMDArea(int lAreaNo, int lPoint) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVMDArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetVMDArea(lAreaNo, lPoint);
            return retVal;
        }
        
        /// <summary>
        /// Passes all six integers to the control exactly as given, in declaration order; nothing
        /// here reorders, clamps or normalises them.
        /// </summary>
        public virtual int SetVMDArea(int lAreaNo, int lULX, int lULY, int lDRX, int lDRY, int ptn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVMDArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetVMDArea(lAreaNo, lULX, lULY, lDRX, lDRY, ptn);
            return retVal;
        }
        
        /// <summary>
        /// Takes only the area number and returns the control's int result. This wrapper does not
        /// turn any returned value into an exception, so callers must check the result themselves.
        /// </summary>
        public virtual int DeleteVMDArea(int lAreaNo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteVMDArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.DeleteVMDArea(lAreaNo);
            return retVal;
        }
        
        /// <summary>
        /// lXScaleNum and lYScaleNum are forwarded by position; the wrapper stores neither value.
        /// </summary>
        public virtual int SetVMDScaleNum(int lXScaleNum, int lYScaleNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVMDScaleNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetVMDScaleNum(lXScaleNum, lYScaleNum);
            return retVal;
        }
        
        /// <summary>
        /// Forwards both identifiers by position and returns the control's int result unchanged.
        /// </summary>
        public virtual int GetAlarm(int lAlarmID, int lfileID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAlarm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetAlarm(lAlarmID, lfileID);
            return retVal;
        }
        
        /// <summary>
        /// Forwards mode as it is. Nothing here changes the managed control's own size or docking
        /// in response.
        /// </summary>
        public virtual int ViewFull(int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewFull", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.ViewFull(mode);
            return retVal;
        }
        
        /// <summary>
        /// Returns void, so the only failure signal is an exception: either
        /// InvalidActiveXStateException from the guard or one raised by the COM call.
        /// </summary>
        public virtual void ThinningOut() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ThinningOut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ThinningOut();
        }
        
        public virtual int ShowImage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.ShowImage();
            return retVal;
        }
        
        public virtual int ClearImage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.ClearImage();
            return retVal;
        }
        
        /// <summary>
        /// Forwards the four bounds in the order minX, minY, maxX, maxY. Nothing here compares the
        /// values, so minX 100 with maxX 50, for example, still reaches the control as given.
        /// </summary>
        public virtual int SetVMDScaleMAX(int minX, int minY, int maxX, int maxY) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVMDScaleMAX", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetVMDScaleMAX(minX, minY, maxX, maxY);
            return retVal;
        }
        
        /// <summary>
        /// buffer is an int passed by value, so the only thing that comes back to managed code is
        /// the int result.
        /// </summary>
        public virtual int GetImageDataPrint(int buffer) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetImageDataPrint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetImageDataPrint(buffer);
            return retVal;
        }
        
        /// <summary>
        /// Void call. Any drag operation it starts is handled by the control, and no result is
        /// returned to the caller.
        /// </summary>
        public virtual void OLEDrag() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OLEDrag", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OLEDrag();
        }
        
        /// <summary>
        /// Sends the two time strings and the mode to the control in that order. Because the method
        /// is void, callers cannot tell from a return value whether the range was accepted.
        /// </summary>
        public virtual void ABRepeat(string timeA, string timeB, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ABRepeat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ABRepeat(timeA, timeB, mode);
        }
        
        /// <summary>
        /// NextImageSync and PrevImageSync have the same shape as NextImage and PrevImage and
        /// differ only in which COM method is called.
        /// </summary>
        public virtual int NextImageSync() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NextImageSync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.NextImageSync();
            return retVal;
        }
        
        public virtual int PrevImageSync() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrevImageSync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.PrevImageSync();
            return retVal;
        }
        
        /// <summary>
        /// Forwards a parameterless call and returns the control's int result.
        /// </summary>
        public virtual int CloseFile() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.CloseFile();
            return retVal;
        }
        
        /// <summary>
        /// Forwards all four ints, including lReserved. The wrapper supplies no default for
        /// lReserved, so the caller must pass whatever the control requires.
        /// </summary>
        public virtual int SetVMDAreaPattern(int lAreaNo, int lPatternNo, int lOrder, int lReserved) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVMDAreaPattern", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetVMDAreaPattern(lAreaNo, lPatternNo, lOrder, lReserved);
            return retVal;
        }
        
        /// <summary>
        /// Passes both strings by position; the wrapper does not compare startVal with stopVal.
        /// </summary>
        public virtual int MPEG4OneView(string startVal, string stopVal) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MPEG4OneView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.MPEG4OneView(startVal, stopVal);
            return retVal;
        }
        
        /// <summary>
        /// StartLive2 and StopLive2 call COM methods separate from StartLive and StopLive. The
        /// wrapper links neither pair, so calling one pair does nothing to the other from this
        /// side.
        /// </summary>
        public virtual int StartLive2() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartLive2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StartLive2();
            return retVal;
        }
        
        public virtual int StopLive2() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopLive2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopLive2();
            return retVal;
        }
        
        /// <summary>
        /// Forwards nine ints in declaration order. Since every parameter has the same type,
        /// arguments passed in the wrong order are not caught at compile time.
        /// </summary>
        public virtual int SetMaskScale(int lULX, int lULY, int lXFCnt, int lYFCnt, int lXWdth, int lYWdth, int lHWdth, int lSWdth, int lMskPtn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMaskScale", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetMaskScale(lULX, lULY, lXFCnt, lYFCnt, lXWdth, lYWdth, lHWdth, lSWdth, lMskPtn);
            return retVal;
        }
        
        /// <summary>
        /// SetMaskArea, GetMaskArea and DeleteMaskArea each forward to the control. The wrapper
        /// stores no mask data, so GetMaskArea's result comes only from the control.
        /// </summary>
        public virtual int SetMaskArea(int lXFNum, int lYFNum, int lDspPtn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMaskArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetMaskArea(lXFNum, lYFNum, lDspPtn);
            return retVal;
        }
        
        public virtual int GetMaskArea(int lXFNum, int lYFNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMaskArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetMaskArea(lXFNum, lYFNum);
            return retVal;
        }
        
        public virtual int DeleteMaskArea() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteMaskArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.DeleteMaskArea();
            return retVal;
        }
        
        /// <summary>
        /// Forwards the menuItem text as it is. No managed copy is kept, so GetMenuItem has to ask
        /// the control again.
        /// </summary>
        public virtual int SetMenuItem(int menuID, string menuItem) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMenuItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetMenuItem(menuID, menuItem);
            return retVal;
        }
        
        public virtual string GetMenuItem(int menuID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMenuItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal =  this.ocx.GetMenuItem(menuID);
            return retVal;
        }
        
        /// <summary>
        /// Passes fileName to the control unchanged; the wrapper neither resolves relative paths
        /// nor checks that the directory exists.
        /// </summary>
        public virtual int SaveFile(string fileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SaveFile(fileName);
            return retVal;
        }
        
        /// <summary>
        /// StartSend and StopSend forward parameterless calls and return the control's int results.
        /// </summary>
        public virtual int StartSend() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartSend", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StartSend();
            return retVal;
        }
        
        public virtual int StopSend() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopSend", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopSend();
            return retVal;
        }
        
        /// <summary>
        /// StartLive and StopLive forward parameterless calls; the wrapper keeps no flag recording
        /// whether live display is running.
        /// </summary>
        public virtual int StartLive() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartLive", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StartLive();
            return retVal;
        }
        
        public virtual int StopLive() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopLive", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopLive();
            return retVal;
        }
        
        /// <summary>
        /// Forwards a parameterless call and returns the control's int result unchanged.
        /// </summary>
        public virtual int Pause() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pause", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.Pause();
            return retVal;
        }
        
        /// <summary>
        /// The ref parameters carry the caller's current values into the control and let it write
        /// new values back into the caller's variables, so all three must be initialised before the
        /// call. The int result is returned separately from those outputs.
        /// </summary>
        public virtual int GetUserAuth(ref string userName, ref string passWord, ref int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetUserAuth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetUserAuth(ref userName, ref passWord, ref mode);
            return retVal;
        }
        
        /// <summary>
        /// Forwards the credentials as plain strings; nothing here copies, checks or clears them.
        /// </summary>
        public virtual int SetUserAuth(string userName, string passWord, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetUserAuth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetUserAuth(userName, passWord, mode);
            return retVal;
        }
        
        /// <summary>
        /// Calls a COM method distinct from StopLive. Choosing between the two is up to the caller,
        /// and the wrapper gives neither one precedence.
        /// </summary>
        public virtual int StopLiveCompel() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopLiveCompel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.StopLiveCompel();
            return retVal;
        }
        
        /// <summary>
        /// Unlike the other wrappers, this one converts its result: the control returns a
        /// stdole.StdPicture, and AxHost.GetPictureFromIPicture turns it into a
        /// System.Drawing.Image. The COM call fills frameDate and timeMode as out parameters. If
        /// the guard throws, they are never assigned, which the compiler allows because the method
        /// then exits by exception.
        /// </summary>
        public virtual System.Drawing.Image GetImageData(out string frameDate, out int timeMode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetImageData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            stdole.StdPicture _Pnd192028 = this.ocx.GetImageData(out frameDate, out timeMode);
            // The picture is converted before returning, so callers receive a managed Image rather
            // than the COM picture object.
            return GetPictureFromIPicture(((object)(_Pnd192028)));
        }
        
        /// <summary>
        /// Forwards both ints by position and returns the control's int result.
        /// </summary>
        public virtual int SetAvmdFrameConfig(int lFrameType, int lID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAvmdFrameConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetAvmdFrameConfig(lFrameType, lID);
            return retVal;
        }
        
        /// <summary>
        /// Takes width and height together, while GetAvmdSensingAreaFrontSize takes one lDirect
        /// value and returns one int. The set and get calls therefore have different shapes.
        /// </summary>
        public virtual int SetAvmdSensingAreaFrontSize(int lWidth, int lHeight) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAvmdSensingAreaFrontSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetAvmdSensingAreaFrontSize(lWidth, lHeight);
            return retVal;
        }
        
        public virtual int GetAvmdSensingAreaFrontSize(int lDirect) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAvmdSensingAreaFrontSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetAvmdSensingAreaFrontSize(lDirect);
            return retVal;
        }
        
        /// <summary>
        /// strApexPoint is forwarded word for word. The wrapper neither builds nor parses it and
        /// does not check it against lApexNum.
        /// </summary>
        public virtual int SetAvmdSensingImageDraw(int lAreaNum, int lFigureNum, int lFigureType, int lApexNum, string strApexPoint) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAvmdSensingImageDraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetAvmdSensingImageDraw(lAreaNum, lFigureNum, lFigureType, lApexNum, strApexPoint);
            return retVal;
        }
        
        /// <summary>
        /// Forwards lFigureNum and returns the control's int result; no managed list of figures is
        /// updated.
        /// </summary>
        public virtual int DeleteAvmdSensingFigure(int lFigureNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteAvmdSensingFigure", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.DeleteAvmdSensingFigure(lFigureNum);
            return retVal;
        }
        
        /// <summary>
        /// The count comes directly from the control on each call, because nothing is cached here.
        /// </summary>
        public virtual int GetAvmdSensingFigureCount(int lArea) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAvmdSensingFigureCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.GetAvmdSensingFigureCount(lArea);
            return retVal;
        }
        
        /// <summary>
        /// Returns the control's string for the given area and figure numbers unchanged.
        /// </summary>
        public virtual string GetAvmdSensingDraw(int lAreaNum, int lFigureNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAvmdSensingDraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal =  this.ocx.GetAvmdSensingDraw(lAreaNum, lFigureNum);
            return retVal;
        }
        
        /// <summary>
        /// Forwards sixteen separate ints, lArea1 through lArea16, in order rather than as an
        /// array. Callers must pass all sixteen every time, since none is optional.
        /// </summary>
        public virtual int SetAvmdSensingValidArea(int lArea1, int lArea2, int lArea3, int lArea4, int lArea5, int lArea6, int lArea7, int lArea8, int lArea9, int lArea10, int lArea11, int lArea12, int lArea13, int lArea14, int lArea15, int lArea16) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAvmdSensingValidArea", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal =  this.ocx.SetAvmdSensingValidArea(lArea1, lArea2, lArea3, lArea4, lArea5, lArea6, lArea7, lArea8, lArea9, lArea10, lArea11, lArea12, lArea13, lArea14, lArea15, lArea16);
            return retVal;
        }
        
        /// <summary>
        /// Returns the control's string for lType unchanged.
        /// </summary>
        public virtual string GetAvmdSensingPaint(int lType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAvmdSensingPaint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal =  this.ocx.GetAvmdSensingPaint(lType);
            return retVal;
        }

        /// <summary>
        /// Builds the event multicaster around this instance and connects it to the control's
        /// _DWebMediaEvents connection point. ocx is passed as the event source, so this relies on
        /// AttachInterfaces having assigned it. Any exception is caught and discarded, which leaves
        /// the control without a connected event sink and reports no error.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxWebMediaEventMulticaster(this);
                // cookie is assigned only if the connection succeeds; if the constructor throws,
                // cookie keeps its earlier value.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(WEBMEDIALib._DWebMediaEvents));
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// Disconnects the connection made in CreateSink. Any exception is caught, including the
        /// NullReferenceException raised when cookie is null after a failed CreateSink, so teardown
        /// carries on regardless.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// Gets the control object through AxHost.GetOcx, casts it to _DWebMedia and stores it in
        /// ocx, which every wrapper above checks. If GetOcx or the cast throws, the exception is
        /// swallowed and ocx keeps its previous value. When that value is null, the failure only
        /// shows up later, as InvalidActiveXStateException from the first wrapper call.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((WEBMEDIALib._DWebMedia)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        /// <summary>
        /// Internal dispatch points for control events. Each one checks its handler field and, if
        /// it is set, invokes it with the given sender and arguments; an event with no subscriber
        /// is dropped without error. This one uses oleDragDropHandler.
        /// </summary>
        internal void RaiseOnOLEDragDrop(object sender, _DWebMediaEvents_OLEDragDropEvent e) {
            if ((this.oleDragDropHandler != null)) {
                this.oleDragDropHandler(sender, e);
            }
        }
        
        internal void RaiseOnOLEDragOver(object sender, _DWebMediaEvents_OLEDragOverEvent e) {
            if ((this.oleDragOverHandler != null)) {
                this.oleDragOverHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the error event, with its int errCode, to errHandler when one is attached.
        /// </summary>
        internal void RaiseOnErr(object sender, _DWebMediaEvents_ErrEvent e) {
            if ((this.errHandler != null)) {
                this.errHandler(sender, e);
            }
        }
        
        internal void RaiseOnOLEStartDrag(object sender, _DWebMediaEvents_OLEStartDragEvent e) {
            if ((this.oleStartDragHandler != null)) {
                this.oleStartDragHandler(sender, e);
            }
        }
        
        /// <summary>
        /// The four mouse dispatchers for move, down, up and double-click each use their own
        /// handler field, so subscribing to one does not receive the others.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DWebMediaEvents_MouseMoveEvent e) {
            if ((this.mouseMoveHandler != null)) {
                this.mouseMoveHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseDownEvent(object sender, _DWebMediaEvents_MouseDownEvent e) {
            if ((this.mouseDownHandler != null)) {
                this.mouseDownHandler(sender, e);
            }
        }
        
        internal void RaiseOnMouseUpEvent(object sender, _DWebMediaEvents_MouseUpEvent e) {
            if ((this.mouseUpHandler != null)) {
                this.mouseUpHandler(sender, e);
            }
        }
        
        internal void RaiseOnDblClick(object sender, _DWebMediaEvents_DblClickEvent e) {
            if ((this.dblClickHandler != null)) {
                this.dblClickHandler(sender, e);
            }
        }
        
        /// <summary>
        /// ImageReady carries plain EventArgs and goes through eventHandler1. The numbered fields
        /// map as follows: FileTop to eventHandler2, FileEnd to eventHandler3, RecordStart to
        /// eventHandler4, RecordEnd to eventHandler5 and RecordFinish to eventHandler6. Changing an
        /// event here means keeping its matching field.
        /// </summary>
        internal void RaiseOnImageReady(object sender, System.EventArgs e) {
            if ((this.eventHandler1 != null)) {
                this.eventHandler1(sender, e);
            }
        }
        
        internal void RaiseOnFileTop(object sender, System.EventArgs e) {
            if ((this.eventHandler2 != null)) {
                this.eventHandler2(sender, e);
            }
        }
        
        internal void RaiseOnFileEnd(object sender, System.EventArgs e) {
            if ((this.eventHandler3 != null)) {
                this.eventHandler3(sender, e);
            }
        }
        
        internal void RaiseOnRecordStart(object sender, System.EventArgs e) {
            if ((this.eventHandler4 != null)) {
                this.eventHandler4(sender, e);
            }
        }
        
        internal void RaiseOnRecordEnd(object sender, System.EventArgs e) {
            if ((this.eventHandler5 != null)) {
                this.eventHandler5(sender, e);
            }
        }
        
        /// <summary>
        /// Delivers the selected menuID to menuSelectHandler without translating it.
        /// </summary>
        internal void RaiseOnMenuSelect(object sender, _DWebMediaEvents_MenuSelectEvent e) {
            if ((this.menuSelectHandler != null)) {
                this.menuSelectHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Wheel events carry delta in addition to button, shift and coordinates.
        /// </summary>
        internal void RaiseOnMouseWheelEvent(object sender, _DWebMediaEvents_MouseWheelEventEvent e) {
            if ((this.mouseWheelEventHandler != null)) {
                this.mouseWheelEventHandler(sender, e);
            }
        }
        
        internal void RaiseOnRecordFinish(object sender, System.EventArgs e) {
            if ((this.eventHandler6 != null)) {
                this.eventHandler6(sender, e);
            }
        }
        
        internal void RaiseOnClickEvent(object sender, _DWebMediaEvents_ClickEvent e) {
            if ((this.clickHandler != null)) {
                this.clickHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Audio errors use audioErrHandler, separate from errHandler, so a subscriber to Err does
        /// not receive them.
        /// </summary>
        internal void RaiseOnAudioErr(object sender, _DWebMediaEvents_AudioErrEvent e) {
            if ((this.audioErrHandler != null)) {
                this.audioErrHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Delivers pData and addInfo as ints to onImageHandler without any conversion.
        /// </summary>
        internal void RaiseOnOnImage(object sender, _DWebMediaEvents_OnImageEvent e) {
            if ((this.onImageHandler != null)) {
                this.onImageHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Delivers a uint eventID and a message string to actXEventHandler.
        /// </summary>
        internal void RaiseOnActXEvent(object sender, _DWebMediaEvents_ActXEventEvent e) {
            if ((this.actXEventHandler != null)) {
                this.actXEventHandler(sender, e);
            }
        }
    }

    /// <summary>
    /// Holds the argument for the OLEDragDrop event: a public, writable pdwEffect set by the
    /// constructor.
    /// </summary>
    public class _DWebMediaEvents_OLEDragDropEvent {
        public uint pdwEffect;
        public _DWebMediaEvents_OLEDragDropEvent(uint pdwEffect) {
            this.pdwEffect = pdwEffect;
        }
    }

    public class _DWebMediaEvents_OLEDragOverEvent {
        public uint pdwEffect;
        public _DWebMediaEvents_OLEDragOverEvent(uint pdwEffect) {
            this.pdwEffect = pdwEffect;
        }
    }

    /// <summary>
    /// Holds the int errCode for the Err event as a public field.
    /// </summary>
    public class _DWebMediaEvents_ErrEvent {
        public int errCode;
        public _DWebMediaEvents_ErrEvent(int errCode) {
            this.errCode = errCode;
        }
    }

    public class _DWebMediaEvents_OLEStartDragEvent {
        public uint pdwEffect;
        public _DWebMediaEvents_OLEStartDragEvent(uint pdwEffect) {
            this.pdwEffect = pdwEffect;
        }
    }

    /// <summary>
    /// In each mouse argument holder, button and shift are shorts and x and y are ints, all public
    /// fields set by the constructor and writable afterwards. MouseDown, MouseUp, DblClick and
    /// Click use exactly the same layout.
    /// </summary>
    public class _DWebMediaEvents_MouseMoveEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DWebMediaEvents_MouseMoveEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DWebMediaEvents_MouseDownEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DWebMediaEvents_MouseDownEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DWebMediaEvents_MouseUpEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DWebMediaEvents_MouseUpEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DWebMediaEvents_DblClickEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DWebMediaEvents_DblClickEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Holds the int menuID for the MenuSelect event.
    /// </summary>
    public class _DWebMediaEvents_MenuSelectEvent {
        public int menuID;
        public _DWebMediaEvents_MenuSelectEvent(int menuID) {
            this.menuID = menuID;
        }
    }

    /// <summary>
    /// Has the same layout as the other mouse holders plus a short delta, which the constructor
    /// takes as its last argument.
    /// </summary>
    public class _DWebMediaEvents_MouseWheelEventEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        public short delta;
        public _DWebMediaEvents_MouseWheelEventEvent(short button, short shift, int x, int y, short delta) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.delta = delta;
        }
    }

    public class _DWebMediaEvents_ClickEvent {
        public short button;
        public short shift;
        public int x;
        public int y;
        public _DWebMediaEvents_ClickEvent(short button, short shift, int x, int y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DWebMediaEvents_AudioErrEvent {
        public int errCode;
        public _DWebMediaEvents_AudioErrEvent(int errCode) {
            this.errCode = errCode;
        }
    }

    /// <summary>
    /// Holds pData and addInfo as plain ints; no interpretation of either value happens in this
    /// class.
    /// </summary>
    public class _DWebMediaEvents_OnImageEvent {
        public int pData;
        public int addInfo;
        public _DWebMediaEvents_OnImageEvent(int pData, int addInfo) {
            this.pData = pData;
            this.addInfo = addInfo;
        }
    }

    /// <summary>
    /// Pairs an unsigned eventID with a message string, both public and set in the constructor.
    /// </summary>
    public class _DWebMediaEvents_ActXEventEvent {
        public uint eventID;
        public string message;
        public _DWebMediaEvents_ActXEventEvent(uint eventID, string message) {
            this.eventID = eventID;
            this.message = message;
        }
    }
}
