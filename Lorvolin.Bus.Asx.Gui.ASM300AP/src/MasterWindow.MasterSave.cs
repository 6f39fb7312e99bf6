/*
 * Backs up the master database for an administrator and provides small helpers used elsewhere in
 * the main window. masterSave first checks admin rights and finds this PC's MAC address. It then
 * uses a shared exclusion file as a lock, so only one PC saves at a time: a lock from another PC
 * is honoured for one hour. Next it keeps one older copy of the backup and starts a
 * WorkProgressDialog worker that saves into a temp file. The worker runs while it holds the shared
 * database semaphore and the window ignores mouse input. The other helpers pick free Task slots,
 * fill in default AI/VMD names, detect an open EquipmentProgressView, connect to the license
 * server and carry AUX event data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using ACCOUNT = Lorvolin.Bus.Asx.FW.Account;
using SettingAssistant = Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.NotifySettingsAssistant;
using ResRes = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{

    /// <summary>
    /// MasterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterWindow : MahApps.Metro.Controls.MetroWindow, System.Windows.Forms.IWin32Window
    {
        #region Data member

        /// <summary>
        /// プログレスバー残時間表示件数
        /// </summary>
        private static int ProgressCount = 0;

        /// <summary>
        /// Registered with MasterWindow as owner and a default of false; nameof keeps the
        /// registered name equal to the property name.
        /// </summary>
        public static readonly DependencyProperty IsFullscreenModeProperty = DependencyProperty.Register(nameof(IsFullscreenMode), typeof(bool), typeof(MasterWindow), new PropertyMetadata(false));

        private static System.Timers.Timer _DBSyncCheckTimer = null;

        /// <summary>
        /// Built once when the type is initialised, with an explicit backslash between the
        /// configured folder and the file name.
        /// </summary>
        private static string _masterDBpath = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsString("CSVFilePath") + "\\" + "masterDB.bak";

        /// <summary>
        /// 機器更新中断フラグ
        /// </summary>
        public static bool _updateCancel = false;
        /// <summary>
        /// マスターDBバックアップ実行中フラグ
        /// </summary>
        public static bool _masterSaving = false;
        /// <summary>
        /// デバイス情報同期状態フラグ
        /// </summary>
        public static bool _dbUnsyncFlg = false;
        /// <summary>
        /// デバイス情報同期確認失敗フラグ
        /// </summary>
        public static bool _dbsyncErr = false;

        /// <summary>
        /// 同時接続数取得ロックオブジェクト
        /// </summary>
        private static object _lockGetCameraLicense = new object();

        /// <summary>
        /// 落ちて良いか
        /// </summary>
        public static bool _mainShutDownMiddle = false;


        /// <summary>
        /// 検索結果の定期更新有無
        /// </summary>
        private static bool _checkSearchEquipment = false;

        /// <summary>
        /// 機器設定の定期更新有無
        /// </summary>
        private static bool _checkEquipment = false;

        /// <summary>
        /// 地図の機器ツリー更新有無
        /// </summary>
        private static bool _checkMapEquipment = false;

        #endregion Data member

        /// <summary>
        /// マスター保存処理
        /// </summary>
        private async void masterSave()
        {
            // The reflected type and method name form the log source prefix used by every log line
            // in this method.
            MethodBase mb = MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Detail, "Start");

            // GetUserInfo fills dataModel through the ref argument, using the sequence number of
            // the logged-on user.
            UserDataModel dataModel = null;
            ASDBRemoteObjectWrapper.GetUserInfo(
                ACCOUNT.PermissionController.Instance.LogOnUserInfo.UserSeq,
                ref dataModel);

            // An AdminFlag of 0 means the user is not an administrator. The user gets a message,
            // the sync-error flag is raised and nothing is saved.
            if (dataModel.AdminFlag == 0)
            {
                MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                _dbsyncErr = true;
                return;
            }

            // CSVFilePath is joined without a separator here, so the setting has to end with one
            // for these files to sit inside that folder.
            string masterDB = FW.Common.ConstantManager.Instance.GetAsString("CSVFilePath") + @"masterDB.bak";
            string oldmasterDB = FW.Common.ConstantManager.Instance.GetAsString("CSVFilePath") + @"masterDB_old.bak";
            string exclusionFilePath = FW.Common.ConstantManager.Instance.GetAsString("CSVFilePath") + @"exclusion.dat";
            // The worker writes the backup to this file in the user's temp folder, not straight
            // into the CSV folder.
            string saveDBFile = Path.GetTempPath() + @"mastersaveDBTmp.bak";
            string myMacAddress = string.Empty;

            try
            {
                // MACアドレスの取得
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Detail, "call GetAllNetworkInterfaces");
                // Takes the first non-loopback, non-tunnel adapter whose address prints as 12 hex
                // characters, which is a 6-byte MAC. Adapters with other lengths are logged and
                // skipped, and the last value read stays in myMacAddress if none matches.
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        myMacAddress = nic.GetPhysicalAddress().ToString();
                        if (myMacAddress.Length == 12)
                        {
                            break;
                        }
                        else
                        {
                            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Detail, "continue: " + nic.Name + ":" + nic.Description);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                APLog.PrintEx(
                    mb.ReflectedType.Name + "." + mb.Name,
                    APLog.LogLevel.FatalError,
                    string.Format("ex={0}", e));
                this.dispProcErrorMessage(1);
                return;
            }
            // The progress bar opens only after the MAC lookup succeeds. Every failure path below
            // closes it before showing an error. Pressing cancel calls MasterSaveCancel.
            _progress = new ProgressSetting();
            Window master = GetWindow(this);
            _progress.ShowProgressBar(master,
                SettingMessageResource.MNT_CTL_MNG_PROG_SAVE, new ProgressSetting.DelegateCanceled(MasterSaveCancel));

            StreamWriter sw1 = null;
            StreamReader sr1 = null;
            FileStream fs = null;
            int sr1Flg = -1;
            string macAddress = string.Empty;
            try
            {
                // OpenOrCreate creates an empty lock file on first use. ReadWrite lets one stream
                // serve both the ownership check and the write of this PC's MAC.
                fs = new FileStream(exclusionFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch (IOException ie)
            {
                _progress.CloseProgressBar();
                // The unchecked cast turns the negative HResult into its 0x8007xxxx form. For
                // example, -2147024843 becomes 0x80070035 and falls in the first range, which
                // shows the COMMON_0016 message instead of the generic error.
                uint uhr = unchecked((uint)ie.HResult);
                if ((0x80070035 <= uhr && uhr <= 0x8007003C) ||
                    (0x80070040 <= uhr && uhr <= 0x80070047)
                    )
                {
                    this.dispProcErrorMessageAny(ResRes.COMMON_0016, ResRes.COMMON_0014, 1);
                    return;
                }
                else
                {
                    this.dispProcErrorMessage(1);
                    return;
                }
            }
            catch (Exception)
            {
                _progress.CloseProgressBar();
                this.dispProcErrorMessage(1);
                return;
            }
            try
            {
                sr1 = new StreamReader(fs);
            }
            catch (Exception)
            {
                _progress.CloseProgressBar();
                fs.Close();
                fs.Dispose();
                fs = null;
                this.dispProcErrorMessage(1);
                return;
            }

            try
            {
                // Peek returns -1 only for an empty file. That value later decides whether this PC
                // writes its own MAC.
                sr1Flg = sr1.Peek();
                //ファイルの中身が空でない場合
                if (sr1Flg != -1)
                {
                    // Only the first line is compared. If it equals this PC's MAC, the save
                    // continues and the file is left unchanged.
                    macAddress = sr1.ReadLine();
                    //ファイルのmac文字列と起動したPCのmac文字列と比較する
                    if (myMacAddress != macAddress)
                    {
                        // The file's age is measured from its last write. A file written 30
                        // minutes ago gives TotalHours 0.5 and blocks the save, while one written
                        // 2 hours ago counts as stale.
                        DateTime lastupdate = File.GetLastWriteTime(exclusionFilePath);
                        TimeSpan ts = DateTime.Now.Subtract(lastupdate);
                        //ファイルの更新が1時間以内ならメッセージを出して閉じる
                        if (ts.TotalHours >= 1)
                        {
                            //1時間以上たっていたら空とみなす
                            try
                            {
                                //読み込みファイルをクリア
                                sr1.Close();
                                sr1.Dispose();
                                sr1 = null;
                                fs.Close();
                                fs.Dispose();
                                fs = null;
                                // A stale lock from another PC is deleted and recreated empty.
                                // Setting sr1Flg back to -1 makes the next block write this PC's
                                // MAC.
                                File.Delete(exclusionFilePath);
                                fs = new FileStream(exclusionFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                sr1 = new StreamReader(fs);
                                sr1Flg = -1;
                            }
                            catch (Exception)
                            {
                                if (fs != null)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }
                                _progress.CloseProgressBar();
                                this.dispProcErrorMessage(1);
                                return;
                            }
                        }
                        else
                        {
                            // Another PC's lock is less than an hour old, so the streams are
                            // released and the COMMON_0015 message is shown.
                            _progress.CloseProgressBar();
                            sr1.Close();
                            sr1.Dispose();
                            sr1 = null;
                            fs.Close();
                            fs.Dispose();
                            fs = null;
                            this.dispProcErrorMessageAny(ResRes.COMMON_0015, ResRes.COMMON_0014, 1);
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
                _progress.CloseProgressBar();
                sr1.Close();
                sr1.Dispose();
                sr1 = null;
                fs.Close();
                fs.Dispose();
                fs = null;
                this.dispProcErrorMessage(1);
                return;
            }

            //排他ファイルが空の場合
            if (sr1Flg == -1)
            {
                try
                {
                    // The writer wraps the same stream. The file is empty at this point, so the
                    // MAC becomes its first line.
                    sw1 = new StreamWriter(fs);
                }
                catch (Exception)
                {
                    _progress.CloseProgressBar();
                    sr1.Close();
                    sr1.Dispose();
                    sr1 = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                    this.dispProcErrorMessage(1);
                    return;
                }
                try
                {
                    sw1.WriteLine(myMacAddress);
                }
                catch (Exception)
                {
                    _progress.CloseProgressBar();
                    sw1.Close();
                    sw1.Dispose();
                    sw1 = null;
                    sr1.Close();
                    sr1.Dispose();
                    sr1 = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                    this.dispProcErrorMessage(1);
                    return;
                }
                // Closing the writer flushes the MAC to disk. From then on other PCs see this PC
                // as the lock owner.
                sw1.Close();
                sw1.Dispose();
                sw1 = null;
            }

            // The lock rests on the file's content and age, not on an open handle, so the file is
            // closed before the long save begins.
            sr1.Close();
            sr1.Dispose();
            sr1 = null;
            fs.Close();
            fs.Dispose();
            fs = null;

            //MasterDataが存在する場合
            if (File.Exists(masterDB))
            {
                // File.Copy without overwrite throws if the target exists, so the older generation
                // is deleted first. Afterwards masterDB_old.bak holds the previous masterDB.bak,
                // which itself is not changed here.
                if (File.Exists(oldmasterDB))
                {
                    //世代バックアップが存在する場合、削除する
                    try
                    {
                        File.Delete(oldmasterDB);
                    }
                    catch (Exception)
                    {
                        _progress.CloseProgressBar();
                        this.dispProcErrorMessage(1);
                        return;
                    }
                }

                //マスターデータの保存
                try
                {
                    //前世代データの保存
                    File.Copy(masterDB, oldmasterDB);
                }
                catch (Exception)
                {
                    _progress.CloseProgressBar();
                    this.dispProcErrorMessage(1);
                    return;
                }
            }

            // The handlers are attached and the save path set before RunWork, so the worker sees
            // its target file and reports progress from the start.
            using (_wpd = new GuiLib.WorkProgressDialog())
            {
                this.Cursor = Cursors.Wait;

                _wpd.ProgressChanged += this._wpd_ProgressChangedSave;
                _wpd.RunWorkerCompleted += this._wpd_RunWorkerCompleted;

                _maintenance.SetSaveFilePath(saveDBFile);
                // The temp file path and the dialog are passed along, tying the save work to this
                // dialog's progress and completion events.
                _check.SaveMasterDBData(saveDBFile, _wpd);
                task_mode = 1;   //「マスター更新」

                // The method yields to its caller until the shared database semaphore is free.
                // Only then is input blocked and the worker started.
                await SettingAssistant.SemaphoreDataBaseAccess.WaitAsync();

                // Mouse input to the window is turned off while the save runs.
                GetWindow(this).IsHitTestVisible = false;

                // The flag is raised right before the worker starts, so other code can see that a
                // backup is in progress.
                _masterSaving = true;

                _wpd.RunWork();
            }

            // Runs after the using block has disposed _wpd.
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Passed as the progress bar's cancel delegate. It asks the remote DB maintenance object
        /// to stop the save and then cancels the local worker dialog.
        /// </summary>
        private void MasterSaveCancel()
        {
            Logic.SMRemoteObject.SMRemoteObjectManager.Instance.DBMaintenance.SaveDBDataCancel();
            _wpd.cancel();
        }

        /// <summary>
        /// CM側で指定したAI/VMD名称のデフォルト値を設定する
        /// </summary>
        private void SetAiVmdAlarmName()
        {
            //AI/VMDユーザ定義設定取得
            List<IvmdUserDefinedModel> data = new List<IvmdUserDefinedModel>();
            // The array is sized 16, matching the 16 entries requested below. Only entries whose
            // name was blank are stored in it.
            IvmdUserDefinedModel[] Ary = new IvmdUserDefinedModel[16];

            int count = 0;
            // Fills data with the user-defined AI/VMD settings, asking for 16 entries.
            ASDBRemoteObjectWrapper.GetIvmdUserDefined(ref data, 16);

            foreach (IvmdUserDefinedModel model in data)
            {
                // Only blank or whitespace names are replaced. IDs 1 to 16 get their matching
                // default resource string, and any other ID gets an empty string.
                if (String.IsNullOrWhiteSpace(model.ItemName))
                {
                    switch (model.IvmdUserDefinedId)
                    {
                        case 1:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0001;
                            break;
                        case 2:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0002;
                            break;
                        case 3:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0003;
                            break;
                        case 4:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0004;
                            break;
                        case 5:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0005;
                            break;
                        case 6:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0006;
                            break;
                        case 7:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0007;
                            break;
                        case 8:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0008;
                            break;
                        case 9:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0009;
                            break;
                        case 10:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0010;
                            break;
                        case 11:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0011;
                            break;
                        case 12:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0012;
                            break;
                        case 13:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0013;
                            break;
                        case 14:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0014;
                            break;
                        case 15:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0015;
                            break;
                        case 16:
                            model.ItemName = SettingResource.AICAMRA_SETTING_INNER_DEFAULT_NAME_0016;
                            break;
                        default:
                            model.ItemName = "";
                            break;
                    }
                    // Entries are packed from index 0, so count is both the number of changed
                    // entries and the next free slot.
                    Ary[count] = model;
                    count++;
                }
            }

            //既存DBの表示項目名称が空白の場合、リソースの定義値を設定する
            if (count >= 1)
            {
                // 要素数を減らす
                System.Array.Resize(ref Ary, count);

                // Only changed entries are written back. For example, if IDs 3 and 7 were blank,
                // the array is resized to 2 and just those two are updated.
                ASDBRemoteObjectWrapper.UpdateIvmdUserDefined(Ary);
            }
        }
        /// <summary>
        /// 空きのインデックスが見つかるまで Task を監視する
        /// </summary>
        /// <param name="arrayTask">Task の配列</param>
        /// <param name="msec">見つかるまでの最大待機時間</param>
        /// <returns>空きのインデックス</returns>
        private int WaitFreeIndex(Task[] arrayTask, int msec)
        {
            //---------------------------------------
            // 入力パラメータ引数チェック
            //---------------------------------------
            if (arrayTask == null)
            {
                // A null array has no slot to offer, so the method returns -1.
                return -1;
            }

            // An empty or finished slot is returned at once without waiting.
            int index = GetFreeIndex(arrayTask);

            if (index < 0)
            {
                // This line is reached only when every slot holds a running task, so WaitAny never
                // sees a null element. It returns the index of the first task to finish within
                // msec, or -1 on timeout. For example, with three running tasks where the second
                // ends after 200 ms of a 500 ms wait, the result is 1.
                index = Task.WaitAny(arrayTask, msec);
            }

            return index;
        }
        /// <summary>
        /// 全ての切換完了まで待つ
        /// </summary>
        /// <param name="arrayTask">Task の配列</param>
        /// <param name="msec">見つかるまでの最大待機時間</param>
        /// <returns>全て完了かどうか</returns>
        private bool WaitAllSwitchingCompleted(Task[] arrayTask, int msec)
        {
            //---------------------------------------
            // 入力パラメータ引数チェック
            //---------------------------------------
            if (arrayTask == null)
            {
                return false;
            }
            // Null slots are removed because Task.WaitAll rejects null elements. If every slot is
            // null, the empty array makes WaitAll return true at once.
            arrayTask = arrayTask.Where(x => x != null).ToArray();

            // Returns false if any task is still running after msec. A faulted or canceled task
            // makes WaitAll throw an AggregateException instead.
            return Task.WaitAll(arrayTask, msec);
        }
        /// <summary>
        /// 空きのインデックスを取得
        /// </summary>
        /// <param name="arrayTask">判定する Task の配列</param>
        /// <returns>空きのインデックス</returns>
        private int GetFreeIndex(Task[] arrayTask)
        {
            //---------------------------------------
            // 入力パラメータ引数チェック
            //---------------------------------------
            if (arrayTask == null)
            {
                return -1;
            }

            int index = -1;
            for (int i = 0; i < arrayTask.Length; i++)
            {
                // A slot is free if it was never used or its task has ended in any way. The lowest
                // such index wins, and -1 means every slot is busy.
                if (arrayTask[i] == null ||
                    arrayTask[i].IsCompleted ||
                    arrayTask[i].IsCanceled ||
                    arrayTask[i].IsFaulted
                    )
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// 自動ログアウトスキップ対象のウィンドウが表示されているか
        /// </summary>
        /// <returns>表示されている場合 true</returns>
        private bool IsTargetView()
        {
            bool returnVal = false;

            // Application.Current.Windows is read on the calling thread, which WPF allows only
            // from the dispatcher thread.
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                // The first open EquipmentProgressView is enough to return true. Its presence is
                // logged.
                if (window is EquipmentProgressView)
                {
                    MethodBase mb = MethodBase.GetCurrentMethod();
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Info, "自動ログアウトスキップ対象のウィンドウが表示されている");
                    returnVal = true;
                    break;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// 同時接続ライセンスサーバへ接続する
        /// </summary>
        private void ConnectCalServerWithRetryCount()
        {
            // The retry count comes from the concurrent-access license settings and is passed with
            // the other three flags fixed.
            ConnectionCalServer(Logic.Setting.ConcurrentAccessLicenseManager.Instance.GetValue("RetryCount"), true, false, true);
        }

        /// <summary>
        /// AUX操作の機器イベント引数
        /// </summary>
        public class MainApEquipmentAuxEventArgs : MainApEquipmentEventArgs
        {
            private int _auxNo;
            private bool _auxOperationType;

            /// <summary>
            /// Passes the six equipment fields to the base class and keeps the AUX number and
            /// operation type. Both are read-only afterwards.
            /// </summary>
            public MainApEquipmentAuxEventArgs(string cameraName, int cameraId, int cameraCh, string equipmentName, int equipmentId, int equipmentType, int auxNo, bool auxOpretionType)
                : base(cameraName, cameraId, cameraCh, equipmentName, equipmentId, equipmentType)
            {
                _auxNo = auxNo;
                _auxOperationType = auxOpretionType;
            }

            /// <summary>
            /// AUX番号
            /// </summary>
            public int AuxNo
            {
                get
                {
                    return _auxNo;
                }
            }

            /// <summary>
            /// AUX操作種別
            /// </summary>
            public bool AuxOperationType
            {
                get
                {
                    return _auxOperationType;
                }
            }
        }
    }
}
