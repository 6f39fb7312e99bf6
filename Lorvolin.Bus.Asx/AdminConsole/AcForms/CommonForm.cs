/*
 * Gives admin console input dialogs a shared look: a fixed background colour, no taskbar entry and
 * no maximize or minimize buttons.
 */
using System.Drawing;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 管理コンソールの入力ダイアログ共通フォーム
    /// </summary>
    public class CommonForm : CmnForm
    {
        public CommonForm()
        {
            BackColor = Color.FromArgb(65, 97, 131);
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
