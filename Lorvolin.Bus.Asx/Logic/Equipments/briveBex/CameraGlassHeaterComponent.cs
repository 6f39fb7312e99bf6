/*
 * Switches the glass heater of one camera channel on or off. The call is either handed to the
 * command object registered for a directly connected camera or posted as a CGI request to the
 * briveBex equipment itself. The constructor loads the equipment's camera list once, and both
 * public methods check it through CheckDirectCamera before choosing a route. The CGI path reads
 * host, port, credentials, proxy and SSL settings from the shared equipment object and passes the
 * resulting error code back to it.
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
	public class CameraGlassHeaterComponent : ICameraGlassHeater, ICommand
	{
		private briveBexComponent _equipment;
		private const string COMMAND_NAME = "CameraGlassHeater";
		/// <summary>
		/// Camera rows for this equipment, filled once in the constructor and never reloaded by
		/// this class, so a camera added later is not seen by this instance.
		/// </summary>
		private Collection<CameraModel> _cameraModels = new Collection<CameraModel>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラスインスタンス</param>
		public CameraGlassHeaterComponent(IEquipment equipment)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			// The equipment must be a briveBexComponent: with any other IEquipment the as cast
			// yields null and reading EquipmentId on the next line throws NullReferenceException.
			this._equipment = (equipment as briveBexComponent);
			ASDBRemoteObjectWrapper.GetCameraList(this._equipment.EquipmentId, ref this._cameraModels);
		}

		/// <summary>
		/// ガラスヒーターON
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <param name="minutes">ガラスヒーターON継続時間[分]</param>
		public virtual void GlassHeaterOn(int chNo, int minutes)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			ICommand direct;
			// A true result ends the call even when no command object was found, so a directly
			// connected camera never falls through to the equipment CGI.
			if (this.CheckDirectCamera(chNo, out direct))
			{
				if (direct != null)
				{
					(direct as ICameraGlassHeater).GlassHeaterOn(chNo, minutes);
				}
				return;
			}
			// CGI arguments in order are the channel, then the duration in minutes; for chNo 3 and
			// 30 minutes the array is {"3", "30"}.
			string[] array = new string[2];
			array[0] = chNo.ToString(CultureInfo.CurrentCulture);
			array[1] = minutes.ToString(CultureInfo.CurrentCulture);
			int num = 0;
			ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, "GlassHeater_On_Cgi", this._equipment.Uid, array, this._equipment.SslFlag, this._equipment.Authentication, ref num);
			// num is filled by PostEquipmentCgi through ref and passed to Certificate_Error
			// whatever its value, including 0.
			this._equipment.Certificate_Error(num);
		}

		/// <summary>
		/// ガラスヒーターOFF
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		public virtual void GlassHeaterOff(int chNo)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			ICommand direct;
			if (this.CheckDirectCamera(chNo, out direct))
			{
				if (direct != null)
				{
					(direct as ICameraGlassHeater).GlassHeaterOff(chNo);
				}
				return;
			}
			string[] array = new string[1];
			array[0] = chNo.ToString(CultureInfo.CurrentCulture);
			int num = 0;
			ControlCgiSender.Instance.PostEquipmentCgi(this._equipment.HostName, this._equipment.HttpPort, this._equipment.UserName, this._equipment.Password, this._equipment.ProxySetting, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.HealthCheckResult, "GlassHeater_Off_Cgi", this._equipment.Uid, array, this._equipment.SslFlag, this._equipment.Authentication, ref num);
			this._equipment.Certificate_Error(num);
		}

		/// <summary>
		/// 直接接続カメラ対応処理
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		/// <returns>直接接続カメラ対応か否か</returns>
		private bool CheckDirectCamera(int chNo, out ICommand command)
		{
			// Only the first camera whose ChannelId equals chNo and whose GetTarget is 2 counts;
			// its CameraId selects the command registered as "CameraGlassHeater". A matching row
			// returns true even when the found command is not an ICommand, which leaves command
			// null.
			bool result = false;
			command = null;
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo && current.GetTarget == 2)
				{
					CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(current.CameraId, "CameraGlassHeater", null);
					command = (commandInfo.Command as ICommand);
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
