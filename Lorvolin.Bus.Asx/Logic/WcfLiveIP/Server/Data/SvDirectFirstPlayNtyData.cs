/*
 * Pairs an integer directStep with a boolean playFlags. An unset instance carries 0 and false.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvDirectFirstPlayNtyData）
    /// </summary>
    [DataContract]
    public class SvDirectFirstPlayNtyData
    {
        [DataMember]
        public int directStep;

        [DataMember]
        public bool playFlags;
    }
}
