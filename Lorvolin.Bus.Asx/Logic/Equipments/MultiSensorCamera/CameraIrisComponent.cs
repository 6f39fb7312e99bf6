/*
 * Moves the iris of a multi-sensor camera through HTTP CGI commands sent by ControlCgiSender. Open
 * and Close first stop any running repeat, store a direction argument and a CGI name, send once in
 * TimerStart and arm a one-shot 1000 ms timer. Its handler IrisClock resends the same command and
 * re-arms, so movement continues until End or another Open, Close or Reset calls StopTimer. Reset
 * sends one command without a timer. After each send, _error keeps the last result, and
 * Certificate_Error is called only when a nonzero result follows a zero one.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using System.Timers;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.MultiSensorCamera
{

    /// <summary>
    /// カメラ対応のレンズのiris機能クラス
    /// </summary>
    public class CameraIrisComponent : ICameraIris, ICommand
    {
        #region Member
        /// <summary>
        /// CGI名
        /// </summary>
        private string _cgiName;

        /// <summary>
        /// CGIDetail
        /// </summary>
        private string[] _args;

        /// <summary>
        /// タイマー
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// 機器コンポーネント
        /// </summary>
        private MultiSensorCameraComponent _equipment;

        /// <summary>
        /// インターバル
        /// </summary>
        private int _interval = 1000;

        /// <summary>
        /// 証明書エラー
        /// </summary>
        private int _error;

        /// <summary>
        /// チャンネル番号
        /// </summary>
        private int _chNo;
        #endregion

        #region Public
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipment">機器コンポーネント</param>
        public CameraIrisComponent(IEquipment equipment)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.CameraIrisComponent()");
            // The cast throws InvalidCastException for any other IEquipment; every later send
            // reads host, port, credentials, proxy and SSL settings from this object.
            this._equipment = (MultiSensorCameraComponent)equipment;
        }

        /// <summary>
        ///  IRIS CLOSE 動作
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void Close(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.Close() ip=" + this._equipment.HostName);

            // 対象外プロダクトの場合は処理をしない
            if (!CapabilityInfoCommon.CheckIrisFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                // Unsupported models return here, so nothing is sent and no field changes.
                return;
            }

            //カウントアップ停止
            this.StopTimer();

            //パラメータ代入
            this._args = new string[] { "down" };

            // The channel is added only in four-stream mode: if chNo maps to ChNumber 2, the
            // argument becomes "down&ch=2"; otherwise chNo is used only for error reports.
            if (this._equipment.FourStreamMode == 1)
            {
                // The indexer throws KeyNotFoundException when chNo has no entry.
                MultiSensorCameraChInfo chInfo = this._equipment.EncoderChDictionary[chNo];
                this._args[0] += "&ch=" + chInfo.ChNumber;
            }

            //CGI名
            this._cgiName = "Iris_Close_Cgi_Multisensor";
            //タイマーを生成し、タイマーを走らせる。
            this.TimerStart(chNo);
        }

        /// <summary>
        ///  IRIS OPEN 動作
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void Open(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.Open() ip=" + this._equipment.HostName);

            // 対象外プロダクトの場合は処理をしない
            if (!CapabilityInfoCommon.CheckIrisFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                return;
            }

            //カウントアップ停止
            this.StopTimer();

            //パラメータ代入
            this._args = new string[] { "up" };

            if (this._equipment.FourStreamMode == 1)
            {
                MultiSensorCameraChInfo chInfo = this._equipment.EncoderChDictionary[chNo];
                // Same suffix as in Close, e.g. "up&ch=2"; TimerStart and every tick then send
                // this exact argument.
                this._args[0] += "&ch=" + chInfo.ChNumber;
            }

            //cgi名
            this._cgiName = "Iris_Open_Cgi_Multisensor";
            //タイマーを生成し、1秒間隔でタイマーを走らせる。
            this.TimerStart(chNo);
        }

        /// <summary>
        /// IRIS RESET 動作
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void Reset(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.Reset() ip=" + this._equipment.HostName);

            // 対象外プロダクトの場合は処理をしない
            if (!CapabilityInfoCommon.CheckIrisFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                return;
            }

            //カウントアップ停止
            this.StopTimer();

            //パラメータ代入
            this._args = new string[] { "1" };

            if (this._equipment.FourStreamMode == 1)
            {
                MultiSensorCameraChInfo chInfo = this._equipment.EncoderChDictionary[chNo];
                this._args[0] += "&ch=" + chInfo.ChNumber;
            }

            // Reset sends "1" once and starts no timer; the StopTimer call above also ends any
            // open or close repeat.
            int result = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName,
                                this._equipment.HttpPort,
                                this._equipment.UserName,
                                this._equipment.Password,
                                this._equipment.ProxySetting,
                                this._equipment.ProxyName,
                                this._equipment.ProxyPort,
                                this._equipment.HealthCheckResult,
                                "Iris_Reset_Cgi_Multisensor", null,
                                this._args,
                                this._equipment.SslFlag,
                                this._equipment.Authentication,
                                ref result);

            // StopTimer clears _error only when a timer existed, so for back-to-back Resets with
            // results 5, 5, 0, 5, Certificate_Error is called on the first and the last.
            if (result != 0 && this._error == 0)
            {
                this._equipment.Certificate_Error(result, chNo);
            }
            this._error = result;
        }

        /// <summary>
        /// IRIS OPEN/CLOSE停止動作
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void End(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.End() ip=" + this._equipment.HostName);

            // 対象外プロダクトの場合は処理をしない
            if (!CapabilityInfoCommon.CheckIrisFunction(this._equipment.DispCatalogName, this._equipment.Version))
            {
                return;
            }

            // With no repeat running, End returns without touching _error or _chNo.
            if (_timer == null)
                return;

            this.StopTimer();
        }
        #endregion
        #region Private
        /// <summary>
        /// タイマー確保 １秒間隔
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        private void TimerStart(int chNo)
        {
            APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.TimerStart() cgi=" + this._cgiName);
            int result = 0;
            // The first command goes out at once and outside the lock, so the iris moves
            // immediately and the timer adds one repeat per interval after that.
            ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName,
                                this._equipment.HttpPort,
                                this._equipment.UserName,
                                this._equipment.Password,
                                this._equipment.ProxySetting,
                                this._equipment.ProxyName,
                                this._equipment.ProxyPort,
                                this._equipment.HealthCheckResult,
                                this._cgiName, null,
                                this._args,
                                this._equipment.SslFlag,
                                this._equipment.Authentication,
                                ref result);

            if (result != 0 && this._error == 0)
            {
                this._equipment.Certificate_Error(result, chNo);
            }
            // Recorded before the timer is created, so the first tick compares against this send's
            // result.
            this._error = result;


            // The same lock guards IrisClock and StopTimer, so a tick never runs against a timer
            // that is being replaced or disposed.
            lock (this)
            {
                // Each instance owns its own timer. The callers
                // run StopTimer before this point, so the old timer is already disposed.
                _timer = new System.Timers.Timer();

                _timer.Elapsed += new ElapsedEventHandler(IrisClock);

                _timer.Interval = this._interval;

                // One-shot firing: IrisClock re-enables the timer only after its send returns, so
                // sends never overlap and the gap between them is 1000 ms plus the send time.
                _timer.AutoReset = false;

                _timer.Enabled = true;

                // Kept for IrisClock, which has no chNo parameter but passes this value to
                // Certificate_Error.
                this._chNo = chNo;
            }
        }

        /// <summary>
        /// タイマー イベントハンドラ
        /// </summary>
        /// <param name="sender">発生元オブジェクト</param>
        /// <param name="e">イベントソース</param>
        private void IrisClock(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this)
            {
                // A tick already queued when StopTimer ran finds null here and sends nothing.
                if (_timer == null)
                    return;

                APLog.Print("MultiSensorCamera", APLog.LogLevel.Info, "CameraIrisComponent.IrisClock() cgi=" + this._cgiName);

                int result = 0;
                // The send runs inside the lock, so a StopTimer call from Open, Close, Reset or
                // End waits until an in-flight repeat finishes.
                ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName,
                                this._equipment.HttpPort,
                                this._equipment.UserName,
                                this._equipment.Password,
                                 this._equipment.ProxySetting,
                                this._equipment.ProxyName,
                                this._equipment.ProxyPort,
                                this._equipment.HealthCheckResult,
                                this._cgiName, null,
                                this._args,
                                this._equipment.SslFlag,
                                this._equipment.Authentication,
                                ref result);

                if (result != 0 && this._error == 0)
                {
                    this._equipment.Certificate_Error(result, this._chNo);
                }
                this._error = result;
                // Re-arms for the next interval; the repeat continues until StopTimer disposes the
                // timer.
                _timer.Enabled = true;
            }
        }

        /// <summary>
        /// タイマー停止
        /// </summary>
        private void StopTimer()
        {
            lock (this)
            {
                if (_timer != null)
                {
                    // Dispose stops further Elapsed events, and the null marks the repeat as
                    // stopped for IrisClock and End.
                    _timer.Dispose();
                    _timer = null;
                    // Clearing _error means the first failure of the next command is reported
                    // again.
                    _error = 0;
                    this._chNo = 0;
                }
            }
        }
        #endregion

    }

}
