namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.TimeLineControl
{
    /// <summary>
    /// タイムラインの操作イベントハンドラ
    /// </summary>
    public delegate void TimeLineControlEventHandler(object sender, TimeLineControlEventArgs e);
}
