/*
 * Drives zoom on a briveBex device's channels by posting CGI commands. Wide and Tele post their
 * CGI once, then a one-shot timer reposts the same CGI name and arguments each interval until End,
 * a later zoom command or Reset disposes it through StopTimer; Reset posts once and starts no
 * timer. Each public command first hands off to the camera's own CameraZoom command when the
 * channel's camera has GetTarget equal to 2. Wide, Tele and Reset do nothing in four-split stream
 * mode. The timer is static, so one repeating zoom is shared by all instances, and _error makes
 * Certificate_Error fire only when results turn from success to failure.
 */
using System.Timers;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
    /// briveBexカメラズームコンポーネントクラスです。
	/// </summary>
	public class CameraZoomComponent: ICameraZoom, FW.Common.ICommand
	{
        #region メンバ変数
        /// <summary>
        /// Arguments for the CGI post, rebuilt by each Wide, Tele and Reset; the single element is
        /// the channel number, optionally followed by an AREA parameter.
        /// </summary>
        private string[] _args;
        private const string COMMAND_NAME = "CameraZoom";
        /// <summary>
        /// Static, so it is shared by all instances of this class; null means no zoom is repeating.
        /// TimerStart creates it and StopTimer disposes it and sets it back to null.
        /// </summary>
        private static Timer _timer;

        private briveBexComponent _equipment;

        /// <summary>
        /// Result code of the last post; Certificate_Error is raised only when a nonzero code
        /// follows a zero one, so a run of repeated failures is reported once.
        /// </summary>
        private int _error;
        /// <summary>
        /// Timer interval in milliseconds, so a held zoom is reposted about once a second.
        /// </summary>
        private int _interval = 1000;
        /// <summary>
        /// CGI name posted by TimerStart and ZoomClock; Wide and Tele set it before starting the
        /// timer.
        /// </summary>
        private string _cgiName = "Zoom_End_Cgi";
        /// <summary>
        /// Cameras belonging to this equipment, filled by the constructor and searched by
        /// CheckDirectCamera and CheckFourStreamMode.
        /// </summary>
        private System.Collections.ObjectModel.Collection<CameraModel> _cameraModels = new System.Collections.ObjectModel.Collection<CameraModel>();
		#endregion

		/// <summary>
        /// CameraZoomコンポーネントのコンストラクタです。
		/// </summary>
		public CameraZoomComponent(IEquipment equipment)
		{
            APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.CameraZoomComponent()");
            // Throws InvalidCastException if equipment is not a briveBexComponent; the camera list
            // is then loaded using the equipment's id.
            _equipment = (briveBexComponent)equipment;

            //カメラリストを取得
            ASDBRemoteObjectWrapper.GetCameraList(((IndependEquipment)_equipment).EquipmentId, ref _cameraModels);
        }

		#region ICameraZoomメンバ
        /// <summary>
        /// カメラズームワイドコマンドを実行します。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="fourPtzNo">4分割PTZターゲットNo</param>
        public virtual void Wide(int chNo, int fourPtzNo)
        {
            APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.Wide()");
            ICommand command;

            // When the channel's camera is directly connected, the zoom goes to that camera's own
            // command; the method returns even when no command was found, so nothing is posted to
            // this device.
            if (CheckDirectCamera(chNo, out command))
            {
                //直接接続カメラの場合
                if (command != null)
                {
                    ((ICameraZoom)command).Wide(chNo, fourPtzNo);
                }
                return;
            }
            if (CheckFourStreamMode(chNo))
            {
                //4分割モードの場合はコマンド終了
                return;
            }

            // Discards any repeating zoom so only the timer created below keeps posting; when a
            // timer existed this also resets _error to 0.
            StopTimer();

            _args = new string[1];
            _args[0] = chNo.ToString(System.Globalization.CultureInfo.CurrentCulture);
            // AREA is appended only for target numbers 1 to 4: chNo 3 with fourPtzNo 2 gives
            // "3&AREA=2", while fourPtzNo 0 gives just "3".
            if (1 <= fourPtzNo && fourPtzNo <= 4)
            {
                _args[0] += ("&AREA=" + fourPtzNo.ToString());
            }

            _cgiName = "Zoom_Wide_Cgi";
            // Posts once now, then keeps reposting every interval until End or another command
            // stops it.
            TimerStart();
        }

        /// <summary>
        /// カメラズームテレコマンドを実行します。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="fourPtzNo">4分割PTZターゲットNo</param>
        public virtual void Tele(int chNo, int fourPtzNo)
        {
            APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.Tele()");
            ICommand command;

            if (CheckDirectCamera(chNo, out command))
            {
                //直接接続カメラの場合
                if (command != null)
                {
                    ((ICameraZoom)command).Tele(chNo, fourPtzNo);
                }
                return;
            }
            if (CheckFourStreamMode(chNo))
            {
                //4分割モードの場合はコマンド終了
                return;
            }

            StopTimer();

            _args = new string[1];
            _args[0] = chNo.ToString(System.Globalization.CultureInfo.CurrentCulture);
            if (1 <= fourPtzNo && fourPtzNo <= 4)
            {
                _args[0] += ("&AREA=" + fourPtzNo.ToString());
            }

            // Same flow as Wide, differing only in this CGI name.
            _cgiName = "Zoom_Tele_Cgi";
            TimerStart();
        }

        /// <summary>
        /// カメラズームエンド（停止）コマンドを実行します。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void End(int chNo)
        {
            APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.End()");
            ICommand command;

            if (CheckDirectCamera(chNo, out command))
            {
                //直接接続カメラの場合
                if (command != null)
                {
                    ((ICameraZoom)command).End(chNo);
                }
                return;
            }
            // End does not check four-split mode; with no repeating zoom there is nothing to stop.
            if (_timer == null)
            {
                return;
            }

            //ズームの停止
            StopTimer();
        }

        /// <summary>
        /// カメラズームリセットコマンドを実行します。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="fourPtzNo">4分割PTZターゲットNo</param>
        public virtual void Reset(int chNo, int fourPtzNo)
        {
            APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.Reset()");
            ICommand command;

            if (CheckDirectCamera(chNo, out command))
            {
                //直接接続カメラの場合
                if (command != null)
                {
                    ((ICameraZoom)command).Reset(chNo, fourPtzNo);
                }
                return;
            }
            if (CheckFourStreamMode(chNo))
            {
                //4分割モードの場合はコマンド終了
                return;
            }

            // Stops any repeating zoom first, then posts Zoom_Reset_Cgi once with no timer.
            StopTimer();

            _args = new string[1];
            _args[0] = chNo.ToString(System.Globalization.CultureInfo.CurrentCulture);
            if (1 <= fourPtzNo && fourPtzNo <= 4)
            {
                _args[0] += ("&AREA=" + fourPtzNo.ToString());
            }

            int retCode = 0;
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, "Zoom_Reset_Cgi", _equipment.Uid, _args, _equipment.SslFlag, _equipment.Authentication, ref retCode);
            if (retCode != 0 && _error == 0)
            {
                //アプリケーションメッセージ出力
                _equipment.Certificate_Error(retCode);
            }

            _error = retCode;
        }
		#endregion

        #region プライベートメソッド
        /// <summary>
        /// ズーム機能管理タイマスタートメソッドです。
        /// </summary>
        private void TimerStart()
        {
            APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.TimerStart() cgi=" + _cgiName);

            int retCode = 0;
            // The first post runs synchronously before the timer exists, so the caller waits for
            // it.
            ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, _cgiName, _equipment.Uid, _args, _equipment.SslFlag, _equipment.Authentication, ref retCode);
            if (retCode != 0 && _error == 0)
            {
                //アプリケーションメッセージ出力
                _equipment.Certificate_Error(retCode);
            }

            _error = retCode;

            // AutoReset false makes the timer fire once; ZoomClock re-enables it after its own
            // post, so the next tick is counted from the end of that post and ticks of one timer
            // never overlap.
            _timer = new Timer();
            _timer.Elapsed += ZoomClock;
            _timer.Interval = _interval;
            // 自動でタイマを再スタートしないように指定する
            _timer.AutoReset = false;
            // タイマをスタート
            _timer.Enabled = true;
        }

        /// <summary>
        /// ズームクロックメソッドです。
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ZoomClock(object sender, ElapsedEventArgs e)
        {
            lock (this)
            {
                // StopTimer clears _timer under the same lock, so a tick that runs after that
                // posts nothing and re-enables nothing.
                if (_timer != null)
                {
                    APLog.Print("briveBex", APLog.LogLevel.Debug, "CameraZoomComponent.ZoomClock() cgi=" + _cgiName);
                    int retCode = 0;
                    ControlCgiSender.Instance.PostEquipmentCgi(_equipment.HostName, _equipment.HttpPort, _equipment.UserName, _equipment.Password, _equipment.ProxySetting, _equipment.ProxyName, _equipment.ProxyPort, _equipment.HealthCheckResult, _cgiName, _equipment.Uid, _args, _equipment.SslFlag, _equipment.Authentication, ref retCode);

                    if (retCode != 0 && _error == 0)
                    {
                        //アプリケーションメッセージ出力
                        _equipment.Certificate_Error(retCode);
                    }

                    _error = retCode;

                    //タイマ再開
                    _timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 直接接続カメラであるかどうかチェックする
        /// </summary>
        /// <param name="chNo"></param>
        /// <param name="command"></param>
		/// <returns></returns>
        private bool CheckDirectCamera(int chNo, out ICommand command)
		{
            bool ret = false;
            command = null;

            foreach (CameraModel camera in _cameraModels)
            {
                // Only the first camera on the channel with GetTarget equal to 2 is used; its id
                // is passed to EquipmentManager to look up its CameraZoom command.
                if (camera.ChannelId == chNo && camera.GetTarget == 2)
                {
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(camera.CameraId, COMMAND_NAME, null);
                    command = commandInfo.Command;
                    ret = true;
                    break;
                }
            }

			return ret;
		}

        /// <summary>
        /// 4分割モードかどうかチェックする
        /// </summary>
        /// <param name="chNo"></param>
        /// <returns></returns>
        private bool CheckFourStreamMode(int chNo)
        {
            bool ret = false;
            foreach (CameraModel camera in _cameraModels)
            {
                // Only the first camera on the channel decides; a channel with no camera in the
                // list counts as not four-split.
                if (camera.ChannelId == chNo)
                {
                    if (camera.FourStreamMode == 1)
                    {
                        ret = true;    //4分割
                        break;
                    }
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// PTZ管理タイマを停止します。
        /// </summary>
        private void StopTimer()
        {
            lock(this)
            {
                // Disposing stops the timer; _error goes back to 0 so the next zoom run reports
                // its first failure again.
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                    _error = 0;
                }
            }
        }
        #endregion
	}
}
