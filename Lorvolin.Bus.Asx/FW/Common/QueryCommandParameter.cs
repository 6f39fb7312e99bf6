using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// コマンド問い合わせ（CommandManager.QueryCommand）のパラメータ
    /// </summary>
    public class QueryCommandParameter : IQueryParameter
    {
        /// <summary>
        /// 対象の機器ID（カメラIDは配下の機器）
        /// </summary>
        public int? EquipmentId { get; set; }
    }
}
