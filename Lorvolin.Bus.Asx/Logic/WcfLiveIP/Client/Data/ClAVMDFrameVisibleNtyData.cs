/*
 * Carries one integer, Param, as the argument of the ClAVMDFrameVisibleNty callback in IClient.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClAVMDFrameVisibleNtyData）
    /// </summary>
    [DataContract]
    public class ClAVMDFrameVisibleNtyData
    {
        [DataMember]
        public int Param;
    }
}
