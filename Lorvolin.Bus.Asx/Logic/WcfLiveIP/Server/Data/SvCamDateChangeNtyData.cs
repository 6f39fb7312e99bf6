/*
 * Carries one flag, statusIndication, and does not derive from BaseData.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamDateChangeNtyData）
    /// </summary>
    [DataContract]
    public class SvCamDateChangeNtyData
    {
        [DataMember]
        public bool statusIndication;
    }
}
