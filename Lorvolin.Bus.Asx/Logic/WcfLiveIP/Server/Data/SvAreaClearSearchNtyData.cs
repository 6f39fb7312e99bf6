using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAreaClearSearchNtyData）
    /// </summary>
    [DataContract]
    public class SvAreaClearSearchNtyData : BaseData
    {
    }
}
