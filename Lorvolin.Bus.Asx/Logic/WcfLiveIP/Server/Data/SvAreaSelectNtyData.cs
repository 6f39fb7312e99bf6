/*
 * Adds procIdx to the area mode and selected area inherited from BaseData.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAreaSelectNtyData）
    /// </summary>
    [DataContract]
    public class SvAreaSelectNtyData : BaseData
    {
        [DataMember]
        public int procIdx;
    }
}
