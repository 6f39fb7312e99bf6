using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器一覧の取得対象（GetEquipmentInfoList の機器種別）
    /// </summary>
    public enum OperationType : short
    {
        /// <summary>運用画面のカメラ（機器追加画面の同じ処理が取得する DBEquipmentType.Camera と同じ）</summary>
        Operation = DBEquipmentType.Camera,
    }
}
