/*
 * Bridges a failover controller to one briveBex equipment. GetInfo polls the device over HTTP
 * through a CGI call and turns WebException error codes into result values. SetFailOverInfo copies
 * a returned item onto the equipment's failover status, target NVR index and five-slot address
 * list. When the status change is one worth reporting, it writes a system error log entry (only
 * for a move into Critical or Stop) and raises a SystemError event, whose severity and NVR address
 * FireSystemErrorEvent derives. The equipment held in _equipment is the only state, and every
 * getter and setter reads or writes its failover properties directly.
 */
using System;
using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// フェールオーバー処理に利用するコンポーネントです。
	/// </summary>
	public class FailOverComponent : IFailOver, ICommand
	{
		/// <summary>
		/// Status, target index, address list, health check state and certificate days all live on
		/// this equipment, not in this class.
		/// </summary>
		private briveBexComponent _equipment;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="equipment">EquipmentLogicです</param>
		public FailOverComponent(IEquipment equipment)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			if (equipment == null) {
				throw new ArgumentNullException("equipment");
			}

			// The cast throws InvalidCastException for any equipment other than an
			// briveBexComponent, so only that type is accepted.
			this._equipment = (briveBexComponent)equipment;
		}

		#region IFailOver members

		/// <summary>フェールオーバー情報を取得します。</summary>
		/// <returns>フェールオーバー情報＋取得結果</returns>
		public FailOverInfoData GetInfo()
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			FailOverInfoData ret = null;

			try {
				int port = _equipment.HttpPort;

				// Http通信を行うインスタンスを生成
				HttpConnection http = new HttpConnection(_equipment.HostName, port, _equipment.ProxyName, _equipment.ProxyPort, _equipment.ProxySetting, _equipment.UserName, _equipment.Password, _equipment.SslFlag, _equipment.Authentication, false);

				// CGI送信
				ret = (FailOverInfoData)CgiSender.Instance.CallCgi(http, "briveBex_FailOverCheck_Cgi" , new string[] {CgiSender.GetRandomValue});
				// The cast expects CallCgi to return a FailOverInfoData. Certificate days are
				// copied only on success and only when the connection reported a value, so a null
				// from the connection keeps whatever the result already carries.
				if (ret.Result == CatalogInfoCallCgiResult.Succeeded) {
					// 証明書有効期限日数のnullではない値が取得されていれば更新
					if (http.UntilCertificateExpirationDate != null) {
						ret.UntilCertificateExpirationDate = http.UntilCertificateExpirationDate;
					}
				}
			}
			catch (WebException ex) {
				APLog.PrintEx("briveBex", APLog.LogLevel.Debug, "★WebException ex=" + ex.ToString());
				CatalogInfoCallCgiResult result;
				// AccountのCGIから処理を持ってくる
				if (ex != null && ex.Data.Contains("errcode")) {
					int errCode = (int)ex.Data["errcode"];
					if (errCode == 1) {
						// スクランブル不一致
						result = CatalogInfoCallCgiResult.ScrambleMisMatchErr;
					}
					else if (errCode == 2) {
						// 証明書が不正
						result = CatalogInfoCallCgiResult.CertificateInvalid;
					}
					else if (errCode == 4) {
						// 証明書のバージョンが新しすぎる
						result = CatalogInfoCallCgiResult.CertificateTooNew;
					}
					else if (errCode == 16) {
						// 証明書の有効期限が失効している
						result = CatalogInfoCallCgiResult.CertificateInValidPeriod;
					}
					else {
						// 通信エラー等
						result = CatalogInfoCallCgiResult.CommunicationErr;
					}
				}
				else {
					// 通信エラー等
					result = CatalogInfoCallCgiResult.CommunicationErr;
				}
				// Error results carry a null item, so passing them to SetFailOverInfo changes
				// nothing on the equipment.
				ret = new FailOverInfoData(result, null);
			}

			return ret;
		}

		/// <summary>
		/// フェールオーバー情報をセットする
		/// </summary>
		/// <param name="data">フェールオーバー情報</param>
		public void SetFailOverInfo(FailOverInfoData data)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			if (data == null) {
				throw new ArgumentNullException("data");
			}

			// フェールオーバー情報をセット
			if (data.Item != null) {
				// ステータス変更前の状態を取得
				FailOverStatus old = _equipment.FailOverStatus;

				// ステータスを新しい状態にセット
				_equipment.FailOverStatus = data.Item.FailOverStatus;

				// フェールオーバー先NVRのインデックスを取得
				_equipment.FailOverNvrIndex = data.Item.NVRIndex;

				// NVR IPアドレスリスト更新
				for (int i = 0 ; i < 5 ; i++) {
					// NvrList keys are 1-based (1..5) while FailOverNvrList is 0-based, so slot i
					// holds key i+1. A missing key blanks its slot so no stale address survives.
					// FailOverNvrList needs at least five elements.
					if (data.Item.NvrList.ContainsKey(i + 1)) {
						_equipment.FailOverNvrList[i] = data.Item.NvrList[i + 1];
					}
					else {
						_equipment.FailOverNvrList[i] = "";
					}
				}

				//システム通知発生
				string messageId = "";
				// Only the Critical/Stop case sets this, so only those transitions also write to
				// the event history; the other cases only fire the event.
				bool insertActiveMessage = false;
				// Compares the previous status with the one just stored. Old Active to new
				// Critical gives SYS_LOG_FAILOVER_ACTIVE plus a history entry. Old Off to new
				// Standby gives nothing, because leaving Off is silent. Standby to Standby gives
				// nothing, because the status is unchanged. Old Standby to new Active gives
				// SYS_LOG_FAILOVER_OFF.
				switch (_equipment.FailOverStatus) {
					case FailOverStatus.Critical:
					case FailOverStatus.Stop:
						// 以前の状態がActive/Standbyならシステム通知を発生する
						if (old == FailOverStatus.Active || old == FailOverStatus.Standby) {
							messageId = "SYS_LOG_FAILOVER_ACTIVE";
							insertActiveMessage = true;
						}
						break;
					case FailOverStatus.Standby:
						// 以前の状態がOff以外で、状態が変化していればシステム通知を発生する
						if (old != FailOverStatus.Off && old != _equipment.FailOverStatus) {
							messageId = "SYS_LOG_FAILOVER_STANDBY";
						}
						break;
					case FailOverStatus.Active:
						// 以前の状態がOff以外で、状態が変化していればシステム通知を発生する
						if (old != FailOverStatus.Off && old != _equipment.FailOverStatus) {
							messageId = "SYS_LOG_FAILOVER_OFF";
						}
						break;
					case FailOverStatus.Off:
						break;
				}

				// An empty messageId means no notification at all: neither a log entry nor an
				// event.
				if (!String.IsNullOrEmpty(messageId)) {
					AsDateTime asTime = AsDateTime.FromNow();

					if (insertActiveMessage) {
						// イベント履歴にフェールオーバー中メッセージを登録する
						try {
							// A failure writing the log is swallowed so that the event below is
							// still fired.
							ASDBRemoteObjectWrapper.AddSystemErrorLog(messageId,
									_equipment.EquipmentId,
									0,
									0);
						}
						catch (Exception) {
							// なにもしない
						}
					}

					// Camera id is always 0 here, since the notification concerns the whole
					// equipment.
					this.FireSystemErrorEvent(_equipment.EquipmentId, 0, data, messageId, asTime);
				}
			}
		}

		/// <summary>
		/// HealthCheckの状態をセットする
		/// </summary>
		/// <param name="status">HealthCheckの状態</param>
		public void SetHealthCheckStatus(HealthCheckStatus status)
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);

			//フェールオーバーの状態をセット
			_equipment.FailOverHealthCheckStatus = status;
		}

		/// <summary>
		/// HealthCheckの状態を取得する
		/// </summary>
		/// <returns>HealthCheckの状態</returns>
		public HealthCheckStatus GetHealthCheckStatus()
		{
			APLog.PrintEx("briveBex", APLog.LogLevel.Debug, string.Empty);
			return _equipment.FailOverHealthCheckStatus;
		}

		/// <summary>
		/// フェールオーバーの状態を取得する
		/// </summary>
		/// <returns>フェールオーバーの状態</returns>
		public FailOverStatus GetFailOverStatus()
		{
			return _equipment.FailOverStatus;
		}

		/// <summary>
		/// フェールオーバー先NVRの情報を取得する
		/// </summary>
		/// <param name="index">フェールオーバー先NVRのインデックス</param>
		/// <param name="ip">フェールオーバー先NVRのIPアドレス</param>
		/// <returns>フェールオーバー先有無（true:有 false:無）</returns>
		/// <remarks>
		/// フェールオーバー先が存在する場合はtrueを戻す
		/// フェールオーバー先が存在しない又はフェールオーバーが動作していない場合はfalseを戻す
		/// </remarks>
		private bool GetFailOverNvrInfo(out int index, out string ip)
		{
			bool ret = false;
			// フェールオーバーが動作している状態のみフェールオーバー先のNVR名称を返す
			switch (_equipment.FailOverStatus) {
				default:
					// フェールオーバー稼働中以外
					index = -1;
					ip = "";
					break;
				case FailOverStatus.Active:
					index = _equipment.FailOverNvrIndex;
					// The index is 1-based. For example, index 3 reads FailOverNvrList[2]. Index 0
					// (standby) or an out-of-range value yields false with an empty address.
					if (index > 0 && index <= _equipment.FailOverNvrList.Length) {
						ip = _equipment.FailOverNvrList[index - 1];
						ret = true;
					}
					else {
						ip = "";
					}
					break;
			}
			return ret;
		}

		/// <summary>
		/// 証明書有効期限日数を設定する
		/// </summary>
		/// <param name="untilCertificateExpirationDate">証明書有効期限</param>
		public void SetUntilCertificateExpirationDate(int? untilCertificateExpirationDate)
		{
			_equipment.FailOverUntilCertificateExpirationDate = untilCertificateExpirationDate;
		}

		#endregion

		#region SystemErrorイベント発行
		/// <summary>
		/// SystemErrorイベントを発行する
		/// </summary>
		private void FireSystemErrorEvent(int equipmentId, int cameraId,
				FailOverInfoData info, string messageId, AsDateTime asTime)
		{
			SystemErrorStatus stat;

			// 状態(ツリー表示)
			string nvrName = "";
			if (info.Item == null) {
				return;
			}
			// Severity mapping is Off to Normal, Stop/Critical to Failure, Standby to Warning, and
			// Active to Information with the target NVR address as the name. GetFailOverNvrInfo
			// reads _equipment.FailOverStatus, which SetFailOverInfo has already set from this
			// same item, so the fields must be stored before this call.
			switch (info.Item.FailOverStatus) {
				case FailOverStatus.Off:
					stat = SystemErrorStatus.Normal;
					break;
				case FailOverStatus.Stop:
				case FailOverStatus.Critical:
					stat = SystemErrorStatus.Failure;
					break;
				case FailOverStatus.Standby:
					stat = SystemErrorStatus.Warning;
					break;
				case FailOverStatus.Active:
					stat = SystemErrorStatus.Information;
					int index;
					string ip;
					if (GetFailOverNvrInfo(out index, out ip)) {
						nvrName = ip;
					}
					break;
				default:
					stat = SystemErrorStatus.Normal;
					break;
			}

			//イベント登録
			ErrorEventManager.Instance.FireSystemErrorEvent(
							new SystemErrorEventArgs(
									equipmentId,
									cameraId,
									messageId,
									stat,
									nvrName,
									asTime));
		}

		#endregion
	}
}
