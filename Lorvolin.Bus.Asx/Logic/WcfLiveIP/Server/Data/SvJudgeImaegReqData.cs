using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvJudgeImaegReqData）
    /// </summary>
    [DataContract]
    public class SvJudgeImaegReqData : BaseData
    {
    }
}
