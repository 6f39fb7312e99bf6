/*
 * Settings panel that loads external-connection cameras from the database and lists them in a grid
 * where each camera can be given a number. Network MIC devices are left out, and VideoInsight
 * servers are left out unless the camera-management option is licensed. Edits are checked cell by
 * cell, and every row is checked again before export or commit. Numbers can be assigned
 * automatically, cleared, written to a CSV file by a BackgroundWorker under a progress dialog, or
 * stored in the database while the shared database semaphore is held. The CSV path shares state
 * with the worker: _csvData, _saveFileName and _csvCameraCount are filled on the UI thread before
 * the worker starts, and _saveError is set by the worker and read when it completes.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using MahApps.Metro.Controls;
using Microsoft.Win32;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// 
    /// This is the page for external connection camera number setting.
    /// 
    /// </summary>
    public partial class ExternalConnectionInnerCameraNumberSetting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// カメラ一覧をデータベースから取得形成
        /// </summary>
        private Collection<ExternalCameraListViewModel> _cameraList;

        /// <summary>
        /// カメラ番号情報一覧データベースから取得形成
        /// </summary>
        private Collection<ExternalCameraNumberSettingModel> _colExternalOperationCameraList = new Collection<ExternalCameraNumberSettingModel>();

        /// <summary>
        /// カメラ番号情報テーブルから作成したオブジェトモデルコレクション
        /// </summary>
        private Collection<ExternalCameraNumberSettingModel> _csvExternalOperationCameraData = new Collection<ExternalCameraNumberSettingModel>();

        /// <summary>
        /// Out CSV file.
        /// </summary>
        private int _csvCameraCount;

        /// <summary>
        /// CSV file data of the camera list output.
        /// </summary>
        private Collection<StringBuilder> _csvData;

        /// <summary>
        /// SaveFileDialog.
        /// </summary>
        Microsoft.Win32.SaveFileDialog _saveCameraDialog = new SaveFileDialog();

        /// <summary>
        /// Save file name.
        /// </summary>
        private string _saveFileName;

        /// <summary>
        /// Save error determination.
        /// </summary>
        private SaveResult _saveError;

        /// <summary>
        /// 外部連携のカメラ番号情報のCSVファイル保存先ディレクトリ（パス位置）
        /// </summary>
        private string _externalCameraNumberSaveDialogDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// 外部連携のカメラ番号情報のCSVファイル保存時のデフォルトファイル名
        /// </summary>
        private string _defaultSaveFileName;

        /// <summary>
        /// save dialog setteing.
        /// </summary>
        private const String DIALOG_FILTER_STRING = "csv files (*.csv)|*.csv";

        /// <summary>
        /// progress setting.
        /// </summary>
        private ProgressSetting _progress;

        /// <summary>
        /// Background worker for CSV save.
        /// </summary>
        private BackgroundWorker _bw;

        /// <summary>
        /// カメラ番号の最小値
        /// </summary>
        private const int MINI_NUMBER = 1;

        /// <summary>
        /// カメラ番号の最大値
        /// </summary>
        private const int MAX_NUMBER = 99999;

        /// <summary>
        /// カメラ番号の最大長
        /// </summary>
        private const int MAX_LENGTH = 5;

        /// <summary>
        /// カメラ番号の最小長
        /// </summary>
        private const int MINI_LENGTH = 1;

        /// <summary>
        /// The constructor.
        /// </summary>
        public ExternalConnectionInnerCameraNumberSetting()
        {
            // InitializeComponent has to run first because InitializeSetting uses
            // CameraNumDataGrid and EditBtnStackPanel, which it creates.
            this.InitializeComponent();

            // 初期設定
            InitializeSetting();

            UserDataModel user_Data = null;

            // Users whose record has AdminFlag 0 can view and edit numbers but cannot commit them,
            // so the confirm button is disabled. The click handler checks this again.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user_Data);

            if (user_Data.AdminFlag == 0)
            {
                this.btnSetCameraNumber.IsEnabled = false;
            }

        }

        /// <summary>
        /// Cell edit event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void CameraNumDataGrid_CellEditEnding(object sender, System.Windows.Controls.DataGridCellEditEndingEventArgs e)
        {
            TextBox textBox = e.EditingElement as TextBox;

            // An empty entry skips this handler entirely, so no validation or error flag change
            // happens here for it.
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                string editNum = textBox.Text;
                // Leading zeros are stripped so that "007" and "7" become the same string.
                // Duplicate checks compare display strings, so this matters. An entry of "000"
                // becomes "", which SetErrorColor treats as blank.
                editNum = editNum.TrimStart('0');

                ExternalCameraListViewModel editItem = e.Row.Item as ExternalCameraListViewModel;

                // The display value is stored before validation so an invalid entry stays visible
                // in the grid with its error flag.
                editItem.DispCameraNum = editNum;

                // カメラ番号チェック
                if (SetErrorColor(editNum, editItem) == false)
                {
                    // On a failed check the method returns before CameraNum is updated, so the row
                    // keeps its previous numeric value while showing the rejected text.
                    MessageBox.Show(SettingMessageResource.CON_CAM_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // The length check covers all-zero input such as "00", which trims to "" and has
                // nothing to convert.
                if (editNum.Length > 0)
                {
                    // This conversion is reached only after SetErrorColor has passed the text.
                    editItem.CameraNum = Convert.ToInt32(editNum);
                }
            }
        }

        /// <summary>
        /// 列ヘッダクリック時に昇順、降順ソートを行う
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void CameraNumDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            DataGridColumn clickedColumn = e.Column;
            // The cast works because the default view of the Collection built in InitializeSetting
            // is a ListCollectionView.
            ListCollectionView view = (ListCollectionView)CollectionViewSource.GetDefaultView(_cameraList);

            // カメラ番号の列がクリックされた場合
            if (clickedColumn.SortMemberPath == "DispCameraNum")
            {
                // Marking the event handled stops the DataGrid from applying its own sort to the
                // camera-number column.
                e.Handled = true;

                // The direction toggles from the column's current arrow. Ascending becomes
                // descending and descending becomes ascending. An unsorted column (null) keeps the
                // initial Descending, so the first click sorts descending.
                ListSortDirection direction = ListSortDirection.Descending;

                // 現在のソート方向が昇順である場合
                if (clickedColumn.SortDirection == ListSortDirection.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                // 現在のソート方向が降順である場合
                else if (clickedColumn.SortDirection == ListSortDirection.Descending)
                {
                    direction = ListSortDirection.Ascending;
                }

                // ソートの矢印表示をクリックされた列に移す
                clickedColumn.SortDirection = direction;

                // ビューのソート比較処理にカメラ番号の比較処理を設定
                view.CustomSort = new ExternalCameraNumNaturalComparer(direction);
            }
            // 他の列がクリックされた場合
            else
            {
                // ビューのソート比較処理を無しにする
                view.CustomSort = null;
            }
        }

        /// <summary>
        /// カメラ番号自動付与ボタン
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void btnAutoCameraNumber_Click(object sender, RoutedEventArgs e)
        {
            // Nothing changes unless the user confirms with OK.
            MessageBoxResult result = MessageBox.Show(SettingMessageResource.CON_CAM_MSG_GIVING, SettingMessageResource.CON_CAM_MSG_GIVING_TITLE, MessageBoxButton.OKCancel, MessageBoxImage.Question);

            if (result == MessageBoxResult.OK)
            {
                int itemNum = 1;

                // Numbers follow the grid's current view order, not the underlying collection
                // order. With three rows shown, they get 1, 2 and 3 from top to bottom, and any
                // error flags are cleared because the new numbers are unique.
                foreach (ExternalCameraListViewModel item in CameraNumDataGrid.Items)
                {
                    item.CameraNum = itemNum;
                    item.DispCameraNum = itemNum.ToString("d");
                    item.IsNotEdit = false;
                    itemNum++;
                }
            }
        }

        /// <summary>
        /// カメラ番号全消去ボタン
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void btnAllClearCameraNumberList_Click(object sender, RoutedEventArgs e)
        {
            // All rows are reset to blank with no confirmation. CameraNum 0 matches the value used
            // for unnumbered cameras when loading, and nothing reaches the database until the
            // confirm button is used.
            foreach (ExternalCameraListViewModel item in CameraNumDataGrid.Items)
            {
                item.CameraNum = 0;
                item.DispCameraNum = string.Empty;
                item.IsNotEdit = false;
            }
        }

        /// <summary>
        /// カメラ番号付与結果CSV出力ボタン
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private void btnSaveCameraNumberList_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFORMATION3, "ExternalInnerCameraNumber.btnSaveCameraNumberList_Click()");
            // Export is refused while any row is out of range or duplicated, so the CSV never
            // contains numbers that would fail the same check on commit.
            if (ErrorCheck() == false)
            {
                // カメラ番号チェックエラーメッセージ表示
                MessageBox.Show(SettingMessageResource.CON_CAM_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // CSVデータ保存領域初期化
            if (_csvExternalOperationCameraData != null)
            {
                _csvExternalOperationCameraData.Clear();
            }
            // The count is reset here and set again by CreateCsvCollection, which the worker later
            // uses as the progress denominator.
            _csvCameraCount = 0;

            // 保存ファイル名はデフォルトと同じにする
            this._saveCameraDialog.FileName = this._defaultSaveFileName;
            this._saveCameraDialog.InitialDirectory = this._externalCameraNumberSaveDialogDirectory;
            this._saveCameraDialog.Title = SettingMessageResource.COM_MSG_CAPTION_SAVE;

            Nullable<bool> result = _saveCameraDialog.ShowDialog();
            if (result == true)
            {
                // CSVデータの作成とバックグラウンド処理の開始
                this._csvData = CreateCsvCollection();
                this._saveFileName = _saveCameraDialog.FileName;

                using (this._bw = new BackgroundWorker())
                {
                    // プロパティ設定
                    this._bw.WorkerReportsProgress = true;
                    this._bw.WorkerSupportsCancellation = true;

                    // event handler
                    this._bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_wpd_RunWorkerCompleted);
                    this._bw.ProgressChanged += new ProgressChangedEventHandler(_wpd_ProgressChanged);
                    this._bw.DoWork += new DoWorkEventHandler(_wpd_DoWork);

                    // The progress dialog is opened here and closed in _wpd_RunWorkerCompleted;
                    // _wpd_ProgressChanged updates it in between.
                    this._progress = new ProgressSetting();

                    Window window = Window.GetWindow(this);

                    this._progress.ShowProgressBar(window, SettingMessageResource.CON_CAMERA_PROGRESS_SAVING_DATA, null);

                    // RunWorkerAsync returns at once. DoWork runs on a thread-pool thread, while
                    // ProgressChanged and RunWorkerCompleted are raised back on the UI thread.
                    this._bw.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// カメラ番号確定ボタン
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">イベント引数</param>
        private async void btnSetCameraNumber_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore is shared with other settings code that uses the database. Awaiting it
            // keeps the UI responsive while another holder finishes, and the finally block
            // releases it on every early return.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try {
                APLog.Print("TRACE", APLog.LogLevel.INFORMATION3, "ExternalInnerCameraNumber.btnSetCameraNumber_Click()");

                //権限を確認し、権限がなければ「登録できません」を表示
                UserDataModel user_Data = null;

                // Permission is checked again at commit time, not only through the button's
                // enabled state set in the constructor.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user_Data);
                if (user_Data.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // カメラ番号チェック
                if (ErrorCheck() == false)
                {
                    // カメラ番号チェックエラーメッセージ表示
                    MessageBox.Show(SettingMessageResource.CON_CAM_MSG_NUMBER_ERROR, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // ArcPrivacyGuardのチェック
                if (CheckaiPrivacyGuardMain())
                {
                    //AIPrivacyGuard が無効になります。本設定終了後に AIPrivacyGuard 用設定を再入力してください。
                    ASMMessageBox ddlg = new ASMMessageBox(SettingMessageResource.SETUP_WARNING_CANNOT_DISPLAY_AIPRIVACY_GUARD, ""
                        , MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.Cancel, Window.GetWindow(this), false);
                    ddlg.ShowDialog();
                    if (ddlg.Result == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }

                // カメラ番号情報テーブルに格納するオブジェクトモデルコレクションを作成
                Collection<ExternalCameraNumberSettingModel> _colCameraNumberInfo = new Collection<ExternalCameraNumberSettingModel>();

                foreach (ExternalCameraListViewModel item in CameraNumDataGrid.Items)
                {
                    ExternalCameraNumberSettingModel cameraNumberInfo = new ExternalCameraNumberSettingModel();
                    // The newly created model is replaced at once by the row's own CameraData,
                    // loaded in GetCameraNumberInfoList, so each row's loaded data is reused with
                    // only ExternalCameraId changed.
                    cameraNumberInfo = item.CameraData;

                    //画面表示選択番号が空白のものは、カメラ番号情報テーブルに格納しない
                    if (item.DispCameraNum.Length > 0)
                    {
                        //画面表示選択番号が入っているものは、カメラ番号情報テーブルに格納する
                        cameraNumberInfo.ExternalCameraId = Convert.ToInt32(item.DispCameraNum);
                        _colCameraNumberInfo.Add(cameraNumberInfo);
                    }
                }

                // カメラ番号情報テーブルにカメラ番号を格納するコマンド
                ASDBRemoteObjectWrapper.SetExternalCamera(_colCameraNumberInfo);

                // 処理が終了したら、 _dbUnsyncFlg（データベース未同期フラグ）を設定する
                MasterWindow._dbUnsyncFlg = true;
            }
            finally {
                // Released in finally so an exception or early return cannot leave the semaphore
                // held.
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        private void InitializeSetting()
        {
            // コレクションを作成
            _cameraList = new Collection<ExternalCameraListViewModel>();

            // CollectionViewを作成してDataGridにバインドする
            ICollectionView v = CollectionViewSource.GetDefaultView(_cameraList);
            // The grid binds through the default view, so sorting and the view order used by the
            // buttons come from this view.
            this.CameraNumDataGrid.DataContext = v;

            GetCameraNumberInfoList();

            // ソート順設定
            // 第１ソートは「カメラ番号」
            v.SortDescriptions.Add(new SortDescription("CameraNum", ListSortDirection.Ascending));
            // 第２ソートは「呼出名称」
            v.SortDescriptions.Add(new SortDescription("EquipmentName", ListSortDirection.Ascending));
            // 第３ソートは「カメラ名称」
            v.SortDescriptions.Add(new SortDescription("CameraID", ListSortDirection.Ascending));

            // With no cameras to edit, the whole edit button panel is disabled.
            if (CameraNumDataGrid.Items.Count == 0)
            {
                EditBtnStackPanel.IsEnabled = false;
            }

            // CSVDefaultSaveFileName.
            this._defaultSaveFileName = ConstantManager.Instance.GetAsString("SaveCameraNumberFileName");

            // CSV file save.
            InitializesSveCameraDialog();

        }

        /// <summary>
        /// カメラ番号情報取得
        /// </summary>
        private void GetCameraNumberInfoList()
        {
            APLog.Print("TRACE", APLog.LogLevel.INFORMATION3, "ExternalInnerCameraNumber.GetCameraNumberInfoList()");
            // カメラ番号情報一覧をデータベースから取得
            if (ASDBRemoteObjectWrapper.GetExternalCamera(ref this._colExternalOperationCameraList) == 0)
            {
                _cameraList.Clear();

                // StreamMICは、外部連携の対象外
                foreach (ExternalCameraNumberSettingModel cameraItem in _colExternalOperationCameraList)
                {
                    // ネットワークMICの場合、外部連携の対象外
                    if (MicInfoManager.Instance.CheckNetworkMic(cameraItem.EquipmentCatalogName, cameraItem.EquipmentVersion) == true)
                    {
                        continue;
                    }
                    if (MicInfoManager.Instance.CheckNetworkMic(cameraItem.CameraCatalogName, cameraItem.CameraVersion) == true)
                    {
                        continue;
                    }
                    // VideoInsight server equipment is listed only when the CameraManagement
                    // option is licensed. This costs one extra database lookup per remaining
                    // camera.
                    if (CheckVIServer(cameraItem.EquipmentId) == true)
                    {
                        if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.CameraManagement))
                        {
                            continue;
                        }
                    }

                    // An ExternalCameraId of 0 means no number is assigned and is shown as blank.
                    // For example, 12 displays as "12" and 0 displays as "".
                    int number = cameraItem.ExternalCameraId;
                    string dispNumber = string.Empty;
                    if (number != 0)
                    {
                        dispNumber = cameraItem.ExternalCameraId.ToString("d");
                    }

                    ExternalCameraListViewModel CameraListItem = new ExternalCameraListViewModel();
                    CameraListItem.CameraID = cameraItem.CameraId;
                    CameraListItem.CameraNum = number;
                    CameraListItem.DispCameraNum = dispNumber;
                    CameraListItem.EquipmentName = cameraItem.EquipmentName;
                    CameraListItem.CameraName = cameraItem.CameraName;
                    // CameraData keeps the loaded model so the confirm button can write it back
                    // with the new number.
                    CameraListItem.CameraData = cameraItem;

                    _cameraList.Add(CameraListItem);
                }
            }
        }

        /// <summary>
        /// VI server接続チェック
        /// </summary>
        /// <param name="equipmentID">機種ID</param>
        /// <returns>VI serverの場合true</returns>
        private bool CheckVIServer(int equipmentID)
        {
            bool ret = false;

            // 機種情報基本テーブルから情報を取得
            EquipmentModel equipmentInfoOnTable = null;
            ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref equipmentInfoOnTable);

            // VideoInsight server equipment is recognised only by an exact match on its display
            // catalog name.
            if (equipmentInfoOnTable.DispCatalogName == "VideoInsight IP Server")
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Error color setting.
        /// </summary>
        /// <param name="cameraNum">Camera number.</param>
        /// <param name="editItem">Selected camera.</param>
        private bool SetErrorColor(string cameraNum, ExternalCameraListViewModel editItem)
        {
            bool ret = true;

            //エラーチェック
            if (cameraNum == "")
            {
                //空白の場合、エラーでない      
                editItem.IsNotEdit = false;
            }
            else
            {
                // カメラ番号のバウンダリチェック
                CheckCuOperationNumber checkCuOperationNumber = new CheckCuOperationNumber(cameraNum, MINI_NUMBER, MAX_LENGTH);

                if (checkCuOperationNumber.CheckInputData() == false)
                {
                    ret = false;
                    editItem.IsNotEdit = true;
                }
                else
                {
                    editItem.IsNotEdit = false;
                }

                //重複チェック
                foreach (ExternalCameraListViewModel i in CameraNumDataGrid.Items)
                {
                    //自分以外のデータ
                    if (i.CameraID != editItem.CameraID)
                    {
                        //重複していればエラー
                        if (i.DispCameraNum == cameraNum)
                        {
                            i.IsNotEdit = true;
                            editItem.IsNotEdit = true;
                            ret = false;
                        }
                        else
                        {
                            i.IsNotEdit = false;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// All data checking.
        /// </summary>
        private bool ErrorCheck()
        {
            Collection<string> colCheck = new Collection<string>();

            // Unlike SetErrorColor, this check only answers pass or fail and changes no row flags.
            foreach (ExternalCameraListViewModel i in CameraNumDataGrid.Items)
            {
                // カメラ番号カラムの値はnullにならないので文字列で判定
                if (i.DispCameraNum != "")
                {

                    // カメラ番号のバウンダリチェック
                    CheckCuOperationNumber checkCuOperationNumber = new CheckCuOperationNumber(i.DispCameraNum, MINI_NUMBER, MAX_LENGTH);

                    // Rows are scanned in view order and the first failure returns false. For
                    // values "3", "" and "3", the blank is skipped and the second "3" is already
                    // in colCheck, so the check fails.
                    if (checkCuOperationNumber.CheckInputData() == true)
                    {
                        // ここから重複チェック
                        if (!colCheck.Contains(i.DispCameraNum.ToString()))
                        {
                            // 重複していない場合、データをリストに追加
                            colCheck.Add(i.DispCameraNum);
                        }
                        else
                        {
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
        /// aipriバシーガード設定エラーがないかを確認する
        /// </summary>
        private bool CheckaiPrivacyGuardMain()
        {
            bool result = false;
            if (CameraNumDataGrid.Items != null)
            {
                foreach (ExternalCameraListViewModel i in CameraNumDataGrid.Items)
                {
                    // Only rows with a number are considered, because only they are stored on
                    // commit. Each considered row costs a database lookup.
                    if (i.DispCameraNum.Length > 0)
                    {
                        CameraModel selectedCamera = new CameraModel();
                        ASDBRemoteObjectWrapper.GetCameraInfo(i.CameraID, ref selectedCamera);
                        if (selectedCamera != null)
                        {
                            // A camera counts only if its equipment type is "Recorder" and its
                            // AIPrivacyGuard value is 1. The loop stops at the first match.
                            if ("Recorder" == EquipmentManager.Instance.GetInfo(selectedCamera.EquipmentId, "Type", null))
                            {
                                if (selectedCamera.AIPrivacyGuard == 1)
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// CSVファイルの保存ダイアログ
        /// </summary>
        private void InitializesSveCameraDialog()
        {
            // 保存ファイル名はデフォルトと同じにする
            this._saveCameraDialog.FileName = this._defaultSaveFileName;

            // Set Save dialog directory
            this._saveCameraDialog.InitialDirectory = this._externalCameraNumberSaveDialogDirectory;

            // Set filter for file extension and default file extension
            this._saveCameraDialog.OverwritePrompt = false;
            this._saveCameraDialog.Filter = DIALOG_FILTER_STRING;
            // When the user types a name without an extension, the dialog appends .csv.
            this._saveCameraDialog.DefaultExt = "csv";
        }

        /// <summary>
        /// CSVデータ作成
        /// </summary>
        private Collection<StringBuilder> CreateCsvCollection()
        {
            APLog.Print("TRACE", APLog.LogLevel.INFORMATION3, "ExternalInnerCameraNumber.CreateCsvCollection()");
            Collection<StringBuilder> csvData = new Collection<StringBuilder>();

            // The row count becomes the denominator for the worker's progress percentage.
            _csvCameraCount = CameraNumDataGrid.Items.Count;

            foreach (ExternalCameraListViewModel item in CameraNumDataGrid.Items)
            {
                // 出力CSVファイルに保存する値をカンマ()区切りにして結合
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                // Each row gives one line of camera number, equipment name and camera name in view
                // order, with no header. Values are written as they are, without quoting.
                stringBuilder.Append(item.DispCameraNum);
                stringBuilder.Append(",");
                stringBuilder.Append(item.EquipmentName);
                stringBuilder.Append(",");
                stringBuilder.Append(item.CameraName);

                csvData.Add(stringBuilder);
            }

            return csvData;
        }

        /// <summary>
        /// CSV File save.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void _wpd_DoWork(object sender, DoWorkEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFORMATION3, "ExternalInnerCameraNumber._wpd_DoWork()");
            // The worker waits one second before it starts writing.
            Thread.Sleep(1000);
            int g = _csvCameraCount;

            StreamWriter newCsvFile = null;

            try
            {
                _saveError = SaveResult.Ok;

                //Progress bar 0.
                int progressPercentage = 0;
                this._bw.ReportProgress(progressPercentage);

                // CSVファイルを開く
                newCsvFile = new StreamWriter(_saveFileName, false, Encoding.Default);

                int csvCount = this._csvData.Count;

                int recordNumber = 0;

                // CSVファイルにデータを保存
                foreach (StringBuilder data in this._csvData)
                {
                    // Cancel end.
                    if (this._bw.CancellationPending)
                    {
                        e.Cancel = true;
                        newCsvFile.Close();
                        newCsvFile.Dispose();
                        newCsvFile = null;
                        return;
                    }

                    try
                    {
                        newCsvFile.WriteLine(data.ToString());
                        // Flushing after every line means an I/O failure partway through still
                        // leaves the earlier lines on disk.
                        newCsvFile.Flush();
                    }
                    catch (IOException IOException)
                    {
                        APLog.Print("ExternalInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.INFORMATION3, IOException.Message);
                        // A write failure is recorded and the method returns early.
                        // RunWorkerCompleted then reports it through _saveError rather than
                        // e.Error.
                        _saveError = SaveResult.IoError;
                        newCsvFile.Close();
                        newCsvFile.Dispose();
                        newCsvFile = null;
                        return;
                    }

                    progressPercentage++;

                    recordNumber++;

                    //Progress update.
                    this._bw.ReportProgress((int)(progressPercentage * 100d / g));

                }// end of foreach data in this.csvData

                //Progress bar max.
                this._bw.ReportProgress(100);

                //Close CSV file.
                newCsvFile.Close();
                newCsvFile.Dispose();
                newCsvFile = null;

                Console.WriteLine("Output log is END!");
            }
            catch (UnauthorizedAccessException unauthorizedAccessException)
            {
                APLog.Print("ExternalInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.INFORMATION3, unauthorizedAccessException.Message);
                _saveError = SaveResult.AccessError;
            }
            catch (PathTooLongException pathTooLongException)
            {
                APLog.Print("ExternalInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.INFORMATION3, pathTooLongException.Message);
                _saveError = SaveResult.PathError;
            }
            catch (IOException IOException)
            {
                APLog.Print("ExternalInnerCameraNumber._wpd_DoWork()", APLog.LogLevel.INFORMATION3, IOException.Message);
                _saveError = SaveResult.IoError;
            }

        }// end of _wpd_DoWork()

        /// <summary>
        /// CSV work finished.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void _wpd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFORMATION3, "ExternalInnerCameraNumber._wpd_RunWorkerCompleted()");
            //If e.Cancelled is true, the save was canceled
            if (e.Cancelled)
            {
                // if e.Error is null, the Cancel button or closed button is clicked
                if (e.Error == null)
                {
                    MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_CANCELED, SettingMessageResource.COM_MSG_CAPTION_SAVE_CANCELED,
                            MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                else
                {
                    throw e.Error;
                }
            }
            // e.Cancel is false
            else
            {
                // SaveResult.Ok shows no message. IoError and AccessError share the same failure
                // message, while PathError shows a separate path message.
                switch (_saveError)
                {
                    // IO Error
                    case SaveResult.IoError:
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        break;

                    case SaveResult.AccessError:
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_SAVE_FAILED, SettingMessageResource.COM_MSG_CAPTION_SAVE_FILE_ERR,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        break;

                    case SaveResult.PathError:
                        MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_FILE_PASS_ERROR, SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR,
                            MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                }
            }

            // Closes the progress dialog opened in btnSaveCameraNumberList_Click.
            this._progress.CloseProgressBar();

        }// end of _wpd_RunWorkerCompleted()

        /// <summary>
        /// CSV save progress change.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void _wpd_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The guard covers a progress report raised when no dialog
            // object exists.
            if (this._progress != null)
            {
                this._progress.ProgressChange(e.ProgressPercentage);
            }

        }// end of _wpd_ProgressChanged()

        /// <summary>
        /// CSV file save result.
        /// </summary>
        private enum SaveResult
        {
            /// <summary>
            /// DoWork resets the result to Ok at the start of each save, so a previous error does
            /// not carry over.
            /// </summary>
            Ok,
            IoError,
            AccessError,
            PathError
        } // end of enum SaveResult
    }
}
