namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索条件
    /// </summary>
    public class SearchCondition
    {
    }
}
