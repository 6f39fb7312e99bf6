using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvDistortionCorrectionReqData）
    /// </summary>
    [DataContract]
    public class SvDistortionCorrectionReqData : BaseData
    {
    }
}
