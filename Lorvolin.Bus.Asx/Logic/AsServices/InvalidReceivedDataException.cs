/*
 * Exception that records why received data was judged invalid, together with the equipment id and
 * camera id involved; its values are fixed by the constructor and exposed through read-only
 * properties.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// 無効なデータを受信したことを通知する例外
    /// </summary>
    public class InvalidReceivedDataException : Exception
    {
        /// <summary>
        /// Set only in the constructor; Reason, EquipmentId and CameraId return them unchanged.
        /// </summary>
        private InvalidReceivedDataReason _reason;
        private Int32 _equipmentId;
        private Int32 _cameraId;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">例外の説明</param>
        /// <param name="reason">無効と判定した理由</param>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">無効なカメラID</param>
        public InvalidReceivedDataException(string message, InvalidReceivedDataReason reason,
            Int32 equipmentId, Int32 cameraId)
            : base(message)
        {
            _reason = reason;
            _equipmentId = equipmentId;
            _cameraId = cameraId;
        }

        /// <summary>
        /// 無効と判定した理由を取得します
        /// </summary>
        public InvalidReceivedDataReason Reason { get { return _reason; } }

        /// <summary>
        /// 機器IDを取得します
        /// </summary>
        public Int32 EquipmentId { get { return _equipmentId; } }

        /// <summary>
        /// カメラIDを取得します
        /// </summary>
        public Int32 CameraId { get { return _cameraId; } }
    }
}
