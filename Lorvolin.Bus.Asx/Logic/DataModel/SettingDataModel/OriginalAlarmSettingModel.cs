/*
 * Serializable settings for receiving the custom alarm: an on/off flag, the port number and a
 * management key.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 独自アラーム設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class OriginalAlarmSettingModel
    {
        public bool OriginalAlarmReceptionFlag { get; set; }
        public int OriginalPortNo { get; set; }
        public int ManagementSeq { get; set; }
    }
}
