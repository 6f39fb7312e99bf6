namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// 一覧の絞込み完了イベントハンドラ
    /// </summary>
    public delegate void EventListControlFilterEventHandler(object sender, EventListControlFilterEventArgs e);
}
