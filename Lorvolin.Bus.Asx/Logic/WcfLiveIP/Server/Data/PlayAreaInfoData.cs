/*
 * Wraps a single ImageAreaInfoData, imageInfo, which is null unless the sender sets it.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（PlayAreaInfoData）
    /// </summary>
    [DataContract]
    public class PlayAreaInfoData
    {
        [DataMember]
        public ImageAreaInfoData imageInfo;
    }
}
