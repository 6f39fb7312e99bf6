/*
 * Starts the property editor process: it parses the command line into shared settings, loads the
 * console configuration, the editor colour file and the wording files, and then uses a named mutex
 * to refuse a second instance. It then works out the target model and version, either from a
 * selection dialog in Debug mode or from the arguments. Control then passes to one of the
 * per-family editor controllers, to an external admin executable on a worker thread, or to the ND
 * main form. The loop in Main reopens an editor whenever the controller reports that the user
 * switched version instead of closing, and carries the new version and paths into the next pass.
 * All state lives in static fields and in SharedInstance, so the helper methods read what Main has
 * already set up and only work after it has done so.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.PropEditorNV;
using Lorvolin.Bus.AdminConsole.PropEditorNX;
using Lorvolin.Bus.AdminConsole.PropEditorNU;
using Lorvolin.Bus.AdminConsole.PropEditorNXADL;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// Propエディタアプリケーションクラス
    /// </summary>
    public static partial class MainApp
    {
        #region 公開型
        /// <summary>
        /// アプリケーション起動モード
        /// </summary>
        public enum ApplicationModes
        {
            /// <summary>
            /// NewSetupFile is the initial value of s_applicationMode and is also the mode Main
            /// passes to MainForm.LoadFileDatas in the ND branch.
            /// </summary>
            NewSetupFile,       //!<新規作成モード
            OpenSetupFile,      //!<展開読込・作成モード
        }


        #endregion ---------------------------------

        #region フィールド
        /// <summary>
        /// Main chooses among the three colour file names by m_iColorMode: 0 picks this default
        /// file, 1 the white one and 2 the black one, each read from SharedInstance.DataPath.
        /// </summary>
        public const string XML_PROPEDITORCOLOR_FILENAME = "EditorColor.xml";            //Propエディタ色設定ファイル名
        public const string XML_PROPEDITORCOLOR_WH_FILENAME = "EditorColor_wh.xml";      //Propエディタ色設定（白背景）ファイル名
        public const string XML_PROPEDITORCOLOR_BL_FILENAME = "EditorColor_bl.xml";      //Propエディタ色設定（黒背景）ファイル名
        /// <summary>
        /// This file is read twice during start-up: once through ConfigXml for the Evaluation
        /// value, and once through an XmlDoc for the television and country settings. A file that
        /// cannot be loaded stops start-up.
        /// </summary>
        public const string XML_ADMINCONSOLE_FILENAME = "AdminConsoleConfig.xml";      //AdminConsoleConfig テーブル配置情報（XML）
        /// <summary>
        /// ReadRecInfoXml deserializes this file only for PSSCT launches, and ChangeBinVer searches
        /// the list it produces.
        /// </summary>
        public const string XML_RECINFO_FILENAME = "EditorRecInfo.xml";                //!< レコーダー情報ファイル名

        /// <summary>
        /// This is the second of the three wording files passed to WordCtrl.LoadFile, between the
        /// common file and the NX file; all three sit under SharedInstance.DataPath.
        /// </summary>
        private static string STR_WORD_FILE = "words_prop_editor.csv";
        /// <summary>
        /// Only the ND branch of Main's loop sets this field, so it stays null while one of the
        /// other editor controllers is shown.
        /// </summary>
        private static MainForm m_sMainFrom = null;
        /// <summary>
        /// Captured once when the class is initialised, so ExePath keeps reporting the startup
        /// folder even if the working directory changes later.
        /// </summary>
        private static string m_sExePath = Application.StartupPath;

        /// <summary>
        /// Main sets this back to null after the ND form closes.
        /// </summary>
        private static RecProperties m_sPropRec = null;     //!< プロパティ管理クラスオブジェクト
        /// <summary>
        /// Main creates this once before its loop, and every pass reuses the same object.
        /// </summary>
        private static MngDeviceInfo m_sDevInfo = null;     //!< Toolタイプ情報管理クラスのオブジェクト
        /// <summary>
        /// RunOtherApplication assigns this when it starts a child process. Main joins this thread
        /// before returning, so the editor process does not exit until the child has finished.
        /// </summary>
        private static System.Threading.Thread m_otherApp = null;   //!< 他アプリケーション実行用スレッドの参照
        /// <summary>
        /// RunOtherApplication reads four slots, indexed 0 to 3. Main allocates the array and fills
        /// the Download and Upload slots from wording paths.
        /// </summary>
        private static string[] m_otherAppPathFiles = null;         //!< 他アプリケーションパス格納領域
        /// <summary>
        /// Evaluated once at type initialisation, so a process that keeps running over a year
        /// boundary still reports the old year.
        /// </summary>
        private static int m_currentYear = DateTime.Now.Year;        //!< 現在を通知する年表示を取得する

        /// <summary>
        /// 起動モードを取得・設定する
        /// </summary>
        private static ApplicationModes s_applicationMode = ApplicationModes.NewSetupFile;

        /// <summary>
        /// Handed to the editor controllers as NewSetFilePath and to DevInfo.DefaultFile. It starts
        /// as args[5] and is rebuilt by ChangeBinVer after a version switch.
        /// </summary>
        private static string m_strOuterBinPath = String.Empty;
        /// <summary>
        /// Stays Debug unless args[3] matches one of the three key constants. Debug turns on the
        /// model selection dialog and the check that the main console is running.
        /// </summary>
        private static ActionMode m_bActionMode = ActionMode.Debug;
        /// <summary>
        /// Version code string. In non-Debug launches it is args[4] and its leading characters pick
        /// the model; in Debug it is copied from DevInfo after the selection dialog closes with OK.
        /// </summary>
        private static string m_strVerNo = String.Empty;
        /// <summary>
        /// Passed to the NX, NU and NXADL controllers and read back from them after a version
        /// switch. Among the arguments, only args[6] equal to exactly True or False changes it.
        /// </summary>
        private static Boolean m_isUxFlg = false;

        /// <summary>
        /// Holds the upper-cased args[2]. In non-Debug mode J, P, G and CH select the country
        /// destination, and any other value leaves Foreign.
        /// </summary>
        private static string m_destination;                        //!< 仕向先指定
        /// <summary>
        /// Set back to true at the top of every pass in Main, so the loop only continues when a
        /// controller reports CloseEditorFlag false.
        /// </summary>
        private static bool m_isCloseViewFlag;                      //!< エディタ終了フラグ
        /// <summary>
        /// Given to the controllers as OutPutBinPath. It starts equal to m_strOuterBinPath and
        /// takes the controller's OutPutBinPath when the user changes version.
        /// </summary>
        private static string m_strOpenBinPath;                     //!< 読込ファイルパス
        /// <summary>
        /// Stays null until ReadRecInfoXml runs, which Main only does for PSSCT launches.
        /// </summary>
        private static XmlDataListClass m_xmlDataList;              //!< レコーダー情報リスト
        /// <summary>
        /// Holds 0, 1 or 2, taken from args[7]. It selects the colour file and is passed to every
        /// controller.
        /// </summary>
        private static int m_iColorMode;                            //!< カラーモード

        private const string XmlTagRecorderAdmin = "RecorderAdmin";                 //!< AdminのXMLタグ名
        private const string XmlTagRecorderAdminND200exe = "ND200exe";              //!< AdminのXMLタグ名
        private const string XmlTagRecorderAdminND300exe = "ND300exe";              //!< AdminのXMLタグ名

        private const string XmlTagColor = "Color";
        private const string XmlTagColorDispModelColor = "DispModelColor";
        private const string XmlTagColorMenuBaseColor = "MenuBaseColor";
        private const string XmlTagColorSelectMenuColor = "SelectMenuColor";
        private const string XmlTagColorNoSelectMenuColor = "NoSelectMenuColor";
        private const string XmlTagColorBackgroundColor = "BackgroundColor";
        private const string XmlTagColorBaseColor = "BaseColor";
        private const string XmlTagColorTitleColor = "TitleColor";
        private const string XmlTagColorSettingColor = "SettingColor";

        /// <summary>
        /// Filled from the colour file in Main before any form is created. Each colour is opaque,
        /// because only the red, green and blue parts are parsed.
        /// </summary>
        private static Color m_DispModelColor;
        private static Color m_MenuBaseColor;
        private static Color m_SelectMenuColor;
        private static Color m_NoSelectMenuColor;
        private static Color m_BackgroundColor;
        private static Color m_BaseColor;
        private static Color m_TitleColor;
        private static Color m_SettingColor;

        /// <summary>
        /// Created at the start of Main; the ConfigXml property returns null before then.
        /// </summary>
        private static XmlCtrl m_sXmlCtrlConfig = null;

        private const string XML_PATH_LANGUAGE = "Language";
        #endregion ---------------------------

        #region プロパティ
        /// <summary>
        /// 現在のExe実行パスを取得する
        /// </summary>
        public static string ExePath
        {
            get
            {
                return m_sExePath;
            }
        }

        /// <summary>
        /// メモリ内の応用系ロケーションにある、共通Appログオブジェクトを取得する
        /// </summary>
        public static AppLogCtrl AppLog
        {
            get
            {
                return SharedInstance.AppLog;
            }
        }

        /// <summary>
        /// アプリケーションログの記録可否を取得する
        /// </summary>
        public static Boolean EnableLogging
        {
            get
            {
                return SharedInstance.EnableLog;
            }
        }


        /// <summary>
        /// メインフォームの参照を取得する
        /// </summary>
        public static MainForm MainForm
        {
            get
            {
                return m_sMainFrom;
            }
        }


        /// <summary>
        /// 文言管理オブジェクトを取得する
        /// </summary>
        public static WordingCtrl WordCtrl
        {
            get
            {
                // Stays null until Main creates the wording object just before
                // SetupWordEnvironment. GetWordString checks for that case; this property does
                // not.
                return SharedInstance.Wording;
            }
        }

        /// <summary>
        /// プロパティ管理クラスのオブジェクトを取得・設定する
        /// </summary>
        public static RecProperties PropRec
        {
            get
            {
                return m_sPropRec;
            }
            set
            {
                m_sPropRec = value;
            }
        }

        /// <summary>
        /// ツール起動コードを取得する
        /// </summary>
        public static ActionMode ActionCooperation
        {
            get
            {
                // Reflects the mode parsed from the arguments. The GetActionMode helpers translate
                // it into each editor family's own enum.
                return m_bActionMode;
            }
        }

        /// <summary>
        /// Toolタイプ情報管理クラスのオブジェクトを取得・設定する
        /// </summary>
        public static MngDeviceInfo DevInfo
        {
            get
            {
                return m_sDevInfo;
            }
            set
            {
                m_sDevInfo = value;
            }
        }

        /// <summary>
        /// 他アプリケーション実行スレッドを設定・取得する
        /// </summary>
        public static System.Threading.Thread OtherAppThread
        {
            get
            {
                return m_otherApp;
            }
            set
            {
                m_otherApp = value;
            }
        }

        /// <summary>
        /// 他アプリケーション格納パスファイル郡を取得する
        /// </summary>
        public static string[] OtherAppPathFiles
        {
            get
            {
                // Returns the array itself, so callers can change entries that RunOtherApplication
                // later reads.
                return m_otherAppPathFiles;
            }
        }

        /// <summary>
        /// 現在を通知する年表示を取得する
        /// </summary>
        public static int CurrentYear
        {
            get
            {
                return m_currentYear;
            }
        }

        /// <summary>
        /// 起動モードを取得・設定する
        /// </summary>
        public static ApplicationModes ApplicationMode
        {
            get
            {
                return s_applicationMode;
            }
            set
            {
                s_applicationMode = value;
            }
        }
        #endregion

        #region 定数
        /// <summary>
        /// 起動コマンドパラメータ位置定義
        /// </summary>
        private enum IndexParam
        {
            ExePath = 0,                //!< 起動実行ファイルパス
            EnaLogging = 1,             //!< True= 作業ログを記録する
            Language = 2,               //!< 言語モード: JA=日本語、EN=英語
            //リモートデバッグ用
            ExeOther = 1,               //!< 他Admin実行ファイルパス
            /// <summary>
            /// ExeFamily indexes the mode key in args[3]. ExeOther shares the value 1 with
            /// EnaLogging, and Main adds offsets to it, so ExeOther + 3, + 4 and + 5 read args[4],
            /// args[5] and args[6].
            /// </summary>
            ExeFamily = 3,              //!< 継承Admin実行ファイルパス
        }

        /// <summary>
        /// AdminConsole文言定義
        /// </summary>
        public enum WordIds
        {
            Dummy = 0,
            /// <summary>
            /// SetupWordEnvironment reads FontFaceName and FontSize right after the wording files
            /// load, to set the standard font.
            /// </summary>
            FontFaceName = WordingCtrl.BaseId.Commom + 0,               //!< 110000000("Meiryo UI")
            FontSize = WordingCtrl.BaseId.Commom + 1,                   //!< 110000001("9")
            lblTitleError = WordingCtrl.BaseId.Commom + 212002,         //!< 110212002("エラー")

            lblStartupError = WordingCtrl.BaseId.PropEditor + 11005,    //!< 3011005=("管理ツール エラー")
            msgErrMultiBoot = WordingCtrl.BaseId.PropEditor + 11006,    //!< 3011006=("起動時に二重起動を検出しました。")
            msgErrLaunchApp = WordingCtrl.BaseId.PropEditor + 11007,    //!< 3011007=("起動するアプリケーションが指定のフォルダ内に存在しません。")

            ErrNotFoundAdminExe = WordingCtrl.BaseId.PropEditor + 11023,    //!< 3011023=("コンソールを起動するためには、次に表示される画面上でサブアプリケーションの実行ファイルを指定する必要があります。") 
            ErrInvalidAdminFileName = WordingCtrl.BaseId.PropEditor + 11024,    //!< 3011024=("指定の実行ファイルが不適切です。管理コンソールが提供するレコーダー設定実行ファイルを選択してください。") 


            PathDownload = WordingCtrl.BaseId.PropEditor + 204003,      //!< 3204003=("下作業フォルダ\\Download\\Download.exe")
            PathUpload = WordingCtrl.BaseId.PropEditor + 204004,        //!< 3204004=("下作業フォルダ\\Upload\\Upload.exe")

            FilterOpenFileAdminExe = WordingCtrl.BaseId.PropEditor + 205002,    //!< 3205002=("管理ツール（*.exe）|*.exe")

            /// <summary>
            /// Main fetches this word by its literal number at start-up rather than through this
            /// enum member.
            /// </summary>
            HdrAdminConsoleVersion = 130000138,     //!< 130000138=("管理コンソールVer")
        }

        /// <summary>
        /// 戻り値定数
        /// </summary>
        public enum eRET
        {
            OK = 0,
            ERR = -1,

            ErrUnknown = -1000,             //!<想定外エラー
            ErrIsNotParentProcess = -999,   //!<親プロセスで無い
            ErrRunDuplicated = -998,        //!<二重起動
            ErrNotEnoughSystemFile = -997,  //!<システムファイル不足
            ErrReadWordFile = -996,         //!<文言ファイル読み込みエラー
            ErrXmlOpen = -995,              //!< XMLドキュメント読込エラー
            /// <summary>
            /// Members without an explicit value continue counting up from the one before, so
            /// ErrSystem is -994 and the next three are -993, -992 and -991.
            /// </summary>
            ErrSystem, // = -994             //!< System不整合
            ERR_RUNNING_ASM100, // = -993     //!< asm100.exe は起動中です
            ERR_APP_TO_BE_CLOSED, // = -992   //!< 実行中のアプリケーションを終了してください
            ERR_GET_NETWORK_CARD_INFO, // = -991     //!<ネットワークカード情報取得失敗
        }

        /// <summary>
        /// XMLパス
        /// </summary>
        private const string EVALUATION_OUT = "Evaluation";
        /// <summary>
        /// Main compares args[3] against these three keys with exact, case-sensitive equality, and
        /// no match leaves the mode at Debug.
        /// </summary>
        private const string KEY_PARAM_FROM_ONLINE = "{D9B8FB3A-7FF9-4B54-AEBE-1451E8FE822A}";
        private const string KEY_PARAM_FROM_ASM = "{BCE0956B-70FF-46FA-80D5-FCD602E7483A}";
        private const string KEY_PARAM_FROM_OFFLINE = "{CF14D41F-D84E-43DF-A182-DE15FD014EF1}";
        private const string FileNameXML = "AdminConsoleOption.xml";
        /// <summary>
        /// エディタ色
        /// </summary>
        public static Color DispModelColor
        {
            get { return m_DispModelColor; }
            set { m_DispModelColor = value; }
        }

        public static Color MenuBaseColor
        {
            get { return m_MenuBaseColor; }
            set { m_MenuBaseColor = value; }
        }

        public static Color SelectMenuColor
        {
            get { return m_SelectMenuColor; }
            set { m_SelectMenuColor = value; }
        }

        public static Color NoSelectMenuColor
        {
            get { return m_NoSelectMenuColor; }
            set { m_NoSelectMenuColor = value; }
        }
        public static Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        public static Color BaseColor
        {
            get { return m_BaseColor; }
            set { m_BaseColor = value; }
        }

        public static Color TitleColor
        {
            get { return m_TitleColor; }
            set { m_TitleColor = value; }
        }

        public static Color SettingColor
        {
            get { return m_SettingColor; }
            set { m_SettingColor = value; }
        }

        public static XmlCtrl ConfigXml
        {
            get { return m_sXmlCtrlConfig; }
        }
        #endregion ---------------------

        #region メソッド
        /// <summary>
        /// プロパティ管理の起動メイン関数
        /// </summary>
        /// <param name="args">コマンドライン配列文字列</param>
        [STAThread]
        static void Main(string[] args)
        {
            // Both settings must be applied before the first window is created, which is why they
            // run before anything else.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Both handlers are attached before any work, so failures outside the try block are
            // still reported. The domain handler ends the process with exit code 1, and the thread
            // handler calls Application.Exit.
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException +=
                new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            // ArgsChange
            if (args.Length > 1)
            {
                if ("False" == args[0])
                {
                    SharedInstance.EnableLog = false;
                }
                else
                {
                    SharedInstance.EnableLog = true;
                }
            }

            SharedInstance.InhibitLog = false;
            // The action log is written under this folder, which is the roaming application data
            // folder plus a fixed subfolder.
            SharedInstance.AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin\\AdminConsole2");
            SharedInstance.LimitedNIC = false;

            m_sXmlCtrlConfig = new XmlCtrl();

            //リモートデバッグ用
            SharedInstance.SVTTool = false;

            SharedInstance.AppLog = new AppLogCtrl(
                                            Path.Combine( SharedInstance.AppDataPath, "PropEditorAction.log" ),
                                            SharedInstance.EnableLog
                                            );
            // The version written to the log comes from the executing assembly's metadata.
            AppLog.Write("Start PropEditor Ver." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

            // The named mutex is created unowned. Ownership is only tried later, with a zero
            // timeout, after the wording has loaded, so the duplicate-start message can appear in
            // the chosen language.
            System.Threading.Mutex _appDuplicationCheckMutex = new System.Threading.Mutex(false, "LORVOLIN_PROPEDITOR_MAIN");
            try
            {
                // Loading environment setting
                if (args.Length < 2)
                {
                    //引数無し、デバック用
                    SharedInstance.EnableLog = true;
                    // With fewer than two arguments the editor runs as a debug launch: logging is
                    // forced on, wording is English, and m_bActionMode stays at Debug.
                    SharedInstance.Language = WordingCtrl.LanguageType.English;
                }
                else
                {
                    // Only the exact string False turns logging off. Any other first argument,
                    // including false in lower case, turns it on.
                    if ("False" == args[0])
                    {
                        SharedInstance.EnableLog = false;
                    }
                    else
                    {
                        SharedInstance.EnableLog = true;
                    }

                    //言語設定
                    SharedInstance.Language = WordingCtrl.LanguageType.English;

                    // The language code is lowered before matching, so JA and ja both select
                    // Japanese. An unknown code keeps the English default set just above.
                    string strLanguage = args[1].ToLower();
                    switch (strLanguage)
                    {
                        case "ja":
                            SharedInstance.Language = WordingCtrl.LanguageType.Japanese;
                            break;

                        case "en":
                            SharedInstance.Language = WordingCtrl.LanguageType.English;
                            break;

                        case "fr":
                            SharedInstance.Language = WordingCtrl.LanguageType.French;
                            break;

                        case "it":
                            SharedInstance.Language = WordingCtrl.LanguageType.Italian;
                            break;

                        case "de":
                            SharedInstance.Language = WordingCtrl.LanguageType.German;
                            break;

                        case "es":
                            SharedInstance.Language = WordingCtrl.LanguageType.Spanish;
                            break;

                        case "ru":
                            SharedInstance.Language = WordingCtrl.LanguageType.Russian;
                            break;

                        case "zh":
                            SharedInstance.Language = WordingCtrl.LanguageType.SimplifiedChinese;
                            break;

                        case "th":
                            SharedInstance.Language = WordingCtrl.LanguageType.Thai;
                            break;

                        case "vi":
                            SharedInstance.Language = WordingCtrl.LanguageType.Vietnam;
                            break;

                        default:
                            break;
                    }

                    // The destination, the mode key and the later values are only read when three
                    // to eight arguments are given. With more than eight, none of them are parsed
                    // and the launch stays in Debug mode.
                    if (args.Length > 2 && args.Length <= 8)
                    {
                        m_destination = args[2].ToUpper();

                        // For example, args[3] equal to KEY_PARAM_FROM_ASM sets ASM. Because the
                        // comparison is exact, a key written in different letter case is not
                        // recognised.
                        if (args[(int)IndexParam.ExeFamily] == KEY_PARAM_FROM_ONLINE)
                        {
                            m_bActionMode = ActionMode.PSICT;
                        }
                        else if (args[(int)IndexParam.ExeFamily] == KEY_PARAM_FROM_ASM)
                        {
                            m_bActionMode = ActionMode.ASM;
                        }
                        else if (args[(int)IndexParam.ExeFamily] == KEY_PARAM_FROM_OFFLINE)
                        {
                            m_bActionMode = ActionMode.PSSCT;
                        }

                        //Debug モードにならない場合は、以下を設定する
                        //バージョンコード格納
                        if (m_bActionMode != ActionMode.Debug)
                        {
                            m_strVerNo = args[(int)IndexParam.ExeOther + 3];
                            //コンバートに渡すパスを格納（ただし、アダプタパスを含まなくなった00シリーズは別格納）
                            m_strOuterBinPath = args[(int)IndexParam.ExeOther + 4];
                            m_strOpenBinPath = args[(int)IndexParam.ExeOther + 4];
                        }

                        //適用開始時UXフラグ設定
                        if (args.Length >= 7)
                        {
                            if ("True" == args[(int)IndexParam.ExeOther + 5])
                            {
                                m_isUxFlg = true;
                            }
                            else if ("False" == args[(int)IndexParam.ExeOther + 5])
                            {
                                m_isUxFlg = false;
                            }
                        }

                        //カラーモード設定
                        m_iColorMode = 0;
                        // Only args[7] equal to 1 or 2 changes the colour mode. The outer test
                        // caps the count at eight, so this is the last argument read.
                        if (args.Length >= 8)
                        {
                            if (args[7] == "1")
                            {
                                m_iColorMode = 1;
                            }
                            else if (args[7] == "2")
                            {
                                m_iColorMode = 2;
                            }
                        }
                    }
                }
                //ConfigFile読込
                if (!Directory.Exists(SharedInstance.DataPath))
                {
                    SharedInstance.DataPath = SharedInstance.ASMDataPath;
                }
                // A load failure here raises AdminConsoleException, which is not a
                // PropEditorException. It therefore lands in the general catch, which shows the
                // message and the stack trace.
                if (!ConfigXml.Load(Path.Combine(SharedInstance.DataPath, XML_ADMINCONSOLE_FILENAME)))
                {
                    throw new AdminConsoleException((int)(eRET.ErrXmlOpen));
                }

                string strEvaluationValue = string.Empty;
                SharedInstance.EvaluationFlag = string.Empty;
                // The return value is ignored. strEvaluationValue stays empty if nothing is read,
                // which leaves the flag empty.
                ConfigXml.GetXmlText2(EVALUATION_OUT, ref strEvaluationValue);
                if (!string.IsNullOrEmpty(strEvaluationValue))
                {
                    SharedInstance.EvaluationFlag = strEvaluationValue;
                }

                //configXML読込
                XmlDoc confXml = new XmlDoc();
                // A second reader over the same file supplies the television and country settings.
                // Failing to load the file, or failing to get either element, throws code 9, which
                // Main reports as a config access failure.
                if (!confXml.Load(Path.Combine(SharedInstance.DataPath, XML_ADMINCONSOLE_FILENAME)))
                {
                    throw new PropEditorException(9);//Failed to access configXML file
                }
                ////テレビ方式（PAL/NTSC）
                SharedInstance.TelevisionEncodingType = SystemAdmin.TelevisionEncodingTypes.NTSC;
                string televisionEncodingType = string.Empty;
                if (!confXml.GetText("TelevisionEncodingType", ref televisionEncodingType))
                {
                    throw new PropEditorException(9);  //Failed to access configXML file
                }
                // The comparison ignores case, so pal and PAL both select PAL. Any other text,
                // NTSC included, leaves the NTSC default.
                if (0 == String.Compare(televisionEncodingType, SystemAdmin.TelevisionEncodingTypes.PAL.ToString(), true)) SharedInstance.TelevisionEncodingType = SystemAdmin.TelevisionEncodingTypes.PAL;
                ////国情報（日本/海外）
                string countryDestination = string.Empty;
                if (!confXml.GetText("CountryDestination", ref countryDestination))
                {
                    throw new PropEditorException(9);  //Failed to access configXML file
                }
                // For example, a CountryDestination of japan selects Japan, ethercas selects
                // EtherCas, and anything else selects Foreign. In non-Debug launches the
                // destination argument later overwrites this value.
                if (0 == String.Compare(countryDestination, SystemAdmin.CountryDestinationTypes.Japan.ToString(), true))
                {
                    SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.Japan;
                }
                else if (0 == String.Compare(countryDestination, SystemAdmin.CountryDestinationTypes.EtherCas.ToString(), true))
                {
                    SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.EtherCas;
                }
                else SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.Foreign;

                //Load Color Config file
                XmlDoc configXml = new XmlDoc();
                
                // For example, a colour mode of 2 loads EditorColor_bl.xml. Any mode other than 1
                // or 2 loads the default file.
                string filename = XML_PROPEDITORCOLOR_FILENAME;
                if (m_iColorMode == 1)
                {
                    filename = XML_PROPEDITORCOLOR_WH_FILENAME;
                }
                else if (m_iColorMode == 2)
                {
                    filename = XML_PROPEDITORCOLOR_BL_FILENAME;
                }

                if (!configXml.Load(Path.Combine(SharedInstance.DataPath, filename)))
                {
                    throw new PropEditorException(10);//Failed to access EditorColor file
                }
                // Each entry is text of the form r,g,b; for example, 255,128,0 becomes an opaque
                // colour with those components. Fewer than three parts, non-numeric text or a
                // component outside 0 to 255 throws inside this block and becomes code 11.
                try
                {
                    string strWork = string.Empty;
                    configXml.GetText( XmlTagColor + "/" + XmlTagColorDispModelColor, ref strWork);
                    string[] str = strWork.Split(',');
                    // Only the first three comma-separated parts are used, so any further parts
                    // are ignored.
                    DispModelColor = Color.FromArgb(int.Parse(str[0]), int.Parse(str[1]), int.Parse(str[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorMenuBaseColor, ref strWork);
                    string[] str1 = strWork.Split(',');
                    MenuBaseColor = Color.FromArgb(int.Parse(str1[0]), int.Parse(str1[1]), int.Parse(str1[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorSelectMenuColor, ref strWork);
                    string[] str2 = strWork.Split(',');
                    SelectMenuColor = Color.FromArgb(int.Parse(str2[0]), int.Parse(str2[1]), int.Parse(str2[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorNoSelectMenuColor, ref strWork);
                    string[] str3 = strWork.Split(',');
                    NoSelectMenuColor = Color.FromArgb(int.Parse(str3[0]), int.Parse(str3[1]), int.Parse(str3[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorBackgroundColor, ref strWork);
                    string[] str4 = strWork.Split(',');
                    BackgroundColor = Color.FromArgb(int.Parse(str4[0]), int.Parse(str4[1]), int.Parse(str4[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorBaseColor, ref strWork);
                    string[] str5 = strWork.Split(',');
                    BaseColor = Color.FromArgb(int.Parse(str5[0]), int.Parse(str5[1]), int.Parse(str5[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorTitleColor, ref strWork);
                    string[] str6 = strWork.Split(',');
                    TitleColor = Color.FromArgb(int.Parse(str6[0]), int.Parse(str6[1]), int.Parse(str6[2]));

                    configXml.GetText(XmlTagColor + "/" + XmlTagColorSettingColor, ref strWork);
                    string[] str7 = strWork.Split(',');
                    SettingColor = Color.FromArgb(int.Parse(str7[0]), int.Parse(str7[1]), int.Parse(str7[2]));
                }
                catch (Exception)
                {
                    throw new PropEditorException(11);//Failed to read EditorColor file
                }

                // Word 初期設定
                SharedInstance.Wording = new Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl();
                SetupWordEnvironment((Int32)SharedInstance.Language, Path.Combine(SharedInstance.DataPath, STR_WORD_FILE));
                // Fetched after the wording files load, so the version header is in the selected
                // language.
                SharedInstance.ToolVersionHdr = SharedInstance.Wording.GetWord( 130000138 );

                // 文言取得
                if (!_appDuplicationCheckMutex.WaitOne(0, false))
                {
                    // Reached when WaitOne with a zero timeout cannot acquire the mutex without
                    // blocking, that is, when another process holds it. Code 7 then ends Main with
                    // no second message, since this box has already told the user.
                    MessageBox.Show( 
                                   WordCtrl.GetWord( (Int32)WordIds.msgErrMultiBoot )
                                   , WordCtrl.GetWord( (Int32)WordIds.lblStartupError )
                                   , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if ( SharedInstance.EnableLog )
                    {
                        AppLog.Write("Already started.");
                    }
                    throw new PropEditorException(7);
                }

                // MainAdmin　起動確認
                if (m_bActionMode == ActionMode.Debug)
                {
                    // Only Debug launches check for a running main console; launches from the
                    // three keyed callers skip the check.
                    if (!CmnApp.IsAliveMainConsole())
                    {
                        MessageBox.Show(
                                       WordCtrl.GetWord((Int32)WordIds.msgErrLaunchApp)
                                       , WordCtrl.GetWord((Int32)WordIds.lblStartupError)
                                       , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        AppLog.Write("MainConsole is not started.");
                        throw new PropEditorException(7);
                    }
                }

                //ダウンロード用のファイルパス格納（プラグインEXE用）
                string strExePath = Path.GetDirectoryName(Application.ExecutablePath);
                // The array has room for four paths, but Main fills only the Download and Upload
                // slots here.
                m_otherAppPathFiles = new string[4];

                // The recorder info list is needed to rebuild output paths after a version switch,
                // and it is only loaded for PSSCT launches. A missing file throws from FileStream
                // and ends in the general catch, while a null result gives code 9.
                if( m_bActionMode == ActionMode.PSSCT )
                {
                    if ( !ReadRecInfoXml() )
                    {
                        throw new PropEditorException(9);
                    }
                }

                // The wording entries hold paths relative to the executable's folder, and
                // Path.Combine joins them onto that folder.
                m_otherAppPathFiles[(int)OtherAppIds.Download] = Path.Combine(strExePath, WordCtrl.GetWord((Int32)WordIds.PathDownload));
                m_otherAppPathFiles[(int)OtherAppIds.Upload] = Path.Combine(strExePath, WordCtrl.GetWord((Int32)WordIds.PathUpload));

                // デバイス情報管理オブジェクトの生成
                DevInfo = new MngDeviceInfo();
                // The selection form is created once, reused on every Debug pass, and disposed
                // after the loop.
                SelectModelVerForm selectModelVerForm = new SelectModelVerForm();
                // Set when the version names a latest build. It decides whether the ND branch
                // opens the latest data file or DevInfo.DefaultFile, and once set it is not
                // cleared.
                bool blHdd4 = false;

                // Each pass shows one editor. The flag is set to true at once, so another pass
                // with the updated version and paths happens only when a controller returns
                // CloseEditorFlag false.
                while (!m_isCloseViewFlag)
                {
                    m_isCloseViewFlag = true;
                    // Debug 起動する場合は、デバイス情報入力＆バイナリ作成
                    if (m_bActionMode == ActionMode.Debug)
                    {
                        // Cancelling the selection dialog throws code 7, which ends Main without a
                        // message.
                        if (DialogResult.OK != selectModelVerForm.ShowDialog())
                        {
                            throw new PropEditorException(7);
                        }
                        m_strVerNo = DevInfo.VersionString;
                    }
                    else
                    {
                        //初期設定（海外）
                        SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.Foreign;

                        // The destination letter overrides the country read from the config: J
                        // gives Japan, P gives Foreign, G gives EtherCas and CH gives China.
                        // Anything else stays Foreign because of the reset just above.
                        switch (m_destination)
                        {

                            case "J":
                                SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.Japan;
                                break;

                            case "P":
                                SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.Foreign;
                                break;

                            case "G":
                                SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.EtherCas;       // R02_ALL: G 指定は EtherCas 仕向先となった
                                break;
                                // R02_ALL: G 指定の中国仕向先は不要になった
                            case "CH":
                                SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.China;
                                break;
                        }
                        try
                        {
                            // The whole version string must be a ModelVerCode name. Enum.Parse is
                            // case-sensitive in this form, and a mismatch becomes code 3, which
                            // Main shows through its generic message.
                            DevInfo.IdxModelVer = (int)Enum.Parse(typeof(MngDeviceInfo.ModelVerCode), m_strVerNo);
                        }
                        catch (Exception)
                        {
                            throw new PropEditorException(3);
                        }
                        // The first three characters choose the model family. For example, a
                        // version beginning Nx410 yields Nx4, and the five-character check then
                        // picks NX41, while one beginning Nx400 would pick NX40.
                        string strModel = m_strVerNo.Substring(0, 3);
                        if (strModel == "Nd4")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.Nd490;
                        }
                        else if (strModel == "HD6")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.HD650;
                        }
                        else if (strModel == "HD7")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.HD750;
                        }
                        else if (strModel == "Nv3")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NV30;
                        }
                        else if (strModel == "Nv2")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NV20;
                        }
                        else if (strModel == "Nx5")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX5X0;
                        }
                        else if (strModel == "Nx4")
                        {
                            //3桁ではNx410が被るため追加
                            String strModel4 = m_strVerNo.Substring(0, 5);
                            if (strModel4 != "Nx410")
                            {
                                DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX40;
                            }
                            else
                            {
                                DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX41;
                            }
                        }
                        else if (strModel == "Nx3")
                        {
                            //3桁ではNx310が被るため追加
                            String strModel3 = m_strVerNo.Substring(0, 5);
                            if (strModel3 != "Nx310")
                            {
                                DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX30;
                            }
                            else
                            {
                                DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX31;
                            }
                        }
                        else if (strModel == "Nx2")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX20;
                        }
                        else if (strModel == "Nx1")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NX10;
                        }
                        else if (strModel == "Nu1")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NU10;
                        }
                        else if (strModel == "Nu2")
                        {
                            DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NU20;
                        }
                        else if (strModel == "Nu3")
                        {
                            // Under the Nu3 prefix, only a string starting with exactly Nu300
                            // gives NU30; every other Nu3 string gives NU32.
                            String strModel3 = m_strVerNo.Substring(0, 5);
                            if (strModel3 == "Nu300")
                            {
                                DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NU30;
                            }
                            else
                            {
                                DevInfo.IndexModel = (int)MngDeviceInfo.ModelCode.NU32;
                            }
                        }
                        else
                        {
                            // An unknown three-character prefix ends start-up with code 3.
                            throw new PropEditorException(3);
                        }

                        // Only the Nd490, HD750 and HD650 models resolve a VersionCode and call
                        // SetThisProperties here. The NV, NX, NU and NXADL families pass the
                        // version string straight to their controllers.
                        if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.Nd490)
                        {
                            //歴代ND機処理
                            string scIndexVersion = String.Empty;
                            // For Nd4 the sub-version is everything after the three-letter prefix.
                            // For example, Nd4VLatest takes the version name from GetLatestVerND
                            // and sets blHdd4. Otherwise the last three characters form the name,
                            // so a string ending 123 is parsed as Ver123.
                            string scSubVer = m_strVerNo.Substring(3);
                            if (scSubVer == "VLatest")
                            {
                                //最新ND機
                                scIndexVersion = GetLatestVerND();
                                blHdd4 = true;
                            }
                            else
                            {
                                //ND機
                                scIndexVersion = String.Format("Ver{0}", m_strVerNo.Substring(m_strVerNo.Length - 3));
                            }
                            try
                            {
                                DevInfo.IndexVersion = (int)Enum.Parse(typeof(MngDeviceInfo.VersionCode), scIndexVersion);
                            }
                            catch (Exception)
                            {
                                throw new PropEditorException(3);
                            }
                            //デバイス情報をノードに渡す
                            DevInfo.SetThisProperties(DevInfo.IndexModel, DevInfo.IndexVersion, m_bActionMode);
                        }
                        else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.HD750)
                        {
                            //HD700
                            string scIndexVersion = String.Empty;
                            // HD strings carry a five-character prefix before the sub-version. So
                            // HD750VLatest maps to the fixed Ver29x member instead of calling
                            // GetLatestVerND.
                            string scSubVer = m_strVerNo.Substring(5);
                            if (scSubVer == "VLatest")
                            {

                                scIndexVersion = Enum.GetName(typeof(MngDeviceInfo.VersionCode), MngDeviceInfo.VersionCode.Ver29x);
                                blHdd4 = true;
                            }
                            else
                            {
                                scIndexVersion = String.Format("Ver{0}", m_strVerNo.Substring(m_strVerNo.Length - 3));
                            }

                            try
                            {
                                DevInfo.IndexVersion = (int)Enum.Parse(typeof(MngDeviceInfo.VersionCode), scIndexVersion);
                            }
                            catch (Exception)
                            {
                                throw new PropEditorException(3);
                            }

                            //デバイス情報をノードに渡す
                            DevInfo.SetThisProperties(DevInfo.IndexModel, DevInfo.IndexVersion, m_bActionMode);
                        }
                        else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.HD650)
                        {
                            //HD600
                            string scIndexVersion = String.Empty;
                            // Uses the same scheme as HD750: a VLatest suffix after five
                            // characters selects Ver29x and sets blHdd4, and anything else uses
                            // the last three characters.
                            string scSubVer = m_strVerNo.Substring(5);
                            if (scSubVer == "VLatest")
                            {
                                //最新HD機
                                scIndexVersion = Enum.GetName(typeof(MngDeviceInfo.VersionCode), MngDeviceInfo.VersionCode.Ver29x);
                                blHdd4 = true;
                            }
                            else
                            {
                                //HD機
                                scIndexVersion = String.Format("Ver{0}", m_strVerNo.Substring(m_strVerNo.Length - 3));
                            }
                            try
                            {
                                DevInfo.IndexVersion = (int)Enum.Parse(typeof(MngDeviceInfo.VersionCode), scIndexVersion);
                            }
                            catch (Exception)
                            {
                                throw new PropEditorException(3);
                            }
                            //デバイス情報をノードに渡す
                            DevInfo.SetThisProperties(DevInfo.IndexModel, DevInfo.IndexVersion, m_bActionMode);
                        }

                        // DefaultFile holds the argument path, which the ND branch opens when no
                        // latest build was requested.
                        DevInfo.DefaultFile = m_strOuterBinPath;


                    }

                    //デバイスに合わせたプロパティ画面生成
                    if ((Int32)ePropEditorType.Ad300 == DevInfo.IdxModelVer)
                    {
                        RunOtherApplication(OtherAppIds.AdminNd300);    //管理Ex Admin起動
                        break;
                    }
                    else if ((Int32)ePropEditorType.Ad200 == DevInfo.IdxModelVer)
                    {
                        RunOtherApplication(OtherAppIds.AdminNd200);    //管理Ex Admin起動
                        break;
                    }
                    else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NV30)
                    {
                        //NVプロパティ
                        PropEditorNVMainController pNVcontroller = PropEditorNVMainController.CreateController(m_strVerNo, GetActionModeNV(), m_iColorMode);
                        // The controller receives the current paths and colour mode and runs
                        // modally. Afterwards its CloseEditorFlag decides whether the loop
                        // repeats.
                        pNVcontroller.OutPutBinPath = m_strOpenBinPath;
                        pNVcontroller.NewSetFilePath = m_strOuterBinPath;
                        pNVcontroller.ColorMode = m_iColorMode;
                        pNVcontroller.ShowDialog();
                        m_isCloseViewFlag = pNVcontroller.CloseEditorFlag;
                        if (!m_isCloseViewFlag )
                        {
                            // On a version switch, the new version and output path come from the
                            // controller. The new-setup path is recomputed from the recorder info
                            // list for that version and is empty if the version has no entry
                            // there.
                            m_strVerNo = pNVcontroller.VerNo;
                            m_strOpenBinPath = pNVcontroller.OutPutBinPath;
                            //変更したVerのcomで出力パスを予め修正
                            m_strOuterBinPath = ChangeBinVer(m_strVerNo);
                        }
                        // Disposed on each pass, so the next version always gets a newly created
                        // controller.
                        pNVcontroller.Dispose();
                    }
                    else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NV20)
                    {
                        //NVプロパティ
                        PropEditorNVMainController pNVcontroller = PropEditorNVMainController.CreateController(m_strVerNo, GetActionModeNV(), m_iColorMode);
                        // NV20 is handled exactly like NV30, and both use the NV controller.
                        pNVcontroller.OutPutBinPath = m_strOpenBinPath;
                        pNVcontroller.NewSetFilePath = m_strOuterBinPath;
                        pNVcontroller.ColorMode = m_iColorMode;
                        pNVcontroller.ShowDialog();
                        m_isCloseViewFlag = pNVcontroller.CloseEditorFlag;
                        if (!m_isCloseViewFlag )
                        {
                            m_strVerNo = pNVcontroller.VerNo;
                            m_strOpenBinPath = pNVcontroller.OutPutBinPath;
                            //変更したVerのcomで出力パスを予め修正
                            m_strOuterBinPath = ChangeBinVer(m_strVerNo);
                        }
                        pNVcontroller.Dispose();
                    }
                    else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX40 
                        || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX30 || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX20 
                        || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX10)
                    {
                        //NXプロパティ
                        PropEditorNXMainController pNXcontroller = PropEditorNXMainController.CreateController(m_strVerNo, GetActionModeNX(), m_iColorMode, m_isUxFlg); // R05_NX2: UX対応  R05_ALLAからバック処理適用2項目
                        // The NX controller also takes the UX flag, and the flag's value after the
                        // dialog carries into the next pass.
                        pNXcontroller.OutPutBinPath = m_strOpenBinPath;
                        pNXcontroller.NewSetFilePath = m_strOuterBinPath;
                        pNXcontroller.ColorMode = m_iColorMode;
                        pNXcontroller.ShowDialog();
                        m_isCloseViewFlag = pNXcontroller.CloseEditorFlag;
                        if (!m_isCloseViewFlag )
                        {
                            m_strVerNo = pNXcontroller.VerNo;
                            m_strOpenBinPath = pNXcontroller.OutPutBinPath;
                            m_isUxFlg = pNXcontroller.IsUxFlg;     // R05_NX2: UX対応
                                                                   //変更したVerのcomで出力パスを予め修正
                            m_strOuterBinPath = ChangeBinVer(m_strVerNo);
                        }
                        pNXcontroller.Dispose();
                    }
                    else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NU10 || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NU20 
                        || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NU30 || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NU32)
                    {
                        //NUプロパティ
                        PropEditorNUMainController pNUcontroller = PropEditorNUMainController.CreateController(m_strVerNo, GetActionModeNU(), m_iColorMode, m_isUxFlg); // R05_NX2: UX対応  R05_ALLAからバック処理適用2項目
                        // The NU controller follows the NX pattern, including passing the UX flag
                        // in and reading it back after a version switch.
                        pNUcontroller.OutPutBinPath = m_strOpenBinPath;
                        pNUcontroller.NewSetFilePath = m_strOuterBinPath;
                        pNUcontroller.ColorMode = m_iColorMode;
                        pNUcontroller.ShowDialog();
                        m_isCloseViewFlag = pNUcontroller.CloseEditorFlag;
                        if (!m_isCloseViewFlag)
                        {
                            m_strVerNo = pNUcontroller.VerNo;
                            m_strOpenBinPath = pNUcontroller.OutPutBinPath;
                            m_isUxFlg = pNUcontroller.IsUxFlg;     // R05_NX2: UX対応
                                                                   //変更したVerのcomで出力パスを予め修正
                            m_strOuterBinPath = ChangeBinVer(m_strVerNo);
                        }
                        pNUcontroller.Dispose();
                    }
                    else if (DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX5X0 || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX41 
                        || DevInfo.IndexModel == (int)MngDeviceInfo.ModelCode.NX31)
                    {
                        //NXプロパティ アドレス長拡張版
                        PropEditorNXADLMainController pNXADLcontroller = PropEditorNXADLMainController.CreateController(m_strVerNo, GetActionModeNXADL(), m_iColorMode, m_isUxFlg); // R05_NX2: UX対応  R05_ALLAからバック処理適用2項目
                        // NX5X0, NX41 and NX31 use the extended NXADL controller rather than the
                        // NX one, with the same in-and-out handling of paths and the UX flag.
                        pNXADLcontroller.OutPutBinPath = m_strOpenBinPath;
                        pNXADLcontroller.NewSetFilePath = m_strOuterBinPath;
                        pNXADLcontroller.ColorMode = m_iColorMode;
                        pNXADLcontroller.ShowDialog();
                        m_isCloseViewFlag = pNXADLcontroller.CloseEditorFlag;
                        if (!m_isCloseViewFlag)
                        {
                            m_strVerNo = pNXADLcontroller.VerNo;
                            m_strOpenBinPath = pNXADLcontroller.OutPutBinPath;
                            m_isUxFlg = pNXADLcontroller.IsUxFlg;     // R05_NX2: UX対応
                                                                   //変更したVerのcomで出力パスを予め修正
                            m_strOuterBinPath = ChangeBinVer(m_strVerNo);
                        }
                        pNXADLcontroller.Dispose();
                    }
                    else
                    {
                        //NDプロパティ
                        m_sMainFrom = new MainForm(m_bActionMode);
                        // Any model not matched above, including the Nd490, HD650 and HD750
                        // families, falls through to the ND main form.
                        string scFileName = String.Empty;
                        // For example, with destination J and a latest build requested, the file
                        // is ND400_J.dat under the data folder; otherwise the argument path is
                        // opened.
                        if (blHdd4)
                        {
                            scFileName = GetLatestBinFilePath();
                        }
                        else
                        {
                            scFileName = DevInfo.DefaultFile;
                        }
                        // A file that fails to load ends Main silently through code 7, before the
                        // form is shown.
                        if (!m_sMainFrom.LoadFileDatas(MainApp.ApplicationModes.NewSetupFile, scFileName))
                        {
                            throw new PropEditorException(7);
                        }

                        // Application.Run blocks until the form closes. The form and the property
                        // object are then released, a collection is forced, and the flag ends the
                        // loop.
                        Application.Run(m_sMainFrom);
                        m_sMainFrom.Dispose();
                        m_sPropRec = null;
                        GC.Collect();
                        m_isCloseViewFlag = true;
                    }

                }

                selectModelVerForm.Dispose();

                // wait.
                if (null != OtherAppThread)
                {
                    // Join waits for RunOtherAppThread, which itself waits for the child process
                    // to exit. So this process stays alive until the launched tool closes.
                    OtherAppThread.Join();
                }
            }
            catch (WordingException werr)
            {
                // Wording errors carry a code and the word ID. The message text here is fixed and
                // not localized, because the wording itself is what failed.
                MessageBox.Show("[システムエラー]\n文言の操作でエラーが発生しました。" + 
                                        "ErrCode:=" + werr.ErrorCode + " WordID:=" + werr.WordId );
            }
            catch (PropEditorException err)
            {
                // Code 9 covers config and recorder info failures, and 7 is a silent exit after a
                // cancel, a duplicate start, a missing main console or an ND load failure. Codes
                // 10 and 11 are colour file failures. Anything else, such as 3 for an unparsable
                // version or 6 for a wording load failure, shows the message and the stack trace.
                if (9 == err.ErrorCode)
                {
                    MessageBox.Show("Failed to access configXML file.");
                }
                else if (7 == err.ErrorCode)
                {
                    // Do Nothing.
                }
                else if (10 == err.ErrorCode)
                {
                    MessageBox.Show("Failed to access EditorColor file.");
                }
                else if (11 == err.ErrorCode)
                {
                    MessageBox.Show("Failed to read EditorColor file.");
                }
                else
                {
                    MessageBox.Show(
                        String.Format("PropEditorException発生が発生しました。：\n Msg:={0:s}, Stack:={1:s}, Source:={2:s} ",
                                        err.Message, err.StackTrace, err.Source));
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(
                    String.Format("修正必須なエラーが発生しました。ErrText:={0:s}, Stack:={1:s}, Source:={2:s} ",
                                        err.Message, err.StackTrace, err.Source));
            }
            finally
            {
                // Being in finally, the handle is closed on every path out of the try block,
                // including the duplicate-start exit.
                _appDuplicationCheckMutex.Close();
            }
        }

        /// <summary>
        /// アプリケーションのハンドルザれない例外を捕捉する
        /// </summary>
        /// <param name="sender">イベント送信元オブジェクト</param>
        /// <param name="args">イベント引数格納クラスオブジェクト</param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                // ExceptionObject is cast to Exception. The finally then exits with code 1 whether
                // or not the message box could be shown.
                Exception ex = (Exception)args.ExceptionObject;
                MessageBox.Show(
                    String.Format("Error Occurred : ErrText:={0:s}, Stack:={1:s}, Source:={2:s} ",
                                        ex.Message, ex.StackTrace, ex.Source));
            }
            finally
            {
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// アプリケーションのハンドルザれない例外を捕捉する
        /// </summary>
        /// <param name="sender">イベント送信元オブジェクト</param>
        /// <param name="e">イベント引数格納クラスオブジェクト</param>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                // After a UI-thread exception is reported, the message loop is asked to stop,
                // which makes Application.Run return in Main.
                MessageBox.Show(
                    String.Format("Error Occurred : ErrText:={0:s}, Stack:={1:s}, Source:={2:s} ",
                                        e.Exception.Message, e.Exception.StackTrace, e.Exception.Source));
            }
            finally
            {
                Application.Exit();
            }
        }

        ///<summary>
        ///アプリケーション文言初期化
        ///</summary>
        ///<param name="nLangID">言語設定引数</param>
        private static void SetupWordEnvironment(int nLangID, string wordFileName)
        {
            // The three files go to LoadFile in this order: common words first, then the file
            // passed in, then the NX words, all under the data folder.
            string[] scFileNames = new string[]{
                                            //!<[０] admin console文言データファイル
                                            Path.Combine(SharedInstance.DataPath, "words_Common.csv")
                                            //!<[１] オブジェクト指定の文言データファイル
                                            , wordFileName
                                            //!<[２] NX文言データファイル
                                            , Path.Combine(SharedInstance.DataPath, "words_prop_editor_nx.csv")
                                            }; // 3 files.

            // The language is taken from SharedInstance.Language. Any non-zero result from
            // LoadFile throws code 6, which Main reports through its generic branch.
            if (0 != WordCtrl.LoadFile(
                                        (int)SharedInstance.Language,
                                        scFileNames))
            {
                throw new PropEditorException(6);
            }

            //フォント＆サイズ
            SharedInstance.StdFontFaceName = WordCtrl.GetWord((int)WordIds.FontFaceName);
            try
            {
                // The font size word is converted using the current culture, since the provider is
                // null. Text that does not convert leaves the size at 13.
                SharedInstance.StdFontSize = System.Convert.ToSingle( WordCtrl.GetWord((int)WordIds.FontSize) , null );
            }
            catch (System.InvalidCastException)
            {
                SharedInstance.StdFontSize = 13;
            }
            catch (Exception)
            {
                SharedInstance.StdFontSize = 13;
            }

        }

        /// <summary>
        /// 他applicationを起動する
        /// </summary>
        /// <param name="otherApp">他applicationのID</param>
        public static void RunOtherApplication(OtherAppIds otherApp)
        {
            // Each case builds the argument array that RunOtherAppThread expects: one element for
            // the admin executables, or three for Download and Upload, which add the log flag and
            // the language as command-line text.
            string[] arg = null;

            switch (otherApp)
            {
                case OtherAppIds.AdminNd300:
                    arg = new string[1];
                    arg[0] = OtherAppPathFiles[0];
                    break;
                case OtherAppIds.AdminNd200:
                    arg = new string[1];
                    arg[0] = OtherAppPathFiles[1];
                    break;
                case OtherAppIds.Download:
                    arg = new string[3];
                    arg[0] = OtherAppPathFiles[2];
                    arg[1] = (SharedInstance.EnableLog).ToString();
                    // The enum's ToString gives the member name, for example English, rather than
                    // the two-letter code used on this program's own command line.
                    arg[2] = (SharedInstance.Language).ToString();
                    break;
                case OtherAppIds.Upload:
                    arg = new string[3];
                    arg[0] = OtherAppPathFiles[3];
                    arg[1] = (SharedInstance.EnableLog).ToString();
                    arg[2] = (SharedInstance.Language).ToString();
                    break;
            }

            //ファイルが存在するかしないか
            if (File.Exists(arg[0]))
            {
                //別スレッドで実行
                OtherAppThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(RunOtherAppThread));
                OtherAppThread.Start(arg);
            }
            else
            {
                MessageBox.Show(WordCtrl.GetWord((Int32)WordIds.msgErrLaunchApp)
                       , WordCtrl.GetWord((Int32)WordIds.lblStartupError)
                       , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 別スレッド実行用実装メソッド
        /// </summary>
        /// <param name="param"></param>
        private static void RunOtherAppThread(object param)
        {
            string[] fileNames = (string[])param;
            System.Diagnostics.Process process;

            // A three-element array is the Download or Upload form. Its second and third elements
            // are joined with a space into one argument string, for example True English.
            if (3 == fileNames.Length )
            {
                //コマンド引数に他アプリケーションパスとログ出力可否を引き渡す
                process = System.Diagnostics.Process.Start(
                                                        fileNames[0],
                                                        fileNames[1] + " " + fileNames[2]);
                if (SharedInstance.EnableLog)
                {
                    AppLog.Write("Starting : OtherApp-> Param [" + fileNames[1] + " " + fileNames[2] + "]");
                }
            }
            else
            {
                // A one-element array starts the admin executable with no arguments. Either way
                // the thread then blocks until the child exits, which Main's Join relies on.
                process = System.Diagnostics.Process.Start(fileNames[0]);
            }

            //プロセスの終了を待機
            process.WaitForExit();
        }

        /// <summary>
        /// 別アプリケーション用アプリケーション選択メソッド
        /// </summary>
        /// <param name="nWordIdExactlyFileName">実行ファイル名文言ID</param>
        /// <param name="strExe">返却パス</param>
        /// <returns>戻り値</returns>
        public static DialogResult SelectRecorderAdminExe(Int32 nWordIdExactlyFileName, ref String strExe)
        {
            //アプリが存在しないので選択を促す
            MessageBox.Show(WordCtrl.GetWord((Int32)WordIds.ErrNotFoundAdminExe)
                , WordCtrl.GetWord((Int32)WordIds.lblStartupError)
                , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // The dialog opens on the desktop and filters for executables, using a localized
            // filter string.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openFileDialog1.Filter = WordCtrl.GetWord((Int32)WordIds.FilterOpenFileAdminExe);
            openFileDialog1.DefaultExt = "exe";
            while (true)
            {
                // The loop repeats until the user picks a file with the expected name or cancels.
                // Cancelling returns Cancel and leaves strExe unchanged.
                if (DialogResult.OK != openFileDialog1.ShowDialog())
                {
                    return DialogResult.Cancel;
                }

                //選択ファイル確認（削除する可能性アリ）
                String fileName = WordCtrl.GetWord(nWordIdExactlyFileName);
                // Both names are upper-cased before comparing, and only the file name part of the
                // selection is compared, so the folder does not matter. For example, a word of
                // admin.exe matches a selection ending in \ADMIN.EXE in any folder.
                fileName = fileName.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                String openFileName = openFileDialog1.FileName.ToUpper();
                openFileName = Path.GetFileName(openFileName);
                if (fileName != openFileName)
                {
                    MessageBox.Show(WordCtrl.GetWord((Int32)WordIds.ErrInvalidAdminFileName)
                        , WordCtrl.GetWord((Int32)WordIds.lblTitleError)
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                else
                {
                    break;
                }
            }
            // On success, strExe receives the full path as the user selected it, not the
            // upper-cased copy.
            strExe = openFileDialog1.FileName;
            openFileDialog1.Dispose();
            return DialogResult.OK;
        }

        /// <summary>
        /// 文言文字列取得
        /// </summary>
        /// <param name="wordID">文言ID</param>
        /// <returns>文言</returns>
        public static string GetWordString(int wordID)
        {
            // Returns an empty string rather than failing when called before Main creates the
            // wording object.
            if (null == SharedInstance.Wording)
            {
                return String.Empty;
            }
            else
            {
                return SharedInstance.Wording.GetWord(wordID);
            }
        }

        /// <summary>
        /// ツール起動コードをPropEditorNV.ActionModeに変更し返す
        /// </summary>
        /// <returns>ツール起動コード</returns>
        private static PropEditorNV.Define.ActionMode GetActionModeNV()
        {
            // Offline serves both as the PSSCT mapping and as the result for any value not listed;
            // the other three modes map by name.
            PropEditorNV.Define.ActionMode mode = PropEditorNV.Define.ActionMode.Offline;
            switch (ActionCooperation)
            {
                case ActionMode.PSSCT:
                    mode = PropEditorNV.Define.ActionMode.Offline;
                    break;
                case ActionMode.PSICT:
                    mode = PropEditorNV.Define.ActionMode.PSICT;
                    break;
                case ActionMode.ASM:
                    mode = PropEditorNV.Define.ActionMode.ASM;
                    break;
                case ActionMode.Debug:
                    mode = PropEditorNV.Define.ActionMode.Debug;
                    break;
            }
            return mode;
        }
        /// <summary>
        /// ツール起動コードをPropEditorNX.ActionModeに変更し返す
        /// </summary>
        /// <returns>ツール起動コード</returns>
        private static PropEditorNX.Define.ActionMode GetActionModeNX()
        {
            // Same mapping as for NV: PSSCT and any unlisted value give Offline, and ASM, PSICT
            // and Debug keep their names.
            PropEditorNX.Define.ActionMode mode = PropEditorNX.Define.ActionMode.Offline;
            switch (ActionCooperation)
            {
                case ActionMode.PSSCT:
                    mode = PropEditorNX.Define.ActionMode.Offline;
                    break;
                case ActionMode.ASM:
                    mode = PropEditorNX.Define.ActionMode.ASM;
                    break;
                case ActionMode.PSICT:
                    mode = PropEditorNX.Define.ActionMode.PSICT;
                    break;
                case ActionMode.Debug:
                    mode = PropEditorNX.Define.ActionMode.Debug;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// ツール起動コードをPropEditorNU.ActionModeに変更し返す
        /// </summary>
        /// <returns>ツール起動コード</returns>
        private static PropEditorNU.Define.ActionMode GetActionModeNU()
        {
            // Same mapping as for NV and NX, here into the NU editor's own ActionMode enum.
            PropEditorNU.Define.ActionMode mode = PropEditorNU.Define.ActionMode.Offline;
            switch (ActionCooperation)
            {
                case ActionMode.PSSCT:
                    mode = PropEditorNU.Define.ActionMode.Offline;
                    break;
                case ActionMode.ASM:
                    mode = PropEditorNU.Define.ActionMode.ASM;
                    break;
                case ActionMode.PSICT:
                    mode = PropEditorNU.Define.ActionMode.PSICT;
                    break;
                case ActionMode.Debug:
                    mode = PropEditorNU.Define.ActionMode.Debug;
                    break;
            }
            return mode;
        }
        /// <summary>
        /// ツール起動コードをPropEditorNXAdL.ActionModeに変更し返す
        /// </summary>
        /// <returns>ツール起動コード</returns>
        private static PropEditorNXADL.Define.ActionMode GetActionModeNXADL()
        {
            // Same mapping again, here into the NXADL editor's own ActionMode enum.
            PropEditorNXADL.Define.ActionMode mode = PropEditorNXADL.Define.ActionMode.Offline;
            switch (ActionCooperation)
            {
                case ActionMode.PSSCT:
                    mode = PropEditorNXADL.Define.ActionMode.Offline;
                    break;
                case ActionMode.ASM:
                    mode = PropEditorNXADL.Define.ActionMode.ASM;
                    break;
                case ActionMode.PSICT:
                    mode = PropEditorNXADL.Define.ActionMode.PSICT;
                    break;
                case ActionMode.Debug:
                    mode = PropEditorNXADL.Define.ActionMode.Debug;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// ルートパスに対して、最新のビンファイル取得のファイル名を付随させる
        /// </summary>
        /// <returns>生成ファイル名</returns>
        static string GetLatestBinFilePath()
        {
            //テンプレートファイル名
            string _format = @"ND400_{0}.dat";

            // The destination letter fills the template: Japan, Foreign, EtherCas and China give
            // J, P, G and CH. For example, China yields ND400_CH.dat under the data folder.
            switch (SharedInstance.CountryDestinationType)
            {
                case SystemAdmin.CountryDestinationTypes.Japan:
                    _format = string.Format(_format, "J");
                    break;
                case SystemAdmin.CountryDestinationTypes.Foreign:
                    _format = string.Format(_format, "P");
                    break;
                case SystemAdmin.CountryDestinationTypes.EtherCas:  // R02_ALL: G 指定は EtherCas 仕向先となった
                    _format = string.Format(_format, "G");
                    break;
                case SystemAdmin.CountryDestinationTypes.China:
                    _format = string.Format(_format, "CH");
                    break;
            }
            return Path.Combine(SharedInstance.DataPath, _format);
        }

        /// <summary>
        /// ドライブレコーダー情報XMLファイルを読み込む
        /// </summary>
        /// <returns>戻り値</returns>
        static bool ReadRecInfoXml()
        {
            // The file must exist: FileMode.Open throws when it does not, and that exception
            // propagates out to Main.
            m_xmlDataList = new XmlDataListClass();

            //XMLファイルのパス
            string directory = Path.Combine(SharedInstance.DataPath, XML_RECINFO_FILENAME);

            // ファイルストリームの初期化
            FileStream fileStream = new System.IO.FileStream(directory, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            // 新規XMLドキュメントの作成
            XmlSerializer serializer = new XmlSerializer(typeof(XmlDataListClass), new XmlRootAttribute("XmlDataListClass"));

            // The serializer expects a root element named XmlDataListClass. A null result makes
            // the method return false, which Main turns into code 9.
            m_xmlDataList = (XmlDataListClass)serializer.Deserialize(fileStream);
            fileStream.Close();

            if (m_xmlDataList == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 引数ビルド後、出力パスのビンバージョンを変更
        /// </summary>
        static string ChangeBinVer(string argVer)
        {
            string strRet = string.Empty;
            // A linear search finds the first entry whose ArgVer equals the version exactly, and
            // its BinVer builds the file path. With no match the result is an empty string, which
            // becomes the next NewSetFilePath.
            foreach (XmlDataClass xmlData in m_xmlDataList.XmlData_List)
            {
                if (argVer == xmlData.ArgVer)
                {
                    strRet = GetCompFilePath(xmlData.BinVer);
                    break;
                }
            }
            return strRet;
        }

        /// <summary>
        /// 出力ファイルのフルパスを返す
        /// </summary>
        /// <param name="strVer"></param>
        /// <returns></returns>
        static string GetCompFilePath(string strVer)
        {
            //テンプレートファイル名
            string _format = @"{0}_{1}.ofd";
            // For example, a Foreign destination with BinVer 5 gives P_5.ofd under the data
            // folder. EtherCas and China both use the G prefix.
            switch (SharedInstance.CountryDestinationType)
            {
                case SystemAdmin.CountryDestinationTypes.Japan:
                    _format = string.Format(_format, "J", strVer);
                    break;
                case SystemAdmin.CountryDestinationTypes.Foreign:
                    _format = string.Format(_format, "P", strVer);
                    break;
                case SystemAdmin.CountryDestinationTypes.EtherCas:      // R02_ALL: G 仕向先は EtherCas で dat ファイルの出力先として生成
                    _format = string.Format(_format, "G", strVer);
                    break;
                case SystemAdmin.CountryDestinationTypes.China:     // R02_ALL: G 仕向先の中国は不要になるが、念のために残しておく
                    _format = string.Format(_format, "G", strVer);
                    break;
            }
            return Path.Combine(SharedInstance.DataPath, _format);
        }
        /// <summary>
        /// VER文字列を取得
        /// </summary>
        /// <returns>VER文字列</returns>
        static string GetLatestVerND()
        {
            string strLatest = string.Empty;
            // Returns the VersionCode name whose numeric value is 35, or null if there is none. In
            // the null case, Enum.Parse in Main throws and start-up ends with code 3.
            strLatest = Enum.GetName(typeof(MngDeviceInfo.VersionCode), 35);
            
            return strLatest;
        }
        #endregion
    }
}
