/*
 * Sends two counts and a dictionary from integer keys to integer lists. The dictionary is null
 * until assigned and is serialized as a collection of key-value entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvLiveMonitorStateNtyData）
    /// </summary>
    [DataContract]
    public class SvLiveMonitorStateNtyData
    {
        [DataMember]
        public int areaCount;

        [DataMember]
        public Dictionary<int, List<int>> liveMonitorAreaModeDic;

        [DataMember]
        public int monitorCount;
    }
}
