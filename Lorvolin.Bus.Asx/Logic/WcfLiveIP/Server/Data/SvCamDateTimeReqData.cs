/*
 * Carries one integer, val, with no other members or base type.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamDateTimeReqData）
    /// </summary>
    [DataContract]
    public class SvCamDateTimeReqData
    {
        [DataMember]
        public int val;
    }
}
