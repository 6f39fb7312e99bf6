/*
 * Adds ptzNumber to the area mode and selected area inherited from BaseData.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvAreaChange4PtzNtyData）
    /// </summary>
    [DataContract]
    public class SvAreaChange4PtzNtyData : BaseData
    {
        [DataMember]
        public int ptzNumber;
    }
}
