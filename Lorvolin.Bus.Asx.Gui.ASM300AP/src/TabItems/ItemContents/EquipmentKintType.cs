/*
 * EDGE takes its number from DBEquipmentType.Edge and so follows that enum, while ASM200 is fixed
 * at 200.
 */
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// エリアの機器種別（ImageInfo.equipmentType、DBEquipmentType の値。ASM200 は製品の値ではない）
    /// </summary>
    public enum EquipmentKintType
    {
        EDGE = DBEquipmentType.Edge,
        ASM200 = 200,
    }
}
