/*
 * Holds the fields parsed from a playback-state CGI reply, which PlayCgiRetAnalyzer fills in from
 * the raw text and returns as a single object.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    //-------------------------------
    // briveBex.Internal
    //-------------------------------
    /// <summary>
    /// CGI(再生中か？)の返信解析結果の情報クラス
    /// </summary>
    public class PlayCgiRet
    {
        /// <summary>
        /// PlayCgiRetAnalyzer sets this to true only when both PlayMode and Step were parsed.
        /// </summary>
        private bool _cgiRet;
        private int _playMode;
        private int _step;

        //---------------------------
        // Property
        //---------------------------
        /// <summary>
        /// CGI(再生中か？)をCGIが返信したか？
        /// </summary>
        public bool CgiRet
        {
            get
            {
                return _cgiRet;
            }
            set
            {
                _cgiRet = value;
            }
        }
        /// <summary>
        /// 動作モードの値
        /// </summary>
        public int PlayMode
        {
            get
            {
                return _playMode;
            }
            set
            {
                _playMode = value;
            }
        }
        /// <summary>
        /// STEPの値
        /// </summary>
        public int Step
        {
            get
            {
                return _step;
            }
            set
            {
                _step = value;
            }
        }
        /// <summary>
        /// スリープ状態を取得(0:スリープ中、1:スリープ中以外)
        /// </summary>
        public int Sleep { get; set; } 

        //---------------------------
        // Public
        //---------------------------
        public PlayCgiRet()
        {
            // -1 marks a field missing from the reply, since parsed values are single digits from
            // 0 to 9; Sleep has no such marker and stays 0 when the reply has no STANDBY field.
            _playMode = -1;
            _step = -1;
        }
    }
}
