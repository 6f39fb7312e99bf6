/*
 * Lets the user view, number, validate and store the external sequence numbers of operation
 * sequences, either by writing them to the database or by exporting them to a CSV file. The
 * constructor loads the sequences through ASDBRemoteObjectWrapper into _sequenceList, and the
 * DataGrid shows that list through its default collection view. SetErrorColor checks each cell
 * edit and marks bad or duplicate rows through IsNotEdit, and ErrorCheck checks every row again
 * before a save or a database write. Saving builds the CSV rows on the UI thread, then a
 * BackgroundWorker writes them, reports progress to a ProgressSetting bar and records the outcome
 * in _saveError for the completion handler. ExternalSequenceNumNaturalComparer gives the number
 * column its own sort, in which numbered, blank and flagged rows form separate groups.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ExternalConnectionInnerSequenceNumberSetting.xaml 
    /// </summary>
    public partial class ExternalConnectionInnerSequenceNumberSetting : UserControl
    {
        /// <summary>
        /// Outcome of the background CSV write, set by _wpd_DoWork and read by
        /// _wpd_RunWorkerCompleted, which shows a message for every value except Ok.
        /// </summary>
        private enum SaveResult
        {
            Ok = 0, //正常終了
            IoError, //I/Oエラー
            AccessError, //Accesss不可
            PathError // パスが存在しない
        }

        //Userオペレーションシーケンスリスト
        private Collection<ExternalSequenceNumberSettingModel> _colExternalOperationSequenceList = new Collection<ExternalSequenceNumberSettingModel>();
        private Collection<ExternalSequenceNumberSettingModel> _csvExternalOperationSequenceData = new Collection<ExternalSequenceNumberSettingModel>();

        // ReSharper disable once InconsistentNaming
        private Collection<ExternalSequenceListViewModel> _sequenceList;

        /// <summary>
        /// Row count of the current export, set by CreateCsvCollection before the worker starts and
        /// used by _wpd_DoWork as the denominator of the progress percentage.
        /// </summary>
        private int _csvSequenceCount;
        /// <summary>
        /// CSV rows built from the grid on the UI thread before RunWorkerAsync, so the worker
        /// thread reads only this collection and never the DataGrid items.
        /// </summary>
        private Collection<StringBuilder> _csvData;
        /// <summary>
        /// One dialog instance is kept for the life of the control: InitializesSveSequenceDialog
        /// sets its filter and overwrite behaviour once, and each save resets its file name and
        /// starting folder.
        /// </summary>
        private SaveFileDialog _saveSequenceDialog = new SaveFileDialog();
        private string _saveFileName;
        /// <summary>
        /// Written on the worker thread and read in the completion handler, which BackgroundWorker
        /// raises only after DoWork has returned.
        /// </summary>
        private ExternalConnectionInnerSequenceNumberSetting.SaveResult _saveError;

        //ExternalOperationSequence名保存ダイアログのデフォルトファイル名
        private string _defaultSaveFileName;
        //External操作設定のオペレーションシーケンス設定保存ダイアログの初期値
        private string _externalSequenceNumberSaveDialogDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Progress bar created anew for each save and closed by _wpd_RunWorkerCompleted;
        /// _wpd_ProgressChanged checks it for null before use.
        /// </summary>
        private ProgressSetting _progress;
        /// <summary>
        /// Worker of the current save; _wpd_DoWork reaches it through this field to report progress
        /// and to poll for cancellation.
        /// </summary>
        private BackgroundWorker _bw;

        // ダイアログフィルタ
        private const string DIALOG_FILTER_STRING = "csv files (*.csv)|*.csv";

        //入力可能なシーケンス番号の最小値 = 1
        private const int MINI_NUMBER = 1;
        //入力可能なオペレーションシーケンス番号の最大値  99999
        private const int MAX_NUMBER = 99999;

        //入力可能なシーケンス番号の最大桁数 = 5桁
        private const int MAX_LENGTH = 5;
        private const int MINI_LENGTH = 1;


        public ExternalConnectionInnerSequenceNumberSetting()
        {
            // InitializeComponent has to run first, because InitializeSetting uses
            // SequenceNumDataGrid and EditBtnStackPanel, which the XAML creates.
            InitializeComponent();
            InitializeSetting();

            UserDataModel userdata = null;
            // Looks up the logged-on user by UserSeq; an AdminFlag of 0 disables the database
            // write button, and the click handler checks the flag again.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userdata);
            if (userdata.AdminFlag == 0)
            {
                btnSetSequenceNumber.IsEnabled = false;
            }
        }
        #region Eventハンドラ

        /// <summary>
        /// シーケンス番号セルの編集終了時のイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SequenceNumDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Handles the end of a cell edit, assuming the editing element is a TextBox. When the
            // text is empty, nothing below runs, so SequenceNum and the row's error flag keep
            // their earlier values.
            TextBox editBox = e.EditingElement as TextBox;
            if (!String.IsNullOrEmpty(editBox.Text))
            {
                string editSequeceNum = editBox.Text;
                // Strips leading zeros so that equal numbers compare as equal strings, for example
                // "007" becomes "7"; "000" becomes "", which SetErrorColor treats as a blank
                // entry.
                editSequeceNum = editSequeceNum.TrimStart('0');

                ExternalSequenceListViewModel editItem =
                    ((DataGridRow) e.Row).Item as ExternalSequenceListViewModel;
                // The trimmed text is stored before validation, so an invalid value stays visible
                // and the duplicate checks in SetErrorColor and ErrorCheck see the same string.
                editItem.DispSequenceNum = editSequeceNum;

                // ReSharper disable once InvertIf
                if (SetErrorColor(editSequeceNum, editItem) == false)
                {
                    // 数値が入力不正の場合メッセージダイアログ表示
                    MessageBox.Show(SettingMessageResource.CON_SEQ_MSG_NUMBER_ERROR, "", MessageBoxButton.OK,
                        MessageBoxImage.Warning, MessageBoxResult.OK);
                }
                else
                {
                    // Guards the all-zero case, where the trimmed text is empty; by now the
                    // validator has accepted any non-empty text, so the conversion gets digits
                    // only.
                    if (editSequeceNum.Length > 0)
                    {
                        editItem.SequenceNum = Convert.ToInt32(editSequeceNum, CultureInfo.CurrentCulture);
                    }
                }
            }
        }

        /// <summary>
        /// DataGridのソート時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SequenceNumDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Only the DispSequenceNum column gets the custom comparer; for any other column
            // CustomSort is cleared and the event is left unhandled, so the DataGrid sorts that
            // column itself.
            DataGridColumn sortingColumn = e.Column;

            // ReSharper disable once PossibleInvalidCastException
            var view = (ListCollectionView)CollectionViewSource.GetDefaultView(_sequenceList);
            if (sortingColumn.SortMemberPath == "DispSequenceNum")
            {
                // Marking the event handled stops the DataGrid's own sort on this column, so the
                // direction is tracked by hand on the column to keep the header arrow in step.
                e.Handled = true;
                ListSortDirection direction = ListSortDirection.Descending;

                if (sortingColumn.SortDirection != null)
                {
                    // Toggles the direction: an unsorted column starts Descending, then Ascending
                    // flips to Descending and Descending flips to Ascending.
                    direction = sortingColumn.SortDirection != ListSortDirection.Ascending
                        ? ListSortDirection.Ascending
                        : ListSortDirection.Descending;
                }
                sortingColumn.SortDirection = direction;

                // Setting CustomSort on a ListCollectionView replaces its SortDescriptions,
                // including the three added in InitializeSetting.
                view.CustomSort = new ExternalSequenceNumNaturalComparer(direction);
            }
            else
            {
                view.CustomSort = null;
            }
        }

        /// <summary>
        /// シーケンス番号の自動採番ボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoSequenceNumber_Click(object sender, RoutedEventArgs e)
        {
            // Renumbers every row only after the user confirms with OK; Cancel leaves the grid
            // unchanged.
            if (MessageBox.Show(SettingMessageResource.CON_SEQ_MSG_GIVING,
                                SettingMessageResource.CON_SEQ_MSG_GIVING_TITLE,
                                MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                int checkNum = 1;

                // Items follows the current sort of the view, so numbers go from top to bottom as
                // shown; three shown rows get 1, 2 and 3. Every error flag is cleared, because the
                // new numbers are distinct.
                foreach (ExternalSequenceListViewModel listItem in SequenceNumDataGrid.Items)
                {
                    //チェックボックスの結果にかかわらずすべて頭から採番
                    listItem.SequenceNum = checkNum;
                    // Format "d" gives plain decimal digits with no leading zeros, for example 12
                    // gives "12", which matches the trimmed form used by cell edits.
                    listItem.DispSequenceNum = checkNum.ToString("d");
                    listItem.IsNotEdit = false;
                    checkNum++;
                }
            }
        }

        /// <summary>
        /// シーケンス番号の全クリアボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllClearSequenceNumberList_Click(object sender, RoutedEventArgs e)
        {
            // A blank DispSequenceNum takes the row out of validation, out of the database write
            // and out of the numbered group in the custom sort; the CSV still lists it with an
            // empty number.
            foreach (ExternalSequenceListViewModel listItem in SequenceNumDataGrid.Items)
            {
                //チェックボックスの結果にかかわらず全部クリア
                listItem.SequenceNum = 0;
                listItem.DispSequenceNum = String.Empty;
                listItem.IsNotEdit = false;
            }
        }

        /// <summary>
        /// シーケンス番号一覧の保存ボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveSequenceNumberList_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ExternalInnerSequenceNumber.btnSaveSequenceNumberList_Click()");
            // Validates every row before the dialog opens, so a file is never started with invalid
            // or duplicate numbers.
            if (!ErrorCheck())
            {
                // 数値が入力不正の場合メッセージダイアログ表示
                MessageBox.Show(SettingMessageResource.CON_SEQ_MSG_NUMBER_ERROR, "", MessageBoxButton.OK,
                    MessageBoxImage.Warning, MessageBoxResult.OK);
                return;
            }

            if (_csvExternalOperationSequenceData != null)
            {
                _csvExternalOperationSequenceData.Clear();
            }

            _csvSequenceCount = 0;

            //デフォルトの保存先名設定
            _saveSequenceDialog.FileName = _defaultSaveFileName;
            //オペレーションシーケンス設定保存ダイアログの開始位置を前回選択したフォルダに設定
            _saveSequenceDialog.InitialDirectory = _externalSequenceNumberSaveDialogDirectory;
            _saveSequenceDialog.Title = SettingMessageResource.COM_MSG_CAPTION_SAVE;

            // ShowDialog returns a nullable bool; only an explicit true, the user choosing a file,
            // goes on to write.
            if (_saveSequenceDialog.ShowDialog() == true)
            {
                // Rows are built here on the UI thread in display order, before the worker starts.
                _csvData = CreateCsvCollection();

                _saveFileName = _saveSequenceDialog.FileName;

                using (var bw = _bw = new BackgroundWorker())
                {
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = true;
                    // All three handlers are attached before RunWorkerAsync; because the worker is
                    // started from the UI thread, BackgroundWorker raises ProgressChanged and
                    // RunWorkerCompleted on that thread.
                    _bw.RunWorkerCompleted += _wpd_RunWorkerCompleted;
                    _bw.ProgressChanged += _wpd_ProgressChanged;
                    _bw.DoWork += _wpd_DoWork;

                    _progress = new ProgressSetting();
                    // The progress bar is shown over the window that hosts this control and is
                    // opened before the worker starts, so the first progress report has a bar to
                    // update.
                    Window progressWindow = Window.GetWindow(this);

                    _progress.ShowProgressBar(progressWindow, SettingMessageResource.CON_SEQUENCE_PROGRESS_SAVING_DATA, null);

                    _bw.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// ExternalConnectionシーケンス番号設定ボタン押下時のイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private async void btnSetSequenceNumber_Click(object sender, RoutedEventArgs e)
        {
            // Waits on the shared semaphore so that this write never overlaps other database
            // access that uses it; the finally block releases it on every path, early returns
            // included.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Trace, "ExternalInnerSequenceNumber.btnSetSequenceNumber_Click()");
                UserDataModel userdata = null;
                // Checks the permission again at click time, so a non-admin user gets a message
                // and no write.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userdata);
                if (userdata.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK,
                            MessageBoxImage.Information, MessageBoxResult.OK);
                    return;
                }

                if (!ErrorCheck())
                {
                    // 数値が入力不正の場合メッセージダイアログ表示
                    MessageBox.Show(SettingMessageResource.CON_SEQ_MSG_NUMBER_ERROR, "", MessageBoxButton.OK,
                        MessageBoxImage.Warning, MessageBoxResult.OK);
                    return;
                }

                Collection<ExternalSequenceNumberSettingModel> setCollection = new Collection<ExternalSequenceNumberSettingModel>();
                // Only rows with a non-empty number are sent; each row's SequenceData takes its
                // ExternalSequenceId from the display text, which ErrorCheck has already accepted.
                foreach (ExternalSequenceListViewModel listItem in SequenceNumDataGrid.Items)
                {
                    ExternalSequenceNumberSettingModel setData = new ExternalSequenceNumberSettingModel();
                    setData = listItem.SequenceData;
                    if (listItem.DispSequenceNum.Length > 0)
                    {
                        setData.ExternalSequenceId = Convert.ToInt32(listItem.DispSequenceNum);
                        setCollection.Add(setData);
                    }
                }

                ASDBRemoteObjectWrapper.SetExternalSequence(setCollection);
                // Sets the shared MasterWindow flag once the write call has returned.
                MasterWindow._dbUnsyncFlg = true;
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }
        #endregion

        #region Mthod

        /// <summary>
        /// 画面内の項目を初期設定
        /// </summary>
        private void InitializeSetting()
        {
            // DataGridのコレクションソースをDataGridの表示データに登録
            _sequenceList = new Collection<ExternalSequenceListViewModel>();
            // The DataGrid binds to the default view of _sequenceList, so edits and sorting act on
            // the same row objects that the handlers walk through Items.
            ICollectionView view = CollectionViewSource.GetDefaultView(_sequenceList);
            SequenceNumDataGrid.DataContext = view;

            //Userオペレーションシークエンスリスト情報取得
            GetSequenceNumberInfoList();

            //シーケンスIDでソート
            view.SortDescriptions.Add(new SortDescription("SequenceNum", ListSortDirection.Ascending));
            view.SortDescriptions.Add(new SortDescription("SequenceName", ListSortDirection.Ascending));
            view.SortDescriptions.Add(new SortDescription("SequenceID", ListSortDirection.Ascending));

            // With no rows the whole edit button panel is disabled.
            if (SequenceNumDataGrid.Items.Count == 0)
            {
                EditBtnStackPanel.IsEnabled = false;
            }

            //オペレーションシークエンス名保存ダイアログのデフォルトファイル名
            _defaultSaveFileName = ConstantManager.Instance.GetAsString("SaveSequenceNumberFileName");

            InitializesSveSequenceDialog();
        }

        //シーケンス番号情報取得メソッド
        private void GetSequenceNumberInfoList()
        {
            // Builds one view-model row per stored sequence; when GetExternalSequence returns
            // anything other than 0, the list is left as it was, which is empty at construction.
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ExternalInnerSequenceNumber.GetSequenceNumberInfoList()");
            if (ASDBRemoteObjectWrapper.GetExternalSequence(ref _colExternalOperationSequenceList) == 0)
            {
                _sequenceList.Clear();
                foreach (var seqItem in _colExternalOperationSequenceList)
                {
                    int dispSeqNum = seqItem.ExternalSequenceId;
                    string dispSqNum = String.Empty;
                    // An ExternalSequenceId of 0 means no number is assigned, so the cell shows
                    // blank instead of "0".
                    if (dispSeqNum != 0)
                    {
                        dispSqNum = seqItem.ExternalSequenceId.ToString("d");
                    }

                    ExternalSequenceListViewModel seqList = new ExternalSequenceListViewModel();
                    seqList.SequenceID = seqItem.SequenceSeq;
                    seqList.SequenceNum = dispSeqNum;
                    seqList.DispSequenceNum = dispSqNum;
                    seqList.SequenceName = seqItem.SequenceName;
                    // Keeps the stored model on the row so that btnSetSequenceNumber_Click can
                    // write the new number back into it.
                    seqList.SequenceData = seqItem;
                    _sequenceList.Add(seqList);
                }
            }
        }

        /// <summary>
        /// Returns false when the value fails the range and length check or matches another row,
        /// flagging the offending rows through IsNotEdit. For each other row (by SequenceID) the
        /// flag is recomputed only from equality with the new text: editing row A to "5" while row
        /// B shows "5" flags both, and every other row gets its flag reset to false, whatever had
        /// set it.
        /// </summary>
        private bool SetErrorColor(
            // ReSharper disable once InconsistentNaming
            String sequenceNum,
            ExternalSequenceListViewModel editItem)
        {
            bool result = true;

            // An empty value is never a duplicate, so the row is simply unflagged and counts as
            // valid.
            if (sequenceNum == "")
            {
                editItem.IsNotEdit = false;
            }
            else
            {
                CheckCuOperationNumber checkCuOperationNumber = new CheckCuOperationNumber(sequenceNum, MINI_NUMBER, MAX_LENGTH);
                if (checkCuOperationNumber.CheckInputData() == false)
                {
                    result = false;
                    editItem.IsNotEdit = true;
                }
                else
                {
                    editItem.IsNotEdit = false;
                }


                foreach (ExternalSequenceListViewModel listItem in SequenceNumDataGrid.Items)
                {
                    if (listItem.SequenceID != editItem.SequenceID)
                    {
                        // ReSharper disable once InvertIf
                        if (listItem.DispSequenceNum == sequenceNum)
                        {
                            listItem.IsNotEdit = true;
                            editItem.IsNotEdit = true;
                            result = false;
                        }
                        else
                        {
                            listItem.IsNotEdit = false;
                        }
                    }
                }
            }

            return result;
        }

        //入力されたシーケンス番号に不正な値や重複が無いかどうか
        private bool ErrorCheck()
        {
            // Returns false at the first non-empty value that fails the validator or repeats an
            // earlier one; blank rows are skipped. Duplicates are compared as strings, which works
            // because both cell edits and loading produce numbers without leading zeros; for
            // example "3", "", "3" fails on the third row.
            Collection<string> seqNumCollection = new Collection<string>();

            foreach (ExternalSequenceListViewModel listItem in SequenceNumDataGrid.Items)
            {
                if (listItem.DispSequenceNum != "")
                {
                    CheckCuOperationNumber checkCuOperationNumber =
                        new CheckCuOperationNumber(listItem.DispSequenceNum, MINI_NUMBER, MAX_LENGTH);

                    if (checkCuOperationNumber.CheckInputData())
                    {
                        if (seqNumCollection.Contains(listItem.DispSequenceNum.ToString()) == false)
                        {
                            seqNumCollection.Add(listItem.DispSequenceNum);
                            continue;
                        }

                        return false;
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// CSVデータのファイル形式選択画面の初期設定
        /// </summary>
        private void InitializesSveSequenceDialog()
        {
            // OverwritePrompt is off, so choosing an existing file replaces it without asking;
            // DefaultExt adds ".csv" when the user types a name without one.
            _saveSequenceDialog.FileName = _defaultSaveFileName;
            _saveSequenceDialog.InitialDirectory = _externalSequenceNumberSaveDialogDirectory;
            _saveSequenceDialog.OverwritePrompt = false;
            _saveSequenceDialog.Filter = DIALOG_FILTER_STRING;
            _saveSequenceDialog.DefaultExt = "csv";
        }

        /// <summary>
        /// CSV出力用の文字列が格納されたCollectionを作成
        /// </summary>
        /// <returns>文字列の入ったCollection</returns>
        private Collection<StringBuilder> CreateCsvCollection()
        {
            // Makes one "number,name" line per row in display order, for example "12,Mixer" or
            // ",Mixer" for a blank number; no header line is written.
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ExternalInnerSequenceNumber.CreateCsvCollection()");
            Collection<StringBuilder> csvList = new Collection<StringBuilder>();
            _csvSequenceCount = 0;

            _csvSequenceCount = SequenceNumDataGrid.Items.Count;

            foreach (var listItem in SequenceNumDataGrid.Items.Cast<ExternalSequenceListViewModel>())
            {
                StringBuilder csvOneRow = new StringBuilder();
                csvOneRow.Append(listItem.DispSequenceNum); //シーケンス番号
                csvOneRow.Append(",");
                csvOneRow.Append(listItem.SequenceName); //操作名
                csvList.Add(csvOneRow);
            }

            return csvList;
        }

        /// <summary>
        /// Runs on the worker thread and waits one second before opening the file. The file is
        /// opened with append false, so it is overwritten, and it uses Encoding.Default, which is
        /// the system ANSI code page in .NET Framework.
        /// </summary>
        private void _wpd_DoWork(object sender, DoWorkEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ExternalInnerSequenceNumber._wpd_DoWork()");

            Thread.Sleep(1000);
            // With zero rows the loop never runs, so the division below is never reached and only
            // the final 100 is reported.
            var partsSize = _csvSequenceCount;
            try
            {
                _saveError = SaveResult.Ok;

                var readCount = 0;
                var writeCount = 0;

                _bw.ReportProgress(readCount);

                using (var sw = new StreamWriter(_saveFileName, false, Encoding.Default))
                {
                    foreach (var strData in _csvData)
                    {
                        // Cancellation is checked before each line; a cancelled write leaves the
                        // lines already flushed in the file.
                        if (_bw.CancellationPending)
                        {
                            e.Cancel = true;
                            sw.Close();
                            return;
                        }

                        try
                        {
                            sw.WriteLine(strData.ToString());
                            sw.Flush();
                        }
                        catch (IOException exception)
                        {
                            APLog.Print("ExternalInnerSequenceNumber._wpd_DoWork()", APLog.LogLevel.Trace,
                                exception.Message);
                            _saveError = SaveResult.IoError;
                            sw.Close();
                            return;
                        }

                        readCount++;
                        writeCount++;

                        _bw.ReportProgress((int) ((int) readCount * 100.0 / partsSize));
                    }

                    _bw.ReportProgress(100);
                    sw.Close();
                }

                System.Console.WriteLine("Output log is END!");
            }
            catch (UnauthorizedAccessException error)
            {
                APLog.Print("ExternalInnerSequenceNumber._wpd_DoWork()", APLog.LogLevel.Trace,
                    error.Message);
                _saveError = SaveResult.AccessError;
            }
            catch (PathTooLongException error)
            {
                APLog.Print("ExternalInnerSequenceNumber._wpd_DoWork()", APLog.LogLevel.Trace,
                    error.Message);
                _saveError = SaveResult.PathError;
            }
            catch (IOException error)
            {
                APLog.Print("ExternalInnerSequenceNumber._wpd_DoWork()", APLog.LogLevel.Trace,
                    error.Message);
                _saveError = SaveResult.IoError;
            }
        }

        private void _wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork. The Cancelled branch shows a message or rethrows
            // the worker's error; otherwise _saveError picks the message, and Ok shows nothing.
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ExternalInnerSequenceNumber._wpd_RunWorkerCompleted()");

            if (e.Cancelled)
            {
                // 処理が中止されたら
                if (e.Error == null)
                {
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_CANCELED,
                        SettingMessageResource.COM_MSG_CAPTION_SAVE_CANCELED,
                        MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                    return;
                }
                else
                {
                    throw e.Error;
                }
            }
            else
            {
                switch (_saveError)
                {
                    case SaveResult.IoError:
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED,
                            SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK,
                            MessageBoxImage.Warning, MessageBoxResult.OK);
                        break;

                    case SaveResult.AccessError:
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED,
                            SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK,
                            MessageBoxImage.Warning, MessageBoxResult.OK);
                        break;

                    case SaveResult.PathError:
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_FILE_PASS_ERROR,
                            SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR, MessageBoxButton.OK,
                            MessageBoxImage.Information, MessageBoxResult.OK);
                        break;
                }
            }

            // The progress bar closes here on the non-cancelled path.
            _progress.CloseProgressBar();
        }

        private void _wpd_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards each percentage to the bar only when one exists.
            if (_progress != null)
            {
                _progress.ProgressChange(e.ProgressPercentage);
            }
        }

        #endregion
    }

    /// <summary>
    /// シーケンス番号の比較処理
    /// </summary>
    public class ExternalSequenceNumNaturalComparer : IComparer
    {
        /// <summary>
        /// Sort direction fixed when the comparer is created; the Sorting handler makes a new
        /// comparer each time the column is clicked.
        /// </summary>
        private ListSortDirection _direction;
        public ExternalSequenceNumNaturalComparer(ListSortDirection direction)
        {
            this._direction = direction;
        }

        /// <summary>
        /// シーケンス番号比較
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        public int Compare(object origin, object destination)
        {
            // Ranks each row as 1 (valid number), 2 (blank) or 3 (flagged by IsNotEdit), and
            // compares sequence numbers only when both rows are rank 1; the multiplier reverses
            // the whole order for Descending.
            int modificationValue;
            if (this._direction == ListSortDirection.Ascending)
            {
                modificationValue = 1;
            }
            else
            {
                modificationValue = -1;
            }

            // The casts assume every item in the view is an ExternalSequenceListViewModel.
            ExternalSequenceListViewModel origin1 = (ExternalSequenceListViewModel)origin;
            ExternalSequenceListViewModel destination1 = (ExternalSequenceListViewModel)destination;

            // ReSharper disable once ConvertIfStatementToConditionalTernaryExpression
            // ReSharper disable once ReplaceWithSingleAssignment.False
            int num1;
            if (origin1.IsNotEdit)
            {
                num1 = 3;
            }
            else if (origin1.DispSequenceNum == string.Empty)
            {
                num1 = 2;
            }
            else
            {
                num1 = 1;
            }
            int num2;
            if (destination1.IsNotEdit)
            {
                num2 = 3;
            }
            else if (destination1.DispSequenceNum == String.Empty)
            {
                num2 = 2;
            }
            else
            {
                num2 = 1;
            }

            // ReSharper disable once InvertIf
            if (num1 == 1 && num2 == 1)
            {
                num1 = origin1.SequenceNum;
                num2 = destination1.SequenceNum;
            }

            return modificationValue * (num1 - num2);
        }
    }
}
