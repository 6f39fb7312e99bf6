/*
 * Sends cameraId and equipmentId, the same two integer members as SvDelAndRestartNtyData.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvRestartNogoodNtyData）
    /// </summary>
    [DataContract]
    public class SvRestartNogoodNtyData
    {
        [DataMember]
        public int cameraId;

        [DataMember]
        public int equipmentId;
    }
}
