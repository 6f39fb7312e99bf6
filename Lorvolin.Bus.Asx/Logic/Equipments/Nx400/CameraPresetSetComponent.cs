/*
 * Recalls a stored camera preset on one channel of an Nx400 recorder. If the channel has a direct
 * camera, the call goes through that camera's own command. A channel in four-stream mode is
 * skipped. Otherwise the preset number is posted to the recorder as a CGI. Unlike preset entry,
 * the post is wrapped in a recorder log-on with the StreamStop condition, and logoff happens only
 * when the log-on result was LogOnSuccessfully. The method returns nothing, so callers see no
 * outcome from any path.
 */
using System.Collections.ObjectModel;
using System.Globalization;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    #region CameraPresetSet
    /// <summary>
    /// recorderのプリセット呼出実装クラスです。
    /// </summary>
    public class CameraPresetSetComponent : ICameraPresetSet,
        Lorvolin.Bus.Asx.FW.Common.ICommand
    {
        /// <summary>
        /// Target recorder. The constructor's cast throws InvalidCastException for equipment that
        /// is not an Nx400Component.
        /// </summary>
        private Nx400Component _equipment;

        /// <summary>
        /// Camera list read once in the constructor. Both channel checks use the first camera whose
        /// ChannelId matches.
        /// </summary>
        private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        /// <summary>
        /// Name of the direct-camera command that receives forwarded preset recalls.
        /// </summary>
        private const string COMMAND_NAME = "CameraSet";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="equipment">対象recorderインスタンス</param>
        public CameraPresetSetComponent(IEquipment equipment)
        {
            APLog.Print("Nx400", APLog.LogLevel.Debug_L1, "CameraPresetSetComponent.CameraPresetSetComponent()"); //DEBUG_LOG
            this._equipment = (Nx400Component)equipment;
            // The list is loaded only here and is never refreshed by this class.
            ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
        }

        /// <summary>
        /// プリセット呼出を行います。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="presetNo">プリセット番号</param>
        /// <param name="fourPtzNo">4PTZエリア番号 1<=the value <=4 ,OR , 0 ,when 4PTZ Area not specified </param>
        public virtual void PresetSet(int chNo, int presetNo, int fourPtzNo)
        {
            //PRESET_NOTEXIST
            APLog.Print("Nx400", APLog.LogLevel.Debug_L1, "CameraPresetSetComponent.PresetSet()"); //DEBUG_LOG

            // Camera Direct v02.10
            ICommand iCommand = null;
            // A camera with GetTarget 2 on the channel ends the call here, whether or not a
            // command was found for it.
            if (this.CheckDirectCamera(chNo, out iCommand))
            {
                if (iCommand != null)
                {
                    ((ICameraPresetSet)iCommand).PresetSet(chNo, presetNo, fourPtzNo);
                }

                return;
            }

            // Four-stream channels return silently without contacting the recorder.
            if (this.CheckFourStreamMode(chNo))
            {
                return;
            }

            //CGIパラメータ作成
            string[] parameters = new string[2];
            parameters[0] = chNo.ToString(CultureInfo.CurrentCulture);
            parameters[1] = presetNo.ToString(CultureInfo.CurrentCulture);
            // Example: chNo 1, presetNo 8, fourPtzNo 0 sends "1" and "8". With fourPtzNo 4 the
            // second parameter becomes "8&AREA=4".
            if ((1 <= fourPtzNo) && (fourPtzNo <= 4)) // 1 <= fourPtzNo <= 4
            {
                parameters[1] += "&AREA=" + fourPtzNo.ToString();
            }

            // The CGI is posted only for LogOnSuccessfully and RecordTimeIsLong. Every other
            // log-on result skips the post, and the caller is not told.
            LogOnResult result = this._equipment.RecorderLogOn(LogOnCondition.StreamStop);
            switch (result)
            {
                case LogOnResult.LogOnSuccessfully:
                case LogOnResult.RecordTimeIsLong:
                    {
                        int error = (int)NetworkErrorStatus.OK;
                        ControlCgiSender.Instance.PostEquipmentCgi(
                            _equipment.HostName,
                            _equipment.HttpPort,
                            _equipment.UserName,
                            _equipment.Password,
                            _equipment.ProxySetting,
                            _equipment.ProxyName,
                            _equipment.ProxyPort,
                            _equipment.HealthCheckResult,
                            "Preset_Set_Cgi",
                            _equipment.Uid,
                            parameters,
                            _equipment.SslFlag,
                            _equipment.Authentication,
                            ref error);

                        // Logoff below follows whatever error code the post returned.
                        _equipment.Certificate_Error(error); //CERT_残コード

                        // After RecordTimeIsLong the post is made but RecorderLogOff is not
                        // called. Only a LogOnSuccessfully result is paired with a logoff.
                        if (result == LogOnResult.LogOnSuccessfully)
                        {
                            this._equipment.RecorderLogOff(NetworkErrorStatus.OK);
                        }

                        break;
                    }
            }
        }

        // Camera Direct v02.10
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            // Picks the first camera on chNo with GetTarget 2 and fetches its command under
            // COMMAND_NAME. command can stay null even when true is returned.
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

        private bool CheckFourStreamMode(int chNo)
        {
            // The first camera on the channel decides: FourStreamMode 1 gives true and anything
            // else gives false. A channel with no camera also gives false.
            bool result = false;
            foreach (CameraModel cameraModel in this._cameraModels)
            {
                if (cameraModel.ChannelId == chNo)
                {
                    if (cameraModel.FourStreamMode == 1)
                    {
                        result = true;
                        break;
                    }

                    result = false;
                    break;
                }
            }

            return result;
        }
    }
    #endregion
}
