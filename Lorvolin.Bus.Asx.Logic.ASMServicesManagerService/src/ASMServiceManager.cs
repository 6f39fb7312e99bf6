/*
 * Windows service that publishes two remoting objects on a local IPC channel and routes their
 * calls either to a DatabaseMaintenance instance or to ServiceController operations on named
 * services. OnStart creates DatabaseMaintenance, registers the channel and handlers, then starts a
 * background database update. The update's progress is kept both in _status and in the
 * AsdbUpdateState registry value. Most database handlers go through Run, and the service helpers
 * catch their own exceptions, so callers mostly receive 0 for success and 1 for failure instead of
 * an exception. OnStop unregisters the channel and disposes DatabaseMaintenance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.SMRemoteObject;

namespace Lorvolin.Bus.Asx.Logic.ASMServicesManagerService
{
    /// <summary>
    /// サービス管理サービス
    /// IPCポート "ASMServiceManager" に SMRemoteObject（message）と
    /// ASMServiceManagerPluginRemoteObject（messagePlugin）を公開し、
    /// データベースの保存・読込・同期・初期化とサービスの開始・停止を DatabaseMaintenance で行います。
    /// </summary>
    public class ASMServiceManager : ServiceBase
    {
        /// <summary>IPCサーバーのポート名</summary>
        private const string IPC_PORT_NAME = "ASMServiceManager";

        /// <summary>データベース更新状況（GetStatus）：未実施</summary>
        private const int STATUS_NOT_EXECUTED = 0;
        /// <summary>データベース更新状況（GetStatus）：完了（正常）</summary>
        private const int STATUS_COMPLETE = 1;
        /// <summary>データベース更新状況（GetStatus）：完了（異常）</summary>
        private const int STATUS_ERROR = 2;
        /// <summary>データベース更新状況（GetStatus）：実施中</summary>
        private const int STATUS_EXECUTING = 3;

        /// <summary>レジストリ AsdbUpdateState：実施中</summary>
        private const int UPDATE_STATE_EXECUTING = 1;
        /// <summary>レジストリ AsdbUpdateState：完了</summary>
        private const int UPDATE_STATE_COMPLETE = 2;

        private IpcServerChannel _ipcServerChannel;
        private SMRemoteObject.SMRemoteObject _remoteObject;
        private ASMServiceManagerPluginRemoteObject _pluginRemoteObject;
        private DatabaseMaintenance _databaseMaintenance;
        private Thread _updateThread;
        /// <summary>
        /// Written by the update thread and read by GetStatus remote calls. It stays not-executed
        /// until UpdateDatabase begins.
        /// </summary>
        private int _status = STATUS_NOT_EXECUTED;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ASMServiceManager()
        {
            // ServiceBase identifies the service by this name, which comes from
            // ASMServiceType.ServiceName().
            this.ServiceName = ASMServiceType.ASMServiceManager.ServiceName();
        }

        /// <summary>
        /// サービス開始：リモートオブジェクトを公開し、データベース更新を別スレッドで行います。
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // Logs under the reflected type and method name, for example
            // ASMServiceManager.OnStart.
            MethodBase method = MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.TRACE, "Start");

            // Created before registration because most remote handlers forward to it and would
            // otherwise find it null.
            _databaseMaintenance = new DatabaseMaintenance();
            RegisterRemoteObjects();

            // Registration happens first, so clients can poll GetStatus while the update runs.
            // OnStart returns without waiting, and the background flag keeps the thread from
            // holding the process open.
            _updateThread = new Thread(UpdateDatabase);
            _updateThread.IsBackground = true;
            _updateThread.Start();
        }

        /// <summary>
        /// サービス停止
        /// </summary>
        protected override void OnStop()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.TRACE, "Start");

            // The channel is shut down before DatabaseMaintenance is disposed, so new remote calls
            // stop arriving first. Each field is cleared, so a repeated OnStop skips that step.
            if (_ipcServerChannel != null)
            {
                _ipcServerChannel.StopListening(null);
                ChannelServices.UnregisterChannel(_ipcServerChannel);
                _ipcServerChannel = null;
            }
            if (_databaseMaintenance != null)
            {
                _databaseMaintenance.Dispose();
                _databaseMaintenance = null;
            }
        }

        #region リモートオブジェクト

        /// <summary>
        /// IPCサーバーポートにリモートオブジェクトを登録し、各イベントを処理に結び付けます。
        /// </summary>
        private void RegisterRemoteObjects()
        {
            // Objects marshaled below are reachable on this port name under the URIs message and
            // messagePlugin.
            _ipcServerChannel = new IpcServerChannel(IPC_PORT_NAME);
            // Mono は ensureSecurity=true の IPC チャンネルを登録できないため false で登録する
            ChannelServices.RegisterChannel(_ipcServerChannel, false);

            // Handlers are attached to the remote object's members, so each remote request runs
            // the matching code in this service and gets its result code from here.
            _remoteObject = new SMRemoteObject.SMRemoteObject();
            _remoteObject.SaveDBDataRemote += msg_SaveDBData;
            _remoteObject.SaveDBRegistryDataRemote += msg_SaveDBRegistryData;
            _remoteObject.SaveDBDataCancelRemote += msg_SaveDBDataCancel;
            _remoteObject.LoadDBDataRemote += msg_LoadDBData;
            _remoteObject.SyncDBDataRemote += msg_SyncDBData;
            _remoteObject.SyncDBDataCancelRemote += msg_SyncDBDataCancel;
            _remoteObject.GetSyncDBDtRemote += msg_GetSyncDBDt;
            _remoteObject.SetSyncDBDtRemote += msg_SetSyncDBDt;
            _remoteObject.InitializeDBDataRemote += msg_InitializeDBData;
            _remoteObject.InitDBDataForLiteRemote += msg_InitDBDataForLite;
            // Assigned with = rather than +=, so this handler replaces whatever the member held.
            // The same applies to LoadHDDInfoDBDataRemote and the four HDD SMART members.
            _remoteObject.InitDBDataForHDDInfoRemote = msg_InitDBDataForHDDInfo;
            _remoteObject.SaveTLDBDataRemote += msg_SaveTLDBData;
            _remoteObject.LoadTLDBDataRemote += msg_LoadTLDBData;
            _remoteObject.LoadHDDInfoDBDataRemote = msg_LoadHDDInfoDBData;
            _remoteObject.InquiryStatusChangeRequestRemote += msg_InquiryStatusChangeRequest;
            // These lambdas call DatabaseMaintenance directly without Run, so their exceptions are
            // not turned into result codes here.
            _remoteObject.StartTimeLineServerServiceRemote += () => _databaseMaintenance.StartTimeLineServerService();
            _remoteObject.StopTimeLineServerServiceRemote += () => _databaseMaintenance.StopTimeLineServerService();
            _remoteObject.StopCheckTimeLineServerServiceRemote += () => _databaseMaintenance.StopCheckTimeLineServerService();
            _remoteObject.ReStartTimeLineServerServiceRemote += () => _databaseMaintenance.RestartTimeLineServerService();
            _remoteObject.StartASDBRemoteServiceRemote += () => _databaseMaintenance.StartASDBRemoteService();
            _remoteObject.StopASDBRemoteServiceRemote += () => _databaseMaintenance.StopASDBRemoteService();
            _remoteObject.FinishProcessRemote += result => _databaseMaintenance.FinishProcess(result);
            _remoteObject.CheckAndStartServiceRemote += msg_CheckAndStartService;
            _remoteObject.CheckASDBServiceRemote += () => _databaseMaintenance.AsdbCheck();
            // Returns the latest _status set by UpdateDatabase: 0 before it starts, 3 while it
            // runs, then 1 or 2.
            _remoteObject.GetStatusRemote += () => _status;
            // HTTP receive service requests use the local StartService, StopService, IsRunning and
            // RestartService helpers by service name, not DatabaseMaintenance.
            _remoteObject.StartHttpServerServiceRemote += () => StartService(ASMServiceType.ASM300HTTPReceiveService.ServiceName());
            _remoteObject.StopHttpServerServiceRemote += () => StopService(ASMServiceType.ASM300HTTPReceiveService.ServiceName());
            // Returns IsRunning, so true means the service is still Running and false means it is
            // stopped or its status could not be read.
            _remoteObject.StopCheckHttpServerServiceRemote += () => IsRunning(ASMServiceType.ASM300HTTPReceiveService.ServiceName());
            _remoteObject.ReStartHttpServerServiceRemote += () => RestartService(ASMServiceType.ASM300HTTPReceiveService.ServiceName());
            _remoteObject.StopCheckHDDSmartInfoServiceRemote = () => IsRunning(ASMServiceType.ASM300HDDSMARTInfoService.ServiceName());
            _remoteObject.ReStartHDDSmartInfoServiceRemote = () => RestartService(ASMServiceType.ASM300HDDSMARTInfoService.ServiceName());
            _remoteObject.StartHDDSmartInfoServiceRemote = () => StartService(ASMServiceType.ASM300HDDSMARTInfoService.ServiceName());
            _remoteObject.StopHDDSmartInfoServiceRemote = () => StopService(ASMServiceType.ASM300HDDSMARTInfoService.ServiceName());
            // Marshal publishes this single instance, so every client reaches the same handlers.
            RemotingServices.Marshal(_remoteObject, "message");

            _pluginRemoteObject = new ASMServiceManagerPluginRemoteObject();
            // Plugin calls turn the 0/1 codes into bool: true only when the helper returned 0,
            // which includes a service already in the requested state. The status call passes
            // IsRunning straight through.
            _pluginRemoteObject.StartServiceRemote = name => StartService(name) == 0;
            _pluginRemoteObject.StopServiceRemote = name => StopService(name) == 0;
            _pluginRemoteObject.GetServiceStatusRemote = name => IsRunning(name);
            RemotingServices.Marshal(_pluginRemoteObject, "messagePlugin");
        }

        #endregion

        #region データベース

        /// <summary>
        /// サービス開始時のデータベース更新。レジストリ AsdbUpdateState と GetStatus の状況を更新します。
        /// </summary>
        private void UpdateDatabase()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // Both _status and the registry value are set to executing before the load starts.
            _status = STATUS_EXECUTING;
            SetAsdbUpdateState(UPDATE_STATE_EXECUTING);
            try
            {
                _databaseMaintenance.LoadDBDataForUpdate();
                _status = STATUS_COMPLETE;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.ERROR, "ex=" + ex);
                _status = STATUS_ERROR;
            }
            // Runs on success and on failure alike, so the registry value only says the update
            // ended. Only _status tells success (1) from error (2).
            SetAsdbUpdateState(UPDATE_STATE_COMPLETE);
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.TRACE, "Status=" + _status);
        }

        private static void SetAsdbUpdateState(int state)
        {
            // CreateSubKey opens the key or creates it when absent. The subkey path is what
            // RegistryMove.FileMoveInstallPass returns for the two candidates, and the value is
            // written as a DWORD.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryMove.FileMoveInstallPass(@"SOFTWARE\Lorvolin\ASM300", @"SOFTWARE\garsaVik\ASM300")))
            {
                key.SetValue("AsdbUpdateState", state, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The save request is served by SaveDBRegistryData with the target file path. The result
        /// code comes from Run.
        /// </summary>
        private int msg_SaveDBData(string saveFilePath)
        {
            return Run(() => _databaseMaintenance.SaveDBRegistryData(saveFilePath));
        }

        private int msg_SaveDBRegistryData()
        {
            return Run(() => _databaseMaintenance.SaveDBRegistryDataNoProgressBarControl());
        }

        private int msg_SaveDBDataCancel()
        {
            return Run(() => _databaseMaintenance.SaveDBRegistryDataCancel());
        }

        /// <summary>
        /// The exe distinction is set on the shared DatabaseMaintenance just before the load,
        /// inside the same Run, so a failure in either step returns 1.
        /// </summary>
        private int msg_LoadDBData(string loadFilePath, string exeDistinction)
        {
            return Run(() =>
            {
                _databaseMaintenance.SetExeDistinction(exeDistinction);
                _databaseMaintenance.LoadDBData(loadFilePath);
            });
        }

        private int msg_SyncDBData(string loadFilePath, string exeDistinction)
        {
            return Run(() =>
            {
                _databaseMaintenance.SetExeDistinction(exeDistinction);
                _databaseMaintenance.SyncDBData(loadFilePath);
            });
        }

        private int msg_SyncDBDataCancel()
        {
            return Run(() => _databaseMaintenance.SyncDBDataCancel());
        }

        private int msg_GetSyncDBDt(string loadFilePath, ref string syncDBDt)
        {
            try
            {
                _databaseMaintenance.GetSyncDBDt(loadFilePath, ref syncDBDt);
                return 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASMServiceManager.msg_GetSyncDBDt", APLog.LogLevel.ERROR, "ex=" + ex);
                return 1;
            }
        }

        private int msg_SetSyncDBDt(string syncDBDt)
        {
            return Run(() => _databaseMaintenance.SetSyncDBDt(syncDBDt));
        }

        private int msg_InitializeDBData(string loadFilePath, string exeDistinction)
        {
            return Run(() =>
            {
                _databaseMaintenance.SetExeDistinction(exeDistinction);
                _databaseMaintenance.InitializeDBData();
            });
        }

        private int msg_InitDBDataForLite()
        {
            return Run(() => _databaseMaintenance.InitDBDataForLite());
        }

        /// <summary>
        /// Returns InitHDDInfoData's value as is, without Run. Any exception reaches the caller,
        /// and the returned code is whatever that method produces.
        /// </summary>
        private int msg_InitDBDataForHDDInfo()
        {
            return _databaseMaintenance.InitHDDInfoData();
        }

        private int msg_SaveTLDBData(string saveFilePath)
        {
            return Run(() => _databaseMaintenance.SaveTLDBData(saveFilePath));
        }

        private int msg_LoadTLDBData(string loadFilePath)
        {
            return Run(() => _databaseMaintenance.LoadTLDBData(loadFilePath));
        }

        private int msg_LoadHDDInfoDBData(string loadFilePath)
        {
            return Run(() => _databaseMaintenance.LoadHDDInfoDBData(loadFilePath));
        }

        /// <summary>
        /// Forwards to the RemoteStatus singleton and passes each ref argument through, so its
        /// updates reach the remote caller.
        /// </summary>
        private DateTime msg_InquiryStatusChangeRequest(DateTime startTime, ref int percent, ref int result, ref List<string> errDataList, ref bool isFishEyeDisplayMethodMessage)
        {
            return RemoteStatus.Instance.InquiryStatusChangeRequest(startTime, ref percent, ref result, ref errDataList, ref isFishEyeDisplayMethodMessage);
        }

        /// <summary>
        /// 停止しているサービス（ASDB・自動削除・警報受信）を開始します。
        /// </summary>
        private void msg_CheckAndStartService()
        {
            // The three starts run in this order with no catch, so an exception from one skips the
            // later ones and reaches the caller.
            _databaseMaintenance.StartASDBRemoteService();
            _databaseMaintenance.StartAutoDeleterService();
            _databaseMaintenance.StartSyteTixService();
        }

        /// <summary>
        /// 処理を行い、例外は 1（エラー）として返します。
        /// </summary>
        private static int Run(Action action)
        {
            // Turns an outcome into the remote result code: 0 when the action returns, 1 after
            // logging any exception with its full text.
            try
            {
                action();
                return 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASMServiceManager", APLog.LogLevel.ERROR, "ex=" + ex);
                return 1;
            }
        }

        #endregion

        #region サービス

        private static int StartService(string name)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    // A Running service is left alone and reported as success. Any other status,
                    // including a pending one, goes to Start.
                    if (controller.Status != ServiceControllerStatus.Running)
                    {
                        controller.Start();
                        // Waits up to one minute. A timeout throws and is returned as 1, even if
                        // the service reaches Running later.
                        controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASMServiceManager.StartService", APLog.LogLevel.ERROR, name + " ex=" + ex);
                return 1;
            }
        }

        private static int StopService(string name)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    // Same pattern as StartService: only a service that is not already Stopped
                    // gets Stop, and the wait for Stopped is capped at one minute.
                    if (controller.Status != ServiceControllerStatus.Stopped)
                    {
                        controller.Stop();
                        controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASMServiceManager.StopService", APLog.LogLevel.ERROR, name + " ex=" + ex);
                return 1;
            }
        }

        private static int RestartService(string name)
        {
            int ret = StopService(name);
            // Start is tried only after a successful stop; a failed stop returns 1 at once. A
            // service that was already stopped counts as a successful stop and is then started.
            return ret == 0 ? StartService(name) : ret;
        }

        private static bool IsRunning(string name)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    return controller.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception)
            {
                // Any failure to read the status, such as an unknown service name, is reported as
                // not running.
                return false;
            }
        }

        #endregion
    }
}
