/*
 * Drains a shared queue of equipment requests on a background task. For each request it logs in to
 * the recorder over HTTP to obtain a session identifier, then fetches HDD SMART attributes and
 * recording-period information, converts them to database models and stores them. The constructor
 * starts the task at once, and the loop dequeues Data items until DataQueue reports nothing or the
 * token is cancelled, purging rows older than the retention period before each store. Failed
 * fetches go back on the queue with an incremented counter until the configured retry count is
 * reached, after which a record holding the failure result is written instead. Stored SMART values
 * are compared with per-model thresholds, which can produce a hardware error log and a remote
 * notification.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Lorvolin.Bus.Asx.Logic.Equipments.Nx400;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace HDDSMARTInfoService
{
    /// <summary>
    /// Owns one collection task. Callers poll CheckTaskComplete and dispose only after it reports a
    /// final state, because Dispose disposes the task itself. Certificate problems are tracked in a
    /// static list shared by every instance.
    /// </summary>
    public class HDDSMARTInfoCollectThread : IDisposable
    {

        #region 定数
        /// <summary>
        /// HDDSMARTInfo閾値1超過エラー ログ文字列
        /// </summary>
        private const string EF_LOG_THRESHOLD1_EXCEEDED_ERROR = "THRESHOLD 1 EXCEEDED";
        /// <summary>
        /// HDDSMARTInfo閾値2超過エラー ログ文字列
        /// </summary>
        private const string EF_LOG_THRESHOLD2_EXCEEDED_ERROR = "THRESHOLD 2 EXCEEDED";
        #endregion

        #region 変数
        /// <summary>
        /// ハードウェア証明書エラー機器IP
        /// </summary>
        private static List<string> _certificateErrorEquipments = new List<string>();
        /// <summary>
        /// ハードウェア証明書エラー機器IPリスト操作ロック用のオブジェクト
        /// </summary>
        private static object _lockObjectForCertificateError = new object();

        #endregion

        #region メンバー変数
        /// <summary>
        /// HDDSMARTInfo情報取得スレッド
        /// </summary>
        private Task _hddSMARTInfoCollectTask = null;
        /// <summary>
        /// システム設定の保持用
        /// </summary>
        private SystemSettingModel _systemSettingModel = null;
        /// <summary>
        /// リトライ回数
        /// </summary>
        private int _retryCount = 0;
        /// <summary>
        /// ログロック用のオブジェクト
        /// </summary>
        private object _lockObjectForLog = new object();
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="token">キャンセル用トークン</param>
        /// <param name="systemSettingModel">システム設定モデル</param>
        /// <param name="retryCount">リトライ回数</param>
        /// <param name="lockObjectForLog">ログロック用のオブジェクト</param>
        public HDDSMARTInfoCollectThread(CancellationToken token, SystemSettingModel systemSettingModel, int retryCount, object lockObjectForLog)
        {
            // The setting model supplies the proxy address and port and the retention period,
            // which are read on every dequeued item, so it must stay valid for the life of the
            // task.
            this._systemSettingModel = systemSettingModel;
            // Zero has a special meaning in the loop: failures are re-queued with no upper bound.
            // A positive value N allows N re-queues before a failure record is stored.
            this._retryCount = retryCount;
            // Replaces the field's own new object with the caller's lock, so hardware error log
            // writes are serialized with whatever else the caller guards with the same object.
            this._lockObjectForLog = lockObjectForLog;
            // The token is passed to the Task constructor as well as to the delegate, so a token
            // already cancelled before Start leaves the task Canceled without running the loop.
            // AttachedToParent makes an enclosing parent task wait for this one.
            _hddSMARTInfoCollectTask =
                new Task(() => HDDSMARTInfoCollectThreadFunc(token),
                    token,
                    TaskCreationOptions.AttachedToParent);
            // Started inside the constructor, so the loop is already running when the object is
            // returned; there is no separate start call.
            _hddSMARTInfoCollectTask.Start();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// スレッド完了チェック
        /// </summary>
        /// <returns>スレッド完了結果</returns>
        public bool CheckTaskComplete()
        {
            // Canceled, RanToCompletion and Faulted are the three final TaskStatus values, so true
            // means the loop has ended for any reason, including an unhandled exception.
            bool result = false;
            if (_hddSMARTInfoCollectTask.Status == TaskStatus.Canceled ||
                _hddSMARTInfoCollectTask.Status == TaskStatus.RanToCompletion ||
                _hddSMARTInfoCollectTask.Status == TaskStatus.Faulted)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region HDDSMARTInfo情報取得スレッド関数

        /// <summary>
        /// HDDSMARTInfo情報取得スレッド関数
        /// </summary>
        /// <param name="token">キャンセル用トークン</param>
        private void HDDSMARTInfoCollectThreadFunc(CancellationToken token)
        {
            // This initial instance is replaced by the out argument of Dequeue on every iteration.
            Data targetData = new Data();
            // The loop runs while Dequeue returns true. Items re-enqueued further down come back
            // through this same call, possibly after items for other equipment.
            while (DataQueue.Dequeue(out targetData))
            {
                // Cancellation is checked only once per dequeued item, and an item taken at that
                // moment is not processed.
                if (token.IsCancellationRequested == true)
                {
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoCollectThread.HDDSMARTInfoCollectThreadFunc()", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LV_03_INFO, "HDDSMARTInfo情報取得スレッドキャンセル");
                    // Throwing OperationCanceledException with the same token the task was created
                    // with moves the task to Canceled rather than Faulted, which CheckTaskComplete
                    // treats as finished.
                    token.ThrowIfCancellationRequested();
                    break;
                }
                // Both stage results start as Success. A stage that is not requested for this
                // item, or is skipped because the session step failed, therefore does not trigger
                // the retry branch by itself.
                HDDSmartResult getInfoResult = HDDSmartResult.Success;
                HDDSmartResult getRecordingInfo = HDDSmartResult.Success;
                string csid = string.Empty;
                int certificateError = 0;
                // Starts as ExecutionError and is overwritten by whichever sender is called below.
                // Its value alone decides whether any data fetch is attempted.
                HDDSmartResult iPProGetInfoResult = HDDSmartResult.ExecutionError;
                //機器リストと実際に情報取得を行う機器が異なる場合はNuシリーズ以外と判定する。
                if (Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNuSeries(targetData.TargetEqModel.CatalogName)
                    || Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNxHighendSeries(targetData.TargetEqModel.CatalogName))
                {
                    //Nuシリーズ
                    iPProGetInfoResult = Lorvolin.Bus.Asx.Logic.Equipments.briveBex.HDDSmartInfoCgiSenderForNu.AcquireRecorderCSID(targetData.TargetEqModel.IPAddress,
                                                        targetData.TargetEqModel.HttpPortNo,
                                                        targetData.TargetEqModel.EquipmentLoginId,
                                                        Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(targetData.TargetEqModel.EquipmentLoginPass),
                                                        targetData.TargetEqModel.UseHttpFlag,
                                                        targetData.TargetEqModel.UseHttpFlag ? _systemSettingModel.HttpProxyAddress != null ? _systemSettingModel.HttpProxyAddress : string.Empty : string.Empty,
                                                        targetData.TargetEqModel.UseHttpFlag ? _systemSettingModel.HttpProxyPortNo : 0,
                                                        targetData.TargetEqModel.SslFlag,
                                                        out csid,
                                                        out certificateError);
                }
                else
                {
                    //Nuシリーズ以外
                    iPProGetInfoResult = Lorvolin.Bus.Asx.Logic.Equipments.Nx400.HDDSmartInfoCgiSender.AcquireRecorderCSID(targetData.TargetEqModel.IPAddress,
                                                                                                targetData.TargetEqModel.HttpPortNo,
                                                                                                targetData.TargetEqModel.EquipmentLoginId,
                                                                                                Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(targetData.TargetEqModel.EquipmentLoginPass),
                                                                                                targetData.TargetEqModel.UseHttpFlag,
                                                                                                targetData.TargetEqModel.UseHttpFlag ? _systemSettingModel.HttpProxyAddress != null ? _systemSettingModel.HttpProxyAddress : string.Empty : string.Empty,
                                                                                                targetData.TargetEqModel.UseHttpFlag ? _systemSettingModel.HttpProxyPortNo : 0,
                                                                                                targetData.TargetEqModel.SslFlag,
                                                                                                out csid,
                                                                                                out certificateError);
                }
                //証明書エラーが発生した機器にWriteAPLog
                if (certificateError > 0 && (!_certificateErrorEquipments.Contains(targetData.TargetEqModel.IPAddress)))
                {
                    // certificateError is an out value from the session call. Values 1 to 4
                    // produce a warning text, and any other positive value is still added to the
                    // list below without a log line, so that address is not logged later either.
                    WriteApLog(certificateError, targetData.TargetEqModel.IPAddress);
                    // The list is static and shared by every instance, and additions are made
                    // under the shared lock object. Nothing in this class removes entries, so an
                    // address already in the list is not reported again while the process runs.
                    lock (_lockObjectForCertificateError)
                    {
                        _certificateErrorEquipments.Add(targetData.TargetEqModel.IPAddress);
                    }
                }

                //HDDSMARTInfo情報取得、格納
                DeleteExpiredData();
                // A failed session step skips both fetches entirely; csid is only meaningful when
                // this call succeeded.
                if (iPProGetInfoResult == HDDSmartResult.Success)
                {
                    // Both and HDDSmart request the SMART stage. A retry created after the SMART
                    // part was already stored arrives as RecodingInfo and skips this block.
                    if (targetData.InfoType == Data.GetInfoType.Both ||
                        targetData.InfoType == Data.GetInfoType.HDDSmart)
                    {
                        //抽出条件＝ＩＳＯ＋ＩＥＣ＋ＡＴＡ＋ＳＭＡＲＴ情報
                        Dictionary<int, List<HDDSmartInfoCGIData>> iPProHddSmartInfoCGIDataListNotConvert = null;
                        // Passes the csid from the session step. The builder called next only
                        // iterates the returned dictionary when the result is Success and ignores
                        // it for any other result.
                        getInfoResult = GetHDDSmartInfo(targetData.TargetEqModel, csid, out iPProHddSmartInfoCGIDataListNotConvert);
                        // Stores when the fetch succeeded, or when retries are exhausted, in which
                        // case a single failure record is stored. Example with _retryCount 3:
                        // failed attempts with RetryCount 0, 1 and 2 skip this block and are
                        // re-queued, and the attempt with RetryCount 3 stores the failure. With
                        // _retryCount 0 the second clause is always false, so only successes are
                        // stored.
                        if (getInfoResult == HDDSmartResult.Success || (_retryCount <= targetData.RetryCount && _retryCount != 0))
                        {
                            // On Success this yields one model per dictionary entry; otherwise it
                            // yields one model holding only the equipment ID, result code and
                            // time.
                            List<HDDSmartInfoDataModel> registrationHDDSmartInfoList = CreatRegistrationHDDSmartInfoList(iPProHddSmartInfoCGIDataListNotConvert,
                                                                                                                targetData.TargetEqModel.EquipmentId,
                                                                                                                getInfoResult,
                                                                                                                targetData.GetTime);
                            // The database helper is disposable and created for each write, so
                            // nothing stays open between items.
                            using (HDDSmartInfo hddSmartInfo = new HDDSmartInfo())
                            {
                                hddSmartInfo.SetHDDSmartInfoDataList(registrationHDDSmartInfoList);
                                // Once the SMART part is stored, a Both item is narrowed to
                                // RecodingInfo. The block below still runs in this pass, and if
                                // the recording fetch then fails and the item is re-queued, the
                                // retry fetches only recording information.
                                if (targetData.InfoType == Data.GetInfoType.Both)
                                {
                                    targetData.InfoType = Data.GetInfoType.RecodingInfo;
                                }
                            }
                            // Threshold checks run on the stored models, including a failure
                            // record, which has no model name set from CGI rows and so normally
                            // matches no advanced setting.
                            EventNotificationFunc(registrationHDDSmartInfoList);
                        }
                    }
                    // The item is still Both here only when the SMART block above did not store
                    // (fetch failed with retries left). RecodingInfo covers both a narrowed Both
                    // item and a retry that only needs recording data.
                    if (targetData.InfoType == Data.GetInfoType.Both ||
                            targetData.InfoType == Data.GetInfoType.RecodingInfo)
                    {
                        List<HDDRecordingInfoData> HDDRecordingInfoList = null;
                        // Uses the csid obtained at the top of this iteration; every retry obtains
                        // a fresh one from its own session step.
                        getRecordingInfo = GetHDDRecordingInfo(targetData.TargetEqModel, csid, out HDDRecordingInfoList);
                        // Same storing rule as the SMART stage: success, or the retry limit
                        // reached with a non-zero _retryCount.
                        if (getRecordingInfo == HDDSmartResult.Success || (_retryCount <= targetData.RetryCount && _retryCount != 0))
                        {
                            // On Success this yields one model per recording entry; otherwise it
                            // yields one failure model.
                            List<HDDRecordingInfoDataModel> registrationHDDRecordingInfoList = CreatRegistrationHDDRecordingInfoList(HDDRecordingInfoList,
                                                                                                                    targetData.TargetEqModel.EquipmentId,
                                                                                                                    getRecordingInfo,
                                                                                                                    targetData.GetTime);
                            using (HDDRecordingInfo hddRecordingInfo = new HDDRecordingInfo())
                            {
                                hddRecordingInfo.SetHDDRecordingInfoDataList(registrationHDDRecordingInfoList);
                                // The item is Both here only when SMART failed with retries
                                // remaining. Narrowing it to HDDSmart means the re-queued item
                                // repeats only the SMART fetch, since the recording data is
                                // already stored.
                                if (targetData.InfoType == Data.GetInfoType.Both)
                                {
                                    targetData.InfoType = Data.GetInfoType.HDDSmart;
                                }
                            }
                        }
                    }
                }
                //情報取得失敗時のリトライ処理
                if ((iPProGetInfoResult != HDDSmartResult.Success || getInfoResult != HDDSmartResult.Success || getRecordingInfo != HDDSmartResult.Success) &&
                    (_retryCount > targetData.RetryCount || _retryCount == 0))
                {
                    //リトライ回数を1プラスする
                    targetData.RetryCount++;
                    //対象とするデータをキューに追加
                    if (DataQueue.Enqueue(targetData) == false)
                    {
                        //エラーの場合はエラー終了状態で登録
                        Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoCollectThread.HDDSMARTInfoCollectThreadFunc()", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LV_03_INFO,
                            string.Format("対象機器リストに追加失敗による強制削除データ登録 機器ID：{0}", targetData.TargetEqModel.EquipmentId));
                        // When the queue refuses the re-queued item, the item is finished here
                        // with failure records carrying RegisteredListForcedDeletion for every
                        // stage it still requests.
                        RegisterErrorData(targetData, HDDSmartResult.RegisteredListForcedDeletion);
                    }
                }
                //情報取得失敗時リトライ回数以上のエラー終了処理
                else if (iPProGetInfoResult != HDDSmartResult.Success && _retryCount <= targetData.RetryCount)
                {
                    // Reached only when the session step failed on the final allowed attempt.
                    // SMART or recording failures at that point were already stored as failure
                    // records in the blocks above. With _retryCount 0 this branch cannot run,
                    // because the retry branch always takes the failure first.
                    Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoCollectThread.HDDSMARTInfoCollectThreadFunc()", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.LV_03_INFO,
                        string.Format("リトライ回数以上のデータ登録 機器ID：{0}", targetData.TargetEqModel.EquipmentId));
                    //リトライ回数以上の場合はエラー終了状態で登録
                    RegisterErrorData(targetData, iPProGetInfoResult);
                }
                //同じ機器の情報取得が連続に行われないように10ms待機する
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// HDDSmartInfo情報取得処理
        /// </summary>
        /// <param name="eqInfo"></param>
        /// <returns></returns>
        private HDDSmartResult GetHDDSmartInfo(EquipmentModel eqInfo,
                                                string csid,
                                                out Dictionary<int, List<HDDSmartInfoCGIData>> hddSmartInfoCgiDataDic)
        {
            // Cleared first, so the out parameter is assigned before a sender is chosen.
            hddSmartInfoCgiDataDic = null;
            // The series test below matches the one used for the session step, so the csid always
            // comes from the same sender class that now consumes it.
            HDDSmartResult result = HDDSmartResult.ExecutionError;
            //機器リストと実際に情報取得を行う機器が異なる場合はNuシリーズ以外と判定する。
            if (NxSeriesCommon.IsNuSeries(eqInfo.CatalogName) ||
                NxSeriesCommon.IsNxHighendSeries(eqInfo.CatalogName))
            {
                //Nuシリーズ
                result = HDDSmartInfoCgiSenderForNu.AcquireHDDSmartInfoCSV(eqInfo.IPAddress,
                                                        eqInfo.HttpPortNo,
                                                        eqInfo.EquipmentLoginId,
                                                        Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(eqInfo.EquipmentLoginPass),
                                                        eqInfo.UseHttpFlag,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyAddress != null ? _systemSettingModel.HttpProxyAddress : string.Empty : string.Empty,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyPortNo : 0,
                                                        eqInfo.SslFlag,
                                                        csid,
                                                        out hddSmartInfoCgiDataDic);
            }
            else
            {
                //Nuシリーズ以外
                result = HDDSmartInfoCgiSender.AcquireHDDSmartInfoCSV(eqInfo.IPAddress,
                                                        eqInfo.HttpPortNo,
                                                        eqInfo.EquipmentLoginId,
                                                        Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(eqInfo.EquipmentLoginPass),
                                                        eqInfo.UseHttpFlag,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyAddress != null ? _systemSettingModel.HttpProxyAddress : string.Empty : string.Empty,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyPortNo : 0,
                                                        eqInfo.SslFlag,
                                                        csid,
                                                        out hddSmartInfoCgiDataDic);
            }
            // Returns the sender's result unchanged; the caller makes the retry decision.
            return result;
        }

        /// <summary>
        /// HDDSmartInfo情報登録用のデータモデルを作成する処理
        /// </summary>
        private List<HDDSmartInfoDataModel> CreatRegistrationHDDSmartInfoList(Dictionary<int, List<HDDSmartInfoCGIData>> hddSmartInfoCgiDataList,
                                                                                int equipmentID,
                                                                                HDDSmartResult getInfoResult,
                                                                                DateTime getInfoTime)
        {
            // On the failure path the list holds exactly one model. On success it holds one model
            // per dictionary entry, so an empty dictionary gives an empty list.
            List<HDDSmartInfoDataModel> registrationHddSmartInfoList = new List<HDDSmartInfoDataModel>();
            // 成功の場合も失敗の場合も情報が取れないときは、１レコードにして、DB登録をする
            if (getInfoResult == HDDSmartResult.Success)
            {
                // Each dictionary entry becomes one model, and its integer key is not copied into
                // the model.
                foreach (KeyValuePair<int, List<HDDSmartInfoCGIData>> hddSmartInfoCgi in hddSmartInfoCgiDataList)
                {
                    // Every model built in one call gets the same equipment ID, result and time,
                    // so all rows from one fetch share a timestamp.
                    HDDSmartInfoDataModel regHddSmartInfo = new HDDSmartInfoDataModel();
                    regHddSmartInfo.EquipmentID = equipmentID;
                    regHddSmartInfo.GetInfoResult = (int)getInfoResult;
                    regHddSmartInfo.GetInfoTime = getInfoTime;
                    // Each CGI row is tested against all three names and then also as an ID row.
                    // One row can therefore set a named field and an ID field if both its name and
                    // its ID qualify.
                    foreach (var hddSmartInfoCGIData in hddSmartInfoCgi.Value)
                    {
                        // Exact, case-sensitive match. A later row with the same name overwrites
                        // the earlier value.
                        if (hddSmartInfoCGIData.ItemName.Equals("Item"))
                        {
                            regHddSmartInfo.ItemName = hddSmartInfoCGIData.ItemValue;
                        }
                        if (hddSmartInfoCGIData.ItemName.Equals("Model"))
                        {
                            regHddSmartInfo.ModelName = hddSmartInfoCGIData.ItemValue;
                        }
                        // The RAID count uses the same hex parser, and an unparsable value leaves
                        // RaidErrorCount at its default.
                        if (hddSmartInfoCGIData.ItemName.Equals("RAID Error Count"))
                        {
                            int convertValue = 0;
                            if (ConvertHexStringToDecimal(hddSmartInfoCGIData.ItemValue, out convertValue))
                            {
                                regHddSmartInfo.RaidErrorCount = convertValue;
                            }
                        }

                        // Rows whose ID does not start with 0x, such as the name rows, fail here
                        // and are skipped for ID mapping.
                        int id = 0;
                        if (ConvertHexStringToDecimal(hddSmartInfoCGIData.ID, out id))
                        {
                            int value = 0;
                            // Only rows where both the ID and the value parse are stored. For
                            // example, a value of 0x0000_0000_0032(50) becomes 50.
                            if (ConvertHexStringToDecimal(hddSmartInfoCGIData.ItemValue, out value))
                            {
                                // Twenty-four IDs have dedicated properties. These are the same
                                // IDs that GetIDValueOfSpecifiedHDDSmartInfo can read back for
                                // threshold checks.
                                switch (id)
                                {
                                    case 1: regHddSmartInfo.ID1 = value; break;
                                    case 3: regHddSmartInfo.ID3 = value; break;
                                    case 4: regHddSmartInfo.ID4 = value; break;
                                    case 5: regHddSmartInfo.ID5 = value; break;
                                    case 7: regHddSmartInfo.ID7 = value; break;
                                    case 9: regHddSmartInfo.ID9 = value; break;
                                    case 10: regHddSmartInfo.ID10 = value; break;
                                    case 11: regHddSmartInfo.ID11 = value; break;
                                    case 12: regHddSmartInfo.ID12 = value; break;
                                    case 13: regHddSmartInfo.ID13 = value; break;
                                    case 184: regHddSmartInfo.ID184 = value; break;
                                    case 187: regHddSmartInfo.ID187 = value; break;
                                    case 188: regHddSmartInfo.ID188 = value; break;
                                    case 192: regHddSmartInfo.ID192 = value; break;
                                    case 193: regHddSmartInfo.ID193 = value; break;
                                    case 194: regHddSmartInfo.ID194 = value; break;
                                    case 195: regHddSmartInfo.ID195 = value; break;
                                    case 196: regHddSmartInfo.ID196 = value; break;
                                    case 197: regHddSmartInfo.ID197 = value; break;
                                    case 198: regHddSmartInfo.ID198 = value; break;
                                    case 199: regHddSmartInfo.ID199 = value; break;
                                    case 200: regHddSmartInfo.ID200 = value; break;
                                    case 202: regHddSmartInfo.ID202 = value; break;
                                    case 220: regHddSmartInfo.ID220 = value; break;
                                    default:
                                        // Other IDs are appended as ID{id}_{value}, separated by
                                        // commas. Rows with ID 2 value 5 and ID 8 value 0 give
                                        // ID2_5,ID8_0. The threshold check does not read this
                                        // string, so these IDs always compare as 0 there.
                                        if (!string.IsNullOrEmpty(regHddSmartInfo.OtherIdInfo))
                                        {
                                            regHddSmartInfo.OtherIdInfo += ",";
                                        }
                                        regHddSmartInfo.OtherIdInfo += string.Format("ID{0}_{1}", id, value);
                                        break;
                                }
                            }
                        }
                    }
                    // Added after all rows of the entry are processed, so the model carries the
                    // last value seen for each field.
                    registrationHddSmartInfoList.Add(regHddSmartInfo);
                }
            }
            else
            {
                // Failure record: only equipment ID, result and time are set, and every other
                // property is left as the model's constructor leaves it.
                HDDSmartInfoDataModel regHddSmartInfo = new HDDSmartInfoDataModel();
                regHddSmartInfo.EquipmentID = equipmentID;
                regHddSmartInfo.GetInfoResult = (int)getInfoResult;
                regHddSmartInfo.GetInfoTime = getInfoTime;
                registrationHddSmartInfoList.Add(regHddSmartInfo);
            }
            return registrationHddSmartInfoList;
        }

        /// <summary>
        /// イベント通知機能のメイン処理
        /// </summary>
        private void EventNotificationFunc(List<HDDSmartInfoDataModel> regHDDSmartInfoDataList)
        {
            // Advanced settings are re-read from the database on every call, so threshold changes
            // take effect on the next stored fetch without restarting the task.
            Dictionary<string, List<HDDAdvancedSettingModel>> registeredHDDAdvSettingDataList = null;
            using (HDDAdvancedSetting hddAdvancedSetting = new HDDAdvancedSetting())
            {
                hddAdvancedSetting.GetHDDAdvancedSetting(out registeredHDDAdvSettingDataList);
            }
            // HDD詳細設定が0件の場合は処理を抜けて終了
            if (registeredHDDAdvSettingDataList != null && registeredHDDAdvSettingDataList.Count > 0)
            {
                // Message settings are loaded only when there is at least one advanced setting. A
                // null list is tolerated below and leads to the fixed-phrase fallback.
                List<HDDThresholdMessageSettingModel> HDDThresholdMessageSettingModelList = null;
                using (HDDThresholdMessageSetting HDDThresholdMessageSetting = new HDDThresholdMessageSetting())
                {
                    HDDThresholdMessageSetting.GetHDDThresholdMessageSetting(out HDDThresholdMessageSettingModelList);
                }
                // Each stored model is checked independently, so a single fetch can raise several
                // events.
                foreach (HDDSmartInfoDataModel hddSmartInfoData in regHDDSmartInfoDataList)
                {
                    // Keys are treated as model-name prefixes, and the first matching key in the
                    // dictionary's enumeration order wins. For a model name ABC123, keys AB and
                    // ABC both match, and whichever enumerates first is used. A null model name or
                    // no match yields the default pair, whose Value is null.
                    KeyValuePair<string, List<HDDAdvancedSettingModel>> hddAdvData = registeredHDDAdvSettingDataList.FirstOrDefault(x => hddSmartInfoData.ModelName != null && hddSmartInfoData.ModelName.StartsWith(x.Key));
                    // HDD詳細設定にモデル名の登録がない場合は処理を抜ける
                    if (hddAdvData.Value != null && hddAdvData.Value.Count > 0)
                    {
                        // Each setting row names one ID and carries two thresholds, each with its
                        // own warning flag.
                        foreach (HDDAdvancedSettingModel hddAdvDataItem in hddAdvData.Value)
                        {
                            // 閾値1、2のチェック
                            bool threshold1Check = hddAdvDataItem.Threshold1 < GetIDValueOfSpecifiedHDDSmartInfo(hddSmartInfoData, hddAdvDataItem.ID);
                            // Both checks are strict greater-than comparisons of the same value.
                            // With Threshold1 50 and Threshold2 40, a value of 45 exceeds only
                            // threshold 2 and 60 exceeds both; a value equal to a threshold does
                            // not count.
                            bool threshold2Check = hddAdvDataItem.Threshold2 < GetIDValueOfSpecifiedHDDSmartInfo(hddSmartInfoData, hddAdvDataItem.ID);
                            // Nothing happens for this row when neither threshold is exceeded.
                            if (threshold1Check || threshold2Check == true)
                            {
                                bool eventNotifySetting = false;
                                // When both are exceeded, threshold 1 is reported if it is the
                                // higher threshold or if only Warning1 is set; otherwise threshold
                                // 2 is reported. With 50/40, a value of 60 reports threshold 1.
                                // With 40/50 and both warnings set, 60 reports threshold 2.
                                if (threshold1Check && threshold2Check)
                                {
                                    if (hddAdvDataItem.Threshold1 > hddAdvDataItem.Threshold2 || hddAdvDataItem.Warning1 && !hddAdvDataItem.Warning2)
                                    {
                                        eventNotifySetting = true;
                                    }
                                }
                                else if (threshold1Check)
                                {
                                    // Only threshold 1 is exceeded here. The only-threshold-2 case
                                    // leaves the flag false and takes the threshold-2 path.
                                    eventNotifySetting = true;
                                }
                                string eventLog = "";
                                string noticeMessage = "";
                                // The displayed item name comes from the XML ID-to-name table when
                                // it contains this ID, and otherwise from the model's Item row.
                                string noticeItemName = HDDSmartInfoXmlManager.Instance.IdItemNameList.ContainsKey(hddAdvDataItem.ID) ?
                                                            HDDSmartInfoXmlManager.Instance.IdItemNameList[hddAdvDataItem.ID] :
                                                                hddSmartInfoData.ItemName;
                                // Stays null unless the fixed phrase is used, in which case it
                                // carries the item name as the only parameter.
                                string[] NoticeMessageParameter = null;
                                bool IsNoticeMessageFeixedPhrase = false;
                                //閾値1の判定
                                if (eventNotifySetting)
                                {
                                    // The log text is the item name, a space and the threshold-1
                                    // constant.
                                    eventLog = noticeItemName + " " + EF_LOG_THRESHOLD1_EXCEEDED_ERROR;
                                    //HDDThresholdMessageSettingModelにテキストが登録されているか(入力されていて空ではない)
                                    if (HDDThresholdMessageSettingModelList != null && HDDThresholdMessageSettingModelList.Count > 0)
                                    {
                                        // The first message setting with the same ID supplies the
                                        // text. If its ThresholdMessage1 is null or empty, the
                                        // fixed phrase below is used instead.
                                        foreach (HDDThresholdMessageSettingModel HDDThresholdMessageSettingModel in HDDThresholdMessageSettingModelList)
                                        {
                                            if (HDDThresholdMessageSettingModel.ID == hddAdvDataItem.ID)
                                            {
                                                noticeMessage = HDDThresholdMessageSettingModel.ThresholdMessage1;
                                                IsNoticeMessageFeixedPhrase = false;
                                                break;
                                            }
                                        }
                                    }
                                    // THRESHOLD_1_EXCEEDED_MESSAGE is sent with the flag true and
                                    // the item name as parameter. User text is sent with the flag
                                    // false and no parameters.
                                    if (string.IsNullOrEmpty(noticeMessage))
                                    {
                                        noticeMessage = "THRESHOLD_1_EXCEEDED_MESSAGE";
                                        NoticeMessageParameter = new string[] { noticeItemName };
                                        IsNoticeMessageFeixedPhrase = true;
                                    }
                                }
                                else
                                {
                                    // Mirrors the threshold-1 path, using the threshold-2 constant
                                    // and ThresholdMessage2.
                                    eventLog = noticeItemName + " " + EF_LOG_THRESHOLD2_EXCEEDED_ERROR;
                                    //HDDThresholdMessageSettingModelにテキストが登録されているか(入力されていて空ではない)
                                    if (HDDThresholdMessageSettingModelList != null && HDDThresholdMessageSettingModelList.Count > 0)
                                    {
                                        foreach (HDDThresholdMessageSettingModel HDDThresholdMessageSettingModel in HDDThresholdMessageSettingModelList)
                                        {
                                            if (HDDThresholdMessageSettingModel.ID == hddAdvDataItem.ID)
                                            {
                                                noticeMessage = HDDThresholdMessageSettingModel.ThresholdMessage2;
                                                IsNoticeMessageFeixedPhrase = false;
                                                break;
                                            }
                                        }
                                    }
                                    // Same fallback as for threshold 1, using the THRESHOLD_2 key
                                    // and the item name as parameter.
                                    if (string.IsNullOrEmpty(noticeMessage))
                                    {
                                        noticeMessage = "THRESHOLD_2_EXCEEDED_MESSAGE";
                                        NoticeMessageParameter = new string[] { noticeItemName };
                                        IsNoticeMessageFeixedPhrase = true;
                                    }
                                }
                                // 警告なチェックがついている場合のみ
                                if ((eventNotifySetting && hddAdvDataItem.Warning1) || (!eventNotifySetting && hddAdvDataItem.Warning2))
                                {
                                    //ハードウェアエラーログと通知情報取得(自動解除しない)
                                    using (LogInfo logInfo = new LogInfo())
                                    {
                                        // The lock object comes from the constructor, so writes
                                        // from every holder of the same object are serialized.
                                        lock (_lockObjectForLog)
                                        {
                                            // Time is passed as UTC, plus the DST flag of the
                                            // local time and the base UTC offset in minutes; for a
                                            // UTC+9 zone the offset argument is 540. BaseUtcOffset
                                            // excludes any daylight adjustment, which the separate
                                            // flag carries.
                                            logInfo.AddHardwareErrorLog(hddSmartInfoData.GetInfoTime.ToUniversalTime(), eventLog,
                                                hddSmartInfoData.EquipmentID, 0,
                                                hddSmartInfoData.GetInfoTime.IsDaylightSavingTime(),
                                                (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes, 0, 0);
                                        }
                                    }
                                    //IFMainServiceが起動済みの場合のみ通知処理を行う。
                                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                                    {
                                        // Fetches the remote object by the same name just checked.
                                        // When that check fails, the event is recorded only in the
                                        // hardware error log.
                                        MainAPRemoteObject remote = (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject");
                                        // Sends the message chosen above, the fixed-phrase flag
                                        // and its parameters. The item name sent is the model's
                                        // Item row value, not the XML name used in the log text.
                                        MainAPRemoteObjectWrapper.NotifyHardwareError(remote, hddSmartInfoData.GetInfoTime.ToUniversalTime(),
                                                            (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes,
                                                            hddSmartInfoData.GetInfoTime.IsDaylightSavingTime(),
                                                            hddSmartInfoData.EquipmentID, 0, noticeMessage, 0, 0,
                                                            hddSmartInfoData.ItemName, true, IsNoticeMessageFeixedPhrase, NoticeMessageParameter);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// HDD SMART情報からユーザーモードで指定されたIDの値を取得する
        /// </summary>
        /// <param name="hddSmartInfoDataModel"> ハードディスク SMART 情報をサービス内部で保持するデータ モデル</param>
        /// <param name="targetID">ID</param>
        private int GetIDValueOfSpecifiedHDDSmartInfo(HDDSmartInfoDataModel hddSmartInfoDataModel, int targetID)
        {
            // Defaults to 0, which is returned for any ID not listed, including the IDs listed
            // with an empty case.
            int value = 0;
            // -1 selects RaidErrorCount. The other mapped IDs match the dedicated properties
            // filled by CreatRegistrationHDDSmartInfoList.
            switch (targetID)
            {
                //RAIDエラー枚数
                case -1: value = hddSmartInfoDataModel.RaidErrorCount; break;
                //Read Error Rate
                case 1: value = hddSmartInfoDataModel.ID1; break;
                case 3: value = hddSmartInfoDataModel.ID3; break;
                //Start/Stop Count
                case 4: value = hddSmartInfoDataModel.ID4; break;
                //Reallocation Sector Count
                case 5: value = hddSmartInfoDataModel.ID5; break;
                case 7: value = hddSmartInfoDataModel.ID7; break;
                //Power-On Hours
                case 9: value = hddSmartInfoDataModel.ID9; break;
                //Spin Retry Count
                case 10: value = hddSmartInfoDataModel.ID10; break;
                case 11: value = hddSmartInfoDataModel.ID11; break;
                case 12: value = hddSmartInfoDataModel.ID12; break;
                case 13: value = hddSmartInfoDataModel.ID13; break;
                case 184: value = hddSmartInfoDataModel.ID184; break;
                //Reported Uncorrectable Sector Count
                case 187: value = hddSmartInfoDataModel.ID187; break;
                //Command Timeout
                case 188: value = hddSmartInfoDataModel.ID188; break;
                case 192: value = hddSmartInfoDataModel.ID192; break;
                case 193: value = hddSmartInfoDataModel.ID193; break;
                //Temperature Celsius
                case 194: value = hddSmartInfoDataModel.ID194; break;
                //Hardware ECC Recovered
                case 195: value = hddSmartInfoDataModel.ID195; break;
                case 196: value = hddSmartInfoDataModel.ID196; break;
                //Current Pending Sector Count
                case 197: value = hddSmartInfoDataModel.ID197; break;
                //Off-Line Uncorrectable Sector Count
                case 198: value = hddSmartInfoDataModel.ID198; break;
                //UltraDMA CRC Error Count
                case 199: value = hddSmartInfoDataModel.ID199; break;
                case 200: value = hddSmartInfoDataModel.ID200; break;
                case 202: value = hddSmartInfoDataModel.ID202; break;
                case 220: value = hddSmartInfoDataModel.ID220; break;
                // ID=0は使われていない
                case 0: break;
                case 2: break;
                case 6: break;
                case 8: break;
                case 185: break;
                case 186: break;
                case 189: break;
                case 190: break;
                case 191: break;
                case 201: break;
            }
            // A setting for an unmapped ID compares its thresholds against 0, so it only fires
            // when a threshold is negative.
            return value;
        }

        /// <summary>
        /// HDD録画情報取得処理
        /// </summary>
        /// <param name="eqInfo"></param>
        /// <returns></returns>
        private HDDSmartResult GetHDDRecordingInfo(EquipmentModel eqInfo,
                                                    string csid,
                                                    out List<HDDRecordingInfoData> hddRecordingInfoDataList)
        {
            // Cleared first, so the out list is assigned before a sender is chosen.
            hddRecordingInfoDataList = null;
            // The same series test as the session step picks the sender class, keeping the csid
            // paired with its own sender.
            HDDSmartResult result = HDDSmartResult.ExecutionError;
            //機器リストと実際に情報取得を行う機器が異なる場合はNuシリーズ以外と判定する。
            if (NxSeriesCommon.IsNuSeries(eqInfo.CatalogName) ||
                NxSeriesCommon.IsNxHighendSeries(eqInfo.CatalogName))
            {
                //Nuシリーズ
                result = HDDSmartInfoCgiSenderForNu.AcquireHDDSmartInfoRecordingInfo(eqInfo.IPAddress,
                                                        eqInfo.HttpPortNo,
                                                        eqInfo.EquipmentLoginId,
                                                        Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(eqInfo.EquipmentLoginPass),
                                                        eqInfo.UseHttpFlag,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyAddress != null ? _systemSettingModel.HttpProxyAddress : string.Empty : string.Empty,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyPortNo : 0,
                                                        eqInfo.SslFlag,
                                                        csid,
                                                        out hddRecordingInfoDataList);
            }
            else
            {
                //Nuシリーズ以外
                result = HDDSmartInfoCgiSender.AcquireHDDSmartInfoRecordingInfo(eqInfo.IPAddress,
                                                        eqInfo.HttpPortNo,
                                                        eqInfo.EquipmentLoginId,
                                                        Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(eqInfo.EquipmentLoginPass),
                                                        eqInfo.UseHttpFlag,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyAddress != null ? _systemSettingModel.HttpProxyAddress : string.Empty : string.Empty,
                                                        eqInfo.UseHttpFlag ? _systemSettingModel.HttpProxyPortNo : 0,
                                                        eqInfo.SslFlag,
                                                        csid,
                                                        out hddRecordingInfoDataList);
            }
            return result;
        }

        /// <summary>
        /// HDDRecordingInfo情報登録用のデータモデルを作成する処理
        /// </summary>
        private List<HDDRecordingInfoDataModel> CreatRegistrationHDDRecordingInfoList(List<HDDRecordingInfoData> hddRecordingInfoList,
                                                                                        int equipmentID,
                                                                                        HDDSmartResult getInfoResult,
                                                                                        DateTime getInfoTime)
        {
            // As with the SMART builder, a failure yields exactly one model and success yields one
            // model per list element.
            List<HDDRecordingInfoDataModel> registrationRecordingInfoList = new List<HDDRecordingInfoDataModel>();
            // 成功の場合も失敗の場合も情報が取れないときは、１レコードにして、DB登録をする
            if (getInfoResult == HDDSmartResult.Success)
            {
                // Each list element becomes one row for this equipment, identified by its slot
                // name.
                foreach (HDDRecordingInfoData hddRecordingInfo in hddRecordingInfoList)
                {
                    HDDRecordingInfoDataModel regHddRecordingInfo = new HDDRecordingInfoDataModel();
                    regHddRecordingInfo.EquipmentID = equipmentID;
                    regHddRecordingInfo.HDDSlotName = hddRecordingInfo.Name;
                    // Capacity and free space are stored in their ToString forms, so the model
                    // holds text rather than numbers.
                    regHddRecordingInfo.DiskSize = hddRecordingInfo.Capacity.ToString();
                    regHddRecordingInfo.HDDRemainingCapacity = hddRecordingInfo.FreeSpace.ToString();
                    // Recording start and end times and the valid start and end times are copied
                    // into separate properties without conversion.
                    regHddRecordingInfo.RecordingStartTime = hddRecordingInfo.StartTime;
                    regHddRecordingInfo.RecordingEndTime = hddRecordingInfo.EndTime;
                    regHddRecordingInfo.ActualRecordingStartTime = hddRecordingInfo.ValidStartTime;
                    regHddRecordingInfo.ActualRecordingEndTime = hddRecordingInfo.ValidEndTime;
                    regHddRecordingInfo.GetInfoResult = (int)getInfoResult;
                    regHddRecordingInfo.GetInfoTime = getInfoTime;
                    registrationRecordingInfoList.Add(regHddRecordingInfo);
                }
            }
            else
            {
                // Failure record: slot, sizes and times are not set.
                HDDRecordingInfoDataModel regHddRecordingInfo = new HDDRecordingInfoDataModel();
                regHddRecordingInfo.EquipmentID = equipmentID;
                regHddRecordingInfo.GetInfoResult = (int)getInfoResult;
                regHddRecordingInfo.GetInfoTime = getInfoTime;
                registrationRecordingInfoList.Add(regHddRecordingInfo);
            }
            return registrationRecordingInfoList;
        }

        /// <summary>
        /// 文字列で表現された16進数を、10進数の値に変換を行います。
        /// </summary>
        /// <param name="src">16進値(0xFFFF_FFFFFFFF_(255)のような表現をしている文字列)</param>
        /// <param name="convValue">変換された値</param>
        /// <returns></returns>
        private bool ConvertHexStringToDecimal(string src, out int convValue)
        {
            // Returns false with convValue 0 when nothing qualifies.
            bool result = false;
            convValue = 0;
            // 生データフォーマットの文字列分割をする
            string[] sepVals = src.Split('(');

            // Splitting on '(' turns 0x0000_0000_00FF(255) into 0x0000_0000_00FF and 255).
            for (int cnt = 0; cnt < sepVals.Length; cnt++)
            {
                // The test and the parse use sepVals[0] on every pass, so the result depends only
                // on the text before the first '('. A string without a leading lower-case 0x
                // returns false.
                if (!string.IsNullOrEmpty(sepVals[0]) && sepVals[0].StartsWith("0x"))
                {
                    // (HEX)表記の部分を数値に変換する
                    long longValue;
                    // Drops the 0x prefix and the underscores, then parses the rest as hex:
                    // 0000_0000_00FF becomes 0000000000FF, which is 255. Unparsable text, or
                    // values above uint.MaxValue, fail.
                    if (long.TryParse(sepVals[0].Substring(2).Replace("_", string.Empty), System.Globalization.NumberStyles.AllowHexSpecifier, null, out longValue)
                        && longValue >= 0 && longValue <= uint.MaxValue)
                    {
                        // Values from 0x80000000 to 0xFFFFFFFF wrap to negative ints through the
                        // unchecked cast; for example, 0xFFFFFFFF becomes -1.
                        convValue = unchecked((int)longValue);
                        result = true;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// HDDSmartテーブルのデータ保持期間（HDD保持期間日数）を超えたデータを削除
        /// </summary>
        private void DeleteExpiredData()
        {
            // The retention period is a number of days. A period of 30 deletes rows older than the
            // current local time minus 30 days.
            int convValue = _systemSettingModel.HDDRetentionPeriod;
            DateTime convDate = DateTime.Now.AddDays(-convValue);

            // Both tables are purged with the same cutoff. This runs for every dequeued item,
            // including items whose session step fails.
            using (HDDSmartInfo hddSmartInfo = new HDDSmartInfo())
            {
                hddSmartInfo.DeleteExpiredHDDSmartInfo(convDate);
            }
            using (HDDRecordingInfo hddRecordingInfo = new HDDRecordingInfo())
            {
                hddRecordingInfo.DeleteExpiredRecordingInfo(convDate);
            }
        }

        /// <summary>
        /// テーブル登録
        /// </summary>
        /// <param name="targetData"></param>
        /// <param name="result"></param>
        private void RegisterErrorData(Data targetData, HDDSmartResult result)
        {
            // Writes failure records only for the stages the item still requests. A Both item that
            // was narrowed after one stage was stored gets a record only for the remaining stage.
            if (targetData.InfoType == Data.GetInfoType.Both ||
                targetData.InfoType == Data.GetInfoType.HDDSmart)
            {
                //作成登録用のハードディスク SMART 情報
                List<HDDSmartInfoDataModel> registrationHDDSmartInfoList = CreatRegistrationHDDSmartInfoList(null,
                                                                                                                targetData.TargetEqModel.EquipmentId,
                                                                                                                result,
                                                                                                                targetData.GetTime);
                //HDDSmartテーブルに保存
                using (HDDSmartInfo hddSmartInfo = new HDDSmartInfo())
                {
                    hddSmartInfo.SetHDDSmartInfoDataList(registrationHDDSmartInfoList);
                }
            }

            if (targetData.InfoType == Data.GetInfoType.Both ||
                    targetData.InfoType == Data.GetInfoType.RecodingInfo)
            {
                // Null is passed as the source list. The builder does not read it because, at both
                // call sites, result is never Success.
                List<HDDRecordingInfoDataModel> registrationHDDRecordingInfoList = CreatRegistrationHDDRecordingInfoList(null,
                                                                                                                    targetData.TargetEqModel.EquipmentId,
                                                                                                                    result,
                                                                                                                    targetData.GetTime);
                using (HDDRecordingInfo hddRecordingInfo = new HDDRecordingInfo())
                {
                    hddRecordingInfo.SetHDDRecordingInfoDataList(registrationHDDRecordingInfoList);
                }
            }
        }

        /// <summary>
        /// APLogを出力する
        /// </summary>
        /// <param name="certificateError"></param>
        /// <param name="host"></param>
        private void WriteApLog(int certificateError, string host)
        {
            // Codes 1 to 4 each produce one warning line, and other codes log nothing. The host is
            // appended directly after the text without a separator, for example ExpiredDate
            // followed by the IP address.
            switch (certificateError)
            {
                //サーバー証明書でエラー
                case 1: Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoService", APLog.LogLevel.LV_00_WARNING,
                  "CertificateErrors" + host); break;
                //認証機関の有効期限
                case 2: Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoService", APLog.LogLevel.LV_00_WARNING,
                   "ExpiredDate" + host); break;
                //証明書名の不一致
                case 3: Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoService", APLog.LogLevel.LV_00_WARNING,
                  "NameMismatch" + host); break;
                //SSL通信失敗
                case 4: Lorvolin.Bus.Asx.FW.APLogLib.APLog.Print("HDDSMARTInfoService", APLog.LogLevel.LV_00_WARNING,
                  "HttpsConnectionRefused" + host); break;
            }

        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// とりあえずのDispose処理。
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_hddSMARTInfoCollectTask != null)
                    {
                        // Task.Dispose throws InvalidOperationException when the task is not in a
                        // final state, so Dispose must follow a true result from
                        // CheckTaskComplete.
                        _hddSMARTInfoCollectTask.Dispose();
                        _hddSMARTInfoCollectTask = null;
                    }
                }
                // Set even when disposing is false, although this class only ever calls
                // Dispose(true).
                disposedValue = true;
            }
        }

        /// <summary>
        /// このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        /// </summary>
        public void Dispose()
        {
            // There is no finalizer, so only an explicit Dispose call releases the task.
            Dispose(true);

        }

        #endregion
    }
}
