/*
 * Reuses UserDataModel but redeclares eight of its properties with the same names, which hides the
 * base ones. Each keeps its own backing field, so a value set through this type is not seen when
 * the object is read as UserDataModel, and the reverse also holds.
 */
using System;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 管理者ユーザー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class AdminUserSettingModel : UserDataModel
    {
        public int AdminFlag { get; set; }
        public int IndividualGroupSetting { get; set; }
        public string Password { get; set; }
        public int StartMonitorGroup { get; set; }
        public int StartMonitorSequence { get; set; }
        public int StartMonitorStatus { get; set; }
        public string UserId { get; set; }
        public int UserSeq { get; set; }
    }
}
