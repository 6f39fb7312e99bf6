/*
 * Writes a hardware error log row for an error notification and forwards it to the main
 * application. Unlike the alarm path, the row is written to the database at once, under
 * SyteTix.SyncObjectForAddLog. Only the first camera id of the notification is used, and the
 * recorder's message becomes the log text unchanged.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.AsServices;
using static Lorvolin.Bus.Asx.Logic.Equipments.AlarmEventArgs;
using System;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// エラー通知の処理を行うクラスです。
    /// </summary>
    public class ErrorNotificationProcessor:IAlarmProcessor
    {
        #region IAlarmProcessor メンバ
        /// <summary>
        /// エラー通知の処理を行います。
        /// </summary>
        /// <param name="receivedDataInfo">処理に必要なデータ</param>
        /// <param name="map">マップを表示するかどうかを決定するフラグ</param>
        public void Process(ReceivedDataInfo receivedDataInfo, bool map)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "ErrorNotificationProcessor.Process()");

            string logContents = receivedDataInfo.AlarmData.Message;

            // The log write sits outside the try below, so a database failure or an empty
            // CameraIdList leaves Process before any notification is sent.
            using (LogInfo logger = new LogInfo())
            {
                lock (SyteTix.SyncObjectForAddLog)
                {
                    logger.AddHardwareErrorLog(receivedDataInfo.Gmt, logContents, receivedDataInfo.EquipmentId, receivedDataInfo.CameraIdList[0],
                    receivedDataInfo.Summertime,
                    receivedDataInfo.TimeZone,
                    (int)receivedDataInfo.AlarmData.MsgId,
                    receivedDataInfo.AlarmData.Category);
                }
            }

            try
            {
                #region アラーム通知
                // The notification repeats the text, category and message id of the stored row; a
                // failure is logged at trace level and not retried.
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject")) //MainAPがリモートオブジェクトサーバーに登録されているかを確認する
                {
                    MainAPRemoteObjectWrapper.NotifyHardwareError((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                    receivedDataInfo.Gmt, receivedDataInfo.TimeZone, receivedDataInfo.Summertime, receivedDataInfo.EquipmentId, receivedDataInfo.CameraIdList[0], logContents,
                    receivedDataInfo.AlarmData.Category,
                    (int)receivedDataInfo.AlarmData.MsgId,
                    String.Empty, false, false, null);
                }
                #endregion
            }
            catch (Exception ex)
            {
                APLog.Print("ErrorNotificationProcessor.Process", APLog.LogLevel.TRACE, ex.ToString());
            }

        }

        /// <summary>
        /// エラー通知を処理出来るかどうかをチェックします。
        /// </summary>
        /// <param name="receivedDataInfo">判別を行うための受信データ</param>
        /// <returns>true 処理可能 / false 処理不可能</returns>
        public bool CanProcess(ReceivedDataInfo receivedDataInfo)
        {
            APLog.Print("TRACE", APLog.LogLevel.TRACE, "ErrorNotificationProcessor.CanProcess()");

            // Only the error kind is handled here, and null input gives false; alarm and emergency
            // kinds are accepted by AlarmNotificationProcessor instead.
            if (receivedDataInfo != null && receivedDataInfo.AlarmData.Kind == PanapKind.Error)
            {
                return true;
            }

            return false;
        }
        #endregion
        
        #region 非公開メソッド
        /// <summary>
        /// ミューテックスから所有権を取得します。
        /// </summary>
        /// <param name="mutex">ミューテックス</param>
        /// <returns>所有権を取得出来た場合はtrue、失敗した場合はfalseを返します</returns>
        private static Boolean WaitMutex(System.Threading.Mutex mutex)
        {
            try
            {
                // Tries the mutex without waiting; it returns false if another holder has it or on
                // an abandoned mutex, which is logged under the alarm processor's name.
                return mutex.WaitOne(0, false);
            }
            catch (System.Threading.AbandonedMutexException ex)
            {
                APLog.Print("AlarmNotificationProcessor.WaitMutex", APLog.LogLevel.TRACE, ex.ToString());
            }
            return false;
        }
        #endregion
    }
}
