/*
 * A WPF user control that shows one installed plugin's title, version and state, with uninstall
 * and license registration buttons. The text and enabled properties read and write named elements
 * from the XAML markup, so they work only after the constructor has run. Each button click calls a
 * public delegate with the name stored in PluginName, which stays null unless a caller sets it
 * first.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    public partial class PluginInstalledPanel : UserControl
    {
        public PluginInstalledPanel()
        {
            InitializeComponent();
        }

        public string Title
        {
            get => PluginTitle.Text;
            set => PluginTitle.Text = value;
        }
        public string Version
        {
            get => PluginVersion.Text;
            set => PluginVersion.Text = value;
        }
        public string State
        {
            get => PluginState.Text;
            set => PluginState.Text = value;
        }
        /// <summary>
        /// A disabled button raises no Click, so setting this to false also keeps the Uninstall
        /// delegate from being called from this control.
        /// </summary>
        public bool UninstallButtonIsEnabled
        {
            get => UninstallButton.IsEnabled;
            set => UninstallButton.IsEnabled = value;
        }
        public bool LicenseRegistrationButtonIsEnabled
        {
            get => LicenseRegistrationButton.IsEnabled;
            set => LicenseRegistrationButton.IsEnabled = value;
        }

        /// <summary>
        /// This value is shown nowhere in the control; it is only passed on to the Uninstall and
        /// LicenseRegistration delegates.
        /// </summary>
        private string _pluginName;
        public string PluginName { get => _pluginName; set => _pluginName = value; }

        /* アンインストール */
        public delegate void UninstallHandler(object sender, UninstallArgs cla);
        /// <summary>
        /// This is a public delegate field, not an event, so an assignment with = replaces any
        /// handlers already attached.
        /// </summary>
        public UninstallHandler Uninstall;
        public class UninstallArgs : EventArgs
        {
            private string _name;
            private string _displayName;
            /// <summary>
            /// The ea argument is not stored; only the name and display name are kept.
            /// </summary>
            public UninstallArgs(EventArgs ea, string name, string displayName)
            {
                _name = name;
                _displayName = displayName;
            }

            public string Name { get => _name; }
            public string DisplayName { get => _displayName; }
        }

        /* ライセンス登録 */
        public delegate void LicenseRegistrationHandler(object sender, LicenseRegistrationArgs cla);
        public LicenseRegistrationHandler LicenseRegistration;

        /// <summary>
        /// アンインストールボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UninstallButton_Click(object sender, RoutedEventArgs e)
        {
            if (Uninstall != null)
            {
                // DisplayName is read from the title text at click time, so it matches the latest
                // Title value.
                Uninstall(this, new UninstallArgs(e, _pluginName, PluginTitle.Text));
            }
        }

        public class LicenseRegistrationArgs : EventArgs
        {
            private string _name;
            public LicenseRegistrationArgs(EventArgs ea, string name)
            {
                _name = name;
            }

            public string Name { get => _name; }
        }

        /// <summary>
        /// ライセンス登録ボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicenseRegistrationButton_Click(object sender, RoutedEventArgs e)
        {
            // When no handler is assigned, the click does nothing.
            if (LicenseRegistration != null)
            {
                LicenseRegistration(this, new LicenseRegistrationArgs(e, _pluginName));
            }
        }
    }
}
