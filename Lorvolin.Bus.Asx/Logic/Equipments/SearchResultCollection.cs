using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 検索結果のコレクション
    /// </summary>
    public class SearchResultCollection : List<SearchResultItem>
    {
    }
}
