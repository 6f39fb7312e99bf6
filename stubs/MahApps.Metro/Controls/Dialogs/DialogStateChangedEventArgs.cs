// Stand-in for MahApps.Metro.Controls.Dialogs.DialogStateChangedEventArgs (outside WPF library).
using System;

namespace MahApps.Metro.Controls.Dialogs
{
    public class DialogStateChangedEventArgs : EventArgs
    {
    }
}
