/*
 * Argument of ClStateChangeNty carrying playMode and playSpeed, the same pair held in
 * ClGetStatusNtyData.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClStateChangeNtyData）
    /// </summary>
    [DataContract]
    public class ClStateChangeNtyData
    {
        [DataMember]
        public int playMode;

        [DataMember]
        public int playSpeed;
    }
}
