/*
 * Serializable record mapping an external-link group number to a camera group, its name and the
 * screen count it uses.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 外部連携グループ番号設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ExternalGroupNumberSettingModel
    {
        public int ExternalGroupId { get; set; }
        public int ScreenCount { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
    }
}
