/*
 * Carries one flag, enabledFlag, as the argument of the ClFormEnableSetNty callback in IClient.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClFormEnableSetNtyData）
    /// </summary>
    [DataContract]
    public class ClFormEnableSetNtyData
    {
        [DataMember]
        public bool enabledFlag;
    }
}
