/*
 * Returns two booleans, judgeImage and result, both false unless the sender sets them.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvJudgeImaegReqDataRes）
    /// </summary>
    [DataContract]
    public class SvJudgeImaegReqDataRes
    {
        [DataMember]
        public bool judgeImage;

        [DataMember]
        public bool result;
    }
}
