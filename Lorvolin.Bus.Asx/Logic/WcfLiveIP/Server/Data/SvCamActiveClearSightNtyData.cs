using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamActiveClearSightNtyData）
    /// </summary>
    [DataContract]
    public class SvCamActiveClearSightNtyData : BaseData
    {
    }
}
