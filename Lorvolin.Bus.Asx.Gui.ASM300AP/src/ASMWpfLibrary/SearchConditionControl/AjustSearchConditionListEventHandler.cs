using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl
{
    /// <summary>
    /// 検索対象の一覧調整イベントハンドラ(行で選べる検索対象の一覧を返す)
    /// </summary>
    public delegate List<string> AjustSearchConditionListEventHandler(object sender, AjustSearchConditionListEventArgs e);
}
