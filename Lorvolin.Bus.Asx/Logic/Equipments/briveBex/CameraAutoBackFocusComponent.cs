/*
 * Handles auto back focus for a channel of a briveBex device only by forwarding it to a direct
 * camera's own command. The constructor loads the equipment's camera list once.
 * CameraAutoBackFocus looks the channel up in that list. When it finds a direct camera with a
 * registered command, it calls that command's CameraAutoBackFocus with the same channel. In every
 * other case the call returns without sending anything to the device.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
	/// <summary>
	/// CameraAutoBackFocusComponentクラス
	/// </summary>
	public class CameraAutoBackFocusComponent :
		ICameraAutoBackFocus,
		ICommand {
		private briveBexComponent _equipment;

		// コマンド名称
		private const string COMMAND_NAME = "CameraAutoBackFocus";
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラス</param>
		public CameraAutoBackFocusComponent(IEquipment equipment) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraPresetEntryComponent.CameraPresetEntryComponent()");
			this._equipment = (briveBexComponent)equipment;
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref _cameraModels);
		}

		/// <summary>
		/// CameraAutoBackFocusメソッド
		/// </summary>
		public virtual void CameraAutoBackFocus(int chNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraAutoBackFocusComponent.AutoBackFocus()");
			
			ICommand cmd;
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraAutoBackFocus)cmd).CameraAutoBackFocus(chNo);
				}
				return;
			}
		}
		
		/// <summary>
		/// Finds the first camera on chNo with a DirectCamera target and returns the command
		/// EquipmentManager holds for it under the CameraAutoBackFocus name. Returns false and a
		/// null command when no camera matches.
		/// </summary>
		private bool CheckDirectCamera(int chNo, out ICommand command) {
			bool ret = false;
			command = null;
			foreach (CameraModel model in _cameraModels) {
				if (model.ChannelId == chNo
				    && model.GetTarget == (int)EquipmentSpecific.CameraType.DirectCamera) {
					CommandInfo info = EquipmentManager.Instance.QueryCommand(model.CameraId, CameraAutoBackFocusComponent.COMMAND_NAME);
					command = info.Command;
					ret = true;
					break;
				}
			}
			return ret;
		}
	}
}
