/*
 * Carries whiteLedType as an int beside a Type of END, START or SYNC, which is passed separately
 * to IServer.SvWhiteLedNty.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvWhiteLedNtyData）
    /// </summary>
    [DataContract]
    public class SvWhiteLedNtyData : BaseData
    {
        public enum Type
        {
            END,
            START,
            SYNC,
        }

        [DataMember]
        public int whiteLedType;
    }
}
