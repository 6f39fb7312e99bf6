/*
 * Returns two booleans, getDisioration and result, which both read false until the sender sets
 * them.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvDistortionCorrectionReqDataRes）
    /// </summary>
    [DataContract]
    public class SvDistortionCorrectionReqDataRes
    {
        [DataMember]
        public bool getDisioration;

        [DataMember]
        public bool result;
    }
}
