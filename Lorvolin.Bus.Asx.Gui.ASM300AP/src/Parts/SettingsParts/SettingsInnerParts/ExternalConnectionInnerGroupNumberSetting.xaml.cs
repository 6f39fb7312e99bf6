/*
 * Lets the user edit, check, register and export to CSV a number for each external connection
 * operation group. The constructor loads the groups from the remote database into a sorted
 * collection view bound to the grid. Groups above 16 splits are dropped unless the advanced option
 * licence is present, and each row keeps its source model for registration. Cell edits strip
 * leading zeros, then check format and duplicates and flag bad rows through IsNotEdit, which the
 * custom comparer uses to order them. Registering and saving both rerun a whole-grid check first.
 * Saving builds CSV lines on the UI thread and writes them from a BackgroundWorker, whose outcome
 * comes back through the shared _saveError field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Win32;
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
    /// ExternalConnectionInnerGroupNumberSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class ExternalConnectionInnerGroupNumberSetting : UserControl
    {
        #region フィールド
        /// <summary>
        /// 外部接続の運用グループ番号情報リストを保持します。
        /// </summary>
        private Collection<ExternalGroupNumberSettingModel> _colExternalOperationGroupList
            = new Collection<ExternalGroupNumberSettingModel>();

        /// <summary>
        /// 外部接続の運用グループ番号情報リスト表示用を保持します。
        /// </summary>
        private Collection<ExternalGroupListViewModel> _groupList;

        /// <summary>
        /// CSV用の外部接続運用グループ番号情報リストを保持します。
        /// </summary>
        private Collection<ExternalGroupNumberSettingModel> _csvExternalOperationGroupData
            = new Collection<ExternalGroupNumberSettingModel>();

        /// <summary>
        /// グループ数を保持します。
        /// </summary>
        private int _csvGroupCount;

        /// <summary>
        /// CSV用のデータを保持します。
        /// </summary>
        private Collection<StringBuilder> _csvData;

        /// <summary>
        /// 保存用ファイルを保持します。
        /// </summary>
        private SaveFileDialog _saveGroupDialog = new SaveFileDialog();

        /// <summary>
        /// 保存用ファイル名を保持します。
        /// </summary>
        private string _saveFileName;

        /// <summary>
        /// ファイル書き込みエラーを保持します。
        /// </summary>
        private SaveResult _saveError;

        /// <summary>
        /// 保存ダイアログのデフォルトファイル名を保持します。
        /// </summary>
        private string _defaultSaveFileName;

        /// <summary>
        /// 保存ダイアログの初期ディレクトリを保持します。
        /// </summary>
        private string _externalGroupNumberSaveDialogDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// プログレスバーを保持します。
        /// </summary>
        private ProgressSetting _progress;

        /// <summary>
        /// バックグラウンドワーカーを保持します。
        /// </summary>
        private System.ComponentModel.BackgroundWorker _bw;

        #endregion

        #region 定数
        /// <summary>
        /// ファイルダイアログのフィルター文字列を定義します。
        /// </summary>
        private const string DIALOG_FILTER_STRING = "csv files (*.csv)|*.csv";

        /// <summary>
        /// 最小入力値定数定義を定義を定義します。
        /// </summary>
        private const int MINI_NUMBER = 1;

        /// <summary>
        /// 最大入力値定数定義を定義を定義します。
        /// </summary>
        private const int MAX_NUMBER = 99999;

        /// <summary>
        /// 最大入力文字数を定義します。
        /// </summary>
        private const int MAX_LENGTH = 5;

        /// <summary>
        /// 最小入力文字数を定義します。
        /// </summary>
        private const int MINI_LENGTH = 1;

        #endregion

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// - Constructor
        /// </summary>
        public ExternalConnectionInnerGroupNumberSetting()
        {
            //Initialize
            InitializeComponent();
            // Builds the bound list and view before the permission check below, so the grid is
            // filled even for users who cannot register.
            InitializeSetting();

            UserDataModel userData = null;
            // Looks up the logged-on user's record; an AdminFlag of 0 disables the register button
            // here, and btnSetGroupNumber_Click repeats the same check before writing.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);

            if (userData.AdminFlag == 0)
                this.btnSetGroupNumber.IsEnabled = false;
        }

        /// <summary>
        /// グループ番号グリッド単位のイベント
        /// - Grid-by-group number
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト</param>
        /// <param name="e">外部パラメータ</param>
        private void GroupNumDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The editing element is expected to be a TextBox; an empty text skips every check and
            // leaves the row exactly as it was.
            TextBox txt = e.EditingElement as TextBox;
            if (!string.IsNullOrEmpty(txt.Text))
            {
                //変換した値
                string converted = txt.Text;
                // Leading zeros are dropped so that "007" and "7" count as the same number in the
                // duplicate check; "000" becomes empty and is then treated like a cleared cell.
                converted = converted.TrimStart(new char[] { '0' });

                //番号を格納
                var editItem = e.Row.Item as ExternalGroupListViewModel;
                // The trimmed text is stored before validation, so an invalid entry stays visible
                // in the row while it is flagged.
                editItem.DispGroupNum = converted;

                // SetErrorColor returns true when the value passes the format check and is not a
                // duplicate, false otherwise; it also sets IsNotEdit on this row and on any
                // clashing row.
                bool isError = SetErrorColor(converted, editItem);

                //エラーがあれば、書き換えられないようにする。
                if (isError == false)
                {
                    MessageBox.Show(
                                        SettingMessageResource.CON_GRO_MSG_NUMBER_ERROR,
                                        string.Empty,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Exclamation,
                                        MessageBoxResult.OK,
                                        MessageBoxOptions.None
                                    );
                    // Returning here leaves GroupNum at its old value while DispGroupNum holds the
                    // rejected text, so ErrorCheck still blocks saving and registering until the
                    // cell is corrected.
                    return;
                }

                // A value trimmed to empty, for example "0", passes the check but is not
                // converted, so GroupNum keeps its previous number while the cell shows blank.
                if (converted.Length > 0)
                {
                    editItem.GroupNum = Convert.ToInt32(converted);
                }

            }
        }

        /// <summary>
        /// 列クリック時ソートイベント
        /// - Sorting column click event
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト</param>
        /// <param name="e">外部パラメータ</param>
        private void GroupNumDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Only the group number column gets custom ordering; ordering by GroupNum keeps "9"
            // ahead of "10", which a text sort of DispGroupNum would not.
            DataGridColumn column = e.Column;
            ListCollectionView view = (ListCollectionView)CollectionViewSource.GetDefaultView(_groupList);
            //運用グループ番号昇順降順判定
            if (column.SortMemberPath == @"DispGroupNum")
            {
                // Marking the event handled stops the DataGrid's own sort for this column, so the
                // direction arrow has to be tracked by hand below.
                e.Handled = true;

                // The first click, when the column has no direction yet, sorts descending; later
                // clicks toggle between the two directions.
                ListSortDirection direction = ListSortDirection.Descending; //初期方向
                if (column.SortDirection != null)
                {
                    direction = (column.SortDirection == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }

                column.SortDirection = direction;
                // Setting CustomSort clears the view's SortDescriptions, including the GroupNum,
                // GroupName and GroupID ones added at start-up.
                view.CustomSort = new ExternalGroupNumNaturalComparer(direction);
            }
            else
            {
                // Other columns fall back to the DataGrid's default sorting, which needs
                // CustomSort cleared so their SortDescriptions take effect.
                view.CustomSort = null;
            }
        }

        /// <summary>
        /// 自動ナンバリングボタン単位のイベント
        /// - Automatic numbering  button unit of event
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト</param>
        /// <param name="e">外部パラメータ</param>
        private void btnAutoGroupNumber_Click(object sender, RoutedEventArgs e)
        {
            //自動ナンバリングを確認するメッセージ
            if (MessageBox.Show(
                                    SettingMessageResource.CON_GRO_MSG_GIVING,
                                    SettingMessageResource.CON_GRO_MSG_GIVING_TITLE,
                                    MessageBoxButton.OKCancel,
                                    MessageBoxImage.Question,
                                    MessageBoxResult.OK,
                                    MessageBoxOptions.None
                                ) == MessageBoxResult.OK)
            {
                int count = 1;
                // Numbers follow the grid's current visible order, so a sorted grid is numbered
                // top to bottom; three rows get 1, 2 and 3, leaving no duplicates, and every error
                // flag is cleared.
                foreach (ExternalGroupListViewModel item in GroupNumDataGrid.Items)
                {
                    item.GroupNum = count;
                    item.DispGroupNum = count.ToString("d");
                    item.IsNotEdit = false;
                    count++;
                }
            }
        }

        /// <summary>
        /// [全クリア]ボタンクリックイベント
        /// - [Clear]Button click event
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト</param>
        /// <param name="e">外部パラメータ</param>
        private void btnAllClearGroupNumberList_Click(object sender, RoutedEventArgs e)
        {
            // Puts every row back to the unnumbered state of GroupNum 0 and empty text; this
            // changes only the grid, and nothing reaches the database until registering.
            foreach (ExternalGroupListViewModel item in GroupNumDataGrid.Items)
            {
                item.GroupNum = 0;
                item.DispGroupNum = string.Empty;
                item.IsNotEdit = false;
            }
        }

        /// <summary>
        /// [リスト保存]ボタンクリックイベント
        /// - [Save List]Button click event
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト</param>
        /// <param name="e">外部パラメータ</param>
        private void btnSaveGroupNumberList_Click(object sender, RoutedEventArgs e)
        {
            // Checks all rows, asks for a target file, builds the CSV lines on the UI thread and
            // hands the writing to a BackgroundWorker; the result is reported in
            // _wpd_RunWorkerCompleted.
            APLog.Print(
                            @"TRACE",
                            APLog.LogLevel.DEBUG,
                            @"ExternalInnerGroupNumber.btnSaveGroupNumberList_Click()"
                        );
            //エラー判定
            if (ErrorCheck() == false)
            {
                MessageBox.Show(
                                  SettingMessageResource.CON_GRO_MSG_NUMBER_ERROR,
                                  string.Empty,
                                  MessageBoxButton.OK,
                                  MessageBoxImage.Exclamation,
                                  MessageBoxResult.OK,
                                  MessageBoxOptions.None
                              );
                return;
            }

            //外部接続設定<運用グループ番号>保存CSV用データの初期化
            if (_csvExternalOperationGroupData != null)
            {
                // Clears the earlier CSV list; the group count is reset here and set again by
                // CreateCsvCollection.
                _csvExternalOperationGroupData.Clear();
            }
            //デフォルトディレクトリとファイル名を再度取得
            _csvGroupCount = 0;

            // The dialog object is reused between saves, so name and folder are reset to the
            // defaults each time instead of keeping the last choice.
            _saveGroupDialog.FileName = _defaultSaveFileName;
            _saveGroupDialog.InitialDirectory = _externalGroupNumberSaveDialogDirectory;
            _saveGroupDialog.Title = SettingMessageResource.COM_MSG_CAPTION_SAVE;

            // If the dialog is cancelled nothing is built or written.
            if (_saveGroupDialog.ShowDialog() == true)
            {
                //外部接続設定<運用グループ番号>保存CSV用データの取得
                _csvData = CreateCsvCollection();
                // Lines and path are kept in fields before the worker starts because _wpd_DoWork
                // reads them on another thread.
                _saveFileName = _saveGroupDialog.FileName;

                try
                {
                    // Handlers are attached before RunWorkerAsync so no progress or completion
                    // event is missed; ProgressChanged and RunWorkerCompleted are raised back on
                    // the UI thread.
                    _bw = new System.ComponentModel.BackgroundWorker();
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = true;
                    _bw.RunWorkerCompleted += _wpd_RunWorkerCompleted;
                    _bw.ProgressChanged += _wpd_ProgressChanged;
                    _bw.DoWork += _wpd_DoWork;

                    // The progress bar is created and shown over this control's window before the
                    // worker starts, so _wpd_ProgressChanged finds _progress set.
                    _progress = new ProgressSetting();

					var window = Window.GetWindow(this);
					_progress.ShowProgressBar(window, SettingMessageResource.CON_GROUP_PROGRESS_SAVING_DATA, null);
                    
                    _bw.RunWorkerAsync();
                }
                finally
                {
                    if (_bw != null)
                        ((IDisposable)_bw).Dispose();
                }
            }
        }

        /// <summary>
        /// [登録]ボタンクリックイベント
        /// - [Register]Button click event
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト</param>
        /// <param name="e">外部パラメータ</param>
        private async void btnSetGroupNumber_Click(object sender, RoutedEventArgs e)
        {
            // Waits for the shared database-access semaphore without blocking the UI thread; the
            // finally block releases it on every path, including the early returns below.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                APLog.Print(
                                @"TRACE",
                                APLog.LogLevel.DEBUG,
                                @"ExternalInnerGroupNumber.btnSetGroupNumber_Click()"
                            );

                //管理者権限以外は停止
                UserDataModel userData = null;
                // Permission is checked again at click time because the button state was set only
                // once, in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);

                if (userData.AdminFlag == 0)
                {
                    //基本動作が表示できません。<BR/>管理者以外の権限ではこの操作は実行できません。
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006,
                            MessageBoxButton.OK,
                            MessageBoxImage.Asterisk,
                            MessageBoxResult.OK,
                            MessageBoxOptions.None
                        );

                    return;
                }

                //エラー判定
                if (ErrorCheck() == false)
                {
                    // Nothing is sent to the database unless every filled-in number passes the
                    // format check and is unique.
                    MessageBox.Show(
                                      SettingMessageResource.CON_GRO_MSG_NUMBER_ERROR,
                                      string.Empty,
                                      MessageBoxButton.OK,
                                      MessageBoxImage.Exclamation,
                                      MessageBoxResult.OK,
                                      MessageBoxOptions.None
                                  );
                    return;
                }

                //運用グループ番号の数だけデータをセットする
                Collection<ExternalGroupNumberSettingModel> externalGroupList = new Collection<ExternalGroupNumberSettingModel>();
                ExternalGroupNumberSettingModel model;
                // Rows with an empty number are left out of the list, so only numbered groups are
                // sent, and groups hidden by the licence filter never reach this loop.
                foreach (ExternalGroupListViewModel item in GroupNumDataGrid.Items)
                {
                    model = new ExternalGroupNumberSettingModel();
                    // The model sent is the row's own GroupData object, so its ExternalGroupId is
                    // changed in place while its other values stay as loaded.
                    model = item.GroupData;

                    //番号があれば
                    if (item.DispGroupNum.Length > 0)
                    {
                        // Converts the displayed text rather than GroupNum, so the stored value is
                        // the one the user sees; "42" becomes 42.
                        model.ExternalGroupId = Convert.ToInt32(item.DispGroupNum);
                        externalGroupList.Add(model);
                    }
                }

                //GroupID、スクリーン分割数はそのままで、番号はユーザが入力したものに変更する
                //外部接続グループ情報として登録する
                ASDBRemoteObjectWrapper.SetExternalGroup(externalGroupList);

                // Raises the static _dbUnsyncFlg on MasterWindow once the group list has been
                // sent.
                MasterWindow._dbUnsyncFlg = true;
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #region 初期化メソッド
        /// <summary>
        /// 画面初期設定
        /// - Initialize screen settings
        /// </summary>
        private void InitializeSetting()
        {
            // The list is created before the view so the view wraps this very instance;
            // GetGroupNumberInfoList then fills the same collection.
            _groupList = new Collection<ExternalGroupListViewModel>();

            // コレクションビューを生成
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(_groupList);
            // The grid binds to the default view rather than the list, so these sort descriptions
            // and the CustomSort in GroupNumDataGrid_Sorting act on the same view.
            this.GroupNumDataGrid.DataContext = collectionView;
            //データベースから取得
            GetGroupNumberInfoList();

            // ソートを追加
            collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("GroupNum", System.ComponentModel.ListSortDirection.Ascending));
            // Start-up order is GroupNum, then GroupName, then GroupID; unnumbered rows have
            // GroupNum 0 and so come first.
            collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("GroupName", System.ComponentModel.ListSortDirection.Ascending));
            collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("GroupID", System.ComponentModel.ListSortDirection.Ascending)); //[運用グループ番号]が重複した場合に備え、GroupIDもソートを追加しておく

            //ボタン操作不能
            if (GroupNumDataGrid.Items.Count == 0)
            {
                // With no groups to show, every control in the edit button panel is disabled.
                this.EditBtnStackPanel.IsEnabled = false;
            }

            //保存用のデフォルト値取得
            _defaultSaveFileName = ConstantManager.Instance.GetAsString(@"SaveGroupNumberFileName");

            //外部接続設定<運用グループ番号>ダイアログの初期化
            InitializesSveGroupDialog();
        }

        /// <summary>
        /// 表示用外部接続番号リストを取得する
        /// </summary>
        private void GetGroupNumberInfoList()
        {
            // Reads every external group from the database and copies the ones to show into
            // _groupList as row models.
            APLog.Print(
                            @"TRACE",
                            APLog.LogLevel.DEBUG,
                            @"ExternalInnerGroupNumber.GetGroupNumberInfoList()"
                        );

            //データベースから取得
            int ret = ASDBRemoteObjectWrapper.GetExternalGroup(ref _colExternalOperationGroupList);
            // 0 is the success code; only then is the grid list cleared and rebuilt, and any other
            // code leaves it as it was.
            if (ret == 0)
            {
                //一旦全クリア
                _groupList.Clear();

                foreach (var item in _colExternalOperationGroupList)
                {
                    //表示対象とするかどうか
                    bool addCsv = false;

                    // グリッドを分割した番号をとる→スクリーンの分割数と一致する
                    int screenCount = LayoutAssistant.GetScreenCount(item.ScreenCount);

                    //オプションライセンスがない場合は16分割以下のグループのみ対象とする
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.AdvOption) == false)
                    {
                        //16分割以下
                        if (screenCount <= 16)
                        {
                            //最大で１６Div
                            addCsv = true;
                        }
                    }
                    else
                    {
                        //ライセンスありなので全て対象
                        addCsv = true;
                    }

                    // Without the advanced option a group whose screen count comes out above 16,
                    // such as 25, is skipped, so it is neither shown, saved to CSV nor registered.
                    if (addCsv == true)
                    {
                        int count = item.ExternalGroupId;
                        string dispCount = string.Empty;

                        // An ExternalGroupId of 0 means no number is assigned, so the cell shows
                        // empty while GroupNum stays 0.
                        if (item.ExternalGroupId != 0)
                        {
                            dispCount = item.ExternalGroupId.ToString("d");
                        }

                        ExternalGroupListViewModel addData = new ExternalGroupListViewModel();
                        addData.GroupID = item.GroupId;
                        addData.GroupNum = count;
                        addData.DispGroupNum = dispCount;
                        addData.GroupName = item.GroupName;
                        addData.GroupData = item; //登録時に使用する元データを保持しておく

                        //グループ追加
                        _groupList.Add(addData);
                    }
                }

            }
        }

        #endregion
        #region エラー判定・CSV作成関連
        /// <summary>
        /// エラー判定・背景色を変更を行います。
        /// - error judgment and background color change.
        /// </summary>
        /// <param name="groupNum">input text value | 入力テキスト値</param>
        /// <param name="editItem">target data | 対象データ</param>
        /// <returns>error judgment | エラー判定</returns>
        private bool SetErrorColor(string groupNum, ExternalGroupListViewModel editItem)
        {
            // The result starts true, meaning no error, and becomes false on a format failure or
            // on any duplicate; the duplicate scan runs even after a format failure.
            bool errorJudgement = true;

            // An empty value is never an error and skips the duplicate scan, so any number of rows
            // may be left blank.
            if (groupNum == string.Empty)
            {
                //変更できるように
                editItem.IsNotEdit = false;
            }
            else
            {
                //運用グループ番号の入力エラー判定
                CheckInputString check = new CheckCuOperationNumber(groupNum, MINI_LENGTH, MAX_LENGTH);

                // Format check with the 1 to 5 character limits from MINI_LENGTH and MAX_LENGTH.
                if (check.CheckInputData() == false)
                {
                    errorJudgement = false;
                    // The edited row's flag first follows the format result; the duplicate scan
                    // below may set it again.
                    editItem.IsNotEdit = true;
                }
                else
                {
                    editItem.IsNotEdit = false;
                }

                //入力グループ番号の重複チェック
                foreach (ExternalGroupListViewModel item in GroupNumDataGrid.Items)
                {
                    //変更しようとしている行以外で
                    if (item.GroupID != editItem.GroupID)
                    {
                        //重複判定
                        if (item.DispGroupNum == groupNum)
                        {
                            // Both rows of a clash are flagged; with another row showing "5",
                            // entering "5" or "05" marks both and returns false.
                            item.IsNotEdit = true;
                            editItem.IsNotEdit = true;
                            errorJudgement = false;
                        }
                        else
                        {
                            // Every other row that does not match has its flag cleared, so fixing
                            // one side of an earlier duplicate also unflags the other side.
                            item.IsNotEdit = false;
                        }

                    }
                }
            }

            return errorJudgement;
        }

        /// <summary>
        /// 登録・保存時に入力内容のエラー判定をする
        /// - error judgment of the input numbers.
        /// </summary>
        private bool ErrorCheck()
        {
            // Scans the grid in its current order and returns false at the first invalid or
            // repeated number, without touching any flags; blank rows are ignored, so an all-blank
            // grid passes, while "3", "", "3" fails at the third row.
            Collection<string> inputAry = new Collection<string>();

            //一つでも入力エラーがあれば登録しない
            foreach (ExternalGroupListViewModel item in GroupNumDataGrid.Items)
            {
                //番号が何か入っていたら
                if (item.DispGroupNum != string.Empty)
                {
                    //運用グループ番号の入力エラー判定
                    CheckInputString check = new CheckCuOperationNumber(item.DispGroupNum, MINI_LENGTH, MAX_LENGTH);

                    if (check.CheckInputData() == true)
                    {
                        //エラーがないまだチェックしていない番号なら
                        if (inputAry.Contains(item.DispGroupNum.ToString()) == false)
                        {
                            //登録
                            inputAry.Add(item.DispGroupNum);
                        }
                        else
                        {
                            //エラー
                            return false;
                        }
                    }
                    else
                    {
                        //エラー
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 外部接続設定<運用グループ番号>ダイアログを初期化します。
        /// - Dialog for setting out of Initialize external connection operation group number.
        /// </summary>
        private void InitializesSveGroupDialog()
        {
            // Sets the dialog options that stay fixed across saves; name and folder are set again
            // before each ShowDialog.
            _saveGroupDialog.FileName = _defaultSaveFileName;
            _saveGroupDialog.InitialDirectory = _externalGroupNumberSaveDialogDirectory;
            // With the prompt off, picking an existing file overwrites it without asking, since
            // the writer opens it with append set to false.
            _saveGroupDialog.OverwritePrompt = false;
            _saveGroupDialog.Filter = DIALOG_FILTER_STRING;
            // DefaultExt adds .csv when the user types a name without an extension.
            _saveGroupDialog.DefaultExt = "csv";
        }

        /// <summary>
        /// CSV形式で保存する文字列配列を作成します。
        /// - CSV format string array create to save in.
        /// </summary>
        /// <returns>CSV data | CSVデータ</returns>
        private Collection<StringBuilder> CreateCsvCollection()
        {
            APLog.Print(
                            @"TRACE",
                            APLog.LogLevel.DEBUG,
                            @"ExternalInnerGroupNumber.CreateCsvCollection()"
                        );

            Collection<StringBuilder> csvData = new Collection<StringBuilder>();

            // The row count is kept for the progress percentage in _wpd_DoWork.
            _csvGroupCount = GroupNumDataGrid.Items.Count;

            // One line per grid row in current display order, as number then name, for example
            // "12,Lobby"; an unnumbered row gives ",Lobby", and no header line is written.
            foreach (ExternalGroupListViewModel item in GroupNumDataGrid.Items)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(item.DispGroupNum);
                builder.Append(",");
                builder.Append(item.GroupName);

                //csv作成データ
                csvData.Add(builder);
            }

            return csvData;
        }

        #endregion

        #region BackgroundWorker
        /// <summary>
        /// DoWorkイベントハンドラ
        /// - Writes the CSV data to the selected file.
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト | Event launch object</param>
        /// <param name="e">External parameter | 外部パラメータ</param>
        void _wpd_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            APLog.Print(
                                @"TRACE",
                                APLog.LogLevel.DEBUG,
                                @"ExternalInnerGroupNumber._wpd_DoWork()"
                            );

            System.Threading.Thread.Sleep(1000);

            try
            {
                // _saveError is reset on each run; the completed handler reads it to pick a
                // message, and Ok shows none.
                _saveError = SaveResult.Ok;

                //スレッド実行中の進捗状況
                int progressStatus = 0;

                //進捗状況バーセット
                _bw.ReportProgress(progressStatus);

                // Opening can throw the unauthorized-access, path-too-long and other I/O
                // exceptions handled by the outer catches; Encoding.Default is the platform's
                // default text encoding.
                StreamWriter sw = new StreamWriter(_saveFileName, false, Encoding.Default);

                int length = _csvData.Count;
                int counter = 0;

                //データ分回ってます
                foreach (StringBuilder builder in _csvData)
                {
                    //キャンセルに押された場合は
                    if (_bw.CancellationPending == true)
                    {
                        //キャンセル
                        e.Cancel = true;
                        // On cancellation the writer is closed and the partly written file stays
                        // on disk; RunWorkerCompleted then sees Cancelled set.
                        sw.Close();
                        sw.Dispose();
                        sw = null;
                        return;
                    }

                    try
                    {
                        //書き込み 運用グループ番号
                        sw.WriteLine(builder.ToString());
                        // Flushing after each line means lines written before a failure are
                        // already in the file.
                        sw.Flush();
                    }
#pragma warning disable S2221 // "Exception" should not be caught when not required by called methods
                    catch (IOException qEx)
#pragma warning restore S2221 // "Exception" should not be caught when not required by called methods
                    {
                        APLog.Print(
                                            @"ExternalInnerGroupNumber._wpd_DoWork()",
                                            APLog.LogLevel.DEBUG,
                                            qEx.Message
                                        );

                        // A failure on one line stops the run and keeps the earlier lines in the
                        // file.
                        _saveError = SaveResult.IoError;

                        sw.Close();
                        sw.Dispose();
                        sw = null;
                        return;
                    }
                    //進捗状況バー用計算
                    progressStatus = progressStatus + 1;
                    // The percentage is rows written over _csvGroupCount, so with 4 rows the bar
                    // goes 25, 50, 75, 100.
                    counter = counter + 1;

                    //進捗状況バーセット
                    _bw.ReportProgress((int)(progressStatus * 100.0 / _csvGroupCount));
                }
                //進捗状況バーセット
                _bw.ReportProgress(100);

                // Reached once every line is written; the ReportProgress(100) just before it also
                // covers an empty list, where the loop never reports.
                sw.Close();
                sw.Dispose();
                sw = null;

                System.Console.WriteLine(@"Output log is END!");
            }
            catch (UnauthorizedAccessException qEx)
            {
                APLog.Print(
                                        @"ExternalInnerGroupNumber._wpd_DoWork()",
                                        APLog.LogLevel.DEBUG,
                                        qEx.Message
                                    );

                _saveError = SaveResult.AccessError;
            }
            catch (PathTooLongException qEx)
            {
                // This catch has to stay before the IOException one, since PathTooLongException
                // derives from IOException and would otherwise be reported as IoError.
                APLog.Print(
                                        @"ExternalInnerGroupNumber._wpd_DoWork()",
                                        APLog.LogLevel.DEBUG,
                                        qEx.Message
                                    );

                _saveError = SaveResult.PathError;
            }
#pragma warning disable S2221 // "Exception" should not be caught when not required by called methods
            catch (IOException qEx)
#pragma warning restore S2221 // "Exception" should not be caught when not required by called methods
            {
                APLog.Print(
                                        @"ExternalInnerGroupNumber._wpd_DoWork()",
                                        APLog.LogLevel.DEBUG,
                                        qEx.Message
                                    );

                // Any other IOException from opening the file, such as a missing folder, is
                // reported as a general I/O failure.
                _saveError = SaveResult.IoError;
            }
        }

        /// <summary>
        /// RunWorkerCompleteイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト | Event launch object</param>
        /// <param name="e">External parameter | 外部パラメータ</param>
        void _wpd_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns and turns the outcome into a message: a
            // cancel notice, one of two failure texts, or nothing when _saveError is Ok.
            APLog.Print(
                                @"TRACE",
                                APLog.LogLevel.DEBUG,
                                @"ExternalInnerGroupNumber._wpd_RunWorkerCompleted()"
                            );
            //保存したものにキャンセルがかかっていた場合
            if (e.Cancelled == true)
            {
                // A cancelled run is checked for an error first; without one, only the cancel
                // notice is shown.
                if (e.Error == null)
                {
                    MessageBox.Show(
                                        SettingMessageResource.COM_MSG_TEXT_SAVE_CANCELED,
                                        SettingMessageResource.COM_MSG_CAPTION_SAVE_CANCELED,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Asterisk,
                                        MessageBoxResult.OK,
                                        MessageBoxOptions.None
                                    );
                    return;
                }
                else
                {
                    throw e.Error;
                }
            }
            else
            {
                // IoError and AccessError share the same text and caption, and PathError uses its
                // own.
                switch (_saveError)
                {
                    case SaveResult.IoError:
                        //「保存に失敗しました。<BR/>保存先の情報を確認してください。」
                        MessageBox.Show(
                                            SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED,
                                            SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation,
                                            MessageBoxResult.OK,
                                            MessageBoxOptions.None
                                        );
                        break;

                    case SaveResult.AccessError:
                        //「保存に失敗しました。<BR/>保護されているファイルなどにはアクセスできません。」
                        MessageBox.Show(
                                            SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED,
                                            SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation,
                                            MessageBoxResult.OK,
                                            MessageBoxOptions.None
                                        );
                        break;

                    case SaveResult.PathError:
                        //「バックアップファイルのパスが正しくありません。<BR/>ユーザーディレクトリの長さが長すぎ。」
                        MessageBox.Show(
                                            SettingMessageResource.COM_MSG_TEXT_FILE_PASS_ERROR,
                                            SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk,
                                            MessageBoxResult.OK,
                                            MessageBoxOptions.None
                                        );
                        break;
                }
            }
            //プログレスバーを閉じる
            _progress.CloseProgressBar();
        }

        /// <summary>
        /// ProgressChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント起動オブジェクト | Event launch object</param>
        /// <param name="e">External parameter | 外部パラメータ</param>
        private void _wpd_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            //進捗状況を変更する
            if (_progress != null)
            {
                // Forwards the 0 to 100 percentage to the progress bar created in
                // btnSaveGroupNumberList_Click.
                _progress.ProgressChange(e.ProgressPercentage);
            }
        }

        #endregion

        #endregion

        #region private class

        /// <summary>
        /// Result of saving.
        /// </summary>
        private enum SaveResult
        {
            /// <summary>
            /// Successful of save.
            /// </summary>
            Ok,

            /// <summary>
            /// I/O error.
            /// </summary>
            IoError,

            /// <summary>
            /// Access error.
            /// </summary>
            AccessError,

            /// <summary>
            /// Path error.
            /// </summary>
            PathError
        };

        #endregion
    }

    /// <summary>
    /// DataGridでのsort用カスタムコンテナ
    /// </summary>
    public class ExternalGroupNumNaturalComparer : System.Collections.IComparer
    {
        /// <summary>
        /// SortDirection フィールド
        /// </summary>
        private System.ComponentModel.ListSortDirection _direction;

        /// <summary>
        /// コンストラクタ
        /// - Constructor
        /// </summary>
        public ExternalGroupNumNaturalComparer(System.ComponentModel.ListSortDirection direction)
        {
            // The direction is fixed for each instance; GroupNumDataGrid_Sorting creates a new
            // comparer on each header click.
            _direction = direction;
        }
        /// <summary>
        /// Compareインタフェース
        /// -Compare interface
        /// </summary>
        /// <param name="origin">比較1</param>
        /// <param name="destination">比較2</param>
        /// <returns>返却値</returns>
        public int Compare(object origin, object destination)
        {
            // Ranks each row as 1 for a valid number, 2 for blank or 3 for flagged with IsNotEdit,
            // then compares the ranks. Ascending order is therefore numbered, blank, flagged rows,
            // and descending reverses the whole order, putting flagged rows first.
            int comparison;
            if (_direction == System.ComponentModel.ListSortDirection.Ascending)
            {
                // The sign multiplier flips the result for descending; GroupNum 3 against 10 gives
                // -7 ascending, so 3 comes first, and 7 descending.
                comparison = 1;
            }
            else
            {
                comparison = -1;
            }
            //元のデータ
            ExternalGroupListViewModel dispLayoutOrigin = (ExternalGroupListViewModel)origin;

            //遷移先データ
            ExternalGroupListViewModel dispLayoutDestination = (ExternalGroupListViewModel)destination;

            //元のデータが入力エラー中であればもっとも末尾にする
            int originNum;

            if (dispLayoutOrigin.IsNotEdit == true)
            {
                // An error flag outranks everything else, even when the row also holds a number.
                originNum = 3;
            }
            else if (dispLayoutOrigin.DispGroupNum == string.Empty)
            {
                originNum = 2;
            }
            else
            {
                originNum = 1;
            }

            //遷移先データが入力エラー中であればもっとも末尾にする
            int destinationNum;

            if (dispLayoutDestination.IsNotEdit == true)
            {
                destinationNum = 3;
            }
            else if (dispLayoutDestination.DispGroupNum == string.Empty)
            {
                destinationNum = 2;
            }
            else
            {
                destinationNum = 1;
            }

            // Numbers are compared only when both rows are valid; a valid row against a blank one
            // compares ranks 1 and 2, so its number plays no part.
            if ((originNum == 1) && (destinationNum == 1)) //エラー中ではなければ
            {
                //運用グループ番号を取得
                originNum = dispLayoutOrigin.GroupNum;
                destinationNum = dispLayoutDestination.GroupNum;
            }

            //昇順なら差分を、降順なら符号を反転した差分を返却する
            return comparison * (originNum - destinationNum);
        }
    }
}
