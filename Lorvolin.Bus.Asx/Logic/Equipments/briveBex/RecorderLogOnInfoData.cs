/*
 * Holds one recorder's log-on state (its UID, an authenticated flag, a key code and the log-on
 * result) in plain get/set properties over private fields.
 */
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// No member links AttestationFlg to LoginResult, so setting one leaves the other unchanged.
    /// </summary>
    class RecorderLogOnInfoData
    {

     /// <summary>
        /// 録画機のUID
        /// </summary>
        private string _recUId;

        /// <summary>   
        /// 録画機のUID
        /// </summary>
        public string RecUID
        {
            get { return _recUId; }
            set { _recUId = value; }
        }

        /// <summary>
        /// 認証済フラグ
        /// </summary>
        private bool _attestationFlg;

        /// <summary>   
        /// 認証済フラグ
        /// </summary>
        public bool AttestationFlg
        {
            get { return _attestationFlg; }
            set { _attestationFlg = value; }
        }

        /// <summary>
        /// キーコード
        /// </summary>
        private string _keyCode;

        /// <summary>   
        /// キーコード
        /// </summary>
        public string KeyCode
        {
            get { return _keyCode; }
            set { _keyCode = value; }
        }

        private LogOnResult _loginResult;
        public LogOnResult LoginResult
        {
            get { return _loginResult; }
            set { _loginResult = value; }
        }

        /// <summary>
        /// Starts LoginResult at LogAPL_PROCESS_UNKONWN_ERROR, so an instance whose result is never
        /// set reads as that error rather than the enum's default value.
        /// </summary>
        public RecorderLogOnInfoData()
        {
            LoginResult = LogOnResult.LogAPL_PROCESS_UNKONWN_ERROR;
        }

    }

}
