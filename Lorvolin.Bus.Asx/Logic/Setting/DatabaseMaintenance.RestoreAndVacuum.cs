/*
 * Restores two SQLite database files from backups and reinitialises the main database, each as a
 * progress-reporting worker that stops Windows services, changes files under the common
 * application data folder and restarts services in a finally block. A non-null DoWorkEventArgs
 * sends progress to the local dialog through ReportProgress; a null one sends it to RemoteStatus
 * instead. The shared Result property carries each step's outcome into the finally block, where it
 * decides whether services are started again and is sent as the final remote status. Vacuum runs a
 * SQLite VACUUM on each known database file in turn, one file at a time, through VacuumSub and
 * _sqlMaintenance.VacuumDB.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml.XPath;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class DatabaseMaintenance : IDisposable
    {
        /// <summary>
        /// DB復元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void workProgressDialog_TLLoadDoWork(object sender, DoWorkEventArgs e)
        {
            // ret only gathers service start results inside finally, and it is assigned there
            // before it is read.
            int ret = -9999;// 最初にありえない値を入れる
            // Set only after MainService has stopped, so the finally block still restarts services
            // when a later stop returns 2.
            bool mainStopped = false;
            // Both streams are declared outside the try so that finally can see dstStream; a
            // non-null dstStream means the destination file was opened for writing.
            FileStream srcStream = null;
            FileStream dstStream = null;

            try
            {
                #region ' [進捗率報告]データベース復元の開始が通知されます。
                // A non-null e means the work runs under the progress dialog, so the percentage
                // goes to ReportProgress. A null e sends the same percentage to RemoteStatus with
                // a status of 0. Every progress step below and in the other two workers follows
                // this pattern.
                if (e != null)
                {
                    ReportProgress(10); // 進捗率10%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(10, 0, null, false);
                }
                #endregion

                #region ' サービスを停止する
                // サービスを停止する
                Result = StopWindowsService(ASMServiceType.MainService.ServiceName());
                // Each stop result is kept in Result. The first non-zero result ends the method at
                // once, and the finally block then decides from that value whether to start
                // services again.
                if (Result != 0)
                {
                    return;
                }
                // From here on, a Result of 2 no longer skips the restart in finally.
                mainStopped = true;
                Result = StopWindowsService(ASMServiceType.PSS.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                Result = StopWindowsService(ASMServiceType.Equipment.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                // サービスを停止する
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MaxOpeScreen))
                {
                    // MaxOpe is stopped only when the MaxOpeScreen licence option is present; the
                    // finally block checks the same option before starting it.
                    Result = StopWindowsService(ASMServiceType.MaxOpe.ServiceName());
                    if (Result != 0)
                    {
                        return;
                    }
                }
                // TrackInformation is stopped last, after every other service in this method.
                Result = StopWindowsService(ASMServiceType.TrackInformation.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                #endregion

                #region ' [進捗率報告]データベースファイルの置き換えが通知されます。
                if (e != null)
                {
                    ReportProgress(MAX_SCREEN_MINI); // 進捗率20%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(MAX_SCREEN_MINI, 0, null, false);
                }
                #endregion

                #region ' [進捗率報告]データベースファイルの置き換えが通知されます。
                // The 30, 40 and 50 percent steps are reported back to back, with no work between
                // them.
                if (e != null)
                {
                    ReportProgress(30); // 進捗率30%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(30, 0, null, false);
                }
                if (e != null)
                {
                    ReportProgress(40); // 進捗率40%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(40, 0, null, false);
                }
                if (e != null)
                {
                    ReportProgress(50); // 進捗率50%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(50, 0, null, false);
                }
                #endregion

                #region ' データベースファイルの置き換えを行います。
                // データベースファイルの置き換えを行います。
                try
                {
                    string filepath = "";
                    // The source is the TL backup file that getASTLDBBackupFileName derives from
                    // _saveFilePath. The destination is the live TL database, built by joining the
                    // folder, ASDBPATH and the file name with no separator added.
                    filepath = getASTLDBBackupFileName(this._saveFilePath);
                    string dstFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300TL;

                    // The live file is overwritten only when CheckDBTableInfo accepts the backup.
                    // Otherwise Result becomes 1 and the method returns before the destination is
                    // opened.
                    if (CheckDBTableInfo(filepath) == true)
                    {
                        //ファイルのバックアップ
                        srcStream = new FileStream(//コピー元
                            filepath,
                            FileMode.Open,//ファイルの開き方←ファイルが見つからないと例外
                            FileAccess.Read,
                            FileShare.Read);
                        // FileMode.Create truncates an existing destination or creates a new one.
                        // From this point dstStream is non-null, so finally will delete
                        // _sqlMaintenance.TlFilePath.
                        dstStream = new FileStream(//コピー先
                            dstFilePath,
                            FileMode.Create,
                            FileAccess.ReadWrite);
                        //1バイト読み込んで書き込む
                        int data;
                        // ReadByte returns -1 only at end of stream. Every other value is in the
                        // range 0 to 255, so the cast to byte loses nothing, and FileStream
                        // buffering keeps the per-byte calls off the disk.
                        while ((data = srcStream.ReadByte()) != -1)
                        {
                            dstStream.WriteByte((byte)data);
                        }
                        // Both files are closed here, before progress continues. The later Dispose
                        // of dstStream in finally has no further effect on a stream that is
                        // already closed.
                        srcStream.Close();
                        dstStream.Close();
                    }
                    else
                    {
                        // Because 1 is not 2, finally still starts the services that were stopped
                        // above.
                        Result = 1;
                        return;
                    }
                }
                catch (FileNotFoundException fileEx)
                {
                    APLog.Print("FileCopyError", APLog.LogLevel.ERROR, fileEx.ToString());
                }
                catch (Exception ex)
                {
                    // Any other copy failure is logged, turned into Result 1, and ends the method.
                    // The finally block then restarts the services and reports that status.
                    APLog.Print("FileCopyError", APLog.LogLevel.ERROR, ex.ToString());

                    Result = 1;

                    return;
                }

                #endregion
                #region ' [進捗率報告]データベースファイルの読み込みが通知されます
                if (e != null)
                {
                    ReportProgress(60); // 進捗率60%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(60, 0, null, false);
                }
                #endregion

                #region ' [進捗率報告]サービスの再起動が通知されます
                if (e != null)
                {
                    ReportProgress(70); // 進捗率70%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(70, 0, null, false);
                }
                #endregion

                #region ' [進捗率報告]サービスの再起動が通知されます
                if (e != null)
                {
                    ReportProgress(80); // 進捗率80%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(80, 0, null, false);
                }
                #endregion


                #region ' [進捗率報告]サービスの再起動が通知されます
                if (e != null)
                {
                    ReportProgress(90); // 進捗率90%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(90, 0, null, false);
                }
                #endregion

                // Success reaches finally as 0, but a non-zero service start result there replaces
                // it.
                Result = 0;

                return;
            }
            catch
            {
                // The bare throw keeps the original stack trace. The finally block runs before the
                // exception leaves the method.
                throw;
            }
            finally
            {
                // This block runs on every exit, including early returns after a failed stop and
                // rethrown exceptions. Services stopped so far are therefore started again even
                // after a partial stop. Only a Result of 2 with MainService not stopped skips the
                // restart. The services start in a chain beginning with TrackInformation. The
                // first non-zero start result ends the chain and becomes Result.
                if (Result != 2 || mainStopped)
                {
                    //サービスの起動をする
                    ret = StartWindowsService(ASMServiceType.TrackInformation.ServiceName());
                    if (ret == 0)
                    {
                        ret = StartWindowsService(ASMServiceType.MainService.ServiceName());
                        if (ret == 0)
                        {
                            ret = StartWindowsService(ASMServiceType.PSS.ServiceName());
                            if (ret == 0)
                            {
                                ret = StartWindowsService(ASMServiceType.Equipment.ServiceName());
                                if (ret == 0)
                                {
                                    // サービスを起動する
                                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MaxOpeScreen))
                                    {
                                        ret = StartWindowsService(ASMServiceType.MaxOpe.ServiceName());
                                    }
                                }
                            }
                        }
                    }
                    if (ret != 0)
                    {
                        Result = ret;
                    }
                }


                // The file at _sqlMaintenance.TlFilePath is deleted only when the copy got as far
                // as opening the destination. A rejected backup or an earlier return leaves that
                // file in place.
                if (dstStream != null)
                {
                    dstStream.Dispose();
                    File.Delete(_sqlMaintenance.TlFilePath);
                }


                #region ' [終了通知]データベース復元の終了が通知されます。
                if (e != null)
                {
                    ReportProgress(100); // 進捗率100%
                }
                else
                {
                    // Only the remote path carries the final Result. The dialog path reports 100
                    // percent with no status.
                    RemoteStatus.Instance.NoticeStatusChange(100, Result, null, false);
                }
                #endregion

                // プログレスバーの変化を観べん信が見えるようにするためにスリープする
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// ASHDDINFO（DB格納時間変換)復元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void workProgressDialog_HDDInfoLoadDoWork(object sender, DoWorkEventArgs e)
        {
            // As in the TL restore, ret holds only the start result read in finally.
            int ret = -9999;// 最初にありえない値を入れる

            try
            {
                #region ' [進捗率報告]データベース復元の開始が通知されます。
                if (e != null)
                {
                    ReportProgress(10); // 進捗率10%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(10, 0, null, false);
                }
                #endregion

                #region ' サービスを停止する
                // サービスを停止する
                Result = StopWindowsService(ASMServiceType.ASMHDDInfo.ServiceName());
                // Only ASMHDDInfo is stopped for this restore. A non-zero stop result ends the
                // method with that value in Result.
                if (Result != 0)
                {
                    return;
                }

                #endregion

                #region ' [進捗率報告]データベースファイルの置き換えが通知されます。
                if (e != null)
                {
                    ReportProgress(MAX_SCREEN_MINI); // 進捗率20%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(MAX_SCREEN_MINI, 0, null, false);
                }
                #endregion
                #region ' [進捗率報告]データベースファイルの置き換えが通知されます。
                if (e != null)
                {
                    ReportProgress(30); // 進捗率30%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(30, 0, null, false);
                }
                if (e != null)
                {
                    ReportProgress(40); // 進捗率40%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(40, 0, null, false);
                }
                if (e != null)
                {
                    ReportProgress(50); // 進捗率50%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(50, 0, null, false);
                }
                #endregion
                #region ' データベースファイルの置き換えを行います。
                // データベースファイルの置き換えを行います。
                try
                {
                    string filepath = "";
                    // The backup's extension is replaced with .hba, cutting at the last dot
                    // anywhere in the path. For example, C:\bk\data.bak becomes C:\bk\data.hba. A
                    // path with no dot makes Substring throw, which the general catch below turns
                    // into Result 1.
                    filepath = this._saveFilePath.Substring(0, this._saveFilePath.LastIndexOf(".")) +
                                   ".hba";
                    // The destination is the live HDD info database in the shared ASDBPATH folder.
                    string dstFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300HDD_INFO;

                    // As in the TL restore, a backup rejected by CheckDBTableInfo sets Result to 1
                    // and returns before the live file is touched.
                    if (CheckDBTableInfo(filepath) == true)
                    {
                        //ファイルのバックアップ
                        using (FileStream srcStream = new FileStream(//コピー元
                            filepath,
                            FileMode.Open,//ファイルの開き方←ファイルが見つからないと例外
                            FileAccess.Read,
                            FileShare.Read))
                        {
                            // The nested using blocks close both streams before the SQLite
                            // connection below opens the copied file, so no stream from this
                            // method still holds it.
                            using (FileStream dstStream = new FileStream(//コピー先
                                dstFilePath,
                                FileMode.Create,
                                FileAccess.ReadWrite))
                            {
                                //1バイト読み込んで書き込む
                                int data;
                                while ((data = srcStream.ReadByte()) != -1)
                                {
                                    dstStream.WriteByte((byte)data);
                                }
                            }
                        }
                        // Vacuum
                        using (SQLiteConnection SQLiteSmpl = new SQLiteConnection())
                        {
                            try
                            {
                                //文字列を作る
                                var sb = "Data Source=" + dstFilePath + ";Version=3;";
                                //指定された文字列でSQLiteConnectionを作る
                                SQLiteSmpl.ConnectionString = sb;
                                //データベースを開く
                                SQLiteSmpl.Open();
                                // 生成したデータベースに対してVACUUM
                                using (SQLiteCommand Vacuum = SQLiteSmpl.CreateCommand())
                                {
                                    // VACUUM rebuilds the whole database file, dropping free pages
                                    // left in the restored copy.
                                    Vacuum.CommandText = "VACUUM"; // VACUUM文
                                    Vacuum.ExecuteNonQuery();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A VACUUM failure is caught here and logged. The copied file
                                // stays in place and the method carries on with the progress
                                // steps.
                                Result = 1;
                                APLog.Print("FileCopyError", APLog.LogLevel.ERROR,//処理名とログレベルを引数に
                                    "DBaccess2:" + ex.ToString() + ":VACUUM ERROR");//ログの出力処理
                            }
                        }

                    }
                    else
                    {
                        // Because 1 is not 2, finally still starts ASMHDDInfo again.
                        Result = 1;
                        return;
                    }
                }
                catch (FileNotFoundException fileEx)
                {
                    APLog.Print("FileCopyError", APLog.LogLevel.ERROR, fileEx.ToString());
                }
                catch (Exception ex)
                {
                    APLog.Print("FileCopyError", APLog.LogLevel.ERROR, ex.ToString());

                    Result = 1;

                    return;
                }

                #endregion
                #region ' [進捗率報告]データベースファイルの読み込みが通知されます
                if (e != null)
                {
                    ReportProgress(60); // 進捗率60%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(60, 0, null, false);
                }
                #endregion

                #region ' [進捗率報告]サービスの再起動が通知されます
                if (e != null)
                {
                    ReportProgress(70); // 進捗率70%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(70, 0, null, false);
                }
                #endregion

                #region ' [進捗率報告]サービスの再起動が通知されます
                if (e != null)
                {
                    ReportProgress(80); // 進捗率80%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(80, 0, null, false);
                }
                #endregion


                #region ' [進捗率報告]サービスの再起動が通知されます
                if (e != null)
                {
                    ReportProgress(90); // 進捗率90%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(90, 0, null, false);
                }
                #endregion

                Result = 0;

                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                // This method stops only ASMHDDInfo and has no mainStopped flag. A stop result of
                // 2 skips the restart, and any other value, including success, starts the service
                // again.
                if (Result != 2)
                {
                    //サービスの起動をする
                    ret = StartWindowsService(ASMServiceType.ASMHDDInfo.ServiceName());
                    if (ret != 0)
                    {
                        Result = ret;
                    }
                }
                // The file at _sqlMaintenance.HDDInfoFilePath is deleted on every exit whenever it
                // exists, whatever the outcome of the restore.
                if (File.Exists(_sqlMaintenance.HDDInfoFilePath))
                {
                    File.Delete(_sqlMaintenance.HDDInfoFilePath);
                }
                #region ' [終了通知]データベース復元の終了が通知されます。
                if (e != null)
                {
                    ReportProgress(100); // 進捗率100%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(100, Result, null, false);
                }
                #endregion

                // プログレスバーの変化を観べん信が見えるようにするためにスリープする
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// データベース初期化処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void workProgressDialog_InitializeDoWork(object sender, DoWorkEventArgs e)
        {
            // ret holds only the start results read in finally.
            int ret = -9999;
            // Becomes true only after MainService has stopped, and then forces the restart in
            // finally even when Result is 2.
            bool mainStopped = false;

            try
            {
                // This check runs before any service is touched. The exception passes through the
                // rethrow, and finally then runs its start chain with mainStopped still false.
                if (!File.Exists(_sqlMaintenance.FilePath))
                {
                    throw new FileNotFoundException("初期化用バックアップファイルが存在しない");
                }

                #region ' ファイルの内容を解析する

                // バックアップファイルの内容を確認する
                Result = CheckVersionAgreement();
                // A version mismatch returns before any service is stopped. Finally still runs the
                // start chain unless the value is 2.
                if (Result != 0)
                {
                    return;
                }

                #endregion
                #region ' [進捗率報告]データベース復元の開始が通知されます。
                if (e != null)
                {
                    ReportProgress(10); // 進捗率10%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(10, 0, null, false);
                }
                #endregion

                #region ' サービスを停止する
                // サービスを停止する
                Result = StopWindowsService(ASMServiceType.MainService.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                // As in the TL restore, this marks that MainService is down.
                mainStopped = true;
                Result = StopWindowsService(ASMServiceType.PSS.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                // The lineup value is logged because it decides, below, which services are
                // stopped.
                APLog.Print("DataBaseMaintenace", APLog.LogLevel.INFO,"LineupValue:" + ConstantManager.Lineup.ToString());
                // When the lineup value is 290, Equipment and MaxOpe are left running here, and
                // InitTLData is also skipped further down.
                if ((int)ConstantManager.Lineup != 290)
                {
                    Result = StopWindowsService(ASMServiceType.Equipment.ServiceName());
                    if (Result != 0)
                    {
                        return;
                    }
                    // サービスを停止する
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MaxOpeScreen))
                    {
                        Result = StopWindowsService(ASMServiceType.MaxOpe.ServiceName());
                        if (Result != 0)
                        {
                            return;
                        }
                    }
                }
                // ASMHDDInfo and TrackInformation are stopped on every lineup, after the
                // lineup-dependent services.
                Result = StopWindowsService(ASMServiceType.ASMHDDInfo.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                Result = StopWindowsService(ASMServiceType.TrackInformation.ServiceName());
                if (Result != 0)
                {
                    return;
                }
                #endregion
                #region ' [進捗率報告]データベースファイルの置き換えが通知されます。
                if (e != null)
                {
                    ReportProgress(MAX_SCREEN_MINI); // 進捗率20%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(MAX_SCREEN_MINI, 0, null, false);
                }
                #endregion

                #region ' 初期化処理を実行する
                // 初期化処理を実行する
                if (_sqlMaintenance.Result != 0)
                {
                    // The earlier maintenance status only marks Result and does not return here.
                    // The import below still runs, and the Result check after it ends the method
                    // if the import itself succeeded.
                    Result = 1;
                }
                #endregion

                #region ' データベースを初期化する
                if (e != null)
                {
                    ReportProgress(30); // 進捗率30%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(30, 0, null, false);
                }
                #endregion

                #region ' [進捗率報告]データベースファイルの置き換えが通知されます。
                if (e != null)
                {
                    // Every SQLite connection pool is cleared right after this step, so pooled
                    // connections no longer hold database files open while the import runs.
                    ReportProgress(40); // 進捗率40%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(40, 0, null, false);
                }
                #endregion

                // 解放できそうなプールをすべて解放
                // 2015/12/08 Sqlite更新対応
                SQLiteConnection.ClearAllPools();

                // DBの初期化を行います。
                _sqlMaintenance.ImportDBData();
                // ImportDBData reports through _sqlMaintenance.Result, not through a return value.
                // A non-zero status is copied into Result, and finally then restarts services and
                // reports it.
                if (_sqlMaintenance.Result != 0)
                {
                    Result = _sqlMaintenance.Result;
                    return;
                }
                #region ' [進捗率報告]データベースファイルの読み込みが通知されます
                if (e != null)
                {
                    ReportProgress(60); // 進捗率60%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(60, 0, null, false);
                }
                #endregion
                #region ' データベースの不当制約チェックを行います
                // This catches the Result of 1 that was set before the import from the earlier
                // maintenance status.
                if (Result != 0)
                {
                    return;
                }
                #endregion
                #region ' [進捗率報告]情報のチェックが通知されます
                if (e != null)
                {
                    ReportProgress(80); // 進捗率80%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(80, 0, null, false);
                }
                #endregion

                #region ' チューニングパラメータファイルを読み込む
                // The registry initialisation result is not checked here. It becomes the method's
                // final Result unless a start failure replaces it, and the default settings below
                // are written either way.
                Result = IntializeRegistryValue();
                #endregion

                // デコード設定を既定値に戻す
                RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("DecodeMode", RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("DecodeModeDefault"));
                // These four settings get their values from the matching Default entries under the
                // constant key, so the system key returns to its shipped defaults.
                RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("DiagnosisResult", RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("DiagnosisResultDefault"));
                RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("H265DecodeMode", RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("H265DecodeModeDefault"));
                RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue("H265DiagnosisResult", RegistryFolder.Instance.GetKey(XML_SYSTEM_CONST_KEY_NAME).GetIntValue("H265DiagnosisResultDefault"));
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ImageSave))
                {
                    // The image-save flag is forced to 1 only when the ImageSave licence option is
                    // present; otherwise it is left as it is.
                    RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).SetIntValue(IMAGE_SAVE_KEY_NAME, 1);
                }
                // A single Save after all the changes writes the system key once.
                RegistryFolder.Instance.GetKey(XML_SYSTEM_KEY_NAME).Save();

                #region ' [進捗率報告]情報のチェックが通知されます
                if (e != null)
                {
                    ReportProgress(90); // 進捗率90%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(90, 0, null, false);
                }
                #endregion

                // This uses the same lineup test as the stop sequence, so TL data is initialised
                // only on lineups other than 290.
                if ((int)ConstantManager.Lineup != 290)
                {
                    InitTLData();
                }

                #region 【SMS対応】管理権限普及対応（電気司令班向け） [2019/03/14]
                // With the ControllerMode option, logon authentication is switched on with a count
                // of 3 after the reset.
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ControllerMode))
                {
                    using (var oSetting = new SettingSystemSetting())
                    {
                        //初期値設定
                        var InfoModel = new BasicSettingModel();
                        // The out parameter always replaces the model created on the line above,
                        // so only the values read from GetSystemInfo are changed and written back.
                        oSetting.GetSystemInfo(out InfoModel);

                        //ログオン認証を有効にする
                        InfoModel.LogOnAuthenticationFlag = true;

                        //認証回数
                        InfoModel.LogOnAuthenticationCount = 3;

                        //設定情報を更新
                        oSetting.UpdateSystemInfo(InfoModel);
                    }
                }
                #endregion

                // Result is not set back to 0 on this path, so the final status is the value
                // returned by IntializeRegistryValue.
                return;
            }
            catch
            {
                throw;
            }
            finally
            {
                // This chain starts only TrackInformation, MainService and PSS. Equipment, MaxOpe
                // and ASMHDDInfo, which may have been stopped above, are not started by this
                // method. The first non-zero start result ends the chain and replaces Result.
                if (Result != 2 || mainStopped)
                {
                    //サービスの起動をする
                    ret = StartWindowsService(ASMServiceType.TrackInformation.ServiceName());
                    if (ret == 0)
                    {
                        ret = StartWindowsService(ASMServiceType.MainService.ServiceName());
                        if (ret == 0)
                        {
                            ret = StartWindowsService(ASMServiceType.PSS.ServiceName());
                        }
                    }
                    if (ret != 0)
                    {
                        Result = ret;
                    }
                }
                #region ' [終了通知]データベース復元の終了が通知されます。
                if (e != null)
                {
                    ReportProgress(100); // 進捗率100%
                }
                else
                {
                    RemoteStatus.Instance.NoticeStatusChange(100, Result, null, false);
                }
                #endregion

                // プログレスバーの変化を観べん信が見えるようにするためにスリープする
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 進捗率を報告する処理
        /// </summary>
        /// <param name="percent">進捗率</param>
        private void ReportProgress(int percent)
        {
            // Each report is logged at DEBUG level and then passed to the dialog with no user
            // state. The DoWork methods call this only when e is non-null.
            APLog.Print("DataBaseMaintenance.ReportProgress()", APLog.LogLevel.DEBUG, "Progress:" + percent.ToString());
            _workProgressDialog.ReportProgress(percent, null);
        }

        #region ' 'DB全体にVacuum処理を実行
        /// <summary>
        /// Vacuums five database files in the shared ASDBPATH folder, one after another. It returns
        /// false only if an exception reaches this method; VacuumSub catches its own exceptions and
        /// its result is ignored.
        /// </summary>
        public bool Vacuum()
        {
            APLog.PrintEx("DataBaseMaintenance", APLog.LogLevel.ALL, "Start");

            try
            {

                // Every database file is looked up under this one directory, formed by joining the
                // folder and ASDBPATH.
                string srcDirctory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH;

                // asdb.db Vacuum
                VacuumSub(srcDirctory, DB_FILE_ASM300);

                // asloginfo.db Vacuum
                VacuumSub(srcDirctory, DB_LOGINFO_FILE_ASM300);

                // ashddInfo.db Vacuum
                VacuumSub(srcDirctory, DB_FILE_ASM300HDD_INFO);
                // asalarmlog.db Vacuum
                VacuumSub(srcDirctory, DB_ALARMLOG_FILE_ASM300);
                // astldb.db Vacuum
                VacuumSub(srcDirctory, DB_FILE_ASM300TL);
                
                // True is returned even when some VacuumSub calls failed or found no file.
                return true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("DataBaseMaintenance", APLog.LogLevel.ALL, "ex" + ex.ToString());
                return false;
            }
            finally
            {
                APLog.PrintEx("DataBaseMaintenance", APLog.LogLevel.ALL, "End");
            }
        }

        /// <summary>
        /// Vacuums one database through _sqlMaintenance.VacuumDB and logs the outcome with the
        /// elapsed time. It returns false only when an exception is thrown.
        /// </summary>
        private bool VacuumSub(string path, string dbName)
        {

            try
            {
                // The path and the file name are joined directly, with no separator added.
                if (File.Exists(path + dbName))
                {
                    int iVacuumRet = 0;
                    Stopwatch st = new Stopwatch();
                    st.Start();
                    // The integer VacuumDB returns is only logged; it does not change this
                    // method's return value.
                    iVacuumRet = this._sqlMaintenance.VacuumDB(path + dbName);
                    st.Stop();
                    // Casting to MaintenanceRet logs the enum member's name when the value matches
                    // one, and the bare number otherwise. The elapsed time is logged in seconds
                    // with its fractional part, for example 1.25.
                    APLog.PrintEx("DataBaseMaintenance", APLog.LogLevel.ALL, string.Format("{0} 結果={1} 処理時間={2}秒", dbName, (MaintenanceRet)iVacuumRet, st.Elapsed.TotalSeconds));
                }
                else
                {
                    // A missing database is logged as absent and still counts as success.
                    APLog.PrintEx("DataBaseMaintenance", APLog.LogLevel.ALL, dbName + " 結果=DB無し");
                }
                return true;

            }
            catch (Exception ex)
            {
                APLog.PrintEx("DataBaseMaintenance", APLog.LogLevel.ALL, "ex" + ex.ToString());
                // The exception is logged and false is returned. Vacuum does not read this value,
                // so it goes on to the next file.
                return false;
            }

        }

        #endregion
    }
}
