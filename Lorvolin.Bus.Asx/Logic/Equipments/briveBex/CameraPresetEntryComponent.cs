/*
 * Registers a camera preset (channel, preset number and optional area) and reports the outcome as
 * a PresetEntryInfoCommon or null. A directly connected camera gets the call forwarded to its own
 * command object, and a channel in four-stream mode is refused. Any other channel is stored
 * through a CGI post to the briveBex equipment. Camera rows for the equipment are read once in the
 * constructor and shared by both private checks.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	public class CameraPresetEntryComponent : ICameraPresetEntry, ICommand
	{
		private briveBexComponent _equipment;
		private const string COMMAND_NAME = "CameraEntry";
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラスインスタンス</param>
		public CameraPresetEntryComponent(IEquipment equipment)
		{
			APLog.Print("briveBex", APLog.LogLevel.DETAIL_INFO, "CameraPresetEntryComponent.CameraPresetEntryComponent()");
			this._equipment = (equipment as briveBexComponent);
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
		}

		/// <summary>
		/// Returns null when the direct command is missing, when the channel is in four-stream mode
		/// or when the CGI reports a non-zero code; a Success result comes only from the CGI path.
		/// </summary>
		public virtual object PresetEntry(int chNo, int presetNo, int fourPtzNo, string presetName)
		{
			APLog.Print("briveBex", APLog.LogLevel.DETAIL_INFO, "CameraPresetEntryComponent.PresetEntry()");
			ICommand direct;
			if (this.CheckDirectCamera(chNo, out direct))
			{
				// The forwarded result is cast to PresetEntryInfoCommon, so a direct command
				// returning another non-null type raises InvalidCastException here.
				return ((direct == null) ? null : (PresetEntryInfoCommon)(direct as ICameraPresetEntry).PresetEntry(chNo, presetNo, fourPtzNo, presetName));
			}
			// The direct check runs first, so a direct camera that is also in four-stream mode is
			// still forwarded.
			if (this.CheckFourStreamMode(chNo))
			{
				return null;
			}
			string[] array = new string[2];
			array[0] = chNo.ToString(CultureInfo.CurrentCulture);
			array[1] = presetNo.ToString(CultureInfo.CurrentCulture);
			// A fourPtzNo outside 1 to 4, such as 0, adds nothing. Inside that range the area is
			// appended to the preset argument, so chNo 2, presetNo 5 and fourPtzNo 3 give {"2",
			// "5&AREA=3"}.
			if (1 <= fourPtzNo && fourPtzNo <= 4)
			{
				string[] array2 = array;
				int num = 1;
				array2[num] += string.Concat("&AREA=", fourPtzNo.ToString());
			}
			int num2 = 0;
			ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, "Preset_Entry_Cgi", this._equipment.Uid, array, this._equipment.SslFlag, this._equipment.Authentication, ref num2);
			// The error code (a certificate error) is handed to the equipment for certificate
			// handling; with an error code nothing was stored, so null is returned.
			this._equipment.Certificate_Error(num2);
			if (num2 != 0)
			{
				return null;
			}
			return new PresetEntryInfoCommon
			{
				Result = PresetEntryResult.Success
			};
		}

		/// <summary>
		/// 直接接続カメラ対応処理
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <returns>直接接続カメラ対応か否か</returns>
		private bool CheckDirectCamera(int chNo, out ICommand command)
		{
			// Uses the same rule as the other components: the first row with this channel and
			// GetTarget 2 wins, and its command is looked up under "CameraEntry".
			bool result = false;
			command = null;
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo && current.GetTarget == 2)
				{
					CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(current.CameraId, "CameraEntry", null);
					command = (commandInfo.Command as ICommand);
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// 4分割映像配信対応処理
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <returns>4分割映像配信モードか否か</returns>
		private bool CheckFourStreamMode(int chNo)
		{
			// Only the first row for chNo decides; a channel with no row, or with FourStreamMode
			// other than 1, counts as not in four-stream mode.
			bool result = false;
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo)
				{
					if (current.FourStreamMode == 1)
					{
						result = true;
					}
					else
					{
						result = false;
					}
					break;
				}
			}
			return result;
		}
	}
}
