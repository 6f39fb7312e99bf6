/*
 * Identifies a camera by equipmentID, cameraID and cameraCh and adds ptzPreset. All four are plain
 * integers that default to 0.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvPresetLinkageNtyData）
    /// </summary>
    [DataContract]
    public class SvPresetLinkageNtyData
    {
        [DataMember]
        public int cameraCh;

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;

        [DataMember]
        public int ptzPreset;
    }
}
