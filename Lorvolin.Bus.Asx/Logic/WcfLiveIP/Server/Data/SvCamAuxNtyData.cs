/*
 * Adds auxtId to BaseData's area members; the nested AuxType, with OFF 0 and ON 1, is not a
 * member.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamAuxNtyData）
    /// </summary>
    [DataContract]
    public class SvCamAuxNtyData : BaseData
    {
        public enum AuxType
        {
            OFF,
            ON,
        }

        [DataMember]
        public int auxtId;
    }
}
