namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// ツリー項目のタイトル編集の確定を受けるハンドラ(e.Cancel を true にすると編集を取り消す)
    /// </summary>
    /// <param name="sender">編集されたツリー項目</param>
    /// <param name="e">新旧のタイトル</param>
    public delegate void TitleEditEventHandler(object sender, TitleEditEventArgs e);
}
