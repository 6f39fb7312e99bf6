/*
 * Carries one camera's audio-extraction settings as plain get/set properties with no logic. It
 * holds a camera ID, a group sequence number, two parallel sets of enable flag plus horizontal and
 * vertical values (suffixes 01 and 02), and three audio tuning levels. A new instance starts with
 * both flags false and every number at zero. Nothing here checks ranges, so validation is left to
 * whoever fills or reads the object.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 音声抽出付き映像マスタの項目[リストに指定された値]です
    /// </summary>
    [System.Serializable]
    public class ExtractionAudioModel
    {
        private int _cameraID;
        /// <summary>
        /// GroupSeqID is backed by _grpID; the property and field names differ, so search for both
        /// when tracing where the value is used.
        /// </summary>
        private int _grpID;
        /// <summary>
        /// Set 01 and set 02 have the same three-field shape. Each enable flag belongs with the
        /// horizontal and vertical values that share its suffix.
        /// </summary>
        private bool _enable01;
        private int _horizontal01;
        private int _vertical01;
        private bool _enable02;
        private int _horizontal02;
        private int _vertical02;
        /// <summary>
        /// VoiceClear, NoiseReduction and MicVolume accept any int, including negatives; no
        /// clamping happens on set.
        /// </summary>
        private int _voiceClear;
        private int _noiseReduction;
        private int _micVolume;

        /// <summary>
        /// 映像別ID
        /// </summary>
        public int CameraID
        {
            get { return _cameraID; }
            set { _cameraID = value; }
        }

        /// <summary>
        /// グループ内連番
        /// </summary>
        public int GroupSeqID
        {
            get { return _grpID; }
            set { _grpID = value; }
        }

        /// <summary>
        /// 音声抽出付き有効
        /// </summary>
        public bool ExtractionAudioEnable01
        {
            get { return _enable01; }
            set { _enable01 = value; }
        }

        /// <summary>
        /// 音声抽出付き水平方向
        /// </summary>
        public int ExtractionAudioHorizontal01
        {
            get { return _horizontal01; }
            set { _horizontal01 = value; }
        }

        /// <summary>
        /// 音声抽出付き垂直方向
        /// </summary>
        public int ExtractionAudioVertical01
        {
            get { return _vertical01; }
            set { _vertical01 = value; }
        }

        /// <summary>
        /// 音声抽出付き有効(予備)
        /// </summary>
        public bool ExtractionAudioEnable02
        {
            get { return _enable02; }
            set { _enable02 = value; }
        }

        /// <summary>
        /// 音声抽出付き水平(予備)
        /// </summary>
        public int ExtractionAudioHorizontal02
        {
            get { return _horizontal02; }
            set { _horizontal02 = value; }
        }

        /// <summary>
        /// 音声抽出付き垂直(予備)
        /// </summary>
        public int ExtractionAudioVertical02
        {
            get { return _vertical02; }
            set { _vertical02 = value; }
        }

        /// <summary>
        /// 声質向上
        /// </summary>
        public int VoiceClear
        {
            get { return _voiceClear; }
            set { _voiceClear = value; }
        }

        /// <summary>
        /// ノイズ低減
        /// </summary>
        public int NoiseReduction
        {
            get { return _noiseReduction; }
            set { _noiseReduction = value; }
        }

        /// <summary>
        /// マイク集音音量
        /// </summary>
        public int MicVolume
        {
            get { return _micVolume; }
            set { _micVolume = value; }
        }
    }
}
