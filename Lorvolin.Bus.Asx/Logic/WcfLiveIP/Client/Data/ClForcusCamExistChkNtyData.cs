/*
 * Carries one flag, forcusCameraExistFlg, as the argument of the ClForcusCamExistChkNty callback.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClForcusCamExistChkNtyData）
    /// </summary>
    [DataContract]
    public class ClForcusCamExistChkNtyData
    {
        [DataMember]
        public bool forcusCameraExistFlg;
    }
}
