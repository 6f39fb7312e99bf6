/*
 * Adds two booleans, isClickEvent and move, to the members inherited from BaseData; both default
 * to false.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSelectFrameModeChangeNtyData）
    /// </summary>
    [DataContract]
    public class SvSelectFrameModeChangeNtyData : BaseData
    {
        [DataMember]
        public bool isClickEvent;

        [DataMember]
        public bool move;
    }
}
