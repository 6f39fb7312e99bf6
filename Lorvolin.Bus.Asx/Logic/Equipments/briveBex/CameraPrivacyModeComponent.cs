/*
 * Switches a camera's privacy mask on or off by passing the action string to the command
 * registered for a directly connected camera. Channels with no camera row, or whose row has a
 * GetTarget other than 2, produce no request from this class. The camera list is read once when
 * the component is built.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	public class CameraPrivacyModeComponent : ICameraPrivacyMode, ICommand
	{
		private const string COMMAND_NAME = "CameraPrivacyMode";
		private briveBexComponent _equipment;
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラスインスタンス</param>
		public CameraPrivacyModeComponent(IEquipment equipment)
		{
			APLog.Print("briveBex", APLog.LogLevel.DETAIL_INFO, "CameraPrivacyModeComponent.CameraPrivacyModeComponent()");
			// The equipment must be a briveBexComponent; otherwise the cast leaves null and
			// reading EquipmentId throws.
			this._equipment = (equipment as briveBexComponent);
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
		}

		/// <summary>
		/// プライバシーマスクの切換え
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <param name="action">プライバシーマスク動作（ON/OFF）</param>
		public virtual void CameraPrivacyMode(int chNo, string action)
		{
			APLog.Print("briveBex", APLog.LogLevel.DETAIL_INFO, "CameraPrivacyModeComponent.CameraPrivacyMode()");
			ICommand direct;
			// action is forwarded unchanged; its value is not checked here.
			if (this.CheckDirectCamera(chNo, out direct))
			{
				if (direct != null)
				{
					(direct as ICameraPrivacyMode).CameraPrivacyMode(chNo, action);
				}
				return;
			}
		}

		/// <summary>
		/// 直接接続カメラ対応処理
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <returns>直接接続カメラ対応か否か</returns>
		private bool CheckDirectCamera(int chNo, out ICommand command)
		{
			// The first row for chNo with GetTarget 2 wins, and its CameraId selects the command
			// registered as "CameraPrivacyMode".
			bool result = false;
			command = null;
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo && current.GetTarget == 2)
				{
					CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(current.CameraId, "CameraPrivacyMode", null);
					command = (commandInfo.Command as ICommand);
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
