/*
 * Prepares and runs database load, sync, save and initialize work for the settings screens. Each
 * public entry method first checks its path, then points the shared _sqlMaintenance object at
 * fixed working paths and stores the target path in _saveFilePath. It then either attaches a
 * DoWork handler to a supplied progress dialog, which starts the work later, or reports BUSY
 * status and runs the same handler at once on a thread or BackgroundWorker. The handlers read
 * those shared fields, so each entry method must finish setting them before work starts, and
 * overlapping calls share the same fields. GetSyncDBDt reads the sync timestamp from a working
 * copy of a given file, and SetSyncDBDt writes it directly to the installed database.
 * InitDBDataForLite runs on the caller's thread: it stops services through StopWindowsService,
 * imports the initialization backup, resets registry values and restarts services in its finally
 * block.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.ServiceProcess;
using System.Reflection;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using RegistryLib = Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class DatabaseMaintenance : IDisposable
    {
        #region - メソッド -

        /// <summary>DB情報読み込み。</summary>
        /// <param name="loadFilePath">保存ファイルパス</param>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <exception cref="ArgumentException">loadFilePath = "" または loadFilePath = null</exception>
        /// <remarks>DB情報（ASDB.db）の読み込みを行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void LoadDBData(string loadFilePath, Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Only arms the import and returns at once. With a dialog, nothing runs until the
            // dialog starts its DoWork. Without one, BUSY is reported and the handler runs
            // immediately on a new thread.
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "DataBaseMaintenance.LoadDbData()");
            // A null or empty path throws before any shared field is changed; a whitespace-only
            // path passes this check.
            if (string.IsNullOrEmpty(loadFilePath))
            {
                // 例外を出す
                throw new ArgumentException("パラメータloadFilePathに設定された値が無効です。");
            }

            // The DoWork handler reads these paths, so they must be set before work is attached or
            // started; the source is the data file path and the four temp paths are the working
            // copies.
            _sqlMaintenance.DataFilePath = this.GetDataFilePath();
            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();

            // DB情報格納
            _saveFilePath = loadFilePath;

            // 読み込み開始
            dbLoadType = (int)DbLoadCode.DATAIMPORT;

            // The BUSY notice below is sent only when there is no dialog.
            if (workProgressDialog != null)
            {
                // Each call adds another subscription with +=, so calling this twice on the same
                // dialog attaches the handler twice.
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_LoadDoWork);
                // Stored so SyncDBDataCancel can cancel through this dialog.
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);
                // The handler receives this object as sender and null as its event args, so it has
                // no DoWorkEventArgs to read or set.
                Thread thread = new Thread(() => workProgressDialog_LoadDoWork(this, null));
                // A new Thread is a foreground thread by default, so the process stays alive until
                // the handler returns; this method does not wait for it.
                thread.Start();
            }
        }

        /// <summary>DB情報同期。</summary>
        /// <param name="loadFilePath">保存ファイルパス</param>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <exception cref="ArgumentException">loadFilePath = "" または loadFilePath = null</exception>
        /// <remarks>DB情報（ASDB.db）の同期を行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void SyncDBData(string loadFilePath, Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Matches LoadDBData except that it sets MASTERIMPORT and, without a dialog, runs
            // through a cancellable BackgroundWorker instead of a plain thread.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.LoadDbData()");
            if (string.IsNullOrEmpty(loadFilePath))
            {
                // 例外を出す
                throw new ArgumentException("パラメータloadFilePathに設定された値が無効です。");
            }

            // The same working paths as LoadDBData, so a load and a sync use the same temp files.
            _sqlMaintenance.DataFilePath = this.GetDataFilePath();
            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();

            // DB情報格納
            _saveFilePath = loadFilePath;

            // 読み込み開始
            dbLoadType = (int)DbLoadCode.MASTERIMPORT;

            // Whichever branch runs, the work goes to workProgressDialog_LoadDoWork, the same
            // handler as LoadDBData. The two methods leave the same state except dbLoadType.
            if (workProgressDialog != null)
            {
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_LoadDoWork);
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                // This call reports BUSY before the worker starts, as the thread branch of
                // LoadDBData does.
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);

                #region ##### After
                // Each call replaces bgWorker with a new worker, so SyncDBDataCancel can only
                // reach the latest one.
                bgWorker = new BackgroundWorker();
                //バックグラウンド処理を中止できるように設定する
                bgWorker.WorkerSupportsCancellation = true;
                // The handler is the same one LoadDBData uses. The value of dbLoadType set above
                // is the only state that differs between the two paths.
                bgWorker.DoWork += new DoWorkEventHandler(workProgressDialog_LoadDoWork);
                //非同期の処理を開始する
                bgWorker.RunWorkerAsync();
                

                #endregion ##### After
            }
        }

        /// <summary>
        ///  同期処理中止処理
        /// </summary>
        public void SyncDBDataCancel()
        {
            // Cancellation is only a request. CancelAsync sets CancellationPending, and the work
            // stops only if the DoWork handler checks that flag.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.LoadDbData()");

            // Puts the load type back to MASTERIMPORT, the value SyncDBData uses.
            dbLoadType = (int)DbLoadCode.MASTERIMPORT;

            // Cancels the background worker if it is running. Otherwise cancels through the dialog
            // if one was stored.
            if (bgWorker != null && bgWorker.IsBusy)
            {
                bgWorker.CancelAsync();
            }
            else if (_workProgressDialog != null)
            {
                // This branch is reached when no worker is busy, for example after SyncDBData was
                // given a dialog.
                _workProgressDialog.cancel();
            }

        }

        /// <summary>DB情報同期日時取得。</summary>
        /// <param name="syncDataPath">同期データパス</param>
        /// <param name="syncDBDt">DB情報同期日時</param>
        /// <exception cref="ArgumentException">syncDataPath = "" または syncDataPath = null</exception>
        /// <remarks>DB情報同期日時を取得する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void GetSyncDBDt(string syncDataPath, ref string syncDBDt)
        {
            // Copies the given file to a working path and hands that copy to SplitFile. It then
            // checks the version and reads SYNC_DB_DT from the row with MANAGEMENT_SEQ 1 into
            // syncDBDt as 17 digits. An early return from a copy or version failure, or an empty
            // result set, leaves syncDBDt as the caller passed it. Only an SQLite error sets it to
            // an empty string.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.LoadDbData()");
            if (string.IsNullOrEmpty(syncDataPath))
            {
                // 例外を出す
                throw new ArgumentException("パラメータloadFilePathに設定された値が無効です。");
            }

            // The source is the caller's path, not GetDataFilePath. The working files come from
            // the Master path getters rather than those used by the load methods.
            _sqlMaintenance.DataFilePath = syncDataPath;
            _sqlMaintenance.FilePath = GetTempMasterDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2MasterDbPath();
            _sqlMaintenance.FilePath3 = GetTemp3MasterDbPath();
            _sqlMaintenance.FilePath4 = GetTemp4MasterDbPath();

            // 作業フォルダ内に不要ファイル残存の場合は削除する
            if (System.IO.File.Exists(this._sqlMaintenance.FilePath))
            {
                // Removes files left by an earlier run, so the copy and split start from scratch
                // and a stale file cannot satisfy the FilePath2 check further down.
                System.IO.File.Delete(this._sqlMaintenance.FilePath);
            }
            if (System.IO.File.Exists(this._sqlMaintenance.FilePath2))
            {
                System.IO.File.Delete(this._sqlMaintenance.FilePath2);
            }
            if (System.IO.File.Exists(this._sqlMaintenance.FilePath3))
            {
                System.IO.File.Delete(this._sqlMaintenance.FilePath3);
            }
            if (System.IO.File.Exists(this._sqlMaintenance.FilePath4))
            {
                System.IO.File.Delete(this._sqlMaintenance.FilePath4);
            }

            #region ##### ファイルの複製 ######
            // read is an int so that end of stream (-1) can be told apart from byte 255.
            int read;
            string splitResult1 = null;
            string splitResult2 = null;
            try
            {
                // The source is opened read-only and others may still read it. FileMode.Create
                // truncates any existing copy.
                using (var stream1 = new System.IO.FileStream(this._sqlMaintenance.DataFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                using (var stream2 = new System.IO.FileStream(this._sqlMaintenance.FilePath, System.IO.FileMode.Create))
                {
                    // Copies one byte at a time until ReadByte returns -1; FileStream buffers both
                    // sides internally.
                    while ((read = stream1.ReadByte()) != -1)
                    {
                        stream2.WriteByte((byte)read);
                    }
                }
                // SplitFile receives the copy and the three companion paths. Of its outputs, only
                // FilePath2 is checked afterwards.
                Lorvolin.Bus.Asx.FW.Equipments.CapabilityInfoManager.Instance.SplitFile(this._sqlMaintenance.FilePath, this._sqlMaintenance.FilePath2, this._sqlMaintenance.FilePath3, this._sqlMaintenance.FilePath4, out splitResult1, out splitResult2);
                // If no second companion file exists after the split, the initialization file from
                // GetInitializeDb2Path takes its place.
                if (!System.IO.File.Exists(this._sqlMaintenance.FilePath2))
                {
                    try
                    {
                        System.IO.File.Copy(GetInitializeDb2Path(), this._sqlMaintenance.FilePath2);
                    }
                    catch (System.Exception ex)
                    {
                        // A failed fallback copy is only logged, and the method continues to the
                        // version check.
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("workProgressDialog_LoadDoWork", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.DEBUG, "TEMPフォルダへtemp2.bakコピー失敗 ex=" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // A copy or split failure ends the method with syncDBDt unchanged; the only trace
                // is this log line.
                APLog.Print("ASDBUpdate", APLog.LogLevel.WARN, "FileCopyErr:" + ex.ToString() + "ret:1");
                return;
            }
            #endregion
            #region ##### バージョンチェック #####
            try
            {
                // Result is the shared status field. Any value other than NOMAL ends the method
                // here, keeps that value in Result and leaves syncDBDt unchanged.
                Result = this.CheckVersionAgreement();
                if (Result != DefaultManager.NOMAL)
                {
                    // パス確定失敗時終了
                    APLog.Print("ASDBUpdate", APLog.LogLevel.WARN, "CheckVersionAgreement:" + Result.ToString());
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception also ends the method, leaving Result as it was before the call.
                APLog.Print("ASDBUpdate", APLog.LogLevel.WARN, "CheckVersionAgreementErr:" + ex.ToString() + "ret:1");
                return;
            }
            // Reached only when the check returned NOMAL, so this assignment leaves Result at the
            // same value.
            Result = DefaultManager.NOMAL;
            #endregion
            #region ##### 同期日時確認 #####
            try
            {
                // This is the name of the DataTable inside the DataSet, not a database table.
                const string dataTableName = "SyncDbDt";
                using (SQLiteConnection conn = new SQLiteConnection())
                {
                    DataTable dt = new DataTable();

                    // Version=3 selects the SQLite 3 file format. The query reads the working
                    // copy, not the caller's file.
                    string connectionString = "Data Source=" + this._sqlMaintenance.FilePath + ";Version=3;";

                    DataSet dsSource = new DataSet();
                    conn.ConnectionString = connectionString;
                    conn.Open();

                    using (var cmd = conn.CreateCommand())
                    {
                        string sqlOperation = "SELECT SYNC_DB_DT FROM T_MSYSTEM_SETTING WHERE MANAGEMENT_SEQ = 1;";
                        cmd.CommandText = sqlOperation;

                        // The SELECT runs once through ExecuteNonQuery and then again through the
                        // adapter, with both runs in this one transaction.
                        cmd.Transaction = conn.BeginTransaction();
                        cmd.ExecuteNonQuery();
                        using (SQLiteDataAdapter daConfig = new SQLiteDataAdapter(cmd))
                        {
                            // The adapter's SelectCommand is cmd itself, so this keeps the
                            // transaction already assigned.
                            daConfig.SelectCommand.Transaction = cmd.Transaction;
                            daConfig.SelectCommand.CommandType = CommandType.Text;
                            // An invariant locale keeps the DataSet's culture-sensitive
                            // comparisons independent of the machine's culture.
                            dsSource.Locale = CultureInfo.InvariantCulture;
                            // FillSchema creates the SyncDbDt table with the source column schema,
                            // so the Fill that follows can index it by name.
                            daConfig.FillSchema(dsSource, SchemaType.Source, dataTableName);
                            daConfig.Fill(dsSource.Tables[dataTableName]);
                        }
                        // Commit ends the read transaction, and Reset clears the command's state
                        // before it is disposed.
                        cmd.Transaction.Commit();
                        cmd.Reset();
                    }

                    // dt starts as an empty table, so when the query returns no rows, dt stays
                    // empty and syncDBDt is not written.
                    if (dsSource.Tables[dataTableName].Rows.Count != 0)
                    {
                        dt = dsSource.Tables[dataTableName];
                    }

                    // Only the first row is read. A NULL SYNC_DB_DT makes Convert.ToDateTime throw
                    // InvalidCastException, which the SQLiteException handler does not catch, so
                    // it leaves the method.
                    if (dt.Rows.Count != 0)
                    {
                        // データ取得
                        DateTime dtSyncDt = Convert.ToDateTime(dt.Rows[0]["SYNC_DB_DT"]);
                        // 取得した日時をYYYYMMDDhhmmssmmm形式に変換
                        syncDBDt = string.Format("{0:D4}", dtSyncDt.Year);
                        // Each part is zero-padded: the year to four digits, the others to two.
                        // Month 3 becomes 03 and hour 7 becomes 07, and the result always ends in
                        // 000, so milliseconds are dropped.
                        syncDBDt += string.Format("{0:D2}", dtSyncDt.Month);
                        syncDBDt += string.Format("{0:D2}", dtSyncDt.Day);
                        syncDBDt += string.Format("{0:D2}", dtSyncDt.Hour);
                        syncDBDt += string.Format("{0:D2}", dtSyncDt.Minute);
                        syncDBDt += string.Format("{0:D2}", dtSyncDt.Second);
                        syncDBDt += "000";
                    }


                    // The connection is released, closed and disposed. Then ClearAllPools drops
                    // pooled connections so none keeps the working copy open.
                    conn.ReleaseMemory();
                    conn.Close();
                    conn.Dispose();

                    SQLiteConnection.ClearAllPools();
                }
            }
            catch (SQLiteException Err)
            {
                // Only SQLite errors clear syncDBDt; other failures keep the caller's value.
                syncDBDt = "";
                APLog.Print("ASDBUpdate", APLog.LogLevel.WARN, "DBaccess:" + Err.ToString() + ":ret=1");
                return;
            }
            finally
            {
                // This runs on every exit from the block, including the exception path. Forcing a
                // collection and waiting for finalizers lets finalizers of unreferenced SQLite
                // objects run before the method returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            #endregion
        }

        /// <summary>DB情報同期日時設定。</summary>
        /// <param name="syncDBDt">DB情報同期日時</param>
        /// <remarks>DB情報同期日時を設定する</remarks>
        public void SetSyncDBDt(string syncDBDt)
        {
            // Writes to the installed database file under the common application data folder, not
            // to a working copy. Every exception is swallowed, so the caller cannot tell whether
            // the update happened. If there is no row with MANAGEMENT_SEQ 1, nothing changes.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.LoadDbData()");
            using (SQLiteConnection conn = new SQLiteConnection())
            {
                try
                {
                    // DB情報ファイルパス取得
                    string dbFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                        RegistryLib.RegistryMove.FileMoveInstallPass(
                        @"\Lorvolin\ASM300\db\ASDB.db",
                        @"\garsaVik\ASM300\db\ASDB.db");

                    // The relative path from FileMoveInstallPass is appended to the common
                    // application data folder above.
                    string connectionString = "Data Source=" + dbFilePath + ";Version=3;";

                    conn.ConnectionString = connectionString;
                    conn.Open();

                    System.Data.Common.DbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "UPDATE T_MSYSTEM_SETTING SET SYNC_DB_DT = @syncDbDt WHERE  MANAGEMENT_SEQ = 1;";
                    System.Data.Common.DbParameter param = cmd.CreateParameter();
                    param.ParameterName = "@syncDbDt";
                    // The value goes in as a parameter, so quotes in it are stored as data. A null
                    // value is stored as an empty string.
                    param.Value = syncDBDt ?? string.Empty;
                    cmd.Parameters.Add(param);
                    cmd.ExecuteNonQuery();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>TLDB情報保存。</summary>
        /// <param name="saveFilePath">保存ファイルパス</param>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <exception cref="ArgumentException">saveFilePath = "" または saveFilePath = null</exception>
        /// <remarks>TLDB情報の保存を行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void SaveTLDBData(string saveFilePath, Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Sets the working paths and the TL working path but leaves DataFilePath and
            // dbLoadType as earlier calls left them. It then runs the TL save handler in the same
            // dialog-or-thread way as LoadDBData.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.SaveTLDbData()");
            if (string.IsNullOrEmpty(saveFilePath))
            {
                // 例外を出す
                throw new System.ArgumentException("パラメータsaveFilePathに設定された値が無効です。");
            }

            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();
            _sqlMaintenance.TlFilePath = GetTempTlDbPath();


            // DB情報格納
            _saveFilePath = saveFilePath;

            if (workProgressDialog != null)
            {
                // A later start of this dialog runs the TL save handler; with no dialog, the
                // handler runs at once below.
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_TLSaveDoWork);
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);
                System.Threading.Thread thread = new System.Threading.Thread(() => workProgressDialog_TLSaveDoWork(this, null));
                thread.Start();
            }
        }

        /// <summary>TLDB情報読み込み。</summary>
        /// <param name="loadFilePath">保存ファイルパス</param>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <exception cref="ArgumentException">loadFilePath = "" または loadFilePath = null</exception>
        /// <remarks>TLDB情報の読み込みを行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void LoadTLDBData(string loadFilePath, Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Like LoadDBData, it also sets TlFilePath. It does not set dbLoadType, so that field
            // keeps whatever the last load, sync or cancel call stored.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.LoadTLDbData()");
            if (string.IsNullOrEmpty(loadFilePath))
            {
                // 例外を出す
                throw new ArgumentException("パラメータloadTLFilePathに設定された値が無効です。");
            }

            _sqlMaintenance.DataFilePath = this.GetDataFilePath();
            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();
            _sqlMaintenance.TlFilePath = GetTempTlDbPath();


            // DB情報格納
            _saveFilePath = loadFilePath;

            // 読み込み開始

            if (workProgressDialog != null)
            {
                // The TL load handler is attached or started just as LoadDBData attaches or starts
                // its own handler.
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_TLLoadDoWork);
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);
                Thread thread = new Thread(() => workProgressDialog_TLLoadDoWork(this, null));
                thread.Start();
            }
        }

        /// <summary>HDDInfoDB情報保存。</summary>
        /// <param name="saveFilePath">保存ファイルパス</param>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <exception cref="ArgumentException">saveFilePath = "" または saveFilePath = null</exception>
        /// <remarks>HDDInfoDB情報の保存を行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void SaveHDDInfoDBData(string saveFilePath, Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Sets only _saveFilePath. Every _sqlMaintenance path keeps the value the previous
            // call left in it.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.SaveHDDInfoDBData()");
            if (string.IsNullOrEmpty(saveFilePath))
            {
                // 例外を出す
                throw new System.ArgumentException("パラメータsaveFilePathに設定された値が無効です。");
            }

            // DB情報格納
            _saveFilePath = saveFilePath;

            // HDDInfoDB 保存開始

            if (workProgressDialog != null)
            {
                // The HDDInfo save handler starts through the dialog or, without one, at once on a
                // new thread.
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_HDDInfoSaveDoWork);
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);
                Thread thread = new Thread(() => workProgressDialog_HDDInfoSaveDoWork(this, null));
                thread.Start();
            }
        }

        /// <summary>HDDInfoDB情報読み込み。</summary>
        /// <param name="loadFilePath">保存ファイルパス</param>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <exception cref="ArgumentException">loadFilePath = "" または loadFilePath = null</exception>
        /// <remarks>HDDInfoDB情報の読み込みを行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。
        ///          テンポラリフォルダ内の所定ファイルを削除したうえで、本メソッドを実行すること</remarks>
        public void LoadHDDInfoDBData(string loadFilePath, Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Sets only HDDInfoFilePath. The check below leads to the same _saveFilePath either
            // way.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.LoadHDDInfoDBData()");
            if (string.IsNullOrEmpty(loadFilePath))
            {
                // 例外を出す
                throw new ArgumentException("パラメータloadFilePathに設定された値が無効です。");
            }

            _sqlMaintenance.HDDInfoFilePath = GetTempHDDInfoDbPath();

            // DB情報格納
            if(_saveFilePath != loadFilePath)
            {
                // DB情報格納(ファイルフルパス以上のパスをセットしないように修正＞＞コピーにより同じフルパスを渡す場合にこの処理が走る)
                _saveFilePath = loadFilePath;
            }

            // HDDInfoDB 読み込み開始

            if (workProgressDialog != null)
            {
                // The HDDInfo load handler starts through the dialog or, without one, at once on a
                // new thread.
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_HDDInfoLoadDoWork);
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);
                Thread thread = new Thread(() => workProgressDialog_HDDInfoLoadDoWork(this, null));
                thread.Start();
            }
        }

        /// <summary>SaveDBのInitialize用DB情報保存。</summary>
        /// <param name="workProgressDialog">ダイアログ</param>
        /// <remarks>SaveDBのInitialize用DB情報の保存を行う。
        ///          dialogがnullの場合は、バックグラウンドで実行する。</remarks>
        public void InitializeDBData(Gui.GuiLib.WorkProgressDialog workProgressDialog = null)
        {
            // Takes no path, so there is nothing to validate. The source is always the fixed
            // initialization backup set, and _saveFilePath is not changed.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.InitializeDbData()");
            // 保存元のバックアップファイルを固定とする．
            _sqlMaintenance.FilePath = GetInitializeDbPath();
            _sqlMaintenance.FilePath2 = GetInitializeDb2Path();
            _sqlMaintenance.FilePath3 = GetInitializeDb3Path();
            _sqlMaintenance.FilePath4 = GetInitializeDb4Path();

            // The initialize handler starts through the dialog or, without one, at once on a new
            // thread after BUSY is reported.
            if (workProgressDialog != null)
            {
                workProgressDialog.DoWork += new DoWorkEventHandler(workProgressDialog_InitializeDoWork);
                _workProgressDialog = workProgressDialog;
            }
            else
            {
                RemoteStatus.Instance.NoticeStatusChange(RemoteStatus.NoticeMode.Setting, (int)SettingMode.BUSY, null, false);
                Thread thread = new Thread(() => workProgressDialog_InitializeDoWork(this, null));
                thread.Start();
            }
        }

        /// <summary>Lite用ASDBのバックアップファイルからビューファイルを登録する。</summary>
        public void InitDBDataForLite()
        {
            // Runs synchronously on the caller's thread and shows no progress. The outcome is left
            // in Result, and a missing backup file throws FileNotFoundException after the finally
            // block has run.
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "DataBaseMaintenance.InitDbDataForLite()");
            // 保存元のバックアップファイルを固定とする．
            _sqlMaintenance.FilePath = GetInitializeDbPath();
            _sqlMaintenance.FilePath2 = GetInitializeDb2Path();
            _sqlMaintenance.FilePath3 = GetInitializeDb3Path();
            _sqlMaintenance.FilePath4 = GetInitializeDb4Path();

            // Start results are kept in ret rather than Result, so Result is overwritten only when
            // a restart fails.
            int ret = -9999;
            // Set once the business service has stopped. The finally block uses it to decide
            // whether to restart services.
            bool businessStopped = false;

            try
            {
                // 初期化用バックアップファイルがない場合は終了
                if (!File.Exists(_sqlMaintenance.FilePath))
                {
                    // Thrown before any service is stopped. Since businessStopped is still false,
                    // the restart decision in finally depends only on the Result left by earlier
                    // calls.
                    throw new FileNotFoundException("初期化用バックアップファイルが存在しない");
                }

                // ASM300サービス停止
                Result = this.StopWindowsService(ASMServiceType.ASM300_ASM300BusinessService.ServiceName());
                // Each stop runs only after the previous one succeeded. A failed stop sets Result
                // to 2, and the finally block restarts services only if the business service was
                // stopped.
                if (Result != DefaultManager.SUCCESS) return;
                businessStopped = true;

                // ASM300HttpReceiveサービス停止
                Result = this.StopWindowsService(ASMServiceType.ASM300_HttpReceive.ServiceName());
                // If this stop fails, the business service is already down, so finally restarts
                // the database, business and HTTP receive services.
                if (Result != DefaultManager.SUCCESS) return;

                APLog.Print("DataBaseMaintenace", APLog.LogLevel.DEBUG, "LineupValue:" + ConstantManager.Lineup.ToString());

                // Only lineups other than LITE also stop the NTP client and, when the option is
                // licensed, the network disk service.
                if (ConstantManager.Lineup != ConstantManager.LineupValue.LITE)
                {
                    // NTPClient停止
                    Result = this.StopWindowsService(ASMServiceType.ASM300_NTPClientService.ServiceName());
                    if (Result != DefaultManager.SUCCESS) return;

                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ObserveNumberExpansion))
                    {
                        Result = this.StopWindowsService(ASMServiceType.ASM300_NetworkDiskForCloudModel300Service.ServiceName());
                        if (Result != DefaultManager.SUCCESS) return;
                    }
                }

                // ASDBService停止
                Result = this.StopWindowsService(ASMServiceType.ASM300_ASDB_RemoteObjectService.ServiceName());
                if (Result != DefaultManager.SUCCESS) return;

                // ASDB停止
                Result = this.StopWindowsService(ASMServiceType.ASM300_ASDB_Service.ServiceName());
                if (Result != DefaultManager.SUCCESS) return;

                // 指定したデータベースに接続しているのをプールから破棄する
                SQLiteConnection.ClearAllPools();

                // インポート実施
                this._sqlMaintenance.ImportDBData();
                // A result other than NOMAL from the import is copied into Result and ends the
                // method; services are then restarted in finally.
                if (this._sqlMaintenance.Result != DefaultManager.NOMAL)
                {
                    Result = this._sqlMaintenance.Result;
                    return;
                }

                // ASDB情報初期化用レジストリ変更
                Result = IntializeRegistryValue();

                // 復号モード
                RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("DecodeMode", RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("DecodeModeDefault"));
                // Each line copies a Default value from the constant key into the same-named
                // working value of the system key; they are written out by Save below.
                RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("DiagnosisResult", RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("DiagnosisResultDefault"));
                // H265復号モード
                RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("H265DecodeMode", RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("H265DecodeModeDefault"));
                RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("H265DiagnosisResult", RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("H265DiagnosisResultDefault"));

                // 編集した内容を保存する
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PlayRecImage))
                {
                    // Only with the PlayRecImage option is the image-save value set to 1;
                    // otherwise it keeps its current value.
                    RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue(IMAGE_SAVE_KEY_NAME, 1);
                }

                // Writes the values set above on the system key.
                RegistryLib.RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).Save();

                if (ConstantManager.Lineup != ConstantManager.LineupValue.LITE)
                {
                    // TL data is initialized only for lineups other than LITE.
                    InitTLData();
                }

                // ダブル認証設定がされているか
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.DoubleAuthentication))
                {
                    //ダブル認証データを作成
                    using (SettingSystemSetting loSettingSystemSetting = new SettingSystemSetting())
                    {
                        // Read-modify-write: the current system info is fetched, logon
                        // authentication is turned on with a count of 3, and the rest is written
                        // back as read.
                        Logic.DataModel.SettingDataModel.BasicSettingModel pstResultData = new Logic.DataModel.SettingDataModel.BasicSettingModel();
                        loSettingSystemSetting.GetSystemInfo(out pstResultData);

                        pstResultData.LogOnAuthenticationFlag = true;
                        pstResultData.LogOnAuthenticationCount = 3;
                        loSettingSystemSetting.UpdateSystemInfo(pstResultData);
                    }
                }

                return;
            }
            catch
            {
                // The rethrow keeps the original stack trace; finally runs before the exception
                // leaves.
                throw;
            }
            finally
            {
                // Example: if the business stop fails, Result is 2 and businessStopped is false,
                // so nothing restarts. If a later stop fails, businessStopped is true, so restarts
                // happen. Only the database, business and HTTP receive services are started here,
                // in that order, each only after the previous one succeeds.
                if (Result != 2 || businessStopped)
                {
                    // サービスの起動失敗は初期化結果に影響なし
                    ret = this.StartWindowsService(ASMServiceType.ASM300_ASDB_Service.ServiceName());
                    if (ret == DefaultManager.SUCCESS)
                    {
                        ret = this.StartWindowsService(ASMServiceType.ASM300_ASM300BusinessService.ServiceName());
                        if (ret == DefaultManager.SUCCESS)
                        {
                            ret = this.StartWindowsService(ASMServiceType.ASM300_HttpReceive.ServiceName());
                        }
                    }
                    if (ret != DefaultManager.SUCCESS)
                    {
                        // The first failing start code replaces Result, even after a successful
                        // import.
                        Result = ret;
                    }
                }
            }
        }

        /// <summary>指定したサービスが登録されているか</summary>
        /// <param name="name">サービス名</param>
        /// <returns>true:登録されている
        ///          false:登録されていない</returns>
        public bool CheckServiceRegistration(string name)
        {
            // Scans all services on the machine and compares the service name with an exact,
            // case-sensitive match; display names are not matched.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController service in services)
            {
                if (service.ServiceName.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region PrivateMethods

        /// <summary>Windows(TM) サービスを停止。</summary>
        /// <param name="serviceName">停止対象のサービス名</param>
        /// <returns>処理結果 0:成功2:失敗</returns>
        private int StopWindowsService(string serviceName)
        {
            // Returns DefaultManager.SUCCESS or 2 and never throws: every exception inside the try
            // ends in 2.
            MethodBase method = MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.TRACE, "Stop " + serviceName);

            //処理結果
            int result = -9999;

            //サービスが未登録の場合、サービスが実行中ではないとみなす
            //（Mono のこの環境では他の版・構成のサービスは登録されないため、名前を問わず適用する）
            if (!this.CheckServiceRegistration(serviceName))
            {
                // An unregistered service is logged at ERROR level but is still treated as stopped
                // and reported as success.
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.ERROR, serviceName + "未登録");
                result = DefaultManager.SUCCESS;
                return result;
            }
            if (serviceName == ASMServiceType.ASM300_NTPClientService.ServiceName()
                && !this.CheckServiceRegistration(serviceName))
            {
                result = DefaultManager.SUCCESS;
                return result;
            }

            // _serviceController is a field kept between calls. It is reused for the same service
            // name and disposed and replaced for a different one.
            try
            {
                // サービス停止処理
                if (_serviceController != null)
                {
                    if (_serviceController.ServiceName != serviceName)
                    {
                        _serviceController.Dispose();
                        _serviceController = new ServiceController(serviceName);
                    }
                }
                else
                {
                    _serviceController = new ServiceController(serviceName);
                }

                // A service still starting is given time to reach Running before the stop; a
                // timeout here is ignored and the stop goes ahead.
                if (_serviceController.Status == ServiceControllerStatus.StartPending)
                {
                    try
                    {
                        // The timeout, in seconds, comes from GetStartStopTimeOutValue on the
                        // service name.
                        _serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, serviceName.GetStartStopTimeOutValue()));
                    }
                    catch (System.ServiceProcess.TimeoutException)
                    {
                        // サービス開始待ちを行って、タイムアウトしたののエラーはリカバーして、後段の停止処理にすすむ
                    }
                }

                // A service already stopped or stopping is not asked to stop. A StopPending
                // service then gives 2 below, because it is not yet Stopped.
                if (_serviceController.Status != ServiceControllerStatus.Stopped &&
                    _serviceController.Status != ServiceControllerStatus.StopPending)
                {
                    // When CanStop is false, no stop is sent, and the result depends only on the
                    // status check below.
                    if (_serviceController.CanStop)
                    {
                        try
                        {
                            // If the stop or the wait throws, the matching process is killed and
                            // the method reports success whatever the outcome of the kill. A
                            // service with no known process reports 2.
                            _serviceController.Stop();
                            _serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, serviceName.GetStartStopTimeOutValue()));
                        }
                        catch (Exception exSTOP)
                        {
                            APLog.PrintEx("DatabaseMaintenance", APLog.LogLevel.ERROR, "serviceName = " + serviceName + ", サービス停止失敗 = " + exSTOP.ToString());
                            // タイムアウトの場合はプロセスKill
                            String processName = ""; // プロセス名
                            // Maps each known service name to its process name. A name not listed
                            // here has no process to kill, so the stop has failed.
                            if ("AutoDeleter" == serviceName || "ASM300AlarmServices" == serviceName)
                            {
                                processName = "asm300srv";
                            }
                            else if ("ASM300 Time Line Service" == serviceName)
                            {
                                processName = "asm300tlsrv";
                            }
                            else if ("ASDB" == serviceName)
                            {
                                processName = "ASDBService";
                            }
                            else if ("ASMServiceManager" == serviceName)
                            {
                                processName = "ASMServicesManagerService";
                            }
                            else if ("ASM300 HTTP Receive Service" == serviceName)
                            {
                                processName = "HttpReceiveService";
                            }
                            // ダウンロードツールから完全削除なのに発生する対応
                            else if ("ASM300 HDD SMART Info Service" == serviceName)
                            {
                                processName = "asm300hssrv";
                            }
                            else
                            {
                                return result = 2;
                            }

                            // Every process with that name is killed in turn; if none is found,
                            // the loop does nothing and the method reports success.
                            foreach (Process p in Process.GetProcessesByName(processName))
                            {
                                try
                                {
                                    p.Kill();

                                    // Waits up to 60000 ms (60 seconds) for each process. A
                                    // timeout returns success at once and leaves any remaining
                                    // processes untouched.
                                    int waitTime = 60000;
                                    if (!p.WaitForExit(waitTime))
                                    {
                                        APLog.Print("DatabaseMaintenance", APLog.LogLevel.ERROR, "serviceName = " + serviceName + ", プロセスkillタイムアウト");
                                        return result = DefaultManager.SUCCESS;
                                    }
                                }
                                catch (Exception exkill)
                                {
                                    // A failed kill is logged, and the loop moves on to the next
                                    // process.
                                    APLog.PrintEx("DatabaseMaintenance", APLog.LogLevel.ERROR, "serviceName = " + serviceName + ", プロセスkill失敗 = " + exkill.ToString());
                                }
                            }

                            return result = DefaultManager.SUCCESS;
                        }
                    }
                }
                // Without the kill path, the result comes from the final status: only Stopped
                // counts as success, and any other state gives 2.
                if (_serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    result = 2;
                }
                else
                {
                    result = DefaultManager.SUCCESS;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception here, such as one from creating the controller or reading its
                // status, is logged and reported as 2.
                APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.ERROR, string.Format("ex={0}", ex));
                result = 2;
                return result;
            }
        }
        #endregion
    }
}
