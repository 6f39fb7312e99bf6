/*
 * Carries one integer, Param, as the argument of the ClDistortionCorrectionNty callback.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClDistortionCorrectionNtyData）
    /// </summary>
    [DataContract]
    public class ClDistortionCorrectionNtyData
    {
        [DataMember]
        public int Param;
    }
}
