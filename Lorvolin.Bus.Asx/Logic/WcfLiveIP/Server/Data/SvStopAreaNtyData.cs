/*
 * Serializes four public fields for the stop-area notification; any element missing from a
 * received message leaves that field at 0 or false, because the serializer does not run
 * constructors.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvStopAreaNtyData）
    /// </summary>
    [DataContract]
    public class SvStopAreaNtyData
    {
        [DataMember]
        public int cameraId;

        [DataMember]
        public int equipmentId;

        [DataMember]
        public int networkErrorInfo;

        [DataMember]
        public bool statusReset;
    }
}
