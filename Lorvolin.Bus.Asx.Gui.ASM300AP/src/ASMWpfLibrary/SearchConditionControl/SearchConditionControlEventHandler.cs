using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl
{
    /// <summary>
    /// 検索対象の選択肢取得イベントハンドラ(選択肢の一覧を返す。無い時はnull)
    /// </summary>
    public delegate List<string> SearchConditionControlEventHandler(object sender, SearchConditionControlEventArgs e);
}
