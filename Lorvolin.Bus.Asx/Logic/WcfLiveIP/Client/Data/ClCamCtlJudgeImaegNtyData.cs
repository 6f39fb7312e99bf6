/*
 * Payload of ClCamCtlJudgeImaegNty with two flags; the nested MethodType is not a member but
 * travels as the callback's separate first argument.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClCamCtlJudgeImaegNtyData）
    /// </summary>
    [DataContract]
    public class ClCamCtlJudgeImaegNtyData
    {
        public enum MethodType
        {
            METHOD_CU950,
            Set,
        }

        [DataMember]
        public bool cu;

        [DataMember]
        public bool judgeImage;
    }
}
