/*
 * Argument of ClJudgeContinueNty, holding one SendResult.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClJudgeContinueNtyData）
    /// </summary>
    [DataContract]
    public class ClJudgeContinueNtyData
    {
        public enum SendResult
        {
            /// <summary>
            /// Can is the only member and has value 0, so sendResult reads Can even when unset.
            /// </summary>
            Can,
        }

        [DataMember]
        public ClJudgeContinueNtyData.SendResult sendResult;
    }
}
