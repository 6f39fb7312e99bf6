/*
 * Holds one integer, val, as its whole WCF payload, with no BaseData base.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvRestartAllAreaNtyData）
    /// </summary>
    [DataContract]
    public class SvRestartAllAreaNtyData
    {
        [DataMember]
        public int val;
    }
}
