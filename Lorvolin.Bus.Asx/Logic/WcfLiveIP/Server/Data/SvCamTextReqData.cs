/*
 * Wraps a single integer val for WCF. It does not derive from BaseData, so val is all it carries.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamTextReqData）
    /// </summary>
    [DataContract]
    public class SvCamTextReqData
    {
        [DataMember]
        public int val;
    }
}
