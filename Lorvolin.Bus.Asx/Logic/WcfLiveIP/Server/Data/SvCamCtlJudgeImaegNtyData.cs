/*
 * Adds a cu flag to BaseData's area members, like the client-side payload of the same name.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamCtlJudgeImaegNtyData）
    /// </summary>
    [DataContract]
    public class SvCamCtlJudgeImaegNtyData : BaseData
    {
        [DataMember]
        public bool cu;
    }
}
