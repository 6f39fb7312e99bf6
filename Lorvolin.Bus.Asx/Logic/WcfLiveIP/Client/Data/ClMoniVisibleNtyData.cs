/*
 * Argument of ClMoniVisibleNty: one visibleFlg, which the callback pairs with a VisibleType passed
 * as a separate second argument.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClMoniVisibleNtyData）
    /// </summary>
    [DataContract]
    public class ClMoniVisibleNtyData
    {
        public enum VisibleType
        {
            AvmdFrameDrawing,
            Camera,
            CameraInformationBar,
            /// <summary>
            /// EVMODE (3) and EvMode (4) are distinct members, and enums are serialized by member
            /// name.
            /// </summary>
            EVMODE,
            EvMode,
            FACEFRAME,
            Group,
            GroupInformationBar,
            IndividualFaceFrame,
            LiveMonitorTrace,
            MENUPANEL,
            TRACELINE,
        }

        [DataMember]
        public bool visibleFlg;
    }
}
