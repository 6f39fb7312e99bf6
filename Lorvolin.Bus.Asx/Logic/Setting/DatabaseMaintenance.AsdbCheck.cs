/*
 * Checks the two user SQLite database files under the common application data folder against each
 * other and repairs them. If either file is missing, the user lists disagree or reading them
 * fails, both files are replaced with fresh copies. If matched records differ only in
 * OperateLevel, the value from the second list is written back. Any repair requires dependent
 * Windows services to be stopped first, in a fixed order, and started again in the finally block.
 * The method returns true when no repair was needed or when every service was restarted, and false
 * when a stop or a start failed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// データベースメンテナンスクラスです。
    /// </summary>
    public partial class DatabaseMaintenance : IDisposable
    {
        #region _methods
        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>bool　true:正常終了 false:異常終了</returns>
        public bool AsdbCheck()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "Start");

            // Both lists are filled by GetUserList through ref parameters and stay null if that
            // call throws before assigning them.
            Collection<UserSettingDataModel> asdb = null;       // ASDB.ADMIN_MUSER系の配列
            Collection<UserSettingDataModel> asdb2 = null;      // ASDB.ADMIN_MUSER2系の配列
            // Collects asdb records whose OperateLevel was overwritten in memory; they are written
            // to the database only after all checks, in the update step further down.
            Collection<UserSettingDataModel> asdbUpdate = new Collection<UserSettingDataModel>(); // 強制更新対象ユーザー情報

            bool fg_initFlag = false;       // 初期化が必要か
            bool fg_tableChange = false;    // ユーザー情報を更新する必要があるか
            bool ret = false;

            // These two paths, kept on the shared _sqlMaintenance object, are the ones the
            // initialization step deletes and re-copies, so both must be set before any branch
            // below.
            _sqlMaintenance.DataFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_FILE_ASM300;
            _sqlMaintenance.DataFile2Path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + DB_USER_FILE_ASM300;

            // When the main file is missing, the second file is not checked, because
            // initialization is already decided. The folder is created here so the later File.Copy
            // has an existing target directory.
            if (!File.Exists(_sqlMaintenance.DataFilePath))
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, _sqlMaintenance.DataFilePath + " not found");

                //指定したディレクトリが存在しない場合は作成する
                string dbDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH;
                if (!Directory.Exists(dbDir))
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "CreateDirectory(" + dbDir + ")");
                    Directory.CreateDirectory(dbDir);
                }
                fg_initFlag = true;
            }
            else if (!File.Exists(_sqlMaintenance.DataFile2Path))
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, _sqlMaintenance.DataFile2Path + " not found");
                fg_initFlag = true;
            }
            try
            {
                UserSetting oUserSetting = new UserSetting();

                // ユーザー情報取得
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "call GetUserList");
                // The lists are read even when initialization is already flagged, so that the
                // backup decision after the checks can look at their counts.
                oUserSetting.GetUserList(ref asdb, ref asdb2);

                if (!fg_initFlag)
                {
                    // && binds tighter than ||, so this reads as (asdb non-null and empty) or
                    // (asdb2 non-null and empty). Example: asdb has 0 rows and asdb2 has 0 rows,
                    // so the condition holds. The counts are equal, so nothing is flagged, and the
                    // loops below find nothing to compare.
                    if (asdb != null && asdb.Count == 0 || asdb2 != null && asdb2.Count == 0)
                    {
                        // ASDB、ASUSERDBどちらも0件の場合は初期化状態の為、エラーとして扱わない
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, string.Format("ASDB、ASUSERDBどちらも0件の場合は初期化状態の為、エラーとして扱わない{0},{1}", asdb.Count, asdb2.Count));
                        // Example: asdb has 3 rows and asdb2 has 0, so 3 != 0 and one side is
                        // treated as unreadable, which forces initialization.
                        if (asdb?.Count != asdb2?.Count)
                        {
                            // 一方のみが0件の場合は、ユーザー情報取得できないとみなす
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, string.Format("{0} != {1}ユーザー情報取得できない", asdb.Count, asdb2.Count));
                            fg_initFlag = true;
                        }
                    }
                }

                if (!fg_initFlag)
                {
                    // ASDBの管理者ユーザー情報が存在しない場合
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "ASDB側の管理者情報レコード確認");
                    // Only the case of exactly one admin in asdb2 is checked. With zero or several
                    // admin rows, this test is skipped.
                    var adminUserData = asdb2.Where(data => data.AdminFlag == 1);
                    if (adminUserData.Count() == 1)
                    {
                        // T_MUSERにADMINがなく、T_MUSER2にADMINがあった場合、削除されたと判断
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "T_MUSERにADMINがなく、T_MUSER2にADMINがあった場合、削除されたと判断");
                        // The admin is matched by UserSeq alone. If asdb has no row with that
                        // UserSeq, the admin counts as removed from the main database and both
                        // files are reinitialized.
                        if (asdb.Where(data => data.UserSeq == adminUserData.First().UserSeq).Count() <= 0)
                        {
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "管理者ユーザーがいないDB初期化");
                            fg_initFlag = true;
                        }
                    }
                }

                if (!fg_initFlag)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "ASDBの確認:Start");

                    // Forward pass: every asdb record must have a partner in asdb2. The first
                    // record without one sets the init flag and ends the pass.
                    foreach (UserSettingDataModel u in asdb)
                    {
                        bool seqInsertPcInfoMatchFlag = false;    // UserSeqInsertPcInfoが一致したか

                        foreach (UserSettingDataModel u2 in asdb2)
                        {
                            // ASUSERDBのT_MUSER2側にあるレコードと比較
                            // ユーザー名が他ユーザーと同一の場合があり得る為、ユーザーIDではレコードを特定できない
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "「USER_SEQ」「INS_DATETIME」「PC_INFO」が一致しているレコードを探す");
                            // UserSeq, InsDateTime and PcInfo together identify a record, because
                            // user names can repeat across users.
                            if (u.UserSeq == u2.UserSeq
                             && u.InsDateTime == u2.InsDateTime
                             && u.PcInfo == u2.PcInfo)
                            {
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "OPERATE_LEVELの確認");
                                // ユーザーレベルにバラつきがあるかどうかを確認（OPERATE_LEVEL）
                                if (u.OperateLevel != u2.OperateLevel)
                                {
                                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "違いがあったので、T_MUSER2の値で上書き");
                                    // 違いがあったので、T_MUSER2の値で上書き
                                    u.OperateLevel = u2.OperateLevel;
                                    asdbUpdate.Add(u);
                                    fg_tableChange = true;
                                }
                                seqInsertPcInfoMatchFlag = true;
                                // Only the first matching asdb2 record is used for each asdb
                                // record.
                                break;
                            }
                        }
                        // No partner was found, so the databases are treated as inconsistent. The
                        // outer loop stops, and pending OperateLevel updates stay in asdbUpdate.
                        if (!seqInsertPcInfoMatchFlag)
                        {
                            fg_initFlag = true;
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, string.Format("ASDBレコードが見つからなかった。UserSeq={0}, InsDateTime={1}, PcInfo={2}", u.UserSeq, u.InsDateTime, u.PcInfo));
                            break;
                        }
                    }
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "ASDBの確認　終了");
                    if (!fg_initFlag)
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "ASUSERDBの確認　開始");
                        // Reverse pass: this finds records present only in asdb2, which the
                        // forward pass cannot detect. It runs only if the forward pass found no
                        // missing record.
                        foreach (UserSettingDataModel u2 in asdb2)
                        {
                            bool seqInsertPcInfoMatchFlag = false;    // UserSeqInsertPcInfoが一致したか

                            foreach (UserSettingDataModel u in asdb)
                            {
                                // ASDBのT_MUSER側にあるレコードと比較
                                // ユーザー名が他ユーザーと同一の場合があり得る為、ユーザーIDではレコードを特定できない
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "「USER_SEQ」「INS_DATETIME」「PC_INFO」が一致しているレコードを探す");
                                if (u2.UserSeq == u.UserSeq
                                    && u2.InsDateTime == u.InsDateTime
                                    && u2.PcInfo == u.PcInfo)
                                {
                                    seqInsertPcInfoMatchFlag = true;
                                    break;
                                }
                            }
                            if (!seqInsertPcInfoMatchFlag)
                            {
                                fg_initFlag = true;
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, string.Format("ASUSERDBレコードが見つからなかった。UserSeq={0}, InsDataTime={1}, PcInfo={2}", u2.UserSeq, u2.InsDateTime, u2.PcInfo));
                                break;
                            }
                        }
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "ASUSERDBの確認: End");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading or comparing, including a null list reaching a loop,
                // is logged and handled as needing initialization rather than passed to the
                // caller.
                APLog.PrintEx(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, ex.ToString());
                fg_initFlag = true;
            }
            // Baseline result. From here on, only a failed service stop or start sets it to false.
            ret = true;

            // When neither flag is set, no backup, update or service action happens, and the
            // method returns true.
            if (fg_initFlag|| fg_tableChange)
            {
                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, string.Format("initFlag={0},tableChange={1}:DBの初期化、又はDBの変更を行った場合は、サービス再起動",fg_initFlag,fg_tableChange));
                // A backup is skipped only when both lists are non-null and empty. Example: files
                // present, both lists with 0 rows and the init flag set by an exception raised
                // after reading, so no backup is made. If either list is null, a backup is always
                // made.
                if (asdb == null || asdb2 == null || asdb.Count != 0 || asdb2.Count != 0)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "【DB改ざん対策】ASUSERDBが壊れていると判断した場合、初期化後バックアップ作成");
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "call CreateBackUpDataBaseFile");
                    CreateBackUpDataBaseFile();
                }
                // Updates are written before the services are stopped and even when initialization
                // is also flagged. In that case, the file replacement below overwrites them.
                if (fg_tableChange)
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "DB更新");
                    UserSetting oUserSetting = new UserSetting();
                    foreach (UserSettingDataModel u in asdbUpdate)
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "DB更新　UserId = " + u.UserId);
                        oUserSetting.UpdateUserInfo(u);
                    }
                }
                #region サービス停止
                // Nonzero start value, so the finally block counts the stop as failed if
                // StopWindowsService is never reached.
                int svrRet = -9999;
                bool apStopped = false;
                try
                {
                    // ASMServiceType.APService
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止: call StopWindowsService");
                    // StopWindowsService returns 0 on success. APService is stopped first, then
                    // APOpeConfService.
                    svrRet = StopWindowsService(ASMServiceType.APService.ServiceName());
                    // svrRet is overwritten by every later stop, so whether APService was stopped
                    // is kept separately. The finally block needs this to restart services after a
                    // later stop fails.
                    apStopped = svrRet == 0;
                    if (svrRet == 0)
                    {
                        //ASMServiceType.APOpeConfService
                        svrRet = StopWindowsService(ASMServiceType.APOpeConfService.ServiceName());
                        if (svrRet != 0)
                        {
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止　失敗　finally" + ASMServiceType.APOpeConfService.ServiceName());
                            ret = false;
                            return ret;
                        }
                    }
                    else
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止　失敗　finally" + ASMServiceType.APService.ServiceName());
                        ret = false;
                        return ret;
                    }

                    // AX1000は除外する
                    if (ConstantManager.Lineup != ConstantManager.LineupValue.AX1000)
                    {
                        //ASMServiceType.APSmEventCheckerService
                        svrRet = StopWindowsService(ASMServiceType.APSmEventCheckerService.ServiceName());
                        if (svrRet != 0)
                        {
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止　失敗　finally" + ASMServiceType.APSmEventCheckerService.ServiceName());
                            ret = false;
                            return ret;
                        }
                        // 操作画面が存在する場合、サービスを停止する
                        if (ConstantManager.OptionList.Contains((Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction)MAX_OPE_SCREEN))
                        {
                            //ASMServiceType.APDisplayGateway
                            svrRet = StopWindowsService(ASMServiceType.APDisplayGateway.ServiceName());
                            if (svrRet != 0)
                            {
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止　失敗　finally" + ASMServiceType.APDisplayGateway.ServiceName());
                                ret = false;
                                return ret;
                            }
                        }
                    }
                    //ASMServiceType.ASDBRemoteObjectManager
                    svrRet = StopWindowsService(ASMServiceType.ASDBRemoteObjectManager.ServiceName());
                    if (svrRet != 0)
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止　失敗　finally" + ASMServiceType.ASDBRemoteObjectManager.ServiceName());
                        ret = false;
                        return ret;
                    }
                    //ASMServiceType.RegistryRemoteObjectManager
                    svrRet = StopWindowsService(ASMServiceType.RegistryRemoteObjectManager.ServiceName());
                    if (svrRet != 0)
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "サービス停止　失敗　finally" + ASMServiceType.RegistryRemoteObjectManager.ServiceName());
                        ret = false;
                        return ret;
                    }
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス停止　終了");
                     #endregion

                     // 初期化処理
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "初期化必要か：" + fg_initFlag);
                    // The files are replaced only after all listed services have been stopped, so
                    // none of those services holds them open.
                    if (fg_initFlag)
                    {
                        // データベースのコネクションプールを消去、GC開放を行う
                        System.Data.SQLite.SQLiteConnection.ClearAllPools();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();

                        // ASDB初期化処理
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "DB初期化");
                        if (File.Exists(_sqlMaintenance.DataFilePath))
                        {
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "File.Delete(" + _sqlMaintenance.DataFilePath + ")");
                            File.Delete(_sqlMaintenance.DataFilePath);
                        }
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "File.Copy(" + GetInitializeDbPath() + "," + _sqlMaintenance.DataFilePath + ")");
                        // File.Copy is called without overwrite, so the existing file must be
                        // deleted first, or the copy throws.
                        File.Copy(GetInitializeDbPath(), _sqlMaintenance.DataFilePath);
                        // ユーザー情報用DB初期化処理
                        if (File.Exists(_sqlMaintenance.DataFile2Path))
                        {
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "File.Delete(" + _sqlMaintenance.DataFile2Path + ")");
                            File.Delete(_sqlMaintenance.DataFile2Path);
                        }
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "File.Copy(" + GetInitializeDb2Path() + "," + _sqlMaintenance.DataFile2Path + ")");
                        // Both files are always replaced together, never just one, so the
                        // cross-checks above start from two matching templates.
                        File.Copy(GetInitializeDb2Path(), _sqlMaintenance.DataFile2Path);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "throw, ex=" + ex.ToString());
                    // The exception is rethrown after the finally block has restarted services and
                    // written the error log.
                    throw;
                }
                finally
                {
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "finally:サービス停止はうまくいったか：" + svrRet);
                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "★コードみると、returnしているがfinallyにくる");
                    // This finally block also runs after the early returns in the try block. On
                    // those paths svrRet is nonzero. Services are started again once APService was
                    // stopped, also after a later stop failed or a later step in the try block threw.
                    if (svrRet == 0 || apStopped)
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　開始");

                        //ASMServiceType.RegistryRemoteObjectManager
                        svrRet = StartWindowsService(ASMServiceType.RegistryRemoteObjectManager.ServiceName());
                        if (svrRet == 0)
                        {
                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　完了　" + ASMServiceType.RegistryRemoteObjectManager.ServiceName());
                            //ASMServiceType.APService
                            svrRet = StartWindowsService(ASMServiceType.APService.ServiceName());
                            if (svrRet == 0)
                            {
                                APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　完了　" + ASMServiceType.APService.ServiceName());
                                //ASMServiceType.APOpeConfService
                                svrRet = StartWindowsService(ASMServiceType.APOpeConfService.ServiceName());
                                if (svrRet == 0)
                                {
                                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　完了　" + ASMServiceType.APOpeConfService.ServiceName());

                                    // AX1000は除外する
                                    if (ConstantManager.Lineup != ConstantManager.LineupValue.AX1000)
                                    {
                                        //ASMServiceType.APSmEventCheckerService
                                        svrRet = StartWindowsService(ASMServiceType.APSmEventCheckerService.ServiceName());
                                        // If the event checker fails to start, svrRet stays
                                        // nonzero. The display gateway and the ASDB remote object
                                        // manager are then skipped.
                                        if (svrRet == 0)
                                        {
                                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　完了　" + ASMServiceType.APSmEventCheckerService.ServiceName());

                                            // 操作画面が存在する場合、サービスを起動する
                                            if (ConstantManager.OptionList.Contains((Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction)MAX_OPE_SCREEN))
                                            {
                                                //ASMServiceType.APDisplayGateway
                                                svrRet = StartWindowsService(ASMServiceType.APDisplayGateway.ServiceName());
                                                if (svrRet == 0)
                                                {
                                                    APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　完了　" + ASMServiceType.APDisplayGateway.ServiceName());
                                                }
                                            }

                                        }
                                    }
                                    // Example: the display gateway start returns a nonzero code,
                                    // so the ASDB remote object manager is not started and ret
                                    // becomes false.
                                    if (svrRet == 0)
                                    {
                                        //ASMServiceType.ASDBRemoteObjectManager
                                        svrRet = StartWindowsService(ASMServiceType.ASDBRemoteObjectManager.ServiceName());
                                        if (svrRet == 0)
                                        {
                                            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　完了　" + ASMServiceType.ASDBRemoteObjectManager.ServiceName());
                                        }

                                    }
                                }
                            }
                        }
                        // ret takes the result of the last start attempted. On the early-return
                        // paths, the value false was already fixed before this block ran, so a
                        // successful restart does not change what the caller receives.
                        if (svrRet == 0)
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }

                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "サービス起動　終了");
                    }
                    // The database error entry is written whenever initialization was flagged,
                    // including after a failed stop or a rethrown exception. It is written after
                    // the restart attempt, so it happens even when no service was restarted.
                    if (fg_initFlag)
                    {
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogLevel.Error, "SYS_LOG_DB_ERRログ書き込み　開始");
                        ASDBRemoteObject.ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_DB_ERR", 0, 0, 0);
                        APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "SYS_LOG_DB_ERRログ書き込み　終了");
                    }
                }
            }
            APLog.Print(m.ReflectedType.Name + "." + m.Name, APLog.LogSerchKey.Init, "End");
            // Reached only when all stops succeeded or no repair was needed, and returns the
            // result set by the restart block or the baseline true.
            return ret;
        }
        #endregion
    }
}
