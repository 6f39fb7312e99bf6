/*
 * Carries a single boolean, forcusCameraExistFlg, which is false in any instance where it was not
 * set.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvForcusCamExistNtyData）
    /// </summary>
    [DataContract]
    public class SvForcusCamExistNtyData
    {
        [DataMember]
        public bool forcusCameraExistFlg;
    }
}
