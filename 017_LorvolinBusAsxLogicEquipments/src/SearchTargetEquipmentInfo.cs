namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索対象機器情報
    /// </summary>
    public class SearchTargetEquipmentInfo
    {
    }
}
