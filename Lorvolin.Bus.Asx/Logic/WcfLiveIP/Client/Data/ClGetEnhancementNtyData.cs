/*
 * Argument of ClGetEnhancementNty, with an area mode, an enable flag, and judgeImage and
 * judgeCropping values of the kind found in other payloads here.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClGetEnhancementNtyData）
    /// </summary>
    [DataContract]
    public class ClGetEnhancementNtyData
    {
        [DataMember]
        public int areaMode;

        [DataMember]
        public bool enable;

        [DataMember]
        public int judgeCropping;

        [DataMember]
        public bool judgeImage;
    }
}
