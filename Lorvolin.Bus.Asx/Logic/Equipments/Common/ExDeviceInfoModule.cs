/*
 * Looks up the external-device setting and picks the linkage setting that applies to an alarm. The
 * three public getters differ only in the action type they pass to Find. Find reads every linkage
 * from the database on each call and returns the first one whose action, equipment, camera,
 * category (for face-match alarms) and alarm message all match. It returns null when nothing
 * matches and also when the database read fails.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 外部機器（ランプ・ブザー）設定とアラーム連動設定の参照
    /// アラームの機器・カメラ・メッセージ（顔照合はカテゴリ）に一致する連動設定を返す。
    /// </summary>
    public class ExDeviceInfoModule
    {
        /// <summary>
        /// 外部機器設定を取得する
        /// </summary>
        /// <returns>外部機器設定（取得できないときは未使用の設定）</returns>
        public ExDeviceSetting GetExDeviceSetting()
        {
            ExDeviceSetting setting = new ExDeviceSetting();
            // On a failed read a new default setting is returned instead of null, so callers need
            // no null check.
            if (ASDBRemoteObjectWrapper.GetExDeviceSetting(ref setting) != 0 || setting == null)
            {
                APLog.Print("ExDeviceInfoModule", APLog.LogLevel.ERROR, "GetExDeviceSetting() 取得失敗");
                return new ExDeviceSetting();
            }
            return setting;
        }

        /// <summary>
        /// ランプ＆ブザー（外部機器）連動の設定を取得する
        /// </summary>
        public ExDeviceLinkageModel GetExDeviceAlarmInfo(int equipmentId, int cameraId, int privacyCameraId, string message, int category, int areaId, int mode)
        {
            return Find(ExDeviceLinkageModel.ActionType.ExDevice, equipmentId, cameraId, privacyCameraId, message, category, mode);
        }

        /// <summary>
        /// カメラプリセット連動の設定を取得する
        /// </summary>
        public ExDeviceLinkageModel GetPTZPresetAlarmInfo(int equipmentId, int cameraId, int privacyCameraId, string message, int category, int areaId, int mode)
        {
            return Find(ExDeviceLinkageModel.ActionType.PTZPreset, equipmentId, cameraId, privacyCameraId, message, category, mode);
        }

        /// <summary>
        /// ブザー（PC）連動の設定を取得する
        /// </summary>
        public ExDeviceLinkageModel GetBuzzerAlarmInfo(int equipmentId, int cameraId, int privacyCameraId, string message, int category, int areaId, int mode)
        {
            return Find(ExDeviceLinkageModel.ActionType.Buzzer, equipmentId, cameraId, privacyCameraId, message, category, mode);
        }

        /// <summary>
        /// 動作・機器・カメラ・アラームが一致する最初の連動設定を探す（設定は毎回データベースから読む）
        /// </summary>
        private ExDeviceLinkageModel Find(ExDeviceLinkageModel.ActionType action, int equipmentId, int cameraId, int privacyCameraId, string message, int category, int mode)
        {
            List<ExDeviceLinkageModel> linkages = new List<ExDeviceLinkageModel>();
            if (ASDBRemoteObjectWrapper.GetExDeviceLinkage(ref linkages) != 0 || linkages == null)
            {
                APLog.Print("ExDeviceInfoModule", APLog.LogLevel.ERROR, "GetExDeviceLinkage() 取得失敗");
                return null;
            }
            foreach (ExDeviceLinkageModel linkage in linkages)
            {
                // Linkages are tested in the order the database returns them, so when several
                // match, the earliest wins.
                if (linkage.Action != action || linkage.EquipmentID != equipmentId)
                {
                    continue;
                }
                // カメラ 0 は機器全体
                if (linkage.CameraID != 0 && linkage.CameraID != cameraId && linkage.CameraID != privacyCameraId)
                {
                    continue;
                }
                // 顔照合アラームはカテゴリも一致すること
                if (mode != 0 && linkage.Category != category)
                {
                    continue;
                }
                if (IsAlarmMatch(linkage, message))
                {
                    return linkage;
                }
            }
            return null;
        }

        /// <summary>
        /// 連動設定のアラームがメッセージに一致するか
        /// メッセージ指定があればそのメッセージ、無ければ異常種別（AlarmLinkageManager）の名称に一致すること
        /// （異常種別 "ALL" はすべてに一致。異常種別の定義が無い種別は、そのカメラのアラームすべてに一致）
        /// </summary>
        private static bool IsAlarmMatch(ExDeviceLinkageModel linkage, string message)
        {
            // A non-empty Message takes precedence and must equal the alarm message exactly,
            // including case.
            if (!string.IsNullOrEmpty(linkage.Message))
            {
                return linkage.Message == message;
            }
            AlarmInfo alarm;
            // Otherwise AlarmType is looked up in AlarmLinkageManager; a type with no entry falls
            // through and matches every message.
            if (AlarmLinkageManager.Instance.AlrarmLinkageInfoList.TryGetValue(linkage.AlarmType, out alarm))
            {
                return alarm.AlarmName == "ALL" || alarm.AlarmName == message;
            }
            return true;
        }
    }
}
