/*
 * Places one icon on the map named by ParentMapName at a double X/Y position, and MapDisplayOrder
 * gives its order among icons.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// マップアイコンのデータモデルクラス
    /// </summary>
    [Serializable]
    public class MapIconDataModel
    {
        public int MapIconSeq { get; set; }
        public double MapXPosition { get; set; }
        public double MapYPosition { get; set; }
        public string ParentMapName { get; set; }
        public int MapDisplayOrder { get; set; }
    }
}
