/*
 * Payload of the ClCamTextReqEvent callback: the camera text, a success flag and an integer return
 * code; cameraText stays null unless the sender sets it.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClCamTextReqNtyData）
    /// </summary>
    [DataContract]
    public class ClCamTextReqNtyData
    {
        [DataMember]
        public string cameraText;

        [DataMember]
        public bool result;

        [DataMember]
        public int textRet;
    }
}
