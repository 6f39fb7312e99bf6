/*
 * Argument of ClPresetSuccessNty, carrying one flag, presetSuccess.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClPresetSuccessNtyData）
    /// </summary>
    [DataContract]
    public class ClPresetSuccessNtyData
    {
        [DataMember]
        public bool presetSuccess;
    }
}
