/*
 * Runs the service's operation-log queue and publishes its remote objects. Remote calls that add
 * an operation log only put an entry into que. A long-running task started by worker takes entries
 * out one by one and writes each to the database. That task stops when adding is completed or
 * queFileWriterFlg is set, and OutputQueInfoToLogFile can then save whatever is left as XML. The
 * startup checks read the file-move state and a version-up registry value. RegisterRemoteObjects
 * publishes four remote objects on one IPC port, binding each object's events to this class's
 * methods before publishing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Win32;
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.ASDBService
{
    /// <summary>
    /// ASDB プログレスサービス（キュー処理・起動チェック・リモートオブジェクト登録）
    /// </summary>
    public partial class ASDB : ServiceBase
    {
        /// <summary>IPCサーバーのポート名</summary>
        private const string IPC_PORT_NAME = "ASDBRemote";

        /// <summary>IPCサーバーチャンネル</summary>
        private IpcServerChannel _ipcServerChannel;
        /// <summary>ASDBリモートオブジェクト(message)</summary>
        private ASDBRemoteObject.ASDBRemoteObject _remoteObject;
        /// <summary>レジストリリモートオブジェクト(messageRegistry)</summary>
        private RegistryRemoteObject.RegistryRemoteObject _registryRemoteObject;
        /// <summary>顔認証リモートオブジェクト(messageFace)</summary>
        private FaceRemoteObject _faceRemoteObject;
        /// <summary>プラグインリモートオブジェクト(messagePlugin)</summary>
        private ASDBPluginRemoteObject _pluginRemoteObject;

        #region キュー処理

        /// <summary>
        /// 進捗ファイル作成スレッド：キューの書き込みタスクを起動する
        /// </summary>
        private void worker()
        {
            // LongRunning requests a dedicated thread, which suits a loop that spends most of its
            // time blocked in TryTake. The task is stored rather than awaited, so worker returns
            // at once.
            _logWriterTask = Task.Factory.StartNew(Deque, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// キューに溜まった運用ログをデータベースへ書き込む。
        /// キューの追加終了で抜ける。シャットダウン時(queFileWriterFlg)は残りをファイル出力に任せて抜ける。
        /// </summary>
        private void Deque()
        {
            Object item;
            // The flag is tested before each take, so once it is set no further entry is removed
            // and the rest stays in que for file output. A take that is already blocked keeps
            // waiting after the flag is set. With an infinite timeout, TryTake returns false only
            // after adding is completed and the queue is empty.
            while (!queFileWriterFlg && que.TryTake(out item, Timeout.Infinite))
            {
                try
                {
                    // A new LogInfo is created and disposed for each entry, so no database object
                    // is shared between writes.
                    using (LogInfo logInfo = new LogInfo())
                    {
                        // Each entry is tested against both log types. An entry with a user
                        // sequence number goes through the first overload and one with a user ID
                        // through the second. An entry of neither type is removed from the queue
                        // without being written or logged.
                        opeLogInfo log = item as opeLogInfo;
                        if (log != null)
                        {
                            logInfo.AddOperationLog(log.logContents, log.logEquipmentId, log.logCameraId, log.logUserSeq, log.screenId);
                        }
                        opeLogInfoEx logEx = item as opeLogInfoEx;
                        if (logEx != null)
                        {
                            logInfo.AddOperationLog(logEx.logContents, logEx.logEquipmentId, logEx.logCameraId, logEx.logUserId, logEx.screenId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed write is logged and the loop moves on to the next entry; the failed
                    // entry is not put back in the queue.
                    APLog.PrintEx("ASDB.Deque", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// キューに残っている T 型の情報をログファイルへ出力する
        /// </summary>
        /// <typeparam name="T">出力する情報の型</typeparam>
        /// <param name="filePath">出力先ファイル</param>
        private void OutputQueInfoToLogFile<T>(string filePath)
        {
            // ToArray copies the queue without removing anything, and OfType keeps only entries of
            // type T, so entries of other types are left out of this file.
            List<T> items = que.ToArray().OfType<T>().ToList();
            // With no matching entries, no directory or file is created, and any existing file at
            // filePath is left untouched.
            if (items.Count == 0)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (FileStream stream = new FileStream(filePath, FileMode.Create))
            {
                // XmlSerializer needs T to be a public type with a parameterless constructor.
                // Otherwise creating the serializer throws, and this method does not catch the
                // exception.
                new XmlSerializer(typeof(List<T>)).Serialize(stream, items);
            }
        }

        /// <summary>
        /// イベントログへ書き込む
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="type">種別</param>
        private void writeEventLog(string message, EventLogEntryType type)
        {
            // The message goes to the application log at ERROR level whatever the entry type, and
            // this happens before the event log is tried.
            APLog.PrintEx("ASDB.writeEventLog", APLog.LogLevel.ERROR, type + ": " + message);
            try
            {
                // Writing to the Windows event log can throw, for example when the event source
                // cannot be used. The exception is caught, so the caller does not stop because of
                // a logging failure.
                this.EventLog.WriteEntry(message, type);
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASDB.writeEventLog", APLog.LogLevel.ERROR, "ex=" + ex.Message);
            }
        }

        #endregion

        #region ログ

        /// <summary>
        /// 運用ログを追加する（キュー経由でデータベースへ書き込む）
        /// </summary>
        private void msg_AddOperationLogRemote(string logContents, int logEquipmentId, int logCameraId, int logUserSeq, string screenId)
        {
            // This only enqueues the entry and returns, so the remote caller does not wait for the
            // database; the Deque task does the write later.
            que.Add(new opeLogInfo { logContents = logContents, logEquipmentId = logEquipmentId, logCameraId = logCameraId, logUserSeq = logUserSeq, screenId = screenId });
        }

        /// <summary>
        /// 運用ログを追加する（ユーザーID指定、キュー経由でデータベースへ書き込む）
        /// </summary>
        private void msg_AddOperationLog2Remote(string logContents, int logEquipmentId, int logCameraId, string logUserId, string screenId)
        {
            // Deque tells this entry apart from the one above by its type, opeLogInfoEx.
            que.Add(new opeLogInfoEx { logContents = logContents, logEquipmentId = logEquipmentId, logCameraId = logCameraId, logUserId = logUserId, screenId = screenId });
        }

        /// <summary>
        /// システムログを追加する
        /// </summary>
        private void msg_AddSystemErrorLogRemote(string logContents, int logEquipmentId, int logCameraId, int logUserSeq)
        {
            // System error logs bypass the queue and are written synchronously during the remote
            // call.
            using (LogInfo logInfo = new LogInfo())
            {
                logInfo.AddSystemErrorLog(logContents, logEquipmentId, logCameraId, logUserSeq);
            }
        }

        /// <summary>
        /// 種別 logStatus のログを期間で取得する
        /// </summary>
        private int msg_GetDatPeriodLogRemote(bool logAll, int logStatus, DateTime startDate, DateTime endDate,
            ref Collection<LogInfoModel> logData, ref int logCount, bool restoreFlag)
        {
            using (LogInfo logInfo = new LogInfo())
            {
                // The out results of GetDatPeriodLog go straight into the caller's ref parameters,
                // and its return value is passed back unchanged.
                return logInfo.GetDatPeriodLog(logAll, logStatus, startDate, endDate, out logData, out logCount);
            }
        }

        #endregion

        #region 起動チェック

        /// <summary>
        /// ファイル移動チェック
        /// </summary>
        /// <returns>true:移動済み(または不要)</returns>
        private bool CheckFileMove()
        {
            try
            {
                RegistryMove.FileMoveState state = RegistryMove.GetFileMoveStateLocalMachine();
                // Success and AlreadyDone both count as moved. Every other state returns false.
                switch (state)
                {
                    // 成功
                    case RegistryMove.FileMoveState.Success:
                    // 実施済み
                    case RegistryMove.FileMoveState.AlreadyDone:
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASDB.CheckFileMove", APLog.LogLevel.ERROR, "ex=" + ex.ToString());
                // Any exception while the state is read is logged and treated as not moved.
                return false;
            }
        }

        /// <summary>
        /// バージョンアップ状況チェック（AsdbUpdateState：0:未実施 1:実施中または中断中 2:完了）
        /// </summary>
        /// <returns>true:完了</returns>
        private bool CheckVersionUp()
        {
            try
            {
                // On a 64-bit Windows NT platform the WOW6432Node paths are used; otherwise the
                // plain SOFTWARE paths are used. FileMoveInstallPass then chooses between the two
                // paths given in each case.
                string keyName = Environment.Is64BitOperatingSystem && Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? RegistryMove.FileMoveInstallPass("SOFTWARE\\WOW6432Node\\Lorvolin\\ASM300", "SOFTWARE\\WOW6432Node\\garsaVik\\ASM300")
                    : RegistryMove.FileMoveInstallPass("SOFTWARE\\Lorvolin\\ASM300", "SOFTWARE\\garsaVik\\ASM300");
                int asdbUpdateState;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
                {
                    // A missing key gives a null key and a missing value gives the default 0, so
                    // both read as 0. A value stored as a non-integer type fails the cast, is
                    // caught below, and makes the method return false.
                    asdbUpdateState = (int?)key?.GetValue("AsdbUpdateState", 0) ?? 0;
                }
                APLog.PrintEx("ASDB.CheckVersionUp", APLog.LogLevel.WARNING, "バージョンアップ状況：" + asdbUpdateState);
                // Only 2 counts as finished. Both 0 and 1 return false.
                return asdbUpdateState == 2;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASDB.CheckVersionUp", APLog.LogLevel.WARNING, "ex=" + ex.ToString());
                return false;
            }
        }

        #endregion

        #region リモートオブジェクト

        /// <summary>
        /// IPCサーバーポート "ASDBRemote" にリモートオブジェクトを登録し、各イベントを msg_* に結び付ける
        /// </summary>
        private void RegisterRemoteObjects()
        {
            // The server channel listens on the IPC port named ASDBRemote. IPC channels connect
            // only processes on the same machine.
            _ipcServerChannel = new IpcServerChannel(IPC_PORT_NAME);
            // Mono は ensureSecurity=true の IPC チャンネルを登録できないため false で登録する
            ChannelServices.RegisterChannel(_ipcServerChannel, false);

            // Each object's events are joined before Marshal publishes it, so a client cannot call
            // the object while its handlers are unset. The four objects are then reachable at
            // message, messageRegistry, messageFace and messagePlugin on this port.
            _remoteObject = new ASDBRemoteObject.ASDBRemoteObject();
            JoinRemoteObjectEvents();
            RemotingServices.Marshal(_remoteObject, "message");

            _registryRemoteObject = new RegistryRemoteObject.RegistryRemoteObject();
            JoinRegistryRemoteObjectEvents();
            RemotingServices.Marshal(_registryRemoteObject, "messageRegistry");

            _faceRemoteObject = new FaceRemoteObject();
            JoinFaceRemoteObjectEvents();
            RemotingServices.Marshal(_faceRemoteObject, "messageFace");

            _pluginRemoteObject = new ASDBPluginRemoteObject();
            JoinPluginRemoteObjectEvents();
            RemotingServices.Marshal(_pluginRemoteObject, "messagePlugin");
        }

        /// <summary>
        /// IPCサーバーの登録を解除する
        /// </summary>
        private void UnregisterRemoteObjects()
        {
            // A null channel means nothing was registered or registration was already undone, so
            // this method can be called more than once.
            if (_ipcServerChannel == null)
            {
                return;
            }
            // Disconnect stops each published object from taking further remote calls. The channel
            // is unregistered only after all four objects are disconnected.
            RemotingServices.Disconnect(_remoteObject);
            RemotingServices.Disconnect(_registryRemoteObject);
            RemotingServices.Disconnect(_faceRemoteObject);
            RemotingServices.Disconnect(_pluginRemoteObject);
            ChannelServices.UnregisterChannel(_ipcServerChannel);
            _ipcServerChannel = null;
        }

        /// <summary>
        /// 起動結果を返す（1:起動完了）
        /// </summary>
        private int msg_GetStatusRemote()
        {
            // The method reads the field at the time of each call, so a client that polls it sees
            // the change as soon as _status is updated.
            return _status;
        }

        /// <summary>
        /// messageRegistry のイベントを結び付ける
        /// </summary>
        private void JoinRegistryRemoteObjectEvents()
        {
            // Handlers are added with +=, so every subscribed method runs on each call. The
            // remaining registry handlers come from JoinServiceRegistryRemoteObjectEvents.
            _registryRemoteObject.GetIntRegistryRemote += msg_GetIntRegistry;
            _registryRemoteObject.SetIntRegistryRemote += msg_SetIntRegistry;
            _registryRemoteObject.SaveRegistryRemote += msg_SaveRegistry;
            _registryRemoteObject.ReloadRegistryRemote += msg_ReloadRegistry;
            _registryRemoteObject.GetPluginRegistryRemote += msg_GetPluginRegistry;
            _registryRemoteObject.SetPluginRegistryRemote += msg_SetPluginRegistry;
            _registryRemoteObject.DelPluginRegistryRemote += msg_DelPluginRegistry;
            _registryRemoteObject.SetEnterpriseModeRegistryRemote += msg_SetEnterpriseModeRegistry;
            _registryRemoteObject.CheckEnterpriseModeRegistryRemote += msg_CheckEnterpriseModeRegistry;
            _registryRemoteObject.CreateRegistryKeyRemote += msg_CreateRegistryKey;
            _registryRemoteObject.SetRegistryValueRemote += msg_SetRegistryValue;
            _registryRemoteObject.DelRegistryValueRemote += msg_DelRegistryValue;
            JoinServiceRegistryRemoteObjectEvents();
        }

        /// <summary>
        /// messagePlugin のデリゲートを結び付ける
        /// </summary>
        private void JoinPluginRemoteObjectEvents()
        {
            // These are assignments, not subscriptions, so each member holds only this one method
            // and any later assignment replaces it. msg_GetIntRegistry also serves the registry
            // object.
            _pluginRemoteObject.GetSystemInfoRemote = msg_GetSystemInfoPluginRemote;
            _pluginRemoteObject.GetIntRegistryRemote = msg_GetIntRegistry;
            JoinServicePluginRemoteObjectEvents();
        }

        /// <summary>
        /// message のイベントを結び付ける
        /// </summary>
        private void JoinRemoteObjectEvents()
        {
            _remoteObject.GetStatusRemote += msg_GetStatusRemote;
            _remoteObject.GetSystemInfoRemote += msg_GetSystemInfoRemote;
            _remoteObject.LoadDataRemote += msg_LoadDataRemote;
            _remoteObject.WriteCapabilityInfoRemote += msg_WriteCapabilityInfoRemote;
            _remoteObject.WriteRecCapabilityInfoRemote += msg_WriteRecCapabilityInfoRemote;
            _remoteObject.WriteCsvFilesRemote += WriteCsvFiles;
            _remoteObject.DeleteImageFilesRemote += msg_DeleteImageFilesRemote;
            _remoteObject.DeleteSingleImageFileRemote += msg_DeleteSingleImageFileRemote;
            _remoteObject.GetMacAddrFromRegisterRemote += msg_GetMacAddrFromRegisterRemote;
            _remoteObject.SetMacAddrToRegisterRemote += msg_SetMacAddrToRegisterRemote;
            _remoteObject.GetExternalConnectionInfoRemote += msg_GetExternalConnectionInfo;
            _remoteObject.SetExternalConnectionInfoRemote += msg_SetExternalConnectionInfo;
            _remoteObject.GetExternalAccessLogRemote += msg_GetExternalAccessLog;
            _remoteObject.SetExternalAccessLogRemote += msg_SetExternalAccessLog;
            _remoteObject.LoadEnterpriseModeSiteListRemote += msg_LoadEnterpriseModeSiteListRemote;
            _remoteObject.AddEnterpriseModeSiteListRemote += msg_AddEnterpriseModeSiteListRemote;
            _remoteObject.DelEnterpriseModeSiteListRemote += msg_DelEnterpriseModeSiteListRemote;
            _remoteObject.WriteEnterpriseModeSiteListRemote += msg_WriteEnterpriseModeSiteListRemote;
            JoinServiceRemoteObjectEvents();
        }

        /// <summary>
        /// messageFace のイベントを結び付ける
        /// </summary>
        private void JoinFaceRemoteObjectEvents()
        {
            // The face object gets all of its handlers from this partial method, which has no
            // effect unless an implementing declaration exists.
            JoinServiceFaceRemoteObjectEvents();
        }

        /// <summary>ASDBService(.EquipmentAndGroups,.SystemSettings).cs の msg_* を message に結び付ける（ASDB.Events.cs）</summary>
        partial void JoinServiceRemoteObjectEvents();
        /// <summary>ASDBService(.EquipmentAndGroups,.SystemSettings).cs の msg_* を messageRegistry に結び付ける（ASDB.Events.cs）</summary>
        partial void JoinServiceRegistryRemoteObjectEvents();
        /// <summary>ASDBService(.EquipmentAndGroups,.SystemSettings).cs の msg_* を messageFace に結び付ける（ASDB.Events.cs）</summary>
        partial void JoinServiceFaceRemoteObjectEvents();
        /// <summary>ASDBService(.EquipmentAndGroups,.SystemSettings).cs の msg_* を messagePlugin に結び付ける（ASDB.Events.cs）</summary>
        partial void JoinServicePluginRemoteObjectEvents();

        #endregion
    }
}
