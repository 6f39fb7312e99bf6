/*
 * Drives a WPF maintenance page that queries recorders' HDD SMART history or HDD recording history
 * through ASDBRemoteObjectWrapper, shows it in ResultListDataGrid and exports it as CSV. Each
 * button handler stores a new BackgroundWorker in _bw, starts it and then shows a ProgressSetting
 * dialog. The DoWork methods read control values back through Dispatcher.Invoke, report progress
 * through _bw and record their outcome in the shared _saveError field. wpd_RunWorkerCompleted
 * turns that outcome into a message box and closes the dialog. Grid columns, the backing DataTable
 * and the CSV headers all follow the selected info type and the items of
 * HDDFilterringSettingViewModel.Instance, so these builders must agree on column names and order.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Logic.DataModel.OperationDataModel;
    using Logic.DataModel.SettingDataModel;
    using Dialogs;
    using Microsoft.Win32;
    using FW.APLogLib;
    using FW.DateLib;
    using FW.Equipments;
    using Logic.ASDBRemoteObject;
    using Logic.AsDB;
    using Logic.RegistryRemoteObject;
    using Properties;
    using ViewModel;
    using EquipmentManager = FW.Equipments.EquipmentManager;

    /// <summary>
    /// MaintenanceInnerRecorderHDDInfo.xaml の相互作用ロジック
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1629:DocumentationTextMustEndWithAPeriod", Justification = "差分を最小限にするためdocを残しています。")]
    public partial class MaintenanceInnerRecorderHDDInfo
    {
        /// <summary>
        /// 録画装置名称もしくは記録内容の日時のカラムのキー
        /// </summary>
        private const string RECORDE_NAME_OR_DATETIME_COLUMN_KEY = "RecorderNameOrDateTime";

        /// <summary>
        /// HDD名称のカラムのキー
        /// </summary>
        private const string DISK_NAME_COLUMN_KEY = "DiskName";

        /// <summary>
        /// @IDのカラムのキー
        /// </summary>
        private const string ID_COLUMN_KEY = "ID";

        /// <summary>
        /// エラーコードのカラムのキー
        /// </summary>
        private const string ERROR_CODE_COLUMN_KEY = "ErrorCode";

        /// <summary>
        /// サイズのカラムのキー
        /// </summary>
        private const string SIZE_COLUMN_KEY = "Size";

        /// <summary>
        /// 残容量のカラムのキー
        /// </summary>
        private const string REMAINING_CAPACITY_COLUMN_KEY = "RemainingCapacity";

        /// <summary>
        /// 開始日時のカラムのキー
        /// </summary>
        private const string START_DATE_TIME = "StartDateTime";

        /// <summary>
        /// 終了日時のカラムのキー
        /// </summary>
        private const string END_DATE_TIME = "EndDateTime";

        /// <summary>
        /// 実記録開始日時のカラムのキー
        /// </summary>
        private const string ACTUAL_START_DATE_TIME = "ActualStartDateTime";

        /// <summary>
        /// 実記録終了日時のカラムのキー
        /// </summary>
        private const string ACTUAL_END_DATE_TIME = "ActualEndDateTime";

        /// <summary>
        /// 日付の取りうる最小値
        /// </summary>
        private readonly DateTime MIN_DATE_RANGE = new DateTime(2020, 1, 1);

        /// <summary>
        /// 日付の取りうる最大値
        /// </summary>
        private readonly DateTime MAX_DATE_RANGE = new DateTime(2034, 12, 31);

        /// <summary>
        /// HDD SMART情報の並び順
        /// </summary>
        private readonly List<string> HDD_SMART_SLOT_ORDER = new List<string>
        {
            "Main-1",
            "Main-2",
            "Main-3",
            "Main-4",
            "Main-5",
            "Main-6",
            "Main-7",
            "Main-8",
            "Main-9",
            "EXT1-1",
            "EXT1-2",
            "EXT1-3",
            "EXT1-4",
            "EXT1-5",
            "EXT1-6",
            "EXT1-7",
            "EXT1-8",
            "EXT1-9",
            "EXT2-1",
            "EXT2-2",
            "EXT2-3",
            "EXT2-4",
            "EXT2-5",
            "EXT2-6",
            "EXT2-7",
            "EXT2-8",
            "EXT2-9",
            "EXT3-1",
            "EXT3-2",
            "EXT3-3",
            "EXT3-4",
            "EXT3-5",
            "EXT3-6",
            "EXT3-7",
            "EXT3-8",
            "EXT3-9",
            "EXT4-1",
            "EXT4-2",
            "EXT4-3",
            "EXT4-4",
            "EXT4-5",
            "EXT4-6",
            "EXT4-7",
            "EXT4-8",
            "EXT4-9",
            "EXT5-1",
            "EXT5-2",
            "EXT5-3",
            "EXT5-4",
            "EXT5-5",
            "EXT5-6",
            "EXT5-7",
            "EXT5-8",
            "EXT5-9",
            string.Empty
        };

        /// <summary>
        /// 録画情報の並び順
        /// </summary>
        private readonly List<string> HDD_RECORDER_SLOT_ORDER = new List<string>
        {
            "MAIN-1",
            "MAIN-2",
            "MAIN-3",
            "MAIN-4",
            "MAIN-5",
            "MAIN-6",
            "MAIN-7",
            "MAIN-8",
            "MAIN-9",
            "EXT1-1",
            "EXT1-2",
            "EXT1-3",
            "EXT1-4",
            "EXT1-5",
            "EXT1-6",
            "EXT1-7",
            "EXT1-8",
            "EXT1-9",
            "EXT2-1",
            "EXT2-2",
            "EXT2-3",
            "EXT2-4",
            "EXT2-5",
            "EXT2-6",
            "EXT2-7",
            "EXT2-8",
            "EXT2-9",
            "EXT3-1",
            "EXT3-2",
            "EXT3-3",
            "EXT3-4",
            "EXT3-5",
            "EXT3-6",
            "EXT3-7",
            "EXT3-8",
            "EXT3-9",
            "EXT4-1",
            "EXT4-2",
            "EXT4-3",
            "EXT4-4",
            "EXT4-5",
            "EXT4-6",
            "EXT4-7",
            "EXT4-8",
            "EXT4-9",
            "EXT5-1",
            "EXT5-2",
            "EXT5-3",
            "EXT5-4",
            "EXT5-5",
            "EXT5-6",
            "EXT5-7",
            "EXT5-8",
            "EXT5-9",
            string.Empty
        };

        /// <summary>
        /// csvフィルタ
        /// </summary>
        private const string DIALOG_FILTER_STRING = "csv files (*.csv)|*.csv";

        /// <summary>
        /// 保存ダイアログ
        /// </summary>
        private SaveFileDialog _saveDialog = new SaveFileDialog();

        /// <summary>
        /// ログ保存ダイアログディレクトリ
        /// </summary>
        private string _logSaveDialogDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// 更新前開始日
        /// </summary>
        private DateTime _beforeStartDate;

        /// <summary>
        /// 更新前終了日
        /// </summary>
        private DateTime _beforeEndDate;

        /// <summary>
        /// プログレスバー
        /// </summary>
        private ProgressSetting _progress;

        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        private BackgroundWorker _bw;

        /// <summary>
        /// 保存エラー
        /// </summary>
        private SaveResult _saveError;

        /// <summary>
        /// 保存処理
        /// </summary>
        private enum SaveResult
        {
            /// <summary>
            /// 正常
            /// </summary>
            Ok,

            /// <summary>
            /// ファイル保存エラー
            /// </summary>
            IOError,

            /// <summary>
            /// ファイル書き込み権限なし
            /// </summary>
            AccessError,

            /// <summary>
            /// ファイル名、ディレクトリパスエラー
            /// </summary>
            PathError,

            /// <summary>
            /// リスト作成エラー
            /// </summary>
            ResultListCreateError,

            /// <summary>
            /// csv作成エラー
            /// </summary>
            CSVFileCreateError
        }

        /// <summary>
        /// CSVファイル出力indexタイプ
        /// </summary>
        private enum CSVOutputType
        {
            /// <summary>
            /// 全データ出力
            /// </summary>
            ALL,

            /// <summary>
            /// 期間指定データ出力
            /// </summary>
            PeriodSpecification,

            /// <summary>
            /// リスト表示
            /// </summary>
            List,
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MaintenanceInnerRecorderHDDInfo"/> class.
        /// </summary>
        public MaintenanceInnerRecorderHDDInfo()
        {
            // InitializeComponent must run first, because InitializeSetting fills the combo boxes,
            // date pickers and save dialog that the XAML creates.
            InitializeComponent();
            InitializeSetting();
        }

        #region イベントハンドラー
        /// <summary>
        /// HDD詳細設定ウィンドウを開く
        /// </summary>
        /// <param name="sender">HDD詳細設定ボタンオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void HDDAdvancedSetting_Click(object sender, RoutedEventArgs e)
        {
            // The owning window is both the owner of the modal settings window and the source of
            // the master view model.
            Window parent = Window.GetWindow(this);
            HDDAdvancedSettingWindow hddAdvancedSetting = new(parent);

            // When the owner's DataContext is not an AsmWindowViewModel, the window is still
            // shown, just without the master-window bookkeeping below.
            AsmWindowViewModel masterViewModel = parent.DataContext as AsmWindowViewModel;
            if (masterViewModel != null)
            {
                // While the modal window is open, master window control is switched off and the
                // window is listed in ShowWindowList. Both changes are undone after ShowDialog
                // returns, so the flag and the list stay paired.
                masterViewModel.IsMasterWindowControl = false;
                masterViewModel.ShowWindowList.Add(hddAdvancedSetting);
            }

            // ShowDialog blocks until the settings window closes, so the restore steps below run
            // only afterwards.
            hddAdvancedSetting.ShowDialog();

            if (masterViewModel != null)
            {
                masterViewModel.IsMasterWindowControl = true;
                masterViewModel.ShowWindowList.Remove(hddAdvancedSetting);
            }
        }

        /// <summary>
        /// 検索ボタンクリック
        /// </summary>
        /// <param name="sender">検索ボタンオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // The worker is stored in _bw because DispResultList_DoWork reports progress through
            // that field rather than through sender, so the field must still reference the running
            // worker. The using block disposes it once the progress dialog call returns.
            using (BackgroundWorker wpd = _bw = new BackgroundWorker())
            {
                // イベントの設定
                _bw.WorkerReportsProgress = true;
                _bw.WorkerSupportsCancellation = false;
                // These events are posted through the synchronization context captured on this UI
                // thread. Neither can run until this handler gives up the thread, and by then
                // _progress below has been assigned.
                _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(wpd_RunWorkerCompleted);
                _bw.ProgressChanged += new ProgressChangedEventHandler(wpd_ProgressChanged);

                // 実行メソッドの追加
                _bw.DoWork += new DoWorkEventHandler(DispResultList_DoWork);

                // 非同期実行
                _bw.RunWorkerAsync();

                // プログレスバーの表示とタスクの実行待機
                _progress = new ProgressSetting();

                string progressWindowDetail = string.Empty;
                // Index 0 of cmbHDDInfoType selects the first detail text for the progress window;
                // every other index gets the second.
                if (cmbHDDInfoType.SelectedIndex == 0)
                {
                    progressWindowDetail = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0007;
                }
                else
                {
                    progressWindowDetail = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0008;
                }

                Window parent = Window.GetWindow(this);
                // The worker is already running when this is called; wpd_RunWorkerCompleted closes
                // this dialog and clears _progress.
                _progress.ShowDialogProgressBar(parent, SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0009, progressWindowDetail, true);
            }
        }

        /// <summary>
        /// 全て保存ボタンクリック
        /// </summary>
        /// <param name="sender">全て保存ボタンオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void btnSaveAll_Click(object sender, RoutedEventArgs e)
        {
            // The suggested file name is rebuilt on each click from the info type and the time of
            // the click. An unknown info type gives an empty name.
            _saveDialog.FileName = GetSaveFileName(cmbHDDInfoType.SelectedIndex);
            if (_saveDialog.ShowDialog() == true)
            {
                // Same worker pattern as the search button, but the DoWork handler is
                // CreateCSVFile_DoWork, which reads the chosen path from _saveDialog.FileName on
                // the worker thread.
                using (BackgroundWorker wpd = _bw = new BackgroundWorker())
                {
                    // イベントの設定
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = false;
                    // The CSVOutputType passed to RunWorkerAsync arrives as e.Argument in
                    // CreateCSVFile_DoWork. ALL writes every stored record of the selected
                    // recorders, with null period bounds and TargetHDDType.ALL.
                    _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(wpd_RunWorkerCompleted);
                    _bw.ProgressChanged += new ProgressChangedEventHandler(wpd_ProgressChanged);

                    // 実行メソッドの追加
                    _bw.DoWork += new DoWorkEventHandler(CreateCSVFile_DoWork);

                    // 非同期実行
                    _bw.RunWorkerAsync(CSVOutputType.ALL);

                    // プログレスバーの表示とタスクの実行待機
                    _progress = new ProgressSetting();
                    Window parent = Window.GetWindow(this);
                    _progress.ShowDialogProgressBar(parent, SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0002, SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0001, true);
                }
            }
        }

        /// <summary>
        /// 期間指定保存ボタンクリック
        /// </summary>
        /// <param name="sender">期間指定保存ボタンオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void btnSaveTerm_Click(object sender, RoutedEventArgs e)
        {
            // Identical to the save-all handler except for the PeriodSpecification argument. The
            // period comes from GetSearchDateTime, which yields null bounds when the period radio
            // button is off.
            _saveDialog.FileName = GetSaveFileName(cmbHDDInfoType.SelectedIndex);
            if (_saveDialog.ShowDialog() == true)
            {
                using (BackgroundWorker wpd = _bw = new BackgroundWorker())
                {
                    // イベントの設定
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = false;
                    _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(wpd_RunWorkerCompleted);
                    _bw.ProgressChanged += new ProgressChangedEventHandler(wpd_ProgressChanged);

                    // 実行メソッドの追加
                    _bw.DoWork += new DoWorkEventHandler(CreateCSVFile_DoWork);

                    // 非同期実行
                    _bw.RunWorkerAsync(CSVOutputType.PeriodSpecification);

                    // プログレスバーの表示とタスクの実行待機
                    _progress = new ProgressSetting();
                    Window parent = Window.GetWindow(this);
                    _progress.ShowDialogProgressBar(parent, SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0002, SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0001, true);
                }
            }
        }

        /// <summary>
        /// リスト表示ボタンクリック
        /// </summary>
        /// <param name="sender">リスト表示ボタンオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void btnSaveList_Click(object sender, RoutedEventArgs e)
        {
            // Writes the grid exactly as shown. The button is enabled only after a search produced
            // at least one data row besides the recorder title rows.
            _saveDialog.FileName = GetSaveFileName(cmbHDDInfoType.SelectedIndex);
            if (_saveDialog.ShowDialog() == true)
            {
                using (BackgroundWorker wpd = _bw = new BackgroundWorker())
                {
                    // イベントの設定
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = false;
                    _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(wpd_RunWorkerCompleted);
                    _bw.ProgressChanged += new ProgressChangedEventHandler(wpd_ProgressChanged);

                    // 実行メソッドの追加
                    _bw.DoWork += new DoWorkEventHandler(CreateCSVFile_DoWork);

                    // 非同期実行
                    _bw.RunWorkerAsync(CSVOutputType.List);

                    // プログレスバーの表示とタスクの実行待機
                    _progress = new ProgressSetting();
                    Window parent = Window.GetWindow(this);
                    _progress.ShowDialogProgressBar(parent, SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0002, SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0001, true);
                }
            }
        }

        /// <summary>
        /// WPDのバックグラウンドタスクの完了タスク
        /// </summary>
        /// <param name="sender">WPDのバックグラウンドワーカーオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // _saveError is reset to Ok at the start of both DoWork methods and set on failure, so
            // here it reflects the run that just finished. Ok matches no case and shows nothing.
            switch (_saveError)
            {
                // IOError and AccessError show the same save-failed text. Only PathError uses the
                // path message, with an information icon.
                case SaveResult.IOError:
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                case SaveResult.AccessError:
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                case SaveResult.PathError:
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_FILE_PASS_ERROR, SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR, MessageBoxButton.OK, MessageBoxImage.Information);
                    break;
                // ResultListCreateError is set only by a search and CSVFileCreateError only by a
                // CSV save, in each case when an exception escaped the DoWork body.
                case SaveResult.ResultListCreateError:
                    MessageBox.Show(SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0003, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
                    break;
                case SaveResult.CSVFileCreateError:
                    MessageBox.Show(SettingMessageResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_MSG_0004, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
                    break;
            }

            // The progress dialog is closed only after any message box above has been dismissed.
            _progress.CloseProgressBar();
            _progress = null;
        }

        /// <summary>
        /// 日付、開始時、開始分、終了日、終了時、終了分をCheckedで変更
        /// </summary>
        /// <param name="sender">rdoTermOn、rdoTermOffボタンオブジェクトセットセットオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void searchDateTime_Changed(object sender, RoutedEventArgs e)
        {
            // With no period chosen, searching is allowed and period saving is not, whatever the
            // date and time controls hold.
            if (rdoTermOff.IsChecked == true)
            {
                // 期間を指定しないを選択している場合はボタンの活性／非活性は期間指定保存ボタンの状態をみない
                btnSearch.IsEnabled = true;
                btnSaveTerm.IsEnabled = false;
            }
            else
            {
                // Until the end-time combos exist and have a selection, and both pickers hold a
                // date, nothing is checked or remembered and the button states stay as they are.
                if (cboEndTime == null || cboEndMinutes == null ||
                    cboEndTime.SelectedIndex < 0 || cboEndMinutes.SelectedIndex < 0 ||
                    ((dtpStartMonth.SelectedDate == null) || (dtpEndMonth.SelectedDate == null)))
                {
                    // 初期化処理
                    return;
                }

                // 日付と時間が不正値の場合に現在の設定に戻す
                // 結果一覧表示制御
                DateTime startDate = dtpStartMonth.SelectedDate.Value;
                DateTime endDate = dtpEndMonth.SelectedDate.Value;
                // falseflag lets both pickers be checked, and reverted if needed, in one pass
                // before the handler stops.
                bool falseflag = false;

                // 開始日
                if (DateTime.Compare(startDate, this.MIN_DATE_RANGE) < 0 || DateTime.Compare(startDate, this.MAX_DATE_RANGE) > 0)
                {
                    // 最大値以上、最小値以下なら
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The revert is queued at Render priority instead of done inline, so it
                        // runs after the current selection change has finished. It restores the
                        // last accepted start date kept in _beforeStartDate.
                        try
                        {
                            dtpStartMonth.SelectedDate = _beforeStartDate.Date;
                            dtpStartMonth.DisplayDate = _beforeStartDate.Date;
                        }
                        catch (Exception ex)
                        {
                            // The queued revert runs from the dispatcher queue with no caller to
                            // report to, so any exception it raises is only logged.
                            APLog.PrintEx("ASM300", APLog.LogLevel.ExceptionFromAsync, $"非同期の例外発生 ex = {ex.ToString()}");
                        }
                    }), DispatcherPriority.Render);
                    falseflag = true;
                }

                // 終了日
                if (DateTime.Compare(endDate, this.MIN_DATE_RANGE) < 0 || DateTime.Compare(endDate, this.MAX_DATE_RANGE) > 0)
                {
                    // 最大値以上、最小値以下なら
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // The end date is reverted the same way, from _beforeEndDate.
                            dtpEndMonth.SelectedDate = _beforeEndDate;
                            dtpEndMonth.DisplayDate = _beforeEndDate;
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.ExceptionFromAsync, $"非同期の例外発生 ex = {ex.ToString()}");
                        }
                    }), DispatcherPriority.Render);
                    falseflag = true;
                }

                // 異常日付検知
                if (falseflag)
                {
                    // Returning here keeps _beforeStartDate and _beforeEndDate at their last
                    // accepted values for the queued reverts, and leaves the button states
                    // unchanged.
                    return;
                }

                // 更新前の日付を更新
                _beforeStartDate = startDate;
                // Only dates inside MIN_DATE_RANGE to MAX_DATE_RANGE reach this point, so the
                // remembered values are in range once set. Before the first accepted change they
                // hold DateTime's default.
                _beforeEndDate = endDate;

                // 直前に行った日付と時刻に変更がないとここまで実行されないためコンボは未選択にはなっていない
                DateTime sdTime = new(dtpStartMonth.SelectedDate.Value.Year, dtpStartMonth.SelectedDate.Value.Month, dtpStartMonth.SelectedDate.Value.Day, cboStartTime.SelectedIndex, cboStartMinutes.SelectedIndex, 0);
                // SelectedIndex doubles as hour and minute. Both hour lists have 24 entries in
                // hour order and the minute list has 60, so index 13 ("PM 01" or 13) with minute
                // index 5 gives 13:05.
                DateTime edTime = new(dtpEndMonth.SelectedDate.Value.Year, dtpEndMonth.SelectedDate.Value.Month, dtpEndMonth.SelectedDate.Value.Day, cboEndTime.SelectedIndex, cboEndMinutes.SelectedIndex, 0);
                // An empty or reversed range disables both buttons. Start and end both at 10:30 on
                // the same day compare equal and are already rejected.
                if (DateTime.Compare(sdTime, edTime) >= 0)
                {
                    // 開始より終了のほうが前だった
                    btnSearch.IsEnabled = false;
                    btnSaveTerm.IsEnabled = false;
                }
                else
                {
                    btnSearch.IsEnabled = true;
                    btnSaveTerm.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// DatePickerの表示が消えた時に設定する処理
        /// </summary>
        /// <param name="sender">DatePickerのオブジェクト</param>
        /// <param name="e">イベントデータオブジェクト</param>
        private void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a cleared picker is handled. Writing today's short date into Text refills the
            // picker with today instead of leaving it empty.
            DatePicker date = sender as DatePicker;
            if (date != null)
            {
                // 入力がクリアされた場合はnullになる
                if (!date.SelectedDate.HasValue)
                {
                    // nullなら現在日にしておく
                    date.Text = DateTime.Now.ToShortDateString();
                }
            }
        }
        #endregion

        #region ウィンドウの初期化
        /// <summary>
        /// 画面初期化時の設定
        /// </summary>
        private void InitializeSetting()
        {
            // 録画装置選択
            SetInitializeRecorderSelectionItem();

            // HDD情報SelectionItem初期化
            cmbHDDInfoType.SelectedIndex = 0;

            // ラジオボタンの初期選択値
            rdoTermOff.IsChecked = true;

            // 開始日時の初期化
            SetInitializeCalendarInfo(dtpStartMonth, cboStartTime, cboStartMinutes);

            // 終了日時の初期化
            SetInitializeCalendarInfo(dtpEndMonth, cboEndTime, cboEndMinutes);

            // リスト表示が有効でないので無効化
            btnSaveList.IsEnabled = false;

            // 保存ダイアログ初期化
            InitializeSaveFileDialog();
        }

        /// <summary>
        ///  録画装置選択SelectionItememtを初期化する
        /// </summary>
        private void SetInitializeRecorderSelectionItem()
        {
            // 録画装置選択SelectionItemの取得
            var recorderSelectionItem = new ObservableCollection<EquipmentModel>();

            // すべての録画装置を選択する項目を追加
            recorderSelectionItem.Add(new()
            {
                EquipmentName = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0005,
                EquipmentId = 0,
            });

            // GetEquipmentInfoList fills equipmentList through ref. The list is read only when the
            // call returns 0; otherwise the combo holds just the all-recorders entry with
            // EquipmentId 0.
            Collection<EquipmentModel> equipmentList = null;
            if (ASDBRemoteObjectWrapper.GetEquipmentInfoList(0, ref equipmentList) == 0)
            {
                foreach (EquipmentModel eqipmentInfo in equipmentList)
                {
                    // Id 0 is reserved for the all-recorders entry added above, so equipment
                    // reporting id 0 is never listed.
                    if (eqipmentInfo.EquipmentId != 0)
                    {
                        // The IconType info decides which models appear. Models in neither list
                        // below are left out.
                        string deviceType = EquipmentManager.Instance.GetInfo(eqipmentInfo.EquipmentId, "IconType");

                        // These six models are listed only when the string from AdjustVersion
                        // parses, with invariant culture, to at least 3.1. "3.1" and "3.10" pass,
                        // "3.0" fails, and text that does not parse is excluded.
                        if (deviceType == "NX100" ||
                            deviceType == "NX200" ||
                            deviceType == "NX300" ||
                            deviceType == "NX400" ||
                            deviceType == "NX400ACT" ||
                            deviceType == "NX400STB")
                        {
                            var version = EquipmentManager.AdjustVersion(eqipmentInfo.VersionNo);
                            if (double.TryParse(version, NumberStyles.Any, CultureInfo.InvariantCulture, out var mtfVersion) && (mtfVersion >= 3.1))
                            {
                                recorderSelectionItem.Add(eqipmentInfo);
                            }
                        }

                        // These models are listed at any version. The two name lists share no
                        // entry, so no equipment is added twice.
                        if (deviceType == "NU101" ||
                            deviceType == "NU201" ||
                            deviceType == "NU300" ||
                            deviceType == "NU301" ||
                            deviceType == "NX210" ||
                            deviceType == "NX210ACT" ||
                            deviceType == "NX210STB" ||
                            deviceType == "NX310" ||
                            deviceType == "NX310ACT" ||
                            deviceType == "NX310STB" ||
                            deviceType == "NX410" ||
                            deviceType == "NX410ACT" ||
                            deviceType == "NX410STB" ||
                            deviceType == "NX510" ||
                            deviceType == "NX510ACT" ||
                            deviceType == "NX510STB")
                        {
                            recorderSelectionItem.Add(eqipmentInfo);
                        }
                    }
                }
            }

            // Index 0 selects the all-recorders entry, which
            // AcquisitionOfEquipmentIDSearchConditions expands to every listed recorder.
            cmbRecorderSelect.ItemsSource = recorderSelectionItem;
            cmbRecorderSelect.SelectedIndex = 0;
        }

        /// <summary>
        /// 開始日時、終了日時の初期化
        /// </summary>
        /// <param name="datePicker">対象の日付コンボボックス</param>
        /// <param name="cmbHour">対象の時間コンボボックス</param>
        /// <param name="cmbMinute">対象の分コンボボックス</param>
        private void SetInitializeCalendarInfo(DatePicker datePicker, ComboBox cmbHour, ComboBox cmbMinute)
        {
            // 本日で初期化
            DateTime today = DateTime.Today;

            // 異常日付検知 本日日時の設定と最小・最大値の比較
            if (DateTime.Compare(today, this.MIN_DATE_RANGE) < 0 || DateTime.Compare(today, this.MAX_DATE_RANGE) > 0)
            {
                // 最大値以上、最小値以下なら
                today = this.MIN_DATE_RANGE;
            }

            // Limits the calendar to the same range that searchDateTime_Changed enforces. A system
            // date outside it was replaced by MIN_DATE_RANGE above, so the initial selection is
            // valid.
            datePicker.DisplayDateStart = this.MIN_DATE_RANGE;
            datePicker.DisplayDateEnd = this.MAX_DATE_RANGE;

            // 検索コンボボックスの設定
            datePicker.SelectedDate = today.Date;

            // 時刻アイテムの設定
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TimeFormatSetting") == 1)
            {
                // A TimeFormatSetting of 1 fills plain hours 0 to 23; any other value uses the
                // AM/PM labels.
                for (int i = 0; i < 24; i++)
                {
                    cmbHour.Items.Add(i);
                }
            }
            else
            {
                // 12時制の場合は文字列に「AM」と「PM」を付加する
                string[] hourList = { "AM 12", "AM 01", "AM 02", "AM 03", "AM 04", "AM 05", "AM 06", "AM 07", "AM 08", "AM 09", "AM 10", "AM 11", "PM 12", "PM 01", "PM 02", "PM 03", "PM 04", "PM 05", "PM 06", "PM 07", "PM 08", "PM 09", "PM 10", "PM 11" };

                // The labels run from AM 12 (index 0, midnight) to PM 11 (index 23), so each
                // item's index equals its 24-hour hour. The DateTime builders in this class rely
                // on that.
                for (int i = 0; i < hourList.Length; i++)
                {
                    cmbHour.Items.Add(hourList[i]);
                }
            }

            // 時間を0に設定する
            cmbHour.SelectedIndex = 0;

            // 分アイテムの設定
            for (int i = 0; i <= 59; i++)
            {
                // "D2" gives the two-digit strings 00 to 59 at indexes 0 to 59; only the index is
                // read back as the minute.
                cmbMinute.Items.Add(i.ToString("D2"));
            }

            // The SelectedDateChanged subscription below comes after SelectedDate is set, so the
            // initial assignment never reaches DatePicker_SelectedDateChanged. Each of the two
            // calls subscribes its own picker once.
            cmbMinute.SelectedIndex = 0;

            // DatePickerの表示が消えた時に手動で値を設定する
            datePicker.SelectedDateChanged += DatePicker_SelectedDateChanged;
        }
        #endregion

        #region 保存情報の取得／整形
        /// <summary>
        /// 装置ID検索条件の取得
        /// </summary>
        /// <returns>装置ID検索条件</returns>
        private List<int> AcquisitionOfEquipmentIDSearchConditions()
        {
            // 装置ID検索条件
            List<int> equipmentIDList = null;

            // This runs on the worker thread, so combo state is read through Dispatcher.Invoke.
            // With nothing selected the method returns null, and both DoWork methods then skip the
            // query.
            EquipmentModel selectedModelInfo = this.Dispatcher.Invoke(() =>
            {
                return cmbRecorderSelect.SelectedItem as EquipmentModel;
            });

            if (selectedModelInfo != null)
            {
                equipmentIDList = new();
                // The all-recorders entry expands to every id above 0 in the combo items, without
                // duplicates. Items with ids 0, 5, 7 and 5 give [5, 7].
                if (selectedModelInfo.EquipmentId == 0)
                {
                    // すべての録画装置が選択された場合
                    // 録画装置IDの取得
                    IEnumerable allRecorderCollection = this.Dispatcher.Invoke(() =>
                    {
                        // ItemsSource is the collection built in
                        // SetInitializeRecorderSelectionItem. It includes the all-recorders entry,
                        // which the id > 0 test below skips.
                        return cmbRecorderSelect.ItemsSource;
                    });

                    foreach (var recorder in allRecorderCollection)
                    {
                        var recorderInfo = recorder as EquipmentModel;
                        if (recorderInfo != null)
                        {
                            // 録画装置IDを取得(すべての録画装置の項目は除く)
                            if (recorderInfo.EquipmentId > 0 && !equipmentIDList.Contains(recorderInfo.EquipmentId))
                            {
                                equipmentIDList.Add(recorderInfo.EquipmentId);
                            }
                        }
                    }
                }
                else
                {
                    // A single recorder yields a one-element list.
                    equipmentIDList.Add(selectedModelInfo.EquipmentId);
                }
            }

            return equipmentIDList;
        }

        /// <summary>
        /// ＨＤＤ限定検索条件の取得
        /// </summary>
        /// <returns>ＨＤＤ限定検索条件</returns>
        private TargetHDDType AcquisitionOfSearchConditionsByHDD()
        {
            TargetHDDType targetHDDType = TargetHDDType.ALL;
            // The flags are tested in a fixed order and the first one set wins, so MAIN outranks
            // every extension choice; with none set the result is ALL. Only the result-list search
            // uses this; both CSV save paths pass TargetHDDType.ALL.
            if (HDDFilterringSettingViewModel.Instance.IsMainDiskOnly)
            {
                targetHDDType = TargetHDDType.MAIN;
            }
            else if (HDDFilterringSettingViewModel.Instance.IsFullExtension)
            {
                targetHDDType = TargetHDDType.EXTENSION_ALL;
            }
            else if (HDDFilterringSettingViewModel.Instance.IsExtension1Only)
            {
                targetHDDType = TargetHDDType.EXT1;
            }
            else if (HDDFilterringSettingViewModel.Instance.IsExtension2Only)
            {
                targetHDDType = TargetHDDType.EXT2;
            }
            else if (HDDFilterringSettingViewModel.Instance.IsExtension3Only)
            {
                targetHDDType = TargetHDDType.EXT3;
            }
            else if (HDDFilterringSettingViewModel.Instance.IsExtension4Only)
            {
                targetHDDType = TargetHDDType.EXT4;
            }
            else if (HDDFilterringSettingViewModel.Instance.IsExtension5Only)
            {
                targetHDDType = TargetHDDType.EXT5;
            }
            else
            {
                targetHDDType = TargetHDDType.ALL;
            }

            return targetHDDType;
        }

        /// <summary>
        /// 検索日時の取得
        /// </summary>
        /// <param name="searchStartDate">検索開始時間</param>
        /// <param name="searchEndDate">検索終了時間</param>
        private void GetSearchDateTime(out DateTime? searchStartDate, out DateTime? searchEndDate)
        {
            // Both bounds stay null when the period radio button is off, and callers pass them to
            // the remote query unchanged.
            searchStartDate = null;
            searchEndDate = null;

            if (this.Dispatcher.Invoke<bool>(() =>
            {
                return rdoTermOn.IsChecked == true;
            }))
            {
                // 各々選択日付を取得
                DateTime start = this.Dispatcher.Invoke<DateTime>(() =>
                {
                    // SelectedDate is cast without a null check, so both pickers must hold a date
                    // when a period is chosen.
                    return (DateTime)dtpStartMonth.SelectedDate;
                });

                DateTime end = this.Dispatcher.Invoke<DateTime>(() =>
                {
                    return (DateTime)dtpEndMonth.SelectedDate;
                });

                // 期間を指定するを選択している場合はそれぞれ作成した日付をもとに検索時間を作成する
                searchStartDate = this.Dispatcher.Invoke<DateTime?>(() =>
                {
                    // Only the date part of the picker is used; hour and minute are the combo
                    // indexes. Hour index 9 and minute index 30 give 09:30:00 on that day.
                    return new DateTime(start.Year, start.Month, start.Day, cboStartTime.SelectedIndex, cboStartMinutes.SelectedIndex, 0);
                });

                searchEndDate = this.Dispatcher.Invoke<DateTime?>(() =>
                {
                    return new DateTime(end.Year, end.Month, end.Day, cboEndTime.SelectedIndex, cboEndMinutes.SelectedIndex, 0);
                });
            }
        }
        #endregion

        #region 結果一覧表示処理
        /// <summary>
        /// 結果一覧の表示バックグラウンド処理
        /// </summary>
        /// <param name="sender">バックグラウンドワーカーオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void DispResultList_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Resetting here means wpd_RunWorkerCompleted sees only this run's outcome.
                // Progress runs 0, 25, 50, 75, 100, and wpd_ProgressChanged drops reports while
                // _progress is null.
                _saveError = SaveResult.Ok;
                _bw.ReportProgress(0);

                // 装置ＩＤ検索条件を取得
                List<int> equipmentIDList = AcquisitionOfEquipmentIDSearchConditions();

                // 限定検索条件を取得
                TargetHDDType targetHDDType = AcquisitionOfSearchConditionsByHDD();

                // 検索日時を取得
                DateTime? searchStartDate = null;
                DateTime? searchEndDate = null;
                this.GetSearchDateTime(out searchStartDate, out searchEndDate);
                _bw.ReportProgress(25);

                // With no recorder ids, the grid and its columns are left as they were and only
                // 100 percent is reported.
                if (equipmentIDList != null && equipmentIDList.Count > 0)
                {
                    // 結果リストのヘッダー項目を決める前にListViewのItemのソースを初期化しておく
                    this.SetResultListColumn(this.Dispatcher.Invoke<int>(() =>
                    {
                        return cmbHDDInfoType.SelectedIndex;
                    }));

                    // Columns are rebuilt just before the builder below creates its DataTable.
                    // Both read the same info type and filter items, so every binding finds its
                    // column.
                    if (this.Dispatcher.Invoke<bool>(() =>
                    {
                        return cmbHDDInfoType.SelectedIndex == (int)HDDInfoType.HDD_SMART_INFO;
                    }))
                    {
                        // ＨＤＤ状態履歴情報を取得
                        List<HDDSmartInfoDataModel> hddSmartInfoDataList = null;
                        // The query uses the HDD filter from AcquisitionOfSearchConditionsByHDD
                        // and the optional period. The builder handles a null or empty result by
                        // binding an empty table.
                        ASDBRemoteObjectWrapper.GetHDDSmartInfoMatchesTheSearchConditions(equipmentIDList, (int)targetHDDType, searchStartDate, searchEndDate, out hddSmartInfoDataList);
                        _bw.ReportProgress(50);

                        // 結果リストの作成
                        this.CreateHDDSmartInfoResultList(hddSmartInfoDataList, equipmentIDList);
                        _bw.ReportProgress(75);
                    }
                    else if (this.Dispatcher.Invoke<bool>(() =>
                    {
                        return cmbHDDInfoType.SelectedIndex == (int)HDDInfoType.HDD_RECORDING_INFO;
                    }))
                    {
                        // ＨＤＤ録画情報を取得
                        List<HDDRecordingInfoDataModel> hddRecordingInfoDataList = null;
                        // Recording history is queried with the same recorder, HDD and period
                        // conditions. Unlike SMART records, these rows are not filtered by
                        // IsRowDisp afterwards.
                        ASDBRemoteObjectWrapper.GetHDDRecordingInfoMatchesTheSearchConditions(equipmentIDList, (int)targetHDDType, searchStartDate, searchEndDate, out hddRecordingInfoDataList);
                        _bw.ReportProgress(50);

                        // 結果リストの作成
                        this.CreateHDDRecordingInfoResultList(hddRecordingInfoDataList, equipmentIDList);
                        _bw.ReportProgress(75);
                    }
                }

                _bw.ReportProgress(100);
            }
            catch (Exception dowork_ex)
            {
                // Any exception, whether from a Dispatcher.Invoke, the remote query or the
                // builders, is logged by its message and turned into ResultListCreateError.
                APLog.Print("MaintenanceInnerRecorderHDDInfo.DispResultList_DoWork()", APLog.LogLevel.Error, dowork_ex.Message);
                _saveError = SaveResult.ResultListCreateError;
            }
        }

        /// <summary>
        /// ＨＤＤ状態一覧の結果一覧表示作成処理
        /// </summary>
        /// <param name="hddSmartInfoDataList">ＨＤＤ状態一覧</param>
        /// <param name="searchConditionEquipmentIDList">装置リスト</param>
        private void CreateHDDSmartInfoResultList(List<HDDSmartInfoDataModel> hddSmartInfoDataList, List<int> searchConditionEquipmentIDList)
        {
            // recorderNameRowCount counts the recorder title rows still in the table. Grid items
            // minus this count gives the number of data rows, which decides whether list saving is
            // enabled.
            int recorderNameRowCount = 0;
            DataTable resultDataTable = CreateDataTable(this.Dispatcher.Invoke<int>(() =>
            {
                return cmbHDDInfoType.SelectedIndex;
            }));

            // With a null or empty result, no rows are added, the empty table is still bound and
            // list saving is disabled.
            if (hddSmartInfoDataList != null && hddSmartInfoDataList.Count > 0)
            {
                // Recorders appear in the order of the search list, which follows the combo items
                // when all recorders are searched.
                foreach (var id in searchConditionEquipmentIDList)
                {
                    // Each recorder starts with a title row holding its name and blank cells. It
                    // is added now and removed again if none of its records passes IsRowDisp.
                    DataRow rowNew = resultDataTable.NewRow();

                    ObservableCollection<EquipmentModel> itemSorce = this.Dispatcher.Invoke<ObservableCollection<EquipmentModel>>(() =>
                    {
                        return cmbRecorderSelect.ItemsSource as ObservableCollection<EquipmentModel>;
                    });

                    // The ids were taken from this same ItemsSource, so the name lookup finds its
                    // entry. A null ItemsSource leaves the name cell unset.
                    if (itemSorce != null)
                    {
                        // 録画名もしくは記録内容の日時
                        rowNew[RECORDE_NAME_OR_DATETIME_COLUMN_KEY] = itemSorce.FirstOrDefault(x => x.EquipmentId == id).EquipmentName;
                    }

                    // 名称
                    rowNew[DISK_NAME_COLUMN_KEY] = string.Empty;

                    // フィルタリング設定で選択されているもののみ表示
                    foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
                    {
                        if (item.DispCheckStatus)
                        {
                            // Filter columns exist in the table only for checked items, named
                            // ID_COLUMN_KEY plus the item's ID (ID 5 gives "ID5"), so the same
                            // check must guard every write.
                            rowNew[ID_COLUMN_KEY + item.ID.ToString()] = string.Empty;
                        }
                    }

                    // ErrorCode
                    rowNew[ERROR_CODE_COLUMN_KEY] = string.Empty;
                    resultDataTable.Rows.Add(rowNew);
                    recorderNameRowCount++;

                    // 装置別データのリストを降順に並び替える
                    var searchSortOrderData = hddSmartInfoDataList.Where(x => x.EquipmentID == id).OrderByDescending(x => x.GetInfoTime);

                    // 日付、時刻フォーマットを決定する
                    AsDateFormatter formatter = this.GetAsDateFormatter();

                    // 最初は名称を表示しておく
                    string dateTime = string.Empty;

                    // 装置別データ数をとる
                    int preRowCount = resultDataTable.Rows.Count;

                    // 検索日時シーケンス番号、開始時刻
                    foreach (HDDSmartInfoDataModel searchResultData in searchSortOrderData)
                    {
                        // Records are visited newest first, and only those that IsRowDisp accepts
                        // become rows.
                        if (IsRowDisp(searchResultData))
                        {
                            DataRow rowNewData = resultDataTable.NewRow();

                            // 日時等
                            AsDateTime dt = new AsDateTime(searchResultData.GetInfoTime, 0, false);

                            // 初回と日付違いのときのみセットする
                            if (dateTime != formatter.FormatDateTime(dt))
                            {
                                // The time cell is filled only when the formatted time differs
                                // from the previous row's, so slots read at the same moment share
                                // one time cell. Readings for Main-1 and Main-2 at 10:00, then
                                // 09:00, show 10:00, blank, 09:00. dateTime restarts empty for
                                // each recorder.
                                dateTime = formatter.FormatDateTime(dt);
                                rowNewData[RECORDE_NAME_OR_DATETIME_COLUMN_KEY] = dateTime;
                            }

                            // スロット名
                            rowNewData[DISK_NAME_COLUMN_KEY] = searchResultData.ItemName;

                            // フィルタリング設定で選択されているもののみ
                            foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
                            {
                                if (item.DispCheckStatus)
                                {
                                    // ID values appear only for a successful read (GetInfoResult
                                    // 0). A failed read leaves the ID cells empty and shows its
                                    // code in the error column instead.
                                    rowNewData[ID_COLUMN_KEY + item.ID.ToString()] = searchResultData.GetInfoResult == 0 ? this.GetIDValueOfSpecifiedHDDSmartInfo(searchResultData, item.ID).ToString() : string.Empty;
                                }
                            }

                            // エラーコード
                            rowNewData[ERROR_CODE_COLUMN_KEY] = searchResultData.GetInfoResult == 0 ? string.Empty : searchResultData.GetInfoResult.ToString();
                            resultDataTable.Rows.Add(rowNewData);
                        }
                    }

                    // 1行も表示するものがなければ、行を消す
                    if (preRowCount == resultDataTable.Rows.Count)
                    {
                        // preRowCount was taken after the title row was added, so an unchanged
                        // count means no data rows were added. The title row is dropped and the
                        // counter kept in step.
                        resultDataTable.Rows.Remove(rowNew);
                        recorderNameRowCount--;
                    }
                }
            }

            this.Dispatcher.Invoke(() =>
            {
                // The table is built on the worker thread and handed to the grid only here, on the
                // UI thread.
                this.ResultListDataGrid.DataContext = resultDataTable;
            });

            Action action = () =>
            {
                // AcceptChanges marks every added row as unchanged. It runs through the grid's
                // dispatcher after the table is bound.
                resultDataTable.AcceptChanges();
            };

            ResultListDataGrid.Dispatcher.Invoke(action);

            this.Dispatcher.Invoke(() =>
            {
                // Two recorders, each with one title row and three data rows, give 8 items minus
                // 2, so list saving is enabled.
                if (ResultListDataGrid.Items.Count - recorderNameRowCount > 0)
                {
                    btnSaveList.IsEnabled = true;
                }
                else
                {
                    btnSaveList.IsEnabled = false;
                }
            });
        }

        /// <summary>
        /// ＨＤＤ状態履歴情報の中から指定のＩＤの値を取得する
        /// </summary>
        /// <param name="hddSmartInfoDataModel">ＨＤＤ状態履歴情報</param>
        /// <param name="targetID">指定ＩＤ</param>
        /// <returns>対象ＩＤの数値</returns>
        private int GetIDValueOfSpecifiedHDDSmartInfo(HDDSmartInfoDataModel hddSmartInfoDataModel, int targetID)
        {
            // Maps a filter item's ID to the matching property of the SMART record;
            // HDDSmartId.ID_194 reads ID194. Listed IDs without a property, and any unknown ID,
            // return 0, which is then shown and compared as 0.
            int value = 0;

            switch (targetID)
            {
                case (int)HDDSmartId.ID_RAID_ERROR_COUNT:
                    value = hddSmartInfoDataModel.RaidErrorCount;
                    break;
                case (int)HDDSmartId.ID_1:
                    value = hddSmartInfoDataModel.ID1;
                    break;
                case (int)HDDSmartId.ID_3:
                    value = hddSmartInfoDataModel.ID3;
                    break;
                case (int)HDDSmartId.ID_4:
                    value = hddSmartInfoDataModel.ID4;
                    break;
                case (int)HDDSmartId.ID_5:
                    value = hddSmartInfoDataModel.ID5;
                    break;
                case (int)HDDSmartId.ID_7:
                    value = hddSmartInfoDataModel.ID7;
                    break;
                case (int)HDDSmartId.ID_9:
                    value = hddSmartInfoDataModel.ID9;
                    break;
                case (int)HDDSmartId.ID_10:
                    value = hddSmartInfoDataModel.ID10;
                    break;
                case (int)HDDSmartId.ID_11:
                    value = hddSmartInfoDataModel.ID11;
                    break;
                case (int)HDDSmartId.ID_12:
                    value = hddSmartInfoDataModel.ID12;
                    break;
                case (int)HDDSmartId.ID_13:
                    value = hddSmartInfoDataModel.ID13;
                    break;
                case (int)HDDSmartId.ID_184:
                    value = hddSmartInfoDataModel.ID184;
                    break;
                case (int)HDDSmartId.ID_187:
                    value = hddSmartInfoDataModel.ID187;
                    break;
                case (int)HDDSmartId.ID_188:
                    value = hddSmartInfoDataModel.ID188;
                    break;
                case (int)HDDSmartId.ID_192:
                    value = hddSmartInfoDataModel.ID192;
                    break;
                case (int)HDDSmartId.ID_193:
                    value = hddSmartInfoDataModel.ID193;
                    break;
                case (int)HDDSmartId.ID_194:
                    value = hddSmartInfoDataModel.ID194;
                    break;
                case (int)HDDSmartId.ID_195:
                    value = hddSmartInfoDataModel.ID195;
                    break;
                case (int)HDDSmartId.ID_196:
                    value = hddSmartInfoDataModel.ID196;
                    break;
                case (int)HDDSmartId.ID_197:
                    value = hddSmartInfoDataModel.ID197;
                    break;
                case (int)HDDSmartId.ID_198:
                    value = hddSmartInfoDataModel.ID198;
                    break;
                case (int)HDDSmartId.ID_199:
                    value = hddSmartInfoDataModel.ID199;
                    break;
                case (int)HDDSmartId.ID_200:
                    value = hddSmartInfoDataModel.ID200;
                    break;
                case (int)HDDSmartId.ID_202:
                    value = hddSmartInfoDataModel.ID202;
                    break;
                case (int)HDDSmartId.ID_220:
                    value = hddSmartInfoDataModel.ID220;
                    break;
                // These IDs have no value on the model, so they fall through to the default and
                // keep 0.
                case (int)HDDSmartId.ID_0:
                case (int)HDDSmartId.ID_2:
                case (int)HDDSmartId.ID_6:
                case (int)HDDSmartId.ID_8:
                case (int)HDDSmartId.ID_185:
                case (int)HDDSmartId.ID_186:
                case (int)HDDSmartId.ID_189:
                case (int)HDDSmartId.ID_190:
                case (int)HDDSmartId.ID_191:
                case (int)HDDSmartId.ID_201:
                default:
                    // ここには来ない
                    break;
            }

            return value;
        }

        /// <summary>
        /// フィルタリングの表示項目の判定
        /// </summary>
        /// <param name="data">対象のデータ</param>
        /// <returns>表示対象か</returns>
        private bool IsRowDisp(HDDSmartInfoDataModel data)
        {
            // A row is shown as soon as one checked filter item accepts it. Unchecked items are
            // never consulted, so with no item checked every row is hidden.
            bool isRowDisp = false;
            foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
            {
                // This stops the outer loop once an earlier item has accepted the row; the breaks
                // further down only leave the settings loop.
                if (isRowDisp)
                {
                    break;
                }

                // With IsViewAll set, any checked item shows the row, failed reads included.
                // Otherwise only successful reads (GetInfoResult 0) are tested against thresholds,
                // so failed reads stay hidden.
                if (item.DispCheckStatus)
                {
                    // 画面で表示しない以外にチェックがある
                    if (HDDFilterringSettingViewModel.Instance.IsViewAll)
                    {
                        // ＩＤの部分を表示するにチェックが入っていれば、マッチしているかどうかには関係なく表示する
                        isRowDisp = true;
                    }
                    else
                    {
                        // 実行リストにあるIDのみ処理を行うので、詳細設定のしきい値設定もあわせて行う
                        if (data.GetInfoResult == 0)
                        {
                            // だめなのはしきい値とのIDが一致しているもののみで比較する
                            Dictionary<string, List<HDDAdvancedSettingModel>> hddInfo = null;
                            // The advanced settings are fetched again for every checked item of
                            // every record. A null or empty dictionary means this item does not
                            // show the record.
                            ASDBRemoteObjectWrapper.GetHDDAdvancedSetting(out hddInfo);
                            if (hddInfo != null && hddInfo.Count > 0)
                            {
                                // The chosen entry is the first, in the dictionary's enumeration
                                // order, whose key is a prefix of the record's ModelName. With no
                                // match, FirstOrDefault returns a default pair whose Value is
                                // null, and the item is skipped.
                                var trg = hddInfo.FirstOrDefault(x => data.ModelName.StartsWith(x.Key));
                                if (trg.Value != null && trg.Value.Count > 0)
                                {
                                    // 画面で表示している項目数ループ
                                    foreach (var setting in trg.Value)
                                    {
                                        // 表示項目かどうかの判定
                                        if (setting.ID == item.ID)
                                        {
                                            // どの項目もしきい値設定できるようにしたため、しきい値設定がtrueかどうかは関係ない
                                            if (HDDFilterringSettingViewModel.Instance.IsThreshold1)
                                            {
                                                // In threshold 1 mode a row is shown only when the
                                                // value is strictly above Threshold1. With
                                                // Threshold1 10, Threshold2 50 and a value of 20,
                                                // the row is shown here, hidden in threshold 2 mode,
                                                // and shown when neither mode is set.
                                                if (setting.Threshold1 >= this.GetIDValueOfSpecifiedHDDSmartInfo(data, item.ID))
                                                {
                                                    // HDD SMART情報取得エラーしきい値1が対象のHDD SMART情報IDの数値以上だったら
                                                    // 表示対象外
                                                    break;
                                                }
                                                else
                                                {
                                                    // HDD SMART情報取得エラーしきい値1 < 対象のHDD SMART情報ID はハマリ
                                                    // 表示対象
                                                    isRowDisp = true;
                                                    break;
                                                }
                                            }
                                            else if (HDDFilterringSettingViewModel.Instance.IsThreshold2)
                                            {
                                                // Threshold 2 mode applies only when threshold 1
                                                // mode is off, and shows the row when the value is
                                                // strictly above Threshold2.
                                                if (setting.Threshold2 >= this.GetIDValueOfSpecifiedHDDSmartInfo(data, item.ID))
                                                {
                                                    // しきい値2が対象のHDD SMART情報IDの数値以上だったら
                                                    // 表示対象外
                                                    break;
                                                }
                                                else
                                                {
                                                    // しきい値2 < 対象のHDD SMART情報ID はハマリ
                                                    // 表示対象
                                                    isRowDisp = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // With neither mode set, the row is shown when the
                                                // value exceeds at least one threshold, and hidden
                                                // only when it is at or below both.
                                                if ((setting.Threshold1 >= this.GetIDValueOfSpecifiedHDDSmartInfo(data, item.ID)) && (setting.Threshold2 >= this.GetIDValueOfSpecifiedHDDSmartInfo(data, item.ID)))
                                                {
                                                    // HDD SMART情報取得エラーしきい値1が対象のHDD SMART情報IDの数値以上だったら
                                                    // 表示対象外
                                                    break;
                                                }
                                                else
                                                {
                                                    // HDD SMART情報取得エラーしきい値1 < 対象のHDD SMART情報ID はハマリ
                                                    // 表示対象
                                                    isRowDisp = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return isRowDisp;
        }

        /// <summary>
        /// ＨＤＤ録画情報一覧の結果一覧表示作成処理
        /// </summary>
        /// <param name="hddRecordingInfoDataList">ＨＤＤ録画情報一覧</param>
        /// <param name="searchConditionEquipmentIDList">装置リスト</param>
        private void CreateHDDRecordingInfoResultList(List<HDDRecordingInfoDataModel> hddRecordingInfoDataList, List<int> searchConditionEquipmentIDList)
        {
            // Builds the recording-history table the same way as CreateHDDSmartInfoResultList: a
            // title row per recorder, then its records newest first, with repeated times left
            // blank. No display filter applies, so every record becomes a row.
            int recorderNameRowCount = 0;
            DataTable resultDataTable = CreateDataTable(this.Dispatcher.Invoke<int>(() =>
            {
                return cmbHDDInfoType.SelectedIndex;
            }));

            if (hddRecordingInfoDataList != null && hddRecordingInfoDataList.Count > 0)
            {
                // Recorders appear in the order of the search list, which follows the combo items
                // when all recorders are searched.
                foreach (var id in searchConditionEquipmentIDList)
                {
                    DataRow rowNew = resultDataTable.NewRow();

                    ObservableCollection<EquipmentModel> itemSorce = this.Dispatcher.Invoke<ObservableCollection<EquipmentModel>>(() =>
                    {
                        return cmbRecorderSelect.ItemsSource as ObservableCollection<EquipmentModel>;
                    });

                    if (itemSorce != null)
                    {
                        // 録画名もしくは記録内容の日時
                        rowNew[RECORDE_NAME_OR_DATETIME_COLUMN_KEY] = itemSorce.FirstOrDefault(x => x.EquipmentId == id).EquipmentName;
                    }

                    // HDD名称
                    rowNew[DISK_NAME_COLUMN_KEY] = string.Empty;

                    // サイズ
                    rowNew[SIZE_COLUMN_KEY] = string.Empty;

                    // 残容量
                    rowNew[REMAINING_CAPACITY_COLUMN_KEY] = string.Empty;

                    // 録画開始日時
                    rowNew[START_DATE_TIME] = string.Empty;

                    // 録画終了日時
                    rowNew[END_DATE_TIME] = string.Empty;

                    // 実記録開始時刻
                    rowNew[ACTUAL_START_DATE_TIME] = string.Empty;

                    // 実記録終了時刻
                    rowNew[ACTUAL_END_DATE_TIME] = string.Empty;

                    // エラーコード
                    rowNew[ERROR_CODE_COLUMN_KEY] = string.Empty;
                    // Every other cell of the title row is an empty string, so only the name
                    // column shows text.
                    resultDataTable.Rows.Add(rowNew);
                    recorderNameRowCount++;

                    // 装置別データのリストを降順に並び替える
                    var searchSortOrderData = (from hddRecord in hddRecordingInfoDataList
                                               where hddRecord.EquipmentID == id
                                               orderby hddRecord.GetInfoTime descending
                                               select hddRecord).ToList<HDDRecordingInfoDataModel>();

                    // 日付、時刻フォーマットを決定する
                    AsDateFormatter formatter = this.GetAsDateFormatter();

                    // 最初は名称を表示しておく
                    string dateTime = string.Empty;

                    // 装置別データ数をとる
                    int preRowCount = resultDataTable.Rows.Count;

                    // 検索日時シーケンス番号、開始時刻
                    foreach (HDDRecordingInfoDataModel hddRecordingData in searchSortOrderData)
                    {
                        // データ取得結果により、表示データを変更 正常：０、異常：１
                        DataRow rowNewData = resultDataTable.NewRow();

                        // 日時等
                        AsDateTime dt = new AsDateTime(hddRecordingData.GetInfoTime, 0, false);

                        // 初回と日付違いのときのみセットする
                        if (dateTime != formatter.FormatDateTime(dt))
                        {
                            // Same time-cell rule as the SMART list: a blank first cell means the
                            // row has the same formatted time as the row above.
                            dateTime = formatter.FormatDateTime(dt);
                            rowNewData[RECORDE_NAME_OR_DATETIME_COLUMN_KEY] = dateTime;
                        }

                        // スロット名
                        rowNewData[DISK_NAME_COLUMN_KEY] = hddRecordingData.HDDSlotName;

                        // 取得結果が正常の場合
                        if (hddRecordingData.GetInfoResult == 0)
                        {
                            // Sizes are shown here with a GB suffix, but
                            // CreateHDDRecorderInfoCSVData writes them as bare numbers.
                            rowNewData[SIZE_COLUMN_KEY] = hddRecordingData.DiskSize + "GB";
                            rowNewData[REMAINING_CAPACITY_COLUMN_KEY] = hddRecordingData.HDDRemainingCapacity + "GB";
                            // dt is reused for each of the four recording times, and all are
                            // formatted with the same formatter as the read time.
                            dt = new AsDateTime(hddRecordingData.RecordingStartTime, 0, false);
                            rowNewData[START_DATE_TIME] = formatter.FormatDateTime(dt);
                            dt = new AsDateTime(hddRecordingData.RecordingEndTime, 0, false);
                            rowNewData[END_DATE_TIME] = formatter.FormatDateTime(dt);
                            dt = new AsDateTime(hddRecordingData.ActualRecordingStartTime, 0, false);
                            rowNewData[ACTUAL_START_DATE_TIME] = formatter.FormatDateTime(dt);
                            dt = new AsDateTime(hddRecordingData.ActualRecordingEndTime, 0, false);
                            rowNewData[ACTUAL_END_DATE_TIME] = formatter.FormatDateTime(dt);
                            rowNewData[ERROR_CODE_COLUMN_KEY] = string.Empty;
                        }
                        else
                        {
                            rowNewData[SIZE_COLUMN_KEY] = string.Empty;
                            rowNewData[REMAINING_CAPACITY_COLUMN_KEY] = string.Empty;
                            rowNewData[START_DATE_TIME] = string.Empty;
                            rowNewData[END_DATE_TIME] = string.Empty;
                            rowNewData[ACTUAL_START_DATE_TIME] = string.Empty;
                            rowNewData[ACTUAL_END_DATE_TIME] = string.Empty;
                            // GetInfoResult is stored as a number in a string column, and the
                            // DataTable converts it when the value is set.
                            rowNewData[ERROR_CODE_COLUMN_KEY] = hddRecordingData.GetInfoResult;
                        }

                        resultDataTable.Rows.Add(rowNewData);
                    }

                    // 1行も表示するものがなければ、行を消す
                    if (preRowCount == resultDataTable.Rows.Count)
                    {
                        // Every record adds a row, so only a recorder with no records at all loses
                        // its title row here.
                        resultDataTable.Rows.Remove(rowNew);
                        recorderNameRowCount--;
                    }
                }
            }

            this.Dispatcher.Invoke(() =>
            {
                this.ResultListDataGrid.DataContext = resultDataTable;
            });

            Action action = () =>
            {
                resultDataTable.AcceptChanges();
            };

            ResultListDataGrid.Dispatcher.Invoke(action);

            this.Dispatcher.Invoke(() =>
            {
                // List saving is enabled as soon as one record row exists.
                if (ResultListDataGrid.Items.Count - recorderNameRowCount > 0)
                {
                    btnSaveList.IsEnabled = true;
                }
                else
                {
                    btnSaveList.IsEnabled = false;
                }
            });
        }

        /// <summary>
        /// 表示結果一覧のコラム項目を決定する
        /// </summary>
        /// <param name="selectHDDInfoType">コンボボックスで選択されているHDD情報種別</param>
        private void SetResultListColumn(int selectHDDInfoType)
        {
            // Rebuilds the grid columns on the UI thread. The bindings use the same keys, in the
            // same order, as CreateDataTable, and CreateCSVDataForDataGrid relies on that order
            // when it pairs grid headers with row values.
            this.Dispatcher.Invoke(() =>
            {
                // 項目の削除
                ResultListDataGrid.Columns.Clear();

                // An info type other than the two known ones leaves the grid with no columns.
                switch (selectHDDInfoType)
                {
                    case (int)HDDInfoType.HDD_SMART_INFO:
                        // 録画名もしくは記録内容の日時
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = string.Empty, Binding = new Binding(RECORDE_NAME_OR_DATETIME_COLUMN_KEY), IsReadOnly = true });

                        // 名称
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0010, Binding = new Binding(DISK_NAME_COLUMN_KEY), IsReadOnly = true });

                        // フィルタリング設定で選択されているもののみ表示
                        foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
                        {
                            // Each checked filter item gets a column headed by its ItemName, in
                            // collection order, between the name and error-code columns, as in
                            // CreateDataTable.
                            if (item.DispCheckStatus)
                            {
                                ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = item.ItemName, Binding = new Binding(ID_COLUMN_KEY + item.ID.ToString()), IsReadOnly = true });
                            }
                        }

                        // ErrorCode
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0011, Binding = new Binding(ERROR_CODE_COLUMN_KEY), IsReadOnly = true });
                        break;
                    case (int)HDDInfoType.HDD_RECORDING_INFO:
                        // 録画名もしくは記録内容の日時
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = string.Empty, Binding = new Binding(RECORDE_NAME_OR_DATETIME_COLUMN_KEY), IsReadOnly = true });

                        // HDD名称
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0019, Binding = new Binding(DISK_NAME_COLUMN_KEY), IsReadOnly = true });

                        // サイズ
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0012, Binding = new Binding(SIZE_COLUMN_KEY), IsReadOnly = true });

                        // 残容量
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0013, Binding = new Binding(REMAINING_CAPACITY_COLUMN_KEY), IsReadOnly = true });

                        // 録画開始日時
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0014, Binding = new Binding(START_DATE_TIME), IsReadOnly = true });

                        // 録画終了日時
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0015, Binding = new Binding(END_DATE_TIME), IsReadOnly = true });

                        // 実記録開始時刻
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0016, Binding = new Binding(ACTUAL_START_DATE_TIME), IsReadOnly = true });

                        // 実記録終了時刻
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0017, Binding = new Binding(ACTUAL_END_DATE_TIME), IsReadOnly = true });

                        // ErrorCode
                        ResultListDataGrid.Columns.Add(new DataGridTextColumn() { Header = SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0018, Binding = new Binding(ERROR_CODE_COLUMN_KEY), IsReadOnly = true });
                        break;
                }
            });
        }

        /// <summary>
        /// HDD情報取得結果情報表示の表示用データテーブルを作成する
        /// </summary>
        /// <param name="selectHDDInfoType">コンボボックスで選択されているHDD情報種別</param>
        /// <returns>結果表示用のデータテーブル</returns>
        private DataTable CreateDataTable(int selectHDDInfoType)
        {
            // Every column holds strings. Any info type other than the SMART one gets the
            // recording layout.
            DataTable resultDataTable = new DataTable("resultDataTable");

            if (selectHDDInfoType == (int)HDDInfoType.HDD_SMART_INFO)
            {
                resultDataTable.Columns.Add(new DataColumn(RECORDE_NAME_OR_DATETIME_COLUMN_KEY, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(DISK_NAME_COLUMN_KEY, typeof(string)));

                // フィルタリング設定で選択されているもののみ表示
                foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
                {
                    if (item.DispCheckStatus)
                    {
                        resultDataTable.Columns.Add(new DataColumn(ID_COLUMN_KEY + item.ID.ToString(), typeof(string)));
                    }
                }

                resultDataTable.Columns.Add(new DataColumn(ERROR_CODE_COLUMN_KEY, typeof(string)));
            }
            else
            {
                resultDataTable.Columns.Add(new DataColumn(RECORDE_NAME_OR_DATETIME_COLUMN_KEY, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(DISK_NAME_COLUMN_KEY, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(SIZE_COLUMN_KEY, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(REMAINING_CAPACITY_COLUMN_KEY, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(START_DATE_TIME, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(END_DATE_TIME, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(ACTUAL_START_DATE_TIME, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(ACTUAL_END_DATE_TIME, typeof(string)));
                resultDataTable.Columns.Add(new DataColumn(ERROR_CODE_COLUMN_KEY, typeof(string)));
            }

            return resultDataTable;
        }
        #endregion

        #region CSVファイル出力
        /// <summary>
        /// 保存ダイアログを初期化する
        /// </summary>
        private void InitializeSaveFileDialog()
        {
            // ファイル名
            // 初期ファイル名は規定のファイル名でしかないためここでは初期化しない。ボタンを押した段階での初期化とする
            _saveDialog.FileName = string.Empty;

            // 初期ディレクトリ
            // 共用既定のログの保存先をいれておく
            _saveDialog.InitialDirectory = _logSaveDialogDirectory;

            // フィルター
            _saveDialog.Filter = DIALOG_FILTER_STRING;

            // 拡張子
            _saveDialog.DefaultExt = "csv";
        }

        /// <summary>
        /// 規定の保存ファイル名を取得する
        /// </summary>
        /// <param name="selectHDDInfoType">コンボボックスで選択されているHDD情報種別</param>
        /// <returns>規定の保存ファイル名</returns>
        private string GetSaveFileName(int selectHDDInfoType)
        {
            // The name is a prefix plus the current local time as a 14-digit yyyyMMddHHmmss stamp,
            // and the dialog's DefaultExt supplies .csv. An unknown info type yields an empty
            // name.
            string filename = string.Empty;
            switch (selectHDDInfoType)
            {
                case (int)HDDInfoType.HDD_SMART_INFO:
                    // HDD状態履歴_日時.csv
                    filename = "HDDSMARTInfo_" + DateTime.Now.ToString("yyyyMMddHHmmss", null);
                    break;
                case (int)HDDInfoType.HDD_RECORDING_INFO:
                    // HDD録画情報_日時.csv
                    filename = "HDDRecordingInfo_" + DateTime.Now.ToString("yyyyMMddHHmmss", null);
                    break;
            }

            return filename;
        }

        /// <summary>
        /// CSVファイル作成のバックグラウンド処理
        /// </summary>
        /// <param name="sender">バックグラウンドワーカーオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CreateCSVFile_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Resetting here means only this run's errors reach wpd_RunWorkerCompleted. Write
                // errors set inside OutputCSVFile do not throw, so progress still reaches 100.
                _saveError = SaveResult.Ok;
                _bw.ReportProgress(0);

                // e.Argument is the CSVOutputType that the clicked button passed to
                // RunWorkerAsync.
                CSVOutputType csvOutputType = (CSVOutputType)e.Argument;

                // 装置ID検索条件を取得
                List<int> equipmentIDList = AcquisitionOfEquipmentIDSearchConditions();

                // Without recorder ids nothing is written, not even an empty file, and no error is
                // reported.
                if (equipmentIDList != null && equipmentIDList.Count > 0)
                {
                    if (this.Dispatcher.Invoke<bool>(() =>
                    {
                        return (cmbHDDInfoType.SelectedIndex == (int)HDDInfoType.HDD_SMART_INFO);
                    }))
                    {
                        List<HDDSmartInfoDataModel> hddSmartInfoDataList = null;
                        Collection<StringBuilder> csvData = new Collection<StringBuilder>();

                        // ＨＤＤ状態一覧のデータを取得する
                        switch (csvOutputType)
                        {
                            case CSVOutputType.ALL:
                                // Saving everything ignores both the period and the HDD filter: it
                                // passes TargetHDDType.ALL with null bounds.
                                ASDBRemoteObjectWrapper.GetHDDSmartInfoMatchesTheSearchConditions(equipmentIDList, (int)TargetHDDType.ALL, null, null, out hddSmartInfoDataList);
                                _bw.ReportProgress(25);

                                // ＨＤＤ状態一覧のデータ形式を作成する
                                csvData = CreateHDDSmartInfoCSVData(hddSmartInfoDataList, equipmentIDList);
                                break;
                            case CSVOutputType.PeriodSpecification:
                                // 検索日時を取得
                                DateTime? searchStartDate = null;
                                DateTime? searchEndDate = null;
                                // The period comes from the controls. If the period radio button
                                // is off, both bounds are null and the query equals the one for
                                // saving everything.
                                this.GetSearchDateTime(out searchStartDate, out searchEndDate);
                                ASDBRemoteObjectWrapper.GetHDDSmartInfoMatchesTheSearchConditions(equipmentIDList, (int)TargetHDDType.ALL, searchStartDate, searchEndDate, out hddSmartInfoDataList);
                                _bw.ReportProgress(25);

                                // ＨＤＤ状態一覧のデータ形式を作成する
                                csvData = CreateHDDSmartInfoCSVData(hddSmartInfoDataList, equipmentIDList);
                                break;
                            case CSVOutputType.List:
                                _bw.ReportProgress(25);
                                // List mode writes the grid as displayed, whatever the search
                                // controls now say. Only the grid object itself is fetched through
                                // the dispatcher.
                                csvData = CreateCSVDataForDataGrid(this.Dispatcher.Invoke<DataGrid>(() =>
                                {
                                    return ResultListDataGrid;
                                }));
                                break;
                        }

                        // The path comes from _saveDialog, which the UI thread filled before
                        // starting the worker. An empty csvData still creates or truncates the
                        // file.
                        _bw.ReportProgress(50);

                        // ＨＤＤ状態一覧データCSVファイル作成処理
                        OutputCSVFile(this._saveDialog.FileName, csvData);
                        _bw.ReportProgress(75);
                    }
                    else if (this.Dispatcher.Invoke<bool>(() =>
                    {
                        return cmbHDDInfoType.SelectedIndex == (int)HDDInfoType.HDD_RECORDING_INFO;
                    }))
                    {
                        // ＨＤＤ録画情報一覧のデータを取得する
                        List<HDDRecordingInfoDataModel> hddRecordingInfoDataList = null;
                        Collection<StringBuilder> csvData = new Collection<StringBuilder>();

                        // ＨＤＤ録画情報一覧のデータを取得する
                        switch (csvOutputType)
                        {
                            case CSVOutputType.ALL:
                                // The same ALL and period rules as in the SMART branch apply to
                                // recording history.
                                ASDBRemoteObjectWrapper.GetHDDRecordingInfoMatchesTheSearchConditions(equipmentIDList, (int)TargetHDDType.ALL, null, null, out hddRecordingInfoDataList);
                                _bw.ReportProgress(25);

                                // ＨＤＤ録画情報一覧のデータ形式を作成する
                                csvData = CreateHDDRecorderInfoCSVData(hddRecordingInfoDataList, equipmentIDList);
                                break;
                            case CSVOutputType.PeriodSpecification:
                                // 検索日時を取得
                                DateTime? searchStartDate = null;
                                DateTime? searchEndDate = null;
                                this.GetSearchDateTime(out searchStartDate, out searchEndDate);
                                ASDBRemoteObjectWrapper.GetHDDRecordingInfoMatchesTheSearchConditions(equipmentIDList, (int)TargetHDDType.ALL, searchStartDate, searchEndDate, out hddRecordingInfoDataList);
                                _bw.ReportProgress(25);

                                // ＨＤＤ録画情報一覧のデータ形式を作成する
                                csvData = CreateHDDRecorderInfoCSVData(hddRecordingInfoDataList, equipmentIDList);
                                break;
                            case CSVOutputType.List:
                                _bw.ReportProgress(25);
                                csvData = CreateCSVDataForDataGrid(this.Dispatcher.Invoke<DataGrid>(() =>
                                {
                                    return ResultListDataGrid;
                                }));
                                break;
                        }

                        _bw.ReportProgress(50);

                        // ＨＤＤ録画情報一覧データCSVファイル作成処理
                        OutputCSVFile(this._saveDialog.FileName, csvData);
                        _bw.ReportProgress(75);
                    }
                }

                _bw.ReportProgress(100);
            }
            catch (Exception dowork_ex)
            {
                // Exceptions that OutputCSVFile does not handle, such as a failed query or a
                // formatting error, become CSVFileCreateError.
                APLog.Print("MaintenanceInnerRecorderHDDInfo.CreateCSVFile_DoWork()", APLog.LogLevel.Error, dowork_ex.Message);
                _saveError = SaveResult.CSVFileCreateError;
            }
        }

        /// <summary>
        /// CSVファイルの出力
        /// </summary>
        /// <param name="path">出力パス</param>
        /// <param name="csvData">出力データ</param>
        private void OutputCSVFile(string path, Collection<StringBuilder> csvData)
        {
            try
            {
                // The existing file is truncated and rewritten, in the runtime's Encoding.Default.
                using (StreamWriter sw = new(path, false, Encoding.Default))
                {
                    // データを書き込み
                    foreach (StringBuilder data in csvData)
                    {
                        try
                        {
                            // Each line is flushed as soon as it is written, so a write failure
                            // leaves every earlier line in the file. The loop then stops and the
                            // IOError result is kept.
                            sw.WriteLine(data.ToString());
                            sw.Flush();
                        }
                        catch (IOException io_ex)
                        {
                            APLog.Print("MaintenanceInnerRecorderHDDInfo.OutputCSVFile()", APLog.LogLevel.Error, io_ex.Message);
                            _saveError = SaveResult.IOError;
                            break;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException ua_ex)
            {
                APLog.Print("MaintenanceInnerRecorderHDDInfo.OutputCSVFile()", APLog.LogLevel.Error, ua_ex.Message);
                _saveError = SaveResult.AccessError;
            }
            catch (PathTooLongException pt_ex)
            {
                // PathTooLongException derives from IOException, so it must be caught before the
                // IOException clause to be reported as PathError.
                APLog.Print("MaintenanceInnerRecorderHDDInfo.OutputCSVFile()", APLog.LogLevel.Error, pt_ex.Message);
                _saveError = SaveResult.PathError;
            }
            catch (IOException io_ex)
            {
                // Other open failures, such as a missing directory or a file in use, arrive here
                // as IOError. Exceptions of other types propagate to CreateCSVFile_DoWork.
                APLog.Print("MaintenanceInnerRecorderHDDInfo.OutputCSVFile()", APLog.LogLevel.Error, io_ex.Message);
                _saveError = SaveResult.IOError;
            }
        }

        /// <summary>
        /// ＨＤＤ状態一覧のCSV出力データ作成
        /// </summary>
        /// <param name="hddSmartInfoDataList">ＨＤＤ状態一覧</param>
        /// <param name="searchConditionEquipmentIDList">装置IDの一覧</param>
        /// <returns>ＨＤＤ状態一覧のCSV出力データ</returns>
        private Collection<StringBuilder> CreateHDDSmartInfoCSVData(List<HDDSmartInfoDataModel> hddSmartInfoDataList, List<int> searchConditionEquipmentIDList)
        {
            // The output has, per recorder and per slot, one header line followed by that slot's
            // records oldest first, unlike the grid's newest-first order. Null or empty input
            // gives an empty collection.
            Collection<StringBuilder> csvDataList = new Collection<StringBuilder>();

            if (hddSmartInfoDataList != null && hddSmartInfoDataList.Count > 0)
            {
                // 日付、時刻フォーマットを決定する
                AsDateFormatter formatter = this.GetAsDateFormatter();

                // 装置ID分ループ
                foreach (var id in searchConditionEquipmentIDList)
                {
                    // HDDスロットごとにグループ化
                    var groupHDDSlickName = hddSmartInfoDataList.Where(x => x.EquipmentID == id).GroupBy(x => x.ItemName);

                    // 装置ごとのデータを名称の固定順列に従って並び替える
                    var searchSortOrderData = this.GetSpecifiedSortOrderDataDic<HDDSmartInfoDataModel>(this.HDD_SMART_SLOT_ORDER, groupHDDSlickName);

                    // Slots arrive in HDD_SMART_SLOT_ORDER, with unlisted names after them. Names
                    // are matched case-sensitively, so the "Main-" spelling there must match
                    // ItemName.
                    foreach (var searchData in searchSortOrderData)
                    {
                        // フォーマット作成(ヘッダー)
                        StringBuilder formatData;

                        // 日時、HDD名称の項目名表示
                        formatData = new StringBuilder();
                        formatData.Append(',');
                        formatData.Append(',');
                        // Three leading empty fields sit over the name, slot and time columns.
                        // Every filter item's name follows, checked or not, so the CSV columns do
                        // not depend on the display filter.
                        formatData.Append(',');

                        // フィルタリング設定で選択されているもののみ表示
                        foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
                        {
                            formatData.Append(item.ItemName);
                            formatData.Append(',');
                        }

                        // 最後の「,」削除
                        formatData.Remove(formatData.Length - 1, 1);

                        // The trailing separator is trimmed before the line is added. With filter
                        // items A and B the header is ",,,A,B": five fields, matching the five in
                        // each data line.
                        csvDataList.Add(formatData);

                        // firstLine restarts for every slot, so the recorder name and slot name
                        // appear on each slot's first record line, and later lines start with two
                        // empty fields.
                        var firstLine = true;

                        // スロット名ごとに取得日時順に並び替える
                        var sortGetDateTime = searchData.Value.OrderBy(x => x.GetInfoTime);
                        foreach (var searchResultData in sortGetDateTime)
                        {
                            // フォーマット作成(内容)
                            formatData = new StringBuilder();

                            if (firstLine)
                            {
                                // The name lookup goes through the dispatcher because this runs on
                                // the worker thread. The ids come from the same items, so a match
                                // is found.
                                ObservableCollection<EquipmentModel> itemSorce = this.Dispatcher.Invoke<ObservableCollection<EquipmentModel>>(() =>
                                {
                                    return cmbRecorderSelect.ItemsSource as ObservableCollection<EquipmentModel>;
                                });

                                if (itemSorce != null)
                                {
                                    formatData.Append(itemSorce.FirstOrDefault(x => x.EquipmentId == id).EquipmentName);
                                }

                                formatData.Append(',');
                                formatData.Append(searchResultData.ItemName);
                                formatData.Append(',');

                                firstLine = false;
                            }
                            else
                            {
                                formatData.Append(',');
                                formatData.Append(',');
                            }

                            // 日時等
                            AsDateTime dt = new AsDateTime(searchResultData.GetInfoTime, 0, false);

                            formatData.Append(formatter.FormatDateTime(dt));
                            formatData.Append(',');

                            // フィルタリング設定の項目を出力
                            foreach (var item in HDDFilterringSettingViewModel.Instance.HDDFilterIDItemDataCollection)
                            {
                                // Every filter item gets a value field, left empty for a failed
                                // read. A successful record with ID values 3 and 0 ends in ",3,0"
                                // and a failed one in ",,". Unlike the grid, the CSV has no error
                                // code column.
                                formatData.Append(searchResultData.GetInfoResult == 0 ? this.GetIDValueOfSpecifiedHDDSmartInfo(searchResultData, item.ID).ToString() : string.Empty);
                                formatData.Append(',');
                            }

                            // 最後の「,」削除
                            formatData.Remove(formatData.Length - 1, 1);

                            // データセット
                            csvDataList.Add(formatData);
                        }
                    }
                }
            }

            return csvDataList;
        }

        /// <summary>
        /// ＨＤＤ録画情報一覧のCSV出力データ作成
        /// </summary>
        /// <param name="hddRecordingInfoDataList">ＨＤＤ録画情報一覧</param>
        /// <param name="searchConditionEquipmentIDList">装置IDの一覧</param>
        /// <returns>ＨＤＤ録画情報一覧のCSV出力データ</returns>
        private Collection<StringBuilder> CreateHDDRecorderInfoCSVData(List<HDDRecordingInfoDataModel> hddRecordingInfoDataList, List<int> searchConditionEquipmentIDList)
        {
            // Uses the same per-recorder, per-slot layout as the SMART export, keyed by
            // HDDSlotName and ordered by HDD_RECORDER_SLOT_ORDER with its "MAIN-" spelling.
            Collection<StringBuilder> csvDataList = new Collection<StringBuilder>();

            if (hddRecordingInfoDataList != null && hddRecordingInfoDataList.Count > 0)
            {
                // 日付、時刻フォーマットを決定する
                AsDateFormatter formatter = this.GetAsDateFormatter();

                // 装置ID分ループ
                foreach (var id in searchConditionEquipmentIDList)
                {
                    // HDDスロットごとにグループ化
                    var groupHDDSlickName = hddRecordingInfoDataList.Where(x => x.EquipmentID == id).GroupBy(x => x.HDDSlotName);

                    // 装置ごとのデータを名称の固定順列に従って並び替える
                    var searchSortOrderData = this.GetSpecifiedSortOrderDataDic<HDDRecordingInfoDataModel>(this.HDD_RECORDER_SLOT_ORDER, groupHDDSlickName);

                    foreach (var searchData in searchSortOrderData)
                    {
                        // フォーマット作成(ヘッダー)
                        StringBuilder formatData;

                        // 日時、HDD名称、サイズ、残容量、録画開始日時、録画終了日時、実記録開始日時、実記録終了日時項目名
                        formatData = new StringBuilder();
                        formatData.Append(',');
                        formatData.Append(',');
                        formatData.Append(',');
                        // The header has three empty fields and then six titles, nine fields in
                        // all, the same count as each data line. There is no error code column.
                        formatData.Append(SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0012);
                        formatData.Append(',');
                        formatData.Append(SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0013);
                        formatData.Append(',');
                        formatData.Append(SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0014);
                        formatData.Append(',');
                        formatData.Append(SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0015);
                        formatData.Append(',');
                        formatData.Append(SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0016);
                        formatData.Append(',');
                        formatData.Append(SettingResource.MAINTENANCE_INNER_RECORDER_HDD_INFO_0017);
                        csvDataList.Add(formatData);

                        var firstLine = true;

                        // スロット名ごとに取得日時順に並び替える
                        var sortGetDateTime = searchData.Value.OrderBy(x => x.GetInfoTime);
                        foreach (var searchResultData in sortGetDateTime)
                        {
                            // フォーマット作成(内容)
                            formatData = new StringBuilder();

                            if (firstLine)
                            {
                                ObservableCollection<EquipmentModel> itemSorce = this.Dispatcher.Invoke<ObservableCollection<EquipmentModel>>(() =>
                                {
                                    return cmbRecorderSelect.ItemsSource as ObservableCollection<EquipmentModel>;
                                });

                                if (itemSorce != null)
                                {
                                    formatData.Append(itemSorce.FirstOrDefault(x => x.EquipmentId == id).EquipmentName);
                                }

                                formatData.Append(',');
                                formatData.Append(searchResultData.HDDSlotName);
                                formatData.Append(',');

                                firstLine = false;
                            }
                            else
                            {
                                formatData.Append(',');
                                formatData.Append(',');
                            }

                            // 日時等
                            AsDateTime dt = new AsDateTime(searchResultData.GetInfoTime, 0, false);

                            formatData.Append(formatter.FormatDateTime(dt));
                            formatData.Append(',');

                            // データ取得結果により、表示データを変更 正常：０、異常：１
                            if (searchResultData.GetInfoResult == 0)
                            {
                                // Sizes are written as bare numbers, without the GB suffix shown
                                // in the grid.
                                formatData.Append(searchResultData.DiskSize);
                                formatData.Append(',');
                                formatData.Append(searchResultData.HDDRemainingCapacity);
                                formatData.Append(',');
                                dt = new AsDateTime(searchResultData.RecordingStartTime, 0, false);
                                formatData.Append(formatter.FormatDateTime(dt));
                                formatData.Append(',');
                                dt = new AsDateTime(searchResultData.RecordingEndTime, 0, false);
                                formatData.Append(formatter.FormatDateTime(dt));
                                formatData.Append(',');
                                dt = new AsDateTime(searchResultData.ActualRecordingStartTime, 0, false);
                                formatData.Append(formatter.FormatDateTime(dt));
                                formatData.Append(',');
                                dt = new AsDateTime(searchResultData.ActualRecordingEndTime, 0, false);
                                formatData.Append(formatter.FormatDateTime(dt));
                            }
                            else
                            {
                                // A failed read adds five separators after the one following the
                                // time, giving six empty fields, so the line still has nine.
                                formatData.Append(',');
                                formatData.Append(',');
                                formatData.Append(',');
                                formatData.Append(',');
                                formatData.Append(',');
                            }

                            // データセット
                            csvDataList.Add(formatData);
                        }
                    }
                }
            }

            return csvDataList;
        }

        /// <summary>
        /// ＤａｔａＧｒｉｄからCSVデータの作成
        /// </summary>
        /// <param name="data">リスト一覧</param>
        /// <returns>リスト表示のCSVデータ</returns>
        private Collection<StringBuilder> CreateCSVDataForDataGrid(DataGrid data)
        {
            // Writes the grid as displayed: one header line from the column headers, then one line
            // per row, recorder title rows included, built from each row's ItemArray in table
            // column order.
            Collection<StringBuilder> csvDataList = new Collection<StringBuilder>();

            // フォーマット作成(ヘッダー)
            StringBuilder formatData = new StringBuilder();
            foreach (var columnInfo in data.Columns.ToList())
            {
                // 列見出しが見つからないとき、HeaderにCellの型が返ると思っていたがnullになる場合がるので、nullの時は空文字列にしておく
                formatData.Append(this.Dispatcher.Invoke<object>(() =>
                {
                    // A null header appends nothing and leaves an empty field, the same as the
                    // first column, whose header is string.Empty.
                    return columnInfo.Header;
                }));
                formatData.Append(',');
            }

            // 最後の「,」削除
            formatData.Remove(formatData.Length - 1, 1);

            // ヘッダーの追加
            csvDataList.Add(formatData);

            // ＤａｔａＧｒｉｄの情報を取得
            foreach (DataRowView rowData in data.Items)
            {
                formatData = new StringBuilder();

                // Values come from the DataTable, not from the grid cells, so they line up with
                // the headers only because SetResultListColumn and CreateDataTable use the same
                // column order. DBNull values, such as unset cells, append as empty text.
                foreach (var item in rowData.Row.ItemArray)
                {
                    formatData.Append(item);
                    formatData.Append(',');
                }

                // 最後の「,」削除
                formatData.Remove(formatData.Length - 1, 1);

                // データセット
                csvDataList.Add(formatData);
            }

            return csvDataList;
        }
        #endregion

        #region その他の処理
        /// <summary>
        /// プログレスの表示変更
        /// </summary>
        /// <param name="sender">バックグラウンドワーカーオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void wpd_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports that arrive before _progress is assigned, or after the completion handler
            // has cleared it, are dropped.
            if (this._progress != null)
            {
                this._progress.ProgressChange(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// 日時フォーマットを設定する
        /// </summary>
        /// <returns>日時フォーマット</returns>
        private AsDateFormatter GetAsDateFormatter()
        {
            // 日付フォーマットの取得
            AsDateFormat dateFormat = (AsDateFormat)RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DateFormatSetting");

            // 時刻フォーマットの取得
            int timeFormat = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "TimeFormatSetting");

            // 12時制, 24時制の時刻フォーマット
            if (timeFormat != 0)
            {
                // Both settings are read from the registry on every call, so a changed format
                // applies from the next search or save. Any nonzero TimeFormatSetting selects the
                // true variant.
                return new AsDateFormatter(dateFormat, true);
            }

            return new AsDateFormatter(dateFormat, false);
        }

        /// <summary>
        ///  特定のソート順にデータを並び替える
        /// </summary>
        /// <typeparam name="T">データ型</typeparam>
        /// <param name="orderList">データの並び順リスト</param>
        /// <param name="targetData">並び替え対象の一覧</param>
        /// <returns>キーはデータ種別、値は各々のデータ</returns>
        private Dictionary<string, List<T>> GetSpecifiedSortOrderDataDic<T>(List<string> orderList, IEnumerable<IGrouping<string, T>> targetData)
        {
            // Builds the result by insertion order: first every group whose key appears in
            // orderList, in that order, then the remaining groups in their own order. With the
            // SMART order, groups EXT1-2, Main-1 and XYZ come out as Main-1, EXT1-2, XYZ, and the
            // callers enumerate the dictionary expecting that order.
            Dictionary<string, List<T>> reSortData = new();

            // 並び順リストに合致したスロットを新しい並びでセットする
            foreach (var order in orderList)
            {
                foreach (var data in targetData)
                {
                    // 含まれているかどうか
                    bool isExist = false;
                    // Keys are compared with ==, which is ordinal and case-sensitive, so "MAIN-1"
                    // does not match "Main-1". The string.Empty entry places a group with an empty
                    // name after every numbered slot.
                    if (order == data.Key)
                    {
                        isExist = true;
                    }

                    if (isExist)
                    {
                        // 含まれている場合
                        // 辞書追加
                        if (!reSortData.ContainsKey(data.Key))
                        {
                            reSortData.Add(data.Key, new List<T>());
                        }

                        // スロット内の履歴を辞書に追加
                        foreach (var datainside in data)
                        {
                            reSortData[data.Key].Add(datainside);
                        }

                        // スロットの取得は一回だけなのでループを抜ける
                        break;
                    }
                }
            }

            // 出力順で並び替えたが、そのほかに検索にHITしている場合はそのデータも生成する
            foreach (var data in targetData)
            {
                // Groups not named in orderList are appended once each. Keys already added in the
                // first pass are skipped, so no record is copied twice.
                if (!reSortData.ContainsKey(data.Key))
                {
                    reSortData.Add(data.Key, new List<T>());
                    foreach (var datainside in data)
                    {
                        reSortData[data.Key].Add(datainside);
                    }
                }
            }

            return reSortData;
        }
        #endregion
    }
}
