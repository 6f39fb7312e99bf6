/*
 * Packages a hardware error report for event handlers: a time built from GMT, time zone and
 * summer-time flag, plus equipment and camera numbers, message text and optional display data. The
 * full constructor also classifies the error as a camera disconnect, a reconnect or neither. It
 * does this by matching the error's category and message ID against numbered hexadecimal pairs
 * read from the equipment's settings through EquipmentManager. The short constructor takes that
 * classification ready-made. All state is set in a constructor and only read afterwards.
 */
using System;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ハードウェアエラー通知イベント
    /// </summary>
    public class HardwareErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Only three distinct values exist, because the aliases share numbers with the first three
        /// members. Unknown equals NotChanged (0); ConnectionOk and Resume equal Connected (1);
        /// ConnectionNg and Error equal Disconnected (2). Comparing CameraState with an alias
        /// behaves exactly like comparing with its base member.
        /// </summary>
        public enum CameraConnectionState
        {
            NotChanged = 0,
            Connected,
            Disconnected,
            /// <summary>同じ状態の運用クライアントの呼び名（状態なし、接続、接続エラー、アイコンを通常に戻す）</summary>
            Unknown = NotChanged,
            ConnectionOk = Connected,
            ConnectionNg = Disconnected,
            Error = Disconnected,
            Resume = Connected,
        }
        /// <summary>カメラ接続失敗/接続成功判定最大数</summary>
        private const int MAX_CAMERACONNECTIONINFO = 100;
        /// <summary>日時</summary>
        private AsDateTime _date;
        /// <summary>装置番号</summary>
        private Int32 _equipmentId;
        /// <summary>カメラ番号</summary>
        private Int32 _cameraId;
        /// <summary>メッセージ</summary>
        private String _message;
        /// <summary>
        /// カメラ接続失敗/接続成功判定
        /// </summary>
        private CameraConnectionState _cameraConnectionState;
        /// <summary>
        /// カメラ名
        /// </summary>
        private string _cameraNameStr;

        /// <summary>
        /// カメラID使用不可
        /// </summary>
        private bool _isNoUseCameraId;
        
        /// <summary>
        /// メッセージを取得するかどうかのフラグ
        /// </summary>
        private bool _getMessageResourceFlag;

        /// <summary>
        /// messageId dataTypeに応じて
        /// 文言を%1%2のフォーマットで作りパラメータを%1 %2に設定する配列
        /// 発生事象：[レート不正　コーデック不正]
        /// </summary>
        private string[] _messageParam;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="gmt">日時(GMT)</param>
        /// <param name="timeZone">日時(タイムゾーン)</param>
        /// <param name="summertime">日時(サマータイム)</param>
        /// <param name="equipmentId">装置番号</param>
        /// <param name="cameraId">カメラ番号</param>
        /// <param name="message">メッセージ</param>
        /// <param name="category">カテゴリ</param>
        /// <param name="messageId">メッセージID</param>
        /// <param name="cameraNameStr">カメラ名</param>
        /// <param name="isNoUseCameraId">カメラID使用不可</param>
        /// <param name="getMessageRecourseFlag">メッセージを取得するかどうかのフラグ</param>
        public HardwareErrorEventArgs(DateTime gmt, int timeZone, bool summertime,
            Int32 equipmentId, Int32 cameraId, String message,
            Int32 category, Int32 messageId, string cameraNameStr = "", bool isNoUseCameraId = false,
            bool getMessageRecourseFlag = false, string[] messageParam = null)
        {
            _date = new AsDateTime(gmt, timeZone, summertime);
            _equipmentId = equipmentId;
            _cameraId = cameraId;
            _message = message;
            // The classification reads equipment settings during construction: up to 100 numbered
            // key pairs for disconnects, then up to 100 for connects. Exceptions other than
            // ArgumentException raised while reading them leave the constructor.
            _cameraConnectionState = CheckCameraConnectionState(equipmentId, category, messageId);
            _cameraNameStr = cameraNameStr;
            _isNoUseCameraId = isNoUseCameraId;
            _getMessageResourceFlag = getMessageRecourseFlag;
            _messageParam = messageParam;
        }

        /// <summary>
        /// 日時取得
        /// </summary>
        /// <summary>
        /// コンストラクタ（ライブ監視から届いた障害: カメラ接続状態をそのまま持つ）
        /// </summary>
        public HardwareErrorEventArgs(DateTime gmt, int timeZone, bool summertime,
            Int32 equipmentId, Int32 cameraId, String message, CameraConnectionState cameraConnectionState)
        {
            // Used when the connection state is already known, so the state is stored directly and
            // no settings are read. The camera name becomes an empty string. The no-use flag,
            // message-resource flag and message parameters keep their defaults of false, false and
            // null.
            _date = new AsDateTime(gmt, timeZone, summertime);
            _equipmentId = equipmentId;
            _cameraId = cameraId;
            _message = message;
            _cameraConnectionState = cameraConnectionState;
            _cameraNameStr = "";
        }

        public AsDateTime Date {
            get { return _date; }
        }
        /// <summary>
        /// 装置番号取得
        /// </summary>
        public Int32 EquipmentId {
            get { return _equipmentId; }
        }
        /// <summary>
        /// カメラ番号取得
        /// </summary>
        public Int32 CameraId {
            get { return _cameraId; }
        }
        /// <summary>
        /// メッセージ取得
        /// </summary>
        public String Message {
            get { return _message; }
        }

        /// <summary>
        /// カメラ接続失敗/接続成功判定
        /// </summary>
        public CameraConnectionState CameraState
        {
            get
            {
                return _cameraConnectionState;
            }
        }

        /// <summary>
        /// カメラ接続失敗/接続成功判定
        /// </summary>
        /// <param name="equipmentId">装置番号</param>
        /// <param name="category">カテゴリ</param>
        /// <param name="messageId">メッセージID</param>
        /// <returns>カメラ接続状態</returns>
        private CameraConnectionState CheckCameraConnectionState(Int32 equipmentId, Int32 category, Int32 messageId)
        {
            // NotChanged is returned when neither list holds the pair. The connect list is
            // searched only if the disconnect list gave no match, so a pair present in both lists
            // yields Disconnected.
            CameraConnectionState cameraConnectionState = CameraConnectionState.NotChanged;

            //カメラ接続失敗判定
            for (int i = 0; i < MAX_CAMERACONNECTIONINFO; i++)
            {
                int no = i + 1;
                try
                {

                    // Entries are numbered from 1. For example,
                    // CameraDisconnectHardwareErrorCategory1 and
                    // CameraDisconnectHardwareErrorMessageId1 form entry 1, and both values of an
                    // entry must match for it to count.
                    string category_str = EquipmentManager.Instance.GetInfo(equipmentId,
                                                    "CameraDisconnectHardwareErrorCategory" + no.ToString(), null);
                    string messageId_str = EquipmentManager.Instance.GetInfo(equipmentId, 
                                                    "CameraDisconnectHardwareErrorMessageId" + no.ToString(), null);

                    // Stored values are read as hexadecimal, so a setting of "1A" compares equal
                    // to 26. A null string converts to 0. Text that is not hexadecimal raises
                    // FormatException, which this method does not catch.
                    Int32 categoryWk = Convert.ToInt32(category_str, 16);
                    Int32 messageIdWk = Convert.ToInt32(messageId_str, 16);
                    if (categoryWk == category && messageIdWk == messageId)
                    {
                        cameraConnectionState = CameraConnectionState.Disconnected;
                        break;
                    }
                }
                catch (ArgumentException)
                {
                    // An ArgumentException ends the search of this list at the current entry, and
                    // later numbers are not read. This includes the ArgumentOutOfRangeException
                    // that Convert.ToInt32 throws for an empty string.
                    break;
                }
            }
            //カメラ接続成功判定
            if (cameraConnectionState == CameraConnectionState.NotChanged)
            {
                // Same scan over the CameraConnect keys, giving Connected on the first entry whose
                // category and message ID both match.
                for (int i = 0; i < MAX_CAMERACONNECTIONINFO; i++)
                {
                    int no = i + 1;
                    try
                    {

                        string category_str = EquipmentManager.Instance.GetInfo(equipmentId, 
                                            "CameraConnectHardwareErrorCategory" + no.ToString(), null);
                        string messageId_str = EquipmentManager.Instance.GetInfo(equipmentId, 
                                            "CameraConnectHardwareErrorMessageId" + no.ToString(), null);


                        Int32 categoryWk = Convert.ToInt32(category_str, 16);
                        Int32 messageIdWk = Convert.ToInt32(messageId_str, 16);
                        if (categoryWk == category && messageIdWk == messageId)
                        {
                            cameraConnectionState = CameraConnectionState.Connected;
                            break;
                        }
                    }
                    catch (ArgumentException)
                    {
                        break;
                    }
                }
            }
            return cameraConnectionState;
        }

        /// <summary>
        /// カメラ名
        /// </summary>
        public string CameraNameStr
        {
            get
            {
                return _cameraNameStr;
            }
        }

        /// <summary>
        /// カメラID使用不可
        /// </summary>
        public bool IsNoUseCameraID
        {
            get
            {
                return _isNoUseCameraId;
            }
        }

        /// <summary>
        /// メッセージを取得するかどうかのフラグ
        /// </summary>
        public bool GetMessageResourceFlag {
            get { return _getMessageResourceFlag; }
        }

        /// <summary>
        /// messageId dataTypeに応じて
        /// 文言を%1%2のフォーマットで作りパラメータを%1 %2に設定する
        /// ハードエラー発生事象：[レート不正　コーデック不正]
        /// </summary>
        public string[] MessageParam {
            get { return _messageParam; }
        }

    }
}
