/*
 * Holds application-wide settings as static properties that every tool reads and writes directly,
 * so a change made by one tool is seen by all others in the same process. The static constructor
 * sets default paths, language, font sizes, the summer-time year limit and empty version strings
 * on first access. Properties it does not set, such as AppLog, Wording, EnableLog and SVTTool,
 * keep their type defaults (null or false) until the host assigns them.
 */
using System;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 管理コンソール各ツールで共有する設定・オブジェクト
    /// </summary>
    public static class SharedInstance
    {
        static SharedInstance()
        {
            // The path is built from the executable's folder, not the working directory, so
            // launching from another directory still finds the data files.
            DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            // Built under the machine-wide common application data folder, which is shared by all
            // users of the computer.
            ASMDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "ASM300", "PropEditor");
            // AppDataPath starts as the executable's folder itself, not a per-user folder, and
            // stays so until a caller reassigns it.
            AppDataPath = AppDomain.CurrentDomain.BaseDirectory;
            // English is the starting display language until a caller reassigns it.
            Language = WordingCtrl.LanguageType.English;
            StdFontFaceName = "Meiryo UI";
            StdFontSize = 9F;
            FontSize14px = 14F;
            SummerTimeMinYear = 2000;
            // The evaluation and version strings start empty rather than null, so callers can
            // concatenate or compare them without checking for null.
            EvaluationFlag = string.Empty;
            AppVersion = string.Empty;
            ToolVersionHdr = string.Empty;
        }

        /// <summary>データファイル（設定・文言・テンプレート）フォルダ</summary>
        public static string DataPath { get; set; }

        /// <summary>ASM インストール時のデータフォルダ（DataPath が無いときに使う）</summary>
        public static string ASMDataPath { get; set; }

        /// <summary>ユーザーごとのアプリケーションデータフォルダ（ログ出力先）</summary>
        public static string AppDataPath { get; set; }

        /// <summary>動作ログ</summary>
        public static AppLogCtrl AppLog { get; set; }

        /// <summary>動作ログを記録するか</summary>
        public static bool EnableLog { get; set; }

        /// <summary>ログ出力を一時的に止めるか</summary>
        public static bool InhibitLog { get; set; }

        /// <summary>使用NICを制限するか</summary>
        public static bool LimitedNIC { get; set; }

        /// <summary>使用するNIC番号</summary>
        public static int UseNicNo { get; set; }

        /// <summary>リモートデバッグ（SVTツール）モード</summary>
        public static bool SVTTool { get; set; }

        /// <summary>表示言語</summary>
        public static WordingCtrl.LanguageType Language { get; set; }

        /// <summary>文言管理</summary>
        public static WordingCtrl Wording { get; set; }

        /// <summary>標準フォント名</summary>
        public static string StdFontFaceName { get; set; }

        /// <summary>標準フォントサイズ</summary>
        public static float StdFontSize { get; set; }

        /// <summary>14px 相当のフォントサイズ</summary>
        public static float FontSize14px { get; set; }


        /// <summary>仕向先</summary>
        public static SystemAdmin.CountryDestinationTypes CountryDestinationType { get; set; }

        /// <summary>テレビ方式</summary>
        public static SystemAdmin.TelevisionEncodingTypes TelevisionEncodingType { get; set; }

        /// <summary>評価用出力指定（設定ファイルの Evaluation）</summary>
        public static string EvaluationFlag { get; set; }

        /// <summary>アプリケーションバージョン</summary>
        public static string AppVersion { get; set; }

        /// <summary>ツールバージョンの見出し文言</summary>
        public static string ToolVersionHdr { get; set; }

        /// <summary>サマータイム設定の最小年</summary>
        public static int SummerTimeMinYear { get; set; }
    }
}
