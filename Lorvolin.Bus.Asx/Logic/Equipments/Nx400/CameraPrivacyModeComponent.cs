/*
 * Forwards privacy-mode requests for a recorder channel to a camera registered for direct access;
 * requests for any other channel are dropped. The constructor loads the recorder's camera list
 * once. CheckDirectCamera picks the first camera on the channel whose GetTarget is 2 and fetches
 * its CameraPrivacyMode command from the equipment manager. No CGI is sent to the recorder on any
 * path.
 */
using System.Collections.ObjectModel;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    #region CameraPrivacyMode
    /// <summary>
    /// レコーダー接続のプライバシーモード機能用実装クラスです。
    /// </summary>
    public class CameraPrivacyModeComponent : ICameraPrivacyMode,
        Lorvolin.Bus.Asx.FW.Common.ICommand
    {
        /// <summary>
        /// Cast in the constructor, so non-Nx400 equipment throws InvalidCastException there. Only
        /// its EquipmentId is used, to load the camera list.
        /// </summary>
        private Nx400Component _equipment;
        /// <summary>
        /// Filled once by GetCameraList and only read afterwards.
        /// </summary>
        Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        /// <summary>
        /// Name under which the direct camera's privacy-mode command is looked up.
        /// </summary>
        private const string COMMAND_NAME = "CameraPrivacyMode";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="equipment">対象機器インスタンス</param>
        public CameraPrivacyModeComponent(IEquipment equipment)
        {
            APLog.Print("Nx400Component", APLog.LogLevel.Debug_L1, "CameraPrivacyModeComponent.CameraPrivacyModeComponent()"); //DEBUG_LOG

            this._equipment = (Nx400Component)equipment;
            ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
        }

        /// <summary>
        /// プライバシーモード処理を行います。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="action">プライバシーモード状態（0:解除、1:設定）</param>
        public virtual void CameraPrivacyMode(int chNo, string action)
        {
            APLog.Print("Nx400Component", APLog.LogLevel.Debug_L1, "CameraPrivacyModeComponent.CameraPrivacyMode()"); //DEBUG_LOG

            //NX400互換モードはカメラ直接の場合は直接接続を行うよう修正（通常のカメラは未対応）
            Lorvolin.Bus.Asx.FW.Common.ICommand command;
            // Three cases end with no action and nothing reported to the caller: a direct camera
            // found without a command, no direct camera at all, and an empty camera list.
            if (this.CheckDirectCamera(chNo, out command))
            {
                if (command != null)
                {
                    ((ICameraPrivacyMode)command).CameraPrivacyMode(chNo, action);
                }

                return;
            }

            return;
        }

        //NX400互換モードはカメラ直接の場合は直接接続を行うよう修正（通常のカメラは未対応）引用 it is modified so that the case of a camera is direct in NX400 compatible mode may make direct connection（A usual camera does not deal.）
        private bool CheckDirectCamera(int chNo, out Lorvolin.Bus.Asx.FW.Common.ICommand command)
        {
            // The first camera matching both ChannelId and GetTarget 2 wins. command stays null if
            // the lookup finds no command for it.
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
