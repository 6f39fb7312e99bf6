/*
 * Connects to each URL in the list over a WCF duplex NetTcp channel, routes every server callback
 * to the given operation content handlers or to this group's exclusion-control handlers, and runs
 * two background workers that execute queued Actions one at a time. General actions come in
 * through SetAction and are all run in queue order. Camera selection actions come in through
 * SetActionForCameraSelect; their worker drains the queue and runs only the last action it took
 * out. The "QueueType" setting chooses the worker style (1: an empty queue is detected by the
 * exception Dequeue throws; otherwise the count is checked first) and the storage (2:
 * ConcurrentQueue pair; otherwise Queue pair under lock). Workers block on AutoResetEvents that
 * the Set methods signal, and Close stops the loops, empties the queues, wakes the workers and
 * closes the channel factories.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// 同グループクライアント間通信クラス
    /// </summary>
    public partial class ClientWcfCtrl : IDisposable, ILiveIP_Operation
    {
        /// <summary> メインループの終了フラグ </summary>
        private bool _mainFlag = true;

        /// <summary> メッセージキュー </summary>
        private Queue<Action> _actionQueue = new Queue<Action>();

        /// <summary> メッセージキュー並行 </summary>
        private ConcurrentQueue<Action> _actionConcurrentQueue = new ConcurrentQueue<Action>();

        /// <summary> カメラ選択メッセージキュー </summary>
        private Queue<Action> _actionQueueForCameraSelect = new Queue<Action>();

        /// <summary> カメラ選択メッセージキュー並行 </summary>
        private ConcurrentQueue<Action> _actionConcurrentQueueForCameraSelect = new ConcurrentQueue<Action>();

        /// <summary> 排他制御用オートイベント </summary>
        private AutoResetEvent _autoEvent;

        /// <summary> カメラ選択 排他制御用オートイベント </summary>
        private AutoResetEvent _autoEventForCameraSelect;

        /// <summary> 最終キューに追加した時刻（カメラ選択用） </summary>
        private DateTime _actionQueueDateTimeForCameraSelect = DateTime.MinValue;

        /// <summary> グループID </summary>
        private int _grupId;

        /// <summary> チャンネルリスト </summary>
        private List<DuplexChannelFactory<IServer>> _channelList = new List<DuplexChannelFactory<IServer>>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ClientWcfCtrl() {}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="grupId">グループID</param>
        /// <param name="urlList">URLリスト</param>
        /// <param name="operationContent">Callback呼び出し先</param>
        public ClientWcfCtrl(int grupId, List<string> urlList, TabItems.ItemContents.OperationContent operationContent)
        {
            // The group ID is the key for the exclusion-control lookup below and for the
            // serciceDic entry, and it appears in every log line.
            _grupId = grupId;
            // Collects only the proxies whose creation and Initialize call succeeded; this list is
            // what serciceDic holds for the group.
            var services = new List<IServer>();
            // 同グループの他クライアントに接続する
            foreach (var uri in urlList)
            {
                // クライアントのインスタンス生成
                var client = new ClientImpl();
                // 各コールバック毎に呼び出し先を設定
                client.ClAVMDFrameVisibleNtyEvent += operationContent.ClAVMDFrameVisibleNtyEvent;
                // Each URL gets its own ClientImpl, so a callback from any connected endpoint
                // reaches the same operationContent handler; with N URLs each handler is
                // subscribed once on each of N client objects.
                client.ClAlarmResetNtyEvent       += operationContent.ClAlarmResetNtyEvent;
                client.ClVideoOffNtyEvent         += operationContent.ClVideoOffNtyEvent;
                client.ClLiveCloseNtyEvent        += operationContent.ClLiveCloseNtyEvent;
                client.ClFullScreenNtyEvent       += operationContent.ClFullScreenNtyEvent;
                client.ClGroupChangeNtyEvent      += operationContent.ClGroupChangeNtyEvent;
                client.ClSequenceNtyEvent         += operationContent.ClSequenceNtyEvent;
                client.ClMoniVisibleNtyEvent      += operationContent.ClMoniVisibleNtyEvent;
                client.ClNetworkErrorNtyEvent     += operationContent.ClNetworkErrorNtyEvent;
                client.ClHardwareErrorNtyEvent    += operationContent.ClHardwareErrorNtyEvent;
                client.ClForcusCamExistChkNtyEvent   += operationContent.ClForcusCamExistChkNtyEvent;
                client.ClFlgDownloadNtyEvent      += operationContent.ClFlgDownloadNtyEvent;
                client.ClJudgeContinueNtyEvent    += operationContent.ClJudgeContinueNtyEvent;
                client.ClPopupNtyEvent            += operationContent.ClPopupNtyEvent;
                client.ClFormEnableSetNtyEvent    += operationContent.ClFormEnableSetNtyEvent;
                client.ClFaceTrackStartNtyEvent   += operationContent.ClFaceTrackStartNtyEvent;
                client.ClMainExitNtyEvent         += operationContent.ClMainExitNtyEvent;
                client.ClCroppingAreaClickNtyEvent   += operationContent.ClCroppingAreaClickNtyEvent;
                client.ClJudgeCroppingModeNtyEvent   += operationContent.ClJudgeCroppingModeNtyEvent;
                client.ClPcMorModeNtyEvent        += operationContent.ClPcMorModeNtyEvent;
                client.ClDistortionCorrectionNtyEvent += operationContent.ClDistortionCorrectionNtyEvent;
                client.ClMorRectEditPrevAreaModeNtyEvent += operationContent.ClMorRectEditPrevAreaModeNtyEvent;
                client.ClStateChangeNtyEvent           += operationContent.ClStateChangeNtyEvent;
                client.ClDownloadNtyEvent              += operationContent.ClDownloadNtyEvent;
                client.ClAreaSelectNtyEvent            += operationContent.ClAreaSelectNtyEvent;
                client.ClAreaClearNtyEvent             += operationContent.ClAreaClearNtyEvent;
                client.ClSdStreamErrorNtyEvent         += operationContent.ClSdStreamErrorNtyEvent;
                client.ClSequenceCloseNtyEvent         += operationContent.ClSequenceCloseNtyEvent;
                client.ClChangeRaiseNumberOfAreaNtyEvent += operationContent.ClChangeRaiseNumberOfAreaNtyEvent;
                client.ClGetEnhancementNtyEvent          += operationContent.ClGetEnhancementNtyEvent;
                client.ClCamCtlJudgeImaegNtyEvent        += operationContent.ClCamCtlJudgeImaegNtyEvent;
                client.ClGetStatusNtyEvent               += operationContent.ClGetStatusNtyEvent;
                client.ClPresetSuccessNtyEvent           += operationContent.ClPresetSuccessNtyEvent;
                client.ClCamTextReqNtyEvent              += operationContent.ClCamTextReqNtyEvent;
                client.ClSetSequenceTimerNtyEvent        += operationContent.ClSetSequenceTimerNty;
                // These three callbacks go to the group's exclusion-control objects instead of
                // operationContent; the lookup by grupId sits outside the try, so it is evaluated
                // for every URL even if the channel setup below then fails.
                client.ClEndExclusionCtlEventNtyEvent    += 
                        ExclusionControl.ExclusionControlManage.Instance.ExclusionControlDic[grupId].Event.EndExclusionCtlNty;
                client.ClEndExclusionCtlGuiNtyEvent      += 
                        ExclusionControl.ExclusionControlManage.Instance.ExclusionControlDic[grupId].Gui.EndExclusionCtlNty;
                client.ClEndExclusionCtlExternalNtyEvent += 
                        ExclusionControl.ExclusionControlManage.Instance.ExclusionControlDic[grupId].ExternalRemote.EndExclusionCtlNty;
                client.ClCheckExclusionControlNtyEvent   += operationContent.ClCheckExclusionControlNty;
                client.ClRegindividualGroupNtyEvent      += operationContent.ClRegIndividualGroupNty;
                client.ClVideoDisplaySwitchingNtyEvent   += operationContent.ClVideoDisplaySwitchingNty;
                // A failure anywhere in this block only skips this URL: the error is logged and
                // the loop continues, so the services list can end up shorter than urlList or
                // empty.
                try
                {
                    // 各コールバック毎に呼び出し先を設定したクライアントのインスタンスを生成して
                    var duplex = new DuplexChannelFactory<IServer>(client);
                    // バインディング設定、生成、通信オブジェクト取得
                    duplex.Endpoint.Binding = new NetTcpBinding();
                    // The client passed to the factory is the callback instance, so calls from the
                    // server land in ClientImpl, which raises the events wired above; binding,
                    // contract and address are all set in code.
                    duplex.Endpoint.Contract.ContractType = typeof(IServer);
                    duplex.Endpoint.Address = new EndpointAddress(uri);
                    // Initialize is the first call on the new proxy; if it throws, neither the
                    // proxy nor the factory is kept.
                    var service = duplex.CreateChannel();
                    service.Initialize();
                    services.Add(service);
                    // The factory is kept so Close can close it; the proxies are reachable only
                    // through serciceDic.
                    _channelList.Add(duplex);
                }
                catch(Exception ex)
                {
                    APLog.Print("WCF", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name} GroupId = {_grupId} ex={ex.Message}");
                }
            }
            // Registers this group's proxy list, possibly empty; Close removes the same key.
            serciceDic.Add(grupId, services);
            // Both events start unsignaled, so each worker blocks at its first WaitOne until some
            // Set call arrives.
            _autoEvent = new AutoResetEvent(false);
            _autoEventForCameraSelect = new AutoResetEvent(false);

            // QueueType 1 selects the workers that find an empty queue by catching the exception
            // from Dequeue; any other value or a missing key selects the count-checking main
            // worker. Storage uses the concurrent pair only for value 2, so with 1 the Queue pair
            // under lock is used.
            if (ConstantManager.Instance.CheckKey("QueueType") &&
                ConstantManager.Instance.GetAsInt("QueueType") == 1)
            {
                // メッセージ処理を処理を開始する
                Task.Run(() =>
                {
                    // Main worker: keeps dequeuing and running actions without waiting, and blocks
                    // only after something throws.
                    while (_mainFlag)
                    {
                        // The try covers both Dequeue and the run, so an empty queue
                        // (Queue.Dequeue throws InvalidOperationException) and an action that
                        // throws (Wait rethrows as AggregateException) both lead to the WaitOne
                        // below.
                        try
                        {
                            // キューから１つ取り出して
                            Action action = Dequeue();
                            // Running the action on a pool thread and waiting for it keeps actions
                            // strictly one at a time and in queue order.
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Uncount GroupId = {_grupId} ####### START #######");
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Uncount GroupId = {_grupId} action = {action.Target} Count = {_actionQueue.Count}");
                            // 実行
                            Task.Run(action).Wait();
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Uncount GroupId = {_grupId} #######  END  #######");
                        }
                        catch (Exception)
                        {
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Uncount GroupId = {_grupId} WaitOne");
                            // Several SetAction signals made while the worker was busy collapse
                            // into one AutoResetEvent signal; after waking the loop dequeues until
                            // the queue throws again, so no queued item is left behind by that.
                            _autoEvent.WaitOne();
                        }
                    }
                });

                // カメラ選択用メッセージ処理を処理を開始する
                Task.Run(() =>
                {
                    // Declared outside the loop so the action from the last successful Dequeue is
                    // still available in the catch.
                    Action action = null;
                    // Camera worker: a successful Dequeue only replaces action, and nothing runs
                    // until Dequeue throws on an empty queue. Example: the queue holds a, b, c;
                    // the loop takes a, then b, then c, then throws, and the catch runs only c
                    // while a and b are dropped.
                    while (_mainFlag)
                    {
                        try
                        {
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} Dequeue");
                            // キューから１つ取り出して
                            action = Dequeue(true);
                        }
                        catch (Exception)
                        {
                            // action is null when the queue was already empty at the first
                            // Dequeue, for example at startup or after a Set with nothing queued,
                            // so the worker just waits.
                            if (action != null)
                            {
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} ####### START #######");
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} action = {action.Target} Count = {_actionQueueForCameraSelect.Count}");
                                // 実行
                                try
                                {
                                    // Errors from the action are caught here so the reset and the
                                    // wait below still happen.
                                    Task.Run(action).Wait();
                                }
                                catch (Exception ex)
                                {
                                    APLog.Print("WCF ", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} ex={ex.Message}");
                                }
                                // Clearing it keeps the same selection from running a second time
                                // when the next wake finds the queue empty.
                                action = null;
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} #######  END  #######");
                            }
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} WaitOne");
                            // Woken by SetActionForCameraSelect, either by the first action after
                            // idle or by its delayed end check, or by Close.
                            _autoEventForCameraSelect.WaitOne();
                        }
                    }
                });
            }
            else
            {
                // メッセージ処理を処理を開始する
                Task.Run(() =>
                {
                    // 終了フラグがOFFの間
                    while (_mainFlag)
                    {
                        // キューを確認して
                        if (CountQueue() == 0)
                        {
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Count GroupId = {_grupId} WaitOne");
                            // Waits only when the queue looked empty; a Set that arrived while an
                            // action was running leaves the event signaled, so this returns at
                            // once and the loop checks again.
                            _autoEvent.WaitOne();
                        }
                        // Checked again after waking because Close wakes this worker after
                        // clearing the queue, and a leftover signal can wake it with nothing
                        // queued.
                        if (CountQueue() > 0)
                        {
                            // キューから１つ取り出して
                            var action = Dequeue();
                            // Exceptions from the action are swallowed here, and the loop goes on
                            // to the next item without waiting.
                            try
                            {
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Count GroupId = {_grupId} ####### START #######");
                                // CountQueue runs after the dequeue, so the logged count is the
                                // number of actions still waiting.
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Count GroupId = {_grupId} action = {action.Target} Count = {CountQueue()}");
                                Task.Run(action).Wait();
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} Count GroupId = {_grupId} #######  END  #######");
                            }
                            catch (Exception)
                            {
                                // ClientImpl側から処理ブロックが発生した場合は、スレッドを終了して次の処理に移るので何もしない
                            }
                        }
                    }
                });

                // カメラ選択用メッセージ処理を処理を開始する
                Task.Run(() =>
                {
                    // Same newest-only draining as the camera worker above; the only difference is
                    // that the logged count comes from CountQueue(true), which follows the storage
                    // chosen by QueueType.
                    Action action = null;
                    while (_mainFlag)
                    {
                        try
                        {
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} Dequeue");
                            // キューから１つ取り出して
                            action = Dequeue(true);
                        }
                        catch (Exception)
                        {
                            if (action != null)
                            {
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} ####### START #######");
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} action = {action.Target} Count = {CountQueue(true)}");
                                // 実行
                                try
                                {
                                    Task.Run(action).Wait();
                                }
                                catch (Exception ex)
                                {
                                    APLog.Print("WCF ", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} ex={ex.Message}");
                                }
                                action = null;
                                APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} #######  END  #######");
                            }
                            APLog.Print("WCF ", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★★カメラ選択 Uncount GroupId = {_grupId} WaitOne");
                            _autoEventForCameraSelect.WaitOne();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        public void Close()
        {
            // メインループを無効にして
            _mainFlag = false;

            // キューを破棄する
            ClearQueue();
            // Both queues are emptied before the workers are woken, so a woken worker finds
            // nothing to run, sees _mainFlag false and leaves its loop.
            ClearQueue(true);
            // Set releases a worker blocked in WaitOne; a worker that is still running an action
            // leaves its loop after that action returns.
            _autoEvent.Set();
            _autoEventForCameraSelect.Set();

            if (_channelList != null)
            {
                foreach (var channel in _channelList)
                {
                    // Only factories in the Opened state are closed; the rest are left as they are
                    // but are still dropped from the list below.
                    if (channel.State == CommunicationState.Opened)
                    {
                        try
                        {
                            channel.Close();
                        }
                        catch (Exception)
                        {
                            // A close failure is logged at Trace level together with the factory
                            // state and does not stop the remaining factories from being closed.
                            APLog.Print("WCF", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} GroupId = {_grupId} channel.State = {channel.State}");
                        }
                    }
                }
                // Emptying the list means a second Close finds no factories to close.
                _channelList.Clear();
            }

            // Removes the proxy list the constructor registered under this group ID.
            serciceDic.Remove(_grupId);
        }

        /// <summary>
        /// アクションをキューに追加します
        /// </summary>
        /// <param name="action">アクション(非同期で実行する)</param>
        public void SetAction(Action action)
        {
            // The action is not run here; the main worker runs it later on its own thread, after
            // every action queued before it. Any failure is logged and swallowed, so the caller
            // never gets an exception.
            try
            {
                Enqueue(action);

                // StackFrame(1) is the method that called SetAction; its name is used only in the
                // trace line.
                var methodName = new StackFrame(1).GetMethod().Name;

                APLog.Print("WCF", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name} GroupId = {_grupId} Queue Count = {_actionQueue.Count} Method = {methodName}, HashCode = {action.GetHashCode()}");

                // The signal follows the enqueue, so a worker woken by it can already dequeue the
                // new item.
                _autoEvent.Set();
            }
            catch (Exception ex)
            {
                APLog.Print("WCF", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name} GroupId = {_grupId} ex={ex.Message}");
            }
        }

        /// <summary>
        /// アクションをキューに追加します（カメラ選択専用）
        /// </summary>
        /// <param name="action">アクション(非同期で実行する)</param>
        public void SetActionForCameraSelect(Action action)
        {
            // A non-null action adds to the camera queue; a null action marks the end of a series
            // of selections and schedules a delayed start. _actionQueueDateTimeForCameraSelect
            // holds MinValue while idle and the time of the latest enqueue otherwise.
            try
            {
                if (action != null)
                {
                    Enqueue(action, true);

                    var methodName = new StackFrame(1).GetMethod().Name;

                    APLog.Print("WCF", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★カメラ選択　キュー追加 GroupId = {_grupId} Queue Count = {CountQueue(true)} Method = {methodName}, HashCode = {action.GetHashCode()}");

                    // Only the first action after idle wakes the worker at once; later actions in
                    // the series only queue and move the timestamp, so the worker is not woken for
                    // each of them.
                    if (_actionQueueDateTimeForCameraSelect == DateTime.MinValue)
                    {
                        APLog.Print("WCF", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★カメラ選択　Start GroupId = {_grupId} Queue Count = {CountQueue(true)} Method = {methodName}, HashCode = {action.GetHashCode()}");
                        _autoEventForCameraSelect.Set();
                    }
                    // Updated after the idle check so that the check sees the state from before
                    // this call.
                    _actionQueueDateTimeForCameraSelect = DateTime.Now;
                }
                else
                {
                    var methodName = new StackFrame(1).GetMethod().Name;

                    APLog.Print("WCF", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★カメラ選択　End GroupId = {_grupId} Queue Count = {CountQueue(true)} Method = {methodName}");
                    // The wait runs on a separate task so the caller returns immediately.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // Polls every 50 ms until 500 ms have passed since the latest enqueue,
                            // and any new action moves that deadline. Example: latest enqueue at
                            // t=200 ms, null call at t=250 ms, so the loop ends at about t=700 ms;
                            // when idle, MinValue plus 500 ms is already past and the loop is
                            // skipped.
                            while (_actionQueueDateTimeForCameraSelect.AddMilliseconds(500) > DateTime.Now)
                            {
                                Thread.Sleep(50);
                            }

                            // With actions waiting, the worker is woken to run the newest one and
                            // the timestamp stays set, so the first action of the next series does
                            // not wake the worker at once and waits for that series' own null
                            // call. With nothing waiting, the state returns to idle.
                            if (CountQueue(true) > 0)
                            {
                                APLog.Print("WCF", APLog.LogLevel.Trace, $"{MethodBase.GetCurrentMethod().Name}★カメラ選択　Start(遅延実行) GroupId = {_grupId} Queue Count = {CountQueue(true)} Method = {methodName}");
                                _autoEventForCameraSelect.Set();
                            }
                            else
                            {
                                _actionQueueDateTimeForCameraSelect = DateTime.MinValue;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors inside the delayed task go to System.Diagnostics.Trace, not
                            // to APLog.
                            Trace.WriteLine(ex.ToString());
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, matching SetAction.
                APLog.Print("WCF", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name}★カメラ選択 GroupId = {_grupId} ex={ex.Message}");
            }
        }

        /// <summary>
        /// エンキュー
        /// </summary>
        /// <param name="action">アクション</param>
        private void Enqueue(Action action, bool cameraSelect = false)
        {
            // QueueType is read again on every call here and in Dequeue, CountQueue and
            // ClearQueue; value 2 picks the ConcurrentQueue pair, and any other value or a missing
            // key picks the Queue pair. Each method reads it on its own, so every call uses
            // whichever pair the setting names at that moment.
            if (ConstantManager.Instance.CheckKey("QueueType") &&
                ConstantManager.Instance.GetAsInt("QueueType") == 2)
            {
                // cameraSelect chooses which queue of the pair receives the action.
                if (!cameraSelect)
                {
                    _actionConcurrentQueue.Enqueue(action);
                }
                else
                {
                    _actionConcurrentQueueForCameraSelect.Enqueue(action);
                }
            }
            else
            {
                if (!cameraSelect)
                {
                    // Queue<T> is not thread-safe, so every access here and in Dequeue, CountQueue
                    // and ClearQueue locks on the queue object itself; the concurrent queues need
                    // no lock.
                    lock (_actionQueue)
                    {
                        _actionQueue.Enqueue(action);
                    }
                }
                else
                {
                    lock (_actionQueueForCameraSelect)
                    {
                        _actionQueueForCameraSelect.Enqueue(action);
                    }
                }
            }
        }

        /// <summary>
        /// ディキュー
        /// </summary>
        /// <returns>アクション</returns>
        private Action Dequeue(bool cameraSelect = false)
        {
            // Both storage kinds report an empty queue by throwing, and the worker loops rely on
            // that exception to know they have drained the queue.
            Action action = null;

            if (ConstantManager.Instance.CheckKey("QueueType") &&
                ConstantManager.Instance.GetAsInt("QueueType") == 2)
            {
                if (!cameraSelect)
                {
                    if (!_actionConcurrentQueue.TryDequeue(out action))
                    {
                        // Under QueueType 2 the camera worker ends every drain here, so this Error
                        // entry appears once per drain as well as on real failures.
                        APLog.Print("WCF", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name}throw _actionConcurrentQueue.TryDequeue() = False");
                        throw new Exception("_actionConcurrentQueue.TryDequeue() = False");
                    }
                }
                else
                {
                    if (!_actionConcurrentQueueForCameraSelect.TryDequeue(out action))
                    {
                        APLog.Print("WCF", APLog.LogLevel.Error, $"{MethodBase.GetCurrentMethod().Name}throw _actionConcurrentQueueForCameraSelect.TryDequeue() = False");
                        throw new Exception("_actionConcurrentQueueForCameraSelect.TryDequeue() = False");
                    }
                }
            }
            else
            {
                if (!cameraSelect)
                {
                    lock (_actionQueue)
                    {
                        // Queue<T>.Dequeue throws InvalidOperationException when empty; the lock
                        // covers only this call.
                        action = _actionQueue.Dequeue();
                    }
                }
                else
                {
                    lock (_actionQueueForCameraSelect)
                    {
                        action = _actionQueueForCameraSelect.Dequeue();
                    }
                }
            }
            return action;
        }

        /// <summary>
        /// キューの要素数
        /// </summary>
        /// <returns></returns>
        private int CountQueue(bool cameraSelect = false)
        {
            // The result is a snapshot that another thread can change right after it is read;
            // callers use it to decide whether to wait or dequeue, and for log lines.
            int count;                          

            if (ConstantManager.Instance.CheckKey("QueueType") &&
                ConstantManager.Instance.GetAsInt("QueueType") == 2)
            {
                if (!cameraSelect)
                {
                    // ConcurrentQueue.Count is read without a lock.
                    count = _actionConcurrentQueue.Count;
                }
                else
                {
                    count = _actionConcurrentQueueForCameraSelect.Count;
                }
            }
            else
            {
                if (!cameraSelect)
                {
                    lock (_actionQueue)
                    {
                        count = _actionQueue.Count;
                    }
                }
                else
                {
                    lock (_actionQueueForCameraSelect)
                    {
                        count = _actionQueueForCameraSelect.Count;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// キューをクリアする
        /// </summary>
        private void ClearQueue(bool cameraSelect = false)
        {
            // Only the pair chosen by the current QueueType is emptied; the other pair is left as
            // it is.
            if (ConstantManager.Instance.CheckKey("QueueType") &&
                ConstantManager.Instance.GetAsInt("QueueType") == 2)
            {
                if (!cameraSelect)
                {
                    // The concurrent queue is emptied by repeated TryDequeue, and every removed
                    // action is dropped without running.
                    while (_actionConcurrentQueue.Count > 0)
                    {
                        _actionConcurrentQueue.TryDequeue(out _);
                    }
                }
                else
                {
                    while (_actionConcurrentQueueForCameraSelect.Count > 0)
                    {
                        _actionConcurrentQueueForCameraSelect.TryDequeue(out _);
                    }
                }
            }
            else
            {
                if (!cameraSelect)
                {
                    lock (_actionQueue)
                    {
                        // Clear under the lock drops all waiting actions at once; none of them
                        // run.
                        _actionQueue.Clear();
                    }
                }
                else
                {
                    lock (_actionQueueForCameraSelect)
                    {
                        _actionQueueForCameraSelect.Clear();
                    }
                }
            }
        }
    }
}
