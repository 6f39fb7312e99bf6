/*
 * Lets the user assign a numeric controller camera number to each listed camera, check the
 * entries, and then either write them to the database or export them as a CSV file. At
 * construction the camera list is fetched through ASDBRemoteObjectWrapper, filtered, wrapped in
 * ControllerCameraListViewModel rows and shown through a sortable default view. Cell edits are
 * trimmed and checked for format and duplicates, which flags rows through IsNotEdit. Both the
 * database save and the CSV export run ErrorCheck first. The export copies the rows into _csvData
 * and _saveFileName on the UI thread, then writes them on a BackgroundWorker that reports progress
 * and sets _saveError for the completion handler.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ControllerInnerCameraNumber.xaml の相互作用ロジック
    /// </summary>
    public partial class ControllerInnerCameraNumber : UserControl
    {
        /// <summary>
        /// Enumeration
        /// </summary>
        private enum SaveResult
        {
            /// <summary>
            /// 正常
            /// </summary>
            Ok,
            /// <summary>
            /// 入出力エラー
            /// </summary>
            IoError,
            /// <summary>
            /// アクセスエラー
            /// </summary>
            AccessError,
            /// <summary>
            /// パスエラー
            /// </summary>
            PathError
        }

        //カメラ操作コントローラカメラリスト格納用コレクション
        private Collection<ControllerCameraListViewModel> _cameraList;
        //カメラ操作コントローラカメラNo情報格納用コレクション
        private Collection<ControllerCameraNumberSettingModel> _colCuOperationCameraList = new Collection<ControllerCameraNumberSettingModel>();

        //csvファイル保存用コレクション
        private Collection<ControllerCameraNumberSettingModel> _csvCuOperationCameraData = new Collection<ControllerCameraNumberSettingModel>();

        //csvファイルカメラ台数
        private int _csvCameraCount; 
        //保存用コレクション
        private Collection<StringBuilder> _csvData;

        /// <summary>
        /// One dialog instance is reused for every export. InitializesSveCameraDialog sets its
        /// filter and options once, and the save click resets its name and folder each time.
        /// </summary>
        private SaveFileDialog _saveCameraDialog = new SaveFileDialog();

        //保存ファイル名
        private string _saveFileName;
        //保存エラー
        private SaveResult _saveError;
        //デフォルトのファイル名
        private string _defaultSaveFileName;
        //保存フォルダ
        private string _controlerCameraNumberSaveDialogDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        //progressバー使う
        private ProgressSetting _progress;
        //バックグランドワーカー
        private BackgroundWorker _bw;
        //ダイアログのフィルタ
        private const string DIALOG_FILTER_STRING = "csv files (*.csv)|*.csv"; // CSVファイルフィルタ文字列
        private const int MINI_NUMBER = 1;
        private const int MAX_NUMBER = 99999;
        /// <summary>
        /// These length bounds are passed to every CheckCuOperationNumber built in SetErrorColor
        /// and ErrorCheck.
        /// </summary>
        private const int MAX_LENGTH = 5;
        private const int MINI_LENGTH = 1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControllerInnerCameraNumber()
        {
            // InitializeComponent must run first, because InitializeSetting binds and fills
            // CameraNumDataGrid and EditBtnStackPanel, which it creates.
            InitializeComponent();
            InitializeSetting();

            //自分ユーザー情報取得
            UserDataModel userInfo = null;
            // Looks up the logged-on user's record by UserSeq. When AdminFlag is 0, only the
            // database-write button is disabled, and grid editing and CSV export stay available.
            // btnSetCameraNumber_Click repeats this check on its own.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            // 設定ビューのボタン権限
            if (userInfo.AdminFlag == 0) 
            { 
                this.btnSetCameraNumber.IsEnabled = false;  
            }
        }

        /// <summary>
        /// 情報の編集終了後にデータビューモデルに編集情報を反映させる
        /// </summary>
        private void CameraNumDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The value is not yet committed to the row when this event fires, so the text is read
            // from the editing TextBox.
            TextBox txtEditor = e.EditingElement as TextBox;
            // An empty cell skips the trimming, the validation and the CameraNum update below.
            if (!string.IsNullOrEmpty(txtEditor.Text))
            {
                //コピー＆ペーストで先頭に0が入ってくる場合があるので対策
                string tempCameraNum = txtEditor.Text;
                // Leading zeros are dropped so that pasted values compare equal in the duplicate
                // checks. For example, "007" becomes "7". An all-zero entry such as "000" becomes
                // empty, which SetErrorColor accepts as blank.
                tempCameraNum = tempCameraNum.TrimStart('0');

                ControllerCameraListViewModel item = e.Row.Item as ControllerCameraListViewModel;
                // DispCameraNum takes the trimmed text before validation. An invalid entry
                // therefore stays visible with its row flagged, while CameraNum keeps its previous
                // value.
                item.DispCameraNum = tempCameraNum;

                //対象行の背景色変更
                bool errorCheck = SetErrorColor(tempCameraNum, item);
                //数値以外が入っているとき
                if (errorCheck == false)
                {
                    //MessageBoxで排他エラー
                    MessageBox.Show(SettingMessageResource.CON_CAM_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                    // Returning here leaves CameraNum unchanged. The save and export paths
                    // validate every row again through ErrorCheck.
                    return;
                }

                // Covers the all-zero case, where trimming left an empty string that
                // Convert.ToInt32 would reject with a FormatException.
                if (tempCameraNum.Length > 0)
                {
                    //TEXTBOX片のCUカメラ番号にセット
                    item.CameraNum = Convert.ToInt32(tempCameraNum);
                }
            }
        }

        /// <summary>
        /// ヘッダークリック時ソートイベント
        /// </summary>
        private void CameraNumDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            DataGridColumn column = e.Column;
            // The grid is bound to this same default view (see InitializeSetting), so a CustomSort
            // set here reorders what the grid shows. Assigning CustomSort also replaces the
            // SortDescriptions added at load.
            ListCollectionView view = (ListCollectionView)CollectionViewSource.GetDefaultView(_cameraList);
            if ("DispCameraNum" == column.SortMemberPath)
            {
                // Marking the event handled stops the DataGrid's built-in sort, which would
                // otherwise compare the DispCameraNum strings directly.
                e.Handled = true;
                // A column with no direction yet starts Descending. From then on, each click flips
                // the direction: Ascending, then Descending, and so on.
                ListSortDirection direction = ListSortDirection.Descending;
                if (column.SortDirection != null)
                {
                    direction = (column.SortDirection == ListSortDirection.Ascending)?ListSortDirection.Descending : ListSortDirection.Ascending;
                }
                // The direction is stored on the column so the header shows it and the next click
                // can flip it.
                column.SortDirection = direction;
                //カメラ番号ソート専用アルゴリズムのクラスインスタンスをカスタムソートにセット
                view.CustomSort = new CameraNumNaturalComparer(direction);
            }
            else
            {
                //"DispCameraNum"以外がクリックされた時、デフォルトソートに戻す
                view.CustomSort = null;
            }
        }

        /// <summary>
        /// カメラ番号一括付与ボタンのClickイベント
        /// </summary>
        private void btnAutoCameraNumber_Click(object sender, RoutedEventArgs e)
        {
            //確認メッセージ
            if (MessageBox.Show(SettingMessageResource.CON_CAM_MSG_GIVING,
                                SettingMessageResource.CON_CAM_MSG_GIVING_TITLE,
                                MessageBoxButton.OKCancel,
                                MessageBoxImage.Question,
                                MessageBoxResult.OK) == MessageBoxResult.OK)
            {
                // Numbers follow the grid's current display order, so three rows shown as A, B, C
                // get 1, 2 and 3 whatever their old numbers were. CameraNum and DispCameraNum are
                // both set so that the sort key and the shown text agree. Every flag is cleared
                // because consecutive numbers cannot collide.
                int count = 1;
                foreach (ControllerCameraListViewModel data in CameraNumDataGrid.Items)
                {
                    data.CameraNum = count;
                    data.DispCameraNum = count.ToString("d");
                    data.IsNotEdit = false;
                    count++;
                }
            }
        }

        /// <summary>
        /// カメラ番号全解除ボタンのClickイベント
        /// </summary>
        private void btnAllClearCameraNumberList_Click(object sender, RoutedEventArgs e)
        {
            // A cleared row gets CameraNum 0 and empty text, the same pair GetCameraNumberInfoList
            // uses for a camera without a number. Every flag is removed because blank cells are
            // never checked.
            foreach (ControllerCameraListViewModel data in CameraNumDataGrid.Items)
            {
                data.CameraNum = 0;
                data.DispCameraNum = string.Empty;
                data.IsNotEdit = false;
            }
        }

        /// <summary>
        /// csv保存ボタンのClickイベント
        /// </summary>
        private void btnSaveCameraNumberList_Click(object sender, RoutedEventArgs e)
        {
            // The export only writes a file; it does not change the database or the grid.
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "ControllerInnerCameraNumber.btnSaveCameraNumberList_Click()");

            //入力チェックでエラーの場合は終了
            if (ErrorCheck() == false)
            {
                //MessageBoxで重複エラー
                MessageBox.Show(SettingMessageResource.CON_CAM_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                // The same warning text is used for format and duplicate failures, because
                // ErrorCheck returns only true or false.
                return;
            }

            //CSVファイルように出力用コレクションの初期化
            if (_csvCuOperationCameraData != null)
            {
                // The export collection and the camera count are reset before each export.
                // CreateCsvCollection sets the count again once a file has been chosen.
                _csvCuOperationCameraData.Clear();
            }

            //CSV用カメラ数初期化
            _csvCameraCount = 0;

            // The name and folder are reset on every click, so the dialog reopens at the default
            // file name on the desktop rather than at the user's last choice.
            _saveCameraDialog.FileName = _defaultSaveFileName;
            _saveCameraDialog.InitialDirectory = _controlerCameraNumberSaveDialogDirectory;
            _saveCameraDialog.Title = SettingMessageResource.COM_MSG_CAPTION_SAVE;

            //ファイル保存ダイアログを表示.
            if (_saveCameraDialog.ShowDialog() == true)
            {
                // The rows are copied into _csvData and the chosen path into _saveFileName on the
                // UI thread before the worker starts, because _wpd_DoWork reads only these fields
                // and never the grid.
                _csvData = CreateCsvCollection();
                _saveFileName = _saveCameraDialog.FileName;

                //保存中待受表示
                _bw = new BackgroundWorker();

                try
                {
                    // WorkerReportsProgress must be true, otherwise each ReportProgress call in
                    // _wpd_DoWork throws an InvalidOperationException.
                    _bw.WorkerReportsProgress = true;
                    _bw.WorkerSupportsCancellation = true;

                    // All handlers are attached before RunWorkerAsync. Because the worker is
                    // started from the UI thread, ProgressChanged and RunWorkerCompleted are
                    // raised back on that thread, so they can update the progress window and show
                    // message boxes.
                    _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_wpd_RunWorkerCompleted);
                    _bw.ProgressChanged += new ProgressChangedEventHandler(_wpd_ProgressChanged);
                    _bw.DoWork += new DoWorkEventHandler(_wpd_DoWork);
                    // The progress window is created before the worker starts so that
                    // _wpd_ProgressChanged finds it. _wpd_RunWorkerCompleted closes it.
                    _progress = new ProgressSetting();
                    Window currentWindow = Window.GetWindow(this);
                    _progress.ShowProgressBar(currentWindow, SettingMessageResource.CON_CAMERA_PROGRESS_SAVING_DATA, null);
                    _bw.RunWorkerAsync();
                }
                finally
                {
                    if (_bw != null) ((IDisposable)_bw).Dispose();
                }
            }
        }

        /// <summary>
        /// カメラNo設定ボタンのClickイベント
        /// </summary>
        private async void btnSetCameraNumber_Click(object sender, RoutedEventArgs e)
        {
            // Waits on the shared database semaphore so this write does not overlap other work
            // guarded by it. The finally block releases it on every path, including each early
            // return below.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            try
            {
                APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "ControllerInnerCameraNumber.btnSetCameraNumber_Click()");

                //自分ユーザー情報取得
                UserDataModel userInfo = null;
                // Permission is read again from the database at click time instead of relying only
                // on the button state set in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                // 設定ビューのボタン権限
                if (userInfo.AdminFlag == 0) 
                { 
                    System.Windows.MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0008, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0006, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    return;
                }

                //入力チェックでエラーの場合は終了
                if (ErrorCheck() == false)
                {
                    //MessageBoxで重複エラー
                    MessageBox.Show(SettingMessageResource.CON_CAM_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                    // Validation runs before anything is written, so one duplicate or malformed
                    // number blocks the whole update.
                    return;
                }

                //エクセレント対応
                if (ConstantManager.Lineup != ConstantManager.ProductLineup.Excellent
                   && CheckaiPrivacyGuardMain())
                {
                    // The OK/Cancel warning appears only when the product lineup is not Excellent
                    // and CheckaiPrivacyGuardMain finds a numbered camera with the feature on.
                    // Cancel is the default button, and choosing it aborts the save.
                    ASMMessageBox loginConfirmMessageBox = new ASMMessageBox(SettingMessageResource.SETUP_WARNING_CANNOT_DISPLAY_AIPRIVACY_GUARD, "",
                                                                             MessageBoxButton.OKCancel,
                                                                             MessageBoxImage.Warning,
                                                                             MessageBoxResult.Cancel,
                                                                             Window.GetWindow(this));
                    loginConfirmMessageBox.ShowDialog();

                    if (loginConfirmMessageBox.Result == MessageBoxResult.Cancel)
                    {
                        // キャンセルを押下した場合
                        return;
                    }
                }

                // Only rows that have a number go into this list; rows left blank are not passed
                // to UpdateControllerCamera.
                Collection<ControllerCameraNumberSettingModel> colCuOperationCameraList = new Collection<ControllerCameraNumberSettingModel>();

                //変更になったカメラを格納
                foreach (ControllerCameraListViewModel data in CameraNumDataGrid.Items)
                {
                    ControllerCameraNumberSettingModel csvCuOperationCameraData = new ControllerCameraNumberSettingModel();
                    // The new instance from the line above is replaced at once. The row's own
                    // CameraData, the model loaded in GetCameraNumberInfoList, is what receives
                    // the edited ControllerCameraId and is sent.
                    csvCuOperationCameraData = data.CameraData;

                    // Int32.Parse below relies on ErrorCheck having already accepted every
                    // non-empty number.
                    if (data.DispCameraNum.Length > 0)
                    {
                        //画面で入力した番号に変更
                        csvCuOperationCameraData.ControllerCameraId = Int32.Parse(data.DispCameraNum);

                        //カメラ操作コントローラカメラリスト格納用コレクションに追加
                        colCuOperationCameraList.Add(csvCuOperationCameraData);
                    }
                }
                //コレクション渡し
                ASDBRemoteObjectWrapper.UpdateControllerCamera(colCuOperationCameraList);

                // After the update, listeners are notified that Controller settings changed, and
                // the unsynchronized flag on MasterWindow is set.
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.Controller);

                MasterWindow._dbUnsyncFlg = true;

                Window currentWindow = Window.GetWindow(this);
                //返信メッセージを出力
                ASMMessageBox infomationMessageBox = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART, SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART,
                                                                        MessageBoxButton.OK,
                                                                        MessageBoxImage.Information,
                                                                        MessageBoxResult.OK,
                                                                        currentWindow);
                // This dialog is modal and is shown while the semaphore is still held, so the
                // semaphore is released only after the user closes it.
                infomationMessageBox.ShowDialog();
            }
            finally
            { 
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }
        #region private メソッド

        /// <summary>
        /// 画面初期化の時処理
        /// </summary>
        private void InitializeSetting()
        {
            //カメラ操作コントローラカメラリスト格納用コレクションを初期化
            _cameraList = new Collection<ControllerCameraListViewModel>();
            //初期化したコレクションのビューモデルをソートをかける用にセットする
            ICollectionView defaultView = CollectionViewSource.GetDefaultView(_cameraList);
            // The DataContext is the default view of _cameraList rather than the collection
            // itself, so the sort descriptions below and the CustomSort in
            // CameraNumDataGrid_Sorting act on what the grid displays.
            CameraNumDataGrid.DataContext = defaultView;

            //カメラ番号一覧コレクション取得から呼び出す
            GetCameraNumberInfoList();

            //ソートクエリを作成
            defaultView.SortDescriptions.Add(new SortDescription("CameraNum", ListSortDirection.Ascending));
            // The initial order is CameraNum ascending, then equipment name, then camera ID.
            // Cameras without a number have CameraNum 0, so they come first. For example, numbers
            // 0, 2, 1 show as blank, 1, 2.
            defaultView.SortDescriptions.Add(new SortDescription("EquipmentName", ListSortDirection.Ascending));
            defaultView.SortDescriptions.Add(new SortDescription("CameraID", ListSortDirection.Ascending));

            //編集ボタンを無効化
            if (CameraNumDataGrid.Items.Count == 0)
            {
                // The whole edit button panel is disabled when no camera is listed, which includes
                // the case where the database read failed.
                EditBtnStackPanel.IsEnabled = false;
            }

            // The default file name must be read before InitializesSveCameraDialog runs, because
            // that method copies it into the dialog.
            _defaultSaveFileName = ConstantManager.Instance.GetAsString("SaveCameraNumberFileName");

            //保存ダイアログ初期化
            InitializesSveCameraDialog();

        }

        /// <summary>
        /// DBよりカメラ情報を取得
        /// </summary>
        private void GetCameraNumberInfoList()
        {
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "ControllerInnerCameraNumber.GetCameraNumberInfoList()");

            //カメラ操作コントローラカメラ情報の格納用コレクションの取得
            int resCode = ASDBRemoteObjectWrapper.GetControllerCamera(ref _colCuOperationCameraList);
            // GetControllerCamera fills _colCuOperationCameraList by ref. On a nonzero result code
            // the grid list is left untouched, which means empty on the first load.
            if (resCode == 0)
            {
                //カメラリスト格納用コレクションの初期化
                _cameraList.Clear();

                // A camera is listed only when neither its equipment nor its camera catalog entry
                // is recognised as a network mic. Its equipment must also not be reported by
                // CheckVIServer, unless the IPService option is licensed.
                foreach (ControllerCameraNumberSettingModel data in _colCuOperationCameraList)
                {
                    //ネットワークマイク以外のカメラを表示（機器・カメラのどちらのパターンも見ている）
                    if (!MicInfoManager.Instance.CheckNetworkMic(data.EquipmentCatalogName, data.EquipmentVersion) &&
                        !MicInfoManager.Instance.CheckNetworkMic(data.CameraCatalogName, data.CameraVersion))
                    {
                        //VI Ipserver判断
                        if (!CheckVIServer(data.EquipmentId) || ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.IPService)) 
                        {
                            // A ControllerCameraId of 0 means no number is assigned and is shown
                            // as an empty cell. For example, 12 shows "12" and 0 shows "".
                            int dispCameraNo = data.ControllerCameraId;
                            string cameraNo = string.Empty;
                            if (dispCameraNo != 0)
                            {
                                //カメラ操作コントローラカメラリスト格納用コレクションに追加
                                cameraNo = data.ControllerCameraId.ToString("d");
                            }

                            // CameraData keeps the database model so that btnSetCameraNumber_Click
                            // can write the edited number back into it.
                            ControllerCameraListViewModel model = new ControllerCameraListViewModel
                            {
                                CameraID = data.CameraId,
                                CameraNum = dispCameraNo,
                                DispCameraNum = cameraNo,
                                EquipmentName = data.EquipmentName,
                                CameraName = data.CameraName,
                                CameraData = data
                            };

                            _cameraList.Add(model);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// VIServerであるか
        /// </summary>
        private bool CheckVIServer (int equipmentID)
        {
            bool kindVI = false;

            EquipmentModel equipment = null;
            // This runs one equipment lookup per camera that passes the mic filter. The result is
            // true only when the display catalog name matches the fixed string exactly.
            ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref equipment);
            if (equipment.DispCatalogName == "VideoInsight IP Server")
            {
                kindVI = true;
            }
            return kindVI;
        }

        /// <summary>
        /// 対象行の背景色変更
        /// </summary>
        private bool SetErrorColor(string cameraNum, ControllerCameraListViewModel editItem)
        {
            // ErrorCheck用のフラグ
            bool checkRes = true;

            // An empty number is valid and clears the edited row's flag. It is not compared with
            // other rows, so two blank cells never conflict.
            if (cameraNum == "")
            {
                editItem.IsNotEdit = false;
            }
            else
            {
                // The check uses the length bounds MINI_LENGTH and MAX_LENGTH. When it fails, the
                // edited row is flagged and the method result becomes false.
                CheckInputString ci = new CheckCuOperationNumber(cameraNum, MINI_LENGTH, MAX_LENGTH);

                //数値以外が入っていないかチェック
                if (ci.CheckInputData() == false)
                {
                    //数値以外の場合
                    checkRes = false;
                    editItem.IsNotEdit = true;
                }
                else
                {
                    // 数値のみの場合
                    editItem.IsNotEdit = false;
                }

                //カメラ番号の重複チェックを行う
                foreach (ControllerCameraListViewModel data in CameraNumDataGrid.Items)
                {
                    //編集行以外をチェックする
                    if (data.CameraID != editItem.CameraID)
                    {
                        // The duplicate scan runs even after a failed format check, and it
                        // compares rows by CameraID. A matching text flags both rows, while a
                        // different text clears that row's flag. For example, with A at "3",
                        // editing C to "3" flags A and C, and later editing C to "6" clears A.
                        if (data.DispCameraNum == cameraNum)
                        {
                            //編集行か重複列どちらかに赤枠つける
                            data.IsNotEdit = true;
                            //編集行に赤枠つける
                            editItem.IsNotEdit = true;
                            //エラー
                            checkRes = false;
                        }
                        else
                        {
                            //重複がなかったら編集行に対する赤枠を消す
                            data.IsNotEdit = false;
                        }
                    }
                }
            }

            // Returns false when the format check failed or any duplicate was found.
            // CellEditEnding then shows the warning.
            return checkRes;
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        private bool ErrorCheck()
        {
            //カメラ番号用数値リスト作成
            Collection<string> dispCameraNumList = new Collection<string>();

            // Walks the rows in view order and stops at the first problem. It returns false for
            // the first malformed non-empty number, or for the first text seen a second time, so
            // "7" in two rows fails. Empty cells are skipped. Comparison is on the text, which
            // CellEditEnding has already stripped of leading zeros.
            foreach (ControllerCameraListViewModel data in CameraNumDataGrid.Items)
            {
                //空欄以外で動作
                if (data.DispCameraNum != "")
                {
                    //数値のみチェック
                    if (((CheckInputString)new CheckCuOperationNumber(data.DispCameraNum, MINI_LENGTH, MAX_LENGTH)).CheckInputData() == true)
                    {
                        bool contain = dispCameraNumList.Contains(data.DispCameraNum.ToString());
                        if (!contain)
                        {
                            //リストに追加
                            dispCameraNumList.Add(data.DispCameraNum);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //数値以外
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// aiプライバシーガード判定
        /// </summary>
        /// <Info>
        ///  true:aiプライバシーガードへの移行表示不可・false:移行可能
        ///  true:aiプライバシーガード有効録画サーバあり・false:録画サーバなし
        /// </Info>
        private bool CheckaiPrivacyGuardMain()
        {
            bool privacyGuardBool = false;

            if (CameraNumDataGrid.Items != null)
            {
                // Only rows with a number count, because only those are sent to the database.
                foreach (ControllerCameraListViewModel data in CameraNumDataGrid.Items)
                {
                    if (data.DispCameraNum.Length > 0)
                    {
                        //-カメラ情報取得
                        CameraModel SeqCameraInfo = new CameraModel();
                        // Fetches the camera record for each numbered row until a match is found,
                        // so a long list can mean many remote calls.
                        ASDBRemoteObjectWrapper.GetCameraInfo(data.CameraID, ref SeqCameraInfo);

                        //-機器判定
                        if (SeqCameraInfo != null)
                        {
                            // A match requires the camera's equipment Type, looked up in
                            // EquipmentManager, to be "Recorder" and the camera's AIPrivacyGuard
                            // to be 1. The first match ends the scan.
                            if ("Recorder" == EquipmentManager.Instance.GetInfo(SeqCameraInfo.EquipmentId, "Type", null) &&
                                SeqCameraInfo.AIPrivacyGuard == 1)
                            {
                                //-判定
                                privacyGuardBool = true;
                                break;
                            }
                        }
                    }
                }
            }

            return privacyGuardBool;
        }

        /// <summary>
        /// 保存ダイアログ初期化
        /// </summary>
        private void InitializesSveCameraDialog()
        {
            // Runs once at construction. Because OverwritePrompt is false, choosing an existing
            // file gives no confirmation, and _wpd_DoWork then overwrites it. DefaultExt adds
            // ".csv" when the typed name has no extension.
            _saveCameraDialog.FileName = _defaultSaveFileName;
            _saveCameraDialog.InitialDirectory = _controlerCameraNumberSaveDialogDirectory;
            _saveCameraDialog.OverwritePrompt = false;
            _saveCameraDialog.Filter = DIALOG_FILTER_STRING;
            _saveCameraDialog.DefaultExt = "csv";
        }

        /// <summary>
        /// CSV出力用のコレクションを作成
        /// </summary>
        private Collection<StringBuilder> CreateCsvCollection()
        {
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "ControllerInnerCameraNumber.CreateCsvCollection()");

            Collection<StringBuilder> strings = new Collection<StringBuilder>();

            //書き込み用の要素数を取得
            _csvCameraCount = CameraNumDataGrid.Items.Count;
            // The _csvCameraCount set just above is the row count that _wpd_DoWork divides by for
            // its progress. Each line joins the number, equipment name and camera name with
            // commas, exactly as they appear, for example "3,Recorder-1,Entrance". A blank number
            // gives a line that starts with a comma.
            foreach (ControllerCameraListViewModel item in CameraNumDataGrid.Items)
            {
                StringBuilder buf = new StringBuilder();
                buf.Append(item.DispCameraNum);
                buf.Append(",");
                buf.Append(item.EquipmentName);
                buf.Append(",");
                buf.Append(item.CameraName);
                strings.Add(buf);
            }
            return strings;
        }

        /// <summary>
        /// 非同期でCSV出力
        /// </summary>
        private void _wpd_DoWork(object sender, DoWorkEventArgs e)
        {
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "ControllerInnerCameraNumber._wpd_DoWork()");
            // Pauses for one second on the worker thread before any file work starts.
            Thread.Sleep(1000);

            int allRecordingCount = _csvCameraCount;

            try
            {
                _saveError = SaveResult.Ok;
                StreamWriter streamWriter;
                {
                    int recOutputCount = 0;
                    // Reports 0 first so the bar starts empty.
                    _bw.ReportProgress(recOutputCount);

                    // The file is opened for overwrite (append false). Errors while opening, such
                    // as denied access, an overlong path or another IO failure, fall through to
                    // the outer catch blocks, which map them to SaveResult values.
                    streamWriter = new StreamWriter(_saveFileName, false, Encoding.Default);

                    foreach (StringBuilder op_data in _csvData)
                    {
                        // 中止指示
                        if (_bw.CancellationPending)
                        {
                            // Setting e.Cancel makes RunWorkerCompleted see Cancelled. The writer
                            // is closed before returning, and the lines already written stay in
                            // the file.
                            e.Cancel = true;
                            streamWriter.Close();
                            streamWriter.Dispose();
                            streamWriter = null;
                            return;
                        }

                        // 書き込み処理
                        try
                        {
                            streamWriter.WriteLine("{0}", op_data.ToString());
                            // Each line is flushed as soon as it is written, so a later failure
                            // leaves every earlier line on disk.
                            streamWriter.Flush();
                        }
                        catch (IOException ex)
                        {
                            // A write failure sets IoError, closes the writer and ends the work
                            // early. The completion handler then shows the failure message.
                            APLog.Print("ControllerInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.Info, ex.Message);
                            _saveError = SaveResult.IoError;
                            streamWriter.Close();
                            streamWriter.Dispose();
                            streamWriter = null;
                            return;
                        }

                        // プログレス更新
                        recOutputCount++;
                        // The percentage is based on lines written. With three rows the reports
                        // are 33, 66 and 100, because 100/3 = 33.3 and 200/3 = 66.6 are truncated.
                        // The loop body runs only when a row exists, so the divisor is never 0
                        // here.
                        _bw.ReportProgress((int)(recOutputCount * 100d / allRecordingCount));
                    }
                    // The final 100 lets an empty list also end with a full bar.
                    _bw.ReportProgress(100);

                    streamWriter.Close();
                    streamWriter.Dispose();
                    streamWriter = null;

                    System.Console.WriteLine("Output log is END!");
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                APLog.Print("ControllerInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.Info, ex.Message);
                _saveError = SaveResult.AccessError;

            }
            catch (PathTooLongException ex)
            {
                // PathTooLongException derives from IOException, so this catch must stay before
                // the general IOException catch, or the code will not compile.
                APLog.Print("ControllerInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.Info, ex.Message);
                _saveError = SaveResult.PathError;
            }
            catch (IOException ex)
            {
                APLog.Print("ControllerInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.Info, ex.Message);
                _saveError = SaveResult.IoError;
            }
        }

        /// <summary>
        /// 非同期でのCSV出力処理が終了したときに行う
        /// </summary>
        private void _wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            APLog.Print(APLog.LogType.TRACE, APLog.LogLevel.Info, "ControllerInnerCameraNumber._wpd_RunWorkerCompleted()");
            // Runs on the UI thread after _wpd_DoWork returns. Cancelled is true only when DoWork
            // set e.Cancel.
            if (e.Cancelled)
            {
                if (e.Error == null)
                {
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_CANCELED, SettingMessageResource.COM_MSG_CAPTION_SAVE_CANCELED,
                        MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }
                else
                {
                    // バックグランドで例外発生
                    throw e.Error;
                }
            }
            else
            {
                // _saveError was set by the worker before it finished. Ok shows nothing, IoError
                // and AccessError share the same failure message, and PathError shows the path
                // message.
                switch (_saveError)
                {
                    case SaveResult.Ok:
                        break;
                    case SaveResult.IoError:
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                        break;

                    case SaveResult.AccessError:
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                        break;

                    case SaveResult.PathError:
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_FILE_PASS_ERROR, SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR,
                            MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
                        break;

                    default:
                        break;
                }
            }
            // MessageBox.Show is modal, so the progress window closes only after any error message
            // has been dismissed.
            _progress.CloseProgressBar();
        }

        /// <summary>
        /// プログレスバーの変更
        /// </summary>
        private void _wpd_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The null check guards against progress reports arriving when no progress window has
            // been created.
            if (_progress != null)
            {
                _progress.ProgressChange(e.ProgressPercentage);
            }
        }

        #endregion
    }
}
