/*
 * Gives the briveBex recorder's last polled status as a separate StatusInfoData and reports its
 * camera limit. The status is read from the equipment's shared Status.Data object while holding a
 * lock on it. No data is returned until a poll has stored a result.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	using Lorvolin.Bus.Asx.FW.APLogLib;
	using Lorvolin.Bus.Asx.FW.Common;
	using Lorvolin.Bus.Asx.FW.Equipments;
	using Lorvolin.Bus.Asx.FW.Exceptions;

	/// <summary>
	/// 状態情報取得クラス
	/// </summary>
	public class GetStatusInfo : IStatus, ICommand
	{
		/// <summary>
		/// 機器クラス
		/// </summary>
		private briveBexComponent _equipment;

		/// <summary>
		/// 状態情報取得インスタンス生成
		/// </summary>
		/// <param name="equipment">briveBexComponentクラスのインスタンス</param>
		public GetStatusInfo(IEquipment equipment)
		{
			// The cast throws InvalidCastException at construction when the equipment is not a
			// briveBexComponent.
			_equipment = (briveBexComponent)equipment;
		}

		/// <summary>
		/// 録画機状態情報取得
		/// </summary>
		/// <returns>録画機状態情報</returns>
		public StatusInfoData AcquisitionRecorderInfo()
		{
			APLog.Print(Constance.LogId, APLog.LogLevel.Information, "GetStatusInfo.AcquisitionRecorderInfo()");
			StatusInfoData result = null;

			// Locking Status.Data keeps the field-by-field copy consistent with any writer that
			// locks the same object.
			lock (_equipment.Status.Data)
			{
				// Until StatusResultInfo is HAD_GOT the method returns null, so callers must
				// handle the case with no status.
				if (_equipment.Status.Data.StatusResultInfo == StatusResultInfo.HAD_GOT)
				{
					result = new StatusInfoData();

					result.Alarm = _equipment.Status.Data.Alarm;
					result.AlarmMsg = _equipment.Status.Data.AlarmMsg;
					result.Busy = _equipment.Status.Data.Busy;
					result.Copy = _equipment.Status.Data.Copy;
					result.Delete = _equipment.Status.Data.Delete;
					result.Err = _equipment.Status.Data.Err;
					result.LivePlay = _equipment.Status.Data.LivePlay;
					result.PlayMode = _equipment.Status.Data.PlayMode;
					result.PlaySpeed = _equipment.Status.Data.PlaySpeed;
					result.RecordChannelAll = _equipment.Status.Data.RecordChannelAll;
					result.RecordChannel = _equipment.Status.Data.RecordChannel;

					result.AudioCameraChannel = _equipment.Status.Data.AudioCameraChannel;
					result.LiveAudioChannel = _equipment.Status.Data.LiveAudioChannel;
					result.AlarmControl = _equipment.Status.Data.AlarmControl;
					result.EmergencyRecord = _equipment.Status.Data.EmergencyRecord;
					result.ImageData = _equipment.Status.Data.ImageData;
					result.SDRecordButton = _equipment.Status.Data.SDRecordButton;
					result.SDPlayMode = _equipment.Status.Data.SDPlayMode;
					result.Sleep = _equipment.Status.Data.Sleep;
				}
			}
			return result;
		}

		/// <summary>
		/// 状態情報通知
		/// </summary>
		/// <param name="statusInfo">状態情報</param>
		public void NoticeRecorderInfo(StatusInfoData statusInfo)
		{
		}

		/// <summary>
		/// 最大カメラ連携台数取得
		/// </summary>
		/// <returns>最大カメラ連携台数</returns>
		public int GetMaxCameraCount()
		{
			// The value is read straight from the equipment, with no lock taken.
			return _equipment.MaxCameraCount;
		}
	}
}
