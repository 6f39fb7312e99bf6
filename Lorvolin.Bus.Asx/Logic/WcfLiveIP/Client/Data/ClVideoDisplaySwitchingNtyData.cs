/*
 * Argument of ClVideoDisplaySwitchingNty naming the equipment and camera by ID, plus a
 * CallControls value. Unlike the other payloads its members start with capitals, and the wire
 * names follow that casing.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClVideoDisplaySwitchingNtyData）
    /// </summary>
    [DataContract]
    public class ClVideoDisplaySwitchingNtyData
    {
        [DataMember]
        public int CameraID;

        [DataMember]
        public int EquipmentID;

        [DataMember]
        public ConstantManager.CallControls callControl;
    }
}
