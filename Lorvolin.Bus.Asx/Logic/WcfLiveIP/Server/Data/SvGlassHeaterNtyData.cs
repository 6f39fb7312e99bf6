/*
 * Adds an integer, minutes, to BaseData and nests Type, whose END is 0 and START is 1.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvGlassHeaterNtyData）
    /// </summary>
    [DataContract]
    public class SvGlassHeaterNtyData : BaseData
    {
        public enum Type
        {
            END,
            START,
        }

        [DataMember]
        public int minutes;
    }
}
