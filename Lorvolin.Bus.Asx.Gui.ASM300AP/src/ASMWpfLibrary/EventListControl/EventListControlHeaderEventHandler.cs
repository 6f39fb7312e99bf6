namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl
{
    /// <summary>
    /// 一覧のヘッダ選択(並べ替え)イベントハンドラ
    /// 利用側が並べ替えてSetEventDataで戻し、実際に使った昇順/降順を返す
    /// </summary>
    public delegate bool EventListControlHeaderEventHandler(object sender, EventListControlHeaderEventArgs e);
}
