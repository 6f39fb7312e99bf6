/*
 * A Button that never draws the focus rectangle, even when it is reached from the keyboard.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditorNV
{
    /// <summary>
    /// 設定画面のボタン（フォーカス枠を描かない）
    /// </summary>
    public class ButtonExt : Button
    {
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
