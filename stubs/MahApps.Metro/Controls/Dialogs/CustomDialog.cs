// Stand-in for MahApps.Metro.Controls.Dialogs.CustomDialog (outside WPF library).
namespace MahApps.Metro.Controls.Dialogs
{
    public class CustomDialog : BaseMetroDialog
    {
    }
}
