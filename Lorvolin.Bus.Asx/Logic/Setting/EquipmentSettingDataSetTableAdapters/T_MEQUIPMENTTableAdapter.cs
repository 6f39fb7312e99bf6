namespace Lorvolin.Bus.Asx.Logic.Setting.EquipmentSettingDataSetTableAdapters
{
    /// <summary>
    /// T_MEQUIPMENT の TableAdapter
    /// </summary>
    /// <remarks>
    /// EquipmentSetting はこの名前空間を using するだけで、行の読み込みは SQLiteDBConnection で行うため、
    /// 呼び出されるメンバーは無い。
    /// </remarks>
    public class T_MEQUIPMENTTableAdapter
    {
    }
}
