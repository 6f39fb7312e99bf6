/*
 * Returns judgePcMor and result as two booleans; each stays false if left unset.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvJudgePcMorModeReqDataRes）
    /// </summary>
    [DataContract]
    public class SvJudgePcMorModeReqDataRes
    {
        [DataMember]
        public bool judgePcMor;

        [DataMember]
        public bool result;
    }
}
