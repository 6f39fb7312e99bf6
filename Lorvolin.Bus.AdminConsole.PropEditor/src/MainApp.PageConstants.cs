/*
 * Part of the static MainApp class holding integer constants shared by settings pages: result
 * codes, the count of recording cameras, recorder kinds, and property IDs for terminal alarm and
 * preset settings. The property IDs run consecutively from 27001 to 27007.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Propエディタアプリケーションクラス（設定ページが使う ID 定数）
    /// </summary>
    public static partial class MainApp
    {
        /// <summary>処理結果：正常（RecProperties の戻り値 0）</summary>
        public const int ERR_NONE = 0;

        /// <summary>処理結果：システムエラー</summary>
        public const int ERR_SYS = -1;

        /// <summary>記録カメラ数</summary>
        public const int REC_NUM = 16;

        /// <summary>
        /// レコーダー種別
        /// </summary>
        public static class ID
        {
            public const int REC_NX = 1;
            public const int REC_NU = 2;
        }

        /// <summary>
        /// 端子アラーム・プリセット設定のプロパティID
        /// </summary>
        public static class REC_STR
        {
            public const int REC_PRESET_NAME = 27001;
            public const int REC_TRMALMCAM = 27002;
            public const int REC_TRMALMCAMSEL = 27003;
            public const int REC_TRMALMMODE = 27004;
            public const int REC_TRMALMTBL = 27005;
            public const int REC_TRMALMTRM = 27006;
            public const int REC_TRM_EVT = 27007;
        }
    }
}
