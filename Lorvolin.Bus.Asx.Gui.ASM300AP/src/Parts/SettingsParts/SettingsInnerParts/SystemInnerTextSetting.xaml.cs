/*
 * Loads the on-screen text settings (a visibility toggle, a font size and a position) from the
 * database into a settings panel, tracks unsaved edits and writes them back on save. The
 * constructor runs InitializeSetting, which picks the visible rows by the HDSDD licence option,
 * stripes them, fills the position list, loads the stored values and snapshots them through
 * KeepInitValue. Each edit runs CheckInitValue, which compares the controls with the snapshot,
 * bolds changed labels, sets bInitValue and notifies the owner, who reads it through
 * SettingUpdateCheck. Saving takes the shared database semaphore, checks admin rights again,
 * validates the font size only without the HDSDD option, updates the record and takes a new
 * snapshot.
 */
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// OperationClient/Settings/SettingsInnerParts/SystemInnerTextSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerTextSetting : Grid
    {
        /// <summary>
        /// Snapshot of the toggle state, set by KeepInitValue and compared by CheckInitValue.
        /// </summary>
        private bool TextVisibilityTglIsChecked;

        /// <summary>
        /// Snapshot of the raw font size text, compared as a string rather than as a number.
        /// </summary>
        private string FontSizeTextText;

        /// <summary>
        /// Snapshot of the selected row index, which is -1 when no row was selected.
        /// </summary>
        private int DispPositionSelectedIndex;

        /// <summary>
        /// True while at least one of the three snapshots differs from its control.
        /// </summary>
        private bool bInitValue = false;

        public SystemInnerTextSetting()
        {
            InitializeComponent();
            InitializeSetting();
            //参照のみを制御
            UserDataModel tblUser = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref tblUser);
            // InitializeSetting has already run, so a non-administrator still sees the stored
            // values and only loses the Save button.
            if (tblUser.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }
        }

        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore is shared with the other settings panels; the finally block releases
            // it on every path, including the two early returns below.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                //保存情報初期化
                DispTextSettingModel tblInfo = new DispTextSettingModel();

                // 参照のみを制御
                UserDataModel tblUser = null;
                // Admin rights are looked up again at click time instead of being taken from the
                // constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref tblUser);
                if (tblUser.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                    return;
                }

                //入力値チェック
                if (!ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.LicenseOption_HDSDD))
                {
                    // The font size is validated only without the HDSDD option, which is also the
                    // only case in which its row is visible.
                    if (!CheckSystemDispTextInfo())
                    {
                        MessageBox.Show(Properties.Resources.TAB_SET_0002_0005_001, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                        return;
                    }
                }

                int iFontSize;
                // The result of TryParse is ignored; text that fails to parse is saved as a font
                // size of 0.
                Int32.TryParse(FontSizeText.Text, out iFontSize);
                // With the HDSDD option the hidden field skips the check, so the text loaded by
                // InitializeSetting is normally written back as it was.
                tblInfo.DispTextFontSize = iFontSize;

                // The casts throw if IsChecked is null or nothing is selected; InitializeSetting
                // always sets IsChecked to true or false.
                tblInfo.DispTextFlag = (bool)TextVisibilityTgl.IsChecked;
                
                // SelectedValue comes from the Value column of the chosen row, which
                // SettingComboBoxResource filled with ints, so the unboxing cast matches.
                tblInfo.DispTextPosition = (int)DispPosition.SelectedValue;

                //更新
                ASDBRemoteObjectWrapper.UpdateDispTextSetting(tblInfo);

                // Listeners are notified before any dialog opens, so they see the new values while
                // the message is still showing.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);
                // This flag is set on every save that gets this far, whatever the lineup.
                MasterWindow._dbUnsyncFlg = true;

                // Only the ASM300 lineup shows the plain "saved" message; every other lineup is
                // told the change needs a restart.
                if (ConstantManager.Lineup == ConstantManager.ModelType.ASM300)
                {
                    Window window = Window.GetWindow(this);
                    ASMMessageBox viewModel = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, window);
                    viewModel.ShowDialog();
                }
                else
                {
                    Window window = Window.GetWindow(this);
                    ASMMessageBox viewModel = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART, SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, window);
                    viewModel.ShowDialog();
                }
                
                // The bold labels are cleared and the saved values become the new snapshot, so
                // SettingUpdateCheck reports false after a save.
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
            // Without the HDSDD option the heading is collapsed and the toggle label gets its own
            // text; with the option the font size row is hidden instead.
            if(!ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.LicenseOption_HDSDD))
            {
                this.VisibilityTextBlock.Visibility = Visibility.Collapsed;
                this.TextVisibilityTextBlock.Text = SettingMessageResource.SYSTEM_SETTING_0008_0001;
            }
            else
            {
                this.FontSizeArea.Visibility = Visibility.Collapsed;
            }

            // This must run after the visibility choices above, because only visible rows count
            // when alternating the colours.
            SetBackground();

            DispTextSettingModel tblinfo = new DispTextSettingModel();
            // The model is filled through the ref parameter; the empty instance is only a starting
            // value.
            ASDBRemoteObjectWrapper.GetDispTextSetting(ref tblinfo);

            // コンボボックスの表示テキストを設定
            SettingComboBoxResource();

            if (tblinfo.DispTextFlag == (bool)true)
            {
                this.TextVisibilityTgl.IsChecked = true;
            }
            else
            {
                this.TextVisibilityTgl.IsChecked = false;
            }

            // The "d" format gives plain digits, for example 12 becomes "12", which Int32.TryParse
            // reads back on save.
            this.FontSizeText.Text = tblinfo.DispTextFontSize.ToString("d");
            // A stored position outside 0 to 5 matches no row, leaving the selection at -1.
            this.DispPosition.SelectedValue = tblinfo.DispTextPosition;

            // 画面初期値の保存
            KeepInitValue();
        }
        /// <summary>
        /// 表示テキストの位置コンボボックスのデータソースを生成する
        /// </summary>
        private void SettingComboBoxResource()
        {
            // Each row pairs a localized caption with the integer position that is stored in the
            // database.
            DataTable dispTextPositonTable = new DataTable("DispPositionTable");
            dispTextPositonTable.Columns.Add("Text", typeof(string));
            dispTextPositonTable.Columns.Add("Value", typeof(int));
            // The saved value is the Value column (0 to 5), not the row index; the rows are added
            // in value order, so the two match.
            dispTextPositonTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0008_0002, 0);
            dispTextPositonTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0008_0003, 1);
            dispTextPositonTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0008_0004, 2);
            dispTextPositonTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0008_0005, 3);
            dispTextPositonTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0008_0006, 4);
            dispTextPositonTable.Rows.Add(SettingMessageResource.SYSTEM_SETTING_0008_0007, 5);

            // Binding the DataView with Value as SelectedValuePath lets InitializeSetting and
            // SaveBtn_Click work with the stored integer instead of the caption.
            DispPosition.ItemsSource = dispTextPositonTable.DefaultView;
            DispPosition.DisplayMemberPath = "Text";
            DispPosition.SelectedValuePath = "Value";
        }
        // システムの設定情報入力チェック
        private bool CheckSystemDispTextInfo()
        {
            // 通常背景色
            Brush normalBgc = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;
            // エラー背景色
            Brush ngBgc = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;

            // テキスト表示のフォントサイズチェック
            if (!new CheckFontSize(this.FontSizeText.Text, 1, 3).CheckInputData())
            {
                this.FontSizeText.Background = ngBgc;
                // The error brush stays on the field until a later check passes.
                return false;
            }
            else
            {
                // Only the error brush is swapped back, so a background set elsewhere is not
                // overwritten.
                if (this.FontSizeText.Background.Equals(ngBgc))
                {
                    this.FontSizeText.Background = normalBgc;
                }
            }

            return true;
        }

        /// <summary>
        /// 表示領域ごとに色を変更する
        /// </summary>
        private void SetBackground()
        {
            // Only visible rows are counted, so hiding a row keeps the stripes alternating; for
            // example, with the font size row hidden, the position row is the second visible row
            // and gets the area brush.
            int number = 0;
            foreach (var child in this.BaseArea.Children)
            {
                // Children that are not Grids are skipped and do not advance the counter.
                Grid areaGrid = child as FrameworkElement as Grid;
                if (areaGrid != null)
                {
                    if (areaGrid.Visibility == Visibility.Visible)
                    {
                        // The first visible row is transparent and every second one after it gets
                        // the area brush.
                        if ((number % 2) == 0)
                        {
                            areaGrid.Background = Brushes.Transparent;
                        }
                        else
                        {
                            areaGrid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                        }
                        number++;
                    }
                }
            }
        }

        /// <summary>
        /// Called by the owner after a SystemUpdateCheck notification to learn whether this panel
        /// has unsaved edits.
        /// </summary>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        public void SettingUpdateCheckClear()
        {
            bInitValue = false;
            // This resets the labels but not the snapshot; SaveBtn_Click calls KeepInitValue right
            // after it.
            TextVisibilityTextBlock.FontWeight = FontWeights.Normal;
            FontSizeTextBlock.FontWeight = FontWeights.Normal;
            textDispPosition.FontWeight = FontWeights.Normal;
        }

        private void KeepInitValue()
        {
            // The cast throws if the toggle is ever left in the null (indeterminate) state.
            this.TextVisibilityTglIsChecked = (bool)this.TextVisibilityTgl.IsChecked;
            this.FontSizeTextText = this.FontSizeText.Text;
            // The baseline is the selected index, not the value; this is equivalent only while row
            // order matches value order.
            this.DispPositionSelectedIndex = this.DispPosition.SelectedIndex;
            // CheckInitValue recomputes this flag at once; with the snapshot just taken it comes
            // out false.
            bInitValue = false;

            CheckInitValue();
        }

        // 設定にかかわる項目の変更有無を確認する
        private void CheckInitValue()
        {

            if (TextVisibilityTglIsChecked == (bool)TextVisibilityTgl.IsChecked)
            {
                TextVisibilityTextBlock.FontWeight = FontWeights.Normal;
            }
            else
            {
                TextVisibilityTextBlock.FontWeight = FontWeights.UltraBold;
            }

            // The comparison is on exact text, so "12" changed to "012" is marked as an edit even
            // though both parse to 12.
            if (FontSizeTextText == this.FontSizeText.Text)
            {
                FontSizeTextBlock.FontWeight = FontWeights.Normal;
            }
            else
            {
                FontSizeTextBlock.FontWeight = FontWeights.UltraBold;
            }
            
            // Comparing indexes means that going back to the original row clears the bold label
            // again.
            if (DispPositionSelectedIndex == this.DispPosition.SelectedIndex)
            {
                textDispPosition.FontWeight = FontWeights.Normal;
            }
            else
            {
                textDispPosition.FontWeight = FontWeights.UltraBold;
            }

            // The panel counts as changed when any label is bold.
            if (TextVisibilityTextBlock.FontWeight == FontWeights.UltraBold || FontSizeTextBlock.FontWeight == FontWeights.UltraBold || textDispPosition.FontWeight == FontWeights.UltraBold)
            {
                bInitValue = true;
            }
            else
            {
                bInitValue = false;
            }

            // This is raised on every call, including the call from KeepInitValue during
            // initialisation and after a save.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }

        /// <summary>
        /// イベント発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            // The routed-event signature lets control events run the same comparison as the
            // parameterless overload.
            CheckInitValue();
        }
    }
}
