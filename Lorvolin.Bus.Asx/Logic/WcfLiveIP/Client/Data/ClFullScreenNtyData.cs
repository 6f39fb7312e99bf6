/*
 * Carries one flag, fullScreenFlg, as the argument of the ClFullScreenNty callback.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClFullScreenNtyData）
    /// </summary>
    [DataContract]
    public class ClFullScreenNtyData
    {
        [DataMember]
        public bool fullScreenFlg;
    }
}
