using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// Interaction logic for AsmAutoLoginDialog.xaml
    /// </summary>
    public partial class AsmAutoLoginDialog : CustomDialog
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsmAutoLoginDialog()
        {
            // Only builds the XAML content; the dialog has no logic of its own.
            InitializeComponent();
        }

    }
}
