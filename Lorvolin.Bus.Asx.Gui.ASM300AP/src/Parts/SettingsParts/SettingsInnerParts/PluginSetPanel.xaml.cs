/*
 * Code-behind for a plug-in panel whose properties pass straight through to the path text box, the
 * info text block and the install button. Clicking either button calls the FilePath or Install
 * delegate with the text currently in the path box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    public partial class PluginSetPanel : System.Windows.Controls.UserControl
    {
        /*
         * Public
         */
        public PluginSetPanel()
        {
            InitializeComponent();
        }

        public string PluginPath
        {
            // Reads and writes the text box directly, so the value always reflects the user's
            // edits.
            get => txtPluginPath.Text;
            set => txtPluginPath.Text = value;
        }

        public string PluginInfo
        {
            get => tbPluginInfo.Text;
            set => tbPluginInfo.Text = value;
        }

        public bool InstallButtonIsEnabled
        {
            get => InstallButton.IsEnabled;
            set => InstallButton.IsEnabled = value;
        }

        public string InstallButtonName
        {
            // The cast throws if Content has been set to something other than a string.
            get => (string) InstallButton.Content;
            set => InstallButton.Content = value;
        }

        /// <summary>
        /// Whether the plug-in information is read-only. It is shown in a TextBlock, so it always is.
        /// </summary>
        public bool PluginInfoReadOnly { get; set; } = true;

        public Visibility InstallButtonVisible
        {
            get => InstallButton.Visibility;
            set => InstallButton.Visibility = value;
        }

        /*
         * Public Event
         */
        public delegate void FilePathHandler(object sender, FilePathArgs cla);
        public delegate void InstallHandler(object sender, InstallArgs cla);

        public class FilePathArgs : EventArgs
        {
            private string _name;

            public FilePathArgs(EventArgs ea, string name)
            {
                _name = name;
            }

            public string Name
            {
                get { return _name; }
            }
        }

        public class InstallArgs : EventArgs
        {
            private string _name;
            public InstallArgs(EventArgs ea, string name)
            {
                _name = name;
            }

            public string Name
            {
                get { return _name; }
            }
        }

        /// <summary>
        /// These are plain delegate fields, not events: assigning with = replaces any earlier
        /// handler, and a click does nothing while the field is null.
        /// </summary>
        public FilePathHandler FilePath;
        public InstallHandler Install;

        /*
         * InnerEvent
         */
        private void PluginPathButton_Click(object sender, RoutedEventArgs e)
        {
            if (FilePath != null)
            {
                // Passes the path box text as it stands; the panel itself neither picks nor checks
                // a file.
                FilePath(this, new FilePathArgs(e, txtPluginPath.Text));
            }
        }

        private void InstallButton_Click(object sender, RoutedEventArgs e)
        {
            if (Install != null)
            {
                // Install receives the same current path text as FilePath.
                Install(this, new InstallArgs(e, txtPluginPath.Text));
            }
        }
    }
}
