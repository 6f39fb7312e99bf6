/*
 * Carries out the preset-set command for one camera channel. It either forwards the call to a
 * directly connected camera's own command or posts the Preset_Set_Cgi request to the briveBex
 * equipment. Channels in four-stream mode are skipped. Unlike preset entry, the CGI is sent only
 * inside a recorder log-on obtained with COND_PRESET_SET. The camera list is loaded once by the
 * constructor and read by both private checks.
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
	public class CameraPresetSetComponent : ICameraPresetSet, ICommand
	{
		private briveBexComponent _equipment;
		private const string COMMAND_NAME = "CameraSet";
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラスインスタンス</param>
		public CameraPresetSetComponent(IEquipment equipment)
		{
			APLog.Print("briveBex", APLog.LogLevel.DETAIL_INFO, "CameraPresetSetComponent.CameraPresetSetComponent()");
			this._equipment = (equipment as briveBexComponent);
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
		}

		/// <summary>
		/// Returns nothing, so a caller cannot tell a skipped four-stream channel, a refused log-on
		/// or a CGI error code from success.
		/// </summary>
		public virtual void PresetSet(int chNo, int presetNo, int fourPtzNo)
		{
			APLog.Print("briveBex", APLog.LogLevel.DETAIL_INFO, "CameraPresetSetComponent.PresetSet()");
			ICommand direct;
			if (this.CheckDirectCamera(chNo, out direct))
			{
				if (direct != null)
				{
					(direct as ICameraPresetSet).PresetSet(chNo, presetNo, fourPtzNo);
				}
				return;
			}
			if (this.CheckFourStreamMode(chNo))
			{
				return;
			}
			string[] array = new string[2];
			array[0] = chNo.ToString(CultureInfo.CurrentCulture);
			array[1] = presetNo.ToString(CultureInfo.CurrentCulture);
			// Area handling matches preset entry: presetNo 1 with fourPtzNo 4 turns the second
			// argument into "1&AREA=4".
			if (1 <= fourPtzNo && fourPtzNo <= 4)
			{
				string[] array2 = array;
				int num = 1;
				array2[num] += string.Concat("&AREA=", fourPtzNo.ToString());
			}
			// Only SUCCESS and REPLAY lead to the CGI; any other log-on result ends the method
			// without sending anything and without logging off.
			LogOnResult logOnResult = this._equipment.RecorderLogOn(LogOnCondition.COND_PRESET_SET);
			switch (logOnResult)
			{
			case LogOnResult.SUCCESS:
			case LogOnResult.REPLAY:
			{
				int num2 = 0;
				ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, "Preset_Set_Cgi", this._equipment.Uid, array, this._equipment.SslFlag, this._equipment.Authentication, ref num2);
				this._equipment.Certificate_Error(num2);
				// Log-off is paired only with a SUCCESS log-on; after REPLAY the recorder session
				// is left as it is.
				if (logOnResult == LogOnResult.SUCCESS)
				{
					this._equipment.RecorderLogOff(NetworkErrorStatus.NORMAL);
				}
				break;
			}
			}
		}

		/// <summary>
		/// 直接接続カメラ対応処理
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <returns>直接接続カメラ対応か否か</returns>
		private bool CheckDirectCamera(int chNo, out ICommand command)
		{
			bool result = false;
			command = null;
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo && current.GetTarget == 2)
				{
					// The first row with this channel and GetTarget 2 wins, and its command is
					// looked up under "CameraSet".
					CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(current.CameraId, "CameraSet", null);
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
			// Only the first row for chNo decides; a missing row or a FourStreamMode other than 1
			// gives false.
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
