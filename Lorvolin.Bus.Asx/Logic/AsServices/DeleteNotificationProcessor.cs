/*
 * As an IAlarmProcessor, accepts received data whose alarm kind is Delete and writes one alarm log
 * entry per camera in that data. All entries are passed to LogInfo together in a single
 * AddAlarmLog call.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.AsDB;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// 削除通知の処理を行うクラスです。
    /// 機器から受信した削除通知のメッセージを、カメラごとにアラームログへ記録します。
    /// </summary>
    public class DeleteNotificationProcessor : IAlarmProcessor
    {
        #region IAlarmProcessor メンバ
        /// <summary>
        /// 削除通知の処理を行います。
        /// </summary>
        /// <param name="receivedDataInfo">処理に必要なデータ</param>
        /// <param name="map">マップを表示するかどうかを決定するフラグ</param>
        public void Process(ReceivedDataInfo receivedDataInfo, bool map)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "DeleteNotificationProcessor.Process()");

            List<LogInfo.AlarmLogArgs> alarmLogArgsList = new List<LogInfo.AlarmLogArgs>();
            // Builds one entry per camera ID, so an empty CameraIdList hands AddAlarmLog an empty
            // list.
            foreach (int cameraId in receivedDataInfo.CameraIdList)
            {
                // outbreakTime is the sender device's GMT from the sender info, while
                // cameraOutbreakTime is the base message's own GMT, so both times are recorded.
                alarmLogArgsList.Add(new LogInfo.AlarmLogArgs
                {
                    outbreakTime = receivedDataInfo.Gmt,
                    logContents = receivedDataInfo.AlarmData.Message,
                    logEquipmentId = receivedDataInfo.EquipmentId,
                    logCameraId = cameraId,
                    summerTimesFlag = receivedDataInfo.Summertime,
                    timeZone = receivedDataInfo.TimeZone,
                    messageId = receivedDataInfo.AlarmData.MsgId,
                    categoryDiv = receivedDataInfo.AlarmData.Category,
                    repFlag = false,
                    cameraOutbreakTime = receivedDataInfo.AlarmData.BaseMsg.Gmt
                });
            }

            using (LogInfo logger = new LogInfo())
            {
                // This shared lock serializes the write with any other code that locks
                // SyteTix.SyncObjectForAddLog.
                lock (SyteTix.SyncObjectForAddLog)
                {
                    logger.AddAlarmLog(alarmLogArgsList);
                }
            }
        }

        /// <summary>
        /// 削除通知を処理出来るかどうかをチェックします。
        /// </summary>
        /// <param name="receivedDataInfo">判別を行うための受信データ</param>
        /// <returns>true 処理可能 / false 処理不可能</returns>
        public bool CanProcess(ReceivedDataInfo receivedDataInfo)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "DeleteNotificationProcessor.CanProcess()");

            // A null receivedDataInfo gives false instead of throwing; otherwise AlarmData must
            // already be set.
            return receivedDataInfo != null && receivedDataInfo.AlarmData.Kind == PanapKind.Delete;
        }
        #endregion
    }
}
