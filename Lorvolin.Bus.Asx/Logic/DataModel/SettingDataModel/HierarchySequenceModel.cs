/*
 * Serializable link placing a sequence in a hierarchy node, with the sequence's name, detail text
 * and its order within the node.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 階層設定内シーケンスのデータモデルクラス
    /// </summary>
    [Serializable]
    public class HierarchySequenceModel
    {
        public int HierarchyID { get; set; }
        public int ListOfOrder { get; set; }
        public string SequenceDetail { get; set; }
        public int SequenceID { get; set; }
        public string SequenceName { get; set; }
    }
}
