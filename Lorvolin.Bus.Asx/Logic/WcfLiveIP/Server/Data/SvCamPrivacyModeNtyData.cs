/*
 * Adds no serialized members to BaseData. It only nests PrivacyModeType, in which PrivacyModeOff
 * is 0 and therefore the default value.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamPrivacyModeNtyData）
    /// </summary>
    [DataContract]
    public class SvCamPrivacyModeNtyData : BaseData
    {
        public enum PrivacyModeType
        {
            PrivacyModeOff,
            PrivacyModeOn,
        }

    }
}
