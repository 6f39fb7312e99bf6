using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索対象機器情報
    /// </summary>
    public class SearchTargetEquipmentInfo
    {
        /// <summary>
        /// 機器ID
        /// </summary>
        public int EquipmentId { get; set; }

        /// <summary>
        /// 検索対象のカメラIDリスト
        /// </summary>
        public Collection<int> TargetCameraIdList { get; } = new Collection<int>();
    }
}
