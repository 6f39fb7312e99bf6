/*
 * Restores a saved database backup on a BackgroundWorker thread. It copies the backup into a
 * working file and splits it, checks its version, and stops the Windows services. It then applies
 * the old data, migrates registry and monitor settings, and handles version-dependent upgrades.
 * Progress goes out through RemoteStatus as steps 0 to 90, and each exit after setup ends with one
 * STATUS_LOADDBFINISH notice that carries Result, the error data list and the fisheye warning
 * flag. The shared Result field holds the outcome throughout. The finally block restarts the
 * services, removes the temporary files and may prune equipment, so every return after setup
 * passes through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class DatabaseMaintenance : IDisposable
    {
        /// <summary>
        /// DoWork handler for the load dialog's worker. It writes its outcome to the Result field
        /// instead of to e.Result. It sets e.Cancel when the user cancels at either of the two
        /// cancellation checkpoints.
        /// </summary>
        private void workProgressDialog_LoadDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // worker stays null unless the sender's runtime type name is exactly
            // "BackgroundWorker". In that case both cancellation checks are skipped and the load
            // always runs to the end.
            System.ComponentModel.BackgroundWorker worker = null;
            Type senderType = sender.GetType();
            if ((sender != null) &&
               (senderType.Name == "BackgroundWorker"))
            {
                worker = (System.ComponentModel.BackgroundWorker)sender;
            }
            // Start value for the service-restart chains. It is only compared after at least one
            // StartWindowsService call has overwritten it.
            int stopServiceResult = -9999;
            // Starts empty and is replaced later by the list from ApplyOldDatabase. Whatever it
            // holds at exit is sent with the finish notice.
            List<string> errorDataList = new List<string>();
            // Set only in the fisheye-downgrade branch. It is passed as the last argument of the
            // final finish notice.
            bool showMessage = false;

            // Deletes leftovers of the four working files before the copy. A failed delete reports
            // FILEERROR with finish status and returns at once.
            if (System.IO.File.Exists(_sqlMaintenance.FilePath))
            {
                try
                {
                    System.IO.File.Delete(_sqlMaintenance.FilePath);
                }
                catch (Exception)
                {
                    Result = (Int32)Lorvolin.Bus.Asx.FW.Common.ErrorInformation.RETVALUE_FILEERROR;
                    RemoteStatus.Instance.NoticeStatusChange(
                        (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH,
                        Result, errorDataList, false);
                    // This return and the three like it happen before the try/finally. No services
                    // are touched and no cleanup or second finish notice follows.
                    return;
                }
            }
            if (System.IO.File.Exists(_sqlMaintenance.FilePath2))
            {
                try
                {
                    System.IO.File.Delete(_sqlMaintenance.FilePath2);
                }
                catch (Exception)
                {
                    Result = (Int32)Lorvolin.Bus.Asx.FW.Common.ErrorInformation.RETVALUE_FILEERROR;
                    RemoteStatus.Instance.NoticeStatusChange(
                        (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH,
                        Result, errorDataList, false);
                    return;
                }
            }
            if (System.IO.File.Exists(_sqlMaintenance.FilePath3))
            {
                try
                {
                    System.IO.File.Delete(_sqlMaintenance.FilePath3);
                }
                catch (Exception)
                {
                    Result = (Int32)Lorvolin.Bus.Asx.FW.Common.ErrorInformation.RETVALUE_FILEERROR;
                    RemoteStatus.Instance.NoticeStatusChange(
                        (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH,
                        Result, errorDataList, false);
                    return;
                }
            }
            if (System.IO.File.Exists(_sqlMaintenance.FilePath4))
            {
                try
                {
                    System.IO.File.Delete(_sqlMaintenance.FilePath4);
                }
                catch (Exception)
                {
                    Result = (Int32)Lorvolin.Bus.Asx.FW.Common.ErrorInformation.RETVALUE_FILEERROR;
                    RemoteStatus.Instance.NoticeStatusChange(
                        (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH,
                        Result, errorDataList, false);
                    return;
                }
            }

            // These locals are declared outside the try so the finally block can close the write
            // stream, delete the working copy and delete the capability backup files.
            int readResult;
            System.IO.FileStream readStream = null;
            System.IO.FileStream writeStream = null;
            string backupFilePathCapability1 = null;
            string backupFilePathCapability2 = null;
            try
            {
            try
            {                
                // Progress step 0: the load has started.
                RemoteStatus.Instance.NoticeStatusChange(
                        (int)FW.RemoteStatus.StatusType.STATUS_0, 0, null, false);
                // FileShare.Read lets other readers open the backup while it is being copied, but
                // not writers.
                readStream = new System.IO.FileStream(_saveFilePath,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                // FileMode.Create truncates any file at FilePath, so the copy always starts from
                // zero length.
                writeStream = new System.IO.FileStream(_sqlMaintenance.FilePath,
                    System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                // Copies one byte at a time until ReadByte returns -1 at end of stream.
                while ((readResult = readStream.ReadByte()) != -1)
                {
                    writeStream.WriteByte((byte)readResult);
                }
                readStream.Close();
                writeStream.Close();
                // Gives the copied file and the three other working paths to SplitFile. SplitFile
                // returns two capability backup paths, which are applied near the end and deleted
                // in finally.
                Lorvolin.Bus.Asx.FW.Equipments.CapabilityInfoManager.Instance.SplitFile(_sqlMaintenance.FilePath, _sqlMaintenance.FilePath2,
                    _sqlMaintenance.FilePath3, _sqlMaintenance.FilePath4, out backupFilePathCapability1, out backupFilePathCapability2);

                //※製品化前のため、作られていない旧データベースが可能性があるのでここで作る
                if (!System.IO.File.Exists(_sqlMaintenance.FilePath2))
                {
                    //TEMPフォルダにコピーする
                    try
                    {
                        // A failed copy is only logged. The load goes on without a second working
                        // database.
                        System.IO.File.Copy(GetInitializeDb2Path(), _sqlMaintenance.FilePath2);
                    }
                    catch (System.Exception ex)
                    {
                        FW.APLogLib.APLog.Print("workProgressDialog_LoadDoWork", FW.APLogLib.APLog.LogLevel.ERR, "TEMPフォルダへtemp2.bakコピー失敗 ex=" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while copying or splitting becomes FILEERROR. The return still runs
                // the finally, which tries to start the services and sends the finish notice.
                FW.APLogLib.APLog.Print("FileCopyError", FW.APLogLib.APLog.LogLevel.ERR, ex.ToString());
                Result = (int)ErrorInformation.RETVALUE_FILEERROR;
                return;
            }
            try
            {
                // A version mismatch stops the load with the code CheckVersionAgreement returned.
                // An exception during the check is reported as FILEERROR.
                Result = CheckVersionAgreement();
                if (Result != (int)ErrorInformation.RETVALUE_SUCCEED)
                {
                    return;
                }
            }
            catch (System.Exception)
            {
                Result = (int)ErrorInformation.RETVALUE_FILEERROR;
                return;
            }
            // First cancellation point, before any service is stopped. It sends a finish notice
            // with code 0 and sets e.Cancel.
            if ((worker != null) && (worker.CancellationPending))
            {
                RemoteStatus.Instance.NoticeStatusChange(
                    (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH, 0, null, false);
                e.Cancel = true;
                FW.APLogLib.APLog.Print("workProgressDialog_LoadDoWork", FW.APLogLib.APLog.LogLevel.ERR, "LoadCancel(10)");
                return;
            }
            //リモート状態通知(ロードデータベース中 → 10)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_10, 0, null, false);

            // Stops the services one at a time, in this order: Monitor, Receiver, AlarmMail and
            // OperationLog where they apply, PssPipe, then Transcoder. The first failure returns
            // with that code in Result, and the finally block then tries to start the whole chain
            // again.
            Result = this.StopWindowsService(ASMServiceType.Monitor.ServiceName());
            if (Result == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
            {
                Result = StopWindowsService(ASMServiceType.Receiver.ServiceName());
                if (Result != (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            // AlarmMail is stopped only when the lineup is not OEM_CLIENT. OperationLog is stopped
            // only when, in addition, its licence option is present.
            if (FW.Common.ConstantManager.Lineup != FW.Common.ConstantManager.LineupValue.OEM_CLIENT)
            {
                Result = StopWindowsService(ASMServiceType.AlarmMail.ServiceName());
                if (Result != (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                {
                    return;
                }
                if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.OperationLog))
                {
                    Result = StopWindowsService(ASMServiceType.OperationLog.ServiceName());
                    if (Result != (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                    {
                        return;
                    }
                }
            }
            Result = StopWindowsService(ASMServiceType.PssPipe.ServiceName());
            if (Result != (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
            {
                return;
            }
            Result = StopWindowsService(ASMServiceType.Transcoder.ServiceName());
            if (Result != (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
            {
                return;
            }
            // Second cancellation point, after every service has stopped. The start chain runs in
            // the same order as in finally: each service starts only if the previous start
            // succeeded.
            if ((worker != null) && (worker.CancellationPending))
            {
                stopServiceResult = StartWindowsService(ASMServiceType.Transcoder.ServiceName());
                if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                {
                    stopServiceResult = StartWindowsService(ASMServiceType.Monitor.ServiceName());
                    if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                    {
                        stopServiceResult = StartWindowsService(ASMServiceType.Receiver.ServiceName());
                        if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                        {
                            if (FW.Common.ConstantManager.Lineup != FW.Common.ConstantManager.LineupValue.OEM_CLIENT)
                            {
                                stopServiceResult = StartWindowsService(ASMServiceType.AlarmMail.ServiceName());
                                if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                                {
                                    if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.OperationLog))
                                    {
                                        stopServiceResult = StartWindowsService(ASMServiceType.OperationLog.ServiceName());
                                    }
                                }
                            }
                            // For OEM_CLIENT, or when OperationLog is not licensed,
                            // stopServiceResult still holds the last successful start, so PssPipe
                            // is still started.
                            if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                            {
                                stopServiceResult = StartWindowsService(ASMServiceType.PssPipe.ServiceName());
                            }
                        }
                    }
                }
                RemoteStatus.Instance.NoticeStatusChange(
                    (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH, 0, null, false);
                e.Cancel = true;
                FW.APLogLib.APLog.Print("workProgressDialog_LoadDoWork", FW.APLogLib.APLog.LogLevel.ERR, "LoadCancel(20)");
                return;
            }
            //リモート状態通知(ロードデータベース中 → 20)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_20, 0, null, false);

            // Marks the maintenance step as successful before the progress notices for 30, 40 and
            // 50.
            _sqlMaintenance.Result = (int)SettingResultType.SUCCEED_SET;
            if (_sqlMaintenance.Result != (int)SettingResultType.SUCCEED_SET)
            {
                Result = (int)SettingResultType.ERROR_SET;
            }

            //リモート状態通知(ロードデータベース中 → 30)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_30, 0, null, false);


            //リモート状態通知(ロードデータベース中 → 40)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_40, 0, null, false);

            //リモート状態通知(ロードデータベース中 → 50)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_50, 0, null, false);

            // For a data import, the two log databases are copied next to themselves with an added
            // "_" suffix, overwriting any older copy. For example, a file X is saved as X_. The
            // copies are put back after the old data is applied.
            if (dbLoadType == (Int32)DbLoadCode.DATAIMPORT)
            {
                try
                {
                    string asloginfoPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FW.RegistryLib.RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asloginfo.db", "\\garsaVik\\ASM300\\db\\asloginfo.db");
                    string asalarmlogPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FW.RegistryLib.RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asalarmlog.db", "\\garsaVik\\ASM300\\db\\asalarmlog.db");

                    System.IO.File.Copy(asloginfoPath, asloginfoPath + "_", true);
                    System.IO.File.Copy(asalarmlogPath, asalarmlogPath + "_", true);
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.Print("ASDBUpdate", FW.APLogLib.APLog.LogLevel.WARN, "DBaccess:" + ex.ToString() + ":ret=1");
                    // If either backup copy fails, the load ends with CONFLICTFILE before any old
                    // data is applied.
                    Result = (int)FW.Common.ErrorInformation.RETVALUE_CONFLICTFILE;
                    return;
                }
            }

            #region DBバックアップファイルの移行に必要なものだけ残っている

            // Applies the four working files to the current database file, passing the backup's
            // ExeDistinction and BackupDBVersion.
            ApplyOldDatabaseSetting operation = new ApplyOldDatabaseSetting();
            Result = operation.ApplyOldDatabase(_sqlMaintenance.FilePath, _sqlMaintenance.FilePath2, _sqlMaintenance.FilePath3, _sqlMaintenance.FilePath4, GetDatabaseFilePath(), _sqlMaintenance.ExeDistinction, _sqlMaintenance.BackupDBVersion);
            // Takes the operation's error data so it reaches the final finish notice, whichever
            // way the method exits from here on.
            errorDataList = operation.ErrorDataList;
            // PARAMETERSET4 selects a full import. SQLite connection pools are cleared first so
            // pooled connections are closed before ImportDBData runs, and a failed import returns
            // with the import's own result.
            if (Result.Equals((int)FW.Common.ErrorInformation.RETVALUE_PARAMETERSET4))
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                _sqlMaintenance.ImportDBData();
                if (_sqlMaintenance.Result != (int)SettingResultType.SUCCEED_SET)
                {
                    Result = _sqlMaintenance.Result;
                    return;
                }
            }
            else if (Result.Equals((int)FW.Common.ErrorInformation.RETVALUE_PARAMETERSET1) || Result.Equals((int)FW.Common.ErrorInformation.RETVALUE_PARAMETERSET5) || Result.Equals((int)FW.Common.ErrorInformation.RETVALUE_PARAMETERSET6))
            {
                return;
            }
            else
            {
                // Any other result keeps the equipment login and equipment lists gathered by the
                // operation in this object's fields.
                _equipmentLoginId = operation.EquipmentLoginId;
                _equipmentLoginIdDisableFlag = operation.EquipmentLoginIdDisableFlag;
                _getTargetList = operation.GetTargetList;
                _otherEquipmentList = operation.OtherEquipmentList;
                _otherEquipmentGroupList = operation.OtherEquipmentGroupList;
                _otherEquipmentMapList = operation.OtherEquipmentMapList;
            }
            #endregion


            // Only PARAMETERSET1 ends the load here. Any other code is overwritten with success a
            // few lines below.
            Result = operation.UpdateCapabilityToFishEye();
            if (Result.Equals((int)FW.Common.ErrorInformation.RETVALUE_PARAMETERSET1))
            {
                return;    //魚眼情報テーブルの更新で致命的なエラー
            }

            //自動生成時はCropping、Resolutionは不要になったので邪魔なので削除する
            operation.DeleteCroppingInfoAndResolutionInfo();

            //レベル設定の更新(DBロード中の発報に付いてはレコードが存在しない為)
            LevelSetting levelSetting = new LevelSetting();
            // CheckLevelCombination gets the levels by ref and may adjust them. The levels are
            // written back only when it returns false.
            System.Collections.Generic.Dictionary<Int32, DataModel.SettingDataModel.LevelSettingModel> levelSettingModel;
            levelSetting.GetLevelSetting(out levelSettingModel);
            if (!CheckLevelCombination(ref levelSettingModel))
            {
                levelSetting.UpdateLevelSetting(levelSettingModel);
            }
            
            // Resets Result to success. This discards the non-fatal return codes from the
            // capability update and the import branch above.
            Result = (Int32)Lorvolin.Bus.Asx.FW.Common.ErrorInformation.RETVALUE_SUCCEED;
            // Restores the two log databases from the "_" copies made before the old data was
            // applied, then deletes the copies. A failure here returns CONFLICTFILE.
            if (dbLoadType == (Int32)DbLoadCode.DATAIMPORT)
            {
                try
                {
                    string asloginfoPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FW.RegistryLib.RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asloginfo.db", "\\garsaVik\\ASM300\\db\\asloginfo.db");
                    string asalarmlogPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FW.RegistryLib.RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300\\db\\asalarmlog.db", "\\garsaVik\\ASM300\\db\\asalarmlog.db");

                    //DBが変更不可になっているので、バックアップファイルを戻す
                    System.IO.File.Copy(asloginfoPath + "_", asloginfoPath, true);
                    System.IO.File.Copy(asalarmlogPath + "_", asalarmlogPath, true);
                    System.IO.File.Delete(asloginfoPath + "_");
                    System.IO.File.Delete(asalarmlogPath + "_");
                }
                catch (Exception ex)
                {
                    FW.APLogLib.APLog.Print("ASDBUpdate", FW.APLogLib.APLog.LogLevel.WARN, "DBaccess2:" + ex.ToString() + ":ret=12");
                    Result = (int)FW.Common.ErrorInformation.RETVALUE_CONFLICTFILE;
                    return;
                }
            }

            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_60, 0, null, false);

            //リモート状態通知(ロードデータベース中 → 70)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_70, 0, null, false);

            if (Result == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
            {
                // Reads registry data and, when it succeeds, reloads the registry values. A
                // failure returns with GetRegistryData's code and skips the monitor migration, the
                // registry write-back and DropRegistryData.
                Result = GetRegistryData();
                if (Result == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                {
                    ReloadRegValue();
                    // systemSetting is read without a null check. Its flags drive both monitor
                    // branches below.
                    SystemSetting systemData = new SystemSetting();
                    DataModel.OperationDataModel.SystemSettingModel systemSetting = null;
                    systemData.GetSystemSetting(out systemSetting, null);

                    //モニタ用途が無効の場合のモニタ最大処理
                    Boolean isMonitorUseFlag = systemSetting.MonitorUseFlag;
                    MaxMonitorSetting maxMonitorSettingMonitor = new MaxMonitorSetting();
                    MaxMonitorSettingModel maxMonitorSettingModelMonitor =
                        new MaxMonitorSettingModel();
                    //モニタ用途で設定されていたライブ表示数を保存
                    maxMonitorSettingMonitor.GetMaxMonitorSetting(out maxMonitorSettingModelMonitor);
                    // Keeps the monitor limits that were stored before anything below changes
                    // them. Both branches rebuild the settings from these saved values.
                    int opeMonitorMaxMonitor = maxMonitorSettingModelMonitor.OpeMonitorMax;
                    int liveMonitorMaxMonitor = maxMonitorSettingModelMonitor.LiveMonitorMax;
                    int live1Monitor = maxMonitorSettingModelMonitor.Live1MonitorMax;
                    int live2Monitor = maxMonitorSettingModelMonitor.Live2MonitorMax;
                    int live3Monitor = maxMonitorSettingModelMonitor.Live3MonitorMax;
                    //モニタ用途が無効の場合は、ライブ表示数を0に
                    MaxMonitorSetting maxMonitorSetting = new MaxMonitorSetting();
                    MaxMonitorSettingModel maxMonitorSettingModel =
                        new MaxMonitorSettingModel();
                    // With monitor use turned off, the operation screens are set to MAX_OPE_SCREEN
                    // and live screens to 0 before any other limit is applied. The use flag is
                    // then updated.
                    if (!isMonitorUseFlag)
                    {
                        maxMonitorSettingModel.OpeMonitorMax = MAX_OPE_SCREEN;
                        maxMonitorSettingModel.LiveMonitorMax = 0;
                        maxMonitorSetting.UpdateMaxMonitorSetting(maxMonitorSettingModel);
                        maxMonitorSetting.UpdateMonitorUseFlg();
                    }

                    //レジストリの情報に基づいてシステム設定データベースの更新
                    //制御用、監視用の最大表示台数がレジストリから取得したデータだったら
                    if (!systemSetting.OpeMonitorMax.Equals(0))
                    {
                        // Runs only when both the operation and live maxima in the system settings
                        // are non-zero. It reuses the same model object, so it overwrites any
                        // values the block above wrote to it.
                        if (!systemSetting.LiveMonitorMax.Equals(0))
                        {
                            maxMonitorSettingModel.OpeMonitorMax = opeMonitorMaxMonitor;
                            maxMonitorSettingModel.LiveMonitorMax = liveMonitorMaxMonitor;
                            if (FW.Common.ConstantManager.Lineup.Equals(FW.Common.ConstantManager.LineupValue.EX300))
                            {
                                //LEXS G対応
                                if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.LEXS))
                                {
                                    // With the LEXS option, if the five saved counts add up to
                                    // more than MAX_SCREEN, all four live counts are set to 1 and
                                    // the operation count is kept. Otherwise the three extra live
                                    // counts are restored unchanged.
                                    if (opeMonitorMaxMonitor + liveMonitorMaxMonitor + live1Monitor + live2Monitor + live3Monitor > MAX_SCREEN)
                                    {
                                        //設定無し
                                        maxMonitorSettingModel.LiveMonitorMax = 1;
                                        maxMonitorSettingModel.Live1MonitorMax = 1;
                                        maxMonitorSettingModel.Live2MonitorMax = 1;
                                        maxMonitorSettingModel.Live3MonitorMax = 1;
                                    }
                                    else
                                    {
                                        maxMonitorSettingModel.Live1MonitorMax = live1Monitor;
                                        maxMonitorSettingModel.Live2MonitorMax = live2Monitor;
                                        maxMonitorSettingModel.Live3MonitorMax = live3Monitor;
                                    }
                                }
                                //標準
                                else
                                {
                                    // Without LEXS, the operation count is first capped at
                                    // MAX_OPE_SCREEN, and the local copy is capped too, so the sum
                                    // below uses the capped value.
                                    if (opeMonitorMaxMonitor > MAX_OPE_SCREEN)
                                    {
                                        maxMonitorSettingModel.OpeMonitorMax = MAX_OPE_SCREEN;
                                        opeMonitorMaxMonitor = MAX_OPE_SCREEN;
                                    }
                                    if (opeMonitorMaxMonitor + liveMonitorMaxMonitor > MAX_SCREEN_MINI)
                                    {
                                        // The live count becomes whatever fits in MAX_SCREEN_MINI,
                                        // capped at MAX_OPE_SCREEN. It is then rounded down to one
                                        // of the steps MAX_OPE_SCREEN, 9, 4 or 1. For example, a
                                        // remainder of 7 (not above MAX_OPE_SCREEN) becomes 4 and
                                        // a remainder of 3 becomes 1.
                                        int monitorMaxValue = MAX_SCREEN_MINI - opeMonitorMaxMonitor;
                                        if (monitorMaxValue > MAX_OPE_SCREEN)
                                        {
                                            monitorMaxValue = MAX_OPE_SCREEN;
                                        }
                                        if (9 < monitorMaxValue && monitorMaxValue < MAX_OPE_SCREEN)
                                        {
                                            monitorMaxValue = 9;
                                        }
                                        if (4 < monitorMaxValue && monitorMaxValue < 9)
                                        {
                                            monitorMaxValue = 4;
                                        }
                                        if (1 < monitorMaxValue && monitorMaxValue < 4)
                                        {
                                            monitorMaxValue = 1;
                                        }
                                        maxMonitorSettingModel.LiveMonitorMax = monitorMaxValue;
                                    }
                                }
                            }
                            else
                            {
                                // Lineups other than EX300 get no live screens.
                                maxMonitorSettingModel.LiveMonitorMax = 0;
                            }                            
                            // Written only when both system maxima were non-zero. Otherwise the
                            // stored monitor limits are left as they were, apart from any change
                            // made by the monitor-disabled block.
                            maxMonitorSettingMonitor.UpdateMaxMonitorSetting(maxMonitorSettingModel);
                        }
                    }

                    //レジストリの値で現在のレジストリ(64bit)を書き換え
                    Result = SetSettingRegValue();
                }
                else
                {
                    return;
                }
                //リモート状態通知(ロードデータベース中 → 75)
                RemoteStatus.Instance.NoticeStatusChange(
                    (int)FW.RemoteStatus.StatusType.STATUS_75, 0, null, false);
                //リモート状態通知(ロードデータベース中 → 80)
                RemoteStatus.Instance.NoticeStatusChange(
                    (int)FW.RemoteStatus.StatusType.STATUS_80, 0, null, false);
            }
            else
            {
                return;
            }
            // Runs only after GetRegistryData succeeded, because the failure paths above return
            // before reaching it.
            DropRegistryData();     //↑で取ったデータの削除

            //リモート状態通知(ロードデータベース中 → 90)
            RemoteStatus.Instance.NoticeStatusChange(
                (int)FW.RemoteStatus.StatusType.STATUS_90, 0, null, false);

            // Switches both capability managers to the backup capability files produced by
            // SplitFile. The finally block deletes those files afterwards.
            FW.Equipments.CapabilityInfoManager.Instance.ChangeCapabilityFile(
                backupFilePathCapability1);
            FW.Equipments.RecCapabilityInfoManager.Instance.ChangeCapabilityFile(
                backupFilePathCapability2);



            //LEXS G対応
            if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.LEXS_G))
            {
                using (SettingSystemSetting settingSystemSetting = new SettingSystemSetting())
                {
                    DataModel.SettingDataModel.BasicSettingModel settingSystemData = new DataModel.SettingDataModel.BasicSettingModel();
                    settingSystemSetting.GetSystemInfo(out settingSystemData);
                    // With the LEXS_G option, a logon authentication count above 9 is reset to 3.
                    // For example, 12 becomes 3, while 9 is left as it is.
                    if (settingSystemData.LogOnAuthenticationCount > 9)
                    {
                        settingSystemData.LogOnAuthenticationCount = 3;
                        settingSystemSetting.UpdateSystemInfo(settingSystemData);
                    }
                }
            }

            //コントローラ登録されているカメラ・グループ・シーケンスが存在する時は接続モードを前面に引き上げる
            //v2.20以前から変更された箇所
            if (int.Parse(_sqlMaintenance.BackupDBVersion) < 220)
            {
                using (ControllerNumberSetting controllerNumberSetting = new ControllerNumberSetting())
                {
                    System.Collections.ObjectModel.Collection<DataModel.SettingDataModel.ControllerCameraNumberSettingModel>
                             controllerCameralist = new System.Collections.ObjectModel.Collection<DataModel.SettingDataModel.ControllerCameraNumberSettingModel>();
                    System.Collections.ObjectModel.Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel>
                            controllerGrouplist = new System.Collections.ObjectModel.Collection<DataModel.SettingDataModel.ControllerGroupNumberSettingModel>();
                    System.Collections.ObjectModel.Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel>
                            controllerSeqlist = new System.Collections.ObjectModel.Collection<DataModel.SettingDataModel.ControllerSequenceNumberSettingModel>();

                    // The three queries short-circuit, so the group and sequence lists are read
                    // only if the previous condition failed. Finding any non-zero id is enough to
                    // switch the connection mode.
                    if ((controllerNumberSetting.GetControllerCamera(out controllerCameralist) == AsDB.RetValue.EXECUTE_SUCCEED
                            && controllerCameralist.Where(x => x.ControllerCameraId != 0).Count() > 0)
                        ||
                        (controllerNumberSetting.GetControllerGroup(out controllerGrouplist) == AsDB.RetValue.EXECUTE_SUCCEED
                            && controllerGrouplist.Where(x => x.ControllerGroupId != 0).Count() > 0)
                        ||
                        (controllerNumberSetting.GetControllerSequence(out controllerSeqlist) == AsDB.RetValue.EXECUTE_SUCCEED
                            && controllerSeqlist.Where(x => x.ControllerSequenceId != 0).Count() > 0)
                        )
                    {
                        using (ControllerBasicSetting BasicData = new ControllerBasicSetting())
                        {
                            DataModel.SettingDataModel.ControllerBasicSettingModel basicData = new DataModel.SettingDataModel.ControllerBasicSettingModel();
                            BasicData.GetControllerBasicSetting(out basicData);
                            basicData.ConnectionMode = (Int32)DataModel.SettingDataModel.EControllerConnectMode.PreView;//前面に表示
                            BasicData.SetControllerBasicSetting(basicData);
                        }
                    }
                }
            }

            //テレメトリ表示方式情報のマイグレーション
            //共通設定.カメラ名表示方式(CameraNameDisplay)を地図名表示方式(MapNameDisplay)へコピーする
            if (int.Parse(_sqlMaintenance.BackupDBVersion) < 220)
            {
                // Loads the registry key into _key. The map display value is written, and the key
                // saved, only when it differs from the camera display value.
                GetSettingRegValue();
                if (_key.GetIntValue(CAMERA_NAME_DISPLAY_KEY_NAME) != _key.GetIntValue(MAP_NAME_DISPLAY_KEY_NAME))
                {
                    _key.SetIntValue(MAP_NAME_DISPLAY_KEY_NAME, _key.GetIntValue(CAMERA_NAME_DISPLAY_KEY_NAME));
                    _key.Save();
                }
            }

            //AI-VMD検知発報通信連携の追加に伴い、以下の設定を行う
            if (int.Parse(_sqlMaintenance.BackupDBVersion) < 600)
            {
                // Backups older than version 600 get the AI-VMD alarm IDs set up.
                SetAiVmdAlarmId();
            }

            //魚眼解除されていた場合、警告のポップアップを出す必要があるので、ここでreturnすると不具合になる。
            //バージョン確認漏れ対応(テレメトリ表示方式情報のマイグレーションの位置から魚眼解除の次に移動)
            GetSettingRegValue();
            // Runs when fisheye display is enabled and the OS version check against
            // "3DControlEnableVersion" returns 1 or less. Fisheye display is then switched off and
            // the change is logged.
            if (_key.GetIntValue(FISHEYE_DISPLAY_METHOD_KEY_NAME) == (Int32)FW.Common.FishEyeDisplayMethodType.EnableFisheye
                && FW.Common.ConstantManager.Instance.CheckOSVersion(FW.Common.ConstantManager.Instance.GetAsString("3DControlEnableVersion"))
                <= 1)   //OSが3Dコントロールに対応していない
            {
                if (!FW.Common.ConstantManager.Lineup.Equals(FW.Common.ConstantManager.LineupValue.OEM_CLIENT)
                    && (FW.Common.ConstantManager.Edition != FW.Common.ConstantManager.EditionType.FULLSPEC_CD
                    || FW.Common.ConstantManager.Edition != FW.Common.ConstantManager.EditionType.FULLSPEC_MD))
                {
                    // Makes the final finish notice carry a request to show the fisheye warning.
                    showMessage = true;
                }
                //魚眼解除
                _key.SetIntValue(FISHEYE_DISPLAY_METHOD_KEY_NAME
                    , (Int32)FW.Common.FishEyeDisplayMethodType.DisableFisheye);
                _key.Save();

                // The system log entry is written under the same lock object that SyteTix uses for
                // adding logs, so the two cannot write at the same time.
                using (AsDB.LogInfo logInfo = new AsDB.LogInfo())
                {
                    //システムログ登録デッドロックが起こっていた為、アラームも使っているロックに変更
                    lock (Lorvolin.Bus.Asx.Logic.AsServices.SyteTix.SyncObjectForAddLog)
                    {
                        logInfo.AddSystemErrorLog("SYS_LOG_CHANGE_FISHEYE_DISPLAY_METHOD", 0, 0, 0);
                    }
                }
            }

            // Last step of the successful path. The return below hands control to the finally
            // block.
            UpdateEquipment();

                return;
            }
            catch (Exception ex)
            {                
                // Logs the exception and rethrows it, so the worker sees the failure. The finally
                // block still restarts services and sends the finish notice first.
                FW.APLogLib.APLog.Print("Setting", FW.APLogLib.APLog.LogLevel.ERR, "workProgressDialog_LoadDoWork() : " + ex);
                throw;
            }
            finally
            {
                // The restart chain is skipped only when Result is LOADCANCEL. It uses the same
                // order and dependencies as the cancellation branch above.
                if (Result != (int)ErrorInformation.RETVALUE_LOADCANCEL)
                {
                    stopServiceResult = StartWindowsService(ASMServiceType.Transcoder.ServiceName());
                    if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                    {
                        stopServiceResult = StartWindowsService(ASMServiceType.Monitor.ServiceName());
                        if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                        {
                            stopServiceResult = StartWindowsService(ASMServiceType.Receiver.ServiceName());
                            if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                            {
                                if (FW.Common.ConstantManager.Lineup != FW.Common.ConstantManager.LineupValue.OEM_CLIENT)
                                {
                                    stopServiceResult = StartWindowsService(ASMServiceType.AlarmMail.ServiceName());
                                    if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                                    {
                                        if (FW.Common.ConstantManager.OptionList.Contains(FW.Common.LicenceKeyManage.OptionFunction.OperationLog))
                                        {
                                            stopServiceResult = StartWindowsService(ASMServiceType.OperationLog.ServiceName());
                                        }
                                    }
                                }
                                if (stopServiceResult == (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                                {
                                    stopServiceResult = StartWindowsService(ASMServiceType.PssPipe.ServiceName());
                                }
                            }
                        }
                    }
                    // A failed start replaces Result with that failure code. A successful restart
                    // leaves an earlier error in Result unchanged.
                    if (stopServiceResult != (int)FW.Common.ErrorInformation.RETVALUE_SUCCEED)
                    {
                        Result = stopServiceResult;
                    }
                }
                // writeStream is non-null once the working file was created. In that case the
                // working copy is deleted on every exit, and any delete error is ignored.
                if (writeStream != null)
                {
                    writeStream.Dispose();
                    try
                    {
                        System.IO.File.Delete(_sqlMaintenance.FilePath);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Deletes the two capability backup files returned by SplitFile, which may still
                // be null if the split never ran.
                FW.Equipments.CapabilityInfoManager.Instance.DeleteFile(backupFilePathCapability1);
                FW.Equipments.RecCapabilityInfoManager.Instance.DeleteFile(backupFilePathCapability2);

                bool isDeleted = false;
                // For the CLIENT_MPG licence category, every equipment entry whose catalog name is
                // not one of the two listed names is deleted. If any were deleted, Result becomes
                // PARAMETERSET7, overriding any earlier code.
                if (FW.Common.LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == (int)FW.Common.LicenceKeyManage.ClientType.CLIENT_MPG)
                {
                    Logic.Setting.EquipmentSetting equipSetting = new Logic.Setting.EquipmentSetting();
                    if (equipSetting.GetEquipmentInfoAllList(out _equipments) == Logic.AsDB.RetValue.EXECUTE_SUCCEED)
                    {
                        foreach (DataModel.OperationDataModel.EquipmentModel ed in _equipments)
                        {
                            //検証用データの機器以外はすべて削除
                            if (ed.CatalogName != "ASR500" && ed.CatalogName != "ASF900")
                            {
                                equipSetting.DeleteEquipmentInfo(ed);
                                isDeleted = true;
                            }
                        }
                    }
                }
                if (isDeleted)
                {
                    Result = (int)ErrorInformation.RETVALUE_PARAMETERSET7;
                }

                //リモート状態通知(ロードデータベース終了)
                RemoteStatus.Instance.NoticeStatusChange(
                    (int)FW.RemoteStatus.StatusType.STATUS_LOADDBFINISH, Result, 
                    errorDataList, showMessage);
                // Holds the worker thread for one second before the handler returns.
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
