/*
 * Shows and saves two performance values: a reception frame rate kept in the database through
 * ASDBRemoteObjectWrapper, and an HD300 refresh rate kept in the "ASM300_Setting" registry
 * section. On construction both values are loaded into text boxes and the loaded text is kept as a
 * baseline. CheckInitValue compares the boxes with that baseline, bolds the label of each edited
 * field and sets a dirty flag that SettingUpdateCheck exposes. Saving runs under a shared
 * semaphore: it checks admin rights, validates, writes both values and notifies listeners, asking
 * for a child reboot when a stored value changed. It then takes the saved text as the new
 * baseline.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// OperationClient/Settings/SettingsInnerParts/SystemInnerPerformance.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerPerformance : Grid
    {
        /// <summary>
        /// Filled by InitializeSetting; when saving, only its ManagementSeq is copied into the new
        /// model, so it identifies the record to update.
        /// </summary>
        private PerformanceSettingModel _performanceInfo = new PerformanceSettingModel();

        /// <summary>
        /// Text of the frame-rate box at the last load or save; CheckInitValue compares against it.
        /// </summary>
        private string textJpegVgaText;

        private string textHD300Text;

        /// <summary>
        /// Dirty flag: true while either box differs from its baseline text.
        /// </summary>
        private bool bInitValue = false;
        public SystemInnerPerformance()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to the named controls.
            InitializeSetting();
            //参照のみを制御
            UserDataModel tblUser = null;
            ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref tblUser);
            // An AdminFlag of 0 makes the panel read-only by disabling Save; the click handler
            // checks the flag again.
            if (tblUser.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }
        }

        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore is shared through NotifySettingsAssistant, so database access from
            // other settings panels is serialized. The finally block releases it on every path,
            // including the early returns.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                // 参照のみを制御
                UserDataModel tblUser = null;
                ASDBRemoteObjectWrapper.GetUserInfo(FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref tblUser);
                // A non-admin user gets an information message and nothing is written.
                if (tblUser.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                    return;
                }
                //入力値チェック
                if (!CheckSystemPerformanceInfo())
                {
                    // CheckSystemPerformanceInfo has already set the error background on the
                    // failing box.
                    MessageBox.Show(Properties.Resources.TAB_SET_0002_0005_001, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                    return;
                }
                
                //更新
                bool bRet = false;
                PerformanceSettingModel tblPerformanceSettingModel = new PerformanceSettingModel();
                // The stored frame rate is read before the update so that a change can be
                // detected. For example, stored 10 and entered 15 sets bRet.
                ASDBRemoteObjectWrapper.GetPerformanceInfo(ref tblPerformanceSettingModel);
                int iBeforeFrameRate = tblPerformanceSettingModel.ReceptionFrameRate;

                Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.PerformanceSettingModel tblInfoCurrent = SetSystemPerformanceInfo();
                ASDBRemoteObjectWrapper.UpdatePerformanceInfo(tblInfoCurrent);
                if (iBeforeFrameRate != tblInfoCurrent.ReceptionFrameRate)
                {
                    bRet = true;
                }

                int iBeforeHD300Rate = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "HD300RefreshRate");
                int iAfterHD300Rate = Int32.Parse(textHD300.Text);
                // The value is written first and the section is persisted with SaveRegistry
                // afterwards.
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "HD300RefreshRate", iAfterHD300Rate);
                if (iBeforeHD300Rate != iAfterHD300Rate)
                {
                    bRet = true;
                }
                RegistryRemoteObjectWrapper.SaveRegistry("ASM300_Setting");

                // The plain completion message appears only when neither stored value changed.
                if(bRet == false)
                {
                    Window window = Window.GetWindow(this);
                    ASMMessageBox viewModel = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, window);
                    viewModel.ShowDialog();
                }
                
                // The System notification and the unsynced flag are set on every successful save,
                // whether or not anything changed.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);
                MasterWindow._dbUnsyncFlg = true;

                if (bRet == true)
                {
                    // The wait cursor is shown only while the reboot notification call runs.
                    this.Cursor = Cursors.Wait;
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                    this.Cursor = Cursors.Arrow;
                }

                // Clears the bold labels and the flag, then takes the current text as the new
                // baseline. KeepInitValue re-runs CheckInitValue, which raises the update-check
                // notification.
                SettingUpdateCheckClear();
                KeepInitValue();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }
        // WPFコントロールのセッティング処理
        private void InitializeSetting()
        {
            // Passed by ref, so the field may be replaced by the loaded object.
            ASDBRemoteObjectWrapper.GetPerformanceInfo(ref _performanceInfo);

            textJpegVga.Text = _performanceInfo.ReceptionFrameRate.ToString();

            // The refresh rate is read from the registry, not from the database model.
            int iHD300RefreshRate = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "HD300RefreshRate");
            textHD300.Text = iHD300RefreshRate.ToString();
            
            // 画面初期値の保存
            KeepInitValue();
        }

        // システムの設定情報入力チェック
        private bool CheckSystemPerformanceInfo()
        {
            // 通常背景色
            Brush normalBgc = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            // エラー背景色
            Brush ngBgc = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;
            // Becomes true only when both boxes pass the check.
            bool bIsInputOk = false;

            int MinAllFrameRate = FW.Common.ConstantManager.Instance.GetAsInt("MinAllFrameRate");
            int MaxAllFrameRate = FW.Common.ConstantManager.Instance.GetAsInt("MaxAllFrameRate");

            // 枠情報レート値チェック
            if (!new CheckFrameRate(textJpegVga.Text, 1, 3, MinAllFrameRate, MaxAllFrameRate).CheckInputData())
            {
                bIsInputOk = false;
                textJpegVga.Background = ngBgc;
            }
            else
            {
                // The normal brush is restored only if the error brush is currently set, so any
                // other background stays as it is.
                if (textJpegVga.Background.Equals(ngBgc))
                {
                    textJpegVga.Background = normalBgc;
                }

                MinAllFrameRate = FW.Common.ConstantManager.Instance.GetAsInt("HD300MinAllFrameRate");
                MaxAllFrameRate = FW.Common.ConstantManager.Instance.GetAsInt("HD300MaxAllFrameRate");
                // レート値チェック
                if (!new CheckFrameRate(textHD300.Text, 1, 2, MinAllFrameRate, MaxAllFrameRate).CheckInputData())
                {
                    bIsInputOk = false;
                    textHD300.Background = ngBgc;
                }
                else
                {
                    if (textHD300.Background.Equals(ngBgc))
                    {
                        textHD300.Background = normalBgc;
                    }
                    bIsInputOk = true;
                }
            }

            // 入力OK
            return bIsInputOk;

        }

        // システムの保存情報の生成
        private Logic.DataModel.SettingDataModel.PerformanceSettingModel SetSystemPerformanceInfo()
        {
            // Only ManagementSeq and ReceptionFrameRate are set; the other properties keep their
            // defaults. The text is trimmed before parsing.
            Logic.DataModel.SettingDataModel.PerformanceSettingModel tblInfo = new Logic.DataModel.SettingDataModel.PerformanceSettingModel();
            tblInfo.ManagementSeq = _performanceInfo.ManagementSeq;
            tblInfo.ReceptionFrameRate = Int32.Parse(textJpegVga.Text.Trim());
            return tblInfo;
        }

        /// <summary>
        /// Returns the dirty flag, so callers can tell whether there are unsaved edits.
        /// </summary>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        /// <summary>
        /// Resets the flag and the label weights without changing the baseline text.
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            bInitValue = false;
            textbJpegVga.FontWeight = FontWeights.Normal;
            textbHD300.FontWeight = FontWeights.Normal;
        }

        private void KeepInitValue()
        {
            // Records the current text as the baseline, then recomputes the bold state and the
            // flag against it.
            textJpegVgaText = textJpegVga.Text;
            textHD300Text = textHD300.Text;
            bInitValue = false;

            CheckInitValue();
        }

        // 設定にかかわる項目の変更有無を確認する
        private void CheckInitValue()
        {
            // Comparison is by string, so changing "15" to "015" counts as an edit even though the
            // number is the same.
            if (textJpegVgaText == textJpegVga.Text)
            {
                textbJpegVga.FontWeight = FontWeights.Normal;
            }
            else
            {
                textbJpegVga.FontWeight = FontWeights.UltraBold;
            }

            if (textHD300Text == textHD300.Text)
            {
                textbHD300.FontWeight = FontWeights.Normal;
            }
            else
            {
                textbHD300.FontWeight = FontWeights.UltraBold;
            }

            // The flag follows the labels: true if either is bold, otherwise false.
            if (textbJpegVga.FontWeight == FontWeights.UltraBold || textbHD300.FontWeight == FontWeights.UltraBold)
            {
                bInitValue = true;
            }
            else
            {
                bInitValue = false;
            }

            // Raised on every call, even when nothing changed, so listeners can re-query
            // SettingUpdateCheck.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }

        /// <summary>
        /// イベント発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            // Event-handler overload that forwards to the parameterless comparison.
            CheckInitValue();
        }
    }
}
