/*
 * Serializable description of one external-device linkage. It records what triggers the linkage
 * (alarm type, category, camera, equipment, four thresholds, iVMD user-defined ID), which action
 * runs, and that action's parameters, such as buzzer file and pattern, lighting, PTZ preset,
 * message text and mail recipients.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部機器連動設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExDeviceLinkageModel
    {
        public ActionType Action { get; set; }
        public int ActionTargetID { get; set; }
        public int AlarmType { get; set; }
        public string BuzzerFilePath { get; set; }
        public int BuzzerTime { get; set; }
        public BuzzerPattern BuzzerType { get; set; }
        /// <summary>
        /// Initialised to an empty dictionary, so callers can add entries without a null check.
        /// Each int key maps to a collection of LinkageCamData (camera ID plus GUID). The setter
        /// can still replace it with null.
        /// </summary>
        public Dictionary<int, Collection<LinkageCamData>> CamIDList { get; set; } = new Dictionary<int, Collection<LinkageCamData>>();
        public int CameraID { get; set; }
        public int Category { get; set; }
        public int EquipmentID { get; set; }
        public int ExDeviceLinkageID { get; set; }
        public int IvmdUserDefinedId { get; set; }
        public int LightingTime { get; set; }
        public LightingPattern LightingType { get; set; }
        public string Message { get; set; }
        public int PTZPreset { get; set; }
        public double Threshold1 { get; set; }
        public double Threshold2 { get; set; }
        public double Threshold3 { get; set; }
        public double Threshold4 { get; set; }
        public string Title { get; set; }
        // Group is 4: the linkage window selects value 4 as its default (Group).
        public enum ActionType { ExDevice, PTZPreset, Buzzer, Mail, Group, SentMail }
        /// <summary>
        /// BuzzerPattern and LightingPattern each declare one member with value 0, which is also
        /// the default of every property typed with them.
        /// </summary>
        public enum BuzzerPattern { Nothing }
        public enum LightingPattern { None }
        /// <summary>
        /// Four further buzzer patterns, numbered like Threshold1 to Threshold4. Each starts as
        /// Nothing.
        /// </summary>
        public BuzzerPattern BuzzerType1 { get; set; }
        public BuzzerPattern BuzzerType2 { get; set; }
        public BuzzerPattern BuzzerType3 { get; set; }
        public BuzzerPattern BuzzerType4 { get; set; }
        /// <summary>
        /// Starts as an empty list of recipient entries rather than null.
        /// </summary>
        public List<MailSettingData> MailSettingList { get; set; } = new List<MailSettingData>();
    }
}
