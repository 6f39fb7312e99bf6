namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// 一覧の行選択イベントハンドラ
    /// </summary>
    public delegate void EventListControlItemEventHandler(object sender, EventListControlItemEventArgs e);
}
