using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClPopupNtyData）
    /// </summary>
    [DataContract]
    public class ClPopupNtyData
    {
    }
}
