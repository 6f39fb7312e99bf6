/*
 * Sends equipmentID, playMode and playSpeed as three plain integers; this class limits none of
 * them to a range.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvPlayContinueNtyData）
    /// </summary>
    [DataContract]
    public class SvPlayContinueNtyData
    {
        [DataMember]
        public int equipmentID;

        [DataMember]
        public int playMode;

        [DataMember]
        public int playSpeed;
    }
}
