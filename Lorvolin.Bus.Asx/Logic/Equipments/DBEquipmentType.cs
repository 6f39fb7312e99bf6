/*
 * Lists the equipment kinds as integer codes, with UNKNOWN at -1. Several names are aliases of one
 * value: RECORDER, DVR and NONE all equal Recorder, CAMERA and NETWORK_CAMERA equal Camera, and
 * FaceRecognitionCamera equals FaceMatchAnalysis.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 装置種別（T_MEQUIPMENT の EQUIPMENT_TYPE の値）
    /// 0:装置 1:カメラ 2:エンコーダ 5:ネットワークマイク 6:POS（呼出し側のコメントより）
    /// 名前の違う同じ値は、版ごとに呼び名が違うもの
    /// </summary>
    public enum DBEquipmentType
    {
        /// <summary>種別不明</summary>
        UNKNOWN = -1,
        /// <summary>装置（レコーダー）</summary>
        Recorder = 0,
        /// <summary>
        /// Because aliases share a value, ToString cannot tell them apart, and a switch that lists
        /// both Recorder and DVR as case labels does not compile.
        /// </summary>
        RECORDER = Recorder,
        DVR = Recorder,
        /// <summary>種別の指定なしの装置(検索画面の対象ツリーの呼び名：レコーダー)</summary>
        NONE = Recorder,
        /// <summary>カメラ</summary>
        Camera = 1,
        CAMERA = Camera,
        NETWORK_CAMERA = Camera,
        /// <summary>エンコーダ</summary>
        Encoder = 2,
        /// <summary>顔照合サーバー</summary>
        FaceMatchAnalysis = 3,
        FaceRecognitionCamera = FaceMatchAnalysis,
        /// <summary>エッジ装置</summary>
        Edge = 4,
        /// <summary>ネットワークマイク</summary>
        NetworkMic = 5,
        /// <summary>POS</summary>
        POS = 6,
        /// <summary>レーダーカメラ</summary>
        RadarCamera = 7,
        /// <summary>ネットワークレコーダー</summary>
        NVR = 8,
        /// <summary>装置を持たないもの（一覧の先頭項目）</summary>
        NonEquipment = 9,
        /// <summary>直接接続の装置</summary>
        DIRECT_EQUIPMENT = 10,
        /// <summary>音声レコーダー</summary>
        WAVE_RECORDER = 11,
        /// <summary>OVA</summary>
        OVA = 12,
        /// <summary>ボディカメラ</summary>
        AXON_BODY = 13,
        /// <summary>ストリーム</summary>
        STREAM = 14,
        /// <summary>一体型カメラ</summary>
        INTEGRATED_CAMERA = 15,
        /// <summary>プリセットカメラ</summary>
        PRESET_CAMERA = 16,
        /// <summary>グループカメラ</summary>
        GROUP_CAMERA = 17,
        /// <summary>
        /// IPCameraRecorder and OtherServer take 18 and 19, continuing the numbering after
        /// GROUP_CAMERA.
        /// </summary>
        IPCameraRecorder = 18,
        OtherServer = 19,
        // 機器追加画面の種別（値は製品の値ではない。README）
        Decoder = 20,
        /// <summary>
        /// The member values continue from Decoder, so SwitchingController is 21 and VideoOutputHub
        /// is 22.
        /// </summary>
        SwitchingController = 21,
        VideoOutputHub = 22,
    }
}
