/*
 * Holds one integer, decodeMode, as its only WCF member, with no BaseData base class.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvClearFisheyeDecNtyData）
    /// </summary>
    [DataContract]
    public class SvClearFisheyeDecNtyData
    {
        [DataMember]
        public int decodeMode;
    }
}
