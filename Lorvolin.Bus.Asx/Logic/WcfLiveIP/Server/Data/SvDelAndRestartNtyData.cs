/*
 * Sends a camera id and an equipment id as two integers, outside the BaseData hierarchy.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvDelAndRestartNtyData）
    /// </summary>
    [DataContract]
    public class SvDelAndRestartNtyData
    {
        [DataMember]
        public int cameraId;

        [DataMember]
        public int equipmentId;
    }
}
