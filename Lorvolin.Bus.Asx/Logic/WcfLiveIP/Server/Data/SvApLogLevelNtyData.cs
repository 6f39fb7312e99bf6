/*
 * Carries one integer, aploglevel, with no range check on its value.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvApLogLevelNtyData）
    /// </summary>
    [DataContract]
    public class SvApLogLevelNtyData
    {
        [DataMember]
        public int aploglevel;
    }
}
