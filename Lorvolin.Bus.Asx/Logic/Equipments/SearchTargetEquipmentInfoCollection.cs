using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 検索対象機器情報のコレクション
    /// </summary>
    public class SearchTargetEquipmentInfoCollection : List<SearchTargetEquipmentInfo>
    {
    }
}
