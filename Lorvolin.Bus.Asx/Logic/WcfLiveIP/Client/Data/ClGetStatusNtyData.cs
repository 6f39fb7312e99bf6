/*
 * Status snapshot sent in a single ClGetStatusNty call: playback data of the server-side type
 * SvPlayStatusReqDataRes, a nested camera time, mic and sound states, fish-eye and area values,
 * and many integer status fields. Several members repeat those of single-purpose payloads, such as
 * the area fields of ClAreaSelectNtyData and playMode and playSpeed of ClStateChangeNtyData, so a
 * change to one may need the same change here.
 */
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
    /// <summary>
    /// WCF通知データ（ClGetStatusNtyData）
    /// </summary>
    [DataContract]
    public class ClGetStatusNtyData
    {
        /// <summary>
        /// PlaytimeData and camDateTimeNtyData are references and are null unless the sender fills
        /// them.
        /// </summary>
        [DataMember]
        public SvPlayStatusReqDataRes PlaytimeData;

        [DataMember]
        public int SdBuckup;

        [DataMember]
        public int alarm;

        [DataMember]
        public int audioModeNtyData;

        [DataMember]
        public int buff;

        [DataMember]
        public ClCamDateTimeNtyData camDateTimeNtyData;

        [DataMember]
        public int copy;

        [DataMember]
        public int dell;

        [DataMember]
        public int emr;

        [DataMember]
        public int err;

        [DataMember]
        public int fishEyeCropNumber;

        [DataMember]
        public int fishEyeReceiveType;

        [DataMember]
        public int fishEyedDecodeType;

        [DataMember]
        public bool isChangeFishEyeDecode;

        [DataMember]
        public int judgeCropping;

        [DataMember]
        public int liveMonitorIPIdx;

        /// <summary>
        /// An unset enum field holds value 0, which is BUSY here and AudioMute for
        /// soundStateNtyData, not None or off.
        /// </summary>
        [DataMember]
        public ClMicStateNtyData.MicType micStateNtyData;

        [DataMember]
        public int playMode;

        [DataMember]
        public int playSpeed;

        [DataMember]
        public int rec;

        [DataMember]
        public int selectPositon;

        [DataMember]
        public ClSoundStateNtyData.SoundType soundStateNtyData;

        [DataMember]
        public int state;

        [DataMember]
        public int stateAlarm;

        [DataMember]
        public int stateError;

        [DataMember]
        public int stateRec;

        [DataMember]
        public int stateSdBackup;

        [DataMember]
        public int stateSdData;

        [DataMember]
        public int step;
    }
}
