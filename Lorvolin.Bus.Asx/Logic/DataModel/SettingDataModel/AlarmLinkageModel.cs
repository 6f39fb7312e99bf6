/*
 * Links an alarm, given by its type and user-defined IVMD ID, to a camera, equipment and group by
 * their IDs.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// アラーム連動設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AlarmLinkageModel
    {
        public int AlarmLinkageID { get; set; }
        public int AlarmType { get; set; }
        public int CameraID { get; set; }
        public int EquipmentID { get; set; }
        public int GroupSeq { get; set; }
        public int IvmdUserDefinedId { get; set; }
    }
}
