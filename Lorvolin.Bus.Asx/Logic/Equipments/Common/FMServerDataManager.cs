namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 顔照合サーバ(FM-Server)連携の情報管理
    /// 顔照合サーバから PANAP 拡張メッセージで届くアラーム（顔検索・エラー・警告）の識別と変換を行う
    /// </summary>
    public class FMServerDataManager
    {
        /// <summary>
        /// 拡張メッセージIDの種別
        /// </summary>
        public enum ExtMessageIdCodes
        {
            /// <summary>顔検索アラーム</summary>
            FaceSeach = 1,
            /// <summary>エラー</summary>
            Error = 2,
            /// <summary>警告</summary>
            Warning = 3,
        }

        /// <summary>エラーIDの接頭辞（エラーメッセージの先頭の語が無いとき）</summary>
        private const string ERROR_ID_PREFIX = "FMS_ERR_";

        private static readonly FMServerDataManager _instance = new FMServerDataManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static FMServerDataManager Instance
        {
            get { return _instance; }
        }

        private FMServerDataManager()
        {
        }

        /// <summary>
        /// 顔検索アラームのメッセージ（アラームログ・通知のメッセージの先頭に置き、受け手はこれで顔検索アラームを見分ける）
        /// </summary>
        public string FaceSeachAlarmMsg
        {
            get { return "FACE_SEARCH"; }
        }

        /// <summary>
        /// 顔照合サーバのエラーメッセージをエラーIDに変換する
        /// メッセージの先頭の語（"E1001 disk full" の "E1001"）をIDとし、語が無いときは接頭辞付きの空ID
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <returns>エラーID</returns>
        public string ConvertFMServerErrorMessageToErrorID(string message)
        {
            string text = message == null ? string.Empty : message.Trim();
            int space = text.IndexOf(' ');
            string code = space < 0 ? text : text.Substring(0, space);
            return code.Length == 0 ? ERROR_ID_PREFIX : code;
        }
    }
}
