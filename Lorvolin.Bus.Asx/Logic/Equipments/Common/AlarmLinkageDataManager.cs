/*
 * Finds the camera group to show for an alarm. On every call it reads all alarm linkage settings
 * from the database and returns the group of the first row that matches the equipment, the camera
 * and the alarm type. The face alarm name from AlarmLinkageManager is resolved once before the
 * loop. GrpAlarmMsg is shared state that this class only stores.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// アラーム連動（アラームで表示するカメラグループ）の参照
    /// アラームの機器・カメラ・アラーム種別に一致する連動設定（T_MALARM_LINKAGE）のグループを返す。
    /// 一致の決め方は外部機器連動（ExDeviceInfoModule）と同じ（カメラ 0 は機器の全カメラ、種別名 ALL は全アラーム）。
    /// </summary>
    public class AlarmLinkageDataManager
    {
        private static readonly AlarmLinkageDataManager _instance = new AlarmLinkageDataManager();

        public static AlarmLinkageDataManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 連動中のグループを表示させたアラームのメッセージ（連動していなければ空）
        /// </summary>
        public string GrpAlarmMsg { get; set; } = string.Empty;

        /// <summary>
        /// アラームに連動するカメラグループ
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="privacyCameraId">プライバシーガード側のカメラID</param>
        /// <param name="message">アラームのメッセージ（アラーム種別名）</param>
        /// <param name="mode">顔照合アラームの種別（0 は顔照合以外）</param>
        /// <returns>グループ番号（連動なしは 0）</returns>
        public int GetGroupSeq(int equipmentId, int cameraId, int privacyCameraId, string message, int mode)
        {
            Collection<AlarmLinkageModel> linkages = null;
            // A failed read or a null list logs an error and returns 0, the same value as "no
            // linkage", so callers cannot tell the two apart.
            if (ASDBRemoteObjectWrapper.GetAlarmLinkageSetting(ref linkages) != 0 || linkages == null)
            {
                APLog.Print("AlarmLinkageDataManager", APLog.LogLevel.ERROR, "GetAlarmLinkageSetting() 取得失敗");
                return 0;
            }
            string alarmName = AlarmLinkageManager.Instance.GetFaceAlarmName(message, mode);
            foreach (AlarmLinkageModel linkage in linkages)
            {
                if (linkage.EquipmentID != equipmentId)
                {
                    continue;
                }
                // Camera 0 matches any camera; otherwise either the alarm's own camera or its
                // privacy-guard camera may match.
                if (linkage.CameraID != 0 && linkage.CameraID != cameraId && linkage.CameraID != privacyCameraId)
                {
                    continue;
                }
                AlarmInfo alarm;
                // A row whose alarm type is missing from AlrarmLinkageInfoList matches every
                // alarm, as ALL does. Otherwise the stored name must equal the resolved alarm name
                // exactly.
                if (!AlarmLinkageManager.Instance.AlrarmLinkageInfoList.TryGetValue(linkage.AlarmType, out alarm)
                    || alarm.AlarmName == "ALL" || alarm.AlarmName == alarmName)
                {
                    // Settings order decides ties: the first matching row wins even when a later
                    // row is more specific.
                    return linkage.GroupSeq;
                }
            }
            return 0;
        }
    }
}
