/*
 * Names a camera and its equipment by two integers, CameraId and EquipmentId. It nests
 * RestartType, whose five members run from KeySharkena at 0 to UnConnectError at 4.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvMoniRestartNtyData）
    /// </summary>
    [DataContract]
    public class SvMoniRestartNtyData
    {
        public enum RestartType
        {
            KeySharkena,
            RestartNogood,
            RestartSocketOver,
            StatusOn,
            UnConnectError,
        }

        [DataMember]
        public int CameraId;

        [DataMember]
        public int EquipmentId;
    }
}
