/*
 * Serializable hierarchy node holding its own ID, a parent ID, a name, detail text and its order
 * among sibling entries.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 階層設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HierarchySettingModel
    {
        public int HierarchyID { get; set; }
        public int ListOfOrder { get; set; }
        public string NodeDetail { get; set; }
        public string NodeName { get; set; }
        public int ParentID { get; set; }
    }
}
