/*
 * Names a camera by cameraID and equipmentID and nests FisheyeCtlDataType, fifteen operation names
 * numbered 0 to 14 in declaration order. No field has the enum's type, so the enum is not part of
 * the serialized payload.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvFisheyeCtlNtyData）
    /// </summary>
    [DataContract]
    public class SvFisheyeCtlNtyData
    {
        public enum FisheyeCtlDataType
        {
            ChgMode,
            EndRecordedImageLoad,
            FISHEYE_CONFIG_4,
            FISHEYE_CTL_AREA_CLEAR,
            FourKren,
            MOVE_TYPE_STOP,
            MOVE_TYPE_STRETCH_ASPECT,
            ManualLimit,
            NoiceReuction,
            RCERR,
            ResolutionChg,
            SCRIPT_START_COMPLETED,
            SCRIPT_START_END,
            SmoothMoveEnd,
            SmoothMoveStart,
        }

        [DataMember]
        public int cameraID;

        [DataMember]
        public int equipmentID;
    }
}
