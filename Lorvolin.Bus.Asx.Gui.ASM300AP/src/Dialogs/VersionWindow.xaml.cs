/*
 * About box that shows the product name and file version from the entry assembly's version
 * resource; OK closes it.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// バージョン情報(製品名と運用アプリのファイルバージョン)
    /// </summary>
    public partial class VersionWindow : Window
    {
        public VersionWindow()
        {
            InitializeComponent();
            // Falls back to the running assembly when no managed entry assembly exists.
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(asm.Location);
            ProductText.Text = info.ProductName;
            VersionText.Text = "Ver. " + info.FileVersion;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
