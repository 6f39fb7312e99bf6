/*
 * Serializable link placing a camera group in a hierarchy node, carrying the group's name, detail
 * text and screen count plus its order within the node.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 階層設定内グループのデータモデルクラス
    /// </summary>
    [Serializable]
    public class HierarchyGroupModel
    {
        public string GroupDetail { get; set; }
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public int HierarchyID { get; set; }
        public int ListOfOrder { get; set; }
        public int ScreenCount { get; set; }
    }
}
