/*
 * Sends the active clear sight command for one channel of a briveBex device, or passes it to a
 * direct camera's own command. The constructor casts the equipment to briveBexComponent and loads
 * its camera list once. Each call first searches that list by channel and forwards to the command
 * registered for a matching direct camera. Otherwise it posts Active_Clear_Sight_Cgi, but only
 * when the converted device version is at least 1.29.
 */
using System;
using System.Globalization;
using System.Collections.ObjectModel;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;

using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
	/// <summary>
	/// CameraActiveClearSightComponentクラス
	/// </summary>
	public class CameraActiveClearSightComponent :
		ICameraActiveClearSight,
		ICommand {
		private briveBexComponent _equipment;

		// コマンド名称
		private const string COMMAND_NAME = "CameraActiveClearSight";
		/// <summary>
		/// Error code that PostEquipmentCgi fills by reference and that is then passed to
		/// Certificate_Error; every call on this instance shares it.
		/// </summary>
		private int _error;
		/// <summary>
		/// Cameras of this equipment, filled in the constructor and never reloaded afterwards.
		/// </summary>
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラス</param>
		public CameraActiveClearSightComponent(IEquipment equipment) {
			APLog.PrintEx("briveBex", APLog.LogLevel.Trace, "");
			this._equipment = (briveBexComponent)equipment;
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref _cameraModels);
		}

		/// <summary>
		/// CameraActiveClearSightメソッド
		/// </summary>
		/// <param name="chNo">チャンネル</param>
		public virtual void CameraActiveClearSight(int chNo) {
			APLog.PrintEx("briveBex", APLog.LogLevel.Trace, "");
			
			ICommand cmd;
			// A matching direct camera ends the call here even when no command is registered for
			// it, so nothing is posted to the device.
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraActiveClearSight)cmd).CameraActiveClearSight(chNo);
				}
				return;
			}
			
			if (this._equipment.ConvertVersion(this._equipment.Version) >= 1.29) {
				string[] queryParam = {
								chNo.ToString(CultureInfo.CurrentCulture)
							};
				ControlCgiSender.Instance.PostEquipmentCgi(
					this._equipment.HostName
					, this._equipment.HttpPort
					, this._equipment.UserName
					, this._equipment.Password
					, this._equipment.ProxySetting
					, this._equipment.ProxyName
					, this._equipment.ProxyPort
					, this._equipment.HealthCheckResult
					, "Active_Clear_Sight_Cgi"
					, this._equipment.Uid
					, queryParam
					, this._equipment.SslFlag,
					this._equipment.Authentication,
					ref _error
				);
				this._equipment.Certificate_Error(_error);
			} else {
				// Below version 1.29 the request is only logged and never sent.
				APLog.PrintEx("briveBex", APLog.LogLevel.Trace, "対応バージョンでない為送信不可 ver=" + this._equipment.Version);
			}			
		}
		
		/// <summary>
		/// Returns true for the first camera on chNo whose target is DirectCamera and sets command
		/// to what EquipmentManager holds for that camera's id under this command name. If no
		/// camera matches, it returns false with a null command.
		/// </summary>
		private bool CheckDirectCamera(int chNo, out ICommand command) {
			bool ret = false;
			command = null;
			foreach (CameraModel model in _cameraModels) {
				if (model.ChannelId == chNo
				    && model.GetTarget == (int)EquipmentSpecific.CameraType.DirectCamera) {
					CommandInfo info = EquipmentManager.Instance.QueryCommand(model.CameraId, CameraActiveClearSightComponent.COMMAND_NAME);
					command = info.Command;
					ret = true;
					break;
				}
			}
			return ret;
		}
	}
}
