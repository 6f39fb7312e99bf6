/*
 * Declares a data contract with no DataMember fields, so an instance serializes as an empty object
 * and its only content is the two nested enums.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvStopAllAreaNtyData）
    /// </summary>
    [DataContract]
    public class SvStopAllAreaNtyData
    {
        public enum StopAllAreaType
        {
            Live,
        }

        public enum StopAreaType
        {
            StopAllArea,
        }
    }
}
