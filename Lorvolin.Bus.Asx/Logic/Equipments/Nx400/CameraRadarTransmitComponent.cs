/*
 * Turns camera radar transmission on and off for a channel behind an Nx400 recorder. The base
 * component forwards On and Off to the CameraRadarTransmit command of the first camera on the
 * channel, and otherwise does nothing. The transfer subclass first tries a direct camera
 * (GetTarget 2). Failing that, it posts an on or off CGI to the recorder's host on a per-channel
 * port, using the camera's own log-in, and only when that camera is a millimetre-wave radar. Both
 * subclass methods share _error, so a failing code is passed to the equipment only when the last
 * stored result was OK.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    #region カメラレーダ送信機能クラスの実装

    /// <summary>
    /// カメラレーダ送信機能のレコーダ経由で送信する機能用の基本クラスです。
    /// </summary>
    /// <remarks>
    /// レコーダ経由で送信する機能用の実装クラスです。
    /// </remarks>
    public class CameraRadarTransmitComponent : ICameraRadarTransmit, ICommand
    {
        /// <summary>
        /// 機器情報クラスです。
        /// </summary>
        protected Nx400Component _equipment;

        /// <summary>
        /// コマンド名です。
        /// </summary>
        protected const string COMMAND_NAME = "CameraRadarTransmit";

        /// <summary>
        /// Error code of the last transfer-class On or Off post. It is compared before the new code
        /// is stored, so a run of failures passes only the first failing code to Certificate_Error.
        /// </summary>
        protected int _error;

        /// <summary>
        /// カメラ情報の一覧です。
        /// </summary>
        protected Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        /// <summary>
        /// カメラレーダ送信機能のレコーダ経由で送信する機能用のクラスのコンストラクタです。
        /// </summary>
        public CameraRadarTransmitComponent(IEquipment equipment)
        {
            APLog.PrintEx("Nx400", APLog.LogLevel.Debug_L1, string.Empty); //DEBUG_LOG

            // This constructor is inherited by the transfer subclass together with the camera list
            // it loads. The cast throws InvalidCastException for equipment that is not an
            // Nx400Component.
            this._equipment = (Nx400Component)equipment;

            ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
        }

        /// <summary>
        /// カメラレーダ送信機能の送信を開始する処理です。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void On(int chNo)
        {
            APLog.PrintEx("Nx400", APLog.LogLevel.Debug_L1, string.Empty); //DEBUG_LOG
            ICommand iCommand = null;
            // The base looks up the command for the first camera on chNo, whatever its GetTarget.
            // A channel with no camera, or with no registered command, is ignored silently.
            if (this.CheckDirectCamera(chNo, out iCommand) && iCommand != null)
            {
                ((ICameraRadarTransmit)iCommand).On(chNo);
            }
        }

        /// <summary>
        /// カメラレーダ送信機能の送信を停止する処理です。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public virtual void Off(int chNo)
        {
            APLog.PrintEx("Nx400", APLog.LogLevel.Debug_L1, string.Empty); //DEBUG_LOG
            ICommand iCommand = null;
            // Off uses the same lookup as On and forwards only when a command exists.
            if (this.CheckDirectCamera(chNo, out iCommand) && iCommand != null)
            {
                ((ICameraRadarTransmit)iCommand).Off(chNo);
            }
        }

        /// <summary>
        /// The base check matches by channel alone. Because it is private, the subclass cannot call
        /// it and uses its own stricter check with the same name.
        /// </summary>
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            bool result = false;
            command = null;
            foreach (CameraModel cameraModel in this._cameraModels)
            {
                if (cameraModel.ChannelId == chNo)
                {
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(cameraModel.CameraId, COMMAND_NAME);
                    command = commandInfo.Command;
                    result = true;
                    break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// カメラレーダ送信機能の転送用クラスです。
    /// </summary>
    /// <remarks>
    /// カメラレーダ送信機能のレコーダ経由で送信する機能用の実装クラスです。# Camera Radar Transmit Direct v02.10
    /// </remarks>
    public class CameraRadarTransmitComponentForTransfer : CameraRadarTransmitComponent
    {
        /// <summary>
        /// カメラレーダ送信機能のレコーダ経由で送信する機能用のクラスのコンストラクタです。
        /// </summary>
        public CameraRadarTransmitComponentForTransfer(IEquipment equipment)
            : base(equipment)
        {
        }

        /// <summary>
        /// カメラレーダ送信機能の送信を開始する処理です。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public override void On(int chNo)
        {
            APLog.PrintEx("Nx400", APLog.LogLevel.Debug_L1, string.Empty); //DEBUG_LOG

            // Direct Camera.
            ICommand icommand;
            // The subclass's check also requires GetTarget 2. A match ends the call even when no
            // command is registered, so no CGI is posted.
            if (this.CheckDirectCamera(chNo, out icommand))
            {
                if (icommand != null)
                {
                    ((ICameraRadarTransmit)icommand).On(chNo);
                }

                return;
            }

            CameraModel cameraModel = null;
            // Otherwise the first camera on the channel supplies the user, password and
            // authentication for the recorder post.
            foreach (CameraModel eachCameraModel in this._cameraModels)
            {
                if (eachCameraModel.ChannelId == chNo)
                {
                    cameraModel = eachCameraModel;
                    break;
                }
            }

            // A missing camera only triggers an assertion in debug builds; in release builds the
            // call just returns.
            if (cameraModel == null)
            {
                Debug.Assert(false, "never called. カメラレーダ送信機能の転送用クラスのOnのカメラ情報がnull。");
                return;
            }

            // Only cameras whose DispCatalogName passes IsMillimeterWaveRadar are posted to;
            // others return after a debug assertion.
            if (!RadarCommon.IsMillimeterWaveRadar(cameraModel.DispCatalogName))
            {
                Debug.Assert(false, "never called. カメラレーダ送信機能の転送用クラスのOnのターゲットが対象外。");
                return;
            }

            //FIX_3-2
            int port = 60000 + chNo;

            // The port above offsets 60000 by the channel, so chNo 4 posts to port 60004 on the
            // recorder's host. The credentials come from the camera record, not from the recorder.
            string user = cameraModel.CameraLogId;

            // CameraLogPass is converted to a SecureString before it is handed to the sender.
            System.Security.SecureString password = SecureStringConverter.Encode(cameraModel.CameraLogPass);
            const string dir = "RadarTransmit_On_Cgi_Camera";
            // The post carries an empty argument array, and null is passed in the slot where the
            // recorder components pass the equipment Uid.
            string[] args = new string[0];
            // The authentication type comes from the camera, while SSL and proxy settings come
            // from the recorder.
            Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication = cameraModel.Authentication;
            int errorCode = (int)NetworkErrorStatus.OK;

            // FIX_3-2 BEGIN
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                port,
                user,
                password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                dir, null,
                args,
                _equipment.SslFlag,
                authentication,
                ref errorCode);
            // FIX_3-2 E N D

            if (errorCode != (int)NetworkErrorStatus.OK && this._error == (int)NetworkErrorStatus.OK)
            {
                // Called only when a failing code follows a stored OK. Example: OK, then failure,
                // then failure again calls Certificate_Error only once.
                _equipment.Certificate_Error(errorCode);
            }

            // Stored whatever its value, so a later success lets the next failure be passed on
            // again.
            this._error = errorCode;
        }

        /// <summary>
        /// カメラレーダ送信機能の送信を停止する処理です。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        public override void Off(int chNo)
        {
            APLog.PrintEx("Nx400", APLog.LogLevel.Debug_L1, string.Empty); //DEBUG_LOG

            // Direct Camera.
            ICommand icommand;
            // Off mirrors On step for step and differs only in the CGI directory name.
            if (this.CheckDirectCamera(chNo, out icommand))
            {
                if (icommand != null)
                {
                    ((ICameraRadarTransmit)icommand).Off(chNo);
                }

                return;
            }

            CameraModel cameraModel = null;
            foreach (CameraModel eachCameraModel in this._cameraModels)
            {
                if (eachCameraModel.ChannelId == chNo)
                {
                    cameraModel = eachCameraModel;
                    break;
                }
            }

            // As in On, a missing camera or a non-radar model returns without posting.
            if (cameraModel == null)
            {
                Debug.Assert(false, "never called. カメラレーダ送信機能の転送用クラスのOffのカメラ情報がnull。");
                return;
            }

            if (!RadarCommon.IsMillimeterWaveRadar(cameraModel.DispCatalogName))
            {
                Debug.Assert(false, "never called. カメラレーダ送信機能の転送用クラスのOffのターゲットが対象外。");
                return;
            }

            //FIX_3-2
            int port = 60000 + chNo;

            // Same port rule as On: chNo 12 gives port 60012. User and password again come from
            // the camera.
            string user = cameraModel.CameraLogId;

            System.Security.SecureString password = SecureStringConverter.Encode(cameraModel.CameraLogPass);
            // This directory name is the only difference from the On post.
            const string dir = "RadarTransmit_Off_Cgi_Camera";
            string[] args = new string[0];
            Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication = cameraModel.Authentication;
            int errorCode = (int)NetworkErrorStatus.OK;

            // FIX_3-2 BEGIN
            ControlCgiSender.Instance.PostEquipmentCgi(
                _equipment.HostName,
                port,
                user,
                password,
                _equipment.ProxySetting,
                _equipment.ProxyName,
                _equipment.ProxyPort,
                _equipment.HealthCheckResult,
                dir, null,
                args,
                _equipment.SslFlag,
                authentication,
                ref errorCode);
            // FIX_3-2 E N D

            if (errorCode != (int)NetworkErrorStatus.OK && this._error == (int)NetworkErrorStatus.OK)
            {
                // Shares _error with On, so a failure from On followed by one from Off reports
                // only the first.
                _equipment.Certificate_Error(errorCode);
            }

            this._error = errorCode;
        }

        // Camera Direct v02.10
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            // Requires GetTarget 2 as well as a matching channel, unlike the base check, which
            // matches by channel alone.
            bool result = false;
            command = null;
            foreach (CameraModel cameraModel in this._cameraModels)
            {
                if ((cameraModel.ChannelId == chNo) &&
                    (cameraModel.GetTarget == 2))
                {
                    CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(cameraModel.CameraId, COMMAND_NAME);
                    command = commandInfo.Command;
                    result = true;
                    break;
                }
            }

            return result;
        }
    }

    #endregion
}
