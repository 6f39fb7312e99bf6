/*
 * A WPF control that lists network equipment in a DataGrid whose first row is a master row: the
 * user name, password and authentication chosen there are copied to the checked device rows. Rows
 * come from the database through SetRegisteredDevice and GetDisplayEquipment, and from a network
 * search through StartDeviceDetection, DeviceDetection_CompletedEvent and DgrDeviceUpdate, which
 * skip devices whose MAC matches a row already shown. Selecting a row loads a snapshot preview off
 * the UI thread, and double-click or the modify button opens the edit dialog. Save hands the
 * checked rows to a SetupSettingInnerGetInfo helper, and Delete removes them from the database
 * while holding a shared semaphore. The header checkbox and the row checkboxes keep the Save and
 * Delete buttons and the SslNotification callback in step. SetRegisteredDevice must run first,
 * because the add and modify dialogs read _window.DataContext.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsServices;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.AdminConsole.PSSSDK;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 初期セットアップ＞＞機器設定＞機器登録
    /// </summary>
    public partial class SetupSettingInnerAddDevice : UserControl
    {
        /// <summary>
        /// SSL状態通知用デリゲート
        /// </summary>
        /// <param name="ssl"></param>
        public delegate void SslNotificationHandler(bool ssl);

        /// <summary>
        /// Sslの通知
        /// </summary>
        public SslNotificationHandler SslNotification;

        #region コンボボックスアイテム定義
        /// <summary>
        /// コンボボックス：常設登録
        /// </summary>
        private static readonly string CBO_ITEM_OFFLINE_ADD = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0024;
        /// <summary>
        /// コンボボックス：再設定
        /// </summary>
        private static readonly string CBO_ITEM_EDIT = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0025;
        /// <summary>
        /// コンボボックス：機器削除
        /// </summary>
        private static readonly string CBO_ITEM_DELETE = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0026;
        /// <summary>
        /// コンボボックス：IP設定を再設定
        /// </summary>
        private static readonly string CBO_ITEM_IP_SETTING = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0027;
        #endregion

        /// <summary>
        /// MACアドレスの桁数
        /// </summary>
        private const int MAC_ADDRESS_LENGTH = 12;


        /// <summary>
        /// Sort member path of the user name column; DataGridSortingHandler picks its sort key by
        /// this value and Cell_Editend uses it to spot edits that should copy the master row's user
        /// name to checked rows.
        /// </summary>
        private const string COL_NAME_USERNAME = "UserName";

        /// <summary>
        /// Sort member path of the name column; the sort handler uses it, and Cell_Editend uses it
        /// to put back _prevTitle when a device row's name is left empty.
        /// </summary>
        private const string COL_NAME_CAMERANAME = "CameraName";
        /// <summary>
        /// デバイス検知メッセージ
        /// </summary>
        private readonly string SEARCH_MESSAGE = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0022;
        /// <summary>
        /// 機器接続完了メッセージ
        /// </summary>
        private readonly string GET_EQUIPMENT_INFO_MESSAGE = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0023;
        /// <summary>
        /// 機器設定ビューモデルリスト
        /// </summary>
        private ObservableCollection<EquipmentSettingDataModel> _eqSettingViewModelList = new ObservableCollection<EquipmentSettingDataModel>();
        /// <summary>
        /// プログレスバー
        /// </summary>
        private EquipmentProgressView _progress;
        /// <summary>
        /// 機器検知を実行する独自クラス
        /// </summary>
        private Logic.Setting.EquipmentDetection _eqDetection;
        /// <summary>
        /// ウインドウ保持
        /// </summary>
        private Window _window;
        /// <summary>
        /// 機器設定の再起動呼出し
        /// </summary>
        private SettingContent.FinishEquipmentSetting _delegateBackEquipmentSetting;
        /// <summary>
        /// AllCheckの状態チェック中
        /// </summary>
        private bool _isAllCheckEdit;
        /// <summary>
        /// Checkの状態チェック中
        /// </summary>
        private bool _isGridCheckEdit;
        /// <summary>
        /// 子機の再起動実行
        /// </summary>
        private bool _needChildReboot;

        /// <summary>
        /// パスワードの文字色
        /// </summary>
        private Brush _PasswordForeGround = null;

        /// <summary>
        /// パスワードのFont
        /// </summary>
        private FontFamily _PasswordFontFamily = null;

        /// <summary>
        /// IPアドレス変更の同期用ロックイベント
        /// </summary>
        private AutoResetEvent _lockEventChangeIPAddress = new AutoResetEvent(false);
        /// <summary>
        /// 録画装置の台数
        /// </summary>
        private int _RecorderCount = 0;
        /// <summary>
        /// プレビュー中のIP
        /// </summary>
        private string _PreviewTarget = string.Empty;

        /// <summary>
        /// Helper that saves checked rows and reads certificate expiry dates. SaveBtn_Click and
        /// DisplayCertificateExpirationDate add NoticeCompletedSave to its completion delegate, and
        /// NoticeCompletedSave takes itself off again when it runs.
        /// </summary>
        private SetupSettingInnerGetInfo _setupSettingInnerGetInfo = new SetupSettingInnerGetInfo();

        /// <summary>
        /// Name held by the row when its cell entered edit mode; Cell_Edit sets it and Cell_Editend
        /// restores it if a device row's name ends the edit empty.
        /// </summary>
        private string _prevTitle = string.Empty;

        /// <summary>
        /// FinishEquipmentSetting
        /// </summary>
        public SettingContent.FinishEquipmentSetting DelegateBackEquipmentSetting
        {
            get { return _delegateBackEquipmentSetting; }
            set { _delegateBackEquipmentSetting = value; }
        }

        /// <summary>
        /// 子機の再起動実行
        /// </summary>
        public bool NeedChildReboot
        {
            get { return _needChildReboot; }
            set { _needChildReboot = value; }
        }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetupSettingInnerAddDevice()
        {
            // Must come first: the named controls used below (BtnSearch, DeviceDataGrid,
            // SearchTime and the rest) exist only after the XAML is loaded.
            InitializeComponent();

            // The search button runs detection with this control's own progress and completion
            // handlers and with the progress window shown modally.
            BtnSearch.Click += btnSearch_Click;
            
            // Changing the current cell refreshes the preview image, the address and title text,
            // and whether the modify button is enabled.
            DeviceDataGrid.CurrentCellChanged += DeviceDataGrid_CurrentCellChanged;
            // Double-click opens the same edit dialog as the modify button, except on the master
            // row and on the columns filtered out in the handler.
            DeviceDataGrid.MouseDoubleClick += DeviceDataGrid_MouseDoubleClick;


            // Blocks keystrokes that would make the search time box hold anything but a number of
            // at most two digits.
            SearchTime.PreviewTextInput += SearchTime_PreviewTextInput;

            // The grid shows this collection; DataGridSortingHandler later puts a new collection
            // in its place, so the field and ItemsSource are always reassigned together.
            DeviceDataGrid.ItemsSource = _eqSettingViewModelList;
            // The grid's built-in sort is replaced so that the master row stays first and IP
            // addresses sort by number.
            DeviceDataGrid.Sorting += new DataGridSortingEventHandler(DataGridSortingHandler);

            // These two handlers work as a pair: entering edit mode saves the name and focuses the
            // password box, and ending the edit copies master values to checked rows and puts back
            // a cleared name.
            DeviceDataGrid.PreparingCellForEdit += Cell_Edit;
            DeviceDataGrid.CellEditEnding += Cell_Editend;

            // Frozen columns come from configuration; any value outside 0..11, or a read failure,
            // falls back to 6.
            int fixedColumnCount = 0;
            try
            {
                // GetAsInt may throw if the key cannot be read; the catch below then sets the same
                // default as an out-of-range value.
                fixedColumnCount = ConstantManager.Instance.GetAsInt("ASM300SetupSettingScreenFixedColumn");

                if ((fixedColumnCount >= 0) && (fixedColumnCount <= 11))
                {
                    DeviceDataGrid.FrozenColumnCount = fixedColumnCount;
                }
                else
                {
                    DeviceDataGrid.FrozenColumnCount = 6;        //default value
                }
            }
            catch (Exception)
            {
                DeviceDataGrid.FrozenColumnCount = 6;        //default value
            }

            // Shared detection singleton; its event handlers are static properties set in
            // StartDeviceDetection, and the completion handler reports back to it when it ends.
            _eqDetection = EquipmentDetection.Instance;

            // The header starts unchecked and the modify button disabled until a non-master row is
            // selected.
            AllSelectCheckBox.IsChecked = false;
            ModifyBtn.IsEnabled = false;

            // Configured in seconds; WPF tooltip timings are in milliseconds, so 3 becomes 3000.
            Resources["D_ToolTipInitialShowDelay"] = ConstantManager.Instance.GetAsInt("DeviceTooltipInitialShowDelay") * 1000;

            // The show duration uses the same seconds-to-milliseconds rule; for example a setting
            // of 20 gives 20000.
            Resources["D_ToolTipShowDuration"] = ConstantManager.Instance.GetAsInt("DeviceTooltipShowDuration") * 1000;
        }

        /// <summary>
        /// 描画のオーバーライド
        /// </summary>
        /// <param name="cont"></param>
        protected override void OnRender(DrawingContext cont)

        {
            // Runs on every render and caches the selected-foreground brush and the search box
            // font; Cell_Edit applies them to the password box, and Pass_Gotfocus may replace them
            // with the focused cell's values.
            _PasswordForeGround = ResourceAssistant.GetResources("ASMSelectedForegroundBrush") as Brush;
            _PasswordFontFamily = SearchTime.FontFamily;
        }
        #endregion

        #region デバイス検知
        /// <summary>
        /// デバイス接続処理
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        /// <History>2012/03/05 本体新規作成</History>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // _window may still be null if SetRegisteredDevice has not run; ShowProgressBar then
            // takes the owner from Window.GetWindow(this).
            StartDeviceDetection(_window, this.DeviceDetectionProgress_ChangedEvent, this.DeviceDetection_CompletedEvent);
        }
        /// <summary>
        /// グリッドのダブルクリック処理
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        /// <History>2012/03/05 本体新規作成</History>
        private void DeviceDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Does nothing when no row is selected.
            if (DeviceDataGrid.SelectedItem != null)
            {
                // ContainerFromItem gives null when no row container has been generated for the
                // item, for example when it is scrolled out of view, and then nothing happens.
                DataGridRow row = DeviceDataGrid.ItemContainerGenerator.ContainerFromItem(DeviceDataGrid.SelectedItem) as DataGridRow;
                if (row != null)
                {
                    // The hit test is done in the selected row's own coordinates, so a
                    // double-click that lands outside that row, such as on the header or on empty
                    // space, is ignored.
                    if (row.InputHitTest(e.GetPosition(row)) != null)
                    {
                        var targetData = DeviceDataGrid.SelectedItem as EquipmentSettingDataModel;

                        {
                            // The column check is made only when the grid itself is the event
                            // source; otherwise only the master-row check below applies.
                            DataGrid dataGrid = e.Source as DataGrid;
                            if (dataGrid != null)
                            {
                                var cell = dataGrid.CurrentCell;
                                // The select-all column has a CheckBox as its header, so
                                // double-clicks there toggle checks and never open the dialog.
                                if (dataGrid.CurrentCell.Column.Header is System.Windows.Controls.CheckBox)
                                {
                                    return;
                                }

                                // The header text is compared with three resource strings, and a
                                // double-click in any of those three columns does not open the
                                // edit dialog.
                                if (dataGrid.CurrentCell.Column.Header.ToString() == SettingResource.SETUP_SETTING_INNER_ADD_DEVICE_0012 ||
                                    dataGrid.CurrentCell.Column.Header.ToString() == SettingResource.EASY_SETTING_DEVICE_0009 ||
                                    dataGrid.CurrentCell.Column.Header.ToString() == SettingResource.SETUP_SETTING_INNER_ADD_DEVICE_0008)
                                {
                                    return;
                                }
                            }
                        }

                        // The master row only holds values to copy and has no device to edit.
                        if (targetData.IsMaster == true)
                        {
                            return;
                        }

                        // The arguments are unused; Modify_Click acts on
                        // DeviceDataGrid.SelectedItem, which is the row hit-tested above.
                        Modify_Click(null, null);
                    }
                }
            }

        }

        /// <summary>
        /// 選択セル変更時のプレビュー処理
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        /// <History>2012/03/05 本体新規作成</History>
        private void DeviceDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // Deferred so SelectedItem reflects the new cell; the snapshot fetch runs off the UI
            // thread and can finish after the selection has moved on.
            this.Dispatcher.BeginInvoke(new Action(async () =>
            {
                // The work is dispatched, so this read happens after the selection change has been
                // fully applied.
                var targetData = DeviceDataGrid.SelectedItem as EquipmentSettingDataModel;
                if (DeviceDataGrid.SelectedItem != null)
                {
                    // On the master row the modify button is disabled and the address, title and
                    // preview stay as they were.
                    if (targetData.IsMaster == true)
                    {
                        ModifyBtn.IsEnabled = false;
                        return;
                    }

                    ModifyBtn.IsEnabled = true;
                    // The address text is the IP and port joined by a colon; for example port 80
                    // shows as the IP followed by ":80".
                    txtImageIPAddress.Text = targetData.IpAddress + ":" + targetData.HttpPort.ToString();
                    txtImageEquipmentTitle.Text = targetData.CameraName;

                    //プレビュー中アドレス設定
                    _PreviewTarget = targetData.MacAddress;

                    NoPreviewText.Visibility = Visibility.Hidden;
                    // The previous image is cleared before the fetch so it is not shown against
                    // the new row's address.
                    PreviewCanvas.Source = null;

                    System.Drawing.Bitmap bmp = null;
                    // Offline rows are never contacted: bmp stays null and the no-preview text is
                    // shown.
                    if (targetData.OffLineFlag == false)
                    {
                        // The snapshot request runs on a pool thread; the await resumes on the UI
                        // thread, so the controls below can be touched directly.
                        await Task.Run(() =>
                        {
                            bmp = ImageAssistant.GetSnapshotForEquipmentSetting(targetData.IpAddress, targetData.HttpPort, targetData.EquipmentType,
                                                                                targetData.ModelName, targetData.UserName,
                                                                                targetData.Password, targetData.SslFlag, (AuthenticationType)targetData.Authentication, targetData.RecorderInfo, targetData.IsRegistered);

                        });
                    }
                    //同期ずれ確認
                    if (_PreviewTarget != targetData.MacAddress)
                    {
                        return;
                    }

                    // A null result covers a failed fetch as well as an offline row.
                    if (bmp != null)
                    {
                        try
                        {
                            NoPreviewText.Visibility = Visibility.Hidden;
                            PreviewCanvas.Source = null;
                            // The System.Drawing bitmap is converted to a JPG-encoded WPF image;
                            // the finally block disposes the source bitmap whether or not the
                            // conversion throws.
                            PreviewCanvas.Source = (ImageSource)ImageAssistant.ConvertBitmapToBitmapImage(bmp, ImageAssistant.ConvertImageFormat.JPG);
                        }
                        finally
                        {
                            if (bmp != null)
                            {
                                bmp.Dispose();
                                bmp = null;
                            }
                        }
                    }
                    else
                    {
                        // Shows the no-preview text in place of the image.
                        PreviewCanvas.Source = null;
                        NoPreviewText.Visibility = Visibility.Visible;
                    }
                }
            }));

        }

        /// <summary>
        /// SearchTime_PreviewTextInput
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void SearchTime_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // True means the keystroke is rejected.
            bool bRet = false;
            // Validates the text as it would look after this keystroke; rejects non-digits and
            // anything longer than two characters. The 5..30 range is checked only when a search
            // starts.
            string input = SearchTime.Text + e.Text;
            int outValue = 0;

            //数値以外を入力されたらキャンセル
            if (!int.TryParse(input, out outValue))
            {
                bRet = true;
            }
            else
            {
                bRet = false;
            }
            // Length is checked after the parse result, so it wins: "1" then "5" gives "15" and is
            // accepted, while "15" then "0" gives "150" and is rejected. A leading "-" fails the
            // parse, so negative numbers cannot be typed.
            if (input.Length > 2)
            {
                bRet = true;
            }
            // Setting Handled to true stops the character from reaching the TextBox.
            e.Handled = bRet;
        }

        /// <summary>
        /// AllSelectCheckBox_CheckChanged
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void AllSelectCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The header and row check handlers set each other's checkboxes; these two flags stop
            // each from re-entering the other.
            if (_isGridCheckEdit)
            {
                return;
            }

            // Set for the whole handler so that the row checkbox events raised by the IsChecked
            // changes below return at once.
            _isAllCheckEdit = true;
            // The header is three-state: only true checks all rows, and both false and the
            // indeterminate null state go to the uncheck branch.
            if (((CheckBox)sender).IsChecked == true)
            {
                bool bChecked = false;
                bool bSsl = false;

                // The master row is never checked; it only supplies values copied to the checked
                // rows.
                foreach (EquipmentSettingDataModel item in DeviceDataGrid.ItemsSource)
                {
                    if (item.IsMaster == true)
                    {
                        item.IsChecked = false;
                    }
                    else
                    {
                        item.IsChecked = true;
                        bChecked = true;

                        if (item.SslFlag == true)
                        {
                            bSsl = true;
                        }
                    }
                }

                // With only the master row in the grid nothing gets checked, and Save and Delete
                // keep whatever state they had.
                if (bChecked == true)
                {
                    SaveBtn.IsEnabled = true;
                    DeleteBtn.IsEnabled = true;
                }

                // Listeners get true when at least one checked device row has SslFlag set.
                if (SslNotification != null)
                {
                    SslNotification(bSsl);
                }
            }
            else
            {
                // This loop also unchecks the master row, which starts out checked; every count
                // skips the master row, so this has no effect on the buttons.
                foreach (EquipmentSettingDataModel item in DeviceDataGrid.ItemsSource)
                {
                    item.IsChecked = false;
                }
                SaveBtn.IsEnabled = false;
                DeleteBtn.IsEnabled = false;

                if (SslNotification != null)
                {
                    SslNotification(false);
                }
            }

            _isAllCheckEdit = false;
        }

        /// <summary>
        /// GridCheckBox_CheckCheanged
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void GridCheckBox_CheckCheanged(object sender, RoutedEventArgs e)
        {
            if (_isAllCheckEdit == true)
            {
                return;
            }

            _isGridCheckEdit = true;

            // Counts checked device rows, and how many of those use SSL, leaving out the master
            // row.
            int iChecked = 0;
            int iSsl = 0;

            foreach (EquipmentSettingDataModel item in DeviceDataGrid.ItemsSource)
            {
                if (item.IsMaster == true)
                {
                    continue;
                }

                if (item.IsChecked == true)
                {
                    iChecked++;

                    if (item.SslFlag == true)
                    {
                        iSsl++;
                    }
                }
            }

            // Items.Count - 1 leaves out the master row. Example: with a master row and three
            // devices, three checked sets the header to true, one or two checked set it to null
            // (indeterminate), and none sets it to false.
            if (iChecked == 0)
            {
                AllSelectCheckBox.IsChecked = false;
                SaveBtn.IsEnabled = false;
                DeleteBtn.IsEnabled = false;
            }
            else if (iChecked > 0 && DeviceDataGrid.Items.Count - 1 == iChecked)
            {
                AllSelectCheckBox.IsChecked = true;
                SaveBtn.IsEnabled = true;
                DeleteBtn.IsEnabled = true;
            }
            else
            {
                AllSelectCheckBox.IsChecked = null;
                SaveBtn.IsEnabled = true;
                DeleteBtn.IsEnabled = true;
            }

            if (SslNotification != null)
            {
                SslNotification(iSsl > 0 ? true : false);
            }

            _isGridCheckEdit = false;
        }

        /// <summary>
        /// NoticeCompletedSave
        /// </summary>
        private void NoticeCompletedSave()
        {
            // Unsubscribes first so that each later save or expiry read subscribes exactly once
            // again.
            _setupSettingInnerGetInfo.DelegateNoticeCompletedGetInfo -= this.NoticeCompletedSave;
            // Resets each device row's failover icon and the column visibility from its current
            // RecorderInfo.
            FailoverIconVisibilityAndSetIcon();
        }

        /// <summary>
        /// ShowProgressBar
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="showModal">プログレスモーダル</param>
        private void ShowProgressBar(string message, bool showModal = true)
        {
            // A new progress window is made on every call and overwrites _progress, which the
            // progress and close handlers use.
            _progress = new EquipmentProgressView(Visibility.Collapsed);
            // Uses the stored window when one is set, else the window holding this control.
            _progress.Owner = _window != null ? _window : Window.GetWindow(this);
            _progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            _progress.ProgressChange(0);
            _progress.ProgressStringChange(message);
            // A modal window blocks in a nested message loop until CloseProgressBar closes it; in
            // non-modal mode the main window is disabled instead, and CloseProgressBar enables it
            // again.
            if (showModal)
            {
                _progress.ShowDialog();
            }
            else
            {
                App.MasterWindow.IsEnabled = false;
                _progress.Show();
            }
        }

        /// <summary>
        /// CloseProgressBar
        /// </summary>
        private void CloseProgressBar()
        {
            // Runs on the progress window's dispatcher, so it can be called from whatever thread
            // raises the detection completion.
            _progress.Dispatcher.Invoke(new Action(() =>
            {
                _progress.Close();
                // Enables, focuses and activates the main window only if it is disabled, as the
                // non-modal path leaves it.
                if (App.MasterWindow.IsEnabled == false)
                {
                    App.MasterWindow.IsEnabled = true;
                    App.MasterWindow.Focus();
                    App.MasterWindow.Activate();
                }
            }));
        }

        /// <summary>
        /// デバイス検出中のイベントプロパティ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>なし</returns>
        private void DeviceDetectionProgress_ChangedEvent(object sender, DeviceDetectionProgressChangedEventArgs e)
        {
            // Passes the detection percentage to the current progress window; this assumes
            // ShowProgressBar has already created it.
            _progress.ProgressChange(e.ProgressPercentage);
        }
        /// <summary>
        /// デバイス検出終了時のイベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        /// <returns>なし</returns>
        private void DeviceDetection_CompletedEvent(object sender, DeviceDetectionCompletedEventArgs e)
        {
            // The reflected method name is used as the log tag for every log line in this handler.
            MethodBase processMethod = MethodBase.GetCurrentMethod();
            //開始ログ 
            APLog.Print(processMethod.ReflectedType.Name + "." + processMethod.Name, APLog.LogLevel.DEBUG, "Start");

            // The progress window is closed before any result handling, so the warning dialog
            // below is not left behind it.
            CloseProgressBar();
            List<DeviceData> dataList = new List<DeviceData>();
            // On success each reported device is cleaned, filtered, checked against the MACs
            // already shown and placed by type before being added to the grid.
            if (e.Result == ErrorCode.Success)//0
            {
                foreach (DeviceData device in e.Devices)
                {
                    // Embedded NUL characters in a discovered name are replaced with '_' before
                    // display.
                    if (device.CameraName?.Contains("\0") == true)
                    {
                        device.CameraName = device.CameraName.Replace("\0", "_");
                        APLog.Print(processMethod.ReflectedType.Name + "." + processMethod.Name, APLog.LogLevel.INFO,
                                    string.Format("{0}:カメラ名のNullを_に変更(device.CameraName) = ", device.IPAddress) + device.CameraName);
                    }

                    // A model listed in the eliminate lineup with value 0 is never shown.
                    if (CameraEliminateManager.Instance.LineupList.ContainsKey(device.ModelName) && int.Parse(CameraEliminateManager.Instance.LineupList[device.ModelName]) == 0)
                    {
                        continue;
                    }
                    
                    // For multi-sensor PTZ models, a name that is a shortened part of "WV-" plus
                    // the model name is expanded to that full form.
                    if (device.CameraName != null && MultiSensorCameraCommon.IsMultiPtzCameraShortName(device.ModelName) >= 0)
                    {
                        // Example: for model name M the full form is "WV-M"; a reported name that
                        // is any proper substring of it, including M itself, is replaced by the
                        // full form.
                        string convertedCameraName = "WV-" + device.ModelName;

                        if (convertedCameraName != device.CameraName && convertedCameraName.Contains(device.CameraName))
                        {
                            APLog.Print(processMethod.ReflectedType.Name + "." + processMethod.Name, APLog.LogLevel.INFO, "カメラ名置き換える, device.CameraName=" + device.CameraName + "=" + convertedCameraName);
                            device.CameraName = convertedCameraName;
                        }
                    }
                    // bFound starts true and is cleared when the device's MAC matches an online
                    // device in the grid, so duplicates are not added.
                    bool bFound = true;
                    if (bFound == true)
                    {
                        foreach (EquipmentSettingDataModel data in _eqSettingViewModelList)
                        {
                            // Only device rows that are not offline take part in the duplicate
                            // check; the master row and offline rows never block a detected
                            // device.
                            if (data.IsMaster == false && data.OffLineFlag == false)
                            {
                                string macAddress = data.MacAddress;

                                if (data.EquipmentType == EquipmentSettingType.Recorder)
                                {
                                    if (NxSeriesCommon.IsTwoPortRecoderNV(data.ModelName) == true)
                                    {
                                        //NV200RE-4を2台登録した場合（両方有線接続のため）、MACアドレスが同じになり、録画装置自動検知を実行した時
                                        //MACアドレス重複条件にひっかかり、どちらかが検知できなくなる。
                                        //NV200RE-6は１台しか登録できないため、６台用の録画装置と衝突するこtはない。よって、AやBなどはチェックしない。
                                        macAddress = DeviceSettingAssistant.ConvertMacAddr(Convert.ToString(Convert.ToInt64(data.MacAddress.Replace("-", ""), 16) - 1, 16).ToUpper().PadLeft(MAC_ADDRESS_LENGTH, '0'));
                                    }
                                }

                                // Both sides go through ConvertMacAddr, so the PhysicalAddress
                                // text and the stored string are compared in the same format.
                                if (macAddress == DeviceSettingAssistant.ConvertMacAddr(device.MACAddress.ToString()))
                                {
                                    bFound = false;
                                    break;
                                }
                            }
                        }

                        if (bFound == true)
                        {
                            // 並び順の条件を確定
                            EquipmentSettingType deviceType = EquipmentSettingDataModel.AnalyzeEquipmentTypeFromCatalogName(device.ModelName);

                            // Searches from the end for the last entry whose type is at or above
                            // this device's type and inserts after it, keeping the list grouped by
                            // type.
                            int findIndex = -1;
                            for (int i = dataList.Count() - 1; i >= 0; i--)
                            {
                                EquipmentSettingType listtype = EquipmentSettingDataModel.AnalyzeEquipmentTypeFromCatalogName(dataList[i].ModelName);

                                // Insert対象の録画装置があるか
                                if (deviceType <= listtype)
                                {
                                    findIndex = i;
                                    break;
                                }
                            }
                            // listdataに挿入する
                            dataList.Insert(findIndex + 1, device);
                        }
                    }
                }

                // The list is reversed before being appended to the grid, so the final type order
                // is the reverse of the insertion order built above.
                List<DeviceData> reverseList = new List<DeviceData>();
                // 並び順を逆にする．Insert()の最初に挿入するため
                for (int i = 0; i < dataList.Count(); i++)
                {
                    // Inserting each item at the front reverses the list; for example [3, 2, 1]
                    // becomes [1, 2, 3], so new devices are added in ascending type order.
                    reverseList.Insert(0, dataList[i]);
                }

                // New rows are appended after the rows already in the grid and are not merged into
                // the registered rows' order.
                DgrDeviceUpdate(reverseList);

                // Detected rows that are not in the database have an empty user name and password,
                // so their empty flags must be set now.
                SetAllUserNameAndPasswordError();

                // Counts checked device rows; new rows from DgrDeviceUpdate start checked, so this
                // is at least the number just added.
                int iChecked = _eqSettingViewModelList.Where(data => !data.IsMaster).Where(data => data.IsChecked).Count();

                // Same header and button state rule as GridCheckBox_CheckCheanged, recomputed
                // after the new rows are added.
                if (iChecked > 0 && DeviceDataGrid.Items.Count - 1 == iChecked)
                {
                    AllSelectCheckBox.IsChecked = true;
                    SaveBtn.IsEnabled = true;
                    DeleteBtn.IsEnabled = true;
                }
                else if (iChecked == 0)
                {
                    AllSelectCheckBox.IsChecked = false;
                    SaveBtn.IsEnabled = false;
                    DeleteBtn.IsEnabled = false;
                }
                else
                {
                    AllSelectCheckBox.IsChecked = null;
                    SaveBtn.IsEnabled = true;
                    DeleteBtn.IsEnabled = true;
                }

                // Counted on DeviceDataGrid.ItemsSource; this is the same collection as
                // _eqSettingViewModelList, because the field and ItemsSource are only ever
                // reassigned together.
                int iSsl = DeviceDataGrid.ItemsSource.Cast<EquipmentSettingDataModel>()
                                .Where(data => !data.IsMaster)
                                .Where(data => data.IsChecked)
                                .Where(data => data.SslFlag)
                                .Count();
                if (SslNotification != null)
                {
                    SslNotification(iSsl > 0 ? true : false);
                }
            }
            else
            {
                // The detection result was not a success, so the user is warned and no rows are
                // added.
                var message = new ASMMessageBox(
                                            SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0002,
                                            "",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Warning,
                                            MessageBoxResult.OK,
                                            Window.GetWindow(this), false);
                message.ShowDialog();
                // On detection failure only the master row at index 0 is kept; this relies on it
                // always being first.
                var cameraItem = _eqSettingViewModelList[0];
                _eqSettingViewModelList.Clear();
                _eqSettingViewModelList.Add(cameraItem);
            }
            // Reported to the detection singleton at the end of both the success and the failure
            // path.
            _eqDetection.DeviceDetectionCompleted();
        }
        #endregion

        /// <summary>
        /// SetRegisteredDevice
        /// </summary>
        /// <param name="parentWindow">ウインド</param>
        public void SetRegisteredDevice(Window parentWindow)
        {
            // This window owns the progress windows, message boxes and dialogs opened later, and
            // its DataContext is passed to the add and modify dialogs.
            _window = parentWindow;

            // Groups registered devices by numeric EquipmentType so the grid lists them in
            // ascending type order after the master row.
            SortedList<int, List<EquipmentSettingDataModel>> sorted = new SortedList<int, List<EquipmentSettingDataModel>>();

            // GetDisplayEquipment reads the database; SortedList orders the groups by the numeric
            // EquipmentType, and within a group rows keep database order.
            foreach (EquipmentSettingDataModel data in this.GetDisplayEquipment())
            {
                if (sorted.ContainsKey((int)data.EquipmentType) == false)
                {
                    sorted.Add((int)data.EquipmentType, new List<EquipmentSettingDataModel>());
                }
                sorted[(int)data.EquipmentType].Add(data);
            }

            // Everything is rebuilt from scratch, so rows from an earlier search are dropped along
            // with the recorder count.
            _eqSettingViewModelList.Clear();
            _RecorderCount = 0;
            // The master row is always inserted first; sorting, deletion and the failure path all
            // assume it sits at index 0 and is never deleted.
            EquipmentSettingDataModel master = new EquipmentSettingDataModel();

            master.Icon = null;
            master.UserName = string.Empty;
            // Each row owns its own PasswordBox, limited to 32 characters, since a PasswordBox's
            // password cannot be bound; SetAllPassword reads its value back by hand.
            master.PassBox = new PasswordBox()
            {
                Password = string.Empty,
                MaxLength = 32,
                Style = ResourceAssistant.GetResources("MaterialDesignPasswordBox") as System.Windows.Style,
                FontFamily = DeviceDataGrid.FontFamily
            };

            (master.PassBox as PasswordBox).FontFamily = DeviceDataGrid.FontFamily;

            master.Password = string.Empty;
            master.ViewPassword = string.Empty;
            // The master row starts checked, but every count and copy loop skips it, so this does
            // not affect the buttons.
            master.IsChecked = true;
            master.IsMaster = true;
            int isEnabled = 0;
            int item = 0;
            // For the master row the helper is called with an unknown type and empty names; it
            // returns the selector entries and sets item and isEnabled through ref.
            master.AuthenticationItem = DeviceSettingAssistant.GetAuthenticationItem(EquipmentSettingType.Unkown, "", "", true, true, ref isEnabled, ref item, "");
            master.Authentication = item;
            master.AuthenticationIsEnabled = isEnabled;
            // Only the master row raises authentication changes to this control; picking a value
            // there copies it to the matching checked rows.
            master.Authentication_ValueChanged += Authentication_SelectionChanged;
            _eqSettingViewModelList.Add(master);
            foreach (List<EquipmentSettingDataModel> eqList in sorted.Values)
            {
                foreach (EquipmentSettingDataModel eq in eqList)
                {
                    // Rows from the database are marked registered; AddBtn_Click replaces only
                    // unregistered rows that share a MAC with the added device.
                    eq.IsRegistered = true;
                    if (eq.EquipmentType == EquipmentSettingType.Recorder)
                    {
                        // Counts registered recorders; SelectedItemDelete lowers it for each
                        // recorder it deletes.
                        _RecorderCount++;
                        // Disabled and StandbyCoherent failover modes show no failover icon; every
                        // other mode gets one.
                        if (eq.RecorderInfo.FailoverMode == (int)FailOverStatus.Disabled || eq.RecorderInfo.FailoverMode == (int)FailOverStatus.StandbyCoherent)
                        {
                            eq.FailoverIcon = null;
                        }
                        else
                        {
                            eq.FailoverIcon = ResourceAssistant.GetEquipmentIcon(eq.RecorderInfo.CatalogName, (FailOverStatus)eq.RecorderInfo.FailoverMode, eq.RecorderInfo.EquipmentId, eq.RecorderInfo.DispCatalogName);
                        }
                    }
                    _eqSettingViewModelList.Add(eq);
                }
            }

            // Database rows may lack credentials, so the empty flags are set on every device row.
            SetAllUserNameAndPasswordError();
            // Only the column visibility is set here; the icons were assigned in the loop above.
            FailoverIconVisibility();
        }

        /// <summary>
        /// デバイス検知メソッド呼出
        /// </summary>
        /// <param name="targetWindow">自ウインドウ</param>
        /// <param name="eventChange">デバイス検知処理実行中イベント</param>
        /// <param name="eventCompleted">デバイス検知処理中処理完了イベント</param>
        /// <param name="showProgressModal">プログレスバーのモーダル表示ON/OFF</param>
        private bool StartDeviceDetection(Window targetWindow, DeviceDetectionProgressChangedEventHandler eventChange, DeviceDetectionCompletedEventHandler eventCompleted, bool showProgressModal = true)
        {
            // The search time must be an integer from 5 to 30 seconds before detection starts.
            if (this.CheckDeviceDetectTime() == false)
            {
                //タイムアウトの範囲が5秒～30秒の間で指定、と表示
                MessageBox.Show(SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0001);
                return false;
            }
            //イベントを記憶しておく
            EquipmentDetection.ChangeEvent = eventChange;
            // Both handlers are stored in static properties on the detection class before the
            // search starts, so this run's progress and completion reach this control.
            EquipmentDetection.CompEvent = eventCompleted;
            bool bRet = true;
            ErrorCode ret = ErrorCode.FailedGeneral;
            // Invoke runs the delegate on the UI thread and waits for it, so bRet has its final
            // value at the return below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The parse cannot fail here, because CheckDeviceDetectTime has just accepted the
                // text as an integer from 5 to 30 seconds.
                ret = _eqDetection.startDeviceDetection(int.Parse(this.SearchTime.Text));
                if (ret == ErrorCode.Success)
                {
                    _window = targetWindow;
                    //プログレスバーを生成
                    this.ShowProgressBar(this.SEARCH_MESSAGE, showProgressModal);
                    bRet = true;
                }
                else
                {
                    string message = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0002;
                    // The registry flag decides which of two warning texts is shown; when it is
                    // false, the resource string with the GARSAVIK suffix is used.
                    bool bMoveInstall = RegistryMove.GetFileMoveInstallRegistry();
                    if (bMoveInstall == false)
                    {
                        message = SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0002_GARSAVIK;
                    }

                    var msg = new ASMMessageBox(
                                                message,
                                                string.Empty,
                                                MessageBoxButton.OK,
                                                MessageBoxImage.Warning,
                                                MessageBoxResult.OK,
                                                Window.GetWindow(this), false);
                    msg.ShowDialog();
                    bRet = false;
                }
            }));

            return bRet;
        }

        /// <summary>
        /// 認証項目を選択したとき
        /// </summary>
        /// <param name="sender">変更された機器データ</param>
        private void Authentication_SelectionChanged(EquipmentSettingDataModel sender)
        {
            // The cast relies on ItemsSource being the ObservableCollection that this control
            // assigns, both in the constructor and after each sort.
            var tmpList = (ObservableCollection<EquipmentSettingDataModel>)DeviceDataGrid.ItemsSource;
            // Authentication index 2 on the master row is never pushed to other rows; the
            // dispatched reset below also sets it back to 2, which keeps this handler from
            // spreading that value when it fires again.
            if (sender?.Authentication == 2)
            {
                //Server Hello をサポートできない機器が存在するため、通信不良が発生する可能性がある。
                //このため、全機器一括制御は避ける。
                return;
            }

            // The value goes only to checked device rows that are not recorders and whose selector
            // is enabled (AuthenticationIsEnabled equals 1); recorders get a fixed value by series
            // elsewhere.
            foreach (EquipmentSettingDataModel item in tmpList)
            {
                if (item.IsMaster == false &&
                    item.EquipmentType != EquipmentSettingType.Recorder &&
                    item.AuthenticationIsEnabled == 1 &&
                    item.IsChecked == true)
                {
                    item.Authentication = sender.Authentication;
                }
            }

            //UIがスレッド・アビアートする事があるようだ。
            //添付したスタックにUI関連のAbortスレッドが有るため非同期で実行する。
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (sender != null)
                    {
                        sender.Authentication = 2;
                    }
                }
                catch (Exception ex)
                {
                    //UIがスレッド・アビアートした時に、UI側の処理があまり有益でないので、例外をログに記録するのみとする。
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }), System.Windows.Threading.DispatcherPriority.Render);
        }

        /// <summary>
        /// FailoverIconVisibility
        /// </summary>
        public void FailoverIconVisibility()
        {
            // Only sets whether the column is shown; the icons set earlier stay as they are.
            bool IconVisibility = false;
            foreach (EquipmentSettingDataModel eq in _eqSettingViewModelList)
            {
                // The failover column is shown only if some device is in DegradationExtend or
                // ExtendRestoreWaiting mode.
                if (eq.IsMaster == false && eq.RecorderInfo != null)
                {
                    // 拡張
                    if (eq.RecorderInfo.FailoverMode == (int)FailOverStatus.DegradationExtend || eq.RecorderInfo.FailoverMode == (int)FailOverStatus.ExtendRestoreWaiting)
                    {
                        IconVisibility = true;
                        break;
                    }
                }
            }
            if (IconVisibility == false)
            {
                //フェールオーバー不要モードでは表示しない
                FailoverIconColumn.Visibility = Visibility.Collapsed;
            }
            else
            {
                //フェールオーバー必須モードでは表示
                FailoverIconColumn.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// FailoverIconVisibilityAndSetIcon
        /// </summary>
        public void FailoverIconVisibilityAndSetIcon()
        {
            // Unlike SetRegisteredDevice and the dialogs, which give an icon to every mode except
            // Disabled and StandbyCoherent, this gives an icon only in the two extended modes and
            // clears it in all others.
            bool IconVisibility = false;
            foreach (EquipmentSettingDataModel eq in _eqSettingViewModelList)
            {
                if (eq.IsMaster == false && eq.RecorderInfo != null)
                {
                    //拡張
                    if (eq.RecorderInfo.FailoverMode == (int)FailOverStatus.DegradationExtend || eq.RecorderInfo.FailoverMode == (int)FailOverStatus.ExtendRestoreWaiting)
                    {
                        IconVisibility = true;
                        // The icon is looked up from the recorder's catalog name, failover mode,
                        // equipment id and display catalog name.
                        eq.FailoverIcon = ResourceAssistant.GetEquipmentIcon(eq.RecorderInfo.CatalogName, (FailOverStatus)eq.RecorderInfo.FailoverMode, eq.RecorderInfo.EquipmentId, eq.RecorderInfo.DispCatalogName);
                    }
                    else
                    {
                        eq.FailoverIcon = null;
                    }
                }
            }
            if (IconVisibility == false)
            {
                //フェールオーバー不要モードでは表示しない
                FailoverIconColumn.Visibility = Visibility.Collapsed;
            }
            else
            {
                //フェールオーバー必須モードでは表示
                FailoverIconColumn.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 機器設定グリッドアップデート処理
        /// </summary>
        /// <param name="deviceDataList">機器データリスト</param>
        private void DgrDeviceUpdate(List<DeviceData> deviceDataList)
        {
            // All database equipment is read once and then searched by MAC for each detected
            // device.
            Collection<EquipmentModel> eqList = new Collection<EquipmentModel>();
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref eqList);

            for (int i = 0; i < deviceDataList.Count(); i++)
            {
                EquipmentSettingDataModel equipmentData = new EquipmentSettingDataModel();
                equipmentData.NoUserRegist = false;
                string modelName = deviceDataList[i].ModelName;

                string catagory = null;
                EquipmentSettingType type = EquipmentSettingType.Camera;
                // A model that the equipment manager does not know is treated as a camera.
                FW.Equipments.EquipmentType eType = EquipmentManager.Instance.GetEquipmentType(modelName);
                if (eType == null)
                {
                    catagory = "Camera";
                    type = EquipmentSettingType.Camera;
                }
                else
                {
                    // Any category text other than the five listed keeps the Camera default set
                    // above.
                    catagory = eType.GetInfo("Type");
                    if (catagory == "Recorder")
                    {
                        type = EquipmentSettingType.Recorder;
                    }
                    else if (catagory == "Camera")
                    {
                        type = EquipmentSettingType.Camera;
                    }
                    else if (catagory == "NetworkMic")
                    {
                        type = EquipmentSettingType.NetworkMic;
                    }
                    else if (catagory == "Decoder")
                    {
                        type = EquipmentSettingType.Decoder;
                    }
                    else if (catagory == "Encoder")
                    {
                        type = EquipmentSettingType.Encoder;
                    }
                }

                //下記条件を全て満たす場合にネットワークマイクを非表示にする
                // ・ WJ-NXプラグインであること
                // ・ ネットワークマイクであること
                bool isWJNXForDisplay = (ConstantManager.Lineup == LU.WJ_NX);
                bool isNetworkMicForDisplay = (type == EquipmentSettingType.NetworkMic);
                // In the WJ_NX lineup network microphones are left out here, and
                // GetDisplayEquipment drops them from the database rows by the same rule.
                if (isWJNXForDisplay && isNetworkMicForDisplay)
                {
                    continue;
                }

                if (type == EquipmentSettingType.Recorder && NxSeriesCommon.IsTwoPortRecoderNV(modelName) == true)
                {
                    //NV200RE-4を2台登録した場合（両方有線接続のため）、MACアドレスが同じになり、録画装置自動検知を実行した時
                    //MACアドレス重複条件にひっかかり、どちらかが検知できなくなる。
                    //NV200RE-6は１台しか登録できないため、６台用の録画装置と衝突するこtはない。よって、AやBなどはチェックしない。
                    string MacAddr = Convert.ToString(Convert.ToInt64(deviceDataList[i].MACAddress.ToString(), 16) + 1, 16);
                    MacAddr = MacAddr.ToUpper();
                    MacAddr = MacAddr.PadLeft(MAC_ADDRESS_LENGTH, '0');
                    deviceDataList[i].MACAddress = PhysicalAddress.Parse(MacAddr);
                }

                EquipmentModel eqModel = null;

                // eqModel stays null when the device is not in the database, and that choice
                // drives the name, credentials, authentication and ports below.
                foreach (EquipmentModel model in eqList)
                {
                    if (DeviceSettingAssistant.ConvertMacAddr(deviceDataList[i].MACAddress.ToString()) == model.MacAddress)
                    {
                        eqModel = model;
                        break;
                    }
                }

                // The authentication state picks the status icon; Invalid also sets NoUserRegist,
                // and NotOwned shows no icon.
                switch (deviceDataList[i].UserAuthState)
                {
                    case UserAuthState.Unknown:
                        equipmentData.Icon = ResourceAssistant.GetResources("states_unknown") as Brush;
                        break;
                    case UserAuthState.Invalid:
                        equipmentData.Icon = ResourceAssistant.GetResources("states_error") as Brush;
                        equipmentData.NoUserRegist = true;
                        break;
                    case UserAuthState.Valid:
                        equipmentData.Icon = ResourceAssistant.GetResources("states_normal") as Brush;
                        break;
                    case UserAuthState.NotOwned:
                        equipmentData.Icon = null;
                        break;
                    default:
                        break;
                }

                equipmentData.EquipmentType = type;
                equipmentData.IpAddress = deviceDataList[i].IPAddress.ToString();
                equipmentData.HttpPort = deviceDataList[i].HTTPPort;
                // Any non-zero HttpsState counts as HTTPS.
                equipmentData.HttpsState = deviceDataList[i].HttpsState != 0;
                equipmentData.ModelName = modelName;
                // A device already in the database takes its stored name; cameras use the Left
                // entry of their camera list.
                if (eqModel != null)
                {
                    if (eqModel.EquipmentType != (int)EquipmentType.Camera)
                    {
                        equipmentData.CameraName = eqModel.EquipmentName;
                    }
                    else
                    {
                        equipmentData.CameraName = eqModel.CameraList[(int)MonitorImageType.Left].CameraName;
                    }
                }
                else
                {
                    // Devices not in the database take the reported name, or the model name when
                    // the reported name is null or empty.
                    if (!String.IsNullOrEmpty(deviceDataList[i].CameraName))
                    {
                        equipmentData.CameraName = deviceDataList[i].CameraName;
                    }
                    else
                    {
                        equipmentData.CameraName = modelName;
                    }

                    // Authentication and its selector are set only for devices not in the
                    // database; a matched device keeps what a new data model holds. Non-recorders
                    // get their selector from the helper, and recorders get a fixed value chosen
                    // by series.
                    if (type != EquipmentSettingType.Recorder)
                    {
                        int isEnabled = 0;
                        int item = 0;
                        equipmentData.AuthenticationItem = DeviceSettingAssistant.GetAuthenticationItem(type, deviceDataList[i].ModelName, "", false, false, ref isEnabled, ref item, "");
                        equipmentData.Authentication = item;
                        equipmentData.AuthenticationIsEnabled = isEnabled;
                    }
                    else
                    {
                        if (NxSeriesCommon.IsNuSeries(deviceDataList[i].ModelName) ||
                            NxSeriesCommon.IsNxHighendSeries(deviceDataList[i].ModelName))
                        {
                            equipmentData.Authentication = (int)AuthenticationType.SIMPLE_DIGEST;
                        }
                        else
                        {
                            equipmentData.Authentication = (int)AuthenticationType.BASIC;
                        }
                    }
                }

                equipmentData.MacAddress = DeviceSettingAssistant.ConvertMacAddr(deviceDataList[i].MACAddress.ToString());
                // A device not in the database gets an empty user name and password, which
                // SetAllUserNameAndPasswordError flags as empty.
                equipmentData.UserName = eqModel == null ? "" : eqModel.EquipmentLoginId;
                equipmentData.Password = eqModel == null ? "" : eqModel.EquipmentLoginPass;
                equipmentData.PassBox = new PasswordBox()
                {
                    Password = eqModel == null ? "" : eqModel.EquipmentLoginPass,
                    MaxLength = 32,
                    Style = ResourceAssistant.GetResources("MaterialDesignPasswordBox") as System.Windows.Style,
                    FontFamily = DeviceDataGrid.FontFamily
                };

                // The shown password is a run of the box's mask character as long as the real
                // password.
                equipmentData.ViewPassword = ConvertPasswordChar(equipmentData.Password, (equipmentData.PassBox as PasswordBox).PasswordChar);
                equipmentData.Version = eqModel == null ? "" : eqModel.VersionNo;
                equipmentData.InterNetMode = eqModel == null ? false : eqModel.UseFtpFlag;
                // The stored SSL setting is the default; the HttpsState check below can only turn
                // it on.
                equipmentData.SslFlag = eqModel == null ? false : eqModel.SslFlag;
                // A device that reports HTTPS is shown with SSL on even if the stored setting is
                // off.
                if (equipmentData.HttpsState == true)
                {
                    equipmentData.SslFlag = true;
                }

                if (equipmentData.EquipmentType == EquipmentSettingType.Recorder)
                {
                    if (eqModel != null)
                    {
                        equipmentData.FtpPort = eqModel.FtpPortNo;
                    }
                    else
                    {
                        // An unregistered recorder defaults to FTP port 21.
                        equipmentData.FtpPort = 21;
                    }
                    equipmentData.ChkSyncTime = Visibility.Visible;
                    equipmentData.BtnSyncSetting = Visibility.Visible;
                }

                // Newly discovered rows start checked and bold; rows loaded from the database
                // start unchecked and not bold.
                equipmentData.IsChecked = true;
                equipmentData.IsBold = true;
                if (deviceDataList[i].Result != (int)ErrorCode.Success)
                {
                    // The result text is the failed prefix followed by the code in parentheses;
                    // for example code 5 gives the failed text plus "(5)".
                    equipmentData.Result = IpResurt.failed + "(" + deviceDataList[i].Result.ToString() + ")";
                }
                else
                {
                    equipmentData.Result = IpResurt.sucsess;
                }

                // The raw detection record stays attached to the row.
                equipmentData.DeviceData = deviceDataList[i];

                if (equipmentData.EquipmentType == EquipmentSettingType.NetworkMic)
                {
                    // Detected microphones start with an empty link object; AddBtn_Click and
                    // Modify_Click read its CameraId only when it is not null.
                    equipmentData.NetworkMicInfoItemData = new NetworkMicInfoItemData();
                }

                // Added to the end of the grid, after the master row and any existing rows.
                _eqSettingViewModelList.Add(equipmentData);
            }
        }

        /// <summary>
        /// GetDisplayEquipment
        /// </summary>
        /// <returns>List</returns>
        private List<EquipmentSettingDataModel> GetDisplayEquipment()
        {
            List<EquipmentSettingDataModel> tmpList = new List<EquipmentSettingDataModel>();
            Collection<EquipmentModel> eqList = null;
            // eqList starts null and is checked before use, so an empty result gives an empty
            // list.
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref eqList);

            if (eqList != null)
            {
                foreach (EquipmentModel item in eqList)
                {
                    switch (item.EquipmentType)
                    {
                        // These three types are never listed on this screen.
                        case (int)EquipmentType.Decoder:
                        case (int)EquipmentType.SwitchingController:
                        case (int)EquipmentType.VideoOutputHub:
                            // 非対象の機器に関しては何もしない(Decoder, Switchingcontroller, VideoOutputHub)
                            break;
                        default:
                            // This continue skips to the next database item, not just out of the
                            // switch.
                            if ((ConstantManager.Lineup == LU.WJ_NX) &&
                                (item.EquipmentType == (int)EquipmentType.NetworkMic))
                            {
                                continue;
                            }

                            EquipmentSettingDataModel data = new EquipmentSettingDataModel();

                            data.NoUserRegist = false;
                            data.ModelName = item.DispCatalogName;
                            data.Version = item.VersionNo;
                            data.IpAddress = item.IPAddress;
                            data.MacAddress = item.MacAddress;
                            // The database type number is cast through byte to the setting enum,
                            // so the two enums are assumed to share values.
                            data.EquipmentType = (EquipmentSettingType)(byte)item.EquipmentType;

                            if (item.EquipmentType != (int)EquipmentType.Camera)
                            {
                                data.CameraName = item.EquipmentName;
                            }
                            else
                            {
                                if (item.FourStreamMode != 1)
                                {
                                    // Uses the first camera entry; four-stream mode (1) shows the
                                    // channel name instead of the camera name.
                                    data.CameraName = item.CameraList[item.CameraList.First().Key].CameraName;
                                }
                                else
                                {
                                    data.CameraName = item.CameraList[item.CameraList.First().Key].FourStreamChName;
                                }
                            }

                            data.UserName = item.EquipmentLoginId;
                            data.Password = item.EquipmentLoginPass;
                            data.PassBox = new PasswordBox()
                            {
                                Password = item.EquipmentLoginPass,
                                MaxLength = 32,
                                Style = ResourceAssistant.GetResources("MaterialDesignPasswordBox") as System.Windows.Style,
                                FontFamily = DeviceDataGrid.FontFamily
                            };

                            data.ViewPassword = ConvertPasswordChar(data.Password, (data.PassBox as PasswordBox).PasswordChar);
                            data.HttpPort = item.HttpPortNo;
                            // The proxy flag shown for the row is taken from the database's
                            // UseHttpFlag.
                            data.ProxyFlag = item.UseHttpFlag;
                            if (data.EquipmentType == EquipmentSettingType.Recorder)
                            {
                                data.FtpPort = item.FtpPortNo;
                                data.ChkSyncTime = Visibility.Visible;
                                data.TimeSync = item.TimeSync;
                                data.BtnSyncSetting = Visibility.Visible;
                            }

                            data.InterNetMode = item.UseFtpFlag;
                            data.SslFlag = item.SslFlag;
                            data.OffLineFlag = false;
                            // DeteleEquipmentFromBD finds the database rows to delete by matching
                            // this id against EquipmentId.
                            data.OnLineEquipmentId = item.EquipmentId;
                            //録画装置以外はすでに登録されているため
                            if (item.EquipmentType != (int)EquipmentType.Recorder)
                            {
                                int isEnabled = 0;
                                int auth = (int)item.Authentication;
                                // The stored authentication value goes in through ref, and the
                                // helper may replace it along with the enabled flag.
                                data.AuthenticationItem = DeviceSettingAssistant.GetAuthenticationItem((EquipmentSettingType)(byte)item.EquipmentType, item.DispCatalogName, item.CatalogName, true, false, ref isEnabled, ref auth, item.BaseCatalogName);
                                data.Authentication = auth;
                                data.AuthenticationIsEnabled = isEnabled;
                            }
                            else
                            {
                                if (NxSeriesCommon.IsNuSeries(item.DispCatalogName) ||
                                    NxSeriesCommon.IsNxHighendSeries(item.DispCatalogName))
                                {
                                    data.Authentication = (int)AuthenticationType.SIMPLE_DIGEST;
                                }
                                else
                                {
                                    data.Authentication = (int)AuthenticationType.BASIC;
                                }
                            }

                            // The whole database model is kept for every type, not only recorders;
                            // the failover checks, the aux/preset check before delete and the
                            // camera link updates all read it.
                            data.RecorderInfo = item;
                            // Database rows start unchecked, so Save and Delete stay disabled
                            // until the user picks rows.
                            data.IsChecked = false;

                            if (item.EquipmentType == (int)EquipmentType.NetworkMic)
                            {
                                // Microphone link settings are loaded only when CheckMicId reports
                                // the microphone's first camera id as present.
                                if (ASDBRemoteObjectWrapper.CheckMicId(item.CameraList.Values[0].CameraId) > 0)
                                {               
                                    NetworkMicModel network = null;
                                    ASDBRemoteObjectWrapper.GetSelectNetworkMicSetting(item.CameraList.Values[0].CameraId, ref network);
                                    data.NetworkMicInfoItemData = new NetworkMicInfoItemData();
                                    data.NetworkMicInfoItemData.CameraId = network.LinkageCameraId;
                                    data.NetworkMicInfoItemData.AvTiming = network.AVTimingRevision;
                                }
                            }

                            tmpList.Add(data);
                            break;
                    }
                }
            }

            return tmpList;
        }

        /// <summary>
        /// データグリッドデータ取得
        /// </summary>
        /// <returns>list</returns>
        private List<EquipmentSettingDataModel> GetEquipmentInfoList()
        {
            // Rows come back in the grid's current display order, without the master row.
            List<EquipmentSettingDataModel> dataList = new List<EquipmentSettingDataModel>();

            foreach (EquipmentSettingDataModel item in DeviceDataGrid.Items)
            {
                if (item.IsMaster == true)
                {
                    continue;
                }

                dataList.Add(item);
            }

            return dataList;
        }

        /// <summary>
        /// ButtonSelectedItemDelete
        /// </summary>
        private async void SelectedItemDelete()

        {
            // The database semaphore is held for the whole delete, including dialogs; every early
            // return still releases it in finally.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                var deleteList = new List<EquipmentSettingDataModel>();
                // Walks backwards and skips the master row; the list is removed from the grid only
                // after the database delete.
                for (int i = DeviceDataGrid.Items.Count - 1; i >= 0; i--)
                {
                    var data = (EquipmentSettingDataModel)DeviceDataGrid.Items[i];
                    if (data != null && data.IsChecked == true && data.IsMaster == false)
                    {
                        deleteList.Add(data);
                    }
                }
                if (deleteList.Count > 0)
                {
                    UserDataModel userInfo = null;
                    // The logged-on user's record is read to check its admin level and later
                    // passed to the database delete and EquipmentInitializer.
                    ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                    // Plain users cannot delete devices.
                    if (userInfo.AdminFlag == (int)AdminType.User)
                    {
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_NO_ORDER, SettingMessageResource.COM_MSG_CAPTION_SET, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                        return;
                    }
                    // The confirmation defaults to Cancel, and cancelling leaves every row and
                    // database entry unchanged.
                    var message = new ASMMessageBox(SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0003,
                        "",
                        MessageBoxButton.OKCancel,
                        MessageBoxImage.Question,
                        MessageBoxResult.Cancel, this._window, false);
                    message.ShowDialog();
                    if (message.Result == MessageBoxResult.Cancel)
                    {
                        return;
                    }

                    //スケジュール・アラーム・パトロールの現プリセットがないか
                    bool isDefinedAuxOrPType = false;

                    // Only recorder, camera and encoder rows are checked; if any of their cameras
                    // has aux or preset data, a second warning is shown.
                    foreach (EquipmentSettingDataModel deleteItem in deleteList)
                    {
                        switch (deleteItem.EquipmentType)
                        {
                            case EquipmentSettingType.Recorder:
                            case EquipmentSettingType.Camera:
                            case EquipmentSettingType.Encoder:
                                if (deleteItem.RecorderInfo != null && deleteItem.RecorderInfo.CameraList != null)
                                {
                                    foreach (CameraModel cameraItem in deleteItem.RecorderInfo.CameraList.Values)
                                    {
                                        if (ASDBRemoteObjectWrapper.CheckAuxOrPreset(cameraItem.CameraId) == true)
                                        {
                                            isDefinedAuxOrPType = true;
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    if (isDefinedAuxOrPType)
                    {
                        var warningMessage = new ASMMessageBox(SettingMessageResource.ADVANCED_SETTING_INNER_SEND_CONFIG_0010,
                            string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel, this._window, false);
                        warningMessage.ShowDialog();
                        if (warningMessage.Result == MessageBoxResult.Cancel)
                        {
                            return;
                        }
                    }

                    // Checks are cleared before the work starts, so Save and Delete stay disabled
                    // and listeners are told no SSL rows are selected.
                    AllSelectCheckBox.IsChecked = false;
                    SaveBtn.IsEnabled = false;
                    DeleteBtn.IsEnabled = false;
                    if (SslNotification != null)
                    {
                        SslNotification(false);
                    }

                    // Health check and failover are stopped during the delete and restarted after
                    // the service refresh below.
                    App.MasterWindow.HealthCheckStop();
                    App.MasterWindow.FailOverStop();
                    int percentage = 0;
                    EquipmentProgressView progress = new EquipmentProgressView(Visibility.Collapsed);
                    progress.Owner = _window;
                    progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    progress.ProgressChange(percentage);
                    progress.ProgressStringChange(SettingResource.EQUIPMENT_PROGRESS_VIEW_0003);
                    // Integer share per item; example: 3 items give 33 each, and the bar is set to
                    // 100 at the end.
                    int averagePercentage = 100 / deleteList.Count;
                    // The work starts after the modal progress window loads; ShowDialog blocks
                    // here until the task closes it.
                    progress.Loaded += delegate
                    {
                        Task.Run(() =>
                        {
                            // All selected rows are deleted from the database in one call before
                            // any row leaves the grid.
                            DeteleEquipmentFromBD(deleteList, userInfo);
                            foreach (EquipmentSettingDataModel targetData in deleteList)
                            {
                                if (targetData.EquipmentType == EquipmentSettingType.Recorder)
                                {
                                    // Runs on the worker thread, one step per deleted recorder.
                                    _RecorderCount -= 1;
                                }
                                percentage += averagePercentage;
                                progress.ProgressChange(percentage);
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    // The collection is bound to the grid, so each removal is
                                    // marshalled to the UI thread.
                                    _eqSettingViewModelList.Remove(targetData);
                                }));
                            }

                            // After the removals the modify button is enabled only if a non-master
                            // row is still selected.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                bool enable = false;
                                if (DeviceDataGrid.SelectedItem != null)
                                {
                                    if ((DeviceDataGrid.SelectedItem as EquipmentSettingDataModel).IsMaster == true)
                                    {
                                        enable = false;
                                    }
                                    else
                                    {
                                        enable = true;
                                    }
                                }
                                ModifyBtn.IsEnabled = enable;
                            }));
                            progress.ProgressChange(100);
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                progress.Close();
                            }));
                        });
                    };
                    // Blocks until the worker task closes the progress window; the steps below run
                    // after every row has been removed.
                    progress.ShowDialog();

                    // Equipment state is rebuilt for the logged-on user after the database delete.
                    EquipmentInitializer.Initialize(userInfo.UserId);
                    try
                    {
                        // If refreshing the service remote object throws, the service is restarted
                        // instead.
                        ServiceRemoteObjectWrapper.InitializeSyteTix((ServiceRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("ServiceRemoteObject"));
                    }
                    catch (Exception)
                    {
                        // Only the restart is done on failure; the exception is not logged or
                        // shown.
                        RestartService.restart();
                    }

                    // The specified-service control runs once if any recorder was deleted.
                    foreach (EquipmentSettingDataModel eqData in deleteList)
                    {
                        if (eqData.EquipmentType == EquipmentSettingType.Recorder)
                        {
                            using (SpecifiedServiceControl SpecifiedService = new SpecifiedServiceControl(Window.GetWindow(this), true, true))
                            {
                                SpecifiedService.Execution();
                                break;
                            }
                        }
                    }

                    App.MasterWindow.HealthCheckStart();
                    App.MasterWindow.FailOverStart();

                    // Device and child-reboot change notifications go out once after each delete.
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Device);
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                    // Sets the main window's static flag that marks the database as not yet
                    // synced.
                    MasterWindow._dbUnsyncFlg = true;

                    var messageDeleteOk = new ASMMessageBox(SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0041,
                        "",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information,
                        MessageBoxResult.OK, this._window, false);

                    messageDeleteOk.ShowDialog();
                }

                // Runs when nothing was checked or after a finished delete, but not after any of
                // the early returns above.
                FailoverIconVisibility();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 機器情報をDBから削除
        /// </summary>
        /// <param name="targetData">DELETE対象の機器</param>
        /// <param name="userInfo">ユーザ情報</param>
        /// <History>2012/05/10 V1.00</History>
        private void DeteleEquipmentFromBD(List<EquipmentSettingDataModel> targetData, UserDataModel userInfo)
        {
            var equipmentList = new Collection<EquipmentModel>();
            // The full database list is read so the selected rows can be matched by equipment id.
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref equipmentList);
            // Keeps only the database rows whose EquipmentId matches a selected row's
            // OnLineEquipmentId.
            var deteleEquipmentList = targetData.SelectMany((data1) => equipmentList, (data1, data2) => new { data1, data2 }).Where(b => b.data1.OnLineEquipmentId == b.data2.EquipmentId).Select(b => b.data2).ToList();

            foreach (var destEquipment in deteleEquipmentList)
            {
                int equipmentSubType = destEquipment.EquipmentType;
                switch (equipmentSubType)
                {
                    // Recorders need no cleanup before being deleted.
                    case (int)EquipmentType.Recorder:

                        break;
                    case (int)EquipmentType.Camera:
                        // Each camera id that CheckCamId reports as present is reset through
                        // InitializeCameraIdSpecifiedCamera before the delete.
                        foreach (CameraModel item in destEquipment.CameraList.Values)
                        {
                            if (ASDBRemoteObjectWrapper.CheckCamId(item.CameraId) > 0)
                            {
                                ASDBRemoteObjectWrapper.InitializeCameraIdSpecifiedCamera(item.CameraId);
                            }
                        }
                        break;
                    case (int)EquipmentType.NetworkMic:
                        NetworkMicModel network = new NetworkMicModel();
                        // The microphone's settings are read through its Left camera entry to find
                        // its linked camera.
                        ASDBRemoteObjectWrapper.GetSelectNetworkMicSetting(destEquipment.CameraList[(int)MonitorImageType.Left].CameraId, ref network);
                        // Deleting a network mic returns its linked camera from the mic-linked
                        // pan/tilt type to a fixed camera.
                        ReturnCameraIcon(network.LinkageCameraId);
                        break;
                    default:
                        break;
                }
            }

            // Every matched database entry is deleted in this one call.
            ASDBRemoteObjectWrapper.DeleteEquipmentsInfo(deteleEquipmentList);
            foreach (EquipmentSettingDataModel item in targetData)
            {
                // Each selected row also has its offline entry removed, matched by offline id or
                // by MAC.
                DeteleOffLineEquipmentFromBD(item);
            }
        }

        /// <summary>
        /// 常設機器情報をDBから削除
        /// </summary>
        /// <param name="targetData">オフライン情報</param>
        private void DeteleOffLineEquipmentFromBD(EquipmentSettingDataModel targetData)
        {
            var offLineList = new Collection<EquipmentModel>();
            // The first offline entry that matches is deleted and the search stops there, so at
            // most one entry goes per row.
            ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref offLineList);
            foreach (var offLineEquipment in offLineList)
            {
                // Offline entries without a MAC are matched by offline id; others by MAC. Only the
                // first match is deleted.
                if (string.IsNullOrEmpty(offLineEquipment.MacAddress))
                {
                    if (offLineEquipment.EquipmentId == targetData.OffLineEquipmentId)
                    {
                        ASDBRemoteObjectWrapper.DeleteOffLineEquipmentInfo(offLineEquipment);
                        return;
                    }
                }
                else
                {
                    if (offLineEquipment.MacAddress == targetData.MacAddress)
                    {
                        ASDBRemoteObjectWrapper.DeleteOffLineEquipmentInfo(offLineEquipment);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// ネットワークマイクを削除したカメラアイコンを元に戻す
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        private void ReturnCameraIcon(int cameraId)
        {
            // A camera id of 0 means no linked camera, and nothing is done.
            if (cameraId != 0)
            {
                //カメラの機器情報をDBから取得
                Collection<EquipmentModel> equipmentList = null;
                // A result of 0 is treated as success; any other value leaves the camera
                // unchanged.
                int result = ASDBRemoteObjectWrapper.GetEquipmentInfoList((short)EquipmentType.Camera, ref equipmentList);
                if (result == 0)
                {
                    foreach (EquipmentModel model in equipmentList)
                    {
                        // Only each equipment's Left camera entry is compared with the id.
                        if (model.CameraList[(int)MonitorImageType.Left].CameraId == cameraId)
                        {
                            // Only a camera still marked ZoomTargetCtlFixCameraType is changed
                            // back; other types are left as they are.
                            if (model.CameraList[(int)MonitorImageType.Left].PanTiltType != (int)PanTiltType.ZoomTargetCtlFixCameraType)
                            {
                                break;
                            }
                            // Every camera on the matched equipment is set back to the fixed type,
                            // not only the Left entry.
                            foreach (CameraModel cameraInfo in model.CameraList.Values)
                            {
                                cameraInfo.PanTiltType = (int)PanTiltType.FixCameraType;
                            }
                            // Written to the database at once, unlike
                            // ChangePanTiltTypeForLinkedCameraID, which only changes the in-memory
                            // models.
                            ASDBRemoteObjectWrapper.UpdateIndependentEquipmentInfo(model);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// デバイス検知タイムの値をチェックする
        /// </summary>
        /// <returns>値が正常の場合TRUE　値が不正の場合FALSE</returns>
        private bool CheckDeviceDetectTime()
        {
            bool bValid = true;
            // Reads SearchTime on the UI thread through Invoke, so it can be called from any
            // thread. Examples: "4" and "31" fail, "5" and "30" pass, and empty text fails.
            this.Dispatcher.Invoke(new Action(() =>
            {
                int value = 0;
                if (string.IsNullOrEmpty(SearchTime.Text) || !int.TryParse(SearchTime.Text, out value) || value < 5 || value > 30)
                {
                    bValid = false;
                }
            }));
            return bValid;
        }

        /// <summary>
        /// ソートメソット
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void DataGridSortingHandler(object sender, DataGridSortingEventArgs e)
        {
            DataGridColumn dataGridColumn = e.Column;
            // The master row is removed before sorting and put back at index 0, so it always stays
            // on top.
            EquipmentSettingDataModel headItem = _eqSettingViewModelList[0];
            _eqSettingViewModelList.RemoveAt(0);

            // Each click toggles the direction: an unsorted or descending column becomes
            // ascending, and an ascending one becomes descending.
            var direction = (dataGridColumn.SortDirection.HasValue && dataGridColumn.SortDirection != ListSortDirection.Descending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
            // Starts as an unsorted copy, so a path that matches no branch keeps the current
            // order.
            var listada = _eqSettingViewModelList.ToList();

            //機器設定の外の変数だとジェネリックの型判定できない
            if (dataGridColumn.SortMemberPath == "EquipmentType")

            {
                if (direction == ListSortDirection.Ascending)
                {
                    // Sorts by the enum name as text, not by its number, so the order is
                    // alphabetical by type name.
                    listada = _eqSettingViewModelList.OrderBy(n => n.EquipmentType.ToString()).ToList();
                }
                else
                {
                    listada = _eqSettingViewModelList.OrderByDescending(n => n.EquipmentType.ToString()).ToList();
                }
            }
            else if (dataGridColumn.SortMemberPath == "IpAddress")
            {
                // Nested sorted lists keyed by the four parts of the address give numeric order;
                // for example a last part of 9 comes before 10, where a text sort would put 10
                // first. Rows with equal addresses keep their current order.
                SortedList<int, SortedList<int, SortedList<int, SortedList<int, List<EquipmentSettingDataModel>>>>> sortedList = new SortedList<int, SortedList<int, SortedList<int, SortedList<int, List<EquipmentSettingDataModel>>>>>();

                foreach (EquipmentSettingDataModel item in _eqSettingViewModelList)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "ipaddr:" + item.IpAddress);
                    string[] parsed = item.IpAddress.Split('.');

                    int a, b, c, d;
                    if (!int.TryParse(parsed[0], out a) || !int.TryParse(parsed[1], out b) || !int.TryParse(parsed[2], out c) || !int.TryParse(parsed[3], out d))
                    {
                        a = 0;
                        b = 0;
                        c = 0;
                        d = 0;
                    }
                    if (!sortedList.ContainsKey(a))
                    {
                        sortedList.Add(a, new SortedList<int, SortedList<int, SortedList<int, List<EquipmentSettingDataModel>>>>());
                    }

                    if (!sortedList[a].ContainsKey(b))
                    {
                        sortedList[a].Add(b, new SortedList<int, SortedList<int, List<EquipmentSettingDataModel>>>());
                    }

                    if (!sortedList[a][b].ContainsKey(c))
                    {
                        sortedList[a][b].Add(c, new SortedList<int, List<EquipmentSettingDataModel>>());
                    }

                    if (!sortedList[a][b][c].ContainsKey(d))
                    {
                        sortedList[a][b][c].Add(d, new List<EquipmentSettingDataModel>());
                    }

                    sortedList[a][b][c][d].Add(item);
                }

                listada = new List<EquipmentSettingDataModel>();

                foreach (var a in sortedList)
                {
                    foreach (var b in a.Value)
                    {
                        foreach (var c in b.Value)
                        {
                            foreach (var d in c.Value)
                            {
                                listada.AddRange(d.Value);
                            }
                        }
                    }
                }

                if (direction == ListSortDirection.Descending)
                {
                    // Descending is the ascending list reversed, so rows with equal addresses also
                    // swap order.
                    listada.Reverse();
                }
            }
            else
            {
                // Other columns sort by the named property with the default comparer
                // (culture-sensitive for strings); an unknown path falls back to No.
                if (_eqSettingViewModelList.Count() > 0)
                {
                    switch (dataGridColumn.SortMemberPath)
                    {
                        case "EquipmentType":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.EquipmentType.ToString()).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.EquipmentType.ToString()).ToList();
                            }
                            break;

                        case "IpAddress":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.IpAddress).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.IpAddress).ToList();
                            }
                            break;

                        case "HttpPort":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.HttpPort).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.HttpPort).ToList();
                            }
                            break;

                        case "ModelName":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.ModelName).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.ModelName).ToList();
                            }
                            break;

                        case "Result":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.Result).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.Result).ToList();
                            }
                            break;

                        case COL_NAME_CAMERANAME:
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.CameraName).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.CameraName).ToList();
                            }
                            break;

                        case "MacAddress":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.MacAddress).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.MacAddress).ToList();
                            }
                            break;

                        case "Version":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.Version).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.Version).ToList();
                            }
                            break;

                        case "SerialNo":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.SerialNo).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.SerialNo).ToList();
                            }
                            break;

                        case COL_NAME_USERNAME:
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.UserName).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.UserName).ToList();
                            }
                            break;

                        case "FtpPort":
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.FtpPort).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.FtpPort).ToList();
                            }
                            break;

                        default:
                            if (direction == ListSortDirection.Ascending)
                            {
                                listada = _eqSettingViewModelList.OrderBy(n => n.No).ToList();
                            }
                            else
                            {
                                listada = _eqSettingViewModelList.OrderByDescending(n => n.No).ToList();
                            }
                            break;
                    }
                }
            }

            // The master row saved above goes back to index 0 whatever the direction.
            listada.Insert(0, headItem);
            // A new collection replaces the old one, so code holding the previous instance no
            // longer matches the grid.
            _eqSettingViewModelList = new ObservableCollection<EquipmentSettingDataModel>(listada);
            DeviceDataGrid.ItemsSource = _eqSettingViewModelList;

            // Storing the direction on the column makes the next click on it toggle.
            dataGridColumn.SortDirection = direction;
            // Marked handled so the DataGrid's own sort does not reorder the rebuilt list.
            e.Handled = true;
        }

        /// <summary>
        /// DisplayCertificateExpirationDate
        /// </summary>
        public void DisplayCertificateExpirationDate()
        {
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "");

            // NoticeCompletedSave removes itself once it runs.
            _setupSettingInnerGetInfo.DelegateNoticeCompletedGetInfo += this.NoticeCompletedSave;
            // Only checked rows with SSL enabled have their certificate expiry read.
            var eqList = GetEquipmentInfoList().Where(data => data.IsChecked && data.SslFlag).ToList();
            if (eqList.Count > 0)
            {
                // When no row qualifies nothing is started.
                this._setupSettingInnerGetInfo.GetExpirationDate(eqList, this._window);
            }
        }

        /// <summary>
        /// SetAllPassword
        /// </summary>
        /// <param name="target">パスワード</param>
        private void SetAllPassword(EquipmentSettingDataModel target)
        {
            // A PasswordBox cannot be bound, so its value is copied by hand into Password and the
            // masked text.
            target.Password = (target.PassBox as PasswordBox).Password;
            target.ViewPassword = ConvertPasswordChar((target.PassBox as PasswordBox).Password, (target.PassBox as PasswordBox).PasswordChar);
            // Editing the master row's password copies it to every checked device row.
            if (target.IsMaster)
            {
                foreach (EquipmentSettingDataModel info in _eqSettingViewModelList)
                {
                    // Device rows without a password box are skipped.
                    if (info.IsMaster == false && info.IsChecked == true && info.PassBox != null)
                    {
                        (info.PassBox as PasswordBox).Password = target.Password;
                        info.Password = target.Password;
                        info.ViewPassword = ConvertPasswordChar((info.PassBox as PasswordBox).Password, (info.PassBox as PasswordBox).PasswordChar);
                    }
                }
            }
            SetAllUserNameAndPasswordError();
        }

        /// <summary>
        /// SetAllUserName
        /// </summary>
        /// <param name="target">ユーザ名</param>
        private void SetAllUserName(EquipmentSettingDataModel target)
        {
            // Editing the master row's user name copies it to every checked device row.
            if (target.IsMaster)
            {
                // Copied only into checked device rows; an edit on a device row changes only that
                // row.
                foreach (EquipmentSettingDataModel info in _eqSettingViewModelList)
                {
                    if (info.IsMaster == false && info.IsChecked == true)
                    {
                        info.UserName = target.UserName;
                    }
                }
            }
            // The copied values change which rows count as empty, so the flags are set again.
            SetAllUserNameAndPasswordError();
        }

        /// <summary>
        /// ユーザIDまたはパスワードが未入力の場合はその旨を表示
        /// Input監視は、UpdateSourceTriggerを使用することができないため、このメソッドで対応する。
        /// </summary>
        private void SetAllUserNameAndPasswordError()
        {
            // The master row never gets empty flags; every device row gets both flags set again
            // from its current values.
            foreach (EquipmentSettingDataModel info in _eqSettingViewModelList)
            {
                if (info.IsMaster == true)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(info.UserName) == true)
                {
                    info.IsUserNameEmpty = true;
                }
                else
                {
                    info.IsUserNameEmpty = false;
                }
                if (string.IsNullOrEmpty(info.Password) == true)
                {
                    info.IsPasswordEmpty = true;
                }
                else
                {
                    info.IsPasswordEmpty = false;
                }
            }
        }

        /// <summary>
        /// パスワード要素がフォーカスを受け取ったときのメソット
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void Pass_Gotfocus(object sender, RoutedEventArgs e)
        {
            // The cell is read inside the dispatched action, so if the sender is not a
            // DataGridCell the exception is caught there and logged.
            DataGridCell cell = sender as DataGridCell;

            //UIがスレッド・アビアートする事があるようだ。
            //添付したスタックにUI関連のAbortスレッドが有るため非同期で実行する。
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Keeps the focused cell's foreground and font so Cell_Edit can give the
                    // password box the same look.
                    _PasswordForeGround = cell.Foreground;
                    _PasswordFontFamily = cell.FontFamily;
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);

        }
        /// <summary>
        /// 編集時処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void Cell_Edit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // Only template columns, such as the password column, go on to the focus step.
            DataGridTemplateColumn column = e.Column as DataGridTemplateColumn;
            EquipmentSettingDataModel dat = e.EditingElement.DataContext as EquipmentSettingDataModel;

            // The name is saved before editing so Cell_Editend can restore it if the user clears
            // it.
            _prevTitle = dat.CameraName;

            // Text columns stop here, after the name has been saved.
            if (column == null)
            {
                return;
            }

            // Focuses the editing element first; the password box gets focus later, at Loaded
            // priority.
            e.EditingElement.Focus();

            //UIがスレッド・アビアートする事があるようだ。
            //添付したスタックにUI関連のAbortスレッドが有るため非同期で実行する。
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Focuses the row's password box, applies the saved brush and font, and
                    // selects all text so typing replaces the old password.
                    if (dat.PassBox != null)
                    {
                        (dat.PassBox as PasswordBox).Focus();
                        (dat.PassBox as PasswordBox).Foreground = _PasswordForeGround;
                        (dat.PassBox as PasswordBox).FontFamily = _PasswordFontFamily;
                        (dat.PassBox as PasswordBox).SelectAll();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);

        }

        /// <summary>
        /// 編集終了時処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void Cell_Editend(object sender, DataGridCellEditEndingEventArgs e)
        {
            EquipmentSettingDataModel dat = e.EditingElement.DataContext as EquipmentSettingDataModel;
            DataGridTextColumn column = e.Column as DataGridTextColumn;
            DataGridTemplateColumn columnTemp = e.Column as DataGridTemplateColumn;

            if (dat == null)
            {
                return;
            }

            if (column != null)
            {
                // A user name edit on the master row is copied to checked rows; in every case the
                // empty flags are set again.
                if (column.SortMemberPath == COL_NAME_USERNAME)
                {
                    SetAllUserName(dat);
                }

                // Only device rows get their name put back; the master row may be left blank.
                if (column.SortMemberPath == COL_NAME_CAMERANAME)
                {
                    if (dat.IsMaster == false)
                    {
                        if (string.IsNullOrEmpty(dat.CameraName) == true)
                        {
                            // A device row's name cannot be left empty; the previous value is put
                            // back.
                            dat.CameraName = _prevTitle;
                        }
                    }
                }
            }

            // Any template-column edit end, including the authentication column, copies the
            // PasswordBox value into Password and the masked text.
            if (columnTemp != null)
            {
                // Runs for every template-column edit; on the master row it also copies the
                // password to checked rows.
                SetAllPassword(dat);
            }
        }

        /// <summary>
        /// パスワードの文字をマスク文字に変える
        /// </summary>
        /// <param name="pas">パスワードの文字</param>
        /// <param name="mask">マスク文字</param>
        public static string ConvertPasswordChar(string pas, char mask)
        {
            string convertMask = string.Empty;
            // One mask character per password character; example: "abc" with '*' gives "***". pas
            // must not be null.
            for (int i = 0; i < pas.Length; i++)
            {
                // Builds the mask one character at a time; an empty password gives an empty
                // string.
                convertMask += mask;
            }
            return convertMask;
        }

        /// <summary>
        /// SaveBtn_Click
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Holds the same semaphore as SelectedItemDelete, so a save and a delete cannot run at
            // once.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                // NoticeCompletedSave refreshes the failover icons when the helper reports
                // completion and then takes itself off.
                _setupSettingInnerGetInfo.DelegateNoticeCompletedGetInfo += NoticeCompletedSave;

                var eqList = GetEquipmentInfoList();
                string macAddress = string.Empty;
                // The last recorder with TimeSync set provides the sync source; its IP address is
                // stored in the variable named macAddress.
                foreach (EquipmentSettingDataModel data in eqList)
                {
                    // If several recorders have TimeSync set, the last one in grid order wins.
                    if (data.EquipmentType == EquipmentSettingType.Recorder && data.TimeSync == true)
                    {
                        macAddress = data.IpAddress;
                    }
                }

                // Only checked rows are saved; the time sync source may still come from an
                // unchecked recorder.
                List<EquipmentSettingDataModel> selectedList = eqList.Where(data => data.IsChecked).ToList();
                foreach (var data in selectedList)
                {
                    // Other checked devices sync to that recorder when one exists; otherwise
                    // automatic sync is turned off.
                    if (data.TimeSync == false && string.IsNullOrEmpty(macAddress) == false)
                    {
                        // Example: recorder R has TimeSync set; a checked camera without TimeSync
                        // gets R's IP as its primary address with auto sync on, while checked rows
                        // that have TimeSync set, R included, get an empty address with auto sync
                        // off.
                        data.TimeSyncSettingInfo.PrimarySyncAddress = macAddress;
                        data.TimeSyncSettingInfo.AutoTimeSyncFlag = true;
                    }
                    else
                    {
                        // With no sync source at all, every checked row has auto sync turned off.
                        data.TimeSyncSettingInfo.PrimarySyncAddress = "";
                        data.TimeSyncSettingInfo.AutoTimeSyncFlag = false;
                    }
                }
                // The semaphore is released when this call returns; completion is reported
                // separately through the delegate subscribed above.
                _setupSettingInnerGetInfo.SetEquipmentInfo(selectedList, this._window, true, false);
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// ボタンが押された時に呼び出されるメソッド
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        /// <History>2012/05/10 V1.00</History>
        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItemDelete is async void, so this handler returns at its first await and its
            // exceptions are not seen here.
            SelectedItemDelete();
        }

        /// <summary>
        /// 追加clickイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            // With no argument the dialog is in add mode and supplies its own new data model.
            var dlg = new SetupSettingManualAddDeviceWindow();
            dlg.Owner = _window;
            // _window must already be set, by SetRegisteredDevice or a search, because its
            // DataContext is read here.
            dlg.DataContext = _window.DataContext;
            var vm = _window.DataContext as AsmWindowViewModel;
            if (vm != null)
            {
                // The dialog width follows the window's horizontal scale; for example 800 at
                // ScaleX 1.25 becomes 1000.
                dlg.Width = dlg.Width * vm.ScaleX;
            }

            // True puts the dialog into its add state, where Modify_Click passes false.
            dlg.SetDisplayState((dlg.DeviceSettingArea.DataContext as EquipmentSettingDataModel), true);
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
            // A null DialogResult counts as cancel, and nothing changes.
            if (dlg.DialogResult ?? false)
            {
                var setSetting = dlg.DeviceSettingArea.DataContext as EquipmentSettingDataModel;
                EquipmentSettingDataModel changeItem = null;
                foreach (EquipmentSettingDataModel item in this._eqSettingViewModelList)
                {
                    // A manually added device replaces an unregistered detected row with the same
                    // MAC.
                    if (item.IsRegistered == false && item.MacAddress == setSetting.RecorderInfo.MacAddress)
                    {
                        changeItem = item;
                        break;
                    }
                }
                if (changeItem != null)
                {
                    this._eqSettingViewModelList.Remove(changeItem);
                }
                // Recorders and every other type get their failover icon by the same rule: none
                // for Disabled or StandbyCoherent, else an icon.
                if (setSetting.RecorderInfo.FailoverMode == (int)FailOverStatus.Disabled || setSetting.RecorderInfo.FailoverMode == (int)FailOverStatus.StandbyCoherent)
                {
                    setSetting.FailoverIcon = null;
                }
                else
                {
                    setSetting.FailoverIcon = ResourceAssistant.GetEquipmentIcon(setSetting.RecorderInfo.CatalogName, (FailOverStatus)setSetting.RecorderInfo.FailoverMode, setSetting.RecorderInfo.EquipmentId, setSetting.RecorderInfo.DispCatalogName);
                }
                // A new microphone with a linked camera changes that camera's pan/tilt type in the
                // grid models to the mic-linked fixed type.
                if (setSetting.EquipmentType == EquipmentSettingType.NetworkMic)
                {
                    if (setSetting.NetworkMicInfoItemData != null)
                    {
                        int linkageCameraId = setSetting.NetworkMicInfoItemData.CameraId;

                        ChangePanTiltTypeForLinkedCameraID(this._eqSettingViewModelList, (int)PanTiltType.ZoomTargetCtlFixCameraType, linkageCameraId);
                    }
                }

                // The helper's results are used only for the enabled flag; the row keeps the
                // Authentication value set in the dialog.
                int isEnabled = 0;
                int item2 = (int)setSetting.RecorderInfo.Authentication;
                DeviceSettingAssistant.GetAuthenticationItem(setSetting.EquipmentType, setSetting.RecorderInfo.DispCatalogName, setSetting.RecorderInfo.CatalogName, false, false, ref isEnabled, ref item2, setSetting.RecorderInfo.BaseCatalogName);
                setSetting.AuthenticationIsEnabled = isEnabled;

                // The added device goes to the end of the grid, after any rows already there.
                this._eqSettingViewModelList.Add(setSetting);
                this.FailoverIconVisibility();
            }
        }

        /// <summary>
        /// 編集clickイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void Modify_Click(object sender, RoutedEventArgs e)
        {
            // Acts on the selected row; with nothing selected it does nothing.
            var data = DeviceDataGrid.SelectedItem as EquipmentSettingDataModel;
            if (data != null)
            {
                // The microphone's previous linked camera is kept so it can be set back to fixed
                // if the link changes.
                int preLinkCameraId = 0;

                if (data.EquipmentType == EquipmentSettingType.NetworkMic)
                {
                    if (data.NetworkMicInfoItemData != null)
                    {
                        preLinkCameraId = data.NetworkMicInfoItemData.CameraId;
                    }
                }

                // Passing the row starts the dialog from that row's values.
                var dlg = new SetupSettingManualAddDeviceWindow(data);
                dlg.Owner = _window;
                dlg.DataContext = _window.DataContext;
                var vm = _window.DataContext as AsmWindowViewModel;
                if (vm != null)
                {
                    dlg.Width = dlg.Width * vm.ScaleX;
                }

                // False puts the dialog into its edit state.
                dlg.SetDisplayState((dlg.DeviceSettingArea.DataContext as EquipmentSettingDataModel), false);
                dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dlg.ShowDialog();
                if (dlg.DialogResult ?? false)
                {
                    var setSetting = dlg.DeviceSettingArea.DataContext as EquipmentSettingDataModel;
                    int tIndex = DeviceDataGrid.SelectedIndex;
                    // An edited row shows plain and unchecked, so it is not saved again until the
                    // user checks it.
                    setSetting.IsBold = false;
                    setSetting.IsChecked = false;
                    // Replaces the row by SelectedIndex, which assumes the selection has not moved
                    // while the dialog was open.
                    _eqSettingViewModelList[tIndex] = setSetting;
                    // Same failover icon rule as AddBtn_Click.
                    if (setSetting.RecorderInfo.FailoverMode == (int)FailOverStatus.Disabled || setSetting.RecorderInfo.FailoverMode == (int)FailOverStatus.StandbyCoherent)
                    {
                        setSetting.FailoverIcon = null;
                    }
                    else
                    {
                        setSetting.FailoverIcon = ResourceAssistant.GetEquipmentIcon(setSetting.RecorderInfo.CatalogName, (FailOverStatus)setSetting.RecorderInfo.FailoverMode, setSetting.RecorderInfo.EquipmentId, setSetting.RecorderInfo.DispCatalogName);
                    }

                    if (setSetting.EquipmentType == EquipmentSettingType.NetworkMic)
                    {
                        if (setSetting.NetworkMicInfoItemData != null)
                        {
                            int linkageCameraId = setSetting.NetworkMicInfoItemData.CameraId;

                            ChangePanTiltTypeForLinkedCameraID(this._eqSettingViewModelList, (int)PanTiltType.ZoomTargetCtlFixCameraType, linkageCameraId);
                            // If the mic's linked camera changed, the previously linked camera
                            // goes back to a fixed camera.
                            if (preLinkCameraId != linkageCameraId)
                            {
                                ChangePanTiltTypeForLinkedCameraID(this._eqSettingViewModelList, (int)PanTiltType.FixCameraType, preLinkCameraId);
                            }
                        }
                    }

                    // Reselects the same index, because the row's previous object is no longer in
                    // the collection.
                    this.DeviceDataGrid.SelectedIndex = tIndex;
                }
                dlg.chkSSLMode.CheckChanged += dlg.ChkSSLMode_CheckChanged;
            }
        }

        /// <summary>
        /// ChangePanTiltTypeForLinkedCameraID
        /// </summary>
        /// <param name="eqSettingViewModelList">機器設定のリストデータ</param>
        /// <param name="panTiltType">カメラのPanTilt状態</param>
        /// <param name="linkedCameraId">ネットワークのカメラID</param>
        private void ChangePanTiltTypeForLinkedCameraID(ObservableCollection<EquipmentSettingDataModel> eqSettingViewModelList, int panTiltType, int linkedCameraId)
        {
            // Used to stop the outer loop after the first match.
            bool bFound = false;
            // Only the first camera with the matching id is updated across all rows.
            foreach (var eqData in eqSettingViewModelList)
            {
                if (eqData.RecorderInfo != null && eqData.RecorderInfo.CameraList != null)
                {
                    foreach (KeyValuePair<int, CameraModel> cameraList in eqData.RecorderInfo.CameraList)
                    {
                        if (cameraList.Value.CameraId == linkedCameraId)
                        {
                            // Only the in-memory camera model changes; nothing is written to the
                            // database here.
                            cameraList.Value.PanTiltType = panTiltType;
                            bFound = true;
                            break;
                        }
                    }

                    if (bFound == true)
                    {
                        break;
                    }
                }
            }
        }
    }
}
