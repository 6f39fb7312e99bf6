/*
 * Forwards super-dynamic requests for a recorder channel to a camera registered for direct access,
 * and ignores all other channels. The camera list is loaded once from the recorder's EquipmentId.
 * The first camera with a matching channel and GetTarget 2 supplies a CameraSuperDynamic command
 * from the equipment manager. Nothing is sent to the recorder itself.
 */
using System.Collections.ObjectModel;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    /// <summary>
    /// スーパーダイナミックの機能用実装クラスです。
    /// </summary>
    public class CameraSuperDynamicComponent : ICameraSuperDynamic,
        Lorvolin.Bus.Asx.FW.Common.ICommand
    {
        /// <summary>
        /// Cast in the constructor, so non-Nx400 equipment throws InvalidCastException there. Only
        /// its EquipmentId is used afterwards, to load cameras.
        /// </summary>
        private Nx400Component _equipment;
        /// <summary>
        /// Filled once by GetCameraList; the check below scans it in order.
        /// </summary>
        private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

        /// <summary>
        /// Name under which the direct camera's super-dynamic command is looked up.
        /// </summary>
        private const string COMMAND_NAME = "CameraSuperDynamic";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="equipment">対象機器インスタンス</param>
        public CameraSuperDynamicComponent(IEquipment equipment)
        {
            APLog.Print("Nx400", APLog.LogLevel.Debug_L1, "CameraSuperDynamicComponent.CameraSuperDynamicComponent()"); //DEBUG_LOG
            this._equipment = (Nx400Component)equipment;
            ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
        }

        /// <summary>
        /// スーパーダイナミック処理を行います。
        /// </summary>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="action">スーパーダイナミック状態</param>
        public virtual void CameraSuperDynamic(int chNo, int action)
        {
            APLog.Print("Nx400", APLog.LogLevel.Debug_L1, "CameraSuperDynamicComponent.CameraSuperDynamic()"); //DEBUG_LOG

            //NX400互換モードはカメラ直接の場合は直接接続を行うよう修正（通常のカメラは未対応）
            ICommand command;
            // A direct camera ends the call whether or not a command was found. Every other
            // channel also ends with no action and nothing reported.
            if (this.CheckDirectCamera(chNo, out command))
            {
                if (command != null)
                {
                    ((ICameraSuperDynamic)command).CameraSuperDynamic(chNo, action);
                }

                return;
            }

            return;
        }

        //NX400互換モードはカメラ直接の場合は直接接続を行うよう修正（通常のカメラは未対応）引用 it is modified so that the case of a camera is direct in NX400 compatible mode may make direct connection（A usual camera does not deal.）
        private bool CheckDirectCamera(int chNo, out ICommand command)
        {
            // The first camera matching both ChannelId and GetTarget 2 wins. command stays null
            // when the manager has no command for it.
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
}
