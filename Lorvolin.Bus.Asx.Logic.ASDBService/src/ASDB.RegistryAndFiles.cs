/*
 * Registry, file and settings handlers, plus the stop and shutdown steps, for the ASDB Windows
 * service. Each msg_ method wraps one operation: registry folder values, plugin and enterprise
 * entries, raw values under a registry hive, system and account info, external-access and
 * screen-mode settings, capability XML files, priority CSV files, image deletion, the NIC value
 * and the EnterpriseMode site list. Failures are handled in one of three ways: the registry folder
 * methods rethrow, most other methods return false or null, and the site-list methods log. File
 * writes and deletions first pass IsPathUnderFolder, so they act only inside their configured
 * folder. OnStop and OnShutdown end the log queue, wait for its writer task and release it.
 */
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.FW.Utility;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Text;
using System.Xml.Serialization;
using ASM300PluginSDK;
using BasicSettingModelSdk = ASM300PluginSDK.BasicSettingModelSdk;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    public partial class ASDB : ServiceBase
    {
        /// <summary>
        /// Full path of the operation log XML file under the common application data folder, with
        /// the relative part chosen by RegistryMove.FileMoveInstallPass. OnShutdown writes queued
        /// opeLogInfo entries here when entries are still left in the queue after the writer task
        /// ends.
        /// </summary>
        static string LOG_FILE_PATH = System.IO.Path.Combine(
        System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
        RegistryMove.FileMoveInstallPass(@"Lorvolin\ASM300\log\opelog.xml",@"garsaVik\ASM300\log\opelog.xml"));
        /// <summary>
        /// Companion file for the extended opeLogInfoEx entries, built the same way and written in
        /// the same OnShutdown step right after LOG_FILE_PATH.
        /// </summary>
        static string LOG_EX_FILE_PATH = System.IO.Path.Combine(
        System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
        RegistryMove.FileMoveInstallPass(@"Lorvolin\ASM300\log\opelogEx.xml",@"garsaVik\ASM300\log\opelogEx.xml"));

        #region RegistryFolder

        /// <summary>
        /// レジストリフォルダより値を取得する(Int型)
        /// </summary>
        /// <param name="keyName">セクション名</param>
        /// <param name="valueName">キー名</param>
        private int msg_GetIntRegistry(string keyName, string valueName)
        {
            // The 0 is returned only if GetIntValue succeeds without throwing, because the catch
            // below rethrows. A failed read never comes back as 0.
            int ret = 0;
            try
            {
                // GetKey selects the section by keyName and GetIntValue reads from that section.
                // An exception from either call reaches the caller unchanged.
                ret = RegistryFolder.Instance.GetKey(keyName).GetIntValue(valueName);
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// レジストリフォルダへ値を設定する(Int型)
        /// </summary>
        /// <param name="keyName">セクション名</param>
        /// <param name="valueName">キー名</param>
        /// <param name="value">値</param>
        private void msg_SetIntRegistry(string keyName, string valueName, int value)
        {
            try
            {
                // The value is set on the in-memory section only. msg_SaveRegistry must be called
                // with the same keyName for the change to be written.
                RegistryFolder.Instance.GetKey(keyName).SetIntValue(valueName, value);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// レジストリフォルダへ保存する
        /// </summary>
        /// <param name="keyName">セクション名</param>
        private void msg_SaveRegistry(string keyName)
        {
            try
            {
                // Writes out the section named by keyName, including values set earlier through
                // msg_SetIntRegistry.
                RegistryFolder.Instance.GetKey(keyName).Save();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// レジストリフォルダから再読み込みする
        /// </summary>
        private void msg_ReloadRegistry()
        {
            try
            {
                // Rereads the registry folder as a whole, not one section. Values set but not yet
                // saved through msg_SaveRegistry may be replaced by the stored ones.
                RegistryFolder.Instance.Reload();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region RegistryPlugin

        /// <summary>
        /// レジストリフォルダよりプラグイン情報を取得する
        /// </summary>
        /// <param name="dicValue">値</param>
        private bool msg_GetPluginRegistry(out Dictionary<string, string> dicValue)
        {
            // The out parameter gets an empty dictionary before the call. If GetPluginInfo throws
            // before assigning it, the caller receives false with this empty dictionary.
            dicValue = new Dictionary<string, string>();
            try
            {
                RegistryPlugin.GetPluginInfo(out dicValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// レジストリフォルダへプラグイン情報を設定する
        /// </summary>
        /// <param name="vendor">ベンダー名</param>
        /// <param name="name">プラグイン名</param>
        private bool msg_SetPluginRegistry(string vendor, string name)
        {
            try
            {
                // Any exception from SetPluginInfo turns into false, so the caller learns of a
                // failure only through the return value.
                RegistryPlugin.SetPluginInfo(vendor, name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// レジストリフォルダ値を削除する
        /// </summary>
        /// <param name="vendor">ベンダー名</param>
        /// <param name="name">プラグイン名</param>
        private bool msg_DelPluginRegistry(string vendor, string name)
        {
            try
            {
                RegistryPlugin.DelPluginInfo(vendor, name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Enterpriseレジストリ

        /// <summary>
        /// Admin.DC.appパス,311DC.IVMユーザーID,311DC.IVMパスワード,Command.DC.appパスをレジストリに書き込む
        /// </summary>
        /// <returns>true=成功,false=失敗</returns>
        private bool msg_SetEnterpriseModeRegistry()
        {
            try
            {
                // The result of Write is passed through as it is. False means either that Write
                // returned false or that it threw.
                return RegistryEnterpriseMode.Write();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Registryに登録されている311関連情報の存在チェック
        /// </summary>
        private bool msg_CheckEnterpriseModeRegistry()
        {
            try
            {
                // Check's own result and a thrown exception both end up as false, so the caller
                // cannot tell a missing entry from a failed read.
                return RegistryEnterpriseMode.Check();
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 32/64bitレジストリ操作

        /// <summary>
        /// 32/64bitのレジストリのサブキー作成
        /// </summary>
        /// <param name="regHive">作成場所のレジストリハイブ</param>
        /// <param name="subKeyName">作成するキー名</param>
        /// <returns>true=正常終了, false=異常終了</returns>
        private bool msg_CreateRegistryKey(RegistryHive regHive, string subKeyName)
        {
            bool retValue = false;
            try
            {
                // RegistryView.Default gives the view that matches the bitness of this process.
                // CreateSubKey opens the key if it already exists, so an existing key also returns
                // true.
                using (RegistryKey keyHive = RegistryKey.OpenBaseKey(regHive, RegistryView.Default))
                using (RegistryKey key = keyHive?.CreateSubKey(subKeyName))
                {
                    // The result is true only when a key handle came back. An exception from
                    // opening the hive or creating the key falls to the empty catch and leaves
                    // false.
                    retValue = key != null;
                }
            }
            catch (Exception){}
            return retValue;
        }

        /// <summary>
        /// 32/64bitのレジストリのサブキーの値設定
        /// </summary>
        /// <param name="regHive">作成場所のレジストリハイブ</param>
        /// <param name="subKeyName">設定対象のキー名</param>
        /// <param name="valueName">値の名前</param>
        /// <param name="valueKind">値の種別</param>
        /// <param name="value">設定値</param>
        /// <returns>true=正常終了, false=異常終了</returns>
        private bool msg_SetRegistryValue(RegistryHive regHive, string subKeyName, string valueName, RegistryValueKind valueKind, object value)
        {
            bool retValue = false;
            try
            {
                // The subkey is opened writable and is never created here. For a missing key,
                // OpenSubKey returns null and the method returns false.
                using (RegistryKey keyHive = RegistryKey.OpenBaseKey(regHive, RegistryView.Default))
                using (RegistryKey key = keyHive?.OpenSubKey(subKeyName, true))
                {
                    if (key != null)
                    {
                        // valueKind sets the registry type. A value that does not fit that kind
                        // throws, and the empty catch turns that into false.
                        key.SetValue(valueName, value, valueKind);
                        retValue = true;
                    }
                }
            }
            catch (Exception){}
            return retValue;
        }

        /// <summary>
        /// 32/64bitのレジストリのサブキーの値削除
        /// </summary>
        /// <param name="regHive">作成場所のレジストリハイブ</param>
        /// <param name="subKeyName">設定対象のキー名</param>
        /// <param name="valueName">削除対象の値の名前</param>
        /// <returns>true=正常終了, false=異常終了</returns>
        private bool msg_DelRegistryValue(RegistryHive regHive, string subKeyName, string valueName)
        {
            bool retValue = false;
            try
            {
                // Same open sequence as msg_SetRegistryValue. A missing subkey gives false without
                // any exception.
                using (RegistryKey keyHive = RegistryKey.OpenBaseKey(regHive, RegistryView.Default))
                using (RegistryKey key = keyHive?.OpenSubKey(subKeyName, true))
                {
                    if (key != null)
                    {
                        // DeleteValue with only a name throws when the value does not exist, so
                        // deleting a value that is already gone returns false, not true.
                        key.DeleteValue(valueName);
                        retValue = true;
                    }
                }
            }
            catch (Exception){}
            return retValue;
        }
        #endregion

        #region System情報

        /// <summary>
        /// ロードデータ[remote]
        /// </summary>
        private bool msg_LoadDataRemote(string userId, ref AccountDataSet _account)
        {
            // A new provider is built for each call, so no account data carries over between
            // calls. The result is always true. An exception from LoadData reaches the caller
            // instead of returning false.
            LogOnUserInfoProvider mLogOnUserInfoProvider = new LogOnUserInfoProvider();
            mLogOnUserInfoProvider.UserId = userId;

            mLogOnUserInfoProvider.LoadData();

            _account = mLogOnUserInfoProvider.AccountData;

            return true;
        }

        /// <summary>
        /// ASM300基本設定情報取得[remote]
        /// </summary>
        private bool msg_GetSystemInfoRemote(ref BasicSettingModel _mBasicInfo)
        {
            // Always returns true. Any failure inside GetSystemInfo reaches the caller as an
            // exception.
            SettingSystemSetting mSettingasmiv = new SettingSystemSetting();
            mSettingasmiv.GetSystemInfo(out _mBasicInfo);

            return true;
        }

        /// <summary>
        /// [Plugin]ASM300基本設定情報取得[remote]
        /// </summary>
        private bool msg_GetSystemInfoPluginRemote(out BasicSettingModelSdk basicInfo)
        {
            // Starts from a default SDK model. CopyProperty then fills only the properties whose
            // names and types match BasicSettingModel, and the others keep their defaults.
            basicInfo = new BasicSettingModelSdk();

            BasicSettingModel _mBasicInfo;
            SettingSystemSetting mSettingasmiv = new SettingSystemSetting();
            mSettingasmiv.GetSystemInfo(out _mBasicInfo);

            CopyProperty(basicInfo, _mBasicInfo);

            return true;
        }
        #endregion

        #region Setting - 外部アプリケーションアクセス設定

        /// <summary>
        /// 外部アプリケーションアクセス設定情報を設定する：施工設定ファイル
        /// </summary>
        /// <param name="externalModel">外部アプリケーションアクセス設定値</param>
        /// <returns>int 処理結果の戻り値</returns>
        private int msg_SetExternalConnectionInfo(ExternalConnInfoSettingModel externalModel)
        {
            // A new ExternalConnInfoSetting is made for each call, and its int result code is
            // returned as it is.
            return (new ExternalConnInfoSetting()).SetExternalConnectionInfo(externalModel);
        }

        /// <summary>
        /// 外部アプリケーションアクセス設定情報を取得する：施工設定ファイル
        /// </summary>
        /// <param name="externalModel">外部アプリケーションアクセス設定値(出力値)</param>
        /// <returns>int 処理結果の戻り値</returns>
        private int msg_GetExternalConnectionInfo(ref ExternalConnInfoSettingModel externalModel)
        {
            // The out value from GetExternalConnectionInfo replaces the caller's ref argument
            // whatever the result code is.
            return (new ExternalConnInfoSetting()).GetExternalConnectionInfo(out externalModel);
        }

        #endregion

        #region Setting - 外部アプリケーションアクセス制御ログ設定

        /// <summary>
        /// 外部アプリケーションアクセス制御ログ設定情報を設定する
        /// </summary>
        /// <param name="externalModel">外部アプリケーションアクセス制御ログ設定値</param>
        /// <returns>int 処理結果の戻り値</returns>
        private int msg_SetExternalAccessLog(ExternalAccessLogModel externalModel)
        {
            // A new ExternalAccessLog is made for each call, and its result code is passed back
            // unchanged.
            return (new ExternalAccessLog()).SetExternalAccessLog(externalModel);
        }

        /// <summary>
        /// 外部アプリケーションアクセス制御ログ設定情報を取得する
        /// </summary>
        /// <param name="externalModel">外部アプリケーションアクセス制御ログ設定値(出力値)</param>
        /// <returns>int 処理結果の戻り値</returns>
        private int msg_GetExternalAccessLog(ref ExternalAccessLogModel externalModel)
        {
            return (new ExternalAccessLog()).GetExternalAccessLog(out externalModel);
        }

        #endregion

        #region Setting - IVMD画面モード設定

        /// <summary>
        /// 画面モード設定情報を設定する
        /// </summary>
        /// <param name="iudModel">画面モード設定値</param>
        private void msg_UpdateIvmdUserDefined(IvmdUserDefinedModel[] iudModel)
        {
            // The table is reinitialized after the update, so a later msg_GetIvmdUserDefined that
            // reads through DBDataTable sees the rows just written. Reversing these two calls
            // would reload the old rows.
            new IvmdUserDefinedSetting().UpdateIvmdUserDefinedSetting(iudModel);
            Lorvolin.Bus.Asx.Logic.AsDB.DBDataTable.initialize_t_mIvmdUserDefined();
        }

        /// <summary>
        /// 画面モード設定情報を取得する。
        /// </summary>
        /// <param name="ivmdUserDefinedList">画面モード設定値(出力値)</param>
        private void msg_GetIvmdUserDefined(ref List<IvmdUserDefinedModel> ivmdUserDefinedList, int count)
        {
            // When DBDataTable has been initialized, rows come from it. Otherwise they are read
            // through a new IvmdUserDefinedSetting. In both cases count is passed to the select.
            if (Lorvolin.Bus.Asx.Logic.AsDB.DBDataTable.Initialized)
            {
                Lorvolin.Bus.Asx.Logic.AsDB.DBDataTable.SelectIvmdUserDefinedSetting(out ivmdUserDefinedList, count);
            }
            else
            {
                new IvmdUserDefinedSetting().SelectIvmdUserDefinedSetting(out ivmdUserDefinedList, count);
            }
        }
        #endregion

        protected override void OnStop()
        {
            //キューに溜まっている内容の出力
            try
            {
                // CompleteAdding marks the queue as closed to new entries, so the writer task can
                // finish once the queued entries are handled. It comes before Wait, and without it
                // Wait might not return.
                que.CompleteAdding();
                // The queue is disposed only inside this branch, so when no writer task exists it
                // is completed but left undisposed.
                if (_logWriterTask != null)
                {
                    _logWriterTask.Wait();
                    _logWriterTask.Dispose();
                    _logWriterTask = null;

                    que.Dispose();
                    que = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure while draining the queue is written to the event log as a warning,
                // and the method goes on to close sh.
                writeEventLog(ex.ToString(), EventLogEntryType.Warning);
            }

            // sh is closed only while it is Opened or Opening. In any other state it is left
            // alone.
            if (sh.State == CommunicationState.Opened || sh.State == CommunicationState.Opening) sh.Close();
        }

        /// <summary>
        /// Unlike OnStop, shutdown writes any entries still left in the queue straight to the two
        /// log files after the writer task ends, and it does not close sh.
        /// </summary>
        protected override void OnShutdown()
        {
            var thisMethod = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.FORCE, "Start");
            try
            {
                que.CompleteAdding();
                if (_logWriterTask != null)
                {
                    // The flag is set before waiting, so it is already true while the writer task
                    // runs to its end.
                    queFileWriterFlg = true;
                    _logWriterTask.Wait();
                    _logWriterTask.Dispose();
                    _logWriterTask = null;

                    // Entries are written to the files only when the writer task left some behind.
                    // Both files are written in that case, first the operation log and then the
                    // extended log.
                    if (que.Count > 0)
                    {
                        this.OutputQueInfoToLogFile<opeLogInfo>(LOG_FILE_PATH);

                        //拡張ログ.
                        this.OutputQueInfoToLogFile<opeLogInfoEx>(LOG_EX_FILE_PATH);

                    }

                    que.Dispose();
                    que = null;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged twice, at FATAL level to APLog and as a warning to the event
                // log. base.OnShutdown still runs afterward.
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.FATAL, "ex=" + ex.ToString());
                writeEventLog(ex.ToString(), EventLogEntryType.Warning);
            }

            base.OnShutdown();
        }

        #region 機能仕様別ファイル(Capability.xml)出力
        /// <summary>
        /// xmlファイルを作成 [remote]
        /// </summary>
        /// <param name="fileName">作成するファイル名</param>
        /// <param name="xmlInfoDictionary">書込み対象の機能仕様</param>
        /// <returns>成否</returns>
        private bool msg_WriteCapabilityInfoRemote(string fileName, Dictionary<string, CapabilityInfoItem> xmlInfoDictionary)
        {
            // An empty dictionary returns false and writes no file.
            // msg_WriteRecCapabilityInfoRemote treats the same case as success.
            bool bRet = false;
            try
            {
                if (xmlInfoDictionary.Count == 0)
                {
                    APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "CapabilityInfo Empty Error.");
                }
                else
                {
                    //OutputList作成
                    CapabilityInfoItem[] arrCapabilityInfoItem = new CapabilityInfoItem[xmlInfoDictionary.Count];
                    // Values are copied in the dictionary's enumeration order, so the keys
                    // themselves are not written. Each value becomes one array element.
                    int count = 0;
                    foreach (KeyValuePair<string, CapabilityInfoItem> item in xmlInfoDictionary)
                    {
                        arrCapabilityInfoItem[count++] = item.Value;
                    }
                    //書込み
                    XmlSerializer serializer =
                        new XmlSerializer(typeof(CapabilityInfoItem[]));
                    // FileMode.Create replaces an existing file, so each call rewrites the whole
                    // capability file.
                    FileStream fileStream = new FileStream(fileName, FileMode.Create);
                    serializer.Serialize(fileStream, arrCapabilityInfoItem);
                    fileStream.Close();
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or writing the file ends here and returns false. A
                // file may already have been created before the failure.
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Write error : " + ex?.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// 録画可能ファイルを作成 [remote]
        /// </summary>
        /// <param name="fileName">作成するファイル名</param>
        /// <param name="xmlInfoDictionary">書込み対象の機能仕様(録画可能)</param>
        /// <returns>成否</returns>
        private bool msg_WriteRecCapabilityInfoRemote(string fileName, Dictionary<string, RecCapabilityInfoItem> xmlInfoDictionary)
        {
            // A missing recording-capable device gives an empty dictionary, and this returns true
            // without creating or changing the file.
            bool bRet = false;
            try
            {
                if (xmlInfoDictionary.Count == 0)
                {
                    //機器が録画可能な機器がない場合はここを通る
                    bRet = true;
                    // The empty case is logged at ERROR level even though the method reports
                    // success.
                    APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "RecCapabilityInfo Empty.");
                }
                else
                {
                    //OutputList作成
                    RecCapabilityInfoItem[] arrCapabilityInfoItem = new RecCapabilityInfoItem[xmlInfoDictionary.Count];
                    // Same flattening as msg_WriteCapabilityInfoRemote: dictionary values in
                    // enumeration order, keys dropped.
                    int count = 0;
                    foreach (KeyValuePair<string, RecCapabilityInfoItem> item in xmlInfoDictionary)
                    {
                        arrCapabilityInfoItem[count++] = item.Value;
                    }
                    //書込み
                    XmlSerializer serializer =
                        new XmlSerializer(typeof(RecCapabilityInfoItem[]));
                    // FileMode.Create replaces any existing file with the new array.
                    FileStream fileStream = new FileStream(fileName, FileMode.Create);
                    serializer.Serialize(fileStream, arrCapabilityInfoItem);
                    fileStream.Close();
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                // On any exception the result stays false, including after the earlier
                // empty-dictionary success has been ruled out.
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Write error : " + ex?.ToString());
            }
            return bRet;
        }
        #endregion

        #region 優先サービスCSV出力
        /// <summary>
        /// Keys are file names relative to PriorityPath and values are the file contents. The
        /// result is true only when every file has been written.
        /// </summary>
        private bool WriteCsvFiles(Dictionary<string, string> outputData)
        {
            bool bRet = false;

            try
            {
                // All names are checked before the folder is created or any file is written, so
                // one bad name writes nothing. With PriorityPath "C:\P", "a.csv" resolves to
                // "C:\P\a.csv" and passes, while "..\b.csv" resolves to "C:\b.csv" and throws.
                foreach (var item in outputData)
                {
                    if (!IsPathUnderFolder(ReportTypeManager.Instance.PriorityPath,
                        ReportTypeManager.Instance.PriorityPath + @"\" + item.Key))
                    {
                        // The ArgumentException is caught below and turns into false. No other
                        // name in outputData is written.
                        throw new ArgumentException("Invalid file name : " + item.Key);
                    }
                }
                // An empty outputData still creates the folder and returns true.
                if (!Directory.Exists(ReportTypeManager.Instance.PriorityPath))
                {
                    Directory.CreateDirectory(ReportTypeManager.Instance.PriorityPath);
                }
                foreach (var item in outputData)
                {
                    // Each file is written with Shift_JIS encoding and replaces any existing file
                    // of that name. If a later write fails, the files written before it stay in
                    // place.
                    System.IO.File.WriteAllText(ReportTypeManager.Instance.PriorityPath
                        + @"\" + item.Key, item.Value, System.Text.Encoding.GetEncoding("Shift_JIS"));
                }

                // Reached only after every entry has been written without an exception.
                bRet = true;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Write error : " + ex?.ToString());
            }

            return bRet;
        }

        /// <summary>
        /// Both sides are resolved to full paths first, so "..", relative segments and mixed
        /// separators are compared in their final form. The comparison ignores case.
        /// </summary>
        private static bool IsPathUnderFolder(string folder, string path)
        {
            // Adding one separator after trimming stops a sibling that shares a prefix from
            // matching. With folder "C:\Pics", the base becomes "C:\Pics\", so "C:\Pics2\a.jpg"
            // fails. The folder path itself, given without a trailing separator, also fails.
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region 画像ファイルを削除 [remote]
        /// <summary>
        /// ファイルを削除 [remote]
        /// </summary>
        /// <param name="fileName">画像フォルダ(FtpStillPictureSavePath)またはその下のディレクトリ名</param>
        /// <returns>成否</returns>
        private bool msg_DeleteImageFilesRemote(string fileName, bool bTopDir)
        {
            // bTopDir is true for the folder passed in by the caller and false for every subfolder
            // reached through recursion. Any exception returns false and leaves whatever was
            // already deleted.
            try
            {
                //画像フォルダの外は削除しない(画像フォルダ自体は最上位の指定のみ)
                if (!IsPathUnderFolder(ConstantManager.Instance.GetAsString("FtpStillPictureSavePath"),
                    bTopDir ? fileName + Path.DirectorySeparatorChar : fileName))
                {
                    // Example with save path "C:\Img": the top call with "C:\Img" is checked as
                    // "C:\Img\" and passes. A recursive call with "C:\Img\sub" passes as it is.
                    // "C:\Other" fails.
                    return false;
                }
                // The order is files first, then subfolders, then the folder itself. This matters
                // because Delete(true) on a subfolder runs only after its read-only files have
                // been cleared.
                DirectoryInfo d = new DirectoryInfo(fileName);
                foreach (FileInfo fi in d.GetFiles())
                {
                    //読み取り専用属性を解除
                    if ((fi.Attributes & FileAttributes.ReadOnly) ==
                        FileAttributes.ReadOnly)
                    {
                        // FileInfo.Delete throws on a read-only file, so its attributes are reset
                        // to Normal first.
                        fi.Attributes = FileAttributes.Normal;
                    }
                    fi.Delete();
                }

                //子ディレクトリのファイルを削除
                foreach (DirectoryInfo di in d.GetDirectories())
                {
                    // The child's own check runs without the trailing separator, so a subfolder
                    // under the save path passes. The child's boolean result is not looked at, and
                    // a child that fails quietly still lets its parent go on.
                    this.msg_DeleteImageFilesRemote(di.FullName, false);
                }
                //読み取り専用属性を解除
                if ((d.Attributes & FileAttributes.ReadOnly) ==
                    FileAttributes.ReadOnly)
                {
                    // Setting only the Directory attribute clears ReadOnly along with every other
                    // flag on the folder, so that Delete can remove it.
                    d.Attributes = FileAttributes.Directory;
                }
                //引数で指定したフォルダはそのまま
                if (!bTopDir)
                {
                    // Only subfolders are removed. The top folder passed in by the caller stays as
                    // an empty folder.
                    d.Delete(true);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 単一画像ファイルを削除 [remote]
        /// <summary>
        /// 単一ファイルを削除 [remote]
        /// </summary>
        /// <param name="fileName">削除対象ファイル名(フルパス、画像フォルダ(FtpStillPictureSavePath)の下)</param>
        /// <returns>成否</returns>
        private bool msg_DeleteSingleImageFileRemote(string fileName)
        {
            // fileName must resolve to a path under the save folder. The folder path itself and
            // anything outside it give false without a delete.
            try
            {
                //画像フォルダの外のファイルは削除しない
                if (!IsPathUnderFolder(ConstantManager.Instance.GetAsString("FtpStillPictureSavePath"), fileName))
                {
                    return false;
                }
                // File.Delete does not throw for a missing file, so a name that does not exist
                // still returns true.
                System.IO.File.Delete(fileName);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Nic
        /// <summary>
        /// NICレジストリに書き込む
        /// </summary>
        /// <param name="macAddr">書込み値</param>
        private bool msg_SetMacAddrToRegisterRemote(string macAddr)
        {
            // bRet starts true and turns false only when an exception is caught. A missing key
            // returns false before any write.
            Microsoft.Win32.RegistryKey registry = null;
            bool bRet = true;
            try
            {
                // The key is opened writable under LocalMachine and is never created. Its path
                // comes from RegistryMove.FileMoveInstallPass.
                registry = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass(@"Software\Lorvolin\ASM300", @"Software\garsaVik\ASM300"), true);
                if (registry == null)
                {
                    return false;
                }

                registry.SetValue("CurrentNic", macAddr);

            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                // The finally block closes the key on every path that opened it, including the
                // early return and the exception path.
                if (registry != null)
                {
                    registry.Close();
                }
            }

            return bRet;
        }

        /// <summary>
        /// NICレジストリから取得する
        /// </summary>
        private string msg_GetMacAddrFromRegisterRemote()
        {
            // Returns null when the key is missing, when CurrentNic is absent, or when any
            // exception is caught.
            string ret = null;
            Microsoft.Win32.RegistryKey registry = null;

            try
            {
                registry = Registry.LocalMachine.OpenSubKey(RegistryMove.FileMoveInstallPass(@"Software\Lorvolin\ASM300", @"Software\garsaVik\ASM300"));
                if (registry == null)
                {
                    return ret;
                }

                // The cast expects a string value. A value of another registry type throws
                // InvalidCastException, which the empty catch turns into null.
                ret = (string)registry.GetValue("CurrentNic");
            }
            catch (Exception)
            {

            }
            finally
            {
                if (registry != null)
                {
                    registry.Close();
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// あるクラスのプロパティに他クラスの同名のプロパティの値をコピー
        /// </summary>
        /// <param name="toObject">コピー先オブジェクト</param>
        /// <param name="fromObject">コピー元オブジェクト</param>
        private void CopyProperty(object toObject, object fromObject)
        {
            // Only public instance properties are read and written. A property is copied when the
            // target has one with the same name and exactly the same type, so int to long is
            // skipped.
            PropertyInfo[] fromProperties = fromObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            PropertyInfo[] toProperties = toObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo fromProperty in fromProperties)
            {
                // Names are compared with Equals, which is case-sensitive, so "Mode" and "mode" do
                // not match.
                PropertyInfo toProperty = Array.Find(toProperties, to => to.Name.Equals(fromProperty.Name) && to.PropertyType.Equals(fromProperty.PropertyType));

                if (toProperty != null)
                {
                    // A matching target property with no setter makes SetValue throw, and the
                    // exception reaches the caller.
                    toProperty.SetValue(toObject, fromProperty.GetValue(fromObject));
                }
            }
        }

        #region 施工設定_EnterpriseMode 設定リスト機能関連

        /// <summary>
        /// EnterpriseMode 設定リストのロード [remote]
        /// </summary>
        private void msg_LoadEnterpriseModeSiteListRemote()
        {
            try
            {
                // Load failures are only logged, so the caller cannot tell whether the list was
                // loaded.
                EnterpriseModeSiteListManager.Instance.Load();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Load error : " + ex?.ToString());
            }
        }

        /// <summary>
        /// EnterpriseMode 設定リストの追加 [remote]
        /// </summary>
        private bool msg_AddEnterpriseModeSiteListRemote(string url, string compatMode, string openIn)
        {
            bool bRet = false;

            try
            {
                // Add's own result is returned. An exception is logged and gives false.
                bRet = EnterpriseModeSiteListManager.Instance.Add(url, compatMode, openIn);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Add error : " + ex?.ToString());
            }

            return bRet;
        }

        /// <summary>
        /// EnterpriseMode 設定リストの削除 [remote]
        /// </summary>
        private void msg_DelEnterpriseModeSiteListRemote(string url)
        {
            try
            {
                // Delete failures are logged and not returned. This method has no way to report
                // whether url was removed.
                EnterpriseModeSiteListManager.Instance.Del(url);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Del error : " + ex?.ToString());
            }
        }

        /// <summary>
        /// EnterpriseMode 設定リストの書込 [remote]
        /// </summary>
        private bool msg_WriteEnterpriseModeSiteListRemote()
        {
            bool bRet = false;

            try
            {
                // The list held by EnterpriseModeSiteListManager is written out. False means Write
                // returned false or threw.
                bRet = EnterpriseModeSiteListManager.Instance.Write();
            }
            catch (Exception ex)
            {
                APLog.PrintEx("AsdbService", APLog.LogLevel.ERROR, "Write error : " + ex?.ToString());
            }

            return bRet;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // sh is closed only when disposing is true and components is not null. When
                // components is null, sh is left open here.
                if (sh != null) sh.Close();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "ASDB";
        }

        private void c()
        {
            Deque();
        }
    }
}
