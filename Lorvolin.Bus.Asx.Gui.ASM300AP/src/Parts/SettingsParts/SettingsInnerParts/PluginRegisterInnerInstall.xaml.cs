/*
 * Lets an administrator pick a signed plugin package, check it, and install, upgrade or uninstall
 * the MSI inside it, then shows the installed plugins as panels. A package is copied to the temp
 * folder and checked by AnalyzePlgFile, which writes out the MSI and checks a name hash and a
 * content hash. The file dialog only previews the package; the install handler copies and checks
 * it again before running msiexec elevated. An upgrade runs as two chained processes: an uninstall
 * whose exit handler starts the install, which the _versionup flag routes. Each exit handler runs
 * on the UI thread, then reloads the list, writes registry entries and the system log, and usually
 * restarts the service manager and the OS.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// PluginRegisterInnerInstall.xaml の相互作用ロジック
    /// </summary>
    public partial class PluginRegisterInnerInstall : Grid
    {
        /// <summary>
        /// Handler type for ChangeScreen; the args carry only a screen index.
        /// </summary>
        public delegate void ChangeScreenHandler(object sender, ChangeScreenArgs cla);
        /// <summary>
        /// Handler type for ClosePluginMonitor; the args carry the vendor_product name of the
        /// plugin about to be removed.
        /// </summary>
        public delegate void ClosePluginMonitorHandler(object sender, ClosePluginMonitorArgs cla);

        /// <summary>
        /// Raised only from a plugin panel's license registration button, always with index 0.
        /// </summary>
        public event ChangeScreenHandler ChangeScreen;
        /// <summary>
        /// Raised just before msiexec uninstalls a plugin, for both a plain uninstall and the first
        /// half of an upgrade.
        /// </summary>
        public event ClosePluginMonitorHandler ClosePluginMonitor;

        /// <summary>
        /// MSI extracted by the install-time analysis; deleted in P_InstallExited once msiexec has
        /// finished.
        /// </summary>
        private string _msiPath;
        /// <summary>
        /// The *File fields hold what the file dialog preview read from the chosen package; they
        /// drive the confirmation prompt and are cleared when the preview fails.
        /// </summary>
        private string _productNameFile;
        /// <summary>
        /// The *Install fields come from the second analysis in PluginSet_Install and are read
        /// again when the install process exits.
        /// </summary>
        private string _productNameInstall;
        /// <summary>
        /// The *Uninstall fields are set in Plugin_Uninstall and read in P_UninstallExited for the
        /// registry delete and the log entry.
        /// </summary>
        private string _productNameUninstall;
        private string _displayNameFile;
        private string _displayNameInstall;
        private string _displayNameUninstall;
        private string _versionFile;
        private string _versionInstall;
        private string _versionUninstall;
        private string _vendorFile;
        private string _vendorInstall;
        private string _vendorUninstall;
        /// <summary>
        /// True while an upgrade is running (uninstall, then install). It tells P_UninstallExited
        /// to chain StartInstall and P_InstallExited to log and reboot as an upgrade; it is reset
        /// to false after the install exit.
        /// </summary>
        private bool _versionup;

        /// <summary>
        /// Base registry path under HKLM for the OtherPluginsInfo list, chosen once by RegistryMove
        /// from two candidate paths.
        /// </summary>
        private readonly string _subKeyASM300 = RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300");

        public PluginRegisterInnerInstall()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wires the setting panel's browse and install events and builds the installed-plugin list
        /// from the already loaded add-ons.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Kept disabled until the permission, file and count checks below have run.
            this.PluginSet.InstallButton.IsEnabled = false;
            this.PluginSet.Install += new PluginSetPanel.InstallHandler(this.PluginSet_Install);
            this.PluginSet.FilePath += new PluginSetPanel.FilePathHandler(this.PluginSet_FilePath);
            // false: show the current AddOnManager contents without unloading and reloading them.
            this.UpdatePluginInfoList(false);
            // true counts toward the install limit, because no package is chosen yet that could be
            // an upgrade.
            this.PluginSet.InstallButton.IsEnabled = this.UpdateInstallButtonCheck(true);
        }

        /// <summary>
        /// Browse handler: lets the user pick a .plg file, previews its product and version, and
        /// sets the install button's label and state to match.
        /// </summary>
        private void PluginSet_FilePath(object sender, PluginSetPanel.FilePathArgs cla)
        {
            try
            {
                var ofd = new Microsoft.Win32.OpenFileDialog();
                bool check = false;

                ofd.Filter = "plg files(*.plg)|*.plg";
                // Reopens the dialog in the folder of the file already chosen; otherwise it starts
                // on the desktop.
                if (File.Exists(this.PluginSet.txtPluginPath.Text))
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(this.PluginSet.txtPluginPath.Text);
                    ofd.FileName = Path.GetFileName(this.PluginSet.txtPluginPath.Text);
                }
                else
                {
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                }

                if (ofd.ShowDialog() == true)
                {
                    // Wait cursor covers the copy and the analysis, which extracts and hashes the
                    // whole MSI.
                    Mouse.OverrideCursor = Cursors.Wait;

                    this.PluginSet.txtPluginPath.Text = ofd.FileName;
                    if (File.Exists(ofd.FileName))
                    {
                        // The package is checked from a temp copy under the same name, e.g.
                        // C:\p\x.plg becomes %TEMP%\x.plg, and the MSI is written beside that
                        // copy.
                        string temppath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(ofd.FileName);
                        if (CopyPlgFile(ofd.FileName, temppath))
                        {
                            string msiPath = null;
                            string keyInstallType = null;
                            // The second out value receives the MSI Manufacturer, which is stored
                            // as the vendor. The hex of the header vendor bytes goes to
                            // keyInstallType, which the preview does not use. The MSI path is
                            // discarded here because installing always analyses the package again.
                            int ret = AnalyzePlgFile(temppath, out msiPath, out _vendorFile, out this._productNameFile, out this._displayNameFile, out this._versionFile, out keyInstallType);

                            // Cleared before any message box so the dialog shows a normal cursor.
                            Mouse.OverrideCursor = null;
                            if (ret == 0)
                            {
                                check = true;
                                // A match in the loaded add-on names (Manufacturer_ProductName)
                                // means this package would upgrade an installed plugin.
                                if (AddOnManager.Instance.Name.Contains(_vendorFile + "_" + _productNameFile))
                                {
                                    string[] ssp = this._versionFile?.Split(new Char[] { '.' });
                                    // Shows the version as major.minorbuild: "1.2.3" becomes
                                    // "1.23" and any fourth part is dropped.
                                    string version = string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2]);
                                    this.PluginSet.PluginInfo = string.Format(SettingResource.PLUGIN_REGISTER_PART_013, this._displayNameFile, version);
                                    this.PluginSet.InstallButtonName = SettingResource.PLUGIN_REGISTER_PART_010;
                                    // false skips the plugin count limit, because an upgrade does
                                    // not add a plugin.
                                    this.PluginSet.InstallButton.IsEnabled = this.UpdateInstallButtonCheck(false);
                                }
                                else
                                {
                                    string[] ssp = this._versionFile?.Split(new Char[] { '.' });
                                    string version = string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2]);
                                    this.PluginSet.PluginInfo = string.Format(SettingResource.PLUGIN_REGISTER_PART_012, this._displayNameFile, version);
                                    this.PluginSet.InstallButtonName = SettingResource.PLUGIN_REGISTER_PART_002;
                                    // A new install is only enabled while the number of installed
                                    // top-level plugins is below the configured maximum.
                                    this.PluginSet.InstallButton.IsEnabled = this.UpdateInstallButtonCheck(true);
                                }
                            }
                            else if (ret == -1)
                            {
                                // なりすましのファイルの場合
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_006, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            }
                            else if (ret == -2)
                            {
                                // 展開失敗
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_007, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            }
                            else
                            {
                                // その他
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_002, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            }
                        }
                    }

                    // Any failed step (missing file, failed copy, nonzero result) clears the
                    // preview fields and disables the button, so stale values cannot reach the
                    // install prompt.
                    if (!check)
                    {
                        this.PluginSet.PluginInfo = string.Empty;
                        this.PluginSet.InstallButtonName = SettingResource.PLUGIN_REGISTER_PART_002;
                        this.PluginSet.InstallButton.IsEnabled = false;
                        this._productNameFile = null;
                        this._displayNameFile = null;
                        this._versionFile = null;
                        this._vendorFile = null;
                    }
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the cursor override stays in place if the throw
                // happens while it is set.
                APLog.Print("PluginRegisterPart", APLog.LogLevel.ERROR, "PluginSet_FilePath ex=" + ex);
            }
        }

        /// <summary>
        /// Install handler: confirms, copies and checks the package again, enforces the version and
        /// platform rules, then runs msiexec directly or through an uninstall first.
        /// </summary>
        private void PluginSet_Install(object sender, PluginSetPanel.InstallArgs cla)
        {
            try
            {
                MessageBoxResult result = MessageBoxResult.None;
                // The prompt uses the version from the file dialog preview, not from the second
                // analysis below.
                string[] ssp = this._versionFile?.Split(new Char[] { '.' });
                if (File.Exists(this.PluginSet.txtPluginPath.Text))
                {
                    // The prompt text depends on whether the preview found the plugin installed.
                    // For a new plugin from the hard-coded vendor, an extra line is appended.
                    if (AddOnManager.Instance.Name.Contains(_vendorFile + "_" + _productNameFile))
                    {
                        result = MessageBox.Show(string.Format(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_003, this._displayNameFile, string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2])), Properties.SettingMessageResource.COM_MSG_CAPTION_PLUGIN_REGISTER_VERSIONUP, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK, MessageBoxOptions.None);
                    }
                    else
                    {
                        if (_vendorFile == "SOLVETEC")
                        {
                            result = MessageBox.Show(String.Format(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_001, this._displayNameFile, string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2])) + Environment.NewLine + Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_008, Properties.SettingMessageResource.COM_MSG_CAPTION_PLUGIN_REGISTER_INSTALL, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK, MessageBoxOptions.None);
                        }
                        else
                        {
                            result = MessageBox.Show(String.Format(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_001, this._displayNameFile, string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2])), Properties.SettingMessageResource.COM_MSG_CAPTION_PLUGIN_REGISTER_INSTALL, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK, MessageBoxOptions.None);
                        }
                    }
                    // Cancel or closing the prompt stops here, before anything is copied.
                    if (result != MessageBoxResult.OK)
                    {
                        return;
                    }

                    string filename = Path.GetFileName(this.PluginSet.txtPluginPath.Text);
                    // Copies again to the same temp name, overwriting the copy made by the
                    // preview.
                    string temppath = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(filename);
                    if (!CopyPlgFile(this.PluginSet.txtPluginPath.Text, temppath))
                    {
                        MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_002, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                        return;
                    }
                    this._msiPath = null;
                    string keyInstallType = null;
                    // This analysis fills the *Install fields and _msiPath, which the exit
                    // handlers read after msiexec has finished.
                    int ret = AnalyzePlgFile(temppath, out this._msiPath, out _vendorInstall, out this._productNameInstall, out this._displayNameInstall, out this._versionInstall, out keyInstallType);
                    if (ret == 0)
                    {
                        if (AddOnManager.Instance.Name.Contains(_vendorInstall + "_" + _productNameInstall))
                        {
                            // For an installed plugin, the new version is compared with the
                            // installed one as strings via CompareTo: equal is refused as already
                            // installed, and a string that sorts earlier is refused as older.
                            var version = AddOnManager.Instance.GetVersion(_vendorInstall + "_" + _productNameInstall);
                            if (this._versionInstall?.CompareTo(version) == 0)
                            {
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_003, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                return;
                            }
                            else if (this._versionInstall?.CompareTo(version) < 0)
                            {
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_004, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                return;
                            }
                        }
                        // This one hard-coded product also needs the application folder to be
                        // single-byte characters and the OS to be a 64-bit Windows reporting major
                        // version 10.
                        if (_productNameInstall == "NumberCatch")
                        {
                            string strFullPathAsm = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            if (isOneByteChar(strFullPathAsm) == false)
                            {
                                //  ナンバーキャッチは半角英数記号のみインストール可能
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_001, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                return;
                            }

                            // WindowsOSバージョンチェック
                            if ((Environment.OSVersion.Version.Major != 10) || (Check64bitOs() == false))
                            {
                                // ナンバーキャッチはWindows 10 64bit以外ではインストール不可
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_012, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                return;
                            }
                        }
                        // keyInstallType is the 8-character hex of header bytes 4 to 7. Any value
                        // other than "00000001" shows a notice first, whose text depends on
                        // RegistryMove, and adds a registry entry further down.
                        if (keyInstallType != "00000001")
                        {
                            string message;
                            if (RegistryMove.GetFileMoveInstallRegistry())
                            {
                                message = Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_005;
                            }
                            else
                            {
                                message = Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_005_GARSAVIK;
                            }
                            MessageBox.Show(message, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                        }
                        // Blocks clicks on the whole window while msiexec runs; each exit handler
                        // or early failure sets it back.
                        Window.GetWindow(this).IsHitTestVisible = false;
                        // Upgrade path: the old version is uninstalled first, and
                        // P_UninstallExited starts the install when that succeeds.
                        if (AddOnManager.Instance.Name.Contains(_vendorInstall + "_" + _productNameInstall))
                        {
                            this._versionup = true;
                            if (this.ClosePluginMonitor != null)
                            {
                                // Lets the owner stop monitoring this plugin before its files are
                                // removed.
                                this.ClosePluginMonitor(this, new ClosePluginMonitorArgs(cla, _vendorInstall + "_" + _productNameInstall));
                            }
                            if (!StartUninstall(_vendorInstall + "_" + _productNameInstall))
                            {
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_010, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                Window.GetWindow(this).IsHitTestVisible = true;
                                return;
                            }
                        }
                        else
                        {
                            // New install: msiexec runs at once and P_InstallExited handles the
                            // result.
                            this._versionup = false;
                            if (!StartInstall())
                            {
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_008, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                Window.GetWindow(this).IsHitTestVisible = true;
                                return;
                            }
                        }
                        // Keeps a numbered list of these plugins under OtherPluginsInfo. It is
                        // written as soon as msiexec has started, before the outcome of the
                        // install is known.
                        if (keyInstallType != "00000001")
                        {
                            RegistryRemoteObject r = RegistryRemoteObjectManager.Instance.ASDB;
                            Microsoft.Win32.RegistryHive hive = Microsoft.Win32.RegistryHive.LocalMachine;
                            string key = _subKeyASM300 + "\\OtherPluginsInfo";
                            string name = _vendorInstall + "_" + _productNameInstall;
                            uint registPluginNum = 0;
                            bool check = false;

                            // The list is read directly from the local registry but written
                            // through the remote registry object.
                            using (Microsoft.Win32.RegistryKey sKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key))
                            {
                                if (sKey != null) { 
                                    // Scans Plugin1, Plugin2, … until a value is empty or equals
                                    // the name. With Plugin1 and Plugin2 set to other names and no
                                    // Plugin3, the loop stops at i=2, so registPluginNum ends at
                                    // 2.
                                    for (uint i = 0; ; ++i)
                                    {
                                        string pluginName = (string)sKey.GetValue(string.Format("Plugin{0}", i + 1));
                                        if (string.IsNullOrEmpty(pluginName))
                                        {
                                            registPluginNum = i;
                                            break;
                                        }
                                        if (pluginName == name)
                                        {
                                            check = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Only a name not already listed is added. Continuing the example, the
                            // count becomes 3, num is set to 3 and Plugin3 gets the name. With no
                            // key at all, the name becomes Plugin1.
                            if (!check)
                            {
                                ++registPluginNum;

                                if (r.CreateRegistryKey(hive, key))
                                {
                                    // num is written as a DWORD holding the new count, and the
                                    // name goes into the matching PluginN string value.
                                    r.SetRegistryValue(hive, key, "num", Microsoft.Win32.RegistryValueKind.DWord, registPluginNum);

                                    r.SetRegistryValue(hive, key, string.Format("Plugin{0}", registPluginNum), Microsoft.Win32.RegistryValueKind.String, name);
                                }
                            }
                        }
                    }
                    else if (ret == -1)
                    {
                        //なりすましのファイルの場合
                        MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_006, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                    }
                    else if (ret == -2)
                    {
                        //展開失敗
                        MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_007, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                    }
                    else
                    {
                        //その他
                        MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_002, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                        // Results -3, -4 and -99 (hash mismatches or an exception) all show the
                        // generic error.
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_002, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the window's hit testing is not restored here.
                APLog.Print("PluginRegisterPart", APLog.LogLevel.ERROR, "PluginSet_Install ex=" + ex);
            }
        }

        /// <summary>
        /// Uninstall button handler for an installed plugin panel: confirms, then removes the
        /// plugin with msiexec; P_UninstallExited finishes the job.
        /// </summary>
        private void Plugin_Uninstall(object sender, PluginInstalledPanel.UninstallArgs cla)
        {
            string[] ssp = cla.Name?.Split(new Char[] { '_' });
            // The name must split into exactly two parts at '_', e.g. "Vendor_Tool" gives "Tool".
            // Any other shape leaves the product empty.
            this._productNameUninstall = ssp != null && ssp.Length == 2 ? ssp[1] : string.Empty;
            // DisplayName is read at the same index as Name, so AddOnManager's lists must stay in
            // the same order.
            this._displayNameUninstall = AddOnManager.Instance.DisplayName[AddOnManager.Instance.Name.IndexOf(cla.Name)];
            this._versionUninstall = AddOnManager.Instance.GetVersion(cla.Name);
            this._vendorUninstall = AddOnManager.Instance.GetVendor(cla.Name);
            string[] ssp2 = this._versionUninstall?.Split(new Char[] { '.' });
            MessageBoxResult result = MessageBox.Show(string.Format(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_002, this._displayNameUninstall, string.Format(@"{0}.{1}{2}", ssp2?[0], ssp2?[1], ssp2?[2])), Properties.SettingMessageResource.COM_MSG_CAPTION_PLUGIN_REGISTER_UNINSTALL, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK, MessageBoxOptions.None);
            if (result != MessageBoxResult.OK)
            {
                return;
            }
            // _versionup false sends P_UninstallExited down the plain uninstall path, which ends
            // in a reboot.
            Window.GetWindow(this).IsHitTestVisible = false;
            this._versionup = false;
            // The uninstall name is rebuilt from GetVendor and the split product, not taken
            // straight from cla.Name.
            if (this.ClosePluginMonitor != null)
            {
                this.ClosePluginMonitor(this, new ClosePluginMonitorArgs(cla, _vendorUninstall + "_" + _productNameUninstall));
            }
            if (!StartUninstall(_vendorUninstall + "_" + _productNameUninstall))
            {
                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_009, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                Window.GetWindow(this).IsHitTestVisible = true;
                return;
            }
        }

        /// <summary>
        /// License button handler, attached only to panels of the hard-coded vendor that are not
        /// yet in the licensed plugin list; it asks the owner for screen 0.
        /// </summary>
        private void Plugin_LicenseRegistration(object sender, PluginInstalledPanel.LicenseRegistrationArgs cla)
        {
            if (this.ChangeScreen != null)
            {
                this.ChangeScreen(this, new ChangeScreenArgs(cla, 0));
            }
        }

        /// <summary>
        /// Runs when the install msiexec exits. Process.Exited is raised off the UI thread, so the
        /// exit code is read here and the UI work is queued on the dispatcher.
        /// </summary>
        private void P_InstallExited(object sender, EventArgs e)
        {
            var p = (Process)sender;
            // msiexec's exit code, where 0 means success; any other value takes the failure
            // messages below.
            int exitCode = p.ExitCode;
            bool reboot = false;

            // BeginInvoke queues the work on the UI thread without waiting for it; exceptions
            // inside are only logged.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    Window.GetWindow(this).IsHitTestVisible = true;
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Only a successful install writes the plugin registry entry and the install
                    // log entry.
                    if (exitCode == 0)
                    {
                        // An upgrade only adds the log entry; the registry entry for this plugin
                        // is not set again here.
                        if (this._versionup)
                        {
                            string[] ssp = this._versionInstall?.Split(new Char[] { '.' });
                            string version = string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2]);
                            ASDBRemoteObjectWrapper.AddSystemErrorLog(
                                string.Format("{0} Ver{1} {2}", this._displayNameInstall, version, "SYS_LOG_KEY_PLUGIN_INSTALL"),
                                0,
                                0,
                                0);

                        }
                        else
                        {
                            // レジストリの変更
                            RegistryRemoteObjectWrapper.SetPluginRegistry(_vendorInstall, _productNameInstall);
                            // The log entry reads "<display name> Ver<major.minorbuild>
                            // SYS_LOG_KEY_PLUGIN_INSTALL", e.g. "Tool Ver1.23 …".
                            string[] ssp = this._versionInstall?.Split(new Char[] { '.' });
                            string version = string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2]);
                            ASDBRemoteObjectWrapper.AddSystemErrorLog(
                                string.Format("{0} Ver{1} {2}", this._displayNameInstall, version, "SYS_LOG_KEY_PLUGIN_INSTALL"),
                                0,
                                0,
                                0);
                        }
                    }
                    // Reloads the add-on domain so the new plugin appears, then rebuilds the
                    // panels and the license list.
                    this.UpdatePluginInfoList(true);
                    // msi削除
                    if (File.Exists(_msiPath))
                    {
                        File.Delete(_msiPath);
                    }
                    Mouse.OverrideCursor = null;
                    // A reboot follows a successful upgrade, or a new install that is already
                    // licensed or comes from another vendor. A new, unlicensed plugin of the
                    // hard-coded vendor only gets a message.
                    if (exitCode == 0)
                    {
                        if (this._versionup)
                        {
                            reboot = true;
                            MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_007, "", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                        }
                        else if (ConstantManager.PluginList.Contains(_vendorInstall + "_" + _productNameInstall) || AddOnManager.Instance.GetVendor(_vendorInstall + "_" + _productNameInstall) != "SOLVETEC")
                        {
                            reboot = true;
                            MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_005, "", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                        }
                        else
                        {
                            MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_004, "", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                        }
                    }
                    else if (this._versionup)
                    {
                        MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_011, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                    }
                    else
                    {
                        MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_008, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                    }

                    // Cleared before a possible reboot so later operations start as plain
                    // installs.
                    this._versionup = false;
                    if (reboot)
                    {
                        Reboot();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// Runs when the uninstall msiexec exits. For a plain uninstall it finishes and reboots;
        /// for an upgrade it starts the install step.
        /// </summary>
        private void P_UninstallExited(object sender, EventArgs e)
        {
            var p = (Process)sender;
            // Read on the event thread before the dispatcher work is queued.
            int exitCode = p.ExitCode;

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Plain uninstall: restores input, and on success removes the plugin registry
                    // entry and logs the uninstall.
                    if (!this._versionup)
                    {
                            Window.GetWindow(this).IsHitTestVisible = true;
                            Mouse.OverrideCursor = Cursors.Wait;
                            if (exitCode == 0)
                            {
                                RegistryRemoteObjectWrapper.DelPluginRegistry(_vendorUninstall, _productNameUninstall);
                                string[] ssp = this._versionUninstall?.Split(new Char[] { '.' });
                                string version = string.Format(@"{0}.{1}{2}", ssp?[0], ssp?[1], ssp?[2]);
                                ASDBRemoteObjectWrapper.AddSystemErrorLog(
                                    string.Format("{0} Ver{1} {2}", this._displayNameUninstall, version, "SYS_LOG_KEY_PLUGIN_UNINSTALL"),
                                    0,
                                    0,
                                    0);
                            }
                            this.UpdatePluginInfoList(true);
                            Mouse.OverrideCursor = null;
                            if (exitCode == 0)
                            {
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_006, "", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                            }
                            else
                            {
                                MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_009, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                                // A failed uninstall only shows a message: no reboot, and the wait
                                // cursor has already been cleared.
                                return;
                            }
                            // The reboot runs only after a successful uninstall and its message.
                            Reboot();

                    }
                    else
                    {
                        // Upgrade: a failed uninstall stops the chain and restores input, leaving
                        // the old version in place as far as this code knows.
                        if (exitCode != 0)
                        {
                            MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_010, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            Window.GetWindow(this).IsHitTestVisible = true;
                            return;
                        }
                        // Starts the install of the package analysed in PluginSet_Install. Input
                        // stays blocked until P_InstallExited, or is restored here if the start
                        // fails.
                        if (!StartInstall())
                        {
                            MessageBox.Show(Properties.SettingMessageResource.COM_MSG_TEXT_PLUGIN_REGISTER_ERROR_010, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                            Window.GetWindow(this).IsHitTestVisible = true;
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// Starts msiexec elevated to install _msiPath into the application's own folder; returns
        /// false if starting throws.
        /// </summary>
        private bool StartInstall()
        {
            try
            {
                string strFullPathAsm = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var p = new Process();
                p.StartInfo.FileName = @"C:\Windows\System32\msiexec.exe";
                // Produces e.g. /i "C:\Temp\x.msi" TARGETDIR="C:\App" /qf, which installs with the
                // full UI.
                p.StartInfo.Arguments = @"/i """ + this._msiPath + @""" TARGETDIR=""" + strFullPathAsm + @""" /qf";
                // "RunAs" asks Windows to run msiexec elevated; a refused prompt makes Start
                // throw, so the result is false.
                p.StartInfo.Verb = "RunAs";
                p.EnableRaisingEvents = true;
                // The handler is attached and EnableRaisingEvents set before Start, so an early
                // exit is not missed.
                p.Exited += new EventHandler(this.P_InstallExited);
                return p.Start();
            }
            catch (Exception ex)
            {
                APLog.Print("PluginRegisterPart", APLog.LogLevel.ERROR, "StartInstall ex=" + ex);
                return false;
            }
        }

        /// <summary>
        /// Starts msiexec elevated to remove the product whose GUID AddOnManager holds for the
        /// name, with basic UI (/qb) and Restart Manager control disabled.
        /// </summary>
        private bool StartUninstall(string name)
        {
            try
            {
                var p = new Process
                {
                    StartInfo =
                    {
                        FileName = @"C:\Windows\System32\msiexec.exe",
                        Arguments = @"/x " + AddOnManager.Instance.GetGuid(name) + @" /qb MSIRESTARTMANAGERCONTROL=Disable",
                        Verb = "RunAs"
                    },
                    EnableRaisingEvents = true
                };
                p.Exited += new EventHandler(this.P_UninstallExited);
                AddOnManager.Instance.UnLoadAppDomain();// サンドボックスアプリを解除することでトランスフォームdll処理とのコンフリクトを回避する。
                return p.Start();
            }
            catch (Exception ex)
            {
                APLog.Print("PluginRegisterPart", APLog.LogLevel.ERROR, "StartUninstall ex=" + ex);
                return false;
            }
        }

        /// <summary>
        /// Install button rule: the user must be an administrator (AdminFlag 1) and the chosen path
        /// must exist. When button is true, the installed top-level plugin count must also be below
        /// PluginInstallMaxNumber.
        /// </summary>
        private bool UpdateInstallButtonCheck(bool button)
        {
            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (userInfo.AdminFlag != 1)
            {
                return false;
            }
            if (!File.Exists(this.PluginSet.txtPluginPath.Text))
            {
                return false;
            }
            if (button)
            {
                // Sub-plugins are not counted. With a maximum of 3 and two top-level plugins, 3 <=
                // 2 is false, so the button is enabled.
                if (ConstantManager.Instance.GetAsInt("PluginInstallMaxNumber") <= AddOnManager.Instance.Name.Count(name => !AddOnManager.Instance.isSubPlugin(name)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uninstall buttons are enabled only for a user whose AdminFlag is 1.
        /// </summary>
        private bool UpdateUninstallButtonCheck()
        {
            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (userInfo.AdminFlag != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when code page 932 encodes every character in one byte. "C:\App" gives 6 bytes for
        /// 6 characters; a full-width character takes two bytes, so the counts differ.
        /// </summary>
        private bool isOneByteChar(string str)
        {
            // 文字数出力
            if (Encoding.GetEncoding(932).GetBytes(str).Length == str.Length)
            {
                // 半角文字のみ
                return true;
            }
            else
            {
                // 半角文字以外含む
                return false; 
            }
        }

        /// <summary>
        /// Treats the OS as 64-bit unless the machine-level PROCESSOR_ARCHITECTURE variable is
        /// missing or "x86". Any other value, including other 64-bit names, counts as 64-bit.
        /// </summary>
        private bool Check64bitOs()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                string arc = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                if (arc == null || arc == "x86")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the installed-plugin panels. With load true, it first unloads and reloads the
        /// add-ons so that changes made by msiexec are picked up.
        /// </summary>
        private void UpdatePluginInfoList(bool load)
        {
            this.PluginInfoStackPanel.Children.Clear();
            if (load)
            {
                // Unload comes before Load so the add-on domain is rebuilt rather than loaded
                // twice.
                AddOnManager.Instance.UnLoadAppDomain();
                AddOnManager.Instance.Load();
            }

            // ライセンス設定プラグイン更新
            UpdateLicence();

            // Walks AddOnManager's parallel lists by index: Name, DisplayName and Dll must line up
            // entry by entry.
            for (int cnt = 0; cnt < AddOnManager.Instance.DisplayName.Count; cnt++)
            {
                if (!AddOnManager.Instance.isSubPlugin(AddOnManager.Instance.Name[cnt]))
                {
                    // The shown version comes from the DLL's file version, e.g. 2.1.5 gives
                    // "V2.15", not from the MSI.
                    var info = FileVersionInfo.GetVersionInfo(AddOnManager.Instance.Dll[cnt]);
                    var tag = new PluginInstalledPanel
                    {
                        Margin = new Thickness(0, 5, 0, 5),
                        Title = AddOnManager.Instance.DisplayName[cnt],
                        PluginName = AddOnManager.Instance.Name[cnt],
                    };
                    var vendor = AddOnManager.Instance.GetVendor(AddOnManager.Instance.Name[cnt]);
                    // Plugins from any vendor other than the hard-coded one get the vendor in
                    // brackets after the title.
                    if (vendor != "SOLVETEC")
                    {
                        tag.Title = tag.Title + "(" + vendor + ")";
                    }
                    tag.UninstallButtonIsEnabled = this.UpdateUninstallButtonCheck();
                    tag.Version = string.Format(@"V{0}.{1}{2}", info?.FileMajorPart, info?.FileMinorPart, info?.FileBuildPart);
                    // Three states: licensed (no license button), an unlicensed plugin of the
                    // hard-coded vendor (license button wired to ChangeScreen), or an add-on from
                    // another vendor (no license button).
                    if (ConstantManager.PluginList.Contains(AddOnManager.Instance.Name[cnt]))
                    {
                        tag.State = SettingResource.PLUGIN_REGISTER_PART_007;
                        tag.LicenseRegistrationButtonIsEnabled = false;
                    }
                    else if ("SOLVETEC" == AddOnManager.Instance.GetVendor(AddOnManager.Instance.Name[cnt]))
                    {
                        tag.State = SettingResource.PLUGIN_REGISTER_PART_008;
                        tag.LicenseRegistrationButtonIsEnabled = true;
                        tag.LicenseRegistration += new PluginInstalledPanel.LicenseRegistrationHandler(this.Plugin_LicenseRegistration);
                    }
                    else
                    {
                        // アドオン
                        tag.State = SettingResource.PLUGIN_REGISTER_PART_014;
                        tag.LicenseRegistrationButtonIsEnabled = false;
                    }
                    // Every panel gets the uninstall handler; whether its button is enabled
                    // depends on the admin check above.
                    tag.Uninstall += new PluginInstalledPanel.UninstallHandler(this.Plugin_Uninstall);
                    this.PluginInfoStackPanel.Children.Add(tag);
                }
            }
        }

        /// <summary>
        /// Copies and overwrites the destination; a failure is logged and returns false instead of
        /// throwing.
        /// </summary>
        private bool CopyPlgFile(string srcPath, string dstPath)
        {
            try
            {
                System.IO.File.Copy(srcPath, dstPath, true);
            }
            catch (Exception ex)
            {
                APLog.Print("PluginRegisterPart", APLog.LogLevel.ERROR, "CopyPlgFile ex=" + ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks a .plg package and writes its MSI next to it. Returns 0 when valid, -1 for a bad
        /// header flag, -2 if the MSI cannot be written, -3 for a name hash mismatch, -4 for a
        /// content hash mismatch and -99 for any other exception. Only -3 and -4 delete the MSI
        /// written here.
        /// </summary>
        private int AnalyzePlgFile(string plgPath, out string msiPath, out string msiCompanyName, out string msiProductName, out string msiDisplayName, out string msiVersion, out string vendorstr)
        {
            // All out values start as null, so callers see nulls on any early return.
            msiPath = null;
            msiProductName = null;
            msiCompanyName = null;
            msiDisplayName = null;
            msiVersion = null;
            vendorstr = null;

            try
            {
                // フォーマットは、 先頭4バイトの整数で、1か2かをチェック。上記にヒットしない場合は、エラー終了。
                // 4バイト目から4バイトの整数は、ベンダー名をチェック。いろいろなタイプのベンダー名をそろえて検査に使用する。
                // 次の 3バイトは、複数プラグインモジュール対応のため、今回は使用しない。
                // その次の32バイト +32バイト はソルトとパスワードのハッシュ。
                // 残りは、データ本体。念のため、SHA-256 でハッシュをとり、検査する。

                string directoryName = Path.GetDirectoryName(plgPath);
                string fileName = Path.GetFileName(plgPath);

                // The MSI keeps the package's base name in the same folder, e.g. %TEMP%\x.plg
                // gives %TEMP%\x.msi.
                string msiFileName = Path.GetFileNameWithoutExtension(plgPath) + ".msi";

                msiPath = directoryName + "\\" + msiFileName;

                // plgファイルからmsiファイルを作成する処理----
                byte[] plgRead = File.ReadAllBytes(plgPath);

                // Bytes 0 to 3 must equal one of the two fixed flag patterns. A file shorter than
                // 4 bytes yields a shorter array, which fails the match and returns -1.
                byte[] flag = plgRead.Skip(0).Take(4).ToArray();
                byte[] flagV1 = new byte[4] { 0x00, 0x00, 0x00, 0x01 };
                byte[] flagV2 = new byte[4] { 0x00, 0x00, 0x00, 0x02 };
                if (flag.SequenceEqual(flagV1) == false && flag.SequenceEqual(flagV2) == false)
                {
                    // 署名の形式が違う。または、stripしたバイナリ。
                    return -1;
                }

                // Layout as read here: bytes 4 to 7 vendor, 8 to 10 module count (unused), 11 to
                // 31 salt source, 32 to 63 name hash, 64 to 95 hash of the MSI body, 96 onward the
                // MSI.
                byte[] tmpVendor = plgRead.Skip(4).Take(4).ToArray();
                byte[] tmpModuleNum = plgRead.Skip(8).Take(3).ToArray();
                byte[] friendlyNameBytes = plgRead.Skip(11).Take(21).ToArray();
                // Both byte runs become lowercase hex text, so the vendor is 8 characters and the
                // salt is 42 characters.
                vendorstr = bytetostr(tmpVendor);
                string friendlyName = bytetostr(friendlyNameBytes);
                byte[] sig = plgRead.Skip(32).Take(32).ToArray();
                byte[] sigHash = plgRead.Skip(64).Take(32).ToArray();

                // 署名以外の残りをmsiに書き込む
                try
                {
                    using (FileStream fs = new FileStream(msiPath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        // Everything after byte 96 is written as the MSI. For a file shorter than
                        // 96 bytes the count is negative, Write throws, and the method returns -2.
                        fs.Write(plgRead, 96, (plgRead.Length - 96));
                    }
                }
                catch (Exception)
                {
                    // msi のファイル書き込みに失敗。
                    return -2;
                }

                // 検査
                string productVersion = GetMsiInfo(msiPath, "ProductVersion");
                string productName = GetMsiInfo(msiPath, "ProductName");
                string manufacturerName = GetMsiInfo(msiPath, "Manufacturer");
                // The display name is read through the shell's file details, using the column
                // index given by the caller.
                msiDisplayName = GetFileProperty(directoryName, msiFileName, 22);

                msiVersion = productVersion;                            // Version
                msiProductName = productName;                           // Product Name
                msiCompanyName = manufacturerName;                      // Manufacturer name

                // パスワードを生成して検査
                byte[] pwdHash = GeneratePasswordHash(@"WV-ASM300-Plugin:" + manufacturerName + @"/" + productName + @"/" + productVersion, friendlyName);
                // The name hash must equal SHA-256 over the fixed prefix,
                // Manufacturer/ProductName/ProductVersion taken from the extracted MSI, and the
                // hex salt. Changing any of those properties changes the expected hash.
                Boolean b_eq = sig.SequenceEqual(pwdHash);
                if (b_eq == false)
                {
                    // ダメだったら削除
                    File.Delete(msiPath);
                    return -3;
                }

                // plgからmsiの残りの部分を書き出したときのハッシュを検査
                byte[] readFile2 = File.ReadAllBytes(msiPath);
                byte[] retHash;
                // The extracted MSI is read back and hashed, so the stored 32-byte hash covers
                // exactly the bytes written above.
                using (SHA256 sha256Managed = SHA256.Create())
                {
                    retHash = sha256Managed.ComputeHash(readFile2);
                }

                // A mismatch means the body differs from what was hashed when the package was
                // built.
                if (sigHash.SequenceEqual(retHash) == false)
                {
                    // ダメだったら削除
                    File.Delete(msiPath);
                    return -4;
                }
                // plgファイルからmsiファイルを作成する処理 終 ----

                return 0;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and mapped to -99, which callers show as the
                // generic error.
                APLog.Print("PluginRegisterPart", APLog.LogLevel.ERROR, "AnalyzePlgFile ex=" + ex);
                return -99; // 関数内での例外
            }
        }

        /// <summary>
        /// 再起動する(2016.10.04 搬送系不具合_次期WV版 No.36)
        /// </summary>
        private void Reboot()
        {
            // Restarts the service manager through the remote object, starts the OS restart tool,
            // then closes the main window with its closing flag set.
            Mouse.OverrideCursor = Cursors.Wait;

            //ASMServiceManelger再起動
            ASDBRemoteObjectWrapper.ASMServiceManagerReboot();

            // OS再起動
            ExceptionManager.KickRstExe();

            // The window is closed only when the host window is a MasterWindow.
            if (Window.GetWindow(this) is MasterWindow master)
            {
                master.FrmClosingFlg = true;
                master.Close();
            }
        }

        /// <summary>
        /// ライセンス情報 UPDATE
        /// （2016.10.14 ゲート連動.pptx No.50 No.56 No.58 No.59）による
        /// </summary>
        private void UpdateLicence()
        {
            // ライセンス情報の取得
            LicenceKeyManage.Instance.GetRegistry(true);
            // Reloads licence keys from the registry and rebuilds the list of licensed plugin
            // names.
            List<RegistKeyInfoOption> regkeylist = LicenceKeyManage.Instance.RegistKeyInfoOption;
            List<string> pluginName = new List<string>();
            if (regkeylist != null)
            {
                for (int updCnt = 0; updCnt < regkeylist.Count; updCnt++)
                {
                    // Category 1 keys count without a date check. Category 2 keys count only when
                    // the registration period check passes and the current time is after
                    // StartDate.
                    if (regkeylist[updCnt].Category == 1)
                    {
                        // 機能アドオンライセンスは利用期限あり
                        if (regkeylist[updCnt].PluginName != null)
                        {
                            pluginName.Add(regkeylist[updCnt].PluginName);
                        }
                    }
                    else if (regkeylist[updCnt].Category == 2)
                    {
                        // Licence.xmlの情報を取得
                        int day = 0;
                        // day is filled by the period check and is not used further here.
                        if (LicenceKeyManage.Instance.CheckRegistKeyPeriod(regkeylist[updCnt].RegistrationDate, ref day))
                        {
                            // ライセンスが有効（開始日が現在時刻を超過）であればpluginを利用可能とみなす
                            if (DateTime.Now > LicenceKeyManage.Instance.StartDate)
                            {
                                if (regkeylist[updCnt].PluginName != null)
                                {
                                    pluginName.Add(regkeylist[updCnt].PluginName);
                                }
                            }
                        }
                    }
                }
                // The shared list is replaced only when at least one name was found; an empty
                // result keeps the previous list.
                if (pluginName.Count != 0)
                {
                    // プラグイン利用可能リストの更新
                    ConstantManager.PluginList = pluginName;
                }
            }
        }

        #region plg及びmsi用の便利メソッド
        // msiのPropertyテーブルから値を取得する
        public string GetMsiInfo(string fileName, string info)
        {
            // Looks up one row of the MSI Property table by name. Only the fixed names
            // "ProductVersion", "ProductName" and "Manufacturer" are passed in this file.
            var strQuery = @"SELECT * FROM Property WHERE Property = '" + info + "'";
            uint db = 0;
            uint view = 0;
            uint rec = 0;

            // The buffer holds up to 255 characters; blen is passed by ref so the call can report
            // the length.
            int blen = 255;  // UInt32 bufSize = 255;
            System.Text.StringBuilder buf = new System.Text.StringBuilder(blen + 1);

            NativeMethods.MsiOpenDatabase(fileName, 0u, out db);
            rec = NativeMethods.MsiCreateRecord(1);
            NativeMethods.MsiDatabaseOpenViewW(db, strQuery, out view);
            NativeMethods.MsiViewExecute(view, rec);
            NativeMethods.MsiViewFetch(view, out rec);
            // Field 2 of a Property row is its value (field 1 is the property name).
            NativeMethods.MsiRecordGetString(rec, 2, buf, ref blen);

            // The database, view and record handles are each closed after the value has been
            // copied into buf.
            NativeMethods.MsiCloseHandle(db);
            NativeMethods.MsiCloseHandle(view);
            NativeMethods.MsiCloseHandle(rec);
            return buf.ToString();
        }

        // Windows API Code Pack のかわり。GetFileDetailPropertyみたいなことをする。
        [STAThread]
        private static string GetFileProperty(string directory, string msiName, Int32 id)
        {
            // Reads one shell detail column for the named file through the Shell.Application COM
            // object. Returns null when the file is not found or the shell type cannot be created.
            var s = new System.IO.DirectoryInfo(directory);
            var directoryNameOfzip = s.GetFiles(msiName);

            string retTop = null;
            System.IO.FileInfo[] aWhiteList = directoryNameOfzip;
            foreach (var fi in aWhiteList)
            {
                // Only the first matching file is read, thanks to the break below.
                Type shellType = Type.GetTypeFromProgID("Shell.Application");
                if (shellType != null)
                {
                    dynamic shell = Activator.CreateInstance(shellType);
                    Shell32.Folder folder = shell.NameSpace(System.IO.Path.GetDirectoryName(fi.FullName));
                    var item = folder.ParseName(System.IO.Path.GetFileName(fi.FullName));
                    // GetDetailsOf returns the text of the given column for this item, as
                    // Explorer's details view shows it.
                    string str = folder.GetDetailsOf(item, id);
                    retTop = str;
                    break;
                }
            }
            return retTop;
        }
        #endregion

        /// <summary>
        /// SHA-256 over the UTF-8 bytes of pwd followed by salt; the 32-byte result matches the
        /// size of the package's name hash field.
        /// </summary>
        public static byte[] GeneratePasswordHash(string pwd, string salt)
        {
            byte[] fResult;
            string saltPwd = pwd + @salt;
            using (SHA256 sha256Managed = SHA256.Create())
            {
                fResult = sha256Managed.ComputeHash(Encoding.UTF8.GetBytes(saltPwd));
            }
            return fResult;
        }

        /// <summary>
        /// Converts bytes to lowercase two-digit hex, e.g. {0x0A, 0xFF} gives "0aff"; null or empty
        /// input gives "".
        /// </summary>
        public static string bytetostr(byte[] data)
        {
            StringBuilder result = new StringBuilder();
            if (data != null)
            {
                for (int i = 0; i < data.Length; ++i)
                {
                    result.Append(data[i].ToString("x2"));
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Arguments for ChangeScreen: only the screen index is kept.
        /// </summary>
        public class ChangeScreenArgs : EventArgs
        {
            private int _index;

            /// <summary>
            /// The source EventArgs is accepted but not stored.
            /// </summary>
            public ChangeScreenArgs(EventArgs ea, int index)
            {
                _index = index;
            }

            public int Index
            {
                get { return _index; }
            }
        }

        /// <summary>
        /// Arguments for ClosePluginMonitor: the vendor_product name of the plugin about to be
        /// uninstalled.
        /// </summary>
        public class ClosePluginMonitorArgs : EventArgs
        {
            private string _name;

            /// <summary>
            /// As with ChangeScreenArgs, the source EventArgs is dropped and only the name is kept.
            /// </summary>
            public ClosePluginMonitorArgs(EventArgs ea, string name)
            {
                _name = name;
            }

            public string Name
            {
                get { return _name; }
            }
        }
    }
}
