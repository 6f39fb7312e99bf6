/*
 * Carries one integer, mode, as the argument of the ClJudgeCroppingModeNty callback.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClJudgeCroppingModeNtyData）
    /// </summary>
    [DataContract]
    public class ClJudgeCroppingModeNtyData
    {
        [DataMember]
        public int mode;
    }
}
