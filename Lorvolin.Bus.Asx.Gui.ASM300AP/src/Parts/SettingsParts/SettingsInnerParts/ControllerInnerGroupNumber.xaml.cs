/*
 * Lets a user view and edit the operation group numbers of CU groups in a DataGrid, check them,
 * write them to the database and export them as a CSV file. Rows are loaded into _groupList, and
 * the grid shows them through that list's default collection view. Editing, auto numbering and
 * clearing change the row view models in place, while SetErrorColor and ErrorCheck flag or reject
 * malformed and duplicate numbers. Writing to the database needs admin rights and runs under a
 * shared semaphore. CSV export builds its lines on the UI thread, then passes them, the file name
 * and the row count through fields to a BackgroundWorker that writes the file and drives a
 * progress bar.
 */
using System;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ControllerInnerGroupNumber.xaml の相互作用ロジック
    /// </summary>
    public partial class ControllerInnerGroupNumber : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// DataGridに表示するCUグループ情報一覧
        /// </summary>
        private Collection<ControllerGroupListViewModel> _groupList;

        /// <summary>
        /// グループ番号情報の件数
        /// </summary>
        private int _csvGroupCount;

        ///********************************
        /// 以下、CSV出力処理用メンバ変数
        ///********************************

        /// <summary>
        /// CU運用グループ情報
        /// </summary>
        private Collection<ControllerGroupNumberSettingModel> _colCuOperationGroupList = new Collection<ControllerGroupNumberSettingModel>();

        /// <summary>
        /// CSV用CU運用グループ情報
        /// </summary>
        private Collection<ControllerGroupNumberSettingModel> _csvCuOperationGroupData = new Collection<ControllerGroupNumberSettingModel>();

        /// <summary>
        /// CSVファイル出力用StringBuilderオブジェクト配列
        /// </summary>
        private Collection<StringBuilder> _csvData;

        /// <summary>
        /// 保存するファイル名
        /// </summary>
        private string _saveFileName;

        /// <summary>
        /// 保存時エラー判定
        /// </summary>
        private enum SaveResult
        {
            Ok = 0,
            IoError = 1,
            AccessError = 2,
            PathError = 3
        }

        /// <summary>
        /// Written by wpd_DoWork on the worker thread and read by wpd_RunWorkerCompleted to choose
        /// the failure message; Ok shows none.
        /// </summary>
        private SaveResult _saveError;

        /// <summary>
        /// 名前をつけて保存ダイアログ
        /// </summary>
        private SaveFileDialog _saveGroupDialog = new SaveFileDialog();

        /// <summary>
        /// ダイアログフィルター文字列
        /// </summary>
        private const string DIALOG_FILTER_STRING = "csv files (*.csv)|*.csv";

        /// <summary>
        /// 保存するファイル名
        /// </summary>
        private string _defaultSaveFileName;

        /// <summary>
        /// 名前をつけて保存ダイアログのデフォルトのフォルダ
        /// </summary>
        private string _controlerGroupNumberSaveDialogDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// 進捗状況表示クラス
        /// </summary>
        private ProgressSetting _progress;

        /// <summary>
        /// 進捗状況表示クラス
        /// </summary>
        private BackgroundWorker _bw;

        /// <summary>
        /// 本クラスが保持する最小グループ番号の定数
        /// </summary>
        private const int MINI_NUMBER = 1;

        /// <summary>
        /// 本クラスが保持する最大グループ番号の定数
        /// </summary>
        private const int MAX_NUMBER = 99999;

        /// <summary>
        /// 本クラスが保持する最大文字数の定数
        /// </summary>
        private const int MAX_LENGTH = 5;

        /// <summary>
        /// 本クラスが保持する最小文字数の定数
        /// </summary>
        private const int MINI_LENGTH = 1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControllerInnerGroupNumber()
        {
            // InitializeComponent must run first, since InitializeSetting binds to and reads
            // GroupNumDataGrid and other named elements.
            InitializeComponent();
            InitializeSetting();
            UserDataModel userInfo = null;
            // Only a user whose AdminFlag is non-zero keeps the set button enabled;
            // btnSetGroupNumber_Click repeats this check before writing.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (0 == userInfo.AdminFlag)
            {
                btnSetGroupNumber.IsEnabled = false;
            }
        }

        /// <summary>
        /// グループ番号入力確定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupNumDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            TextBox txtbox = e.EditingElement as TextBox;
            if (!String.IsNullOrEmpty(txtbox.Text))
            {
                string groupNum = txtbox.Text;
                // Leading zeros are stripped so that numbers compare as strings in the same form
                // they are displayed: "007" becomes "7", and "000" becomes an empty string, which
                // SetErrorColor treats as a cleared row.
                groupNum = groupNum.TrimStart('0');

                ControllerGroupListViewModel editItem = (e.Row.Item as ControllerGroupListViewModel);

                // The trimmed text is stored before the check, so the duplicate scan and the grid
                // both see the same value even when the entry is rejected.
                editItem.DispGroupNum = groupNum;
                // On a malformed or duplicate number the message is shown and GroupNum keeps its
                // previous value, while DispGroupNum already holds the rejected text.
                if (!SetErrorColor(groupNum, editItem))
                {
                    System.Windows.MessageBox.Show(Properties.SettingMessageResource.CON_GRO_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Only reached with a string that passed the checks; an entry that trimmed to
                // empty leaves GroupNum unchanged.
                if (groupNum.Length > 0)
                {
                    editItem.GroupNum = Convert.ToInt32(groupNum);
                }
            }
        }

        /// <summary>
        /// DataGridのカラムヘッダークリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupNumDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            DataGridColumn column = e.Column;
            // This is the same default view the grid is bound to in InitializeSetting, so setting
            // CustomSort here re-sorts the grid itself.
            ListCollectionView lcv = (ListCollectionView)CollectionViewSource.GetDefaultView(_groupList);

            // CU_コード_NO⇒CU_コード昇順・降順時のソートを数字として扱えるよう調整
            if (column.SortMemberPath == "DispGroupNum")
            {
                // Marking the event handled stops the DataGrid's own sort, which would compare
                // DispGroupNum as text and put "10" before "9".
                e.Handled = true;

                ListSortDirection direction = ListSortDirection.Descending;
                if (column.SortDirection.HasValue)
                {
                    // The direction toggles from the column's current state: Ascending becomes
                    // Descending, Descending becomes Ascending, and a column with no direction yet
                    // starts at Descending.
                    direction = (column.SortDirection != ListSortDirection.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
                }
                // The direction is set by hand because the default sort was suppressed; this sets
                // the header arrow and is what the next click toggles from.
                column.SortDirection = direction;
                lcv.CustomSort = new GroupNumNaturalComparer(direction);
            }
            else
            {
                // For other columns the custom comparer is removed and the event is left
                // unhandled, so the DataGrid applies its normal sort.
                lcv.CustomSort = null;
            }
        }

        /// <summary>
        /// 自動設定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoGroupNumber_Click(object sender, RoutedEventArgs e)
        {
            //確認メッセージを表示する
            if (System.Windows.MessageBox.Show(Properties.SettingMessageResource.CON_GRO_MSG_GIVING, Properties.SettingMessageResource.CON_GRO_MSG_GIVING_TITLE
                ,MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // Numbers follow the grid's current display order, so the active sort decides
                // which row gets which number: three visible rows get 1, 2 and 3 from top to
                // bottom.
                int setNumber = MINI_NUMBER;
                //DataGirdに表示された情報を取得し自動付与
                foreach (ControllerGroupListViewModel item in GroupNumDataGrid.Items)
                {
                    item.GroupNum = setNumber;
                    item.DispGroupNum = setNumber.ToString("d");
                    // Error flags are cleared because the new numbers are consecutive and unique.
                    // Nothing reaches the database until the set button is used.
                    item.IsNotEdit = false;
                    setNumber++;
                }
            }
        }

        /// <summary>
        /// CU情報クリアボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllClearGroupNumberList_Click(object sender, RoutedEventArgs e)
        {
            //DataGirdに表示された情報を取得しクリア
            foreach (ControllerGroupListViewModel item in GroupNumDataGrid.Items)
            {
                // Zero with an empty display matches how GetGroupNumberInfoList shows a group that
                // has no number, and btnSetGroupNumber_Click sends no row whose display text is
                // empty.
                item.GroupNum = 0;
                item.DispGroupNum = String.Empty;
                item.IsNotEdit = false;
            }
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveGroupNumberList_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerGroupNumber.btnSaveGroupNumberList_Click()");
            //入力チェック
            if (!ErrorCheck())
            {
                System.Windows.MessageBox.Show(Properties.SettingMessageResource.CON_GRO_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            //CSV用データクリア
            if (_csvCuOperationGroupData != null)
            {
                _csvCuOperationGroupData.Clear();
            }

            //CSVファイルの行数をカウントする為の変数を初期化
            _csvGroupCount = 0;

            //ダイアログ初期設定
            _saveGroupDialog.FileName = _defaultSaveFileName;
            // The dialog is reset to the default name and folder on every click, so the last
            // chosen name is not kept between saves.
            _saveGroupDialog.InitialDirectory = _controlerGroupNumberSaveDialogDirectory;
            _saveGroupDialog.Title = Properties.SettingMessageResource.COM_MSG_CAPTION_SAVE;

            //名前をつけて保存ダイアログ表示
            if (_saveGroupDialog.ShowDialog() == true)
            {
                //ダイアログで決定したデータをメンバにセットする
                //CSVに出力するオブジェクト配列を作る
                _csvData = CreateCsvCollection();
                // The chosen path is kept in a field for wpd_DoWork, which runs on another thread;
                // the _csvData lines above were built from the grid on the UI thread, so the
                // worker never reads the grid.
                _saveFileName = _saveGroupDialog.FileName;

                _bw = new BackgroundWorker();

                try
                { // BGW生成&設定
                    // Progress reporting must be on, because wpd_DoWork calls ReportProgress,
                    // which throws when WorkerReportsProgress is false.
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = true;
                    _bw.RunWorkerCompleted += this.wpd_RunWorkerCompleted;
                    _bw.ProgressChanged += this.wpd_ProgressChanged;
                    _bw.DoWork += this.wpd_DoWork;

                    //プログレスバー初期設定
                    _progress = new ProgressSetting();
                    Window parentWindow = Window.GetWindow(this);
                    // The progress bar opens before the worker starts, receives percentages from
                    // wpd_ProgressChanged and is closed by wpd_RunWorkerCompleted.
                    _progress.ShowProgressBar(parentWindow, Properties.SettingMessageResource.CON_GROUP_PROGRESS_SAVING_DATA, null);

                    // RunWorkerAsync returns at once; the file is written and the result is
                    // reported through the handlers wired above.
                    _bw.RunWorkerAsync(); // メイン処理を開始
                }
                finally
                {
                    _bw.Dispose();
                }
            }
        }

        /// <summary>
        /// 設定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnSetGroupNumber_Click(object sender, RoutedEventArgs e)
        {
            // Waits asynchronously on the semaphore shared through NotifySettingsAssistant, so
            // this write does not overlap other code that holds it; the finally block releases it
            // on every path, including the early returns.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerGroupNumber.btnSetGroupNumber_Click()");

                //権限確認を行い、権限がなければ編集不可とする
                UserDataModel userInfo = null;
                // Rights are checked again at click time rather than relying only on the button
                // disabled in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                if (0 == userInfo.AdminFlag)
                {
                    System.Windows.MessageBox.Show(
                        Properties.Resources.COMMON_0008,
                        Properties.Resources.COMMON_0006,
                        MessageBoxButton.OK,
                        MessageBoxImage.Asterisk);

                    return;
                }

                //入力チェック
                if (!ErrorCheck())
                {
                    System.Windows.MessageBox.Show(Properties.SettingMessageResource.CON_GRO_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Rows whose display text is empty are left out of the update, so an unnumbered
                // group is not sent.
                Collection<ControllerGroupNumberSettingModel> updateDataModel = new Collection<ControllerGroupNumberSettingModel>();
                ControllerGroupNumberSettingModel resultData;
                //DataGirdに表示された情報を取得し上書き保存
                foreach (ControllerGroupListViewModel item in GroupNumDataGrid.Items)
                {
                    resultData = new ControllerGroupNumberSettingModel();
                    // The row's own GroupData model is reused, so the new ControllerGroupId is
                    // also set on the object the row holds.
                    resultData = item.GroupData;

                    if (item.DispGroupNum.Length > 0)
                    {
                        // The number is taken from DispGroupNum rather than from GroupNum;
                        // ErrorCheck above has already accepted every non-empty value.
                        resultData.ControllerGroupId = Convert.ToInt32(item.DispGroupNum);
                        updateDataModel.Add(resultData);
                    }
                }
                //アクセス処理
                ASDBRemoteObjectWrapper.UpdateControllerGroup(updateDataModel);

                // CU グループの運用グループ番号が変更されたことを各表示クラスに通知する
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Controller);
                MasterWindow._dbUnsyncFlg = true;
                //再起動を促すメッセージボックスを表示
                Window parentWindow = Window.GetWindow(this);
                var msg = new ASMMessageBox(Properties.SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART,
                              Properties.SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                              MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, parentWindow, false);
                // The restart message is modal, so the semaphore stays held until the user closes
                // it.
                msg.ShowDialog();
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #region クラスメソッド

        /// <summary>
        /// コンポーネントの設定
        /// </summary>
        private void InitializeSetting()
        {
            //CUグループ一覧を生成
            _groupList = new Collection<ControllerGroupListViewModel>();
            // The grid is bound to the default view of _groupList, the same view
            // GroupNumDataGrid_Sorting fetches, so sort settings from either place act on one
            // view.
            ICollectionView cv = CollectionViewSource.GetDefaultView(_groupList);
            GroupNumDataGrid.DataContext = cv;

            //CU運用グループ番号設定テーブルからCUグループ情報を取得する
            GetGroupNumberInfoList();

            //CUグループ番号・CUグループ名・CUグループコードの順でソート用設定
            cv.SortDescriptions.Add(new SortDescription("GroupNum", ListSortDirection.Ascending));
            // Rows sort by GroupNum, then GroupName, then GroupID; unnumbered groups hold GroupNum
            // 0 and so come before numbered ones in this initial order.
            cv.SortDescriptions.Add(new SortDescription("GroupName", ListSortDirection.Ascending));
            cv.SortDescriptions.Add(new SortDescription("GroupID", ListSortDirection.Ascending));
            // Items is read after loading, so an empty or failed load disables the editing
            // buttons.
            if (GroupNumDataGrid.Items.Count == 0)
            {
                EditBtnStackPanel.IsEnabled = false;
            }

            //ファイル保存用の設定初期化
            _defaultSaveFileName = ConstantManager.Instance.GetAsString("SaveGroupNumberFileName");

            //保存ダイアログの初期化
            InitializesSveGroupDialog();
        }

        /// <summary>
        /// CUグループ情報を取得
        /// </summary>
        private void GetGroupNumberInfoList()
        {
            // The rows are rebuilt only when GetControllerGroup returns 0; on any other return the
            // grid list stays as it was.
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerGroupNumber.GetGroupNumberInfoList()");
            //登録済みCUグループ情報を取得する
            if (0 == ASDBRemoteObjectWrapper.GetControllerGroup(ref _colCuOperationGroupList))
            {
                //行削除
                _groupList.Clear();

                //取得した件数分処理を行う
                foreach (ControllerGroupNumberSettingModel data in _colCuOperationGroupList)
                {
                    // With the Controller5 licence option every group is listed; without it, only
                    // groups whose screen count, as converted by LayoutAssistant.GetScreenCount,
                    // is 16 or less are listed.
                    bool isOption = false;

                    // 画面分割モードの取得
                    int screenCount = LayoutAssistant.GetScreenCount(data.ScreenCount);

                    // ASM300AP_003-11_ライセンス制御_CTRL5新規対応 Add Start
                    if(ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Controller5))
                    {
                        isOption = true;
                    }
                    // 画面分割モードが16分割以下または4CTRLオプションがあった場合"運用グループ"に該当した情報を表示する)
                    else
                    {
                        if (screenCount <= 16)
                        {
                            isOption = true;
                        }
                    }
                    // ASM300AP_003-11_ライセンス制御_CTRL5新規対応 Add End

                    if (isOption)
                    {
                        //運用グループ番号設定テーブルから取得したCUグループ情報をListviewに表示する
                        int groupNum = data.ControllerGroupId;
                        string stringNum = string.Empty;
                        // A stored number of 0 is shown as an empty cell, so the row ranks as
                        // unnumbered in GroupNumNaturalComparer and is skipped by the checks and
                        // by the database update.
                        if (groupNum != 0)
                        {
                            stringNum = data.ControllerGroupId.ToString("d");
                        }
                        ControllerGroupListViewModel newGroup = new ControllerGroupListViewModel();
                        newGroup.GroupID = data.GroupId;
                        newGroup.GroupNum = groupNum;
                        newGroup.DispGroupNum = stringNum;
                        newGroup.GroupName = data.GroupName;
                        // The database model is kept on the row so that btnSetGroupNumber_Click
                        // can write the new number back into it.
                        newGroup.GroupData = data;
                        _groupList.Add(newGroup);
                    }
                }
            }
        }

        /// <summary>
        /// 入力データのエラー表示
        /// </summary>
        /// <param name="groupNum">入力データ</param>
        /// <param name="editItem">編集対象CU</param>
        /// <returns>true：正常 false：異常</returns>
        private bool SetErrorColor(string groupNum,ControllerGroupListViewModel editItem)
        {
            //値をチェック
            bool result = true;
            // An empty entry clears only the edited row's flag; the flags on other rows are left
            // unchanged.
            if (groupNum == "")
            {
                editItem.IsNotEdit = false;
            }
            else
            {
                //入力チェック
                CheckInputString check = new CheckCuOperationNumber(groupNum, MINI_LENGTH, MAX_LENGTH);
                // CheckCuOperationNumber is given the length bounds of 1 to 5 characters; when it
                // fails the row is flagged, but the duplicate scan below still runs.
                if (!check.CheckInputData())
                {
                    result = false;
                    editItem.IsNotEdit = true;
                }
                else
                {
                    editItem.IsNotEdit = false;
                }
                // Every other row is compared by its display string, which works because displayed
                // numbers carry no leading zeros.
                foreach (ControllerGroupListViewModel item in GroupNumDataGrid.Items)
                {
                    // 自己番号を除く
                    if (item.GroupID != editItem.GroupID)
                    {
                        // A match flags both rows: typing "12" where another row shows "12" marks
                        // both and returns false.
                        if (item.DispGroupNum == groupNum)
                        {
                            item.IsNotEdit = true;
                            editItem.IsNotEdit = true;
                            result = false;
                        }
                        else
                        {
                            // Rows that no longer match have their flag cleared, so fixing a
                            // duplicate on one row also clears the mark on its former partner.
                            item.IsNotEdit = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 入力のエラーチェック
        /// </summary>
        /// <returns>入力エラー情報(true ：エラーなし false：エラーあり)</returns>
        private bool ErrorCheck()
        {
            // Collects each accepted display string so that repeats can be found across the whole
            // grid.
            Collection<string> strNum = new Collection<string>();
            foreach (ControllerGroupListViewModel item in GroupNumDataGrid.Items)
            {
                // Empty rows are skipped, so any number of rows may stay unnumbered.
                if (item.DispGroupNum != "")
                {
                    //入力チェック
                    CheckInputString check = new CheckCuOperationNumber(item.DispGroupNum, MINI_LENGTH, MAX_LENGTH);
                    if (check.CheckInputData())
                    {
                        //追加済みかチェック
                        if (!strNum.Contains(item.DispGroupNum.ToString()))
                        {
                            //値を追加
                            strNum.Add(item.DispGroupNum);
                        }
                        else
                        {
                            // Returns at the first repeat or malformed value; for rows showing
                            // "3", "", "3", the third row fails. Unlike SetErrorColor, this sets
                            // no flags.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 名前をつけて保存ダイアログ初期化
        /// </summary>
        private void InitializesSveGroupDialog()
        {
            _saveGroupDialog.FileName = _defaultSaveFileName;
            _saveGroupDialog.InitialDirectory = _controlerGroupNumberSaveDialogDirectory;
            // With OverwritePrompt off, choosing an existing file replaces it without asking,
            // since wpd_DoWork opens it with append set to false.
            _saveGroupDialog.OverwritePrompt = false;
            _saveGroupDialog.Filter = DIALOG_FILTER_STRING;
            _saveGroupDialog.DefaultExt = "csv";
        }

        /// <summary>
        /// CSVファイル出力用のオブジェクト
        /// </summary>
        /// <returns>CSV出力用配列</returns>
        private Collection<StringBuilder> CreateCsvCollection()
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerGroupNumber.CreateCsvCollection()");
            Collection<StringBuilder> csvData = new Collection<StringBuilder>();

            // The row count is saved for wpd_DoWork, which divides by it to compute the
            // percentage.
            _csvGroupCount = GroupNumDataGrid.Items.Count;

            // Rows are taken in the grid's current display order, so the file follows whatever
            // sort is active.
            foreach (ControllerGroupListViewModel item in GroupNumDataGrid.Items)
            {
                StringBuilder dataStr = new StringBuilder();

                //CSVに入れる
                dataStr.Append(item.DispGroupNum);
                // Each line is the displayed number and the group name joined by a comma, with no
                // header: number "3" and name "North" give "3,North", and an unnumbered row starts
                // with the comma.
                dataStr.Append(",");
                dataStr.Append(item.GroupName);

                csvData.Add(dataStr);
            }

            return csvData;
        }

        #endregion

        #region 進捗状況表示処理
        /// <summary>
        /// DoWork
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        private void wpd_DoWork(object sender, DoWorkEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerGroupNumber._wpd_DoWork()");
            Thread.Sleep(1000);
            int total = this._csvGroupCount;

            try
            {
                this._saveError = SaveResult.Ok;
                StreamWriter sw;

                var count = 0;

                // 0%
                this._bw.ReportProgress(count);
                // Opens the file with Encoding.Default, creating it or truncating it; any
                // exception thrown here is caught by the outer catch blocks.
                sw = new StreamWriter(this._saveFileName, false, System.Text.Encoding.Default);

                foreach (var item in this._csvData)
                {
                    // Cancellation is checked before each line; on cancel the writer is closed,
                    // and e.Cancel tells wpd_RunWorkerCompleted to show the cancel message.
                    if (this._bw.CancellationPending)
                    {
                        e.Cancel = true;
                        sw.Close();
                        sw.Dispose();
                        sw = null;
                        return;
                    }

                    try
                    {
                        sw.WriteLine(item.ToString());
                        // Flushing after each line pushes every row to the file as it is counted,
                        // so a write error surfaces on that line and is caught just below.
                        sw.Flush();
                    }
                    catch (IOException iOex)
                    {
                        APLog.Print("ControllerInnerGroupNumber._wpd_DoWork()", APLog.LogLevel.Trace, (iOex).Message);
                        this._saveError = SaveResult.IoError;
                        sw.Close();
                        sw.Dispose();
                        sw = null;
                        return;
                    }

                    count = count + 1;

                    // Progress is the percentage of rows written: with 4 rows the reports are 25,
                    // 50, 75 and 100. With no rows the loop body never runs, so a total of 0 is
                    // never divided by.
                    this._bw.ReportProgress((int)((count * 100.0) / total));
                }

                // 100%
                this._bw.ReportProgress(100);
                sw.Close();
                sw.Dispose();
                sw = null;

                Console.WriteLine("Output log is END!");
            }

            catch (UnauthorizedAccessException uexc)
            {
                // Errors raised while opening the file land in these catch blocks; _saveError
                // records which message the completion handler shows.
                APLog.Print("ControllerInnerGroupNumber._wpd_DoWork()", APLog.LogLevel.Trace, (uexc).Message);
                this._saveError = SaveResult.AccessError;
            }

            catch (PathTooLongException pexc)
            {
                // This catch has to stay ahead of the IOException one, because
                // PathTooLongException derives from IOException.
                APLog.Print("ControllerInnerGroupNumber._wpd_DoWork()", APLog.LogLevel.Trace, (pexc).Message);
                this._saveError = SaveResult.PathError;
            }

            catch (IOException iexc)
            {
                APLog.Print("ControllerInnerGroupNumber._wpd_DoWork()", APLog.LogLevel.Trace, (iexc).Message);
                this._saveError = SaveResult.IoError;
            }
        }

        /// <summary>
        /// RunWorkerCompleted
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        private void wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerGroupNumber._wpd_RunWorkerCompleted()");
            // A cancelled run shows the cancel message and returns; an error that arrives together
            // with a cancel is rethrown on the UI thread.
            if (e.Cancelled)
            {
                if (e.Error == null)
                {
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_TEXT_SAVE_CANCELED, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SAVE_CANCELED, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }
                else
                {
                    throw e.Error;
                }
            }
            else
            {
                // Ok matches no case, so a successful save shows no message. Access and I/O
                // failures share one message, and path errors get their own.
                switch (_saveError)
                {
                    case SaveResult.IoError:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                        break;
                    case SaveResult.AccessError:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, MessageBoxOptions.None);
                        break;
                    case SaveResult.PathError:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_TEXT_FILE_PASS_ERROR, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                        break;
                }
            }

            // Closes the progress bar opened in btnSaveGroupNumberList_Click once the result has
            // been handled.
            this._progress.CloseProgressBar();
        }

        /// <summary>
        /// ProgressChanged
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        private void wpd_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread because the worker was started from there; the null check
            // covers a report that arrives when no progress bar exists.
            if (this._progress != null)
            {
                this._progress.ProgressChange(e.ProgressPercentage);
            }
        }
        #endregion
    }

    /// <summary>
    /// Ranks group rows for a sort: rows with IsNotEdit set rank 3, rows with an empty DispGroupNum
    /// rank 2, and the rest rank 1 and are ordered by GroupNum.
    /// </summary>
    public class GroupNumNaturalComparer : System.Collections.IComparer
    {
        private ListSortDirection _direction;

        public GroupNumNaturalComparer(ListSortDirection direction)
        {
            _direction = direction;
        }

        public int Compare(object origin, object destination)
        {
            int syncFlg;
            if (_direction == ListSortDirection.Ascending)
            {
                syncFlg = 1;
            }
            else
            {
                syncFlg = -1;
            }

            ControllerGroupListViewModel originData = (ControllerGroupListViewModel)origin;
            ControllerGroupListViewModel destinationData = (ControllerGroupListViewModel)destination;

            // IsNotEdit is tested first, so a flagged row ranks 3 even when its number is empty.
            int origiJudge;
            if (originData.IsNotEdit)
            {
                origiJudge = 3;
            }
            else if (originData.DispGroupNum == String.Empty)
            {
                origiJudge = 2;
            }
            else
            {
                origiJudge = 1;
            }

            int destinationJudge;
            if (destinationData.IsNotEdit)
            {
                destinationJudge = 3;
            }
            else if (destinationData.DispGroupNum == String.Empty)
            {
                destinationJudge = 2;
            }
            else
            {
                destinationJudge = 1;
            }

            // Numbers are compared only between two numbered rows; otherwise the ranks decide.
            // Ascending order therefore lists numbered rows, then empty ones, then flagged ones,
            // and descending order reverses that.
            if (origiJudge == 1 && destinationJudge == 1)
            {
                origiJudge = originData.GroupNum;
                destinationJudge = destinationData.GroupNum;
            }
            // In ascending order, groups 9 and 10 give 1 * (9 - 10) = -1, so 9 comes before 10,
            // where a text sort would put "10" first.
            return syncFlg * (origiJudge - destinationJudge);
        }
    }
}
