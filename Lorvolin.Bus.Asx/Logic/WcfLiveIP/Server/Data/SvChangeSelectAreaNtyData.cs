/*
 * Sends one integer, CameraID. A receiver that gets no value for it sees 0.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvChangeSelectAreaNtyData）
    /// </summary>
    [DataContract]
    public class SvChangeSelectAreaNtyData
    {
        [DataMember]
        public int CameraID;
    }
}
