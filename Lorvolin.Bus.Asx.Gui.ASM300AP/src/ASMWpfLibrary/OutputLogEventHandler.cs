namespace Lorvolin.Bus.Asx.Gui.ASMWpfLibrary
{
    /// <summary>
    /// WPFコントロールのログ出力イベントハンドラ
    /// (コントロール内の操作・エラーを利用側のログへ渡す)
    /// </summary>
    /// <param name="sender">ログを出したコントロール</param>
    /// <param name="e">ログ内容</param>
    public delegate void OutputLogEventHandler(object sender, OutputLogEventArgs e);
}
