/*
 * Sends a cameraId, a selectArea and a cipherKey string, which is null until assigned.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetCipherKeyNtyData）
    /// </summary>
    [DataContract]
    public class SvSetCipherKeyNtyData
    {
        [DataMember]
        public int cameraId;

        [DataMember]
        public string cipherKey;

        [DataMember]
        public int selectArea;
    }
}
