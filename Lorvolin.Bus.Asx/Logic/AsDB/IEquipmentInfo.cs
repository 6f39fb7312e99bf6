using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// 機器情報取得コマンド("EquipmentInfo")
    /// </summary>
    public interface IEquipmentInfo
    {
        /// <summary>
        /// 機器IDの機器をカメラ付きで取得する（0:正常）
        /// </summary>
        int GetEquipmentInfo(int equipmentId, out EquipmentModel equipment);
    }
}
