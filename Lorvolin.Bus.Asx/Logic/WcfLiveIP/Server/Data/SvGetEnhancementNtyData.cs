/*
 * Adds one boolean, enable, to the members inherited from BaseData; it defaults to false.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvGetEnhancementNtyData）
    /// </summary>
    [DataContract]
    public class SvGetEnhancementNtyData : BaseData
    {
        [DataMember]
        public bool enable;
    }
}
