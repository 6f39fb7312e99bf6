/*
 * Defines two event payloads for alarms: a small one that names, by message identifier, the alarm
 * to delete, and a full one that carries a new alarm. The full alarm holds its time, its source
 * equipment and camera, display flags, and optional face-matching or plugin data. The raw GMT
 * time, time zone and summer-time flag are kept alongside an AsDateTime built from the same three
 * constructor arguments. Most values are fixed at construction; only Message and the plugin data
 * can be replaced later. The two nested classes are serializable property bags that are filled
 * through setters after they are created.
 */
using System;

using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// アラームイベント
    /// </summary>
    public class AlarmDeleteEventArgs : EventArgs
    {
        private string _messageId;

        /// <summary>
        /// アラーム削除イベントを初期化
        /// </summary>
        /// <param name="messageId">メッセージID</param>
        public AlarmDeleteEventArgs(string messageId)
        {
            // Stored as given, null or empty included; no format check is made on the identifier.
            _messageId = messageId;
        }

        /// <summary>メッセージID</summary>
        public string MessageId
        {
            get { return _messageId; }
        }
    }

    /// <summary>
    /// アラームイベント追加
    /// </summary>
    public class AlarmEventArgs : EventArgs
    {
        /// <summary>
        /// Built in the constructor from the same gmt, timeZone and summertime arguments that are
        /// also kept raw in _gmt, _timeZone and _summertime. Date and the three raw properties
        /// therefore come from one set of inputs.
        /// </summary>
        private AsDateTime _date;
        private int _equipmentId;
        private int _cameraId;
        private string _message;
        /// <summary>
        /// Display flags are copied unchanged from the constructor; this class only carries them
        /// and takes no action on them.
        /// </summary>
        private bool _popup;
        private bool _map;
        private bool _picout;
        private bool _isFourStreamMatch;
        private DateTime _gmt;
        private int _timeZone;
        private bool _summertime;
        /// <summary>
        /// Holds a reference to a mutable object. Setter calls made on it after the event is
        /// created are visible to every reader of FMAlarmData.
        /// </summary>
        private FaceMatchingAlarmData _fmAlarmData;
        /// <summary>
        /// Passed through without any check against the other alarms of the same source.
        /// </summary>
        private bool _repFlag;

        /// <summary>
        /// アラームイベントを初期化
        /// </summary>
        /// <param name="gmt">GMT時間</param>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="summertime">サマータイム</param>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="message">メッセージ</param>
        /// <param name="popup">ポップアップ</param>
        /// <param name="map">シャドウ</param>
        /// <param name="picout">画像切り出しコマンド</param>
        /// <param name="isFourStreamMatch">4ストリームで顔認証しているか否か</param>
        /// <param name="fmAlarmData">顔認登アラームデータ(認識結果リスト)</param>
        /// <param name="repFlag">代表フラグ true;代表 false:代表以外</param>
        public AlarmEventArgs(DateTime gmt, int timeZone, bool summertime, int equipmentId, int cameraId, string message, bool popup, bool map, 
            bool picout, bool isFourStreamMatch, FaceMatchingAlarmData fmAlarmData, bool repFlag)
        {
            // The combined date is built before the raw fields are assigned, but from the
            // constructor arguments rather than from the fields, so the order of these assignments
            // does not change the result.
            _date = new AsDateTime(gmt, timeZone, summertime);
            _equipmentId = equipmentId;
            _cameraId = cameraId;
            _message = message;
            _popup = popup;
            _map = map;
            _picout = picout;
            _isFourStreamMatch = isFourStreamMatch;
            // Only the reference is kept, so the face-matching data is shared with the caller
            // rather than owned by this event.
            _fmAlarmData = fmAlarmData;
            _gmt = gmt;
            _timeZone = timeZone;
            _summertime = summertime;
            _repFlag = repFlag;
        }

        /// <summary>取得日時</summary>
        public AsDateTime Date
        {
            // Returns the same AsDateTime instance on every call rather than building a new one.
            get { return _date; }
        }

        /// <summary>機器ID</summary>
        public int EquipmentId
        {
            get { return _equipmentId; }
        }

        /// <summary>カメラID</summary>
        public int CameraId
        {
            get { return _cameraId; }
        }

        /// <summary>メッセージ</summary>
        public string Message
        {
            //ソースによっては、メッセージをリプレースしたいため、get/setする
            set { _message = value; }
            // Handlers share one event-args instance. If a handler replaces the message, later
            // handlers and the sender read the new text rather than the constructor's value.
            get { return _message; }
        }

        /// <summary>ポップアップ</summary>
        public bool Popup
        {
            get { return _popup; }
        }

        /// <summary>シャドウ</summary>
        public bool Map
        {
            get { return _map; }
        }

        /// <summary>画像切り出しコマンド</summary>
        public bool Picout
        {
            get { return _picout; }
        }

        /// <summary>4ストリームで顔認証しているか否か</summary>
        public bool IsFourStreamMatch
        {
            get { return _isFourStreamMatch; }
        }
        
        /// <summary>GMT</summary>
        public DateTime GMT
        {
            // The GMT value exactly as passed to the constructor; it is not adjusted by TimeZone
            // or SummerTime.
            get { return _gmt; }
        }

        /// <summary>タイムゾーン</summary>
        public int TimeZone
        {
            get { return _timeZone; }
        }

        /// <summary>サマータイム</summary>
        public bool SummerTime
        {
            get { return _summertime; }
        }

        /// <summary>
        /// 顔認登アラームデータ(認識結果リスト)プロパティ
        /// </summary>
        public FaceMatchingAlarmData FMAlarmData
        {
            // Returns null whenever the constructor received null; callers must test it before
            // reading the recognition fields.
            get { return _fmAlarmData; }
        }


        /// <summary>
        /// 代表フラグ
        /// </summary>
        public bool RepFlag
        {
            get{return _repFlag;}
        }

        /// <summary>
        /// Pluginによるアラームのデータを格納するプロパティ
        /// </summary>
        public PluginAlarmData PIAlarmData { get; set; }

        /// <summary>
        /// 顔認登アラームデータ(認識結果リスト)定義
        /// </summary>
        [Serializable]
        public class FaceMatchingAlarmData
        {
            /// <summary>ＧＵＩＤ</summary>
            private string _guid;
            /// <summary>カテゴリ</summary>
            private int _category;
            /// <summary>スコア</summary>
            private double _score;
            /// <summary>StreamViewだけが知っているアラームID</summary>
            private int _svID;
            /// <summary>検出画像パス</summary>
            private string _dctPath;
            /// <summary>登録画像パス</summary>
            private string _regPath;
            /// <summary>アラームID</summary>
            private string _almID;
            /// <summary>登録者ID</summary>
            private string _regID;
            /// <summary>認識モード </summary>
            private int _mode;
            /// <summary>エリア</summary>
            private int _areaID;
            /// <summary>
            /// ＧＵＩＤプロパティ
            /// </summary>
            public string Guid
            {
                // Because the class is marked Serializable, field-based serialization stores these
                // private backing fields. Renaming a field therefore changes the serialized form.
                // The identifier properties are plain strings with no format checks.
                get
                {
                    return _guid;
                }
                set
                {
                    _guid = value;
                }
            }
            /// <summary>
            /// カテゴリプロパティ
            /// </summary>
            public int Category
            {
                get
                {
                    return _category;
                }
                set
                {
                    _category = value;
                }
            }
            /// <summary>
            /// スコアプロパティ
            /// </summary>
            public double Score
            {
                get
                {
                    // No range is enforced; any double, NaN included, is stored and returned
                    // unchanged.
                    return _score;
                }
                set
                {
                    _score = value;
                }
            }
            /// <summary>
            /// StreamViewだけが知っているアラームID
            /// </summary>
            public int SvID
            {
                get
                {
                    return _svID;
                }
                set
                {
                    _svID = value;
                }
            }
            /// <summary>
            /// 検出画像パスプロパティ
            /// </summary>
            public string DctPath
            {
                get
                {
                    return _dctPath;
                }
                set
                {
                    _dctPath = value;
                }
            }
            /// <summary>
            /// 登録画像パスプロパティ
            /// </summary>
            public string RegPath
            {
                get
                {
                    return _regPath;
                }
                set
                {
                    _regPath = value;
                }
            }
            /// <summary>
            /// アラームIDプロパティ
            /// </summary>
            public string AlmID
            {
                get
                {
                    return _almID;
                }
                set
                {
                    _almID = value;
                }
            }
            /// <summary>
            /// 登録者IDプロパティ
            /// </summary>
            public string RegID
            {
                get
                {
                    return _regID;
                }
                set
                {
                    _regID = value;
                }
            }
            /// <summary>
            /// エリアプロパティ
            /// </summary>
            public int AreaID
            {
                get
                {
                    return _areaID;
                }
                set
                {
                    _areaID = value;
                }
            }
            /// <summary>
            /// 認識モード プロパティ
            /// </summary>
            public int Mode
            {
                get
                {
                    // The mode and area values are plain integers that this class never interprets
                    // or validates.
                    return _mode;
                }
                set
                {
                    _mode = value;
                }
            }

            /// <summary>
            /// 初期化
            /// </summary>
            public FaceMatchingAlarmData() { }
        }
        /// <summary>
        /// Pluginによるアラームのデータを格納するクラス
        /// </summary>
        [Serializable]
        public class PluginAlarmData
        {
            /// <summary>
            /// アラーム依頼元の情報(依頼元表記)
            /// </summary>
            public string SourceName { get; set; }

            /// <summary>タイトル１</summary>
            public string InfoTitle1 { get; set; }
            /// <summary>タイトル２</summary>
            public string InfoTitle2 { get; set; }
            /// <summary>画像URL１</summary>
            public string InfoImageUrl1 { get; set; }
            /// <summary>画像URL２</summary>
            public string InfoImageUrl2 { get; set; }
            /// <summary>ポップアップ表示種別</summary>
            public int PopupType { get; set; }
            /// <summary>枠色</summary>
            public string FrameColor { get; set; }
            /// <summary>警報音種別</summary>
            public int SoundType { get; set; }
            /// <summary>サウンドファイルパス</summary>
            public string SoundFilePath { get; set; }
            /// <summary>ポップアップ位置</summary>
            public int Position { get; set; }
            /// <summary>アラーム履歴出力フラグ</summary>
            public bool AlarmLogFlag { get; set; }

            /// <summary>
            /// 初期化
            /// </summary>
            public PluginAlarmData()
            {
      
            }
        }
    }
}
