/*
 * Sends one integer, cameraId, the only member of the contract.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSelectCamIdNtyData）
    /// </summary>
    [DataContract]
    public class SvSelectCamIdNtyData
    {
        [DataMember]
        public int cameraId;
    }
}
