/*
 * Prepares the database files for an upgrade and, when the stored database version differs from
 * DB_VERSION, carries the old settings into freshly initialized databases. LoadDBDataForUpdate
 * first makes sure the four data files and the capability file exist, seeding any missing one from
 * an initialization copy. It then copies the main data file to a scratch path and reads its
 * version through ApplyOldDatabaseSetting. On a mismatch it clears the four temporary files, stops
 * the dependent Windows services, moves each live file to its temporary path, restores the live
 * file from its initialization copy, and lets ApplyOldDatabase merge the old data back.
 * Version-specific fixes follow; a finally block restarts the services and, on the Mini category,
 * prunes equipment, leaving the outcome in Result since the method returns void.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 初期化データベース管理クラスです。
    /// </summary>
    public partial class DatabaseMaintenance : IDisposable
    {
        #region Method
        #region public
        /// <summary>
        /// UpdateDB対象データを取得します。
        /// </summary>
        public void LoadDBDataForUpdate()
        {
            // targetMethod only supplies the "Class.Method" tag that prefixes every log line in
            // this method.
            MethodBase targetMethod = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start");
            // ファイルパスの作成
            _sqlMaintenance.DataFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300;
            // All four data paths share the CommonApplicationData plus ASDBPATH prefix, so the
            // files sit in one directory and differ only by their file-name constant.
            _sqlMaintenance.DataFile2Path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_USER_FILE_ASM300;
            _sqlMaintenance.DataFile3Path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_LOGINFO_FILE_ASM300;
            _sqlMaintenance.DataFile4Path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_ALARMLOG_FILE_ASM300;
            // The temporary paths receive the live files during the upgrade and are later handed
            // to ApplyOldDatabase as the source of the old data.
            _sqlMaintenance.FilePath = GetTempDbPath();
            _sqlMaintenance.FilePath2 = GetTemp2DbPath();
            _sqlMaintenance.FilePath3 = GetTemp3DbPath();
            _sqlMaintenance.FilePath4 = GetTemp4DbPath();

            // Each missing data file is seeded from its initialization copy, so the version check
            // and the later move steps always find a file. Existing files are left untouched.
            if (!File.Exists(_sqlMaintenance.DataFilePath))
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + _sqlMaintenance.DataFilePath + ")");
                // ファイルが存在しない場合は作成します。
                string dirName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH;
                // File.Copy does not create folders, so the directory has to exist before the seed
                // copy.
                if (!Directory.Exists(dirName))
                {
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + dirName + ") -> CreateDirectory");
                    Directory.CreateDirectory(dirName);
                }
                // File.Copy is called without overwrite, which is fine here because the target was
                // just found to be absent.
                File.Copy(GetInitializeDbPath(), _sqlMaintenance.DataFilePath);
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDbPath() + ", " + _sqlMaintenance.DataFilePath + ");");
            }
            if (!File.Exists(_sqlMaintenance.DataFile2Path))
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + _sqlMaintenance.DataFile2Path + ")");
                // ファイルが存在しない場合は作成します。
                string dirName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH;
                if (!Directory.Exists(dirName))
                {
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + dirName + ") -> CreateDirectory");
                    Directory.CreateDirectory(dirName);
                }
                File.Copy(GetInitializeDb2Path(), _sqlMaintenance.DataFile2Path);
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDb2Path() + ", " + _sqlMaintenance.DataFile2Path + ");");
            }
            // No directory check is needed for files 3 and 4. They share the directory of file 1,
            // which either already existed together with file 1 or was created above.
            if (!File.Exists(_sqlMaintenance.DataFile3Path))
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + _sqlMaintenance.DataFile3Path + ")");
                File.Copy(GetInitializeDb3Path(), _sqlMaintenance.DataFile3Path);
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDb3Path() + ", " + _sqlMaintenance.DataFile3Path + ");");
            }
            if (!File.Exists(_sqlMaintenance.DataFile4Path))
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + _sqlMaintenance.DataFile4Path + ")");
                File.Copy(GetInitializeDb4Path(), _sqlMaintenance.DataFile4Path);
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDb4Path() + ", " + _sqlMaintenance.DataFile4Path + ");");
            }
            // The capability file may live in a different directory, so its own folder is taken
            // from Path.GetDirectoryName and created if needed before copying from FileNameBase.
            if (!File.Exists(CapabilityInfoManager.FileName))
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + CapabilityInfoManager.FileName + ")");
                // ファイルが存在しない場合は作成します。
                string dirName = System.IO.Path.GetDirectoryName(Lorvolin.Bus.Asx.FW.Equipments.CapabilityInfoManager.FileName);
                if (!Directory.Exists(dirName))
                {
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File not Exists(" + dirName + ") -> CreateDirectory");
                    Directory.CreateDirectory(dirName);
                }
                File.Copy(CapabilityInfoManager.FileNameBase, CapabilityInfoManager.FileName);
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + CapabilityInfoManager.FileNameBase + ", " + CapabilityInfoManager.FileName + ");");
            }

            // The main data file is copied to this scratch path, and the version is read from the
            // copy rather than from the live file.
            var sqlFile = GetTempASDbPath();

            var applyOldDBSetting = new ApplyOldDatabaseSetting();

            // If an old scratch file cannot be deleted, the copy is skipped, because a
            // non-overwriting File.Copy onto an existing file would throw. The version is then
            // read from the leftover file instead.
            var delFile = true;
            if (File.Exists(sqlFile))
            {
                try
                {
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + sqlFile + ")");
                    File.Delete(sqlFile);
                }
                catch (Exception)
                {
                    delFile = false;
                }
            }
            if (delFile)
            {
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "delFile=true File.Copy(" + _sqlMaintenance.DataFilePath + ", " + sqlFile + ")");
                File.Copy(_sqlMaintenance.DataFilePath, sqlFile);
            }

            // The version is compared as a string with DB_VERSION. When it matches, nothing below
            // runs and the method only logs End.
            _sqlMaintenance.BackupDBVersion = applyOldDBSetting.GetDatabaseVersion(sqlFile);
            if (!_sqlMaintenance.BackupDBVersion.Equals(DB_VERSION))
            {
                //ファイルがある場合はその前のファイルは消しておきます。
                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Upgrade:Version: " + _sqlMaintenance.BackupDBVersion + " -> 770");
                // tempResult collects the results of the service restarts in the finally block. In
                // that branch the first start call always overwrites the -9999 initial value
                // before it is read.
                int tempResult = -9999;
                // The temporary files are cleared so that the non-overwriting copies further down
                // succeed. A failed delete returns before any service is stopped, outside the try,
                // so no restart or equipment pruning happens and Result is not touched.
                if (File.Exists(_sqlMaintenance.FilePath))
                {
                    try
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.FilePath + ")");
                        File.Delete(_sqlMaintenance.FilePath);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                // Same clearing for the second temporary file; a failure returns silently without
                // logging.
                if (File.Exists(_sqlMaintenance.FilePath2))
                {
                    try
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.FilePath2 + ")");
                        File.Delete(_sqlMaintenance.FilePath2);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                // Same clearing for the third temporary file.
                if (File.Exists(_sqlMaintenance.FilePath3))
                {
                    try
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.FilePath3 + ")");
                        File.Delete(_sqlMaintenance.FilePath3);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
                // Of the four temporary-file deletes, only this one logs the exception before
                // returning.
                if (File.Exists(_sqlMaintenance.FilePath4))
                {
                    try
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.FilePath4 + ")");
                        File.Delete(_sqlMaintenance.FilePath4);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, string.Format("File.Delete({0}) return ex={1}", _sqlMaintenance.FilePath4, ex));
                        return;
                    }
                }
                // Every return inside this try, including those after a failed service stop, still
                // runs the finally block. That block restarts the services unless Result is
                // DatabaseRestore, and it runs the Mini equipment pruning.
                try
                {
                    #region 処理フロー
                    // AutoDeleter サービスを停止する。
                    // →AlarmReceiver サービスを停止する。
                    // →ASM300TimeLineService サービスを停止する。
                    // ※FisheyeLineの場合はASM300TimeLineService停止は行わない
                    // →ASM300HTTPReceiveService サービスを停止する。
                    // →ASM300HDDSMARTInfoService サービスを停止する。
                    // →ASDB サービスを停止する。
                    // →ASM300.mdbファイルを temp.mdbファイルに改名する。
                    // →初期化用mdbファイル（InitMaster\ASDB\ASM300.mdb）から、複製したmdbファイルを復元する。
                    // →ASM300User.mdbファイルを temp2.mdbファイルに改名する。
                    // →初期化用mdbファイル（InitMaster\ASDB\ASM300User.mdb）から、複製したmdbファイルを復元する。
                    // →ApplyOldDatabase を呼び出す。
                    // →ASDB サービスを起動する。
                    // →AutoDeleter サービスを起動する。
                    // →AlarmReceiver サービスを起動する。
                    // →ASM300TimeLineService サービスを起動する。
                    // ※FisheyeLineの場合はASM300TimeLineService起動は行わない
                    // →ASM300HTTPReceiveService サービスを起動する。
                    #endregion

                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Stop AutoDelete");
                    // AutoDeleter サービスを停止する。
                    Result = StopWindowsService(ASMServiceType.AutoDelete.ServiceName());
                    // A stop counts as successful only when it returns 0. Any other value stays in
                    // Result, and the method leaves through the finally block.
                    if (Result == 0)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Stop AutoDelete OK -> Stop AlarmReceiver");
                        // AlarmReceiver サービスを停止する。
                        Result = StopWindowsService(ASMServiceType.AlarmReceiver.ServiceName());
                        if (Result != 0)
                        {
                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Stop AlarmReceiver NG retrun");
                            return;
                        }
                    }
                    else
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Stop AutoDelete NG return");
                        return;
                    }

                    // On the FisheyeLine lineup the TimeLine and HTTPReceive services are neither
                    // stopped nor restarted. HTTPReceive is handled only when the
                    // UpToOperationMonitorMax option is present. The restart chain in the finally
                    // block repeats these same conditions.
                    if (ConstantManager.Lineup != Lorvolin.Bus.Asx.FW.Common.ConstantManager.LineupValue.FisheyeLine)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Stop ASM300TimeLineService");
                        // ASM300TimeLineService サービスを停止する。
                        Result = StopWindowsService(ASMServiceType.TimeLine.ServiceName());
                        if (Result != 0)
                        {
                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Stop ASM300TimeLineService NG");
                            return;
                        }
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.UpToOperationMonitorMax))
                        {
                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Stop ASM300HTTPReceiveService");
                            // ASM300HTTPReceiveService サービスを停止する。
                            Result = StopWindowsService(ASMServiceType.HTTPReceive.ServiceName());
                            if (Result != 0)
                            {
                                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Stop ASM300HTTPReceiveService NG");
                                return;
                            }
                        }
                    }

                    // HDDSMART and ASDB are stopped on every lineup, with ASDB last, after all the
                    // other services listed above.
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Stop ASM300HDDSMARTInfoService");
                    // ASM300HDDSMARTInfoService サービスを停止する。
                    Result = StopWindowsService(ASMServiceType.HDDSMART.ServiceName());
                    if (Result != 0)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Stop ASM300HDDSMARTInfoService NG rtn");
                        return;
                    }

                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Stop ASDB");
                    // ASDB サービスを停止する。
                    Result = StopWindowsService(ASMServiceType.ASDB.ServiceName());
                    if (Result != 0)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Stop ASDB NG return");
                        return;
                    }

                    // Each of the four files goes through the same three steps: copy the live file
                    // to its temporary path, delete the live file, then copy the initialization
                    // file into place. Copying before deleting keeps the old data on disk if a
                    // later step throws.
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy " + _sqlMaintenance.DataFilePath + ", " + _sqlMaintenance.FilePath);
                    // ASM300.mdb ファイル名を temp.mdb ファイル名に変更
                    File.Copy(_sqlMaintenance.DataFilePath, _sqlMaintenance.FilePath);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.DataFilePath);
                    File.Delete(_sqlMaintenance.DataFilePath);

                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDbPath() + ", " + _sqlMaintenance.DataFilePath + ")");
                    // 初期化用mdb ファイルから mdb ファイルの復元
                    File.Copy(GetInitializeDbPath(), _sqlMaintenance.DataFilePath);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + _sqlMaintenance.FilePath2 + ", " + _sqlMaintenance.DataFilePath + ")");

                    // ASM300User.mdb ファイル名を temp2.mdbファイル名に変更
                    File.Copy(_sqlMaintenance.DataFile2Path, _sqlMaintenance.FilePath2);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.DataFile2Path);
                    File.Delete(_sqlMaintenance.DataFile2Path);

                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDb2Path() + ", " + _sqlMaintenance.DataFile2Path + ")");
                    // 初期化用mdb ファイルから mdb ファイルの復元
                    File.Copy(GetInitializeDb2Path(), _sqlMaintenance.DataFile2Path);

                    // The third file follows the same copy, delete and restore pattern. Its
                    // temporary target was cleared above, so the non-overwriting copy does not
                    // collide.
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + _sqlMaintenance.DataFile3Path + ", " + _sqlMaintenance.FilePath3 + ")");
                    File.Copy(_sqlMaintenance.DataFile3Path, _sqlMaintenance.FilePath3);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.DataFile3Path + ")");
                    File.Delete(_sqlMaintenance.DataFile3Path);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDb3Path() + ", " + _sqlMaintenance.DataFile3Path + ")");
                    File.Copy(GetInitializeDb3Path(), _sqlMaintenance.DataFile3Path);

                    // The fourth file follows the same pattern, after which all four live paths
                    // hold fresh initialization databases.
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + _sqlMaintenance.DataFile4Path + ", " + _sqlMaintenance.FilePath4);
                    File.Copy(_sqlMaintenance.DataFile4Path, _sqlMaintenance.FilePath4);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Delete(" + _sqlMaintenance.DataFile4Path + ")");
                    File.Delete(_sqlMaintenance.DataFile4Path);
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "File.Copy(" + GetInitializeDb4Path() + ", " + _sqlMaintenance.DataFile4Path + ")");
                    File.Copy(GetInitializeDb4Path(), _sqlMaintenance.DataFile4Path);

                    // ApplyOldDatabase reads the old data from the four temporary copies. It also
                    // takes the path from GetDatabaseFilePath(), ExeDistinction and the old
                    // version string, and its code becomes Result.
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "call applyOldDB.ApplyOldDatabase(" + _sqlMaintenance.FilePath + ", " + _sqlMaintenance.FilePath2 + ", " + _sqlMaintenance.FilePath3 + ", " + _sqlMaintenance.FilePath4 + ", " + GetDatabaseFilePath() + ", " + _sqlMaintenance.ExeDistinction + ", " + _sqlMaintenance.BackupDBVersion + ")");
                    Result = applyOldDBSetting.ApplyOldDatabase(_sqlMaintenance.FilePath, _sqlMaintenance.FilePath2, _sqlMaintenance.FilePath3, _sqlMaintenance.FilePath4,
                       GetDatabaseFilePath(), _sqlMaintenance.ExeDistinction, _sqlMaintenance.BackupDBVersion);
                    // Abort skips copying the carried-over values into this instance but continues
                    // with the rest of the upgrade. The three listed errors return; the databases
                    // are restored from the temporary copies, and finally restarts the services on them.
                    if (!Result.Equals((int)MaintenanceRet.Abort))
                    {
                        // This return skips the capability, level, monitor and version-specific
                        // steps below. Result keeps the error code unless a failed restart or the
                        // Mini pruning in finally replaces it.
                        if (Result.Equals((int)MaintenanceRet.DBOpenError) || Result.Equals((int)MaintenanceRet.DBVersionError) || Result.Equals((int)MaintenanceRet.SettingDifferenceError))
                        {
                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, string.Format("applyOldDB.ApplyOldDatabase={0}", Result));
                            // 例 バージョンが異なる場合データを復元できません。
                            File.Copy(_sqlMaintenance.FilePath, _sqlMaintenance.DataFilePath, true);
                            File.Copy(_sqlMaintenance.FilePath2, _sqlMaintenance.DataFile2Path, true);
                            File.Copy(_sqlMaintenance.FilePath3, _sqlMaintenance.DataFile3Path, true);
                            File.Copy(_sqlMaintenance.FilePath4, _sqlMaintenance.DataFile4Path, true);
                            return;
                        }
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "applyOldDB.ApplyOldDatabase=Result.OK ?");

                        // The carried-over login and equipment data are stored in instance fields.
                        // On Abort this block is skipped, so these fields keep whatever values
                        // they held before.
                        _equipmentLoginId = applyOldDBSetting.EquipmentLoginId;
                        _equipmentLoginIdDisableFlag = applyOldDBSetting.EquipmentLoginIdDisableFlag;
                        _getTargetList = applyOldDBSetting.GetTargetList;
                        _otherEquipmentList = applyOldDBSetting.OtherEquipmentList;
                        _otherEquipmentGroupList = applyOldDBSetting.OtherEquipmentGroupList;
                        _otherEquipmentMapList = applyOldDBSetting.OtherEquipmentMapList;
                    }
                    // Result is reused here. Only DBOpenError ends the upgrade, through the
                    // finally block; any other code is replaced at the Success assignment below.
                    Result = applyOldDBSetting.UpdateCapabilityToFishEye();
                    if (Result.Equals((int)MaintenanceRet.DBOpenError))
                    {
                        //アップグレード処理を強制終了する
                        return;
                    }
                    // Its return value is not checked, and the method continues either way.
                    applyOldDBSetting.DeleteCroppingInfoAndResolutionInfo();

                    //最新DBの輝度レベルを設定する
                    LevelSetting defDataList = new LevelSetting();
                    Dictionary<int, LevelSettingModel> newValueList;
                    // The current level settings are read, and CheckLevelCombination may adjust
                    // the dictionary through ref. When the check returns false, the possibly
                    // adjusted dictionary is written back.
                    defDataList.GetLevelSetting(out newValueList);
                    if (!CheckLevelCombination(ref newValueList))
                    {
                        defDataList.UpdateLevelSetting(newValueList);
                    }

                    // Setting Success here discards codes from ApplyOldDatabase and
                    // UpdateCapabilityToFishEye. From this point only the finally block can change
                    // Result.
                    Result = (int)MaintenanceRet.Success;
                    // カメラ画面表示設定の「最大表示数」設定を、オプション機能により制限します。
                    MaxMonitorSetting maxMonitorSetting = new MaxMonitorSetting();
                    MaxMonitorSettingModel maxMonitorSettingModel = new MaxMonitorSettingModel();
                    maxMonitorSetting.GetMaxMonitorSetting(out maxMonitorSettingModel);
                    // All five maxima are read, but the three numbered live values are used only
                    // in the DecodingLimitCheck branch, where they count toward the total.
                    int opeMonitorMax = maxMonitorSettingModel.OpeMonitorMax;
                    int liveMonitorMax = maxMonitorSettingModel.LiveMonitorMax;
                    int live1MonitorMax = maxMonitorSettingModel.Live1MonitorMax;
                    int live2MonitorMax = maxMonitorSettingModel.Live2MonitorMax;
                    int live3MonitorMax = maxMonitorSettingModel.Live3MonitorMax;

                    // With DecodingLimitCheck, the sum of all five maxima is compared with
                    // MAX_SCREEN. Only the live maxima are changed, through
                    // UpdateLiveMonitorMax(1); the operation maximum stays as stored.
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.DecodingLimitCheck))
                    {
                        //合計値が上限を超えた場合
                        if (opeMonitorMax + liveMonitorMax + live1MonitorMax + live2MonitorMax + live3MonitorMax > MAX_SCREEN)
                        {
                            //ライブ2～4を１に変更する
                            int liveMonitorListMax = 1;
                            applyOldDBSetting.UpdateLiveMonitorMax(liveMonitorListMax);
                        }
                    }
                    else
                    {
                        //オペレーション画面数が上限を超える場合は上限値を設定します
                        if (opeMonitorMax > MAX_OPE_SCREEN)
                        {
                            // The stored value is clamped, and the local is updated too, so that
                            // the following sum uses the clamped operation count.
                            applyOldDBSetting.UpdateOpeMonitorMax(MAX_OPE_SCREEN);
                            opeMonitorMax = MAX_OPE_SCREEN;
                        }
                        // Only when operation plus live screens exceed MAX_SCREEN_MINI is the live
                        // maximum recomputed from the room left over.
                        if ((opeMonitorMax + liveMonitorMax) > MAX_SCREEN_MINI)
                        {
                            //ライブ2画面数を設定する
                            int modifyDisplayNumber = MAX_SCREEN_MINI - opeMonitorMax;
                            // The room left is MAX_SCREEN_MINI minus the operation screens, capped
                            // at MAX_OPE_SCREEN.
                            if (modifyDisplayNumber > MAX_OPE_SCREEN)
                            {
                                modifyDisplayNumber = MAX_OPE_SCREEN;
                            }
                            // The room is snapped down to the nearest allowed layout. Values from
                            // 10 up to MAX_OPE_SCREEN minus 1 become 9, 5 to 8 become 4, and 2 or
                            // 3 become 1. For example, a room of 7 gives 4 and a room of 3 gives
                            // 1. Values of exactly 1, 4, 9 or MAX_OPE_SCREEN, and any room of 0 or
                            // less, pass through unchanged.
                            if ((modifyDisplayNumber > 9) && (modifyDisplayNumber < MAX_OPE_SCREEN))
                            {
                                modifyDisplayNumber = 9;
                            }
                            else if (modifyDisplayNumber > 4 && modifyDisplayNumber < 9)
                            {
                                modifyDisplayNumber = 4;
                            }
                            else if (modifyDisplayNumber > 1 && modifyDisplayNumber < 4)
                            {
                                modifyDisplayNumber = 1;
                            }

                            //ライブ2を変更した場合、ライブ３、ライブ４はリセットしない
                            applyOldDBSetting.UpdateLiveMonitorMax(modifyDisplayNumber);
                        }
                    }
                    // シリーズ登録解除処理
                    DropRegistryData();

                    // ログイン失敗閾値
                    if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ASA20Boot))
                    {
                        // The using block disposes the settings object after the read and the
                        // possible update.
                        using (SettingSystemSetting settingSystemSetting = new SettingSystemSetting())
                        {
                            BasicSettingModel basicSetting = new BasicSettingModel();
                            settingSystemSetting.GetSystemInfo(out basicSetting);
                            // Only counts of 10 or more are reset. For example, 12 becomes 3,
                            // while 9 is kept as stored.
                            if (10 <= basicSetting.LogOnAuthenticationCount)
                            {
                                basicSetting.LogOnAuthenticationCount = 3; // 初期化DBも3の為、不正値が入っていた場合、３に戻す
                                settingSystemSetting.UpdateSystemInfo(basicSetting);
                            }
                        }
                    }

                    // The old version string is parsed as an integer, so "210" enters this block
                    // and "220" does not. A non-numeric string makes int.Parse throw; the catch
                    // logs and rethrows it, and the finally block still restarts the services.
                    if (int.Parse(_sqlMaintenance.BackupDBVersion) < 220)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, _sqlMaintenance.BackupDBVersion + " < 220");
                        using (var ctlNumSetting = new ControllerNumberSetting())
                        {
                            var cameraNumberSettingData = new Collection<ControllerCameraNumberSettingModel>();
                            var groupNumberSettingData = new Collection<ControllerGroupNumberSettingModel>();
                            var sequenceNumberSettingData = new Collection<ControllerSequenceNumberSettingModel>();
                            // The || chain short-circuits. Group numbers are read only when the
                            // camera read failed or found no nonzero id, and sequence numbers only
                            // when the group check also failed. One nonzero id in any of the three
                            // is enough.
                            if ((ctlNumSetting.GetControllerCamera(out cameraNumberSettingData) == RetValue.OK &&
                                 cameraNumberSettingData
                                     .Where(x => x.ControllerCameraId != 0)
                                     .Count() > 0) ||
                                (ctlNumSetting.GetControllerGroup(out groupNumberSettingData) == RetValue.OK &&
                                 groupNumberSettingData
                                     .Where(x => x.ControllerGroupId != 0)
                                     .Count() > 0) ||
                                (ctlNumSetting.GetControllerSequence(out sequenceNumberSettingData) == RetValue.OK &&
                                 sequenceNumberSettingData
                                     .Where(x => x.ControllerSequenceId != 0)
                                     .Count() > 0))
                            {
                                // Only ConnectionMode is changed to PreView; the other fields are
                                // written back exactly as they were read.
                                using (var ctlSetting = new ControllerBasicSetting())
                                {
                                    var basicSetting = new ControllerBasicSettingModel();
                                    ctlSetting.GetControllerBasicSetting(out basicSetting);
                                    basicSetting.ConnectionMode = (int)EControllerConnectMode.PreView;
                                    ctlSetting.SetControllerBasicSetting(basicSetting);
                                }
                            }

                        }
                    }

                    if (int.Parse(_sqlMaintenance.BackupDBVersion) < 220)
                    {
                        // カメラ名表示色、地図カメラ表示色、地図番号表示色の「背景紺色」レジストリー値設定
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, _sqlMaintenance.BackupDBVersion + " < 220");
                        // GetSettingRegValue loads _key before it is read. The map display value
                        // is made equal to the camera display value, and the key is saved only
                        // when the two differ.
                        GetSettingRegValue();
                        if (_key.GetIntValue(CAMERA_NAME_DISPLAY_KEY_NAME) !=
                            _key.GetIntValue(MAP_NAME_DISPLAY_KEY_NAME))
                        {
                            _key.SetIntValue(MAP_NAME_DISPLAY_KEY_NAME, _key.GetIntValue(CAMERA_NAME_DISPLAY_KEY_NAME));
                            _key.Save();
                        }

                    }

                    // Old versions below 600, for example "550", also get SetAiVmdAlarmId; any
                    // version below 220 passes this check as well.
                    if (int.Parse(_sqlMaintenance.BackupDBVersion) < 600)
                    {
                        SetAiVmdAlarmId();
                    }

                    // UpdateEquipment runs on every upgrade that reaches this point, whatever the
                    // old version.
                    UpdateEquipment();
                }
                catch
                {
                    // The exception is logged and rethrown unchanged, so the caller sees it after
                    // the finally block has run.
                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "catch throw");
                    throw;
                }
                finally
                {
                    // At this point Result may hold a failed stop code, an error from
                    // ApplyOldDatabase or UpdateCapabilityToFishEye, or Success. Services are
                    // restarted unless it equals DatabaseRestore.
                    if (Result != (int)MaintenanceRet.DatabaseRestore)
                    {
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, string.Format("{0} != {1}", Result, MaintenanceRet.DatabaseRestore));
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start ASDB");
                        // ASDB サービスを起動する。
                        tempResult = StartWindowsService(ASMServiceType.ASDB.ServiceName());
                        if (tempResult == 0)
                        {
                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start ASDB OK");
                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start AutoDeleter");
                            // AutoDeleter サービスを起動する。
                            tempResult = StartWindowsService(ASMServiceType.AutoDelete.ServiceName());
                            if (tempResult == 0)
                            {
                                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start AutoDeleter OK");
                                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start SyteTix");
                                // SyteTix サービスを起動する。
                                tempResult = StartWindowsService(ASMServiceType.AlarmReceiver.ServiceName());
                                if (tempResult == 0)
                                {
                                    APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start SyteTix OK");
                                    // This repeats the lineup and option checks used when
                                    // stopping, so FisheyeLine never starts the TimeLine or
                                    // HTTPReceive services.
                                    if (ConstantManager.Lineup != Lorvolin.Bus.Asx.FW.Common.ConstantManager.LineupValue.FisheyeLine)
                                    {
                                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start ASM300TimeLineService");
                                        tempResult = StartWindowsService(ASMServiceType.TimeLine.ServiceName());
                                        if (tempResult == 0)
                                        {
                                            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start ASM300TimeLineService OK");

                                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.UpToOperationMonitorMax))
                                            {
                                                APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start ASM300HTTPReceiveService");
                                                tempResult = StartWindowsService(ASMServiceType.HTTPReceive.ServiceName());
                                            }
                                        }
                                    }

                                    // HDDSMART starts only when the latest tempResult equals
                                    // Success. On FisheyeLine that is the AlarmReceiver result;
                                    // otherwise it is the TimeLine result, or the HTTPReceive
                                    // result when that option is present.
                                    if (tempResult == (int)MaintenanceRet.Success)
                                    {
                                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "Start ASM300HDDSMARTInfoService");
                                        tempResult = StartWindowsService(ASMServiceType.HDDSMART.ServiceName());
                                    }
                                }
                            }
                        }

                        // Only a failed start replaces Result. After a fully successful chain,
                        // Result keeps its earlier value, so an error from a failed stop still
                        // remains.
                        if (tempResult != 0)
                        {
                            Result = tempResult;
                        }
                    }
                    else
                    {
                        // Reached only when Result equals DatabaseRestore, in which case all the
                        // services stay stopped.
                        APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.ERROR, "Result = (int)MaintenanceRet.ServiceStopError");
                    }
                    //******Major版アンインストール削除処理 追加開始*********************

                    bool delEquipmentFlag = false;
                    // This pruning runs on every exit from the try, including error returns and
                    // rethrown exceptions, but only for the Mini category of the registered main
                    // key.
                    if (LicenceKeyManage.Instance.RegistKeyInfoMainRegisted.Category == Convert.ToInt32(LicenceKeyManage.CategoryEquipmentConfig.Mini))
                    {
                        //ミニ版のみ
                        EquipmentSetting equipmentSettings = new EquipmentSetting();
                        // The full equipment list is loaded into the _equipments field; if the
                        // read fails, nothing is deleted.
                        if (equipmentSettings.GetEquipmentInfoAllList(out _equipments) == RetValue.OK)
                        {
                            foreach (var settingInfo in _equipments)
                            {
                                // Every equipment entry whose catalog name is neither of the two
                                // listed ones is deleted.
                                if (settingInfo.CatalogName != "ASR500" && settingInfo.CatalogName != "ASF900")
                                {
                                    equipmentSettings.DeleteEquipmentInfo(settingInfo);
                                    delEquipmentFlag = true;
                                }
                            }
                        }
                    }
                    // Any deletion replaces Result with EquipmentDataCheckError, overriding
                    // Success, a restart failure or an earlier error code.
                    if (delEquipmentFlag)
                    {
                        Result = (int)MaintenanceRet.EquipmentDataCheckError;
                    }
                    //******Major版アンインストール削除処理 追加終了***********************
                }
            }
            // End is logged only on a normal run-through. Early returns and rethrown exceptions
            // leave the method before this line.
            APLog.Print(targetMethod.ReflectedType.Name + "." + targetMethod.Name, APLog.LogLevel.INFO, "End");
        }
        #endregion public
        #endregion Method
    }
}
