/*
 * Exposes the recorder and edge recorder values of DBEquipmentType as int constants, for
 * comparison with integer equipment type fields.
 */
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 機器ツリーのノードの種別（エリアの機器種別 ImageInfo.equipmentType、DBEquipmentType の値）
    /// </summary>
    public static class TreeNodeManager
    {
        public const int TREE_RECORDER = (int)DBEquipmentType.Recorder;
        public const int TREE_EDGE_RECORDER = (int)DBEquipmentType.Edge;
    }
}
