// Stand-in for MahApps.Metro.Controls.Dialogs.BaseMetroDialog (outside WPF library): the content of
// a dialog that DialogManager shows in a plain window over its owner.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    public abstract class BaseMetroDialog : ContentControl
    {
        /// <summary>表示中のウィンドウ（DialogManager が設定する）</summary>
        internal Window HostWindow { get; set; }
    }
}
