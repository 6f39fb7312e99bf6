using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// エリアの機器の分類（ImageInfo.equipmentType、DBEquipmentType の値）
    /// </summary>
    public enum EquipCategoryConstant
    {
        /// <summary>保存機器（録画機）</summary>
        StorageEquipment = DBEquipmentType.Recorder,
    }
}
