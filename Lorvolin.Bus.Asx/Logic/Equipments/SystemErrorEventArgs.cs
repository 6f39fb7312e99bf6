/*
 * Carries one system-error notice for an equipment and camera, with every value fixed at
 * construction. Param holds no separate value and returns whatever NvrName holds.
 */
using System;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// システム障害(フェールオーバー)イベント情報
    /// </summary>
    public class SystemErrorEventArgs : EventArgs
    {
        /// <summary>
        /// No argument is checked, so nulls are stored as given.
        /// </summary>
        public SystemErrorEventArgs(int equipmentId, int cameraId, string messageId, SystemErrorStatus systemErrorInfo, string nvrName, AsDateTime date)
        {
            EquipmentId = equipmentId;
            CameraId = cameraId;
            MessageId = messageId;
            SystemErrorInfo = systemErrorInfo;
            NvrName = nvrName;
            Date = date;
        }

        public int EquipmentId { get; private set; }

        public int CameraId { get; private set; }

        public string MessageId { get; private set; }

        public SystemErrorStatus SystemErrorInfo { get; private set; }

        public string NvrName { get; private set; }
        /// <summary>メッセージの引数（NvrName: フェールオーバーで選ばれた録画機のアドレス）</summary>
        public string Param { get { return NvrName; } }

        public AsDateTime Date { get; private set; }
    }
}
