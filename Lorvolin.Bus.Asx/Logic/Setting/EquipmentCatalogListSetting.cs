/*
 * Runs background retrieval and connection checks for a list of recorder and camera settings. The
 * three start methods read the proxy host and port from the system settings and the retry values
 * from ConstantManager into fields, attach a DoWork handler to the caller's BackgroundWorker and
 * start it; the handlers then read those fields. CheckDeviceConnection instead passes the list as
 * the worker argument. That worker starts one thread per row, lets at most eight of them run at
 * once through a semaphore, and waits for all of them. Each thread updates its row in place, adds
 * its share of the progress and reports it through the same worker, locking the worker object so
 * the shared percentage is updated by one thread at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器の情報取得設定を行うクラスです。
    /// </summary>
    public partial class EquipmentCatalogListSetting
    {
        /// <summary>プリセット数</summary>
        List<EquipmentSettingDataModel> _eqCtSearchParamList;
        /// <summary>機器情報</summary>
        List<EquipmentSettingDataInfo> _eqSettingInfoList;

        /// <summary>
        /// このクラスの結果を保持します
        /// Setupが機器情報取得したかどうかを取得するため追加
        /// </summary>
        EquipmentCatalogSetting.ResultType _result;

        /// <summary>プロキシ利用有無</summary>
        bool _useProxy;

        /// <summary>プロキシホスト名</summary>
        string _proxyHostName;

        /// <summary>プロキシポート</summary>
        int _proxyPort;

        /// <summary>設定区分</summary>
        EquipmentCatalogSetting.EditType _editType;

        /// <summary>機器取得対象（初期値から固定)</summary>
        EquipmentCatalogSetting.GetTarget _defaultGetTarget;

        /// <summary>再試行回数</summary>
        /// <remarks>EquipmentCatalogRetryFrequency定数から取得</remarks>
        private int _retryCount;

        /// <summary>再試行回数</summary>
        /// <remarks>EquipmentCatalogRetryWaitintTime定数から取得</remarks>
        private int _retryWaitTime;

        /// <summary>
        /// BackgroundWorker
        /// </summary>
        BackgroundWorker _bw;

        /// <summary>
        /// 録画ファイルの選択要求フラグ
        /// </summary>
        bool _setBinFileInput;

        /// <summary>
        /// オフライン時のターゲット状態
        /// </summary>
        bool _targetOffline;

        /// <summary>
        /// 接続確認フラグ
        /// true:処理中   false:処理終了
        /// </summary>
        bool _isConnectionCheckOnly;

        /// <summary>
        /// 検知した装置数に対する進捗％
        /// </summary>
        int _totalDeviceDetectionPercentage;

        /// <summary>
        /// 同時判定スレッド数
        /// </summary>
        const int MaxActivateCheckDeviceConnctionThreadCount = 8;

        /// <summary>
        /// 進捗キャンセルフラグ
        /// </summary>
        private bool _isProgressCanceled = false;

        /// <summary>
        /// 情報取得完了時処理
        /// </summary>
        private DelegateConnectionCompleted _connCompleted = null;

        /// <summary>
        /// 保存フラグ(false:検索,true:保存)
        /// </summary>
        bool _isSave;

        /// <summary>
        /// 機種チェック判定フラグ
        /// </summary>
        bool _isCheckRecoder;

        /// <summary>
        /// 検知した装置数に対する該当しない機種判定の進捗％
        /// </summary>
        int _checkRecoderPersentage;

        /// <summary>エクスポートしたカレンダーサーバ設定情報ダータモデル</summary>
        CalServerSettingModel _cal;

        /// <summary>情報取得完了時処理</summary>
        private DelegateConnectionCompletedForCAL _connCompletedForCAL = null;

        /// <summary>
        /// 機器情報
        /// </summary>
        public List<EquipmentSettingDataInfo> EqSettingInfoList
        {
            // The lock only guards reading the reference; callers get the live list, not a copy,
            // so later changes to it are not covered by this lock.
            get
            {
                lock (_syncRoot)
                {
                    return _eqSettingInfoList;
                }
            }
        }

        /// <summary>
        /// 進捗キャンセルフラグ
        /// </summary>
        public bool IsProgressCanceled
        {
            // Write-only; the flag is only stored here, and nothing in the code shown reads it.
            set { _isProgressCanceled = value; }
        }

        /// <summary>
        /// 結果
        /// </summary>
        public EquipmentCatalogSetting.ResultType Result
        {
            get
            {
                return this._result;
            }
        }

        /// <summary>
        /// 機器取得対象（初期値から固定)
        /// </summary>
        /// <returns></returns>
        public int GetDefaultGetTarget()
        {
            // Uses the same destination-to-target mapping as the start methods but returns it as
            // an int and does not set _defaultGetTarget; any destination other than Recorder or
            // Camera throws.
            if (ConstantManager.Destination == ConstantManager.DestinationType.Recorder)
                return (int)EquipmentCatalogSetting.GetTarget.Recorder;
            else if (ConstantManager.Destination == ConstantManager.DestinationType.Camera)
                return (int)EquipmentCatalogSetting.GetTarget.Camera;
            else
                throw new InvalidOperationException("★仕向け値異常");
        }
        /// <summary>
        /// 録画ファイル情報
        /// </summary>
        /// 
        public Dictionary<string, RecorderBinModel> RecorderPropertieDic
        {
            // Plain pass-through to the backing dictionary, with no copy and no null check, so
            // callers share the same instance.
            get { return _recorderPropertieDic; }
            set { _recorderPropertieDic = value; }
        }

        /// <summary>
        /// 情報取得起動処理
        /// </summary>
        /// <param name="bw">親情報に対する通知用Backgroundworker</param>
        /// <param name="eqCtSearchParamList">情報設定フォームで使用したマルチキャストリスト</param>
        /// <param name="useProxy">プロキシ有無</param>
        /// <param name="edit">設定区分</param>
        /// <param name="setBinFile">録画ファイルの選択要求フラグ</param>
        /// <param name="connCompleted">情報取得完了時デリゲート</param>
        /// <param name="targetOffline">オフライン時のターゲット状態</param>
        public void GetEquipmentCatalogListSetting(BackgroundWorker bw, List<EquipmentSettingDataModel> eqCtSearchParamList,
            bool useProxy, EquipmentCatalogSetting.EditType edit, bool setBinFile, DelegateConnectionCompleted connCompleted, bool targetOffline = false)
        {
            // Only HttpProxyAddress and HttpProxyPortNo are taken from these system settings; the
            // proxy flag itself comes from the caller.
            SystemSettingModel syss = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref syss);

            // 機器取得対象
            if (ConstantManager.Destination == ConstantManager.DestinationType.Recorder)
                _defaultGetTarget = EquipmentCatalogSetting.GetTarget.Recorder;
            else if (ConstantManager.Destination == ConstantManager.DestinationType.Camera)
                _defaultGetTarget = EquipmentCatalogSetting.GetTarget.Camera;
            else
                throw new InvalidOperationException("★仕向け値異常");

            // Every parameter is kept in a field because the DoWork handler receives no argument
            // from RunWorkerAsync() and has to read its inputs from this instance.
            this._eqCtSearchParamList = eqCtSearchParamList;
            this._useProxy = useProxy;
            this._editType = edit;
            this._setBinFileInput = setBinFile;
            this._targetOffline = targetOffline;
            this._proxyHostName = syss.HttpProxyAddress;
            this._proxyPort = syss.HttpProxyPortNo;
            this._connCompleted = connCompleted;

            //定数管理ファイルから取得
            this._retryCount = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
            this._retryWaitTime = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");

            // The handler is attached and both worker flags are set before RunWorkerAsync, because
            // DoWork is raised as soon as the worker starts, and ReportProgress throws
            // InvalidOperationException while WorkerReportsProgress is false.
            this._bw = bw;
            this._bw.DoWork += new DoWorkEventHandler(this.bw_DoWork);
            this._bw.WorkerReportsProgress = true;
            this._bw.WorkerSupportsCancellation = true;
            this._bw.RunWorkerAsync();
        }

        /// <summary>
        /// Setup専用
        /// </summary>
        /// <param name="bw">親情報に対する通知用Backgroundworker</param>
        /// <param name="eqCtSearchParamList">情報設定フォームで使用したマルチキャストリスト</param>
        /// <param name="edit">設定区分</param>
        /// <param name="connCompleted">情報取得完了時デリゲート</param>
        public void GetEquipmentCatalogListSettingForSetup(BackgroundWorker bw, List<EquipmentSettingDataModel> eqCtSearchParamList,
            EquipmentCatalogSetting.EditType edit, DelegateConnectionCompleted connCompleted, bool isSave, bool isCheckRecoder)
        {
            // Same preparation as GetEquipmentCatalogListSetting, except that the proxy,
            // recording-file and offline options are forced to false rather than taken from the
            // caller.
            SystemSettingModel syss = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref syss);

            // 機器取得対象
            if (ConstantManager.Destination == ConstantManager.DestinationType.Recorder)
                _defaultGetTarget = EquipmentCatalogSetting.GetTarget.Recorder;
            else if (ConstantManager.Destination == ConstantManager.DestinationType.Camera)
                _defaultGetTarget = EquipmentCatalogSetting.GetTarget.Camera;
            else
                throw new InvalidOperationException("★仕向け値異常");

            this._eqCtSearchParamList = eqCtSearchParamList;
            this._useProxy = false;
            this._editType = edit;
            this._setBinFileInput = false;
            this._targetOffline = false;
            this._proxyHostName = syss.HttpProxyAddress;
            this._proxyPort = syss.HttpProxyPortNo;
            this._connCompleted = connCompleted;

            //定数管理ファイルから取得
            this._retryCount = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
            this._retryWaitTime = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");

            // The save/search and model-check flags and the model-check percentage are set only by
            // this Setup start method; the other start methods leave them as they were.
            this._isSave = isSave;
            this._isCheckRecoder = isCheckRecoder;
            this._checkRecoderPersentage = 0;

            this._bw = bw;
            // Attaches bw_DoWorkForSetup instead of bw_DoWork, so the same field state is
            // processed by the Setup-specific worker.
            this._bw.DoWork += new DoWorkEventHandler(this.bw_DoWorkForSetup);
            this._bw.WorkerReportsProgress = true;
            this._bw.WorkerSupportsCancellation = true;
            this._bw.RunWorkerAsync();
        }

        /// <summary>
        /// 録画装置の有効期限情報を取得する
        /// Setup専用
        /// </summary>
        /// <param name="bw">親情報に対する通知用Backgroundworker</param>
        /// <param name="eqCtSearchParamList">情報設定フォームで使用したマルチキャストリスト</param>
        /// <param name="connCompleted">情報取得完了時デリゲート</param>
        public void GetExpirationDateForSetup(BackgroundWorker bw, List<EquipmentSettingDataModel> eqCtSearchParamList, DelegateConnectionCompleted connCompleted)
        {
            // The debug log has an empty message and only marks that the method was entered.
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "");

            // If any of the three inputs is null, nothing is stored and no worker is started, so
            // connCompleted is never called for that request.
            if (bw == null || eqCtSearchParamList == null || connCompleted == null)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "nullの為、処理しない");
                return;
            }

            SystemSettingModel syss = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref syss);

            // Unlike the other start methods, this one sets neither the edit type nor
            // _defaultGetTarget, so those fields keep whatever values a previous call left in
            // them.
            this._eqCtSearchParamList = eqCtSearchParamList;
            this._useProxy = false;
            this._proxyHostName = syss.HttpProxyAddress;
            this._proxyPort = syss.HttpProxyPortNo;
            this._connCompleted = connCompleted;

            //定数管理ファイルから取得
            this._retryCount = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
            this._retryWaitTime = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");

            this._checkRecoderPersentage = 0;

            this._bw = bw;
            // bw_DoWorkExpirationDate runs on the worker thread and reads the fields set above.
            this._bw.DoWork += new DoWorkEventHandler(this.bw_DoWorkExpirationDate);
            this._bw.WorkerReportsProgress = true;
            this._bw.WorkerSupportsCancellation = true;
            this._bw.RunWorkerAsync();
        }

        #region 機器接続確認機能

        /// <summary>
        /// 機器の接続確認を行いその結果を更新する
        /// 接続判定機能
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="eqCtSearchParamList"></param>
        public void CheckDeviceConnection(BackgroundWorker bw, List<EquipmentSettingDataModel> eqCtSearchParamList)
        {
            // A null or empty list returns before the worker is started, so no progress is
            // reported and no worker completion is raised.
            if (eqCtSearchParamList == null || eqCtSearchParamList.Count <= 0)
                return;
           
            this._bw = bw;
            this._bw.DoWork += new DoWorkEventHandler(this.bw_DoWorkMainCheckDeviceConnection);
            this._bw.WorkerReportsProgress = true;
            this._bw.WorkerSupportsCancellation = true;
            // The list is passed as the DoWork argument rather than stored in a field, so this
            // check does not touch the _eqCtSearchParamList used by the other start methods.
            this._bw.RunWorkerAsync(eqCtSearchParamList);

            return;
        }

        /// <summary>
        /// 機器情報の取得
        /// 別スレッドで外部機器情報の取得を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_DoWorkMainCheckDeviceConnection(object sender, DoWorkEventArgs e)
        {
            // Reaches here only with a list that CheckDeviceConnection already confirmed to be
            // non-empty; a null argument ends the work without a result.
            if (e.Argument == null)
                return;

            List<EquipmentSettingDataModel> eqCtSearchParamList = e.Argument as List<EquipmentSettingDataModel>;

            // Proxy and retry values go into locals and then into each thread's parameter object,
            // so this path does not overwrite the fields used by the other start methods.
            SystemSettingModel syss = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref syss);

            string httpProxyHostName = syss.HttpProxyAddress;
            int httpProxyPort = syss.HttpProxyPortNo;
            int retryCount = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryFrequency");
            int retryWaitTime = ConstantManager.Instance.GetAsInt("EquipmentCatalogRetryWaitintTime");

            // Loads the product types once, before any device thread starts.
            Lorvolin.Bus.Asx.FW.Equipments.ProductType.Instance.Load();

            // 同時スレッド数を設定してセマフォを初期化
            // 第1引数:はじめに排他可能数　自分達で排他するのでここではしない
            System.Threading.Semaphore semaphoreCheckDeviceConnection = new System.Threading.Semaphore(
                0, MaxActivateCheckDeviceConnctionThreadCount);


            // Each device gets an equal whole-number share of the progress bar; with 3 devices it
            // is (int)(100/3) = 33, so the threads bring the total only to 99 before the final
            // report of 100.
            int averagePercentage = (int)(100.0f / (float)eqCtSearchParamList.Count);
            _totalDeviceDetectionPercentage = 0;
            // The semaphore starts at count 0, so every thread blocks in WaitOne until all threads
            // have been created and eight slots are released at once; after that, at most eight
            // checks run at the same time.
            List<System.Threading.Thread> lstThread = new List<System.Threading.Thread>();
            // 入力された機器数分、同時にスレッドを起動する
            foreach (EquipmentSettingDataModel paramData in eqCtSearchParamList)
            {
                // このスレッドで情報の取得を行う。
                // すぐみかえしへの変換処理は時間がかかるため,別スレッドで行う
                System.Threading.Thread workerThread = new System.Threading.Thread(ThreadWorkerCheckDeviceConnection);
                // The row's IP address goes into the thread name so that each thread can be told
                // apart while tracing.
                workerThread.Name = string.Format("Thread check device connection:IPAddress:{0}", paramData.IpAddress);

                lstThread.Add(workerThread);
                // Each thread gets its own parameter object that bundles the shared semaphore, its
                // row, the proxy settings, the retry settings and its progress share.
                workerThread.Start(new ThreadParameterCheckDeviceConnectionInformation(semaphoreCheckDeviceConnection,
                    paramData,
                    httpProxyHostName,
                    httpProxyPort,
                    retryCount,
                    retryWaitTime,
                    averagePercentage));
            }

            // スレッド起動時の制御を手放す
            semaphoreCheckDeviceConnection.Release(MaxActivateCheckDeviceConnctionThreadCount);
            // スレッド処理の終了待ち
            foreach (System.Threading.Thread workerThread in lstThread)
            {
                // Joining every thread guarantees that all rows have been updated before the list
                // is set as the result and the final 100% is reported.
                workerThread.Join();
            }
            // 旧CheckDeviceConnectionを参照
            e.Result = eqCtSearchParamList;

            // プログレスバーを100%にする
            this._bw.ReportProgress(100, null);

            // 100%で固まらないようにするため、若干待つように修正
            System.Threading.Thread.Sleep(100);

        }

        /// <summary>
        /// 別スレッドの機器情報取得処理
        /// </summary>
        /// <param name="threadParam"></param>
        private void ThreadWorkerCheckDeviceConnection(object threadParam)
        {
            // A thread started with no parameter returns at once, without touching the semaphore
            // or the progress.
            if (threadParam == null)
                return;

            Trace.WriteLine(string.Format("Time:{0} Waiting for Start thread: IPAddress:{1} ", System.DateTime.Now, ((ThreadParameterCheckDeviceConnectionInformation)threadParam)._dataModel.IpAddress));
            ThreadParameterCheckDeviceConnectionInformation checkDeviceInfo = threadParam as ThreadParameterCheckDeviceConnectionInformation;
            // Blocks until the worker releases the semaphore slots and one of them is free.
            checkDeviceInfo._semaphoreCheckDeviceConnection.WaitOne();

            Trace.WriteLine(string.Format("Time:{0} Start thread: IPAddress:{1} ", System.DateTime.Now, ((ThreadParameterCheckDeviceConnectionInformation)threadParam)._dataModel.IpAddress));

            GetInfoData getInfoData = null;
            EquipmentSettingType equipType = 0;
            // Only a NORMAL answer from GetInfo leads to the type and status updates; on any other
            // answer the row is left unchanged here, but the progress share is still added below.
            if (GetInfo(checkDeviceInfo, ref getInfoData, ref equipType) == DeviceStatus.NORMAL)
            {
                #region オフライン状態

                // A row marked offline takes on the type that was actually detected, while an
                // online row whose stored type differs is marked Wrong_Type and gets no further
                // checks.
                if (checkDeviceInfo._dataModel.EquipmentType != equipType)
                {
                    if (checkDeviceInfo._dataModel.OffLineFlag == true)
                    {
                        checkDeviceInfo._dataModel.EquipmentType = equipType;
                    }
                    else
                    {
                        checkDeviceInfo._dataModel.DeviceStatus = DeviceStatus.Wrong_Type;
                    }
                }
                #endregion

                if (checkDeviceInfo._dataModel.DeviceStatus != DeviceStatus.Wrong_Type)
                {
                    // Only Recorder rows get the recorder checks; every other type, including
                    // unexpected ones, goes to the camera checks.
                    if (checkDeviceInfo._dataModel.EquipmentType == EquipmentSettingType.Recorder)
                    {
                        CheckDeviceConnectionRecorder(checkDeviceInfo, getInfoData);
                    }
                    else
                    {
                        CheckDeviceConnectionCamera(checkDeviceInfo, getInfoData);
                    }
                    // An offline row that now passes the check becomes online, and its
                    // RecorderInfo.EquipmentId is reset to 0.
                    if (checkDeviceInfo._dataModel.OffLineFlag && checkDeviceInfo._dataModel.DeviceStatus == DeviceStatus.NORMAL)
                    {
                        checkDeviceInfo._dataModel.OffLineFlag = false;
                        checkDeviceInfo._dataModel.RecorderInfo.EquipmentId = 0;
                    }
                }

            }

            // Every thread that waited on the semaphore releases its slot here, whatever the
            // outcome, so a waiting thread can start.
            checkDeviceInfo._semaphoreCheckDeviceConnection.Release();
            Trace.WriteLine(string.Format("Time:{0} Releae semaphore: IPAddress:{1} ", System.DateTime.Now, ((ThreadParameterCheckDeviceConnectionInformation)threadParam)._dataModel.IpAddress));


            // Locking the shared worker object serializes the read-modify-write of
            // _totalDeviceDetectionPercentage and the matching ReportProgress call across device
            // threads.
            lock (this._bw)
            {
                _totalDeviceDetectionPercentage += checkDeviceInfo._averagePercentage;
                Trace.WriteLine(string.Format("Time:{0} IPAddress:{1} Model name:{2} current percent:{3}",
                    System.DateTime.Now,
                    checkDeviceInfo._dataModel.IpAddress,
                    checkDeviceInfo._dataModel.ModelName,
                    _totalDeviceDetectionPercentage));

                // Reports the running total; with four devices the totals go 25, 50, 75, 100 in
                // whatever order the threads finish.
                this._bw.ReportProgress(_totalDeviceDetectionPercentage);

            }
        }


        /// <summary>
        /// 接続機器状態判定
        /// </summary>
        /// <remarks></remarks>
        /// <param name="checkDeviceInfo"></param>
        /// <param name="getInfoData"></param>
        private void CheckDeviceConnectionRecorder(ThreadParameterCheckDeviceConnectionInformation checkDeviceInfo, GetInfoData getInfoData)
        {
            // A null parameter or row returns without changing the status, so the row keeps the
            // value it had.
            if (checkDeviceInfo == null || checkDeviceInfo._dataModel == null)
            {
                return;
            }

            // Every path below either returns early with a failure status or ends by setting
            // NORMAL.
            DeviceStatus ret = DeviceStatus.Other_Error;
            EquipmentSettingDataModel row = checkDeviceInfo._dataModel;
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, row.IpAddress + ":" + row.HttpPort.ToString());
            // The connection uses the row's own address, port, credentials, SSL setting and
            // authentication type, with the password encoded by SecureStringConverter, together
            // with the system proxy passed in through the thread parameter.
            HttpConnection connbios = new HttpConnection(row.IpAddress, row.HttpPort, checkDeviceInfo._httpProxyHostName, checkDeviceInfo._httpProxyPort,
                                        row.ProxyFlag, row.UserName, SecureStringConverter.Encode(row.Password), row.SslFlag, (HttpConnection.AuthenticationType)row.Authentication, false);

            // レコーダモデル名チェック
            ret = CheckModelRecorder(getInfoData);
            // If the model check fails, its status is stored and no authentication or license
            // request is sent.
            if (ret != DeviceStatus.NORMAL)
            {
                row.DeviceStatus = ret;
                return;
            }

            // 認証チェック
            if (getInfoData.Item.CatalogName != "VI")
            {
                // Authentication is checked only for devices whose catalog name is not "VI"; "VI"
                // devices skip both this step and the license step and go straight to NORMAL.
                ret = CheckAuthorizationRecorder(connbios, row);
                if (ret != DeviceStatus.NORMAL)
                {
                    row.DeviceStatus = ret;
                    return;
                }
            }


            // ライセンス（レコーダのみ）
            if (getInfoData.Item.CatalogName != "VI")
            {
                try
                {
                    // The serial number is fetched through the "Recorder_Serial_Cgi" entry, and a
                    // successful call also counts as passing the license check.
                    row.SerialNo = CgiSender.Instance.CallCgi(connbios, "Recorder_Serial_Cgi", CgiSender.GetRandomValue) as string;
                }
                catch (Exception exp)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Error:" + exp);
                    // A failed call is sorted by the errcode entry in the exception's Data: 1
                    // gives KeyChanged_Change, 2 gives KeyChanged_Limit, 4 gives KeyChanged_Short
                    // and 16 gives EXPIRED_OR_OTHER; any other code, or no code at all, gives
                    // Invalid_License.
                    if (exp?.Data.Contains("errcode") ?? false)
                    {
                        int err = (int)exp?.Data["errcode"];
                        if (err == 1)
                        {
                            row.DeviceStatus = DeviceStatus.KeyChanged_Change;
                        }
                        else if (err == 2)
                        {
                            row.DeviceStatus = DeviceStatus.KeyChanged_Limit;
                        }
                        else if (err == 4)
                        {
                            row.DeviceStatus = DeviceStatus.KeyChanged_Short;
                        }
                        else if (err == 16)
                        {
                            row.DeviceStatus = DeviceStatus.EXPIRED_OR_OTHER;
                        }
                        else
                        {
                            row.DeviceStatus = DeviceStatus.Invalid_License;
                        }
                    }
                    else
                    {
                        row.DeviceStatus = DeviceStatus.Invalid_License;
                    }

                    // On any license failure the MAC address and version are not updated, so they
                    // keep their earlier values.
                    return;
                }
            }

            // NORMAL is set only after every check that applies has passed; the caller relies on
            // this status to clear the offline flag.
            row.DeviceStatus = DeviceStatus.NORMAL;


            // MACアドレスならびにバージョンを格納
            row.MacAddress = getInfoData.Item.MacAddress;
            // The MAC address and version are copied from the GetInfo response only on success.
            row.Version = getInfoData.Item.Version;
        }

        #endregion 機器接続確認機能
    }
}
