using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAreaChangeNtyData）
    /// </summary>
    [DataContract]
    public class SvAreaChangeNtyData : BaseData
    {
    }
}
