/*
 * Drives zoom on a radar-attached camera by posting control CGIs through ControlCgiSender. Wide
 * and Tele pick a CGI name and arguments, then TimerStart posts once and arms a one-shot 1000 ms
 * timer whose handler reposts the same request and re-arms itself, so the zoom keeps being pushed
 * until End or another command calls StopTimer. Reset posts a single request without a timer. When
 * the model lacks zoom capability, each command goes to SwivelControlManager instead, and only if
 * the SwivelControl option is licensed and Zentelix is enabled. The last post's error code is kept
 * so that Certificate_Error is reported only on a change from success to failure.
 */
using System;
using System.Linq;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.PtCom;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Radar
{
    /// <summary>RADAR用ZOOM制御を行うクラス</summary>
    public class CameraZoomComponent : ICameraZoom, ICommand
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="equipment">接続カメラ情報</param>
        public CameraZoomComponent(IEquipment equipment)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.CameraZoomComponent()");
            // The cast requires a RadarComponent; any other IEquipment makes construction throw
            // InvalidCastException.
            this._equipment = (RadarComponent)equipment;
        }

        /// <summary>Wideで起動し、ストップで停止させます</summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void Wide(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.Wide() ip=" + this._equipment.HostName);
            // Without zoom capability, the request goes to the swivel mount only when the
            // SwivelControl option is licensed and Zentelix is enabled; otherwise nothing is sent.
            // No timer is started on this path.
            if (!CapabilityInfoCommon.CheckZoomFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SwivelControl) && this._equipment.Zentelix == ZentelixType.Enable)
                {
                    SwivelControlManager.Instance.ZoomWide(this._equipment.ConvertedHostName);
                }
                return;
            }
            // Stopping any running timer first leaves a single repeating request, so switching
            // from Tele to Wide replaces the earlier one rather than running alongside it.
            this.StopTimer();
            // RS485-capable models take a fixed on flag as the second argument; others take the
            // encoder channel number looked up for chNo, so chNo must be a key of
            // EncoderChDictionary.
            if (CapabilityInfoCommon.CheckRS485Function(this._equipment.DispCatalogName, this._equipment.Version))
            {
                this._args = new string[]
                {
                        "down",
                        "on"
                };
                this._cgiName = "Zoom_Wide_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                this._args = new string[2];
                this._args[0] = "down";
                RadarChInfo radarChInfo = this._equipment.EncoderChDictionary[chNo];
                this._args[1] = radarChInfo.ChNumber.ToString();
                this._cgiName = "Zoom_Wide_Cgi_CapabilityCamera";
            }
            // Posts immediately, then keeps reposting roughly every second until End or StopTimer.
            this.TimerStart(chNo);
        }

        /// <summary>Teleで起動し、ストップで停止させます</summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void Tele(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.Tele() ip=" + this._equipment.HostName);
            if (!CapabilityInfoCommon.CheckZoomFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SwivelControl) && this._equipment.Zentelix == ZentelixType.Enable)
                {
                    SwivelControlManager.Instance.ZoomTele(this._equipment.ConvertedHostName);
                }
                return;
            }
            // Same sequence as Wide, with up instead of down as the direction argument.
            this.StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(this._equipment.DispCatalogName, this._equipment.Version))
            {
                this._args = new string[]
                {
                        "up",
                        "on"
                };
                this._cgiName = "Zoom_Tele_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                this._args = new string[2];
                this._args[0] = "up";
                RadarChInfo radarChInfo = this._equipment.EncoderChDictionary[chNo];
                this._args[1] = radarChInfo.ChNumber.ToString();
                this._cgiName = "Zoom_Tele_Cgi_CapabilityCamera";
            }
            this.TimerStart(chNo);
        }

        /// <summary>Zoom Resetを行います</summary>
        /// <param name="chNo">チャンネル番号</param>
        public void Reset(int chNo, int fourPtzNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.Reset() ip=" + this._equipment.HostName);
            if (!CapabilityInfoCommon.CheckZoomFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SwivelControl) && this._equipment.Zentelix == ZentelixType.Enable)
                {
                    SwivelControlManager.Instance.ZoomReset(this._equipment.ConvertedHostName);
                }
                return;
            }
            // A model with zoom but without zoom reset does nothing here, not even the swivel
            // fallback.
            if (!CapabilityInfoCommon.CheckZoomResetFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                return;
            }
            // Stopping the timer ends a running Wide or Tele so it cannot keep driving the lens
            // after the reset; it also clears _error when a timer was running.
            this.StopTimer();
            if (CapabilityInfoCommon.CheckRS485Function(this._equipment.DispCatalogName, this._equipment.Version))
            {
                this._args = new string[]
                {
                        "1",
                        "on"
                };
                this._cgiName = "Zoom_Reset_Cgi_CapabilityCamera_RS485";
            }
            else
            {
                this._args = new string[2];
                this._args[0] = "1";
                RadarChInfo radarChInfo = this._equipment.EncoderChDictionary[chNo];
                this._args[1] = radarChInfo.ChNumber.ToString();
                this._cgiName = "Zoom_Reset_Cgi_CapabilityCamera";
            }
            int error = 0;
            // Reset is sent once and synchronously; no timer follows.
            ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, this._cgiName, null, this._args, this._equipment.SslFlag, this._equipment.Authentication, ref error);
            // Only a change from a successful last post to a failing one is reported, so repeated
            // failures do not report again until a post succeeds or StopTimer clears _error.
            if (error != 0 && this._error == 0)
            {
                this._equipment.Certificate_Error(error, chNo);
            }
            this._error = error;
        }

        /// <summary>Wide,Teleを停止します</summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void End(int chNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.End() ip=" + this._equipment.HostName);
            if (!CapabilityInfoCommon.CheckZoomFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.SwivelControl) && this._equipment.Zentelix == ZentelixType.Enable)
                {
                    SwivelControlManager.Instance.Stop(this._equipment.ConvertedHostName);
                }
                return;
            }
            // With zoom capability, End only disposes the timer; no stop request is posted here,
            // so the repeated posting simply ceases.
            if (CameraZoomComponent._timer == null)
            {
                return;
            }
            this.StopTimer();
        }

        /// <summary>タイマーを開始</summary>
        /// <param name="chNo">チャンネル番号</param>
        private void TimerStart(int chNo)
        {
            APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.TimerStart() cgi=" + this._cgiName);
            int error = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, this._cgiName, null, this._args, this._equipment.SslFlag, this._equipment.Authentication, ref error);
            if (error != 0 && this._error == 0)
            {
                this._equipment.Certificate_Error(error, chNo);
            }
            this._error = error;
            // The lock pairs with ZoomClock and StopTimer, which read and null _timer under the
            // same lock.
            lock (this)
            {
                // _timer is static, so this replaces the one timer slot shared by every
                // CameraZoomComponent instance, and a StopTimer on any instance disposes it.
                CameraZoomComponent._timer = new System.Timers.Timer();
                CameraZoomComponent._timer.Elapsed += this.ZoomClock;
                CameraZoomComponent._timer.Interval = (double)this._interval;
                // AutoReset false makes each tick fire once; ZoomClock re-enables the timer after
                // its post, so the next tick is counted from the end of that post and posts never
                // overlap. With _interval 1000 and a post taking 200 ms, posts start about 1200 ms
                // apart.
                CameraZoomComponent._timer.AutoReset = false;
                CameraZoomComponent._timer.Enabled = true;
                // _chNo is remembered so that ZoomClock can pass the channel to Certificate_Error.
                this._chNo = chNo;
            }
        }

        /// <summary>Zoom Tele/Wide実行時のイベン</summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントの内容</param>
        private void ZoomClock(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this)
            {
                // StopTimer may already have disposed and nulled the timer by the time this tick
                // runs; the null check keeps a stale tick from posting or re-arming.
                if (CameraZoomComponent._timer != null)
                {
                    APLog.Print("Radar", APLog.LogLevel.Debug, "CameraZoomComponent.ZoomClock() cgi=" + this._cgiName);
                    int num = 0;
                    // A failure here is reported against the channel stored by TimerStart, and
                    // _error is updated for the next tick's comparison.
                    ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, this._cgiName, null, this._args, this._equipment.SslFlag, this._equipment.Authentication, ref num);
                    if (num != 0 && this._error == 0)
                    {
                        this._equipment.Certificate_Error(num, this._chNo);
                    }
                    this._error = num;
                    CameraZoomComponent._timer.Enabled = true;
                }
            }
        }

        /// <summary>タイマーを停止</summary>
        private void StopTimer()
        {
            lock (this)
            {
                if (CameraZoomComponent._timer != null)
                {
                    CameraZoomComponent._timer.Dispose();
                    CameraZoomComponent._timer = null;
                    // Resetting _error and _chNo here lets the next Wide or Tele session report
                    // its first failure again.
                    this._error = 0;
                    this._chNo = 0;
                }
            }
        }

        /// <summary>CGI名</summary>
        private string _cgiName;

        /// <summary>引数</summary>
        private string[] _args;

        /// <summary>Timer</summary>
        private static System.Timers.Timer _timer;

        /// <summary>Timer時間</summary>
        private int _interval = 1000;

        /// <summary>機種情報</summary>
        private RadarComponent _equipment;

        /// <summary>エラー</summary>
        private int _error;

        /// <summary>Ch番号</summary>
        private int _chNo;
    }
}
