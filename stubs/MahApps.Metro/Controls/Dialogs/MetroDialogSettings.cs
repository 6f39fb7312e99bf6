// Stand-in for MahApps.Metro.Controls.Dialogs.MetroDialogSettings (outside WPF library).
namespace MahApps.Metro.Controls.Dialogs
{
    public class MetroDialogSettings
    {
    }
}
