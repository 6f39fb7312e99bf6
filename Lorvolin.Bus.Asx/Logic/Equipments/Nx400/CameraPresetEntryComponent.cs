/*
 * Registers a camera preset on one channel of an Nx400 recorder. If the channel has a camera
 * registered for direct access, the request goes to that camera's own command; otherwise it is
 * sent to the recorder as a preset-entry CGI. The camera list is loaded once in the constructor
 * and is then only read by the two private checks. PresetEntry tries the direct-camera route
 * first, then refuses channels in four-stream mode, and only after that builds the CGI parameters
 * and posts them with the recorder's connection settings. A null return means this path registered
 * nothing, or the delegated command returned null.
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
    #region CameraPresetEntry
    /// <summary>
    /// recorderのプリセット登録実装クラスです。
    /// </summary>
    public class CameraPresetEntryComponent : ICameraPresetEntry,
        Lorvolin.Bus.Asx.FW.Common.ICommand
    {
        /// <summary>
        /// Recorder this component acts for. The constructor casts the given IEquipment to
        /// Nx400Component, so any other equipment type throws InvalidCastException there.
        /// </summary>
        private Nx400Component _equipment;
        /// <summary>
        /// Cameras of the recorder, filled by GetCameraList in the constructor. Both channel checks
        /// scan it in order and stop at the first camera whose ChannelId matches.
        /// </summary>
        private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        /// <summary>
        /// Name under which a direct camera's own preset-entry command is looked up, so the request
        /// can be forwarded to it.
        /// </summary>
        private const string COMMAND_NAME = "CameraEntry";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="equipment">対象recorderインスタンス</param>
        public CameraPresetEntryComponent(IEquipment equipment)
        {
            APLog.Print("Nx400", APLog.LogLevel.Debug_L1, "CameraPresetEntryComponent.CameraPresetEntryComponent()"); //DEBUG_LOG
            _equipment = (Nx400Component)equipment;

            // The camera list is read only here; nothing in this class reloads it later.
            ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
        }

        /// <summary>
        /// プリセット登録を行います。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="presetNo">プリセット番号</param>
        /// <param name="fourPtzNo">4PTZエリア番号 1<=the value <=4 ,OR , 0 ,when 4PTZ Area not specified</param>
        /// <param name="presetName">プリセット名</param>
        /// <returns>プリセット登録結果</returns>
        public virtual object PresetEntry(int chNo, int presetNo, int fourPtzNo, string presetName)
        {
            //PRESET_NOTEXIST
            APLog.Print("Nx400", APLog.LogLevel.Debug_L1, "CameraPresetEntryComponent.PresetEntry()"); //DEBUG_LOG

            // Camera Direct v02.10
            ICommand iCommand = null;
            // A camera on this channel with GetTarget 2 takes precedence over the recorder. Once
            // one is found the recorder CGI is never sent, even if no command is registered for
            // that camera.
            if (this.CheckDirectCamera(chNo, out iCommand))
            {
                if (iCommand != null)
                {
                    // The delegated result is cast to PresetEntryInfoCommon, so a command that
                    // returns a non-null object of another type throws InvalidCastException here.
                    return (PresetEntryInfoCommon)((ICameraPresetEntry)iCommand).PresetEntry(chNo, presetNo, fourPtzNo, presetName);
                }

                // A direct camera without a registered command yields null rather than falling
                // back to the recorder.
                return null;
            }

            // If the channel's camera has FourStreamMode 1, no CGI is posted and the caller gets
            // null.
            if (this.CheckFourStreamMode(chNo))
            {
                return null;
            }

            //CGIパラメータ作成
            string[] parameters = new string[2];
            // Channel and preset numbers are formatted with the current culture.
            parameters[0] = chNo.ToString(CultureInfo.CurrentCulture);
            parameters[1] = presetNo.ToString(CultureInfo.CurrentCulture);
            // The area suffix is added only for 1 to 4; 0 or any other value sends the plain
            // preset number. Example: chNo 2, presetNo 5, fourPtzNo 3 gives the parameters "2" and
            // "5&AREA=3".
            if ((1 <= fourPtzNo) && (fourPtzNo <= 4)) // 1 <= fourPtzNo <= 4
            {
                parameters[1] += "&AREA=" + fourPtzNo.ToString();
            }

            // Starts at OK and is overwritten through ref by PostEquipmentCgi.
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
                "Preset_Entry_Cgi",
                _equipment.Uid,
                parameters,
                _equipment.SslFlag,
                _equipment.Authentication,
                ref error);

            // The error code (a certificate error) is handed to the equipment for certificate
            // handling; with an error code nothing was stored, so null is returned.
            _equipment.Certificate_Error(error);
            if (error != (int)NetworkErrorStatus.OK)
            {
                return null;
            }

            PresetEntryInfoCommon ret = new PresetEntryInfoCommon();

            // OK is reported when the post gave no error code.
            ret.Result = PresetEntryResult.OK;

            return ret;
        }
        // Camera Direct v02.10
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            // Returns true for the first camera on chNo whose GetTarget is 2, and sets command
            // from the manager's lookup under COMMAND_NAME. Later cameras on the same channel are
            // ignored. command can still be null when the lookup finds no command.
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
            // Only the first camera on the channel decides: FourStreamMode 1 gives true and any
            // other value gives false. A channel with no camera also gives false.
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
