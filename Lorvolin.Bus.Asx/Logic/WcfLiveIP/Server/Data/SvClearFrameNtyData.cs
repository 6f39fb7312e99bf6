/*
 * Pairs two integers, area and mode, as the whole serialized payload. Both are 0 until set.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvClearFrameNtyData）
    /// </summary>
    [DataContract]
    public class SvClearFrameNtyData
    {
        [DataMember]
        public int area;

        [DataMember]
        public int mode;
    }
}
