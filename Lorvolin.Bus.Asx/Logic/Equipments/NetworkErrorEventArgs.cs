/*
 * Carries one network fault report to event handlers: the equipment and camera, the log message
 * code, the fault state, when it happened and a resend flag. The constructor fixes those six
 * values, while the message arguments, the changed equipment name and the application state can
 * still be set after construction.
 */
using System;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ネットワーク障害イベント情報
    /// </summary>
    public class NetworkErrorEventArgs : EventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="messageId">メッセージID(ネットワーク障害ログのコード)</param>
        /// <param name="networkErrorInfo">ネットワーク障害状態</param>
        /// <param name="date">発生日時</param>
        /// <param name="repFlag">再送フラグ</param>
        public NetworkErrorEventArgs(int equipmentId, int cameraId, string messageId, NetworkErrorStatus networkErrorInfo, AsDateTime date, bool repFlag)
        {
            EquipmentId = equipmentId;
            CameraId = cameraId;
            MessageId = messageId;
            NetworkErrorInfo = networkErrorInfo;
            Date = date;
            RepFlag = repFlag;
        }

        public int EquipmentId { get; private set; }

        public int CameraId { get; private set; }

        public string MessageId { get; private set; }

        /// <summary>メッセージの置換部分（{0}, {1}, ... に入る文字列。無ければ空）</summary>
        public string[] MessageArgs { get; set; } = new string[0];

        /// <summary>ホスト名変更通知で通知された機器名（無ければ null）</summary>
        public string ChangeEquipmentName { get; set; }

        public NetworkErrorStatus NetworkErrorInfo { get; private set; }

        public AsDateTime Date { get; private set; }

        public bool RepFlag { get; private set; }

        /// <summary>障害発生日時（Dateと同じ）</summary>
        public AsDateTime RiseNetworkErrorTime
        {
            // No separate time is stored; this returns the same value as Date.
            get { return Date; }
        }

        /// <summary>障害発生時のアプリケーション実行状態</summary>
        public int ApplicationExecutionStatus { get; set; }
    }
}
