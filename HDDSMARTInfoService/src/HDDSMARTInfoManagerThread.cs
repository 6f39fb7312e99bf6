/*
 * Runs a background manager task that loads system settings, the target equipment list and the
 * licence edition, and then either stops the owning service at once or loops, polling to schedule
 * HDD SMART and recording-period collection. Each loop pass drops finished collector workers. When
 * either schedule time is due, it builds one Data entry per target device, hands that list to
 * DataQueue, records any entries DataQueue gives back as failures in the database, and tops the
 * worker list back up to the configured count. The owner must call ThreadCancel before Dispose,
 * because cancelling the shared token is what ends the loop and the workers built from it.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace HDDSMARTInfoService
{
    /// <summary>
    /// Owns one manager task and the collector workers it creates; the owning service drives it
    /// through construction, ThreadCancel and Dispose, in that order.
    /// </summary>
    public class HDDSMARTInfoManagerThread : IDisposable
    {
        // スレッド数定数
        private const int MIN_THREAD_COUNT = 1;
        /// <summary>
        /// Upper bound for the worker count read from the settings file; the manager loop also
        /// sleeps this many milliseconds per pass.
        /// </summary>
        private const int MAX_THREAD_COUNT = 10;
        private const int DEFAULT_THREAD_COUNT = 1;

        // HDDSMART情報取得間隔定数
        private const int MIN_HDD_SMART_INFO_INTERVAL = 1;
        /// <summary>
        /// Bounds and default for the SMART interval, in minutes because the loop advances it with
        /// AddMinutes: 1 to 120, default 120 (two hours).
        /// </summary>
        private const int MAX_HDD_SMART_INFO_INTERVAL = 120;
        private const int DEFAULT_HDD_SMART_INFO_INTERVAL = 120;

        // 録画期間情報取得間隔定数
        private const int MIN_RECORDING_INFO_INTERVAL = 1;
        /// <summary>
        /// Bounds and default for the recording-period interval, in hours because it is applied
        /// with AddHours: 1 to 24, default 12.
        /// </summary>
        private const int MAX_RECORDING_INFO_INTERVAL = 24;
        private const int DEFAULT_RECORDING_INFO_INTERVAL = 12;

        // リトライ定数
        private const int MIN_RETRY_COUNT = 0;
        /// <summary>
        /// Retry bounds passed to each collector worker; 0 is within range.
        /// </summary>
        private const int MAX_RETRY_COUNT = 60;
        private const int DEFAULT_RETRY_COUNT = 3;


        // 管理スレッド
        private Task _hddSMARTInfoManagerThread = null;
        /// <summary>
        /// Created in the constructor and used both as the Task's token and inside its body, so one
        /// Cancel ends the loop and also reaches every worker built from that token.
        /// </summary>
        private CancellationTokenSource _hddSMARTInfoManagerThreadCancelToken = null;

        // 管理スレッドからの回収スレッド
        private List<HDDSMARTInfoCollectThread> _hddSMARTInfoCollectThreadList  = null;

        // 親service
        private ServiceBase _parent = null;

        // システム設定
        private SystemSettingModel _systemSettingModel = null;

        // HDDSMART情報取得対象機器リスト
        private List<EquipmentModel> _hddSmartInfoEqList = null;

        /// <summary>
        /// A single lock object handed to every collector worker, so all of them lock on the same
        /// instance.
        /// </summary>
        private object _lockObjectForAddLog = new object();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="service"></param>
        public HDDSMARTInfoManagerThread(ServiceBase service)
        {
            // Kept so the manager task can call Stop on the service when there is nothing to
            // collect or an error occurs.
            this._parent = service;

            // スレッドキャンセルトークン設定
            this._hddSMARTInfoManagerThreadCancelToken = new CancellationTokenSource();

            // 管理スレッド設定
            this._hddSMARTInfoManagerThread = new Task(
              () => this.HddSMARTInfoManagerThreadFunc(this._hddSMARTInfoManagerThreadCancelToken.Token),
              this._hddSMARTInfoManagerThreadCancelToken.Token);

            // 管理スレッド開始
            this._hddSMARTInfoManagerThread.Start();

        }


        /// <summary>
        /// スレッドキャンセル
        /// </summary>
        public void ThreadCancel()
        {
            // Does nothing once Dispose has already released and nulled the token source.
            if (this._hddSMARTInfoManagerThreadCancelToken != null)
            {
                try
                {
                    // Cancel and wait only while the task is running; if it already ended, for
                    // example after deciding there was nothing to collect, there is nothing to
                    // wait for.
                    if (this._hddSMARTInfoManagerThread != null && this._hddSMARTInfoManagerThread.Status == TaskStatus.Running)
                    {
                        // キャンセル処理実行
                        this._hddSMARTInfoManagerThreadCancelToken.Cancel();

                        //キャンセルの完了を待つ
                        this._hddSMARTInfoManagerThread.Wait();
                    }
                }
                catch (OperationCanceledException ex)
                {
                    APLog.Print("HDDSMARTInfoService.OnStop()", APLog.LogLevel.ERROR, ex.Message);
                }
                catch (AggregateException ex)
                {
                    // Wait wraps the body's rethrown OperationCanceledException in an
                    // AggregateException, so a normal cancellation ends up here and is logged at
                    // WARNING level.
                    foreach (Exception inEx in ex.InnerExceptions)
                    {
                        APLog.Print("HDDSMARTInfoService.OnStop()", APLog.LogLevel.WARNING, ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print("HDDSMARTInfoService.OnStop()", APLog.LogLevel.ERROR, ex.Message);
                }
            }
        }


        /// <summary>
        /// 管理スレッド機能
        /// </summary>
        /// <param name="token"></param>
        private void HddSMARTInfoManagerThreadFunc(CancellationToken token)
        {
            try
            {
                APLog.Print("HDDSMARTInfoManagerThread.HddSMARTInfoManagerThreadFunc()", APLog.LogLevel.WARNING, "管理スレッド処理 Start");

                // システム設定情報取得
                using (SystemSetting systemSetting = new SystemSetting())
                {
                    // Kept in a field because every collector worker created later is built from
                    // this same settings model.
                    systemSetting.GetSystemSetting(out this._systemSettingModel, null);
                }

                EquipmentCollector eqColletor = new EquipmentCollector();
                // Read once; the loop reuses this same list on every pass.
                this._hddSmartInfoEqList = eqColletor.GetHDDSmartTargetEquipment();

                // 中国語以外の場合はセキュア設定情報を設定する。
                string selectLanguage = RegistryFolder.Instance.GetKey("ASM300_Setting").GetStringValue("LanguageDefault");
                // Secure settings are passed to CgiSender before any collector worker exists, so
                // all workers start after this setting is in place.
                if (selectLanguage != "zh-CN")
                {
                    CgiSender.SetSecureSettingInfo(
                        this._systemSettingModel.SecureCertificateConfirmation,
                        this._systemSettingModel.SecureExpirationDateConfirmation,
                        this._systemSettingModel.SecureFqdnConfirmation,
                        this._systemSettingModel.SecureIpExclusionConfirmation);
                    APLog.Print("HDDSMARTInfoManagerThread.HddSMARTInfoManagerThreadFunc()", APLog.LogLevel.WARNING, "セキュア情報を設定");
                }

                // ライセンス情報からエディションを設定
                LicenceKeyManage.InstanceDirect.GetRegistryDirect(false);
                RegistKeyInfoMain registKeyInfo = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;
                // Licence categories 4, 5 and 6 map to the three numbered Express editions; any
                // other category leaves ConstantManager.Edition as it was.
                if (registKeyInfo.Category == 4)
                {
                    ConstantManager.Edition = ConstantManager.EditionType.Express3;
                }
                else if (registKeyInfo.Category == 5)
                {
                    ConstantManager.Edition = ConstantManager.EditionType.Express10;
                }
                else if (registKeyInfo.Category == 6)
                {
                    ConstantManager.Edition = ConstantManager.EditionType.Express32;
                }

                // 処理不要判断
                int HSMode = ConstantManager.Instance.GetAsInt("HSMode");
                // Any Express edition, HSMode 1, an empty target list or HDDGetInfo 0 means there
                // is nothing to collect, so the service is stopped and the task ends without
                // entering the loop.
                if ((ConstantManager.Edition == ConstantManager.EditionType.Express3) ||
                    (ConstantManager.Edition == ConstantManager.EditionType.Express) ||
                    (ConstantManager.Edition == ConstantManager.EditionType.Express10) ||
                    (ConstantManager.Edition == ConstantManager.EditionType.Express32) ||
                    (HSMode == 1) ||
                    (this._hddSmartInfoEqList.Count == 0) ||
                    (this._systemSettingModel.HDDGetInfo == 0))
                {
                    // Stop runs on a separate task so this body can return; called inline,
                    // OnStop's ThreadCancel would find this task still running and wait on it from
                    // inside itself.
                    Task.Run(() =>
                    {
                        this._parent.Stop();
                    });
                    return;
                }

                // HDDSMART情報取得スレッド管理
                _hddSMARTInfoCollectThreadList = new List<HDDSMARTInfoCollectThread>();

                try
                {
                    // 情報取得スレッド数
                    int getHDDSmartInfoThreadCount = HDDSmartInfoXmlManager.Instance.GetValueFromElementKey("GetHDDSmartInfoThreadCount", MIN_THREAD_COUNT, MAX_THREAD_COUNT, DEFAULT_THREAD_COUNT);

                    // HDDSMART情報取得間隔
                    int hdsSmartInfoAcquisitionInterval = HDDSmartInfoXmlManager.Instance.GetValueFromElementKey("HDDSmartInfoAcquisitionInterval", MIN_HDD_SMART_INFO_INTERVAL, MAX_HDD_SMART_INFO_INTERVAL, DEFAULT_HDD_SMART_INFO_INTERVAL);

                    // 録画期間情報取得間隔
                    int recodingInfoAcquisitionInterval = HDDSmartInfoXmlManager.Instance.GetValueFromElementKey("RecordingInfoAcquisitionInterval", MIN_RECORDING_INFO_INTERVAL, MAX_RECORDING_INFO_INTERVAL, DEFAULT_RECORDING_INFO_INTERVAL);

                    // リトライ回数
                    int retryCount = HDDSmartInfoXmlManager.Instance.GetValueFromElementKey("RetryCount", MIN_RETRY_COUNT, MAX_RETRY_COUNT, DEFAULT_RETRY_COUNT);

                    // HDDSMART情報から見た次回取得時間
                    DateTime nextHDDSmartTime = DateTime.Now;

                    // 録画期間情報から見た次回取得時間
                    DateTime nextRecodingTime = DateTime.Now;

                    // Both schedule times start at the moment the loop begins, so the first pass
                    // always collects Both.
                    while (true)
                    {
                        // キャンセルトークンの状態を判斷処理
                        if (token.IsCancellationRequested)
                        {
                            // スレッドをキャンセルされたなら、Token処理で処理を終わる
                            APLog.Print("HDDSMARTInfoManagerThread.HddSMARTInfoManagerThreadFunc()", APLog.LogLevel.WARNING, "HDDSMARTInfo情報取得管理スレッドキャンセル");
                            // Throwing ends the task in the Canceled state; the catch below
                            // rethrows it rather than treating it as an error.
                            token.ThrowIfCancellationRequested();
                            break;
                        }
                        // Walks backwards so RemoveAt does not shift the entries still to be
                        // checked.
                        for (int i = this._hddSMARTInfoCollectThreadList.Count - 1; 0 <= i; i--)
                        {
                            if (this._hddSMARTInfoCollectThreadList[i].CheckTaskComplete())
                            {
                                // 完了タスクのDispose呼び、リストから削除する
                                this._hddSMARTInfoCollectThreadList[i].Dispose();
                                this._hddSMARTInfoCollectThreadList[i] = null;
                                this._hddSMARTInfoCollectThreadList.RemoveAt(i);
                            }
                        }

                        // 現在時刻を取得
                        DateTime nowTime = DateTime.Now;

                        // 管理からの取得時刻から何れか一方以上経過しているかを判断
                        if (nextHDDSmartTime <= nowTime || nextRecodingTime <= nowTime)
                        {
                            Data.GetInfoType infoType;

                            // Example with the default intervals starting at 10:00: 10:00 is Both,
                            // 12:00 through 20:00 are HDDSmart, and at 22:00 both times are due
                            // again, giving Both.
                            if (nextHDDSmartTime <= nowTime && nextRecodingTime <= nowTime)
                            {
                                // 両方経過している
                                infoType = Data.GetInfoType.Both;
                            }
                            else if (nextHDDSmartTime <= nowTime)
                            {
                                // HDDSMART情報は経過していて、録画期間情報が経過していない
                                infoType = Data.GetInfoType.HDDSmart;
                            }
                            else
                            {
                                // HDDSMART情報は経過していなくて、録画期間情報が経過していている
                                infoType = Data.GetInfoType.RecodingInfo;
                            }

                            // 取得時間
                            DateTime getTime;
                            // For Both, the SMART time is used as the recorded collection time.
                            switch (infoType)
                            {
                                case Data.GetInfoType.HDDSmart:
                                    getTime = nextHDDSmartTime;
                                    break;
                                case Data.GetInfoType.RecodingInfo:
                                    getTime = nextRecodingTime;
                                    break;
                                default:
                                    getTime = nextHDDSmartTime;
                                    break;
                            }

                            // 収集対象機器リストから収集対象機器のList作成
                            List<Data> informationAcquisitionDataList = this.GetInformationAcquisitionDataList(this._hddSmartInfoEqList, getTime, infoType);

                            // 情報取得リスト構築によるリトライ待ちの古データを削除
                            List<Data> dequeueList = DataQueue.AllQueueAfterDequeue(informationAcquisitionDataList);

                            // 情報取得リスト構築で強制削除したデータを異常終了で登録
                            this.RegisterErrorData(dequeueList, HDDSmartResult.FAIL_GET_INFO_LIST_IF_CONSTRUCTION);

                            // Tops the worker list back up to the configured count; finished
                            // workers were removed above, so only the missing ones are created,
                            // each with the manager token, the shared settings, the retry count
                            // and the shared lock.
                            while (this._hddSMARTInfoCollectThreadList.Count != getHDDSmartInfoThreadCount)
                            {
                                // 情報取得スレッド作成、スレッド管理リストに追加
                                HDDSMARTInfoCollectThread hddSMARTInfoCollectThread = new HDDSMARTInfoCollectThread(token, this._systemSettingModel, retryCount, this._lockObjectForAddLog);
                                this._hddSMARTInfoCollectThreadList.Add(hddSMARTInfoCollectThread);
                            }

                            // 次回取得時間更新
                            if (infoType == Data.GetInfoType.Both || infoType == Data.GetInfoType.HDDSmart)
                            {
                                // Times advance from their own previous value, not from now, so
                                // after a long delay the loop runs several due passes in a row
                                // until the schedule catches up.
                                nextHDDSmartTime = nextHDDSmartTime.AddMinutes(hdsSmartInfoAcquisitionInterval);
                            }
                            if (infoType == Data.GetInfoType.Both || infoType == Data.GetInfoType.RecodingInfo)
                            {
                                nextRecodingTime = nextRecodingTime.AddHours(recodingInfoAcquisitionInterval);
                            }
                        }

                        // Pauses 10 ms between passes so the poll does not spin continuously.
                        Thread.Sleep(MAX_THREAD_COUNT);
                    }

                }
                catch (OperationCanceledException)
                {
                    // Rethrown so the task ends as Canceled and ThreadCancel's Wait observes it;
                    // only other exceptions stop the service.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other error is logged and stops the service on a separate task, for the
                    // same reason as the early stop above; the worker list is left for Dispose.
                    APLog.Print("HDDSMARTInfoService.HddSMARTInfoManagerThreadFunc()", APLog.LogLevel.ERROR, ex.Message);
                    Task.Run(() =>
                    {
                        this._parent.Stop();
                    });
                }
            }
            finally
            {
                // Logged on every exit path: early stop, cancellation or error.
                APLog.Print("HDDSMARTInfoManagerThread.HddSMARTInfoManagerThreadFunc()", APLog.LogLevel.WARNING, "管理スレッド処理 End");
            }
        }


        /// <summary>
        /// 情報取得リスト作成
        /// </summary>
        /// <param name="hddSmartInfoEqList"></param>
        /// <param name="getTime"></param>
        /// <param name="infoType"></param>
        /// <returns></returns>
        private List<Data> GetInformationAcquisitionDataList(List<EquipmentModel> hddSmartInfoEqList, DateTime getTime, Data.GetInfoType infoType)
        {
            // An empty target list gives an empty result; RetryCount starts at 0 for every new
            // entry.
            List<Data> informationAcquisitionDataList = new List<Data>();
            foreach (EquipmentModel eq in hddSmartInfoEqList)
            {
                Data data = new Data();
                data.TargetEqModel = eq;
                data.GetTime = getTime;
                data.InfoType = infoType;
                data.RetryCount = 0;
                informationAcquisitionDataList.Add(data);
            }
            return informationAcquisitionDataList;
        }

        /// <summary>
        /// 情報取得リスト構築で強制削除したデータを異常終了で登録
        /// </summary>
        /// <param name="dequeueList"></param>
        /// <param name="result"></param>
        private void RegisterErrorData(List<Data> dequeueList, HDDSmartResult result)
        {
            // A null list records nothing.
            if (dequeueList != null)
            {
                List<HDDSmartInfoDataModel> hDDSmartInfoDataModelList = new List<HDDSmartInfoDataModel>();
                List<HDDRecordingInfoDataModel> hDDRecordingInfoDataModelList = new List<HDDRecordingInfoDataModel>();
                foreach (Data data in dequeueList)
                {
                    // A Both entry yields one row in each table; HDDSmart or RecodingInfo yields
                    // one row in the matching table only.
                    if (data.InfoType == Data.GetInfoType.Both || data.InfoType == Data.GetInfoType.HDDSmart)
                    {
                        HDDSmartInfoDataModel hDDSmartInfoDataModel = new HDDSmartInfoDataModel();
                        hDDSmartInfoDataModel.EquipmentID = data.TargetEqModel.EquipmentId;
                        // The row carries the given result code and the dropped entry's scheduled
                        // time in place of collected values.
                        hDDSmartInfoDataModel.GetInfoResult = (int)result;
                        hDDSmartInfoDataModel.GetInfoTime = data.GetTime;
                        hDDSmartInfoDataModelList.Add(hDDSmartInfoDataModel);
                    }
                    if (data.InfoType == Data.GetInfoType.Both || data.InfoType == Data.GetInfoType.RecodingInfo)
                    {
                        HDDRecordingInfoDataModel hDDRecordingInfoDataModel = new HDDRecordingInfoDataModel();
                        hDDRecordingInfoDataModel.EquipmentID = data.TargetEqModel.EquipmentId;
                        hDDRecordingInfoDataModel.GetInfoResult = (int)result;
                        hDDRecordingInfoDataModel.GetInfoTime = data.GetTime;
                        hDDRecordingInfoDataModelList.Add(hDDRecordingInfoDataModel);
                    }
                }
                // Each table is written once with all its rows, and only when it has at least one.
                if (hDDSmartInfoDataModelList.Count > 0)
                {
                    APLog.Print("HDDSMARTInfoManagerThread.RegisterErrorData()", APLog.LogLevel.WARNING, "情報取得リスト構築による強制削除データ登録 HDDSmart情報");
                    using (HDDSmartInfo hDDSmartInfo = new HDDSmartInfo())
                    {
                        hDDSmartInfo.SetHDDSmartInfoDataList(hDDSmartInfoDataModelList);
                    }
                }
                if (hDDRecordingInfoDataModelList.Count > 0)
                {
                    APLog.Print("HDDSMARTInfoManagerThread.RegisterErrorData()", APLog.LogLevel.WARNING, "情報取得リスト構築による強制削除データ登録 録画期間情報");
                    using (HDDRecordingInfo hDDRecordingInfo = new HDDRecordingInfo())
                    {
                        hDDRecordingInfo.SetHDDRecordingInfoDataList(hDDRecordingInfoDataModelList);
                    }
                }
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Makes repeated Dispose calls do nothing.
        /// </summary>
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// 継承先のDisposeメソッドを処理
        /// </summary>
        /// <param name="disposing"></param>

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose does not cancel; ThreadCancel must already have ended the task,
                    // since Task.Dispose throws for a task that has not completed.
                    if (this._hddSMARTInfoManagerThreadCancelToken != null)
                    {
                        this._hddSMARTInfoManagerThreadCancelToken.Dispose();
                        this._hddSMARTInfoManagerThreadCancelToken = null;
                    }
                    if (this._hddSMARTInfoManagerThread != null)
                    {
                        this._hddSMARTInfoManagerThread.Dispose();
                        this._hddSMARTInfoManagerThread = null;
                    }
                    if (this._hddSMARTInfoCollectThreadList != null)
                    {
                        // Disposes every remaining worker, finished or not, and then empties the
                        // list.
                        for (int i = this._hddSMARTInfoCollectThreadList.Count - 1; 0 <= i; i--)
                        {
                            this._hddSMARTInfoCollectThreadList[i].Dispose();
                            this._hddSMARTInfoCollectThreadList[i] = null;
                        }
                        this._hddSMARTInfoCollectThreadList.Clear();
                        this._hddSMARTInfoCollectThreadList = null;
                    }
                }

                disposedValue = true;
            }
        }

        /// <summary>
        ///　Dispose
        /// </summary>
        public void Dispose()
        {
            // Always takes the managed path; calling it more than once is harmless because of
            // disposedValue.
            Dispose(true);
        }



        #endregion





    }
}
