/*
 * Maps the client's equipment types onto DBEquipmentType values, so casting between the two enums
 * keeps the same meaning.
 */
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 運用クライアントの定数
    /// </summary>
    public static class AsmConst
    {
        /// <summary>機器種別（T_MEQUIPMENT の EQUIPMENT_TYPE、DBEquipmentType の値）</summary>
        public enum EquipmentType
        {
            RecorderEquipment = DBEquipmentType.Recorder,
            MultiCamera = DBEquipmentType.Camera,
            MultiBarChannel = DBEquipmentType.Encoder,
        }
    }
}
