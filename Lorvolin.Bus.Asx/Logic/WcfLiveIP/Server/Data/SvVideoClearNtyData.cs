/*
 * Wraps one int, val, so the video-clear notification travels as a data-contract object.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvVideoClearNtyData）
    /// </summary>
    [DataContract]
    public class SvVideoClearNtyData
    {
        [DataMember]
        public int val;
    }
}
