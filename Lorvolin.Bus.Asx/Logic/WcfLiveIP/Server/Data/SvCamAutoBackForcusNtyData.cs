using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamAutoBackForcusNtyData）
    /// </summary>
    [DataContract]
    public class SvCamAutoBackForcusNtyData : BaseData
    {
    }
}
