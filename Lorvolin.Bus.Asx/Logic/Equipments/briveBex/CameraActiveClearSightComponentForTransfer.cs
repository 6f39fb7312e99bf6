/*
 * Sends the active clear sight command for one channel over a connection built for each call,
 * unless a direct camera on that channel takes the call through its own registered command. The
 * camera list is loaded once in the constructor. Each call builds a new HttpConnection from the
 * equipment's host, proxy, credential, SSL and authentication settings. It then sends
 * Active_Clear_Sight_Cgi_CapabilityCamera without reading a response and without a version check.
 */
using System;
using System.Collections.ObjectModel;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;

using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
	/// <summary>
	/// CameraActiveClearSightComponentForTransferクラス
	/// </summary>
	public class CameraActiveClearSightComponentForTransfer :
		ICameraActiveClearSight,
		ICommand {
		private briveBexComponent _equipment;

		// コマンド名称
		private const string COMMAND_NAME = "CameraActiveClearSight";
		/// <summary>
		/// Filled once from the equipment's camera list in the constructor; CheckDirectCamera
		/// searches it by channel.
		/// </summary>
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラス</param>
		public CameraActiveClearSightComponentForTransfer(IEquipment equipment) {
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
			// As in the other components, a direct camera match returns here even when its command
			// is null.
			if (CheckDirectCamera(chNo, out cmd)) {
				if (cmd != null) {
					((ICameraActiveClearSight)cmd).CameraActiveClearSight(chNo);
				}
				return;
			}
			
			// The final constructor argument is passed as false; unlike the posting path in
			// CameraActiveClearSightComponent, no error code is collected and Certificate_Error is
			// not called.
			HttpConnection con = new HttpConnection(
				this._equipment.HostName,
				this._equipment.HttpPort,
				this._equipment.ProxyName,
				this._equipment.ProxyPort,
				this._equipment.ProxySetting,
				this._equipment.UserName,
				this._equipment.Password,
				this._equipment.SslFlag,
				this._equipment.Authentication,
				false
			);
			// The only parameter besides the channel and the uid is a value taken from
			// CgiSender.GetRandomValue.
			GetCamDataCgiSender.Instance.SendCgiNoResponse(
				con,
				this._equipment.Uid,
				chNo,
				"Active_Clear_Sight_Cgi_CapabilityCamera",
				new String[] { CgiSender.GetRandomValue }
			);
		}		
		
		/// <summary>
		/// Returns true for the first camera on chNo whose target is DirectCamera, even if the
		/// registered command is null; returns false with a null command when no camera matches.
		/// </summary>
		private bool CheckDirectCamera(int chNo, out ICommand command) {
			bool ret = false;
			command = null;
			foreach (CameraModel model in _cameraModels) {
				if (model.ChannelId == chNo
				    && model.GetTarget == (int)EquipmentSpecific.CameraType.DirectCamera) {
					CommandInfo info = EquipmentManager.Instance.QueryCommand(model.CameraId, CameraActiveClearSightComponentForTransfer.COMMAND_NAME);
					command = info.Command;
					ret = true;
					break;
				}
			}
			return ret;
		}
	}
}
