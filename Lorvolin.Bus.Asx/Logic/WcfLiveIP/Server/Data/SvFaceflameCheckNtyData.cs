/*
 * Carries one integer, val, and nothing else; it has no BaseData base.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvFaceflameCheckNtyData）
    /// </summary>
    [DataContract]
    public class SvFaceflameCheckNtyData
    {
        [DataMember]
        public int val;
    }
}
