/*
 * Extends the radar transmit component so that a camera not reached directly gets the command as a
 * CGI through the equipment. On and Off each first apply this class's own GetTarget-2 direct
 * check. If that check fails, they find the channel's camera row and require its DispCatalogName
 * to be a millimeter-wave radar. They then send the On or Off target with one random value over a
 * new HttpConnection built from the equipment's settings. No response or error code is read back.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	public class CameraRadarTransmitComponentForTransfer : CameraRadarTransmitComponent
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラスインスタンス</param>
		public CameraRadarTransmitComponentForTransfer(IEquipment equipment) : base(equipment)
		{
		}

		/// <summary>
		/// 送信開始
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		public override void On(int chNo)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			ICommand direct;
			// This is this class's own CheckDirectCamera, which also requires GetTarget 2; the
			// base version is private and matches on the channel alone.
			if (this.CheckDirectCamera(chNo, out direct))
			{
				if (direct != null)
				{
					(direct as ICameraRadarTransmit).On(chNo);
				}
				return;
			}
			// The first row for the channel is taken whatever its GetTarget. So a row with
			// GetTarget 1 and a millimeter-wave catalog name reaches the CGI, while a row with
			// GetTarget 2 never does.
			CameraModel cameraModel = null;
			foreach (CameraModel item in base._cameraModels)
			{
				if (item.ChannelId == chNo)
				{
					cameraModel = item;
					break;
				}
			}
			// A missing row, or a catalog name that is not recognized as a millimeter-wave radar,
			// ends the call without sending anything.
			if (cameraModel == null || !Lorvolin.Bus.Asx.FW.Common.RadarCommon.IsMillimeterWaveRadar(cameraModel.DispCatalogName))
			{
				return;
			}
			string target = "RadarTransmit_On_Cgi_Camera";
			// The CGI carries one value, CgiSender.GetRandomValue, and no on/off flag; the target
			// name alone tells On from Off.
			string[] values = new string[1]
			{
				CgiSender.GetRandomValue
			};
			// A new connection is built for every call from the equipment's host, port, proxy,
			// credentials, SSL and authentication settings.
			HttpConnection connection = new HttpConnection(this._equipment.HostName, this._equipment.HttpPort, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.ProxySetting, this._equipment.UserName, this._equipment.Password, this._equipment.SslFlag, this._equipment.Authentication, false);
			// SendCgiNoResponse returns nothing, so unlike the other components no code is passed
			// to Certificate_Error.
			GetCamDataCgiSender.Instance.SendCgiNoResponse(connection, this._equipment.Uid, chNo, target, values);
		}

		/// <summary>
		/// 送信停止
		/// </summary>
		/// <param name="chNo">カメラチャンネル番号</param>
		public override void Off(int chNo)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.DETAIL_INFO, string.Empty);
			ICommand direct;
			if (this.CheckDirectCamera(chNo, out direct))
			{
				if (direct != null)
				{
					(direct as ICameraRadarTransmit).Off(chNo);
				}
				return;
			}
			CameraModel cameraModel = null;
			foreach (CameraModel item in base._cameraModels)
			{
				if (item.ChannelId == chNo)
				{
					cameraModel = item;
					break;
				}
			}
			if (cameraModel == null || !Lorvolin.Bus.Asx.FW.Common.RadarCommon.IsMillimeterWaveRadar(cameraModel.DispCatalogName))
			{
				return;
			}
			// Same steps as On, with the Off target.
			string target = "RadarTransmit_Off_Cgi_Camera";
			string[] values = new string[1]
			{
				CgiSender.GetRandomValue
			};
			HttpConnection connection = new HttpConnection(this._equipment.HostName, this._equipment.HttpPort, this._equipment.ProxyName, this._equipment.ProxyPort, this._equipment.ProxySetting, this._equipment.UserName, this._equipment.Password, this._equipment.SslFlag, this._equipment.Authentication, false);
			GetCamDataCgiSender.Instance.SendCgiNoResponse(connection, this._equipment.Uid, chNo, target, values);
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
			// The first row with this channel and GetTarget 2 wins, and its command is looked up
			// under "CameraRadarTransmit".
			foreach (CameraModel current in this._cameraModels)
			{
				if (current.ChannelId == chNo && current.GetTarget == 2)
				{
					CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(current.CameraId, "CameraRadarTransmit", null);
					command = (commandInfo.Command as ICommand);
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
