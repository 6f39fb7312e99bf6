/*
 * Forwards log, alarm, map, network microphone, PC mobile and sequence requests to handlers
 * subscribed on this object, and the methods here hold no logic or data of their own. Each
 * operation has three parts: a public delegate type fixes the handler signature, a public event of
 * that type holds the subscribers, and a public method with the same parameters raises that event
 * and returns its result. The side that does the work must subscribe to each event before a call
 * arrives. If several handlers are subscribed, C# multicast rules apply: they run in order, ref
 * arguments pass from one handler to the next, and the value returned is the last handler's.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PACPA_ASMI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.NetworkMicModel;
using PACXA_ASEI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel;
using PACRA_ASLI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.LogInfoModel;
using PACSA_ASMM = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.MapMonitorInfoModel;
using PACLA_ASSI = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SequenceListModel;
using PCMOR_SETTING_MODEL = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.PCMORSettingModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.Logs の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetNetworkErrorLog
        /// <summary>
        /// NW障害ログ情報取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetNetworkErrorLog2RemoteHandler(bool logAll, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData);

        /// <summary>
        /// NW障害ログ情報取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetNetworkErrorLog2RemoteHandler GetNetworkErrorLog2Remote;

        /// <summary>
        /// NW障害ログ情報取得
        /// </summary>
        public int GetNetworkErrorLog(bool logAll, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData)
        {
            // The event is raised without a null check, so with no subscriber this throws
            // NullReferenceException instead of returning a value. The event name carries a 2
            // suffix that the method name lacks, so handlers must attach to
            // GetNetworkErrorLog2Remote. logData is passed by ref, so a handler can fill the
            // caller's collection or assign a new instance that the caller then receives.
            return this.GetNetworkErrorLog2Remote(logAll, startDate, endDate, ref logData);
        }
        #endregion

        #region GetDatPeriodLog
        /// <summary>
        /// 期間日付ログ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetDatPeriodLogRemoteHandler(bool logAll, int logStatus, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData, ref int logCount, bool restoreFlag);

        /// <summary>
        /// 期間日付ログ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetDatPeriodLogRemoteHandler GetDatPeriodLogRemote;

        /// <summary>
        /// 期間日付ログ取得
        /// </summary>
        public int GetDatPeriodLog(bool logAll, int logStatus, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData, ref int logCount, bool restoreFlag)
        {
            // Unlike GetDatePeriodLog below, this takes startDate and endDate. logAll, logStatus
            // and restoreFlag are passed on unread. Results come back through three channels: the
            // returned int, logData and logCount. If two handlers are subscribed, the second one
            // sees logCount as the first left it.
            return this.GetDatPeriodLogRemote(logAll, logStatus, startDate, endDate, ref logData, ref logCount, restoreFlag);
        }
        #endregion

        #region GetDatePeriodLog
        /// <summary>
        /// 日付別命令ログ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetDatePeriodLogRemoteHandler(bool logAll, int logStatus, ref Collection<PACRA_ASLI> logData, ref int logCount, bool restoreFlag);

        /// <summary>
        /// 日付別命令ログ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetDatePeriodLogRemoteHandler GetDatePeriodLogRemote;

        /// <summary>
        /// 日付別命令ログ取得
        /// </summary>
        public int GetDatePeriodLog(bool logAll, int logStatus, ref Collection<PACRA_ASLI> logData, ref int logCount, bool restoreFlag)
        {
            // Same signature as GetDatPeriodLog minus the two dates. The handler receives only the
            // flags, logStatus and the two ref outputs. The int it returns is passed back
            // unchanged.
            return this.GetDatePeriodLogRemote(logAll, logStatus, ref logData, ref logCount, restoreFlag);
        }
        #endregion

        #region AddAlarmLog
        /// <summary>
        /// アラームログ情報追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddAlarmLogRemoteHandler(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv, bool repFlag, DateTime cameraOutbreakTime, string forceEquipmentName);

        /// <summary>
        /// アラームログ情報追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddAlarmLogRemoteHandler AddAlarmLogRemote;

        /// <summary>
        /// アラームログ情報追加
        /// </summary>
        public void AddAlarmLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv, bool repFlag, DateTime cameraOutbreakTime, string forceEquipmentName)
        {
            // All eleven arguments are forwarded by position. outbreakTime and cameraOutbreakTime
            // are both DateTime, and several ints sit side by side. Swapping two of them in the
            // delegate and not in this call would still compile and silently store values in the
            // wrong fields, so the delegate, event and method must change together.
            this.AddAlarmLogRemote(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, messageId, categoryDiv, repFlag, cameraOutbreakTime, forceEquipmentName);
        }
        #endregion

        #region AddNetworkErrorLog
        /// <summary>
        /// ログ機器NW障害ログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddNetworkErrorLogRemoteHandler(string logContents, int logEquipmentId, int logCameraId);

        /// <summary>
        /// ログ機器NW障害ログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddNetworkErrorLogRemoteHandler AddNetworkErrorLogRemote;

        /// <summary>
        /// ログ機器NW障害ログ追加
        /// </summary>
        public void AddNetworkErrorLog(string logContents, int logEquipmentId, int logCameraId)
        {
            // This overload takes no time or time-zone values and is bound to
            // AddNetworkErrorLogRemote. The six-argument overload below uses a separate event. A
            // service that should record every network error entry must therefore subscribe to
            // both events.
            this.AddNetworkErrorLogRemote(logContents, logEquipmentId, logCameraId);
        }
        #endregion

        #region AddNetworkErrorLog
        /// <summary>
        /// ログ機器NW障害ログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddNetworkErrorLog2RemoteHandler(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone);

        /// <summary>
        /// ログ機器NW障害ログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddNetworkErrorLog2RemoteHandler AddNetworkErrorLog2Remote;

        /// <summary>
        /// ログ機器NW障害ログ追加
        /// </summary>
        public void AddNetworkErrorLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone)
        {
            // C# picks the overload from the argument list. A call with (string, int, int) reaches
            // the overload above. A call beginning with a DateTime lands here and raises
            // AddNetworkErrorLog2Remote with outbreakTime, summerTimesFlag and timeZone included.
            this.AddNetworkErrorLog2Remote(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone);
        }
        #endregion

        #region AddNetworkErrorLogExp
        /// <summary>
        /// ログ機器NW障害ログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddNetworkErrorLogExpRemoteHandler(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, string apparatusName);

        /// <summary>
        /// ログ機器NW障害ログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddNetworkErrorLogExpRemoteHandler AddNetworkErrorLogExpRemote;

        /// <summary>
        /// ログ機器NW障害ログ追加
        /// </summary>
        public void AddNetworkErrorLogExp(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, string apparatusName)
        {
            // Carries the same six values as the DateTime overload of AddNetworkErrorLog, plus
            // apparatusName. It goes through its own event, AddNetworkErrorLogExpRemote, so a
            // handler attached only to the network error log events above never sees these calls.
            this.AddNetworkErrorLogExpRemote(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, apparatusName);
        }
        #endregion

        #region AddHardwareErrorLog
        /// <summary>
        /// ハードエラーログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddHardwareErrorLogRemoteHandler(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv);

        /// <summary>
        /// ハードエラーログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddHardwareErrorLogRemoteHandler AddHardwareErrorLogRemote;

        /// <summary>
        /// ハードエラーログ追加
        /// </summary>
        public void AddHardwareErrorLog(DateTime outbreakTime, string logContents, int logEquipmentId, int logCameraId, bool summerTimesFlag, int timeZone, int messageId, int categoryDiv)
        {
            // Passes messageId and categoryDiv the same way AddAlarmLog does. It omits repFlag,
            // cameraOutbreakTime and forceEquipmentName. The eight arguments keep the same order
            // as the first eight of AddAlarmLog.
            this.AddHardwareErrorLogRemote(outbreakTime, logContents, logEquipmentId, logCameraId, summerTimesFlag, timeZone, messageId, categoryDiv);
        }
        #endregion

        #region AddSystemErrorLog
        /// <summary>
        /// ISSTATION系ログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddSystemErrorLogRemoteHandler(string logContents, int logEquipmentId, int logCameraId, int logUserSeq);

        /// <summary>
        /// ISSTATION系ログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddSystemErrorLogRemoteHandler AddSystemErrorLogRemote;

        /// <summary>
        /// ISSTATION系ログ追加
        /// </summary>
        public void AddSystemErrorLog(string logContents, int logEquipmentId, int logCameraId, int logUserSeq)
        {
            // Identifies the user by the int logUserSeq. The Ext variant below takes a string
            // logUserName instead and raises a separate event.
            this.AddSystemErrorLogRemote(logContents, logEquipmentId, logCameraId, logUserSeq);
        }
        #endregion

        #region AddSystemErrorLogExt
        /// <summary>
        /// IS-STATIONログ拡張追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddSystemErrorLogExtRemoteHandler(string logContents, int logEquipmentId, int logCameraId, string logUserName);

        /// <summary>
        /// IS-STATIONログ拡張追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddSystemErrorLogExtRemoteHandler AddSystemErrorLogExtRemote;

        /// <summary>
        /// IS-STATIONログ拡張追加
        /// </summary>
        public void AddSystemErrorLogExt(string logContents, int logEquipmentId, int logCameraId, string logUserName)
        {
            // Same leading three arguments as AddSystemErrorLog, but the fourth is the string
            // logUserName. Nothing here converts between the two user identifiers, so each handler
            // receives exactly the form its caller chose.
            this.AddSystemErrorLogExtRemote(logContents, logEquipmentId, logCameraId, logUserName);
        }
        #endregion

        #region AddOperationLog
        /// <summary>
        /// 操作ログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddOperationLogRemoteHandler(string logContents, int logEquipmentId, int logCameraId, int logUserSeq, string screenId);

        /// <summary>
        /// 操作ログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddOperationLogRemoteHandler AddOperationLogRemote;

        /// <summary>
        /// 操作ログ追加
        /// </summary>
        public void AddOperationLog(string logContents, int logEquipmentId, int logCameraId, int logUserSeq, string screenId)
        {
            // Two AddOperationLog overloads differ only in the fourth parameter. An int logUserSeq
            // reaches AddOperationLogRemote, and a string logUserId reaches
            // AddOperationLog2Remote. For example, AddOperationLog(text, 1, 2, null, id) resolves
            // to the string overload, because null converts to string but not to int.
            this.AddOperationLogRemote(logContents, logEquipmentId, logCameraId, logUserSeq, screenId);
        }
        #endregion

        #region AddOperationLog
        /// <summary>
        /// 操作ログ追加（ASDBサービス側の処理）
        /// </summary>
        public delegate void AddOperationLog2RemoteHandler(string logContents, int logEquipmentId, int logCameraId, string logUserId, string screenId);

        /// <summary>
        /// 操作ログ追加（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddOperationLog2RemoteHandler AddOperationLog2Remote;

        /// <summary>
        /// 操作ログ追加
        /// </summary>
        public void AddOperationLog(string logContents, int logEquipmentId, int logCameraId, string logUserId, string screenId)
        {
            // Raises AddOperationLog2Remote, not AddOperationLogRemote. Subscribing to only one of
            // the two events leaves the other overload's calls throwing NullReferenceException.
            this.AddOperationLog2Remote(logContents, logEquipmentId, logCameraId, logUserId, screenId);
        }
        #endregion

        #region DeleteAllLogInfo
        /// <summary>
        /// ログ情報全件削除（ASDBサービス側の処理）
        /// </summary>
        public delegate bool DeleteAllLogInfoRemoteHandler();

        /// <summary>
        /// ログ情報全件削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteAllLogInfoRemoteHandler DeleteAllLogInfoRemote;

        /// <summary>
        /// ログ情報全件削除
        /// </summary>
        public bool DeleteAllLogInfo()
        {
            // Takes no arguments and returns the handler's bool. With more than one subscriber
            // every handler runs, but only the last one's bool is returned. A false from an
            // earlier handler is therefore lost.
            return this.DeleteAllLogInfoRemote();
        }
        #endregion

        #region DeleteSpecificLogInfo
        /// <summary>
        /// ログ情報通常複数件削除（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteSpecificLogInfoRemoteHandler(string deleteLogSeqList);

        /// <summary>
        /// ログ情報通常複数件削除（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteSpecificLogInfoRemoteHandler DeleteSpecificLogInfoRemote;

        /// <summary>
        /// ログ情報通常複数件削除
        /// </summary>
        public void DeleteSpecificLogInfo(string deleteLogSeqList)
        {
            // The sequence numbers to delete arrive as one string. That string is handed to the
            // handler as is, with no splitting, parsing or checking at this level.
            this.DeleteSpecificLogInfoRemote(deleteLogSeqList);
        }
        #endregion

        #region UpdateAlarmLog
        /// <summary>
        /// アラームログ情報の更新を一時的に集合（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateAlarmLogRemoteHandler(int logSeq, int reportId, int sexId, int ageId, int groupId, string note, int countryId, int weekId, int resultId);

        /// <summary>
        /// アラームログ情報の更新を一時的に集合（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateAlarmLogRemoteHandler UpdateAlarmLogRemote;

        /// <summary>
        /// アラームログ情報の更新を一時的に集合
        /// </summary>
        public void UpdateAlarmLog(int logSeq, int reportId, int sexId, int ageId, int groupId, string note, int countryId, int weekId, int resultId)
        {
            // Nine values are forwarded by position, and seven of them are ints in a row.
            // Exchanging sexId and ageId in either signature would compile and quietly write each
            // value into the other's field.
            this.UpdateAlarmLogRemote(logSeq, reportId, sexId, ageId, groupId, note, countryId, weekId, resultId);
        }
        #endregion

        #region GetAlarmLogForReporting
        /// <summary>
        /// アラームログ情報の読み込みを一時的に集合（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLogForReportingRemoteHandler(bool logAll, DateTime startDate, DateTime endDate, int condDayOfWeek, Collection<string> condCameras, Collection<int> condColContentId, Collection<int> condColCountryId, Collection<int> condColAgeId, Collection<int> condColGroupId, Collection<int> condColResultId, Dictionary<int,Collection<int>> condIdList, ref Collection<PACRA_ASLI> logData);

        /// <summary>
        /// アラームログ情報の読み込みを一時的に集合（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLogForReportingRemoteHandler GetAlarmLogForReportingRemote;

        /// <summary>
        /// アラームログ情報の読み込みを一時的に集合
        /// </summary>
        public int GetAlarmLogForReporting(bool logAll, DateTime startDate, DateTime endDate, int condDayOfWeek, Collection<string> condCameras, Collection<int> condColContentId, Collection<int> condColCountryId, Collection<int> condColAgeId, Collection<int> condColGroupId, Collection<int> condColResultId, Dictionary<int,Collection<int>> condIdList, ref Collection<PACRA_ASLI> logData)
        {
            // The condition collections and condIdList are passed as plain references, so the
            // handler can read them, and any change it makes to their contents is visible to the
            // caller afterwards. Only logData is ref, so it is the only argument whose variable
            // the handler can point at a new collection.
            return this.GetAlarmLogForReportingRemote(logAll, startDate, endDate, condDayOfWeek, condCameras, condColContentId, condColCountryId, condColAgeId, condColGroupId, condColResultId, condIdList, ref logData);
        }
        #endregion

        #region GetAlarmLog2
        /// <summary>
        /// アラームログ情報の描画を一時的に集合
        /// </summary>
        public int GetAlarmLog2(bool logAll, ref Collection<PACRA_ASLI> logData)
        {
            // Raises GetAlarmLog2Remote with logAll and the caller's logData. As elsewhere, a
            // subscriber must be attached first. A collection the handler assigns to logData
            // replaces the caller's reference.
            return this.GetAlarmLog2Remote(logAll, ref logData);
        }
        #endregion

        #region GetAlarmLog
        /// <summary>
        /// アラームログ情報の描画を一時的に集合（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmLog4RemoteHandler(int logSeq, ref Collection<PACRA_ASLI> logData);

        /// <summary>
        /// アラームログ情報の描画を一時的に集合（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmLog4RemoteHandler GetAlarmLog4Remote;

        /// <summary>
        /// アラームログ情報の描画を一時的に集合
        /// </summary>
        public int GetAlarmLog(int logSeq, ref Collection<PACRA_ASLI> logData)
        {
            // This single-record overload of GetAlarmLog is keyed by logSeq and raises
            // GetAlarmLog4Remote. The handler attached there is the one that answers it.
            return this.GetAlarmLog4Remote(logSeq, ref logData);
        }
        #endregion

        #region GetAlarmReportLog
        /// <summary>
        /// アラームリポート実績ログ取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetAlarmReportLogRemoteHandler(Collection<int> condTargets, Collection<string> condAlarmTypes, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData, ref int logCount);

        /// <summary>
        /// アラームリポート実績ログ取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetAlarmReportLogRemoteHandler GetAlarmReportLogRemote;

        /// <summary>
        /// アラームリポート実績ログ取得
        /// </summary>
        public int GetAlarmReportLog(Collection<int> condTargets, Collection<string> condAlarmTypes, DateTime startDate, DateTime endDate, ref Collection<PACRA_ASLI> logData, ref int logCount)
        {
            // condTargets and condAlarmTypes are passed as plain references, while logData and
            // logCount are ref. The handler therefore returns results through the int, the
            // collection and the count together, and the caller reads all three after the call.
            return this.GetAlarmReportLogRemote(condTargets, condAlarmTypes, startDate, endDate, ref logData, ref logCount);
        }
        #endregion

        #region GetMapList
        /// <summary>
        /// マップ情報リスト取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMapListRemoteHandler(ref Collection<PACSA_ASMM> mapData);

        /// <summary>
        /// マップ情報リスト取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMapListRemoteHandler GetMapListRemote;

        /// <summary>
        /// マップ情報リスト取得
        /// </summary>
        public int GetMapList(ref Collection<PACSA_ASMM> mapData)
        {
            // mapData is ref, so the handler may either add to the caller's collection or hand
            // back a different collection. The int result comes from the last subscribed handler.
            return this.GetMapListRemote(ref mapData);
        }
        #endregion

        #region GetMapImage
        /// <summary>
        /// マップ画像を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMapImageRemoteHandler(int sequenceSeq, ref byte[] mapImage);

        /// <summary>
        /// マップ画像を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMapImageRemoteHandler GetMapImageRemote;

        /// <summary>
        /// マップ画像を取得
        /// </summary>
        public int GetMapImage(int sequenceSeq, ref byte[] mapImage)
        {
            // mapImage is a byte array passed by ref, so the handler can assign an array of any
            // length. For example, a caller passing null can receive a 1024-byte array after the
            // call, with nothing copied here.
            return this.GetMapImageRemote(sequenceSeq, ref mapImage);
        }
        #endregion

        #region GetIconImage
        /// <summary>
        /// アイコン画像を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetIconImageRemoteHandler(int arrangeSeq, ref byte[] iconImage);

        /// <summary>
        /// アイコン画像を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetIconImageRemoteHandler GetIconImageRemote;

        /// <summary>
        /// アイコン画像を取得
        /// </summary>
        public int GetIconImage(int arrangeSeq, ref byte[] iconImage)
        {
            // Works like GetMapImage, but the image is looked up by arrangeSeq. iconImage may be
            // reassigned by the handler, and the caller sees the new array.
            return this.GetIconImageRemote(arrangeSeq, ref iconImage);
        }
        #endregion

        #region GetMicLinkageInfo
        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMicLinkageInfoRemoteHandler(int camID, ref PACPA_ASMI micLinkageCamInfo, bool isMic);

        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMicLinkageInfoRemoteHandler GetMicLinkageInfoRemote;

        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)
        /// </summary>
        public int GetMicLinkageInfo(int camID, ref PACPA_ASMI micLinkageCamInfo, bool isMic)
        {
            // isMic is forwarded along with camID. A single record comes back through the ref
            // micLinkageCamInfo. The overload taking a Dictionary below raises a different event.
            return this.GetMicLinkageInfoRemote(camID, ref micLinkageCamInfo, isMic);
        }
        #endregion

        #region GetNetworkMicInfo
        /// <summary>
        /// ネットワークマイクの情報を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetNetworkMicInfoRemoteHandler(int networkMicID, ref PACXA_ASEI micInfo);

        /// <summary>
        /// ネットワークマイクの情報を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetNetworkMicInfoRemoteHandler GetNetworkMicInfoRemote;

        /// <summary>
        /// ネットワークマイクの情報を取得
        /// </summary>
        public int GetNetworkMicInfo(int networkMicID, ref PACXA_ASEI micInfo)
        {
            // networkMicID and the ref micInfo are passed straight through. Filling or replacing
            // micInfo is left to the handler, as is the int returned.
            return this.GetNetworkMicInfoRemote(networkMicID, ref micInfo);
        }
        #endregion

        #region GetMicLinkageInfo
        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetMicLinkageInfo2RemoteHandler(ref Dictionary<int, PACPA_ASMI> micLinkageCamInfo);

        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetMicLinkageInfo2RemoteHandler GetMicLinkageInfo2Remote;

        /// <summary>
        /// ネットワークマイク連動情報を取得(単体)
        /// </summary>
        public int GetMicLinkageInfo(ref Dictionary<int, PACPA_ASMI> micLinkageCamInfo)
        {
            // C# chooses this overload when the only argument is a ref Dictionary. It raises
            // GetMicLinkageInfo2Remote and returns entries keyed by int in one call, rather than
            // one camID at a time.
            return this.GetMicLinkageInfo2Remote(ref micLinkageCamInfo);
        }
        #endregion

        #region GetPCMORInfoList
        /// <summary>
        /// PCモバイル用監視情報リストを取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetPCMORInfoListRemoteHandler(ref SortedList<int, List<PCMOR_SETTING_MODEL>> pcMorList);

        /// <summary>
        /// PCモバイル用監視情報リストを取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPCMORInfoListRemoteHandler GetPCMORInfoListRemote;

        /// <summary>
        /// PCモバイル用監視情報リストを取得
        /// </summary>
        public int GetPCMORInfoList(ref SortedList<int, List<PCMOR_SETTING_MODEL>> pcMorList)
        {
            // pcMorList is a SortedList keyed by int, so entries keep ascending key order whatever
            // order the handler inserts them in. Each key maps to a list of setting models.
            return this.GetPCMORInfoListRemote(ref pcMorList);
        }
        #endregion

        #region GetASDBRecoveryInfo
        /// <summary>
        /// DBリストア情報の取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetASDBRecoveryInfoRemoteHandler();

        /// <summary>
        /// DBリストア情報の取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetASDBRecoveryInfoRemoteHandler GetASDBRecoveryInfoRemote;

        /// <summary>
        /// DBリストア情報の取得
        /// </summary>
        public int GetASDBRecoveryInfo()
        {
            // Takes no arguments and returns the handler's int unchanged. Nothing is cached, so
            // each call raises the event again.
            return this.GetASDBRecoveryInfoRemote();
        }
        #endregion

        #region GetSequenceListODM
        /// <summary>
        /// シーケンスの情報を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSequenceListODMSettingRemoteHandler(ref Collection<PACLA_ASSI> sequenceListData);

        /// <summary>
        /// シーケンスの情報を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSequenceListODMSettingRemoteHandler GetSequenceListODMSettingRemote;

        /// <summary>
        /// シーケンスの情報を取得
        /// </summary>
        public int GetSequenceListODM(ref Collection<PACLA_ASSI> sequenceListData)
        {
            // The method name drops the Setting part and raises GetSequenceListODMSettingRemote.
            // Its delegate has the same shape as the one for GetSequenceList, but it is a separate
            // event, so a handler attached to one never answers calls to the other.
            return this.GetSequenceListODMSettingRemote(ref sequenceListData);
        }
        #endregion

        #region GetSequenceList
        /// <summary>
        /// シーケンスの情報を取得（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetSequenceListRemoteHandler(ref Collection<PACLA_ASSI> sequenceListData);

        /// <summary>
        /// シーケンスの情報を取得（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetSequenceListRemoteHandler GetSequenceListRemote;

        /// <summary>
        /// シーケンスの情報を取得
        /// </summary>
        public int GetSequenceList(ref Collection<PACLA_ASSI> sequenceListData)
        {
            // Raises GetSequenceListRemote with sequenceListData by ref. A subscriber for
            // GetSequenceListODMSettingRemote does not cover this call.
            return this.GetSequenceListRemote(ref sequenceListData);
        }
        #endregion
    }
}
