/*
 * Sends the two SD-card backup CGIs for a briveBex equipment: one asks whether the card holds
 * data, the other starts the backup. The constructor builds one HttpConnection that is reused for
 * every call. Both public methods go through SendCgi, which sends the equipment's current UID and
 * a random value.
 */
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Security;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// SDバックアップコンポーネント
	/// </summary>
	public class SdBackupComponent : ISdBackup, ICommand
	{
		/// <summary>装置情報</summary>
		private briveBexComponent _equipment;

		/// <summary>CGI通信用クラス</summary>
		private HttpConnection httpConn;

		/// <summary>SD存在状態確認CGI</summary>
		private const string CGI_ID_QUERY_SD_DATA = "briveBex_SdBackup_QuerySdData_Cgi";

		/// <summary>バックアップ開始CGI</summary>
		private const string CGI_ID_BEGIN_SD_BACKUP = "briveBex_SdBackup_BeginSdBackup_Cgi";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">装置情報</param>
		public SdBackupComponent(IEquipment equipment)
		{
			InitializeField(equipment);
		}

		/// <summary>
		/// フィールドの初期化を行います。
		/// </summary>
		/// <param name="equipment">装置情報</param>
		private void InitializeField(IEquipment equipment)
		{
			// The cast throws if the equipment is not a briveBexComponent. Host, port, proxy and
			// SSL settings are read only here, so later changes on the equipment are not seen.
			this._equipment = (briveBexComponent)equipment;
			this.httpConn = new HttpConnection(_equipment.HostName, _equipment.HttpPort, _equipment.ProxyName,
				_equipment.ProxyPort, _equipment.ProxySetting, _equipment.SslFlag, true);
		}

		#region ISdBackup メンバ

		/// <summary>
		/// SDカード存在確認
		/// </summary>
		public void QueryHasSdData()
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "SdBackupComponent.QueryHasSdData()");

			this.SendCgi(CGI_ID_QUERY_SD_DATA);
		}

		/// <summary>
		/// SDカードバックアップ開始
		/// </summary>
		public void BeginSdBackup()
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "SdBackupComponent.BeginSdBackup()");

			this.SendCgi(CGI_ID_BEGIN_SD_BACKUP);
		}

		private void SendCgi(string cgiId)
		{
			string uid = _equipment.Uid;

			// Without a UID, nothing is sent and no error is raised.
			if (!string.IsNullOrEmpty(uid))
			{
				//CGI引数
				string[] args = { uid, CgiSender.GetRandomValue };

				try
				{
					//SDバックアップCGI送信
					CgiSender.Instance.CallCgi(httpConn, cgiId, args);
				}
				catch (WebException ex)
				{
					// The equipment handles the WebException, and the CGI result is discarded
					// either way.
					this._equipment.Certificate_WebException_Error(ex);
				}
			}
		}

		#endregion
	}
}
