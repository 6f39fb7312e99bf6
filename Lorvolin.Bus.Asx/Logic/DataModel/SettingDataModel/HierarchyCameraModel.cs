/*
 * Serializable link placing a camera in a hierarchy node, with ListOfOrder giving its position
 * among that node's entries.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 階層設定内映像のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HierarchyCameraModel
    {
        public int CameraID { get; set; }
        public int HierarchyID { get; set; }
        public int ListOfOrder { get; set; }
    }
}
