using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// レコーダーステータス情報(ステータスCGIの解析結果)
    /// </summary>
    public class StatusInfoData
    {
        public StatusInfoData()
        {
            StatusResultInfo = StatusResultInfo.NoOperation;
            RecordChannel = new Dictionary<int, int>();
            AudioCameraChannel = new Dictionary<int, int>();
            LiveAudioChannel = new Dictionary<int, int>();
        }

        /// <summary>
        /// 取得結果
        /// </summary>
        public StatusResultInfo StatusResultInfo { get; set; }

        /// <summary>
        /// ライブ/再生状態(LIVE_PLAY)
        /// </summary>
        public int LivePlay { get; set; }

        /// <summary>
        /// 録画状態(REC)
        /// </summary>
        public int RecordChannelAll { get; set; }

        /// <summary>
        /// ch毎の録画状態(REC_xxCH)
        /// </summary>
        public Dictionary<int, int> RecordChannel { get; set; }

        /// <summary>
        /// ch毎の音声録音状態(AUDIO_xxCH)
        /// </summary>
        public Dictionary<int, int> AudioCameraChannel { get; set; }

        /// <summary>
        /// ch毎のライブ音声状態(LIVE_AUDIO_xxCH)
        /// </summary>
        public Dictionary<int, int> LiveAudioChannel { get; set; }

        /// <summary>
        /// コピー中(COPY)
        /// </summary>
        public int Copy { get; set; }

        /// <summary>
        /// ビジー(BUSY)
        /// </summary>
        public int Busy { get; set; }

        /// <summary>
        /// 削除中(DELETE)
        /// </summary>
        public int Delete { get; set; }

        /// <summary>
        /// アラーム検知状態(ALARM)
        /// </summary>
        public int Alarm { get; set; }

        /// <summary>
        /// エラー(ERR)
        /// </summary>
        public int Err { get; set; }

        /// <summary>
        /// アラームメッセージ番号(ALARM_MSGNO)
        /// </summary>
        public int AlarmMsg { get; set; }

        /// <summary>
        /// 再生モード(PLAY_MODE)
        /// </summary>
        public int PlayMode { get; set; }

        /// <summary>
        /// 再生速度(PLAY_SPEED)
        /// </summary>
        public int PlaySpeed { get; set; }

        /// <summary>
        /// SDデータ(SD_DATA)
        /// </summary>
        public int ImageData { get; set; }

        /// <summary>
        /// SD録画ボタン(SD_BTN)
        /// </summary>
        public int SDRecordButton { get; set; }

        /// <summary>
        /// 非常録画(EM_REC)
        /// </summary>
        public int EmergencyRecord { get; set; }

        /// <summary>
        /// アラーム停止状態(ALM_SUS)
        /// </summary>
        public int AlarmControl { get; set; }

        /// <summary>
        /// SD再生モード(PLAY_SDMODE)
        /// </summary>
        public int SDPlayMode { get; set; }

        /// <summary>
        /// HDDスリープ状態
        /// </summary>
        public bool Sleep { get; set; }
    }
}
