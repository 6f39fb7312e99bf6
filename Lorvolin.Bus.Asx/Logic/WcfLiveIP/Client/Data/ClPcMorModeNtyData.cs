/*
 * Carries one integer, Param, as the argument of the ClPcMorModeNty callback.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClPcMorModeNtyData）
    /// </summary>
    [DataContract]
    public class ClPcMorModeNtyData
    {
        [DataMember]
        public int Param;
    }
}
