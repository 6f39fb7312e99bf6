/*
 * Adds no members to BaseData and nests Type, with END at 0 and START at 1.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvRadarTransmitNtyData）
    /// </summary>
    [DataContract]
    public class SvRadarTransmitNtyData : BaseData
    {
        public enum Type
        {
            END,
            START,
        }

    }
}
