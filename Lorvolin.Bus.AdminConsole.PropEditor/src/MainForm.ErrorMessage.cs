/*
 * Shows an error box owned by this form; the argument order flips, with the title ID first, when
 * passed to CommonControl.ShowErrMsgBox.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    public partial class MainForm
    {
        /// <summary>
        /// エラーメッセージを表示する（文言IDで指定）
        /// </summary>
        /// <param name="wordText">本文の文言ID</param>
        /// <param name="wordTitle">タイトルの文言ID</param>
        public void ShowErrMsg(uint wordText, uint wordTitle)
        {
            CommonControl.ShowErrMsgBox(this, (int)wordTitle, (int)wordText);
        }
    }
}
