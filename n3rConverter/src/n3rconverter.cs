/*
 * Converts listed files to movie files through the UserPsapi component and previews a selected
 * file. The constructor reads the log message, config and language files from the conf folder,
 * binds the grid to listOp's table, and exits when a required file is missing. Start hands
 * ConvertFile the whole list when joining is on, or one entry when it is off. The component's
 * progress, save and error events rename outputs, advance the "done/total" text in lblFileComp and
 * start later entries by timer. These handlers share that text, errFlg, separateCounter and
 * m_RetryCount, and keep controls locked until one of them ends the run.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml;
using System.Globalization;
using System.Reflection;
using n3rConverter.ipropsapi;
using n3rConverter.Common;

namespace n3rConverter{
    /// <summary>
    /// n3rconverter の概要の説明です。
    /// </summary>
    public class n3rconverter : System.Windows.Forms.Form{

        /// <summary>
        /// Prefix for every conf file name. It ends in a slash, so names are joined by plain
        /// concatenation, as in N3RCONFDIR + N3RCONFFILE.
        /// </summary>
        private const string    N3RCONFDIR          = "conf/";
        /// <summary>
        /// Config XML read by opeReadConfig. It supplies the image size list and the param
        /// settings. Without it, the constructor gets no language code and stops the program.
        /// </summary>
        private const string    N3RCONFFILE         = "ndimageconverter.conf";
        /// <summary>
        /// Message table handed to LogWriter.setLogMessage. When it is missing or rejected,
        /// opecheckLog shows an error dialog, but start-up goes on.
        /// </summary>
        private const string    LOGMESSAGE          = "logMessage.xml";
        private const string    N3RLOGDIR           = "log";
        private const string    N3RLOGFILEPRE       = "NDImageConverterLog_";
        /// <summary>
        /// Used both to list log files and to build the day suffixes that opecheckLog compares file
        /// names against.
        /// </summary>
        private const string    N3RLOGEXT           = ".log";
        /// <summary>
        /// These are exact, case-sensitive tokens compared against param values in opeReadConfig.
        /// Lower-case "off" does not match, so it counts as on, or as Low for the two filter
        /// settings.
        /// </summary>
        private const string    strOff              = "Off";
        private const string    strHigh             = "High";
        /// <summary>
        /// This is both the fallback and the upper bound of an accepted refresh interval. A
        /// configured value can therefore only lower the interval, never raise it.
        /// </summary>
        private const int       DEFAULT_REFRESHINTERVAL     = 10000;
        private const int       MIN_REFRESHINTERVAL         = 200;
        /// <summary>
        /// Fallback for videoQuality when the param is missing, does not parse, or lies outside
        /// MIN_VIDEOQUALITY to MAX_VIDEOQUALITY.
        /// </summary>
        private const int       DEFAULT_VIDEOQUALITY        = 5;    // add V3.1.0
        /// <summary>
        /// The constructor also writes this value to ProgressInterval. Changing the top of the
        /// quality range therefore changes that component setting as well.
        /// </summary>
        private const int       MAX_VIDEOQUALITY            = 10;    // add V3.1.0
        private const int       MIN_VIDEOQUALITY            = 0;    // add V3.1.0
        /// <summary>
        /// The language file names are all looked up under N3RCONFDIR. The constructor's switch on
        /// lngValue picks one of them: LANG_TH is code 8 and LANG_CH is code 9.
        /// </summary>
        private const string    LANG_CUSTOM         = "guiwords_custom.xml";
        private const string    LANG_EN             = "guiwords_en.xml";
        private const string    LANG_JP             = "guiwords_jp.xml";
        private const string    LANG_FR             = "guiwords_fr.xml";
        private const string    LANG_DE             = "guiwords_de.xml";
        private const string    LANG_ES             = "guiwords_es.xml";
        private const string    LANG_IT             = "guiwords_it.xml";
        private const string    LANG_RU             = "guiwords_ru.xml";
        private const string    LANG_CH             = "guiwords_cn.xml";
        private const string    LANG_TH             = "guiwords_th.xml";
        /// <summary>
        /// Output folder paths longer than this are refused in getFolderInfo.
        /// </summary>
        private const int       MAX_PATH_LENGTH     = 233;
        /// <summary>
        /// This limits whole output paths, not bare names. lblStart_MouseClick checks the folder
        /// plus the first row's name against it. opeFileRename keeps the converter's own name when
        /// the renamed path would be longer.
        /// </summary>
        private const int       MAX_FILENAME_LENGTH = 255;

        /// <summary>
        /// The message list holds at most this many entries plus one.
        /// </summary>
        private const int       MAX_LIST_ITEM_COUNT = 255;
        /// <summary>
        /// Interval of nextTimer in milliseconds. With joining off, each saved file waits this long
        /// before opeNextFile starts the next entry.
        /// </summary>
        private const int       TIMER_SPAN = 100;
        private const int       RETRY_TIME_SPAN = 1;

        private const string    strEngHelpFileName = "NDImageConverter.chm";
        private const string    strCHHelpFileName  = "NDImageConverterch.chm";

        /// <summary>
        /// Filter of the save dialog in opeRename. It lists only the mp4 pattern.
        /// </summary>
        private const string    SAVE_FILE_FILTER    = "movie|*.mp4";                    // add V3.0.0

        private const int       MAX_RETRY_COUNT     = 4;
        private const int       MAX_FILEERR_RETRY_COUNT     = 2;

        /// <summary>
        /// Half the mic icon's width and height. Stored mic positions are icon centres, and drawing
        /// subtracts these values.
        /// </summary>
        private const int       CENTERX             = 16; // add V3.1.0
        private const int       CENTERY             = 16; // add V3.1.0
        /// <summary>
        /// Icon bitmaps are loaded from the program folder as this prefix, the mic number, a dot
        /// and FFORMAT. For example, mic 1 uses ExtractionAudioIcon_1.bmp.
        /// </summary>
        private const string    MICFILE             = "ExtractionAudioIcon_"; // add V3.1.0
        private const string    FFORMAT             = "bmp"; // add V3.1.0

        /// <summary>
        /// Bounds and defaults for the noise reduction levels read in opeReadConfig.
        /// setNoiseReduction passes the chosen level directly to NoiseReductionMode.
        /// </summary>
        private const int       MAX_NOISEREDUCTION  = 12; // add V3.1.0
        private const int       MIN_NOISEREDUCTION  = 1;  // add V3.1.0
        private const int       DEF_NOISEREDUCTIONHIGH = 12; // add V3.1.0
        private const int       DEF_NOISEREDUCTIONLOW  = 6;  // add V3.1.0
        /// <summary>
        /// Bounds and defaults for the voice clear frequencies. setVoiceClear sends the High or Low
        /// value as VoiceClearFrequency.
        /// </summary>
        private const int       MAX_VOICECLEAR      = 7000; // add V3.1.0
        private const int       MIN_VOICECLEAR      = 100; // add V3.1.0
        private const int       DEF_VOICECLEARHIGH  = 500; // add V3.1.0
        private const int       DEF_VOICECLEARLOW   = 400; // add V3.1.0

        /// <summary>
        /// Window sizes in pixels. The normal size shows only the list side. PREVIEWWIDTH adds room
        /// for grpPreview at x 585, and PREVIEWHEIGHT adds room for grpMicSetting below it at y
        /// 579.
        /// </summary>
        private const int       NORMALHEIGHT = 653; // add V3.1.0
        private const int       NORMALWIDTH  = 612; // add V3.1.0
        private const int       PREVIEWHEIGHT= 797; // add V3.1.0
        private const int       PREVIEWWIDTH = 1274; // add V3.1.0

        /// <summary>
        /// The start value 6 matches the micVolume_06 icon set in the constructor and a gain of 0.
        /// </summary>
        private int             micVolume = 6; // add V3.1.0

        #region private変数定義

        /// <summary>
        /// Language code, or -1 while it is unknown. It selects the language file, the thread
        /// culture, the fonts and the label offsets. In opeFileRename, code 7 also adds message 17
        /// to the overwrite dialog title.
        /// </summary>
        int lngValue = -1;

        /// <summary>
        /// Stays null when the conf folder is missing, because opecheckLog then never runs. That is
        /// why every use in this class is guarded by a null check.
        /// </summary>
        LogWriter n3rMainLogWriter = null;               //ログ出力情報格納

        /// <summary>
        /// Owns the table behind the grid and produces the file lists given to ConvertFile and
        /// PlayFile. It is created only when the conf folder exists; otherwise the constructor
        /// exits before anything uses it.
        /// </summary>
        N3rListOperator listOp = null;                          // パスリスト
        /// <summary>
        /// Process priority code from 1 to 6. The constructor maps it from RealTime down to Idle.
        /// </summary>
        int Priority = 5;                                       // プロセスプライオリティ
        /// <summary>
        /// Output size parsed from the chosen CmbImageSize entry when Start is clicked. opeNextFile
        /// and lblStop_MouseClick reuse these stored values for their later ConvertFile calls.
        /// </summary>
        int imageHeight = 0;
        int imageWidth = 0;
        /// <summary>
        /// 1 when audio output was requested at the last Start, otherwise 0. Every ConvertFile call
        /// of the run receives it unchanged.
        /// </summary>
        int setAudio = 0;

        /// <summary>
        /// Numbers the parts of a split joined output. 0 means no suffix.
        /// </summary>
        int separateCounter = 0;                                // ファイル連結用カウンタ
        /// <summary>
        /// Set by UserPsapi_OnError when a file fails during a run. It is cleared at Start and
        /// whenever opeNextFile's ConvertFile call is accepted. At a status 2 save, it decides
        /// whether the last output is kept or deleted.
        /// </summary>
        bool errFlg = false;
        /// <summary>
        /// Cleared at each Start. When it is true, a status 2 save with errFlg set deletes the
        /// output instead of renaming it.
        /// </summary>
        bool delFlg = false;

        /// <summary>
        /// Message texts from the language file, keyed by id. Many handlers look texts up with
        /// ContainsKey, so the constructor only continues when this table was loaded.
        /// </summary>
        Dictionary<int, string>     messageDictionary;          // メッセージイベント

        System.Windows.Forms.Timer nextTimer = null;            // n3rモードの処理で一時的に使用するタイマー
        System.Windows.Forms.Timer retryTimer = null;           // retryTImerの処理で一時的に使用するタイマー

        /// <summary>
        /// Counts consecutive retries for codes -2332 and -2334 with joining off. Every save event
        /// resets it, and so does the sixth failure in a row.
        /// </summary>
        int     m_RetryCount = 0;
        int     fileErrRetryCount = 0;

        /// <summary>
        /// Created in the constructor and handed to listOp, so both fields refer to the same list
        /// object.
        /// </summary>
        ArrayList   changeExtFiles = null;

        /// <summary>
        /// 0 while the window has its normal width, 1 while the preview group is shown.
        /// lblPreview_Click toggles it.
        /// </summary>
        int     previewmode = 0;      // add V3.1.0
        /// <summary>
        /// 1 when the last played file qualified for the mic panel. Reopening the preview then
        /// shows grpMicSetting again without replaying.
        /// </summary>
        int     micsettingmode = 0;      // add V3.1.0
        /// <summary>
        /// True from the playing callback until playback stops. FormClosing allows closing while it
        /// is set, and error -2239 is only acted on while it is set.
        /// </summary>
        bool    playbackmode = false;      // add V3.1.0
        /// <summary>
        /// Mouse button from the latest press on the preview. OnMouseUp ends a drag only when this
        /// is button 1.
        /// </summary>
        short   draggingButton = 0;      // add V3.1.0
        /// <summary>
        /// Filled by opeReadConfig, with defaults when values are missing or out of range, and read
        /// by setNoiseReduction and setVoiceClear.
        /// </summary>
        int     noiseReductionHigh = 0; // add V3.1.0
        int     noiseReductionLow = 0; // add V3.1.0
        int     voiceClearHigh = 0; // add V3.1.0
        int     voiceClearLow = 0; // add V3.1.0
        /// <summary>
        /// Result of isNetworkMicSoundFile for the previewed file's companion audio file, or -1
        /// when no such file exists. Only the value 1 shows the mic panel.
        /// </summary>
        int     audioMode = 0; // add V3.1.0
        /// <summary>
        /// Drag state for mic 1. isDragging is set by a button-1 press on its icon. draggingOldX
        /// and draggingOldY hold the icon centre in preview coordinates. The fields ending in 2 do
        /// the same for mic 2.
        /// </summary>
        bool    isDragging = false; // add V3.1.0
        int     draggingOldX = 0; // add V3.1.0
        int     draggingOldY = 0; // add V3.1.0
        /// <summary>
        /// Angles last sent for mic 1 when the mouse was released. The mic switch handlers send
        /// them again.
        /// </summary>
        int     setVertical = 0; // add V3.1.0
        int     setHorizontal = 0; // add V3.1.0
        bool    isDragging2 = false; // add V3.1.0
        int     draggingOldX2 = 0; // add V3.1.0
        int     draggingOldY2 = 0; // add V3.1.0
        int     setVertical2 = 0; // add V3.1.0
        int     setHorizontal2 = 0; // add V3.1.0

        #endregion

        #region デザイン変数定義
        private System.Windows.Forms.Label lblImageSize;
        private System.Windows.Forms.ComboBox CmbImageSize;
        /// <summary>
        /// AudioOn and AudioOff form one radio pair. Only AudioOn.Checked is read at Start to set
        /// setAudio and the audio device settings.
        /// </summary>
        private System.Windows.Forms.GroupBox gpAudio;
        private System.Windows.Forms.RadioButton AudioOff;
        private System.Windows.Forms.RadioButton AudioOn;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox CmbFormat;
        /// <summary>
        /// CouplingOn and CouplingOff choose joining. They decide whether ConvertFile gets the
        /// whole list or one entry, and which path the save handler takes.
        /// </summary>
        private System.Windows.Forms.GroupBox gpFileChain;
        private System.Windows.Forms.RadioButton CouplingOn;
        private System.Windows.Forms.RadioButton CouplingOff;
        /// <summary>
        /// The conversion and playback component. It sits inside grpPreview and stays hidden
        /// outside preview mode, and conversions are started on it while it is hidden.
        /// </summary>
        private n3rConverter.ipropsapi.UserPsapi userPsapi1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.TextBox txtOutput;
        /// <summary>
        /// The btn* buttons are hidden in InitializeComponent. The lbl* labels placed over the
        /// picture boxes carry the same actions and are the controls the user clicks.
        /// </summary>
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label lblFileComp;
        private System.Windows.Forms.ProgressBar pgbFile;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnStop;
        private StatusStrip statusStrip1;                   // V3.1変更
        private ToolStripStatusLabel txtTmp;                // V3.1変更
        private ToolStripStatusLabel txtVer;                // V3.1変更
        /// <summary>
        /// Newest messages first. opeAddMes inserts at index 0 and trims the oldest entry.
        /// </summary>
        private ListBox msgList;
        private Label lblCompleted;
        private Label lblProgress;
        private PictureBox picSelect;       // font変更
        private Label lblSelect;
        private PictureBox picAdd;
        private Label lblAdd;
        private PictureBox picDelete;
        private PictureBox picUp;
        private PictureBox picDown;
        private PictureBox picStart;
        private PictureBox picStop;
        private Label lblDelete;
        private Label lblUp;
        private Label lblDown;
        private Label lblStart;
        private Label lblStop;
        /// <summary>
        /// Holds the component and the preview play and stop buttons. Disabling it blocks preview
        /// during a conversion.
        /// </summary>
        private GroupBox grpPreview;    // V3.1.0
        private GroupBox grpMicSetting; // V3.1.0
        private Label lblMicVolume;     // V3.1.0
        private Panel pnlMicVolume;     // V3.1.0
        private PictureBox picMicIcon;  // V3.1.0
        private PictureBox picDecMicVol;// V3.1.0
        private Label lblDecMicVol;     // V3.1.0
        private PictureBox picAddMicVol;// V3.1.0
        private Label lblAddMicVol;     // V3.1.0
        private Button btnPreviewPlay;  // V3.1.0
        private Button btnPreviewStop;  // V3.1.0
        private Label lblExtention;     // V3.1.0
        private Label lblPreview;       // V3.1.0
        private PictureBox picPreview;  // V3.1.0
        private Button button1;         // V3.1.0
        /// <summary>
        /// Panel of the noise reduction and voice clear radio groups. Each group sits in its own
        /// inner panel, so the two choices are independent.
        /// </summary>
        private Panel pnlNRVC;          // V3.1.0
        private Label lblNR;            // V3.1.0
        private Panel pnlNR;            // V3.1.0
        private RadioButton nrOff;      // V3.1.0
        private RadioButton nrHigh;     // V3.1.0
        private RadioButton nrLow;      // V3.1.0
        private Panel pnlVC;            // V3.1.0
        private RadioButton vcOff;      // V3.1.0
        private RadioButton vcHigh;     // V3.1.0
        private RadioButton vcLow;      // V3.1.0
        private Label lblVC;            // V3.1.0
        private Panel pnlMic;           // V3.1.0
        private Label lblMic1;          // V3.1.0
        private Panel pnlMic1;          // V3.1.0
        private RadioButton mic1On;     // V3.1.0
        private RadioButton mic1Off;    // V3.1.0
        private Label lblMic2;          // V3.1.0
        private Panel pnlMic2;          // V3.1.0
        private RadioButton mic2On;     // V3.1.0
        private RadioButton mic2Off;    // V3.1.0

        private System.ComponentModel.IContainer components;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Builds the form, loads logging, config and language data, and then either exits the
        /// process or wires up the list, the component, the priority and the timers. The order
        /// matters: opeReadConfig fills listOp and sets controls, so listOp and the grid must exist
        /// first, and the language file needs lngValue from the config or the registry.
        /// </summary>
        public n3rconverter()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // 表示サイズ調整 add V3.1.0
            this.Width  = NORMALWIDTH;
            // The designer size includes both preview groups. The window is shrunk to the list
            // side, and both groups stay hidden until lblPreview_Click shows them.
            this.Height = NORMALHEIGHT;
            grpPreview.Visible = false;
            grpMicSetting.Visible = false;

            // Must run exactly once, after InitializeComponent, because it turns each label's form
            // position into a position inside its picture box.
            KeepTransparentBackgroundColor();       // add V3.1.0

            // ボーム音量アイコン V3.1.0
            picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_06;

            // バージョン情報表示 add V3.1.0
            Assembly assem = Assembly.GetExecutingAssembly();
            Version ver = assem.GetName().Version;
            // Minor and Build are joined without a dot. Version 3.1.0 shows as "V3.10".
            txtVer.Text = "V" + ver.Major + "." + ver.Minor + ver.Build;

            // コンボボックス初期化
            this.CmbFormat.SelectedIndex = 0;

            // イベント登録
            userPsapi1.OnConvertFile += new EventHandler<OnConvertFileEventArgs>(UserPsapi_OnConvertFile);
            userPsapi1.OnSaveFile += new EventHandler<OnSaveFileEventArgs>(UserPsapi_OnSaveFile);
            userPsapi1.OnError += new EventHandler<OnErrorArgs>(UserPsapi_OnError);
            userPsapi1.OnMouseDown += new EventHandler<OnMouseEventArgs>(UserPsapi_OnMouseDown);
            userPsapi1.OnMouseMove += new EventHandler<OnMouseEventArgs>(UserPsapi_OnMouseMove);
            userPsapi1.OnMouseUp += new EventHandler<OnMouseEventArgs>(UserPsapi_OnMouseUp);
            userPsapi1.OnPlayStatus += new EventHandler<OnPlayStatusEventArgs>(UserPsapi_OnPlayStatus);
            userPsapi1.OnPlayStatusCB += new EventHandler<OnPlayStatusEventArgs>(UserPsapi_OnPlayStatusCB);

            // 設定ファイルのバージョン
            string strMessage = null;

            // Reset before reading, so a config without a valid lang value leaves -1 and the
            // registry lookup follows.
            lngValue = -1;

            bool retFlg = false;

            // N3RCONFDIR is relative, so the config, language and log message files are looked up
            // under the current working directory.
            if (System.IO.Directory.Exists(N3RCONFDIR))
            {
                // ログ出力情報読み込み
                opecheckLog();

                if (n3rMainLogWriter != null)
                {
                    // Throughout this class, output level 1 marks a method's entry and level 2 its
                    // exit. Level 3 records component calls and events with their arguments.
                    n3rMainLogWriter.output(1, "n3rConverter Window1");
                }

                // パスリストオペレータ 生成
                listOp = new N3rListOperator();
                // The list operator writes to the same log writer.
                listOp.n3rLogWriterInListOp = this.n3rMainLogWriter;

                // データグリッドリスト設定
                dataGridView1.DataSource = listOp.N3rFileOnDataGrid.DefaultView;
                // Binding to DefaultView means grid row indexes follow the view's sort order, not
                // the table's storage order. Handlers that read DefaultView by grid index rely on
                // this.
                dataGridView1.Columns[0].Width = 250;
                dataGridView1.Columns[1].Width = 250;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.CurrentCell = null;
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AllowUserToResizeRows = false;
                dataGridView1.ReadOnly = true;
                // Header sorting is switched off, so only opeSortAsc and the Up and Down handlers
                // change the order of the rows.
                dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                // The third column of the list table is kept for the list operator and is never
                // shown.
                dataGridView1.Columns[2].Visible = false;


                // Runs before any row is selected, so Delete, Up, Down and preview play start out
                // disabled.
                buttonConverter();
                // 設定ファイル読み込み
                if (System.IO.File.Exists(N3RCONFDIR + N3RCONFFILE))
                {
                    // Reads the sizes, the settings and the starting folder. lngValue is set here
                    // only if the lang param is valid.
                    opeReadConfig();
                    // The registry language is only read when the config file exists but gives no
                    // valid lang value. Without the config file, lngValue stays -1, and the
                    // default case below stops the program.
                    if (lngValue == -1)
                    {
                        opeChkASMLangReg();
                    }
                }
                retFlg = false;


                // Language codes are: 0 custom, 1 Japanese, 2 English, 3 French, 4 German, 5
                // Spanish, 6 Italian, 7 Russian, 8 Thai, and 9 Chinese. opeReadLangugeFile uses
                // the same numbers to pick the culture and the fonts.
                switch (lngValue)
                {
                    // Every case follows one pattern: the file must exist and opeReadLangugeFile
                    // must return true. Otherwise strMessage is set and the program exits below.
                    case 0:
                        //カスタム
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_CUSTOM))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_CUSTOM);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 2:     // 英語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_EN))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_EN);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 3:     // フランス語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_FR))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_FR);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 4:     // ドイツ語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_DE))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_DE);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 6:     // イタリア語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_IT))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_IT);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 5:     // スペイン語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_ES))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_ES);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 7:     // ロシア語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_RU))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_RU);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 9:     //中国語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_CH))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_CH);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 1:     // 日本語
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_JP))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_JP);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 8:
                        if (System.IO.File.Exists(N3RCONFDIR + LANG_TH))
                        {
                            retFlg = opeReadLangugeFile(N3RCONFDIR + LANG_TH);
                            if (!retFlg)
                            {
                                strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                        }
                        else
                        {
                            strMessage = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    default:
                        // Any code outside the ten cases ends here, including the -1 left by a
                        // lookup that found nothing usable.
                        strMessage = "It is impossible to start n3rConverter.";
                        break;
                }
            }
            else
            {
                // Without the conf folder, no log writer and no list operator are created. Only
                // this message and the exit follow.
                strMessage = "There is no folder necessary to start n3rConverter.Please download n3rConverter again.";
            }


            // Any message here means the program cannot run. Environment.Exit ends the process
            // from inside the constructor, so nothing after this is reached on that path.
            if (!string.IsNullOrEmpty(strMessage))
            {
                if (retFlg)
                {
                    retFlg = false;
                }

                // The dialog is modal and appears before the main form is shown, so the user sees
                // only this message.
                msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, "OK", null, strMessage);
                md.ShowDialog();
                md = null;

                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(2, "n3rConverter Window1");
                }

                // コンストラクタ終了(終了しったー)
                Environment.Exit(-1);
            }
            else
            {

                // Errors from the list operator go to the message list. The handler is registered
                // only on the success path.
                listOp.ErrorEvent += new EventHandler<clsMyEventArgs>(listOp_ErrorEvent);

                // psapiパラメータ設定
                userPsapi1.OnErrorEnable = 1;
                // The designer value of 3 is replaced by MAX_VIDEOQUALITY, which is 10.
                userPsapi1.ProgressInterval = MAX_VIDEOQUALITY;         // add V3.1.0
                userPsapi1.OnConvertFileEnable = 1;
                userPsapi1.OnSaveFileEnable = 1;
                userPsapi1.MouseDownEnable = 1;
                userPsapi1.MouseMoveEnable = 1;
                userPsapi1.MouseUpEnable = 1;
                userPsapi1.OnPlayStatusEnable = 1;
                userPsapi1.OnPlayStatusCBEnable = 1;


                // プロセスプライオリティ設定
                try
                {
                    Process myProc = Process.GetCurrentProcess();
                    // Priority is 5 (BelowNormal) unless the config gives a value from 1 to 6. A
                    // failure to change the priority is only traced.
                    switch (Priority)
                    {
                        case 1:
                            myProc.PriorityClass = ProcessPriorityClass.RealTime;
                            break;
                        case 2:
                            myProc.PriorityClass = ProcessPriorityClass.High;
                            break;
                        case 3:
                            myProc.PriorityClass = ProcessPriorityClass.AboveNormal;
                            break;
                        case 4:
                            myProc.PriorityClass = ProcessPriorityClass.Normal;
                            break;
                        case 5:
                            myProc.PriorityClass = ProcessPriorityClass.BelowNormal;
                            break;
                        case 6:
                            myProc.PriorityClass = ProcessPriorityClass.Idle;
                            break;
                    }
                    // Close and Dispose release only this Process object. The priority already set
                    // on the running process stays in place.
                    myProc.Close();
                    myProc.Dispose();
                }
                catch (Exception ee)
                {
                    // A failure to set the priority does not stop start-up; only a trace line is
                    // written.
                    Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " Exception:" + ee.ToString());
                }


                // 内部タイマーのインスタンス化
                nextTimer = new System.Windows.Forms.Timer();
                // nextTimer is not started here. UserPsapi_OnSaveFile starts it when joining is
                // off, and its tick handler stops it again.
                nextTimer.Interval = TIMER_SPAN;
                nextTimer.Tick += new System.EventHandler(this.nextTimer_Tick);

                retryTimer = new System.Windows.Forms.Timer();
                // RETRY_TIME_SPAN is 1 ms, so the retry runs on the first timer pass after the
                // error handler returns.
                retryTimer.Interval = RETRY_TIME_SPAN;
                retryTimer.Tick += new System.EventHandler(this.retryTimer_Tick);

            }

            // This runs on the success path only, because the failure path has already ended the
            // process.
            changeExtFiles = new ArrayList();
            listOp.changeExtFiles = changeExtFiles;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter Window1");
            }

            Trace.WriteLine( DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " out:n3rConverter()");

        }
        #endregion

        #region ログ出力情報読み込み
        /// <summary>
        /// ログ出力情報読み込み
        /// </summary>
        private void opecheckLog()
        {
            string strMessage = null;

            try
            {
                // The writer is created before the message file is checked. n3rMainLogWriter is
                // therefore non-null even when the message file is missing or rejected, and the
                // dialogs below warn without stopping start-up.
                n3rMainLogWriter = new LogWriter();

                //ログメッセージファイルの存在チェック
                if (!System.IO.File.Exists(N3RCONFDIR + LOGMESSAGE))
                {
                    strMessage = "There is no file necessary to output the log.Please download n3rConverter again.";
                    msgDialog md = new msgDialog(iconSelect.ICON_ERROR, null, "OK", null, strMessage);
                    md.ShowDialog();
                    md = null;
                }
                else
                {
                    //ログメッセージファイル読込
                    if (n3rMainLogWriter != null)
                    {
                        bool isLogMessage = n3rMainLogWriter.setLogMessage(N3RCONFDIR + LOGMESSAGE);
                        if (!isLogMessage)
                        {
                            strMessage = "A file necessary to output the log is wrong.Please download n3rConverter again.";
                            msgDialog md = new msgDialog(iconSelect.ICON_ERROR, null, "OK", null, strMessage);
                            md.ShowDialog();
                            md = null;
                        }
                    }
                }

                // The log folder comes from the N3RLOGDIR environment variable, not from the
                // constant of the same name. If the variable is missing, the steps below throw and
                // are skipped by the catch.
                string strlogDir = Environment.GetEnvironmentVariable("N3RLOGDIR");

                // A missing folder is created, and nothing is deleted from it on this call.
                if (!System.IO.Directory.Exists(strlogDir))
                {
                    Directory.CreateDirectory(strlogDir);
                }
                else
                {
                    string[] strFiles = System.IO.Directory.GetFiles(strlogDir, "*" + N3RLOGEXT, SearchOption.AllDirectories);

                    // Log files ending in today's two-digit day plus ".log" are deleted, except
                    // the file ending in today's full yyyyMMdd. This removes the same day from
                    // earlier months and keeps roughly one month of logs. Subfolders are searched
                    // too.
                    string strDel = DateTime.Now.Date.ToString("dd", System.Globalization.CultureInfo.InvariantCulture) + N3RLOGEXT;
                    string strToday = DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + N3RLOGEXT;

                    for (int i = 0; i < strFiles.Length; i++)
                    {
                        string strFile = strFiles[i];

                        if (strFile.EndsWith(strDel) && !strFile.EndsWith(strToday))
                        {
                            System.IO.File.Delete(strFile);
                        }
                    }
                }

                // This is read after the folder was created or cleaned, so a new folder whose only
                // attribute is Directory becomes hidden on this same call.
                FileAttributes Attr = System.IO.File.GetAttributes(strlogDir);

                // The Hidden flag is added only when Directory is the folder's only attribute. A
                // folder with any other flag is left as it is.
                if (Attr == FileAttributes.Directory && (Attr & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    System.IO.File.SetAttributes(strlogDir, Attr | FileAttributes.Hidden);
                }
            }
            catch (Exception ex)
            {
                // When a later step fails here, the writer created above is still kept.
                Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " [Error]ExceptionMessage" + ex.Message);
            }
        }
        #endregion

        #region 言語情報取得処理
        /// <summary>
        /// 言語情報取得処理
        /// </summary>
        private void opeChkASMLangReg()
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter opeChkASMLangReg");
            }

            RegAccessASM rAsm = new RegAccessASM();
            if (n3rMainLogWriter != null)
            {
                rAsm.regLogWriter = n3rMainLogWriter;
            }
            // The code from RegAccessASM is used as it is. The constructor's switch rejects any
            // value it does not list.
            lngValue = rAsm.Language;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter opeChkASMLangReg");
            }
        }
        #endregion

        #region 設定ファイル情報読み込み
        /// <summary>
        /// 設定ファイル情報読み込み
        /// </summary>
        private void opeReadConfig()
        {

            // Reads every setting from the config XML. An exception, such as malformed XML, is
            // logged, and the settings after the failing point keep their designer or field
            // values. lngValue then stays -1, so the registry is asked for the language.
            try
            {
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(1, "n3rConverter opeReadConfig");
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(N3RCONFDIR+N3RCONFFILE);

                // Size elements are found by tag name anywhere in the document, in document order.
                // CmbImageSize shows them in that order.
                XmlNodeList allNode = xmlDoc.GetElementsByTagName("size");
                // The designer's size items are kept when the config has no size elements.
                if (allNode.Count > 0)
                {
                    CmbImageSize.Items.Clear();
                }

                int index = 0;

                for (int i = 0; i < allNode.Count; i++)
                {
                    XmlElement el = (XmlElement)allNode.Item(i);

                    CmbImageSize.Items.Add(el.InnerText);

                    string strSetFlag = el.GetAttribute("default");

                    // Only the exact lower-case text "true" marks a default size.
                    if (!string.IsNullOrEmpty(strSetFlag) && strSetFlag.Equals("true"))
                    {
                        string strId = el.GetAttribute("id");

                        if(!string.IsNullOrEmpty(strId))
                        {
                            // The size id is 1-based. An id of 3 selects the third size. A
                            // missing, empty or unparsable id leaves index 0, which selects the
                            // first entry. If several sizes are marked default, the last one wins.
                            int.TryParse(strId,out index);
                        }
                    }
                }

                // The default id must lie between 1 and the number of size elements. Anything that
                // is not positive falls back to the first item.
                if (index > 0)
                {
                    CmbImageSize.SelectedIndex = index-1;
                }
                else
                {
                    CmbImageSize.SelectedIndex = 0;
                }

                string strDirectory = null;
                string strAudio = null;
                string strCoupling = null;
                string strRefreshInterval = null;
                string strVideoQuality = null;          // V3.1.0
                string strLang = null;
                string strPriority = null;
                string strMic1 = null;                  // V3.1.0
                string strMic2 = null;                  // V3.1.0
                string strNoiseReduction = null;        // V3.1.0
                string strVoiceClear = null;            // V3.1.0
                string strNoiseReductionHigh = null;    // V3.1.0
                string strNoiseReductionLow = null;     // V3.1.0
                string strVoiceClearHigh = null;        // V3.1.0
                string strVoiceClearLow = null;         // V3.1.0


                // Each param element gives its setting name in the name attribute and its value as
                // inner text. Unknown names are ignored, and a repeated name keeps its last value.
                allNode = xmlDoc.GetElementsByTagName("param");

                for (int i = 0; i < allNode.Count; i++)
                {
                    XmlElement el = (XmlElement)allNode.Item(i);
                    
                    string strName = el.GetAttribute("name");

                    if (!string.IsNullOrEmpty(strName))
                    {
                        switch (strName)
                        {
                            case "dir":
                                // The folder is made absolute against the current working
                                // directory before the list is filled from it.
                                strDirectory = Path.GetFullPath(el.InnerText);
                                break;
                            case "audio":
                                strAudio = el.InnerText;
                                break;
                            case "coupling":
                                strCoupling = el.InnerText;
                                break;
                            case "refreshInterval":
                                strRefreshInterval = el.InnerText;
                                break;
                            case "videoQuality":            // V3.1.0
                                strVideoQuality = el.InnerText;
                                break;
                            case "lang":
                                strLang = el.InnerText;
                                break;
                            case "priority":
                                strPriority = el.InnerText;
                                break;
                            case "mic1":
                                strMic1 = el.InnerText;
                                break;
                            case "mic2":
                                strMic2 = el.InnerText;
                                break;
                            case "noiseReduction":
                                strNoiseReduction = el.InnerText;
                                break;
                            case "voiceClear":
                                strVoiceClear = el.InnerText;
                                break;
                            case "noiseReductionHigh":
                                strNoiseReductionHigh = el.InnerText;
                                break;
                            case "noiseReductionLow":
                                strNoiseReductionLow = el.InnerText;
                                break;
                            case "voiceClearHigh":
                                strVoiceClearHigh = el.InnerText;
                                break;
                            case "voiceClearLow":
                                strVoiceClearLow = el.InnerText;
                                break;
                        }
                    }

                }

                if (!string.IsNullOrEmpty(strDirectory))
                {
                    // The folder goes to listOp.setFileList, and only a non-empty value is passed.
                    listOp.setFileList(strDirectory);
                }
                
                if (!string.IsNullOrEmpty(strAudio))
                {
                    // The comparison is exact and case-sensitive. Any value other than "Off" turns
                    // audio on, and so does a missing value.
                    if (strAudio.Equals(strOff))
                    {
                        AudioOff.Checked = true;
                    }
                    else
                    {
                        AudioOn.Checked = true;
                    }
                }
                else
                {
                    AudioOn.Checked = true;
                }


                if (!string.IsNullOrEmpty(strCoupling))
                {
                    if (strCoupling.Equals(strOff))
                    {
                        CouplingOff.Checked = true;
                    }
                    else
                    {
                        CouplingOn.Checked = true;
                    }
                }
                else
                {
                    CouplingOn.Checked = true;
                }

                if (!string.IsNullOrEmpty(strRefreshInterval))
                {
                    int intime = 0;
                    if (int.TryParse(strRefreshInterval, out intime))
                    {
                        // The refresh interval must be between 200 and 10000. Anything else, or a
                        // missing value, gives 10000.
                        if (intime >= MIN_REFRESHINTERVAL && intime <= DEFAULT_REFRESHINTERVAL)
                        {
                            // refreshInterval is stored on the component and also written into the
                            // ConvertFile log lines.
                            userPsapi1.refreshInterval = intime; 
                        }
                        else
                        {
                            userPsapi1.refreshInterval = DEFAULT_REFRESHINTERVAL;
                        }
                    }
                    else
                    {
                        userPsapi1.refreshInterval = DEFAULT_REFRESHINTERVAL;
                    }
                }
                else
                {
                    userPsapi1.refreshInterval = DEFAULT_REFRESHINTERVAL;
                }

                if (!string.IsNullOrEmpty(strVideoQuality))         // V3.1.0
                {
                    int quality = 0;
                    if (int.TryParse(strVideoQuality, out quality))
                    {
                        // Video quality must be between 0 and 10. Anything else, or a missing
                        // value, gives 5.
                        if (quality >= MIN_VIDEOQUALITY && quality <= MAX_VIDEOQUALITY)
                        {
                            userPsapi1.videoQuality = quality; 
                        }
                        else
                        {
                            userPsapi1.videoQuality = DEFAULT_VIDEOQUALITY;
                        }
                    }
                    else
                    {
                        userPsapi1.videoQuality = DEFAULT_VIDEOQUALITY;
                    }
                }
                else
                {
                    userPsapi1.videoQuality = DEFAULT_VIDEOQUALITY;
                }

                if (!string.IsNullOrEmpty(strLang))
                {
                    int intLang = -1;
                    if (int.TryParse(strLang, out intLang))
                    {
                        // Only values 0 to 9 are taken. Anything else leaves lngValue for the
                        // registry lookup.
                        if (intLang >= 0 && intLang <= 9)
                        {
                            // A lang value such as 12, outside 0 to 9, leaves lngValue at -1, so
                            // the registry is asked instead.
                            this.lngValue = intLang;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strPriority))
                {
                    int intPriority = -1;
                    if (int.TryParse(strPriority, out intPriority))
                    {
                        // Values outside 1 to 6 keep the default of 5, BelowNormal.
                        if (intPriority >= 1 && intPriority <= 6)
                        {
                            this.Priority = intPriority;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strMic1))
                {
                    if (strMic1.Equals(strOff))
                    {
                        mic1Off.Checked = true;
                    }
                    else
                    {
                        mic1On.Checked = true;
                    }
                }
                else
                {
                    // Both mics default to Off when the setting is missing.
                    mic1Off.Checked = true;
                }

                if (!string.IsNullOrEmpty(strMic2))
                {
                    if (strMic2.Equals(strOff))
                    {
                        mic2Off.Checked = true;
                    }
                    else
                    {
                        mic2On.Checked = true;
                    }
                }
                else
                {
                    mic2Off.Checked = true;
                }

                if (!string.IsNullOrEmpty(strNoiseReduction))
                {
                    // "Off" and "High" match exactly. Any other value selects Low, and a missing
                    // value selects Off.
                    if (strNoiseReduction.Equals(strOff))
                    {
                        nrOff.Checked = true;
                    }
                    else if (strNoiseReduction.Equals(strHigh))
                    {
                        nrHigh.Checked = true;
                    }
                    else
                    {
                        nrLow.Checked = true;
                    }
                }
                else
                {
                    nrOff.Checked = true;
                }

                if (!string.IsNullOrEmpty(strVoiceClear))
                {
                    if (strVoiceClear.Equals(strOff))
                    {
                        vcOff.Checked = true;
                    }
                    else if (strVoiceClear.Equals(strHigh))
                    {
                        vcHigh.Checked = true;
                    }
                    else
                    {
                        vcLow.Checked = true;
                    }
                }
                else
                {
                    vcOff.Checked = true;
                }

                if (!string.IsNullOrEmpty(strNoiseReductionHigh))
                {
                    int nrh = 0;
                    if (int.TryParse(strNoiseReductionHigh, out nrh))
                    {
                        // Both noise levels must be between 1 and 12. The defaults are 12 for High
                        // and 6 for Low.
                        if (nrh >= MIN_NOISEREDUCTION && nrh <= MAX_NOISEREDUCTION)
                        {
                            noiseReductionHigh = nrh; 
                        }
                        else
                        {
                            noiseReductionHigh = DEF_NOISEREDUCTIONHIGH;
                        }
                    }
                    else
                    {
                        noiseReductionHigh = DEF_NOISEREDUCTIONHIGH;
                    }
                }
                else
                {
                    noiseReductionHigh = DEF_NOISEREDUCTIONHIGH;
                }

                if (!string.IsNullOrEmpty(strNoiseReductionLow))
                {
                    int nrl = 0;
                    if (int.TryParse(strNoiseReductionLow, out nrl))
                    {
                        if (nrl >= MIN_NOISEREDUCTION && nrl <= MAX_NOISEREDUCTION)
                        {
                            noiseReductionLow = nrl; 
                        }
                        else
                        {
                            noiseReductionLow = DEF_NOISEREDUCTIONLOW;
                        }
                    }
                    else
                    {
                        noiseReductionLow = DEF_NOISEREDUCTIONLOW;
                    }
                }
                else
                {
                    noiseReductionLow = DEF_NOISEREDUCTIONLOW;
                }

                if (!string.IsNullOrEmpty(strVoiceClearHigh))
                {
                    int vsh = 0;
                    if (int.TryParse(strVoiceClearHigh, out vsh))
                    {
                        // Both voice clear frequencies must be between 100 and 7000. The defaults
                        // are 500 for High and 400 for Low.
                        if (vsh >= MIN_VOICECLEAR && vsh <= MAX_VOICECLEAR)
                        {
                            voiceClearHigh = vsh; 
                        }
                        else
                        {
                            voiceClearHigh = DEF_VOICECLEARHIGH;
                        }
                    }
                    else
                    {
                        voiceClearHigh = DEF_VOICECLEARHIGH;
                    }
                }
                else
                {
                    voiceClearHigh = DEF_VOICECLEARHIGH;
                }

                if (!string.IsNullOrEmpty(strVoiceClearLow))
                {
                    int vsl = 0;
                    if (int.TryParse(strVoiceClearLow, out vsl))
                    {
                        if (vsl >= MIN_VOICECLEAR && vsl <= MAX_VOICECLEAR)
                        {
                            voiceClearLow = vsl; 
                        }
                        else
                        {
                            voiceClearLow = DEF_VOICECLEARLOW;
                        }
                    }
                    else
                    {
                        voiceClearLow = DEF_VOICECLEARLOW;
                    }
                }
                else
                {
                    voiceClearLow = DEF_VOICECLEARLOW;
                }

                // Checking the radio buttons above already fired their CheckedChanged handlers,
                // but the level fields could still hold 0 at that point. Calling both methods here
                // sends the final values to the component.
                setNoiseReduction();
                setVoiceClear();

            }
            catch (Exception ex)
            {
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter opeReadConfig");
            }

        }
        #endregion

        #region DataGridViewイベント

        #region DataGridView Drag&Drop
        /// <summary>
        /// Adds each dropped path through listOp.DragDrop, sorts by file name, and keeps the
        /// previously selected row selected at its new position.
        /// </summary>
        private void dataGridView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter dataGrid1_Drop");
            }

            // Only file drops are handled. Other data gives null, and then only the button refresh
            // runs.
            string[] sFile = e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) as string[];

            if (sFile != null)
            {
                bool blnfirst = false;
		        // When the grid was empty before the drop, row 0 is marked, because there is no
		        // earlier selection to keep.
		        if(dataGridView1.Rows.Count==0){
			        blnfirst = true;
		        }
		
		        foreach(string strfilename in sFile){
			        // Each path goes to listOp.DragDrop in the order the drop supplied them. This
			        // handler does no filtering of its own.
			        listOp.DragDrop(strfilename);
		        }

                {
			        int index = 0;
			        if (!blnfirst){
				        // With several rows selected, index ends up as the last row that
				        // SelectedRows returns.
				        foreach (DataGridViewRow row in dataGridView1.SelectedRows){
					        index = row.Index;
				        }
			        }
			        // The selected row is marked in the list before sorting, so its new position
			        // can be found afterwards. The mark is cleared again once the row is selected.
			        listOp.SetSelectStatus(index,1);
			        opeSortAsc();

			        index = 0;
			        for(int i=0;i<listOp.N3rFileOnDataGrid.Rows.Count;i++){
				        try{
					        if(listOp.GetSelectStatus(i)==1){
						        index = i;
						        // Row 0 is cleared first, so only the row found after sorting
						        // stays selected.
						        dataGridView1.Rows[0].Selected = false;
						        dataGridView1.Rows[i].Selected = true;
						        break;
					        }
				        }catch(Exception){
					        // When a lookup fails, index falls back to 0, so row 0 is the mark
					        // cleared below.
					        index = 0;
				        }
			        }
			        listOp.SetSelectStatus(index,0);
			        // Once the list holds N3rFileMaxCount files, adding is disabled. Deleting
			        // below that count enables it again.
			        if(listOp.N3rFileOnDataGrid.Rows.Count == N3rListOperator.N3rFileMaxCount){
				        lblAdd.Enabled = false;
			        }
                }
            }
            buttonConverter();
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter dataGrid1_Drop");
            }
        }
        #endregion

        #region DataGridView Drag Enter
        /// <summary>
        /// Every drag over the grid is shown as a copy, whatever it carries. The drop handler
        /// checks for a file list.
        /// </summary>
        private void dataGridView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // ドラッグ＆ドロップ効果をコピーにする
            e.Effect = DragDropEffects.Copy;
        }
        #endregion

        #endregion
        
        #region ソート
        private void opeSortAsc()
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter opeSortAsc");
            }

            DataView dataView = listOp.N3rFileOnDataGrid.DefaultView;
            // opeSortAsc orders the list by FileName, then rebinds the grid to the sorted view.
            dataView.Sort = "FileName ASC";
            // listOp.sort receives the sorted view, and then the grid is bound again, so it shows
            // the list as listOp now holds it.
            listOp.sort(dataView);

            dataGridView1.DataSource = listOp.N3rFileOnDataGrid.DefaultView;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter opeSortAsc");
            }

        }
        #endregion

        #region コントロールイベント

        #region 参照ボタン押下処理
        /// <summary>
        /// 参照ボタン押下処理
        /// </summary>
        private string getFolderInfo()
        {
            // Returns the chosen folder without a trailing backslash, or null when the user
            // cancels or the folder fails a check. The checks run in order: UNC root, network
            // drive, existence and owner Deny rule, then length. Every refusal shows messages 3
            // and 11 when both exist.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter getFolderInfo");
            }

            string strSelectPath = null;
            
            //「ファイルを保存するフォルダを選択してください。」という説明文
            //ダイアログが表示されたときに、フォルダを作成するボタンは表示したくないため
            System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            // When message 14 is loaded, it becomes the dialog's description.
            if (messageDictionary.ContainsKey(14))
            {
                dlgFolderBrowser.Description = messageDictionary[14];
            }
            dlgFolderBrowser.ShowNewFolderButton = false;

            //OKが押されたときだけ、処理をする
            if (dlgFolderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // A trailing backslash is removed because callers add "\\" before file names.
                    // A drive root such as "C:\" is stored as "C:".
                    if (dlgFolderBrowser.SelectedPath.EndsWith("\\"))
                    {
                        strSelectPath = dlgFolderBrowser.SelectedPath.Remove(dlgFolderBrowser.SelectedPath.Length - 1);
                    }
                    else
                    {
                        strSelectPath = dlgFolderBrowser.SelectedPath;
                    }

                    string strMessage = null;
                    string strMessage2 = null;
                    string strRoot = Path.GetPathRoot(strSelectPath);

                    // UNC paths are refused; their root starts with a backslash.
                    if (strRoot.StartsWith("\\"))
                    {
                        if (messageDictionary.ContainsKey(3))
                        {
                            strMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            strMessage2 = messageDictionary[11];
                        }
                        if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                        {
                            msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, strMessage2, null, strMessage);
                            md.Owner = this;
                            md.ShowDialog();
                        }
                        strSelectPath = null;

                        if (n3rMainLogWriter != null)
                        {
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + strSelectPath + "]");
                        }
                        return strSelectPath;
                    }

                    // DriveInfo is given a drive root such as "C:\". UNC roots were already
                    // refused above.
                    DriveInfo info = new DriveInfo(strRoot);

                    // Mapped network drives are refused as well, so output always goes to a local
                    // drive.
                    if (info.DriveType == DriveType.Network)
                    {
                        if (messageDictionary.ContainsKey(3))
                        {
                            strMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            strMessage2 = messageDictionary[11];
                        }
                        if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                        {
                            msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, strMessage2, null, strMessage);
                            md.Owner = this;
                            md.ShowDialog();
                        }
                        strSelectPath = null;

                        if (n3rMainLogWriter != null)
                        {
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + strSelectPath + "]");
                        }
                        return strSelectPath;
                    }
                    
                    DirectoryInfo diInfo = new DirectoryInfo(strSelectPath);
                    if (diInfo.Exists)
                    {

                        // GetAccessControl can throw, for example when the rules cannot be read.
                        // The catch below then refuses the folder with the same messages.
                        DirectorySecurity sec = diInfo.GetAccessControl();

                        // The owner is turned into an account name so it can be compared with the
                        // rule identities, which are also requested as NTAccount.
                        NTAccount owner = (NTAccount)sec.GetOwner(typeof(NTAccount));

                        // Both explicit and inherited rules are read, by account name.
                        AuthorizationRuleCollection collection = sec.GetAccessRules(true, true, typeof(NTAccount));
                        
                        foreach (FileSystemAccessRule access in collection)
                        {
                            if (owner.Equals(access.IdentityReference))
                            {
                                if ((access.AccessControlType == AccessControlType.Deny) && ((access.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData))
                                {
                                    if (messageDictionary.ContainsKey(3))
                                    {
                                        strMessage = messageDictionary[3];
                                    }
                                    if (messageDictionary.ContainsKey(11))
                                    {
                                        strMessage2 = messageDictionary[11];
                                    }
                                    if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                                    {
                                        msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, strMessage2, null, strMessage);
                                        md.Owner = this;
                                        md.ShowDialog();
                                    }
                                    strSelectPath = null;

                                    if (n3rMainLogWriter != null)
                                    {
                                        n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + strSelectPath + "]");
                                    }
                                    return strSelectPath;
                                }
                                // Only the first rule naming the folder's owner is checked. A Deny
                                // that includes WriteData there refuses the folder.
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (messageDictionary.ContainsKey(3))
                        {
                            strMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            strMessage2 = messageDictionary[11];
                        }
                        if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                        {
                            msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, strMessage2, null, strMessage);
                            md.Owner = this;
                            md.ShowDialog();
                        }
                        strSelectPath = null;

                        if (n3rMainLogWriter != null)
                        {
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + strSelectPath + "]");
                        }
                        return strSelectPath;
                    }

                    // The folder path must not exceed MAX_PATH_LENGTH. This leaves room for the
                    // file names added to it.
                    if (strSelectPath.Length > MAX_PATH_LENGTH)
                    {
                        if (messageDictionary.ContainsKey(3))
                        {
                            strMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            strMessage2 = messageDictionary[11];
                        }
                        if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                        {
                            msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, strMessage2, null, strMessage);
                            md.Owner = this;
                            md.ShowDialog();
                        }
                        strSelectPath = null;

                        if (n3rMainLogWriter != null)
                        {
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + strSelectPath + "]");
                        }
                        return strSelectPath;
                    }

                }
                catch (Exception ex)
                {
                    // Any exception, from DriveInfo or from the access checks, refuses the folder.
                    // strSelectPath is cleared so the method returns null.
                    string strMessage = null;
                    string strMessage2 = null;

                    if (!string.IsNullOrEmpty(strSelectPath))
                    {
                        strSelectPath = null;
                    }

                    if (messageDictionary.ContainsKey(3))
                    {
                        strMessage = messageDictionary[3];
                    }
                    if (messageDictionary.ContainsKey(11))
                    {
                        strMessage2 = messageDictionary[11];
                    }
                    if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                    {
                        msgDialog md = new msgDialog(iconSelect.ICON_WARNING, null, strMessage2, null, strMessage);
                        md.Owner = this;
                        md.ShowDialog();
                    }

                    if (n3rMainLogWriter != null)
                    {
                        n3rMainLogWriter.output(ex.Message,ex.StackTrace);
                    }
                }
            }
            dlgFolderBrowser.Dispose();
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + strSelectPath + "]");
            }
            return strSelectPath;

        }


        /// <summary>
        /// 参照ボタン押下処理
        /// </summary>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter btnSelect_Click");
            }

            string strSelect = getFolderInfo();

            // Only a non-empty result replaces the text, so a cancelled or refused choice keeps
            // the previous folder.
            if (!string.IsNullOrEmpty(strSelect))
            {
                this.txtOutput.Text = strSelect;
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter btnSelect_Click");
            }
        }
        #endregion

        #region スタートボタン押下処理
        /// <summary>
        /// スタートボタン押下処理
        /// </summary>
        private void btnStart_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region ファイル追加ボタン押下処理
        /// <summary>
        /// ファイル追加ボタン押下処理
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter btnAdd_Click");
            }

            listOp.Add();

            // When no row is selected, the handler returns right after listOp.Add. Sorting, the
            // limit check and buttonConverter are skipped.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return;
            }

            int index = 0;
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                index = row.Index;
            }
            // These are the same mark, sort and find steps as in the drop handler. The selection
            // is tagged in the list, the list is sorted, and the tagged row is selected at its new
            // index.
            listOp.SetSelectStatus(index,1);
            opeSortAsc();

            index = 0;
            for(int i=0;i<listOp.N3rFileOnDataGrid.Rows.Count;i++){
                if(listOp.GetSelectStatus(i)==1){
                    index = i;
                    dataGridView1.Rows[0].Selected = false;
                    dataGridView1.Rows[i].Selected = true;
                    break;
                }
            }
            listOp.SetSelectStatus(index,0);
            if(listOp.N3rFileOnDataGrid.Rows.Count == N3rListOperator.N3rFileMaxCount){
				btnAdd.Enabled = false;
			}
            buttonConverter();

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter btnAdd_Click");
            }
        }
        #endregion

        #region ファイル削除ボタン押下処理
        /// <summary>
        /// ファイル削除ボタン押下処理
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            int index = 0;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter btnDelete_Click");
            }

		    foreach( DataGridViewRow row in dataGridView1.SelectedRows){
			    index = row.Index;
			    System.Data.DataRowView selectedData = dataGridView1.Rows[row.Index].DataBoundItem as System.Data.DataRowView;
			    if(null == selectedData){
				    break;
			    }
			    listOp.Delete(selectedData.Row, index);
		    }
			opeSortAsc();
            // index holds the last row processed. If that position still exists after deleting and
            // sorting, it becomes the new selection.
            if(index < listOp.N3rFileOnDataGrid.Rows.Count){
                dataGridView1.Rows[0].Selected = false;
                dataGridView1.Rows[index].Selected = true;
            }
		    // Adding is enabled again as soon as the list is below N3rFileMaxCount.
		    if(listOp.N3rFileOnDataGrid.Rows.Count < N3rListOperator.N3rFileMaxCount && !btnAdd.Enabled){
                btnAdd.Enabled = true;
            }
            buttonConverter();
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter btnDelete_Click");
            }
	    }
        #endregion

        #region 上ボタン押下処理
        /// <summary>
        /// 上ボタン押下処理
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter btnUp_Click");
            }

            if(dataGridView1.SelectedRows.Count == 1){
                foreach( DataGridViewRow row in dataGridView1.SelectedRows){
                    // Moving needs exactly one selected row, and the first row cannot move up.
                    if(row.Index>0){
                        int index = row.Index;
			            listOp.Up(index);
			            // Clearing the sort keeps the order that Up just produced. Otherwise the
			            // view would sort by FileName again.
			            listOp.N3rFileOnDataGrid.DefaultView.Sort = null;
                        dataGridView1.Rows[index].Selected = false;
                        dataGridView1.Rows[index-1].Selected = true;
                    }
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter btnUp_Click");
            }
        }
        #endregion

        #region 下ボタン押下処理
        /// <summary>
        /// 下ボタン押下処理
        /// </summary>
        private void btnDown_Click(object sender, System.EventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter btnDown_Click");
            }

            if(dataGridView1.SelectedRows.Count == 1){
                foreach( DataGridViewRow row in dataGridView1.SelectedRows){
                    // The last row cannot move down. Its index equals the row count minus 1.
                    if(row.Index<listOp.N3rFileOnDataGrid.Rows.Count-1){
                        int index = row.Index;
			            listOp.Down(index);
			            listOp.N3rFileOnDataGrid.DefaultView.Sort = null;
                        dataGridView1.Rows[index].Selected = false;
                        dataGridView1.Rows[index+1].Selected = true;
                    }
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter btnDown_Click");
            }
        }
        #endregion

        #region ストップボタン押下処理
        /// <summary>
        /// ストップボタン押下処理
        /// </summary>
        private void btnStop_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #endregion

        #region コントロール活性処理
        /// <summary>
        /// コントロール活性処理
        /// </summary>
        private void opeChgEnable(bool isEnable)
        {
            // Switches the list and conversion controls between idle (true) and running (false).
            // false locks everything except Stop, and true unlocks them. When unlocking,
            // listOp.restoreNetworkMicSoundFilesExt is called first.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter opeChgEnable isEnable[" + isEnable.ToString() + "]");
            }

            if (isEnable)
            {
                // Runs every time the controls are unlocked, including each grid cell click and
                // the end of a preview.
                this.listOp.restoreNetworkMicSoundFilesExt();
            }


            this.dataGridView1.Enabled = isEnable;

			// Adding stays disabled at N3rFileMaxCount, whatever isEnable is.
			if(this.listOp.N3rFileOnDataGrid.Rows.Count!=N3rListOperator.N3rFileMaxCount){
				this.lblAdd.Enabled = isEnable;
			}

            // Row commands and Start are only enabled when a row is selected. Stop is always the
            // opposite of isEnable.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                this.lblDelete.Enabled = isEnable;
                this.lblUp.Enabled = isEnable;
                this.lblDown.Enabled = isEnable;
                this.picStart.Enabled = isEnable;
            }

            this.lblSelect.Enabled = isEnable;
            this.lblStart.Enabled = isEnable;
            this.lblStop.Enabled = !isEnable;

            this.CmbFormat.Enabled = isEnable;
            this.CmbImageSize.Enabled = isEnable;
            this.AudioOn.Enabled = isEnable;
            this.AudioOff.Enabled = isEnable;
            this.CouplingOn.Enabled = isEnable;
            this.CouplingOff.Enabled = isEnable;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter opeChgEnable isEnable[" + isEnable.ToString() + "]");
            }

        }
        #endregion

        #region プレビュー活性処理 add V3.1.0
        /// <summary>
        /// コントロール活性処理
        /// </summary>
        private void opeChgEnablePreview(bool isEnable)
        {
            if (isEnable)
            {
                grpMicSetting.ForeColor = Color.White;
                // The icons are stored by centre, so they are redrawn at centre minus CENTERX and
                // CENTERY. A conversion start removes them.
                if (grpMicSetting.Visible && mic1On.Checked)
                {
                    setMicIcon(1, 1, draggingOldX-CENTERX, draggingOldY-CENTERY);
                }
                if (grpMicSetting.Visible && mic2On.Checked)
                {
                    setMicIcon(1, 2, draggingOldX2-CENTERX, draggingOldY2-CENTERY);
                }
            }
            else
            {
                grpMicSetting.ForeColor = Color.Gray;
            }
            // grpPreview holds the play and stop buttons and the component, so disabling it blocks
            // preview while a conversion runs.
            grpPreview.Enabled = isEnable;
            pnlMicVolume.Enabled = isEnable;
            pnlMic.Enabled = isEnable;
            pnlNRVC.Enabled = isEnable;

        }
        #endregion

        #region エラーイベント
        private void listOp_ErrorEvent(object sender, clsMyEventArgs e)
        {
            // Shows a list operator error. The event's own text is put in front of dictionary
            // message e.ErrMesNo.
            MethodInvoker mi = null;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter listOp_ErrorEvent");
            }

            string errorMes = null;
            if (messageDictionary.ContainsKey(e.ErrMesNo))
            {
                errorMes = e.ErrMes + messageDictionary[e.ErrMesNo];
            }

            if (!string.IsNullOrEmpty(errorMes))
            {
                // List errors may arrive off the UI thread, so the message is added through
                // Invoke. A message number that is not in the dictionary shows nothing.
                if (!this.InvokeRequired)
                {
                    opeAddMes(errorMes);
                }
                else
                {
                    if (null == mi)
                    {
                        mi = delegate { opeAddMes(errorMes); };
                    }
                    this.Invoke(mi);
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter listOp_ErrorEvent");
            }
        }
        #endregion

        #region 内部タイマー
        /// <summary>
        /// 内部タイマー
        /// </summary>
        private void nextTimer_Tick(System.Object sender, System.EventArgs e)
        {
            // Runs one interval after a save event when joining is off. It is a Forms timer, so
            // the tick runs on the UI thread.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter nextTimer_Tick");
            }

            bool isFinish = false;

            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;

            if (null != timer)
            {
                // The timer is stopped first, so each save event produces exactly one tick. A
                // timer left running would start the next file again on every interval.
                timer.Stop();

                // The save event's arguments travel in Tag. A Tag of any other type makes the tick
                // do nothing.
                OnSaveFileEventArgs eventArg = timer.Tag as OnSaveFileEventArgs;

                if (null != eventArg)
                {

                    switch (eventArg.status)
                    {
                        case 0:
                            // Only statuses 0 and 2 are handled on this path. Status 1 does
                            // nothing when joining is off.
                            isFinish = opeNextFile(eventArg.fileName);
                            break;
                        // This mirrors the status 2 handling in UserPsapi_OnSaveFile, so both
                        // joining modes treat a run's end the same way.
                        case 2:
                            if (errFlg)
                            {
                                if(separateCounter>0){
                                    separateCounter++;  // 分割ナンバリング
                                }
                                if (delFlg)
                                {
                                    System.IO.File.Delete(eventArg.fileName);
                                    pgbFile.Value = 0;
                                }
                                else
                                {
                                    opeFileRename(0, eventArg.fileName);
                                }
                            }
                            else
                            {
                                System.IO.File.Delete(eventArg.fileName);
                                pgbFile.Value = 0;
                                string create_fail_movie_delete_error_message = null;
                                if (messageDictionary.ContainsKey(19))
                                {
                                    create_fail_movie_delete_error_message = messageDictionary[19];
                                }
                                if (!string.IsNullOrEmpty(create_fail_movie_delete_error_message))
                                {
                                    opeAddMes(create_fail_movie_delete_error_message);
                                }
                            }
                            // Status 2 always ends the run, whether the output was kept or
                            // deleted.
                            isFinish = true;
                            break;
                    }

                    if (isFinish)
                    {
                        if (!this.InvokeRequired)
                        {
                            if (!lblStart.Enabled)
                            {
                                opeChgEnable(true);
                                opeChgEnablePreview(true);      // add V3.1.0
                            }
                        }
                        else
                        {
                            MethodInvoker mi = null;

                            if (null == mi)
                            {
                                mi = delegate
                                {
                                    if (!lblStart.Enabled)
                                    {
                                        opeChgEnable(true);
                                        opeChgEnablePreview(true);      // add V3.1.0
                                    }
                                };
                            }
                            this.Invoke(mi);
                        }
                    }
                }
            }
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter nextTimer_Tick");
            }
        }
        #endregion

        #region コンバートボタン使用可否
        private void buttonConverter()
        {
            // Preview playback needs a selected row, as do Delete, Up and Down.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                lblDelete.Enabled = true;
                lblUp.Enabled = true;
                lblDown.Enabled = true;
                btnPreviewPlay.Enabled = true;  // V3.1.0

            }
            else
            {
                lblDelete.Enabled = false;
                lblUp.Enabled = false;
                lblDown.Enabled = false;
                btnPreviewPlay.Enabled = false;  // V3.1.0
            }
        }
        #endregion

        #region 表示処理

        #region メッセージの追加
        /// <summary>
        /// メッセージを追加する処理
        /// </summary>
        /// <param name="message">表示するメッセージ</param>
        private void opeAddMes(string message)
        {
            // Calls from other threads are sent back to the UI thread and run the same method
            // there.
            if (!this.InvokeRequired)
            {
                    
                // Messages are added at the top with an HH:mm:ss prefix. An empty message writes
                // only the log lines.
                if (n3rMainLogWriter != null)
                    {
                    n3rMainLogWriter.output(1, "n3rConverter opeAddMes message[" + message + "]");
                }

                if (!string.IsNullOrEmpty(message))
                    {

                    // 登録件数が255件以上になると例外が発生するため、256件目のデータを消去する
                    if (msgList.Items.Count > MAX_LIST_ITEM_COUNT)
                    {
                        // Index 255 is the oldest entry, because new entries always go in at index
                        // 0.
                        msgList.Items.RemoveAt(MAX_LIST_ITEM_COUNT);
                    }

                    string strMessage = "";
                    string strTime = System.DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    strMessage = strTime + " " + message;
                    msgList.Items.Insert(0, strMessage);

                    strMessage = null;
                    }

                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(2, "n3rConverter opeAddMes message");
                    }
                }
                else
                {
                MethodInvoker mi = null;

                if (null == mi)
                {
                    mi = delegate { opeAddMes(message); };
                }
                this.Invoke(mi);
            }
        }
        #endregion

        #region ファイル名置換
        private void opeFileRename(int num, string fileName)
        {
            // Renames a produced output after the list row at view index num, keeping its folder
            // and extension. A name clash asks the user to overwrite the file or to pick another
            // name. Any exception is only logged.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter opeFileRename num[" + num.ToString() + "] fileName[" + fileName + "]");
            }

            try
            {

                // This reads through DefaultView, so num follows the grid's displayed order.
                // Joined runs pass 0, so every joined output is named after the first row.
                string dgvFileName = listOp.N3rFileOnDataGrid.DefaultView[num]["FileName"] as string;

                if (!string.IsNullOrEmpty(dgvFileName))
                {
                    // Part suffixes come from separateCounter. With row "a.n3r" and counter 2, the
                    // output is renamed to "a_2" with its own extension kept. A counter of 0 gives
                    // plain "a".
                    if (separateCounter > 0)
                    {
                        dgvFileName = (Path.GetFileNameWithoutExtension(dgvFileName)) + "_" + separateCounter.ToString();
                    }
                    else
                    {
                        dgvFileName = (Path.GetFileNameWithoutExtension(dgvFileName));
                    }

                    // Only the base name of the produced file is replaced. Its folder and
                    // extension stay, so the output keeps the format it was written in.
                    string strExistsFile = Path.GetFileNameWithoutExtension(fileName);

                    // For example, fileName "D:\out\tmp.mp4" with dgvFileName "a_2" gives
                    // "D:\out\a_2.mp4".
                    string newFileName = fileName.Replace(strExistsFile, dgvFileName);

                    // A resulting path longer than MAX_FILENAME_LENGTH is left under the name the
                    // converter gave it.
                    if(newFileName.Length <= MAX_FILENAME_LENGTH){
			            if (System.IO.File.Exists(newFileName))
			            {

				            string sourceFileName = Path.GetFileName(newFileName);

				            string pbuttonName = null;
				            string confirmTitle = null;
				            string confirmMsg = null;

				            if (messageDictionary.ContainsKey(11))
				            {
					            pbuttonName = messageDictionary[11];
				            }
				            if (messageDictionary.ContainsKey(12))
				            {
					            // Code 7 adds message 17 to the title on a new line.
					            if (lngValue == 7)
					            {     // add V3.1.0
						            confirmTitle = messageDictionary[12] + Environment.NewLine + messageDictionary[17];
					            }
					            else
					            {
						            confirmTitle = messageDictionary[12];
					            }
				            }
				            if (messageDictionary.ContainsKey(4))
				            {
					            confirmMsg = sourceFileName + messageDictionary[4];
				            }
				            // If message 11, 12 or 4 is missing, no dialog appears and the output
				            // keeps its original name.
				            if (!string.IsNullOrEmpty(pbuttonName) && !string.IsNullOrEmpty(confirmTitle) && !string.IsNullOrEmpty(confirmMsg))
				            {
					            msgDialog md = new msgDialog(iconSelect.ICON_CAUTION, pbuttonName, null, confirmTitle, confirmMsg);
                                md.Owner = this;
                                md.ShowDialog();
					            // Choosing the dialog's button overwrites the existing file. Any
					            // other answer opens opeRename, so the user can pick another name
					            // or discard the output.
					            if (md.isPushButton.Equals(pbuttonName))
					            {
						            // The existing file is removed first because File.Move does
						            // not overwrite.
						            System.IO.File.Delete(newFileName);
						            System.IO.File.Move(fileName, newFileName);
					            }
					            else
					            {
						            opeRename(fileName, newFileName);
					            }
				            }
			            }else{
				            // Without a clash, the output is simply moved to the new name.
				            System.IO.File.Move(fileName, newFileName);
			            }
		            }
		        }
            }
            catch (Exception ex)
            {
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
                }
            }
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter opeFileRename");
            }
        }
        #endregion

        #region 変換できないファイル名を修正するファイルダイアログを開く
        private void opeRename(string fileName, string strFileReName)
        {
			// Lets the user choose a new name for an output whose target name is already taken.
			// The dialog opens in the output's own folder with the clashing name filled in.
			if (n3rMainLogWriter != null){
                n3rMainLogWriter.output(1, "n3rConverter opeRename fileName[" + fileName + "] strFileReName[" + strFileReName + "]");
			}

			// Cancelling this dialog deletes the converted file, so no output is left under the
			// converter's own name.
			System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
			//はじめのファイル名を指定する
			sfd.InitialDirectory = Path.GetDirectoryName(fileName);
			//はじめに「ファイル名」で表示される文字列を指定する
			sfd.FileName = Path.GetFileName(strFileReName);
			//[ファイルの種類]に表示される選択肢の初期値を指定する
			sfd.DefaultExt = Path.GetExtension(fileName);
			//[ファイルの種類]に表示される選択肢を指定する
			sfd.Filter = SAVE_FILE_FILTER;

			if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				//ファイル名
				string strNewName = sfd.FileName;
				// An existing file at the chosen name is deleted first, because File.Move does not
				// overwrite.
				if (System.IO.File.Exists(strNewName)){
					System.IO.File.Delete(strNewName);
				}
				System.IO.File.Move(fileName, strNewName);
			}
			else
			{
				System.IO.File.Delete(fileName);
			}
			if (n3rMainLogWriter != null){
                n3rMainLogWriter.output(2, "n3rConverter opeRename");
			}
        }
        #endregion

        #region 言語ファイル読み込み
        private bool opeReadLangugeFile(string fileName)
        {
            // Loads the UI words and message texts from one language XML and applies the culture,
            // fonts and label offsets for lngValue. Returns true only when every word id parses,
            // every word is applied without an exception, and every message id is numeric and
            // distinct.
            bool blnRet = false;
            try
            {
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(1, "n3rConverter opeReadLangugeFile FileName[" + fileName + "]");
                }

                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.Load(fileName);

                string language = "en-US";

                // Codes 0, 2 and 8 keep the en-US culture. The culture is applied to both
                // formatting and UI lookups on this thread.
                switch (lngValue)                           // V3.1.0
                {
                    case 7:     // ロシア語
                        language = "ru-RU";
                        break;
                    case 1:     // 日本語
                        language = "ja-JP";
                        break;
                    case 4:     // ドイツ語
                        language = "de-DE";
                        break;
                    case 6:     // イタリア語
                        language = "it-IT";
                        break;
                    case 5:     // スペイン語
                        language = "es-ES";
                        break;
			        case 9:     //中国語
				        language = "zh-CN";
				        break;
                    case 3:     // フランス語
                        language = "fr-FR";
                        break;
                    case 8:
                        language = "en-US";
                        break;
                }

                if (!string.IsNullOrEmpty(language))
                {
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                }

                XmlNodeList allNode = xmlDoc.GetElementsByTagName("word");

                // A repeated word id replaces the earlier entry in dic, while intLine still counts
                // both elements.
                Dictionary<int, string> dic = new Dictionary<int, string>();

                int intLine = 0;

                for (int i = 0; i < allNode.Count; i++)
                {
                    XmlElement el = (XmlElement)allNode.Item(i);

                    int id = 0;
                    string key = el.GetAttribute("id");
                    string value = el.InnerText;
                    // The first word id that does not parse stops the loop. Then intLine falls
                    // short of the node count, and no text is applied.
                    if (int.TryParse(key, out id))
                    {
                        dic[id] = value;
                        intLine++;
                    }
                    else
                    {
                        break;
                    }
                }

                if (intLine == allNode.Count)
                {

                    // Word ids are used as indexes into an array sized to the number of word
                    // elements. They must therefore run from 1 to that count. An id of 0 or above
                    // the count throws, and the whole file is treated as unreadable.
                    int[] intCheckNum = new int[intLine];
                    for (int i = 0; i < intLine; i++)
                    {
                        intCheckNum[i] = 0;
                    }

                    Font fontDefault = null;
                    Font fontSmall = null;
                    // The x offsets place translated labels: sayingX for the two mic labels,
                    // sinkoX for lblNR, filechainX for lblVC and volumeX for lblMicVolume.
                    int sayingX = 0;
                    int sinkoX = 0;
                    int filechainX = 0;
                    int volumeX = 0;

                    switch (lngValue)                           // V3.1.0
                    {
                        case 0:
                            fontDefault = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
                            sayingX = 4;
                            filechainX = 61;
                            volumeX = 46;
                            break;
                        case 1:     // 日本語
                            fontDefault = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
                            sayingX = 65;
                            sinkoX = 58;
                            filechainX = 72;
                            volumeX = 51;
                            break;
                        case 2:     // 英語
                            fontDefault = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
                            sayingX = 4;
                            sinkoX = 58;
                            filechainX = 61;
                            volumeX = 41;
                            break;
                        case 3:     // フランス語
                            fontDefault = new System.Drawing.Font("Times New Roman", 8F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Times New Roman", 8F, System.Drawing.FontStyle.Bold);
                            sayingX = 40;
                            sinkoX = 58;
                            filechainX = 72;
                            volumeX = 37;
                            break;
                        case 4:     // ドイツ語
                            fontDefault = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            sayingX = 40;
                            sinkoX = 65;
                            filechainX = 60;
                            volumeX = 30;
                            break;
                        case 6:     // イタリア語
                            fontDefault = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            sayingX = 40;
                            sinkoX = 60;
                            filechainX = 72;
                            volumeX = 25;
                            break;
                        case 5:     // スペイン語
                            fontDefault = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            sayingX = 40;
                            sinkoX = 60;
                            filechainX = 63;
                            volumeX = 20;
                            break;
                        case 9:     // 中国語
                            fontDefault = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Bold);
                            sayingX = 65;
                            sinkoX = 88;
                            filechainX = 72;
                            volumeX = 41;
                            break;
                        case 7:     // ロシア語                 // V3.1.0
                            fontDefault = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
                            sayingX = 40;
                            sinkoX = 60;
                            filechainX = 65;
                            volumeX = 20;
                            break;
                        case 8:     // タイ語
                            fontDefault = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
                            fontSmall = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
                            sayingX = 40;
                            sinkoX = 60;
                            filechainX = 55;
                            volumeX = 40;
                            break;
                    }

                    // Custom (code 0) uses the English fonts but leaves sinkoX at 0, so lblNR
                    // moves to the left edge.
                    foreach (int comNo in dic.Keys)
                    {
                        // comNo - 1 indexes the check array, so id 1 uses slot 0. Ids without a
                        // case below are counted but change nothing.
                        intCheckNum[comNo - 1]++;
                        int chk = intCheckNum[comNo - 1];
                        switch (comNo)
                        {
                            case 1:
                                this.Text = dic[comNo];
                                break;
                            case 10:
                                this.lbl1.Font = fontDefault;
                                this.lbl1.Text = dic[comNo];
                                break;
                            case 11:
                                this.dataGridView1.Columns[0].HeaderText = dic[comNo];
                                break;
                            case 12:
                                this.dataGridView1.Columns[1].HeaderText = dic[comNo];
                                break;
                            case 13:
                                this.lblOutput.Font = fontDefault;
                                this.lblOutput.Text = dic[comNo];
                                break;
                            case 14:
                                this.lblFormat.Font = fontDefault;
                                this.lblFormat.Text = dic[comNo];
                                break;
                            case 15:
                                this.lblImageSize.Font = fontDefault;
                                this.lblImageSize.Text = dic[comNo];
                                break;
                            case 16:
                                this.gpAudio.Font = fontDefault;
                                this.gpAudio.Text = dic[comNo];
                                break;
                            case 17:
                                this.AudioOn.Font = fontDefault;
                                this.AudioOn.Text = dic[comNo];
                                break;
                            case 18:
                                this.AudioOff.Font = fontDefault;
                                this.AudioOff.Text = dic[comNo];
                                break;
                            case 19:
                                this.gpFileChain.Font = fontDefault;
                                this.gpFileChain.Text = dic[comNo];
                                break;
                            case 20:
                                this.CouplingOn.Font = fontDefault;
                                this.CouplingOn.Text = dic[comNo];
                                break;
                            case 21:
                                this.CouplingOff.Font = fontDefault;
                                this.CouplingOff.Text = dic[comNo];
                                break;
                            case 22:
                                this.lblProgress.Font = fontDefault;
                                this.lblProgress.Text = dic[comNo];
                                break;
                            case 23:
                                this.lblAdd.Font = fontDefault;
                                this.lblAdd.Text = dic[comNo];
                                break;
                            case 24:
                                this.lblDelete.Font = fontDefault;
                                this.lblDelete.Text = dic[comNo];
                                break;
                            case 25:
                                this.lblUp.Font = fontDefault;
                                this.lblUp.Text = dic[comNo];
                                break;
                            case 26:
                                this.lblDown.Font = fontDefault;
                                this.lblDown.Text = dic[comNo];
                                break;
                            case 27:
                                this.lblSelect.Font = fontDefault;
                                this.lblSelect.Text = dic[comNo];
                                break;
                            case 28:
                                this.lblStart.Font = fontDefault;
                                this.lblStart.Text = dic[comNo];
                                break;
                            case 29:
                                this.lblStop.Font = fontDefault;
                                this.lblStop.Text = dic[comNo];
                                break;
                            case 30:
                                this.lblCompleted.Font = fontDefault;
                                this.lblCompleted.Text = dic[comNo];
                                break;
                            case 31: // add V3.1.0
                                this.lblPreview.Font = fontDefault;
                                this.lblPreview.Text = dic[comNo];
                                break;
                            case 32:
                                this.grpPreview.Font = fontDefault;
                                this.grpPreview.Text = dic[comNo];
                                break;
                            case 33:
                                this.grpMicSetting.Font = fontDefault;
                                this.grpMicSetting.Text = dic[comNo];
                                break;
                            case 34:
                                this.lblMicVolume.Font = fontSmall;
                                this.lblMicVolume.Text = dic[comNo];
                                this.lblMicVolume.Location = new Point(volumeX, 19);
                                break;
                            case 35:
                                this.lblMic1.Font = fontSmall;
                                this.lblMic1.Text = dic[comNo];
                                this.lblMic1.Location = new Point(sayingX, 5);
                                break;
                            case 36:
                                this.mic1On.Font = fontSmall;
                                this.mic1On.Text = dic[comNo];
                                break;
                            case 37:
                                this.mic1Off.Font = fontSmall;
                                this.mic1Off.Text = dic[comNo];
                                break;
                            case 38:
                                this.lblMic2.Font = fontSmall;
                                this.lblMic2.Text = dic[comNo];
                                this.lblMic2.Location = new Point(sayingX, 55);
                                break;
                            case 39:
                                this.mic2On.Font = fontSmall;
                                this.mic2On.Text = dic[comNo];
                                break;
                            case 40:
                                this.mic2Off.Font = fontSmall;
                                this.mic2Off.Text = dic[comNo];
                                break;
                            case 41:
                                this.lblNR.Font = fontSmall;
                                this.lblNR.Text = dic[comNo];
                                this.lblNR.Location = new Point(sinkoX, 5);
                                break;
                            case 42:
                                this.nrHigh.Font = fontSmall;
                                this.nrHigh.Text = dic[comNo];
                                break;
                            case 43:
                                this.nrLow.Font = fontSmall;
                                this.nrLow.Text = dic[comNo];
                                break;
                            case 44:
                                this.nrOff.Font = fontSmall;
                                this.nrOff.Text = dic[comNo];
                                break;
                            case 45:
                                this.lblVC.Font = fontSmall;
                                this.lblVC.Text = dic[comNo];
                                this.lblVC.Location = new Point(filechainX, 55);
                                break;
                            case 46:
                                this.vcHigh.Font = fontSmall;
                                this.vcHigh.Text = dic[comNo];
                                break;
                            case 47:
                                this.vcLow.Font = fontSmall;
                                this.vcLow.Text = dic[comNo];
                                break;
                            case 48:
                                this.vcOff.Font = fontSmall;
                                this.vcOff.Text = dic[comNo];
                                break;
                            case 49:
                                this.lblExtention.Font = fontDefault;
                                this.lblExtention.Text = dic[comNo];
                                break;
                        }
                        // lblFileComp gets the default font on every word, so it changes whenever
                        // the file has at least one word.
                        this.lblFileComp.Font = fontDefault;
                    }

                    // Messages are read only after all words succeeded. A failure above leaves
                    // messageDictionary unset, and then the constructor stops the program.
                    allNode = xmlDoc.GetElementsByTagName("message");

                    if (allNode.Count > 0)
                    {
                        messageDictionary = new Dictionary<int, string>();

                        for (int i = 0; i < allNode.Count; i++)
                        {
                            XmlElement el = (XmlElement)allNode.Item(i);

                            int id = 0;
                            string key = el.GetAttribute("id");
                            string value = el.InnerText;
                            if (int.TryParse(key, out id))
                            {
                                messageDictionary[id] = value;
                            }
                            else
                            {
                                // An id that does not parse stops reading, so the key count falls
                                // short and the file is rejected.
                                break;
                            }
                        }

                        // Duplicate message ids overwrite one another and make the key count
                        // smaller than the node count. A file without message elements also
                        // returns false.
                        if (messageDictionary.Keys.Count == allNode.Count)
                        {
                            blnRet = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
                }
                blnRet = false;
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter opeReadLangugeFile retuen[" + blnRet.ToString() + "]");
            }

            return blnRet;
        }

        #endregion
        #endregion

        #region n3rのモードの処理
        /// <summary>
        /// 次ファイルに切り替え
        /// </summary>
        /// <returns>終了状態(true:終了,false:n3rが終わってない)</returns>
        private bool opeNextFile(string fileName)
        {
			// Ends one file of a one-at-a-time run. It renames that file's output, then either
			// reports that the run is done or starts the next entry with ConvertFile. Returns true
			// only when the done count equals the total.
			if (n3rMainLogWriter != null){
                n3rMainLogWriter.output(1, "n3rConverter opeNextFile fileName[" + fileName + "]");
			}

            bool isFinish = false;

            // The "done/total" text of lblFileComp is the only record of how far a
            // one-file-at-a-time run has got. This method, the progress handler and the error
            // handler all parse it and rewrite it, so its format must stay exactly two integers
            // joined by a single '/'.
            string strProg = this.lblFileComp.Text.ToString();
            string[] strCnt = strProg.Split('/');
            if(strCnt.Length==2){
                int sCnt = -1;

                // The count before the slash has already been advanced by the progress handler
                // when a file reached 100%. With the label at "2/5", the output just saved is
                // renamed after row 1, and row 2 is the next entry to convert.
                if(int.TryParse(strCnt[0],out sCnt)){
					// fileName is null when this is called from the error or retry path. Then no
					// output is renamed, and only the next entry is started.
					if(!string.IsNullOrEmpty(fileName)){
						//ファイル名置き換え
						opeFileRename(sCnt - 1, fileName);
					}
					// The two parts are compared as strings. A label of "5/5" ends the run, and no
					// further ConvertFile call is made.
					if(strCnt[0].Equals(strCnt[1])){
						isFinish = true;
		            }else{
			            // getFileList is given the count itself as a zero-based row index. This
			            // makes it the entry right after the one whose output was just renamed.
			            string fileList = listOp.getFileList(sCnt);
						// CmbFormat lists MP4 then WMV. SelectedIndex 0 becomes flag 1, and
						// SelectedIndex 1 becomes 2, which is then replaced by 6.
						int formatFlag = CmbFormat.SelectedIndex + 1;
						if (formatFlag == 2)
						{
							formatFlag = 6;
						}
                        if(!string.IsNullOrEmpty(fileList)){

                            // The folder is given a trailing backslash here, which is why
                            // getFolderInfo strips one from the chosen path. Command 1 is the same
                            // start command that lblStart_MouseClick uses.
                            int intRet = userPsapi1.ConvertFile(1, txtOutput.Text + "\\", fileList, formatFlag, imageWidth, imageHeight, setAudio);

			                if (n3rMainLogWriter != null){
                                n3rMainLogWriter.output(3, "ConvertFile Command[" + 1.ToString() + "] fileName[" + txtOutput.Text + "\\] fileList[" + fileList + "] format[" + formatFlag.ToString() + "] width[" + imageWidth.ToString() + "] height[" + imageHeight.ToString() + "] Audio[" + setAudio.ToString() + "] splitInterval[0] refreshInterval[" + userPsapi1.refreshInterval + "] videoQuality[" + userPsapi1.videoQuality + "] result[" + intRet.ToString() + "]");
			                }

                            // If the result is nonzero, nothing is reset and isFinish stays false.
                            if (intRet == 0)
			                {
                                errFlg = false;
			                    pgbFile.Value = 0;
			                }
		                }
                    }
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter opeNextFile result[" + isFinish.ToString() + "]");
            }

            return isFinish;
        }
        #endregion

        #region psapiイベント
        private void UserPsapi_OnConvertFile(object sender, OnConvertFileEventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter UserPsapi_OnConvertFile");
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(3, "OnConvertFile  FileNo[" + e.fileNo + "] progress[" + e.progress + "%]");
            }

            MethodInvoker mi = null;
            if (!InvokeRequired)
            {
                // pgbFile keeps the default range of 0 to 100, so e.progress is treated as a
                // percentage.
                pgbFile.Value = e.progress;
		        // With joining off, each file that reaches 100% moves the count on by one. With
		        // joining on, the component's file number is shown against the list length.
		        if(e.progress == 100){
		            if(CouplingOff.Checked){
		        		string strProg = this.lblFileComp.Text.ToString();
		                string[] strCnt = strProg.Split('/');
		                if(strCnt.Length==2){
		                    int sCnt = -1;
		                    if(int.TryParse(strCnt[0],out sCnt)){
		                    	lblFileComp.Text = (sCnt+1).ToString() + "/" + strCnt[1];
		                    }else{
		                    	// An unreadable count hides the label and unlocks the controls,
		                    	// because the run can no longer be followed.
		                    	lblFileComp.Visible = false;
		                        if (!lblStart.Enabled)
                        {
			    		        opeChgEnable(true);
			    		        opeChgEnablePreview(true);      // add V3.1.0
                        }
		                    }
		                }
		            }else{
		            	// For example, with joining on, e.fileNo 3 and a five-row list, the label
		            	// shows "3/5".
		            	lblFileComp.Text = e.fileNo.ToString() + "/" + listOp.N3rFileOnDataGrid.Rows.Count.ToString();
		           }
		        }
            }
            else
            {
                if (null == mi)
                {
                    mi = delegate
                    {
                        pgbFile.Value = e.progress;
                        if (e.progress == 100)
                        {
                            if (CouplingOff.Checked)
                            {
                                string strProg = this.lblFileComp.Text.ToString();
                                string[] strCnt = strProg.Split('/');
                                if (strCnt.Length == 2)
                                {
                                    int sCnt = -1;
                                    if (int.TryParse(strCnt[0], out sCnt))
                                    {
                                        lblFileComp.Text = (sCnt + 1).ToString() + "/" + strCnt[1];
                                    }
                                    else
                                    {
                                        lblFileComp.Visible = false;
                                        if (!lblStart.Enabled)
                                        {
                                            opeChgEnable(true);
                                            opeChgEnablePreview(true);      // add V3.1.0
                                        }
                                    }
                                }
                            }
                        }
                    };
                }
                Invoke(mi);
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter UserPsapi_OnConvertFile");
            }
        }

        private void UserPsapi_OnSaveFile(object sender, OnSaveFileEventArgs e)
        {
            // Save event from the component. With joining on, status 0 ends a joined run, 1 saves
            // a part, and 2 ends the run. With joining off, every status goes to nextTimer.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter UserPsapi_OnSaveFile");
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(3, "OnSaveFile FileName[" + e.fileName + "] status[" + e.status + "]");
            }

            // A completed save ends any retry sequence, so the retry count for the next file
            // starts again from zero.
            m_RetryCount = 0;

            bool isFinish = false;

            // With joining on, one ConvertFile call covers the whole list and every save is
            // handled right here. With joining off, each save is handed to nextTimer, so the next
            // file is started from a timer tick instead of from inside this event.
            if (CouplingOn.Checked)
            {
                switch (e.status)
                {
                    // Status 0 is the last save of a joined run. The counter is bumped only if
                    // earlier parts were numbered. This keeps a single unsplit output free of a
                    // suffix, while the last of several parts gets the next number.
                    case 0:
                        if (separateCounter > 0)
                        {
                            separateCounter++;  // 分割ナンバリング
                        }
                        opeFileRename(0, e.fileName);
                        isFinish = true;
                        break;
                    // Status 1 saves a part and the run goes on. Incrementing before the rename
                    // gives the parts the suffixes _1, _2, and so on. With saves of status 1, 1,
                    // 0, the outputs end in _1, _2 and _3.
                    case 1:
                        separateCounter++;  // 分割ナンバリング
                        opeFileRename(0, e.fileName);
                        break;
                    case 2:
                        // Status 2 ends the run. If an error was reported during the run, the
                        // partial output is kept under the list name. Otherwise it is deleted and
                        // message 19 is shown.
                        if (errFlg)
                        {
                            if (separateCounter > 0)
                            {
                                separateCounter++;  // 分割ナンバリング
                            }
                            if (delFlg)
                            {
                                System.IO.File.Delete(e.fileName);
                                pgbFile.Value = 0;
                            }
                            else
                            {
                                opeFileRename(0, e.fileName);
                            }
                        }
                        else
                        {
                            System.IO.File.Delete(e.fileName);
                            pgbFile.Value = 0;
                            string create_fail_movie_delete_error_message = null;
                            if (messageDictionary.ContainsKey(19))
                            {
                                create_fail_movie_delete_error_message = messageDictionary[19];
                            }
                            if (!string.IsNullOrEmpty(create_fail_movie_delete_error_message))
                            {
                                opeAddMes(create_fail_movie_delete_error_message);
                            }
                        }
                        isFinish = true;
                        break;
                }
            }
            else
            {
                // The timer carries the event arguments in its Tag. nextTimer_Tick reads them back
                // once the 100 ms interval has passed.
                nextTimer.Tag = e;
                // If the timer is still waiting from an earlier save, Tag is replaced and that
                // earlier save is not handled.
                nextTimer.Start();
            }

            if (isFinish)
            {
                if (!this.InvokeRequired)
                {
                    if (!lblStart.Enabled)
                    {
                        opeChgEnable(true);
                        opeChgEnablePreview(true);      // add V3.1.0
                    }
                }
                else
                {
                    MethodInvoker mi = null;

                    if (null == mi)
                    {
                        mi = delegate
                        {
                            if (!lblStart.Enabled)
                            {
                                opeChgEnable(true);
                            }
                        };
                    }
                    Invoke(mi);
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter UserPsapi_OnSaveFile");
            }
        }

        private void UserPsapi_OnError(object sender, OnErrorArgs e)
        {

            // Error event. The code is folded into eCode and sorted into groups. -2603 and
            // unlisted codes mark the current file as failed and move the count on. -2332 and
            // -2334 are retried. -2239 updates the mic panel during playback. The other listed
            // codes are ignored.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter UserPsapi_OnError");
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(3, "OnError errorCode[" + e.errorCode + "] errorDiscription[" + e.description + "]");
            }

            // The error code is folded into a short form. The quotient by 10000000 becomes the
            // thousands part and the last three digits are added to it. For example, -20002603
            // gives -2 * 1000 + (-603) = -2603. C# division truncates toward zero and the
            // remainder keeps the dividend's sign, so both parts of a negative code stay negative.
            // The digits between the thousands place and the ten-millions place are dropped.
            int eCode = (((e.errorCode / 10000000) * 1000)) + (e.errorCode % 1000);
            bool isFinish = false;

            // The "done/total" text is parsed here to find the row of the failing file.
            string strProg = this.lblFileComp.Text.ToString();

            string[] strProg2 = strProg.Split('/');

            string fileName = null;
            string strMes = null;
            string strErrCd = null;
            string outputMsg = null;

            // This code marks the file as failed and moves the label on by one. With joining off,
            // it starts the next file at once instead of waiting for a save event.
            if (eCode == -2603)
            {
                errFlg = true;

                if (strProg2.Length == 2)
                {
                    int intCnt = -1;
                    if (int.TryParse(strProg2[0], out intCnt))
                    {
                        // The file name is read through DefaultView, so it follows the order shown
                        // in the grid. The count before the slash is used directly as the row
                        // index.
                        fileName = listOp.N3rFileOnDataGrid.DefaultView[intCnt]["FileName"] as string;
                        intCnt++;
                        this.lblFileComp.Text = intCnt.ToString() + "/" + strProg2[1];
                    }
                }

                if (CouplingOff.Checked)
                {
                    isFinish = opeNextFile(null);
                    if (isFinish)
                    {
                        if (!lblStart.Enabled)
                        {
                            opeChgEnable(true);
                            opeChgEnablePreview(true);      // add V3.1.0
                        }
                    }
                }
            }
            else if (eCode == -2339 || eCode == -1003 || eCode == -2406 || eCode == -2373)
            {
            }
            else if (eCode == -2332 || eCode == -2334)
            {

                // These two codes are retried. The label only moves past the file once
                // m_RetryCount has gone above MAX_RETRY_COUNT.
                if (strProg2.Length == 2)
                {
                    int intCnt = -1;
                    if (m_RetryCount > MAX_RETRY_COUNT)
                    {
                        if (int.TryParse(strProg2[0], out intCnt))
                        {
                            intCnt++;
                            this.lblFileComp.Text = intCnt.ToString() + "/" + strProg2[1];
                        }
                    }
                }

                // With MAX_RETRY_COUNT at 4, the count climbs 1, 2, 3, 4, 5 over five retries. The
                // sixth failure finds it above 4, resets it, and lets retryTimer start the
                // following file. A file is therefore tried six times in all.
                if (CouplingOff.Checked)
                {
                    if (m_RetryCount > MAX_RETRY_COUNT)
                    {
                        m_RetryCount = 0;
                    }
                    else
                    {
                        m_RetryCount++;
                    }
                    // Retries only happen when joining is off, because with joining on there is no
                    // per-file call to repeat.
                    retryTimer.Start();
                }
            }
            else if (eCode == -2350)
            {
            }
            else if (eCode == -2239)
            {
                // This code is only acted on during preview playback. It shows the mic panel and
                // grows the window when the image style is 0 and the companion audio file reported
                // mode 1; otherwise it hides the panel.
                if (playbackmode)
                {
                    int ret = userPsapi1.GetFishEyeImageStyle();
                    if (ret == 0 && audioMode == 1)
                    {
                        grpMicSetting.Visible = true;
                        Height = PREVIEWHEIGHT;
                        micsettingmode = 1;
                    }
                    else
                    {
                        grpMicSetting.Visible = false;
                        Height = NORMALHEIGHT;
                        micsettingmode = 0;
                    }
                }
            }
            else if (eCode == -2201 || eCode == -2260 || eCode == -2518 || eCode == -2371 || eCode == -2374 || eCode == -2504 || eCode == -2202 || eCode == -2305 || eCode == -2752)
            {
            }
            else
            {
                errFlg = true;

                if (strProg2.Length == 2)
                {
                    int intCnt = -1;
                    if (int.TryParse(strProg2[0], out intCnt))
                    {
                        // A count that has run past the last row wraps to row 0, so the lookup
                        // below stays inside the table.
                        if (intCnt >= listOp.N3rFileOnDataGrid.Rows.Count)
                        {
                            intCnt = 0;
                        }
                        fileName = listOp.N3rFileOnDataGrid.Rows[intCnt]["FileName"] as string;
                        intCnt++;
                        this.lblFileComp.Text = intCnt.ToString() + "/" + strProg2[1];
                    }
                }

                // Any code not listed above ends the run, and the controls are unlocked.
                if (!lblStart.Enabled)
                {
                    opeChgEnable(true);
                    opeChgEnablePreview(true);      // add V3.1.0
                }
            }

            // fileName is set only in the branches that mark a file as failed. The ignored codes
            // and the retry codes never add a line to the message list.
            if (messageDictionary.ContainsKey(5))
            {
                strMes = messageDictionary[5];
            }
            if (messageDictionary.ContainsKey(6))
            {
                strErrCd = messageDictionary[6];
            }
            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(strMes) && !string.IsNullOrEmpty(strErrCd))
            {
                // The line is built from message 5, the file name, and then in brackets message 6,
                // "=", the raw error code, ":" and the description. The raw code is shown, not
                // eCode.
                outputMsg = strMes + fileName + " (" + strErrCd + "=" + e.errorCode + ":" + e.description + ")";
                opeAddMes(outputMsg);
            }

            fileErrRetryCount = 0;

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter UserPsapi_OnError");
            }

        }

        private void retryTimer_Tick(System.Object sender, System.EventArgs e)
        {
            // Starts the next attempt one timer pass after a retry error. During retries the count
            // was not moved on, so opeNextFile converts the same entry again. After the sixth
            // failure the count has moved on, so the next entry starts.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter retryTimer_Tick");
            }

            // The timer is stopped first so that one error gives exactly one retry.
            retryTimer.Stop();

            bool retFlg = opeNextFile(null);
            if (retFlg)
            {
                if (!lblStart.Enabled)
                {
                    opeChgEnable(true);
                    opeChgEnablePreview(true);      // add V3.1.0

                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter retryTimer_Tick");
            }
        }

        #endregion


        private void UserPsapi_OnMouseDown(object sender, OnMouseEventArgs e)
        {
            // Picks up a mic icon when a press lands inside its square. The stored centre moves to
            // the press point at once.
            int micCh = 0;

            // When both mics are on, the icon whose centre is nearer the press is picked. On a
            // tie, mic 2 is picked.
            if (mic1On.Checked && mic2On.Checked)
            {
                double diff = Math.Sqrt(Math.Pow(e.MouseX - draggingOldX, 2) + Math.Pow(e.MouseY - draggingOldY, 2));
                double diff2 = Math.Sqrt(Math.Pow(e.MouseX - draggingOldX2, 2) + Math.Pow(e.MouseY - draggingOldY2, 2));
                if (diff < diff2)
                {
                    // A press counts only inside a square of 2 * CENTERX by 2 * CENTERY pixels
                    // around the icon centre. Any press outside it leaves both icons untouched.
                    if (e.MouseX < draggingOldX - CENTERX || draggingOldX + CENTERX < e.MouseX)
                        return;
                    if (e.MouseY < draggingOldY - CENTERY || draggingOldY + CENTERY < e.MouseY)
                        return;
                    draggingOldX = e.MouseX;
                    draggingOldY = e.MouseY;
                    micCh = 1;
                }
                else
                {
                    if (e.MouseX < draggingOldX2 - CENTERX || draggingOldX2 + CENTERX < e.MouseX)
                        return;
                    if (e.MouseY < draggingOldY2 - CENTERY || draggingOldY2 + CENTERY < e.MouseY)
                        return;
                    draggingOldX2 = e.MouseX;
                    draggingOldY2 = e.MouseY;
                    micCh = 2;
                }
            }
            else if (mic1On.Checked)
            {
                if (e.MouseX < draggingOldX - CENTERX || draggingOldX + CENTERX < e.MouseX)
                    return;
                if (e.MouseY < draggingOldY - CENTERY || draggingOldY + CENTERY < e.MouseY)
                    return;
                draggingOldX = e.MouseX;
                draggingOldY = e.MouseY;
                micCh = 1;
            }
            else if (mic2On.Checked)
            {
                if (e.MouseX < draggingOldX2 - CENTERX || draggingOldX2 + CENTERX < e.MouseX)
                    return;
                if (e.MouseY < draggingOldY2 - CENTERY || draggingOldY2 + CENTERY < e.MouseY)
                    return;
                draggingOldX2 = e.MouseX;
                draggingOldY2 = e.MouseY;
                micCh = 2;
            } 
            // Only button 1 starts a drag. The position update above has already happened for
            // other buttons.
            draggingButton = e.MouseButton;

            // draggingButton is recorded even when no icon was hit, but then neither drag flag is
            // set.
            if (draggingButton != 1)
                return;
            if (micCh == 1)
                isDragging = true;
            else if (micCh == 2) 
                isDragging2 = true;

        }

        private void UserPsapi_OnMouseMove(object sender, OnMouseEventArgs e)
        {
            int micCh = 0;
            int diffX = 0;
            int diffY = 0;
            if (isDragging && e.MouseButton == 1)
            {
                diffX = e.MouseX - draggingOldX;
                diffY = e.MouseY - draggingOldY;
                micCh = 1;
            }
            if (isDragging2 && e.MouseButton == 1)
            {
                diffX = e.MouseX - draggingOldX2;
                diffY = e.MouseY - draggingOldY2;
                micCh = 2;
            }
            // If no icon is being dragged, both differences stay 0 and nothing happens. The stored
            // point only moves after a redraw, so small movements add up until one axis reaches 5
            // pixels.
            if (Math.Abs(diffX) < 5 && Math.Abs(diffY) < 5)
                return;

            // The resolution is read on every qualifying move to choose the angle mode. A nonzero
            // result abandons the move without redrawing.
            int ret = userPsapi1.GetImageResoultion();
            if (ret != 0)
                return;

            int imgWidth = userPsapi1.ImageResolutionWidth;
            int imgHeight = userPsapi1.ImageResolutionHeight;
            // Square images use mode 1 replaced by 4; all other images use mode 1.
            int opeMode = 1;
            if (imgWidth == imgHeight)
                opeMode = 4;
            // The icon is only redrawn at points for which GetAngleFromPos returns 0.
            ret = userPsapi1.GetAngleFromPos(e.MouseX, e.MouseY, opeMode);
            if (ret != 0)
                return;

            string pstartPath = Application.StartupPath;
            // For example, mic 2 uses the program folder followed by "\ExtractionAudioIcon_2.bmp".
            string iconbody = pstartPath + "\\" + MICFILE + micCh.ToString() + "." + FFORMAT;



            // The icon is drawn at the pointer minus half its size, so its centre follows the
            // pointer.
            ret = userPsapi1.BitmapOperationEx(micCh, 1, iconbody, e.MouseX - CENTERX, e.MouseY - CENTERY, 0, 255);

            // If both drags were flagged, mic 2's difference was taken last, so mic 2 is moved.
            if (micCh == 1)
            {
                draggingOldX = e.MouseX;
                draggingOldY = e.MouseY;
            }
            else
            {
                draggingOldX2 = e.MouseX;
                draggingOldY2 = e.MouseY;
            }

        }

        private void UserPsapi_OnMouseUp(object sender, OnMouseEventArgs e)
        {
            // Ends a drag and sends the angle at the release point to the component.
            int micCh = 0;
            if (isDragging && draggingButton == 1)
            {
                isDragging = false;
                micCh = 1;
            }
            if (isDragging2 && draggingButton == 1)
            {
                isDragging2 = false;
                micCh = 2;
            }

            if (micCh == 0)
                return;

            // Cleared only when a drag has ended, so a release without a drag leaves the last
            // press button recorded.
            draggingButton = 0;

            int ret = userPsapi1.GetImageResoultion();
            if (ret != 0)
                return;

            int imgWidth = userPsapi1.ImageResolutionWidth;
            int imgHeight = userPsapi1.ImageResolutionHeight;
            int opeMode = 1;
            if (imgWidth == imgHeight)
                opeMode = 4;
            ret = userPsapi1.GetAngleFromPos(e.MouseX, e.MouseY, opeMode);
            if (ret != 0)
                return;

            int setVert = userPsapi1.AngleFromPosVertical;
            int setHori = userPsapi1.AngleFromPosHorizontal;
            // The angle is sent only when the button is released. It is stored per mic, so
            // switching a mic off and on applies the same angle again.
            ret = userPsapi1.SetAudioExtractionAngle(micCh, setHori, setVert);

            if (micCh == 1)
            {
                setVertical = setVert;
                setHorizontal = setHori;
            }
            else
            {
                setVertical2 = setVert;
                setHorizontal2 = setHori;
            }
        }

        #region Play再生 Start containing

        private void UserPsapi_OnPlayStatus(object sender, OnPlayStatusEventArgs e)
        {
            if (e.Status == 1)
            {
                // Status 1 is treated as the end of playback. Playback is stopped and the controls
                // are restored, just as the preview Stop button does.
                userPsapi1.PlayControl(2, 0, 0);
                btnPreviewPlay.Enabled = true;
                btnPreviewStop.Enabled = false;
                opeChgEnable(true);
                playbackmode = false;
            }
        }
        private void UserPsapi_OnPlayStatusCB(object sender, OnPlayStatusEventArgs e)
        {
            if (e.Status == 2)
            {
                // effective microphone
                int ret = userPsapi1.GetFishEyeImageStyle();
                // Status 2 marks playback as started. The mic panel and icons are only used for
                // image style 0 together with audio mode 1.
                if (ret == 0 && audioMode == 1)
                {
                    grpMicSetting.Visible = true;
                    Height = PREVIEWHEIGHT;
                    micsettingmode = 1;
                    string pstartPath = Application.StartupPath;
                    if (mic1On.Checked)
                    {
                        string iconbody = pstartPath + "\\" + MICFILE + "1." + FFORMAT;
                        // Icon 1 is drawn with its top-left at (180,180) and icon 2 at (200,200).
                        // The stored positions are the icon centres, 16 pixels further on each
                        // axis: (196,196) and (216,216).
                        ret = userPsapi1.BitmapOperationEx(1, 1, iconbody, 180, 180, 0, 255);
                    }
                    // The stored centres are reset even for a mic that is off, so switching that
                    // mic on later draws it at this default place.
                    draggingOldX = 180+CENTERX;
                    draggingOldY = 180+CENTERY;
                    if (mic2On.Checked)
                    {
                        string iconbody = pstartPath + "\\" + MICFILE + "2." + FFORMAT;
                        ret = userPsapi1.BitmapOperationEx(2, 1, iconbody, 200, 200, 0, 255);
                    }
                    draggingOldX2 = 200+CENTERX;
                    draggingOldY2 = 200+CENTERY;
                }
                else
                {
                    grpMicSetting.Visible = false;
                    Height = NORMALHEIGHT;
                    micsettingmode = 0;
                    // Without the mic panel, both icons are removed, so none stay from an earlier
                    // file.
                    userPsapi1.BitmapOperationEx(1, 0, "", 0, 0, 0, 0);
                    userPsapi1.BitmapOperationEx(2, 0, "", 0, 0, 0, 0);
                }

                btnPreviewPlay.Enabled = false;
                btnPreviewStop.Enabled = true;
                playbackmode = true;
            }
        }

        #endregion

        #region フォームイベント

            #region フォームクローズ前イベント
            private void n3rconverter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
            {
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(1, "n3rConverter Window_Closing");
                }

                // Closing is refused while a conversion runs, which is when Start is disabled.
                // During preview playback Start is also disabled, so playbackmode allows the
                // close. Between PlayFile and the playing callback, the close is still refused.
                if (!lblStart.Enabled && !playbackmode)
                {
                    string strMessage = null;
                    string strMessage2 = null;
                    if (messageDictionary.ContainsKey(7))
                    {
                        strMessage = messageDictionary[7];
                    }
                    if (messageDictionary.ContainsKey(11))
                    {
                        strMessage2 = messageDictionary[11];
                    }
                    if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
                    {
                        msgDialog md = new msgDialog(iconSelect.ICON_ERROR, null, strMessage2, null, strMessage);
                        md.Owner = this;
                        md.ShowDialog();
                    }
                    // The close is refused either way. The dialog only appears when messages 7 and
                    // 11 both exist.
                    e.Cancel = true;
                }

                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(2, "n3rConverter Window_Closing");
                }

            }
            #endregion

            #region フォームクローズ後イベント
            private void n3rconverter_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {

                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(1, "n3rConverter Window_Closed");
                }


                // The form is disposed once it has closed. Dispose releases the designer
                // components.
                this.Dispose();

                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(2, "n3rConverter Window_Closed");
                }
            }
            #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. The controls themselves are
            // disposed by base.Dispose.
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(n3rconverter));
            this.lblImageSize = new System.Windows.Forms.Label();
            this.CmbImageSize = new System.Windows.Forms.ComboBox();
            this.gpAudio = new System.Windows.Forms.GroupBox();
            this.AudioOff = new System.Windows.Forms.RadioButton();
            this.AudioOn = new System.Windows.Forms.RadioButton();
            this.lblFormat = new System.Windows.Forms.Label();
            this.CmbFormat = new System.Windows.Forms.ComboBox();
            this.gpFileChain = new System.Windows.Forms.GroupBox();
            this.CouplingOff = new System.Windows.Forms.RadioButton();
            this.CouplingOn = new System.Windows.Forms.RadioButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblOutput = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.lblFileComp = new System.Windows.Forms.Label();
            this.pgbFile = new System.Windows.Forms.ProgressBar();
            this.lbl1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtTmp = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.msgList = new System.Windows.Forms.ListBox();
            this.lblCompleted = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.lblDelete = new System.Windows.Forms.Label();
            this.lblUp = new System.Windows.Forms.Label();
            this.lblDown = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblStop = new System.Windows.Forms.Label();
            this.grpPreview = new System.Windows.Forms.GroupBox();      // V3.1.0
            this.btnPreviewStop = new System.Windows.Forms.Button();    // V3.1.0
            this.btnPreviewPlay = new System.Windows.Forms.Button();    // V3.1.0
            this.userPsapi1 = new n3rConverter.ipropsapi.UserPsapi();
            this.grpMicSetting = new System.Windows.Forms.GroupBox();   // V3.1.0
            this.pnlNRVC = new System.Windows.Forms.Panel();            // V3.1.0
            this.lblNR = new System.Windows.Forms.Label();              // V3.1.0
            this.pnlNR = new System.Windows.Forms.Panel();              // V3.1.0
            this.nrOff = new System.Windows.Forms.RadioButton();        // V3.1.0
            this.nrHigh = new System.Windows.Forms.RadioButton();       // V3.1.0
            this.nrLow = new System.Windows.Forms.RadioButton();        // V3.1.0
            this.pnlVC = new System.Windows.Forms.Panel();              // V3.1.0
            this.vcOff = new System.Windows.Forms.RadioButton();        // V3.1.0
            this.vcHigh = new System.Windows.Forms.RadioButton();       // V3.1.0
            this.vcLow = new System.Windows.Forms.RadioButton();        // V3.1.0
            this.lblVC = new System.Windows.Forms.Label();              // V3.1.0
            this.pnlMicVolume = new System.Windows.Forms.Panel();       // V3.1.0
            this.lblAddMicVol = new System.Windows.Forms.Label();       // V3.1.0
            this.lblDecMicVol = new System.Windows.Forms.Label();       // V3.1.0
            this.picAddMicVol = new System.Windows.Forms.PictureBox();  // V3.1.0
            this.picDecMicVol = new System.Windows.Forms.PictureBox();  // V3.1.0
            this.picMicIcon = new System.Windows.Forms.PictureBox();    // V3.1.0
            this.lblMicVolume = new System.Windows.Forms.Label();       // V3.1.0
            this.lblExtention = new System.Windows.Forms.Label();       // V3.1.0
            this.pnlMic = new System.Windows.Forms.Panel();             // V3.1.0
            this.lblMic1 = new System.Windows.Forms.Label();            // V3.1.0
            this.pnlMic1 = new System.Windows.Forms.Panel();            // V3.1.0
            this.mic1On = new System.Windows.Forms.RadioButton();       // V3.1.0
            this.mic1Off = new System.Windows.Forms.RadioButton();      // V3.1.0
            this.lblMic2 = new System.Windows.Forms.Label();            // V3.1.0
            this.pnlMic2 = new System.Windows.Forms.Panel();            // V3.1.0
            this.mic2On = new System.Windows.Forms.RadioButton();       // V3.1.0
            this.mic2Off = new System.Windows.Forms.RadioButton();      // V3.1.0
            this.picStop = new System.Windows.Forms.PictureBox();
            this.picStart = new System.Windows.Forms.PictureBox();
            this.picDown = new System.Windows.Forms.PictureBox();
            this.picUp = new System.Windows.Forms.PictureBox();
            this.picDelete = new System.Windows.Forms.PictureBox();
            this.picAdd = new System.Windows.Forms.PictureBox();
            this.picSelect = new System.Windows.Forms.PictureBox();
            this.lblPreview = new System.Windows.Forms.Label();         // V3.1.0
            this.picPreview = new System.Windows.Forms.PictureBox();    // V3.1.0
            this.button1 = new System.Windows.Forms.Button();           // V3.1.0
            this.gpAudio.SuspendLayout();
            this.gpFileChain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.grpPreview.SuspendLayout();            //  V3.1.0
            this.grpMicSetting.SuspendLayout();         //  V3.1.0
            this.pnlNRVC.SuspendLayout();               //  V3.1.0
            this.pnlNR.SuspendLayout();                 //  V3.1.0
            this.pnlVC.SuspendLayout();                 //  V3.1.0
            this.pnlMicVolume.SuspendLayout();          //  V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picAddMicVol)).BeginInit(); // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picDecMicVol)).BeginInit(); // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picMicIcon)).BeginInit(); // V3.1.0
            this.pnlMic.SuspendLayout();                // V3.1.0
            this.pnlMic1.SuspendLayout();               // V3.1.0
            this.pnlMic2.SuspendLayout();               // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit(); // V3.1.0
            this.SuspendLayout();
            // 
            // lblImageSize
            // 
            this.lblImageSize.AutoSize = true;
            this.lblImageSize.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblImageSize.ForeColor = System.Drawing.Color.White;
            this.lblImageSize.Location = new System.Drawing.Point(232, 346);
            this.lblImageSize.Name = "lblImageSize";
            this.lblImageSize.Size = new System.Drawing.Size(90, 16);
            this.lblImageSize.TabIndex = 0;
            this.lblImageSize.Text = "Image Size";
            // 
            // CmbImageSize
            // 
            this.CmbImageSize.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.CmbImageSize.FormattingEnabled = true;
            this.CmbImageSize.Location = new System.Drawing.Point(360, 346);
            this.CmbImageSize.Name = "CmbImageSize";
            this.CmbImageSize.Size = new System.Drawing.Size(110, 24);
            this.CmbImageSize.TabIndex = 1;
            // 
            // gpAudio
            // 
            this.gpAudio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.gpAudio.Controls.Add(this.AudioOff);
            this.gpAudio.Controls.Add(this.AudioOn);
            this.gpAudio.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.gpAudio.ForeColor = System.Drawing.Color.White;
            this.gpAudio.Location = new System.Drawing.Point(15, 381);
            this.gpAudio.Name = "gpAudio";
            this.gpAudio.Size = new System.Drawing.Size(157, 50);
            this.gpAudio.TabIndex = 3;
            this.gpAudio.TabStop = false;
            this.gpAudio.Text = "Audio";
            // 
            // AudioOff
            // 
            this.AudioOff.AutoSize = true;
            this.AudioOff.BackColor = System.Drawing.Color.Transparent;
            this.AudioOff.Location = new System.Drawing.Point(93, 20);
            this.AudioOff.Name = "AudioOff";
            this.AudioOff.Size = new System.Drawing.Size(50, 20);
            this.AudioOff.TabIndex = 1;
            this.AudioOff.TabStop = true;
            this.AudioOff.Text = "Off";
            this.AudioOff.UseVisualStyleBackColor = false;
            // 
            // AudioOn
            // 
            this.AudioOn.AutoSize = true;
            this.AudioOn.BackColor = System.Drawing.Color.Transparent;
            this.AudioOn.ForeColor = System.Drawing.Color.White;
            this.AudioOn.Location = new System.Drawing.Point(8, 20);
            this.AudioOn.Name = "AudioOn";
            this.AudioOn.Size = new System.Drawing.Size(47, 20);
            this.AudioOn.TabIndex = 0;
            this.AudioOn.TabStop = true;
            this.AudioOn.Text = "On";
            this.AudioOn.UseVisualStyleBackColor = false;
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblFormat.ForeColor = System.Drawing.Color.White;
            this.lblFormat.Location = new System.Drawing.Point(12, 345);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(63, 16);
            this.lblFormat.TabIndex = 4;
            this.lblFormat.Text = "Format";
            // 
            // CmbFormat
            // 
            this.CmbFormat.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.CmbFormat.FormattingEnabled = true;
            this.CmbFormat.Items.AddRange(new object[] {
            "MP4",
            "WMV"});
            this.CmbFormat.Location = new System.Drawing.Point(107, 345);
            this.CmbFormat.Name = "CmbFormat";
            this.CmbFormat.Size = new System.Drawing.Size(101, 24);
            this.CmbFormat.TabIndex = 5;
            // 
            // gpFileChain
            // 
            this.gpFileChain.Controls.Add(this.CouplingOff);
            this.gpFileChain.Controls.Add(this.CouplingOn);
            this.gpFileChain.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.gpFileChain.ForeColor = System.Drawing.Color.White;
            this.gpFileChain.Location = new System.Drawing.Point(234, 381);
            this.gpFileChain.Name = "gpFileChain";
            this.gpFileChain.Size = new System.Drawing.Size(157, 50);
            this.gpFileChain.TabIndex = 6;
            this.gpFileChain.TabStop = false;
            this.gpFileChain.Text = "File Chain";
            // 
            // CouplingOff
            // 
            this.CouplingOff.AutoSize = true;
            this.CouplingOff.BackColor = System.Drawing.Color.Transparent;
            this.CouplingOff.Location = new System.Drawing.Point(93, 20);
            this.CouplingOff.Name = "CouplingOff";
            this.CouplingOff.Size = new System.Drawing.Size(50, 20);
            this.CouplingOff.TabIndex = 1;
            this.CouplingOff.TabStop = true;
            this.CouplingOff.Text = "Off";
            this.CouplingOff.UseVisualStyleBackColor = false;
            // 
            // CouplingOn
            // 
            this.CouplingOn.AutoSize = true;
            this.CouplingOn.BackColor = System.Drawing.Color.Transparent;
            this.CouplingOn.Location = new System.Drawing.Point(8, 20);
            this.CouplingOn.Name = "CouplingOn";
            this.CouplingOn.Size = new System.Drawing.Size(47, 20);
            this.CouplingOn.TabIndex = 0;
            this.CouplingOn.TabStop = true;
            this.CouplingOn.Text = "On";
            this.CouplingOn.UseVisualStyleBackColor = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.GridColor = System.Drawing.Color.Black;
            this.dataGridView1.Location = new System.Drawing.Point(15, 29);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(455, 268);
            this.dataGridView1.TabIndex = 8;
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
            this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragEnter);
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblOutput.ForeColor = System.Drawing.Color.White;
            this.lblOutput.Location = new System.Drawing.Point(12, 304);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(61, 16);
            this.lblOutput.TabIndex = 9;
            this.lblOutput.Text = "Output";
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(137, 304);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(226, 19);
            this.txtOutput.TabIndex = 10;
            // 
            // btnSelect
            // 
            this.btnSelect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnSelect.Location = new System.Drawing.Point(370, 304);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(100, 25);
            this.btnSelect.TabIndex = 11;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnStart.Location = new System.Drawing.Point(478, 361);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 25);
            this.btnStart.TabIndex = 12;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Visible = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblFileComp
            // 
            this.lblFileComp.AutoSize = true;
            this.lblFileComp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblFileComp.ForeColor = System.Drawing.Color.White;
            this.lblFileComp.Location = new System.Drawing.Point(414, 445);
            this.lblFileComp.Name = "lblFileComp";
            this.lblFileComp.Size = new System.Drawing.Size(35, 16);
            this.lblFileComp.TabIndex = 13;
            this.lblFileComp.Text = "0/0";
            // 
            // pgbFile
            // 
            this.pgbFile.Location = new System.Drawing.Point(107, 442);
            this.pgbFile.Name = "pgbFile";
            this.pgbFile.Size = new System.Drawing.Size(284, 23);
            this.pgbFile.TabIndex = 14;
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lbl1.ForeColor = System.Drawing.Color.White;
            this.lbl1.Location = new System.Drawing.Point(10, 10);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(474, 16);
            this.lbl1.TabIndex = 16;
            this.lbl1.Text = "File list : Drag and drop n3r files to the following area (Up to 256 files)";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(478, 147);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 25);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnDelete.Location = new System.Drawing.Point(478, 189);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 25);
            this.btnDelete.TabIndex = 18;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnUp.Location = new System.Drawing.Point(478, 227);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(100, 25);
            this.btnUp.TabIndex = 19;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnDown.Location = new System.Drawing.Point(478, 263);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(100, 25);
            this.btnDown.TabIndex = 20;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Visible = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.btnStop.Location = new System.Drawing.Point(478, 398);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 25);
            this.btnStop.TabIndex = 21;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtTmp,
            this.txtVer});
            this.statusStrip1.Location = new System.Drawing.Point(0, 728);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1254, 27);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 22;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txtTmp
            // 
            this.txtTmp.BackColor = System.Drawing.Color.Transparent;
            this.txtTmp.Name = "txtTmp";
            this.txtTmp.Size = new System.Drawing.Size(1070, 22);
            this.txtTmp.Spring = true;
            // 
            // txtVer
            // 
            this.txtVer.BackColor = System.Drawing.Color.Transparent;
            this.txtVer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.txtVer.Name = "txtVer";
            this.txtVer.Size = new System.Drawing.Size(138, 22);
            this.txtVer.Text = "toolStripStatusLabel1";
            // 
            // msgList
            // 
            this.msgList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.msgList.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.msgList.ForeColor = System.Drawing.Color.Black;
            this.msgList.FormattingEnabled = true;
            this.msgList.HorizontalScrollbar = true;
            this.msgList.ItemHeight = 16;
            this.msgList.Location = new System.Drawing.Point(12, 473);
            this.msgList.Name = "msgList";
            this.msgList.Size = new System.Drawing.Size(563, 100);
            this.msgList.TabIndex = 23;
            // 
            // lblCompleted
            // 
            this.lblCompleted.AutoSize = true;
            this.lblCompleted.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblCompleted.ForeColor = System.Drawing.Color.White;
            this.lblCompleted.Location = new System.Drawing.Point(490, 445);
            this.lblCompleted.Name = "lblCompleted";
            this.lblCompleted.Size = new System.Drawing.Size(89, 16);
            this.lblCompleted.TabIndex = 24;
            this.lblCompleted.Text = "Completed";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblProgress.ForeColor = System.Drawing.Color.White;
            this.lblProgress.Location = new System.Drawing.Point(12, 448);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(75, 16);
            this.lblProgress.TabIndex = 25;
            this.lblProgress.Text = "Progress";
            // 
            // lblSelect
            // 
            this.lblSelect.BackColor = System.Drawing.Color.Transparent;
            this.lblSelect.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblSelect.ForeColor = System.Drawing.Color.White;
            this.lblSelect.Location = new System.Drawing.Point(370, 308);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(100, 15);
            this.lblSelect.TabIndex = 27;
            this.lblSelect.Text = "Select...";
            this.lblSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblSelect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSelect_MouseClick);
            // 
            // lblAdd
            // 
            this.lblAdd.BackColor = System.Drawing.Color.Transparent;
            this.lblAdd.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblAdd.ForeColor = System.Drawing.Color.White;
            this.lblAdd.Location = new System.Drawing.Point(479, 152);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(100, 15);
            this.lblAdd.TabIndex = 29;
            this.lblAdd.Text = "Add";
            this.lblAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAdd.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblAdd_MouseClick);
            // 
            // lblDelete
            // 
            this.lblDelete.BackColor = System.Drawing.Color.Transparent;
            this.lblDelete.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblDelete.ForeColor = System.Drawing.Color.White;
            this.lblDelete.Location = new System.Drawing.Point(479, 194);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(100, 15);
            this.lblDelete.TabIndex = 35;
            this.lblDelete.Text = "Delete";
            this.lblDelete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDelete.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblDelete_MouseClick);
            // 
            // lblUp
            // 
            this.lblUp.BackColor = System.Drawing.Color.Transparent;
            this.lblUp.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblUp.ForeColor = System.Drawing.Color.White;
            this.lblUp.Location = new System.Drawing.Point(479, 232);
            this.lblUp.Name = "lblUp";
            this.lblUp.Size = new System.Drawing.Size(100, 15);
            this.lblUp.TabIndex = 36;
            this.lblUp.Text = "Up";
            this.lblUp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblUp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblUp_MouseClick);
            // 
            // lblDown
            // 
            this.lblDown.BackColor = System.Drawing.Color.Transparent;
            this.lblDown.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblDown.ForeColor = System.Drawing.Color.White;
            this.lblDown.Location = new System.Drawing.Point(479, 268);
            this.lblDown.Name = "lblDown";
            this.lblDown.Size = new System.Drawing.Size(100, 15);
            this.lblDown.TabIndex = 37;
            this.lblDown.Text = "Down";
            this.lblDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDown.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblDown_MouseClick);
            // 
            // lblStart
            // 
            this.lblStart.BackColor = System.Drawing.Color.Transparent;
            this.lblStart.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblStart.ForeColor = System.Drawing.Color.White;
            this.lblStart.Location = new System.Drawing.Point(479, 366);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(100, 15);
            this.lblStart.TabIndex = 38;
            this.lblStart.Text = "Start";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblStart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblStart_MouseClick);
            // 
            // lblStop
            // 
            this.lblStop.BackColor = System.Drawing.Color.Transparent;
            this.lblStop.Enabled = false;
            this.lblStop.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblStop.ForeColor = System.Drawing.Color.White;
            this.lblStop.Location = new System.Drawing.Point(479, 403);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(100, 15);
            this.lblStop.TabIndex = 39;
            this.lblStop.Text = "Stop";
            this.lblStop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblStop.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblStop_MouseClick);
            // 
            // grpPreview      V3.1.0
            // 
            this.grpPreview.BackColor = System.Drawing.Color.Transparent;
            this.grpPreview.Controls.Add(this.btnPreviewStop);
            this.grpPreview.Controls.Add(this.btnPreviewPlay);
            this.grpPreview.Controls.Add(this.userPsapi1);
            this.grpPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpPreview.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.grpPreview.ForeColor = System.Drawing.Color.White;
            this.grpPreview.Location = new System.Drawing.Point(585, 10);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(660, 563);
            this.grpPreview.TabIndex = 45;
            this.grpPreview.TabStop = false;
            this.grpPreview.Text = "Preview";
            // 
            // btnPreviewStop
            // 
            this.btnPreviewStop.Enabled = false;
            this.btnPreviewStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviewStop.ForeColor = System.Drawing.Color.FromArgb(51,51,51);
            this.btnPreviewStop.Location = new System.Drawing.Point(294, 511);
            this.btnPreviewStop.Name = "btnPreviewStop";
            this.btnPreviewStop.Size = new System.Drawing.Size(36, 36);
            this.btnPreviewStop.TabIndex = 44;
            this.btnPreviewStop.UseVisualStyleBackColor = true;
            this.btnPreviewStop.Click += new System.EventHandler(this.btnPreviewStop_Click);
            // 
            // btnPreviewPlay
            // 
            this.btnPreviewPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviewPlay.ForeColor = System.Drawing.Color.FromArgb(51,51,51);
            this.btnPreviewPlay.Location = new System.Drawing.Point(336, 511);
            this.btnPreviewPlay.Name = "btnPreviewPlay";
            this.btnPreviewPlay.Size = new System.Drawing.Size(36, 36);
            this.btnPreviewPlay.TabIndex = 43;
            this.btnPreviewPlay.UseVisualStyleBackColor = true;
            this.btnPreviewPlay.Click += new System.EventHandler(this.btnPreviewPlay_Click);
            // 
            // userPsapi1
            // 
            this.userPsapi1.AudioExtractGainCoef = 0;
            this.userPsapi1.AudioRcvEnable = 0;
            this.userPsapi1.AudioRcvMute = 0;
            this.userPsapi1.AudioRcvVolume = 10;
            this.userPsapi1.DeviceType = 2;
            this.userPsapi1.Location = new System.Drawing.Point(11, 19);
            this.userPsapi1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.userPsapi1.MouseDownEnable = 0;
            this.userPsapi1.MouseMoveEnable = 0;
            this.userPsapi1.MouseUpEnable = 0;
            this.userPsapi1.Name = "userPsapi1";
            this.userPsapi1.NoiseReductionMode = 0;
            this.userPsapi1.OnConvertFileEnable = 0;
            this.userPsapi1.OnErrorEnable = 0;
            this.userPsapi1.OnPlayStatusCBEnable = 0;
            this.userPsapi1.OnPlayStatusEnable = 0;
            this.userPsapi1.OnSaveFileEnable = 0;
            this.userPsapi1.OutputGainCoef = 0;
            this.userPsapi1.PictureFitMode = 0;
            this.userPsapi1.ProgressInterval = 3;
            this.userPsapi1.RcvAudioDec = 1;
            this.userPsapi1.refreshInterval = 0;
            this.userPsapi1.Size = new System.Drawing.Size(640, 480);
            this.userPsapi1.TabIndex = 7;
            this.userPsapi1.videoQuality = 0;
            this.userPsapi1.Visible = false;
            this.userPsapi1.VoiceClearFrequency = 0;
            this.userPsapi1.VoiceClearMode = 0;
            // 
            // grpMicSetting
            // 
            this.grpMicSetting.BackColor = System.Drawing.Color.Black;
            this.grpMicSetting.Controls.Add(this.pnlNRVC);
            this.grpMicSetting.Controls.Add(this.pnlMicVolume);
            this.grpMicSetting.Controls.Add(this.lblExtention);
            this.grpMicSetting.Controls.Add(this.pnlMic);
            this.grpMicSetting.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.grpMicSetting.ForeColor = System.Drawing.Color.White;
            this.grpMicSetting.Location = new System.Drawing.Point(585, 579);
            this.grpMicSetting.Name = "grpMicSetting";
            this.grpMicSetting.Size = new System.Drawing.Size(660, 146);
            this.grpMicSetting.TabIndex = 46;
            this.grpMicSetting.TabStop = false;
            this.grpMicSetting.Text = "Mic setting";
            // 
            // pnlNRVC
            //  V3.1.0
            // 
            this.pnlNRVC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlNRVC.Controls.Add(this.lblNR);
            this.pnlNRVC.Controls.Add(this.pnlNR);
            this.pnlNRVC.Controls.Add(this.pnlVC);
            this.pnlNRVC.Controls.Add(this.lblVC);
            this.pnlNRVC.Location = new System.Drawing.Point(411, 22);
            this.pnlNRVC.Name = "pnlNRVC";
            this.pnlNRVC.Size = new System.Drawing.Size(240, 99);
            this.pnlNRVC.TabIndex = 7;
            // 
            // lblNR
            // 
            this.lblNR.AutoSize = true;
            this.lblNR.BackColor = System.Drawing.Color.Transparent;
            this.lblNR.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblNR.Location = new System.Drawing.Point(58, 5);
            this.lblNR.Name = "lblNR";
            this.lblNR.Size = new System.Drawing.Size(123, 15);
            this.lblNR.TabIndex = 7;
            this.lblNR.Text = "Noise reduction";
            // 
            // pnlNR
            // 
            this.pnlNR.Controls.Add(this.nrOff);
            this.pnlNR.Controls.Add(this.nrHigh);
            this.pnlNR.Controls.Add(this.nrLow);
            this.pnlNR.Location = new System.Drawing.Point(11, 23);
            this.pnlNR.Name = "pnlNR";
            this.pnlNR.Size = new System.Drawing.Size(216, 32);
            this.pnlNR.TabIndex = 8;
            // 
            // nrOff
            // 
            this.nrOff.AutoSize = true;
            this.nrOff.BackColor = System.Drawing.Color.Transparent;
            this.nrOff.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.nrOff.Location = new System.Drawing.Point(154, 3);
            this.nrOff.Name = "nrOff";
            this.nrOff.Size = new System.Drawing.Size(49, 19);
            this.nrOff.TabIndex = 9;
            this.nrOff.Text = "Off";
            this.nrOff.UseVisualStyleBackColor = false;
            this.nrOff.CheckedChanged += new System.EventHandler(this.nrOff_CheckedChanged);
            // 
            // nrHigh
            // 
            this.nrHigh.AutoSize = true;
            this.nrHigh.BackColor = System.Drawing.Color.Transparent;
            this.nrHigh.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.nrHigh.Location = new System.Drawing.Point(10, 3);
            this.nrHigh.Name = "nrHigh";
            this.nrHigh.Size = new System.Drawing.Size(57, 19);
            this.nrHigh.TabIndex = 2;
            this.nrHigh.Text = "High";
            this.nrHigh.UseVisualStyleBackColor = false;
            this.nrHigh.CheckedChanged += new System.EventHandler(this.nrHigh_CheckedChanged);
            // 
            // nrLow
            // 
            this.nrLow.AutoSize = true;
            this.nrLow.BackColor = System.Drawing.Color.Transparent;
            this.nrLow.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.nrLow.Location = new System.Drawing.Point(84, 3);
            this.nrLow.Name = "nrLow";
            this.nrLow.Size = new System.Drawing.Size(54, 19);
            this.nrLow.TabIndex = 3;
            this.nrLow.Text = "Low";
            this.nrLow.UseVisualStyleBackColor = false;
            this.nrLow.CheckedChanged += new System.EventHandler(this.nrLow_CheckedChanged);
            // 
            // pnlVC
            // 
            this.pnlVC.Controls.Add(this.vcOff);
            this.pnlVC.Controls.Add(this.vcHigh);
            this.pnlVC.Controls.Add(this.vcLow);
            this.pnlVC.Location = new System.Drawing.Point(11, 70);
            this.pnlVC.Name = "pnlVC";
            this.pnlVC.Size = new System.Drawing.Size(216, 29);
            this.pnlVC.TabIndex = 10;
            // 
            // vcOff
            // 
            this.vcOff.AutoSize = true;
            this.vcOff.BackColor = System.Drawing.Color.Transparent;
            this.vcOff.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.vcOff.Location = new System.Drawing.Point(154, 3);
            this.vcOff.Name = "vcOff";
            this.vcOff.Size = new System.Drawing.Size(49, 19);
            this.vcOff.TabIndex = 9;
            this.vcOff.TabStop = true;
            this.vcOff.Text = "Off";
            this.vcOff.UseVisualStyleBackColor = false;
            this.vcOff.CheckedChanged += new System.EventHandler(this.vcOff_CheckedChanged);
            // 
            // vcHigh
            // 
            this.vcHigh.AutoSize = true;
            this.vcHigh.BackColor = System.Drawing.Color.Transparent;
            this.vcHigh.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.vcHigh.Location = new System.Drawing.Point(10, 3);
            this.vcHigh.Name = "vcHigh";
            this.vcHigh.Size = new System.Drawing.Size(57, 19);
            this.vcHigh.TabIndex = 2;
            this.vcHigh.TabStop = true;
            this.vcHigh.Text = "High";
            this.vcHigh.UseVisualStyleBackColor = false;
            this.vcHigh.CheckedChanged += new System.EventHandler(this.vcHigh_CheckedChanged);
            // 
            // vcLow
            // 
            this.vcLow.AutoSize = true;
            this.vcLow.BackColor = System.Drawing.Color.Transparent;
            this.vcLow.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.vcLow.Location = new System.Drawing.Point(84, 3);
            this.vcLow.Name = "vcLow";
            this.vcLow.Size = new System.Drawing.Size(54, 19);
            this.vcLow.TabIndex = 3;
            this.vcLow.TabStop = true;
            this.vcLow.Text = "Low";
            this.vcLow.UseVisualStyleBackColor = false;
            this.vcLow.CheckedChanged += new System.EventHandler(this.vcLow_CheckedChanged);
            // 
            // lblVC
            // 
            this.lblVC.AutoSize = true;
            this.lblVC.BackColor = System.Drawing.Color.Transparent;
            this.lblVC.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblVC.Location = new System.Drawing.Point(72, 55);
            this.lblVC.Name = "lblVC";
            this.lblVC.Size = new System.Drawing.Size(90, 15);
            this.lblVC.TabIndex = 9;
            this.lblVC.Text = "Voice clear";
            // 
            // pnlMicVolume
            // 
            this.pnlMicVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlMicVolume.Controls.Add(this.lblAddMicVol);
            this.pnlMicVolume.Controls.Add(this.lblDecMicVol);
            this.pnlMicVolume.Controls.Add(this.picAddMicVol);
            this.pnlMicVolume.Controls.Add(this.picDecMicVol);
            this.pnlMicVolume.Controls.Add(this.picMicIcon);
            this.pnlMicVolume.Controls.Add(this.lblMicVolume);
            this.pnlMicVolume.Location = new System.Drawing.Point(11, 22);
            this.pnlMicVolume.Name = "pnlMicVolume";
            this.pnlMicVolume.Size = new System.Drawing.Size(175, 99);
            this.pnlMicVolume.TabIndex = 13;
            // 
            // lblAddMicVol
            // 
            this.lblAddMicVol.BackColor = System.Drawing.Color.Transparent;
            this.lblAddMicVol.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblAddMicVol.Location = new System.Drawing.Point(132, 43);
            this.lblAddMicVol.Name = "lblAddMicVol";
            this.lblAddMicVol.Size = new System.Drawing.Size(30, 17);
            this.lblAddMicVol.TabIndex = 16;
            this.lblAddMicVol.Text = "+";
            this.lblAddMicVol.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAddMicVol.Click += new System.EventHandler(this.lblAddMicVol_Click);
            // 
            // lblDecMicVol
            // 
            this.lblDecMicVol.BackColor = System.Drawing.Color.Transparent;
            this.lblDecMicVol.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblDecMicVol.Location = new System.Drawing.Point(10, 43);
            this.lblDecMicVol.Name = "lblDecMicVol";
            this.lblDecMicVol.Size = new System.Drawing.Size(30, 17);
            this.lblDecMicVol.TabIndex = 15;
            this.lblDecMicVol.Text = "-";
            this.lblDecMicVol.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDecMicVol.Click += new System.EventHandler(this.lblDecMicVol_Click);
            // 
            // picAddMicVol
            // 
            this.picAddMicVol.Image = global::n3rconverter.Properties.Resources.bk_b_set;
            this.picAddMicVol.Location = new System.Drawing.Point(132, 39);
            this.picAddMicVol.Name = "picAddMicVol";
            this.picAddMicVol.Size = new System.Drawing.Size(30, 25);
            this.picAddMicVol.TabIndex = 14;
            this.picAddMicVol.TabStop = false;
            // 
            // picDecMicVol
            // 
            this.picDecMicVol.Image = global::n3rconverter.Properties.Resources.bk_b_set;
            this.picDecMicVol.Location = new System.Drawing.Point(10, 39);
            this.picDecMicVol.Name = "picDecMicVol";
            this.picDecMicVol.Size = new System.Drawing.Size(30, 25);
            this.picDecMicVol.TabIndex = 13;
            this.picDecMicVol.TabStop = false;
            // 
            // picMicIcon
            // 
            this.picMicIcon.Location = new System.Drawing.Point(45, 39);
            this.picMicIcon.Name = "picMicIcon";
            this.picMicIcon.Size = new System.Drawing.Size(81, 28);
            this.picMicIcon.TabIndex = 12;
            this.picMicIcon.TabStop = false;
            // 
            // lblMicVolume
            // 
            this.lblMicVolume.AutoSize = true;
            this.lblMicVolume.BackColor = System.Drawing.Color.Transparent;
            this.lblMicVolume.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblMicVolume.Location = new System.Drawing.Point(46, 19);
            this.lblMicVolume.Name = "lblMicVolume";
            this.lblMicVolume.Size = new System.Drawing.Size(89, 15);
            this.lblMicVolume.TabIndex = 11;
            this.lblMicVolume.Text = "Mic volume";
            // 
            // lblExtention
            // 
            this.lblExtention.AutoSize = true;
            this.lblExtention.Location = new System.Drawing.Point(8, 124);
            this.lblExtention.Name = "lblExtention";
            this.lblExtention.Size = new System.Drawing.Size(331, 16);
            this.lblExtention.TabIndex = 14;
            this.lblExtention.Text = "本項目は全てのファイルに共通で設定されます。";
            // 
            // pnlMic
            // 
            this.pnlMic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pnlMic.Controls.Add(this.lblMic1);
            this.pnlMic.Controls.Add(this.pnlMic1);
            this.pnlMic.Controls.Add(this.lblMic2);
            this.pnlMic.Controls.Add(this.pnlMic2);
            this.pnlMic.Location = new System.Drawing.Point(192, 22);
            this.pnlMic.Name = "pnlMic";
            this.pnlMic.Size = new System.Drawing.Size(213, 99);
            this.pnlMic.TabIndex = 12;
            // 
            // lblMic1
            // 
            this.lblMic1.AutoSize = true;
            this.lblMic1.BackColor = System.Drawing.Color.Transparent;
            this.lblMic1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblMic1.Location = new System.Drawing.Point(4, 5);
            this.lblMic1.Name = "lblMic1";
            this.lblMic1.Size = new System.Drawing.Size(208, 15);
            this.lblMic1.TabIndex = 1;
            this.lblMic1.Text = "Sound collection position 1";
            this.lblMic1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlMic1
            // 
            this.pnlMic1.Controls.Add(this.mic1On);
            this.pnlMic1.Controls.Add(this.mic1Off);
            this.pnlMic1.Location = new System.Drawing.Point(37, 23);
            this.pnlMic1.Name = "pnlMic1";
            this.pnlMic1.Size = new System.Drawing.Size(127, 29);
            this.pnlMic1.TabIndex = 4;
            // 
            // mic1On
            // 
            this.mic1On.AutoSize = true;
            this.mic1On.BackColor = System.Drawing.Color.Transparent;
            this.mic1On.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.mic1On.Location = new System.Drawing.Point(14, 3);
            this.mic1On.Name = "mic1On";
            this.mic1On.Size = new System.Drawing.Size(46, 19);
            this.mic1On.TabIndex = 2;
            this.mic1On.TabStop = true;
            this.mic1On.Text = "On";
            this.mic1On.UseVisualStyleBackColor = false;
            this.mic1On.CheckedChanged += new System.EventHandler(this.mic1On_CheckedChanged);
            // 
            // mic1Off
            // 
            this.mic1Off.AutoSize = true;
            this.mic1Off.BackColor = System.Drawing.Color.Transparent;
            this.mic1Off.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.mic1Off.Location = new System.Drawing.Point(69, 3);
            this.mic1Off.Name = "mic1Off";
            this.mic1Off.Size = new System.Drawing.Size(49, 19);
            this.mic1Off.TabIndex = 3;
            this.mic1Off.TabStop = true;
            this.mic1Off.Text = "Off";
            this.mic1Off.UseVisualStyleBackColor = false;
            // 
            // lblMic2
            // 
            this.lblMic2.AutoSize = true;
            this.lblMic2.BackColor = System.Drawing.Color.Transparent;
            this.lblMic2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblMic2.Location = new System.Drawing.Point(4, 55);
            this.lblMic2.Name = "lblMic2";
            this.lblMic2.Size = new System.Drawing.Size(208, 15);
            this.lblMic2.TabIndex = 5;
            this.lblMic2.Text = "Sound collection position 2";
            this.lblMic2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlMic2
            // 
            this.pnlMic2.Controls.Add(this.mic2On);
            this.pnlMic2.Controls.Add(this.mic2Off);
            this.pnlMic2.Location = new System.Drawing.Point(37, 70);
            this.pnlMic2.Name = "pnlMic2";
            this.pnlMic2.Size = new System.Drawing.Size(127, 29);
            this.pnlMic2.TabIndex = 6;
            // 
            // mic2On
            // 
            this.mic2On.AutoSize = true;
            this.mic2On.BackColor = System.Drawing.Color.Transparent;
            this.mic2On.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.mic2On.Location = new System.Drawing.Point(14, 3);
            this.mic2On.Name = "mic2On";
            this.mic2On.Size = new System.Drawing.Size(46, 19);
            this.mic2On.TabIndex = 2;
            this.mic2On.TabStop = true;
            this.mic2On.Text = "On";
            this.mic2On.UseVisualStyleBackColor = false;
            this.mic2On.CheckedChanged += new System.EventHandler(this.mic2On_CheckedChanged);
            // 
            // mic2Off
            // 
            this.mic2Off.AutoSize = true;
            this.mic2Off.BackColor = System.Drawing.Color.Transparent;
            this.mic2Off.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold);
            this.mic2Off.Location = new System.Drawing.Point(69, 3);
            this.mic2Off.Name = "mic2Off";
            this.mic2Off.Size = new System.Drawing.Size(49, 19);
            this.mic2Off.TabIndex = 3;
            this.mic2Off.TabStop = true;
            this.mic2Off.Text = "Off";
            this.mic2Off.UseVisualStyleBackColor = false;
            // 
            // picStop
            // 
            this.picStop.ErrorImage = null;
            this.picStop.Image = ((System.Drawing.Image)(resources.GetObject("picStop.Image")));
            this.picStop.Location = new System.Drawing.Point(479, 398);
            this.picStop.Name = "picStop";
            this.picStop.Size = new System.Drawing.Size(100, 25);
            this.picStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStop.TabIndex = 34;
            this.picStop.TabStop = false;
            // 
            // picStart
            // 
            this.picStart.ErrorImage = null;
            this.picStart.Image = ((System.Drawing.Image)(resources.GetObject("picStart.Image")));
            this.picStart.Location = new System.Drawing.Point(479, 361);
            this.picStart.Name = "picStart";
            this.picStart.Size = new System.Drawing.Size(100, 25);
            this.picStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStart.TabIndex = 33;
            this.picStart.TabStop = false;
            // 
            // picDown
            // 
            this.picDown.ErrorImage = null;
            this.picDown.Image = ((System.Drawing.Image)(resources.GetObject("picDown.Image")));
            this.picDown.Location = new System.Drawing.Point(479, 263);
            this.picDown.Name = "picDown";
            this.picDown.Size = new System.Drawing.Size(100, 25);
            this.picDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDown.TabIndex = 32;
            this.picDown.TabStop = false;
            // 
            // picUp
            // 
            this.picUp.ErrorImage = null;
            this.picUp.Image = ((System.Drawing.Image)(resources.GetObject("picUp.Image")));
            this.picUp.Location = new System.Drawing.Point(479, 227);
            this.picUp.Name = "picUp";
            this.picUp.Size = new System.Drawing.Size(100, 25);
            this.picUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picUp.TabIndex = 31;
            this.picUp.TabStop = false;
            // 
            // picDelete
            // 
            this.picDelete.ErrorImage = null;
            this.picDelete.Image = ((System.Drawing.Image)(resources.GetObject("picDelete.Image")));
            this.picDelete.Location = new System.Drawing.Point(479, 189);
            this.picDelete.Name = "picDelete";
            this.picDelete.Size = new System.Drawing.Size(100, 25);
            this.picDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDelete.TabIndex = 30;
            this.picDelete.TabStop = false;
            // 
            // picAdd
            // 
            this.picAdd.ErrorImage = null;
            this.picAdd.Image = ((System.Drawing.Image)(resources.GetObject("picAdd.Image")));
            this.picAdd.Location = new System.Drawing.Point(479, 147);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new System.Drawing.Size(100, 25);
            this.picAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAdd.TabIndex = 28;
            this.picAdd.TabStop = false;
            // 
            // picSelect
            // 
            this.picSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.picSelect.ErrorImage = null;
            this.picSelect.Image = ((System.Drawing.Image)(resources.GetObject("picSelect.Image")));
            this.picSelect.Location = new System.Drawing.Point(370, 303);
            this.picSelect.Name = "picSelect";
            this.picSelect.Size = new System.Drawing.Size(100, 25);
            this.picSelect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSelect.TabIndex = 26;
            this.picSelect.TabStop = false;
            // 
            // lblPreview  V3.1.0
            // 
            this.lblPreview.BackColor = System.Drawing.Color.Transparent;
            this.lblPreview.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblPreview.ForeColor = System.Drawing.Color.White;
            this.lblPreview.Location = new System.Drawing.Point(479, 38);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(100, 15);
            this.lblPreview.TabIndex = 49;
            this.lblPreview.Text = "Preview";
            this.lblPreview.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPreview.Click += new System.EventHandler(this.lblPreview_Click);
            // 
            // picPreview  V3.1.0
            // 
            this.picPreview.ErrorImage = null;
            this.picPreview.Image = ((System.Drawing.Image)(resources.GetObject("picPreview.Image")));
            this.picPreview.Location = new System.Drawing.Point(479, 33);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(100, 25);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPreview.TabIndex = 48;
            this.picPreview.TabStop = false;
            // 
            // button1 
            // V3.1.0
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(478, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 25);
            this.button1.TabIndex = 47;
            this.button1.Text = "Add";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            // 
            // n3rconverter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(1254, 755);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.grpMicSetting);
            this.Controls.Add(this.grpPreview);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblDown);
            this.Controls.Add(this.lblUp);
            this.Controls.Add(this.lblDelete);
            this.Controls.Add(this.picStop);
            this.Controls.Add(this.picStart);
            this.Controls.Add(this.picDown);
            this.Controls.Add(this.picUp);
            this.Controls.Add(this.picDelete);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.picAdd);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.picSelect);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblCompleted);
            this.Controls.Add(this.msgList);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.pgbFile);
            this.Controls.Add(this.lblFileComp);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.gpFileChain);
            this.Controls.Add(this.CmbFormat);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.gpAudio);
            this.Controls.Add(this.CmbImageSize);
            this.Controls.Add(this.lblImageSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "n3rconverter";
            this.Text = "NDImage Converter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.n3rconverter_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.n3rconverter_FormClosed);
            this.gpAudio.ResumeLayout(false);
            this.gpAudio.PerformLayout();
            this.gpFileChain.ResumeLayout(false);
            this.gpFileChain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpPreview.ResumeLayout(false);        // V3.1.0
            this.grpMicSetting.ResumeLayout(false);     // V3.1.0
            this.grpMicSetting.PerformLayout();         // V3.1.0
            this.pnlNRVC.ResumeLayout(false);           // V3.1.0
            this.pnlNRVC.PerformLayout();               // V3.1.0
            this.pnlNR.ResumeLayout(false);             // V3.1.0
            this.pnlNR.PerformLayout();                 // V3.1.0
            this.pnlVC.ResumeLayout(false);             // V3.1.0
            this.pnlVC.PerformLayout();                 // V3.1.0
            this.pnlMicVolume.ResumeLayout(false);      // V3.1.0
            this.pnlMicVolume.PerformLayout();          // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picAddMicVol)).EndInit();  // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picDecMicVol)).EndInit();  // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picMicIcon)).EndInit();    // V3.1.0
            this.pnlMic.ResumeLayout(false);            // V3.1.0
            this.pnlMic.PerformLayout();                // V3.1.0
            this.pnlMic1.ResumeLayout(false);           // V3.1.0
            this.pnlMic1.PerformLayout();               // V3.1.0
            this.pnlMic2.ResumeLayout(false);           // V3.1.0
            this.pnlMic2.PerformLayout();               // V3.1.0
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();    // V3.1.0
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Keep Transparent Background Color

        /// <summary>
        /// Each label is moved into its picture box, so a transparent label shows that picture
        /// behind it. Its position becomes relative to the new parent. For example, lblAdd at
        /// (479,152) over picAdd at (479,147) ends up at (0,5). Running this a second time would
        /// shift the labels again.
        /// </summary>
        private void KeepTransparentBackgroundColor()
        {
            picSelect.Controls.Add(lblSelect);
            lblSelect.Top -= picSelect.Top;
            lblSelect.Left -= picSelect.Left;
            picAdd.Controls.Add(lblAdd);
            lblAdd.Top -= picAdd.Top;
            lblAdd.Left -= picAdd.Left;
            picDelete.Controls.Add(lblDelete);
            lblDelete.Top -= picDelete.Top;
            lblDelete.Left -= picDelete.Left;
            picUp.Controls.Add(lblUp);
            lblUp.Top -= picUp.Top;
            lblUp.Left -= picUp.Left;
            picDown.Controls.Add(lblDown);
            lblDown.Top -= picDown.Top;
            lblDown.Left -= picDown.Left;
            picStart.Controls.Add(lblStart);
            lblStart.Top -= picStart.Top;
            lblStart.Left -= picStart.Left;
            picStop.Controls.Add(lblStop);
            lblStop.Top -= picStop.Top;
            lblStop.Left -= picStop.Left;
            picPreview.Controls.Add(lblPreview);    // V3.1.0
            lblPreview.Top -= picPreview.Top;       // V3.1.0
            lblPreview.Left -= picPreview.Left;     // V3.1.0
            // The two mic volume labels move into their pictures inside pnlMicVolume in the same
            // way. For example, lblAddMicVol at (132,43) over picAddMicVol at (132,39) ends up at
            // (0,4).
            picAddMicVol.Controls.Add(lblAddMicVol);
            lblAddMicVol.Top -= picAddMicVol.Top;
            lblAddMicVol.Left -= picAddMicVol.Left;
            picDecMicVol.Controls.Add(lblDecMicVol);
            lblDecMicVol.Top -= picDecMicVol.Top;
            lblDecMicVol.Left -= picDecMicVol.Left;
        }

        #endregion

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The grid is disabled during a run, so this only happens while idle. A click unlocks
            // the row commands for the clicked row and refreshes the preview controls.
            opeChgEnable(true);
            opeChgEnablePreview(true);
        }
        private void lblSelect_MouseClick(object sender, MouseEventArgs e)
        {
            // Does the same as btnSelect_Click. The label is the visible control.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblSelect_Click");
            }

            string strSelect = getFolderInfo();

            if (!string.IsNullOrEmpty(strSelect))
            {
                this.txtOutput.Text = strSelect;
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblSelect_Click");
            }
        }
        #region ファイル追加ボタン押下処理　// V3.1.0
        /// <summary>
        /// ファイル追加ボタン押下処理
        /// </summary>
        private void lblAdd_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The visible Add command. It follows the same mark, sort and reselect steps as the
            // drop handler and disables itself at N3rFileMaxCount.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblAdd_Click");
            }


            listOp.Add();

            if (dataGridView1.SelectedRows.Count == 0)
                return;

            int index = 0;
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                index = row.Index;
            }
            listOp.SetSelectStatus(index, 1);
            opeSortAsc();

            index = 0;
            for (int i = 0; i < listOp.N3rFileOnDataGrid.Rows.Count; i++)
            {
                if (listOp.GetSelectStatus(i) == 1)
                {
                    index = i;
                    dataGridView1.Rows[0].Selected = false;
                    dataGridView1.Rows[i].Selected = true;
                    break;
                }
            }
            listOp.SetSelectStatus(index, 0);
            if (listOp.N3rFileOnDataGrid.Rows.Count == N3rListOperator.N3rFileMaxCount)
            {
                lblAdd.Enabled = false;
            }
            buttonConverter();

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblAdd_Click");
            }
        }
        #endregion

        #region ファイル削除ボタン押下処理  V3.1.0
        /// <summary>
        /// ファイル削除ボタン押下処理
        /// </summary>
        private void lblDelete_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int index = 0;
            List<int> delrows = new List<int>();

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblDelete_Click");
            }

		    foreach( DataGridViewRow row in dataGridView1.SelectedRows){
                delrows.Add(row.Index);
            }
            // Rows are deleted from the highest index down, so each removal leaves the lower
            // indices still to be removed unchanged. With rows 2 and 5 selected, 5 goes first and
            // then 2. After the loop, index holds the lowest deleted row, and that position is
            // selected again if a row still exists there.
            delrows.Sort((x, y) => y - x);

            for (int i = 0; i < delrows.Count; i++) {
                index = delrows[i];
                System.Data.DataRowView selectedData = dataGridView1.Rows[index].DataBoundItem as System.Data.DataRowView;
			    if(null == selectedData){
				    break;
			    }
			    // Each DataRow is passed with its grid index at the moment it is deleted.
			    listOp.Delete(selectedData.Row, index);
		    }
			opeSortAsc();
            if(index < listOp.N3rFileOnDataGrid.Rows.Count){
                dataGridView1.Rows[0].Selected = false;
                dataGridView1.Rows[index].Selected = true;
            }
		    if(listOp.N3rFileOnDataGrid.Rows.Count < N3rListOperator.N3rFileMaxCount && !lblAdd.Enabled){
                lblAdd.Enabled = true;
            }
            buttonConverter();
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblDelete_Click");
            }
            delrows = null; 
	    }
        #endregion

        #region 上ボタン押下処理  V3.1.0
        /// <summary>
        /// 上ボタン押下処理
        /// </summary>
        private void lblUp_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblUp_Click");
            }

            if(dataGridView1.SelectedRows.Count == 1){
                foreach( DataGridViewRow row in dataGridView1.SelectedRows){
                    if(row.Index>0){
                        int index = row.Index;
			            listOp.Up(index);
			            // Same steps as btnUp_Click. Clearing the sort keeps the moved order.
			            listOp.N3rFileOnDataGrid.DefaultView.Sort = null;
                        dataGridView1.Rows[index].Selected = false;
                        dataGridView1.Rows[index-1].Selected = true;
                    }
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblUp_Click");
            }
        }
        #endregion

        #region 下ボタン押下処理 V3.1.0
        /// <summary>
        /// 下ボタン押下処理
        /// </summary>
        private void lblDown_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblDown_Click");
            }

            if(dataGridView1.SelectedRows.Count == 1){
                foreach( DataGridViewRow row in dataGridView1.SelectedRows){
                    if(row.Index < listOp.N3rFileOnDataGrid.Rows.Count-1){
                        int index = row.Index;
			            listOp.Down(index);
			            listOp.N3rFileOnDataGrid.DefaultView.Sort = null;
                        dataGridView1.Rows[index].Selected = false;
                        dataGridView1.Rows[index+1].Selected = true;
                    }
                }
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblDown_Click");
            }
        }
        #endregion

        #region スタートボタン押下処理 V3.1.0
        /// <summary>
        /// スタートボタン押下処理
        /// </summary>
        private void lblStart_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Starts a conversion run after checking the size entry, that the list is not empty,
            // that an output folder is set, and the path length.
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblStart_Click");
            }

			// delFlg is cleared at every start. Outputs of a failed run are then renamed rather
			// than deleted unless something sets it again.
			delFlg = false;
			fileErrRetryCount=0;
			
			string fileList = null;

			int width = 0;
			int height = 0;

			// This assumes an item is selected. opeReadConfig always sets a SelectedIndex whenever
			// the size list is filled.
			int index = CmbImageSize.SelectedIndex;

			object txtImageSize = CmbImageSize.Items[index];

			if(null != txtImageSize){

				string strSize = txtImageSize.ToString();

				// Each size entry from the config is text of the form "width*height". For example,
				// "640*480" gives width 640 and height 480. Any entry that does not split into two
				// integers starts nothing, and no message is shown.
				string[] wh = strSize.Split('*');
				if(wh.Length == 2){


					if(int.TryParse(wh[0],out width)){

						imageWidth = width;

						if(int.TryParse(wh[1],out height)){

							imageHeight = height;
							// Ten-pixel-indented logic below: an empty file list shows message 16,
							// and an empty output folder shows message 15.
							if(listOp.N3rFileOnDataGrid.Rows.Count>0){

								if(!string.IsNullOrEmpty(txtOutput.Text)){

									// For example, output "D:\out" with first row "abc.n3r" gives
									// "D:\out\abc.n3r", which is 14 characters and well under the
									// limit.
									string path = txtOutput.Text + "\\" + listOp.N3rFileOnDataGrid.Rows[0]["FileName"].ToString();
									// The check uses only the first row's name joined to the
									// output folder. A longer path starts nothing.
									if(path.Length <= MAX_FILENAME_LENGTH){

										// With joining on, the whole list goes to ConvertFile in
										// one call. With joining off, only the first entry is
										// sent, and opeNextFile feeds the rest one at a time.
										if (CouplingOn.Checked)
										{
											fileList = listOp.getFileList();
										}
										else
										{
											fileList = listOp.getFileList(0);
										}

										int formatFlag = 0;

										formatFlag = CmbFormat.SelectedIndex + 1;

										if (formatFlag == 2)
										{
											formatFlag = 6;
										}

										setAudio = 0;

										if (AudioOn.Checked)
										{
											// Audio output switches the component to the device
											// settings that the preview also uses for files with
											// sound.
											setAudio = 1;

                                            // add V3.1.0
                                            userPsapi1.RcvAudioDec = 0;
                                            userPsapi1.DeviceType = 5;      // for Audio movie

										}

										if(!string.IsNullOrEmpty(fileList)){


                                            // V3.1.0 
                                            if (mic1On.Checked)
                                            {
                                                // Any mic icons drawn on the preview are removed
                                                // before converting. opeChgEnablePreview(true) draws
                                                // them again at the stored positions when the run
                                                // ends.
                                                setMicIcon(0, 1, 0, 0);
                                            }
                                            if (mic2On.Checked)
                                            {
                                                setMicIcon(0, 2, 0, 0);
                                            }
                                            // end add V3.1.0


											int retVal = userPsapi1.ConvertFile(1, txtOutput.Text + "\\", fileList, formatFlag, imageWidth, imageHeight, setAudio);

											if (n3rMainLogWriter != null)
											{
												n3rMainLogWriter.output(3, "ConvertFile Command[" + 1.ToString() + "] fileName[" + txtOutput.Text + "\\] fileList[" + fileList + "] format[" + formatFlag.ToString() + "] lwidth[" + width.ToString() + "] lheight[" + height.ToString() + "] Audio[" + setAudio.ToString() + "] splitInterval[0] refreshInterval[" + userPsapi1.refreshInterval + "] videoQuality[" + userPsapi1.videoQuality + "] result[" + retVal.ToString() + "]");
											}

											// The label is reset to "0/N" even if ConvertFile
											// fails, because every later handler parses it.
											this.lblFileComp.Text = "0/" + listOp.N3rFileOnDataGrid.Rows.Count.ToString();

											// The controls are locked only when the call was
											// accepted. separateCounter and errFlg are cleared
											// here so that part numbering and the keep-or-delete
											// decision start fresh for each run.
											if (retVal == 0)
											{
												pgbFile.Value = 0;
												separateCounter = 0;  // 分割ナンバリング
												errFlg = false;
												this.lblFileComp.Visible = true;
												opeChgEnable(false);
                                                opeChgEnablePreview(false);     // add V3.1.0
											}
										}
									}
								}else{
									
									// This is reached when no output folder has been chosen.
									string create_fail_storage_error_message = null;
									string create_fail_storage_error_message_img = null;
									if (messageDictionary.ContainsKey(15))
									{
										create_fail_storage_error_message = messageDictionary[15];
									}
									if (messageDictionary.ContainsKey(11))
									{
										create_fail_storage_error_message_img = messageDictionary[11];
									}
									if (!string.IsNullOrEmpty(create_fail_storage_error_message) && !string.IsNullOrEmpty(create_fail_storage_error_message_img))
									{
										msgDialog md = new msgDialog(iconSelect.ICON_ERROR, null, create_fail_storage_error_message_img, null, create_fail_storage_error_message);
                                        md.Owner = this;
										md.ShowDialog();
										md = null;
									}
								}
							}else{

								// This is reached when the file list is empty.
								string strMessage = null;
								string strMessage2 = null;
								if (messageDictionary.ContainsKey(16))
								{
									strMessage = messageDictionary[16];
								}
								if (messageDictionary.ContainsKey(11))
								{
									strMessage2 = messageDictionary[11];
								}
								if (!string.IsNullOrEmpty(strMessage) && !string.IsNullOrEmpty(strMessage2))
								{
									msgDialog md = new msgDialog(iconSelect.ICON_ERROR, null, strMessage2, null, strMessage);
                                    md.Owner = this;
									md.ShowDialog();
									md = null;
								}
							}
						}
					}
				}
			}

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblStart_Click");
            }
        }
        #endregion

        #region ストップボタン押下処理 V3.1.0
        /// <summary>
        /// ストップボタン押下処理
        /// </summary>
        private void lblStop_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(1, "n3rConverter lblStop_Click");
            }

            // The stop command uses command 0 with no file list. Only an accepted call unlocks the
            // controls.
            int formatFlag = CmbFormat.SelectedIndex + 1;

            int retVal = userPsapi1.ConvertFile(0, txtOutput.Text + "\\", null, formatFlag, imageWidth, imageHeight, setAudio);

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(3, "ConvertFile Command[" + 0.ToString() + "] fileName[" + txtOutput.Text + "\\] fileList[null] format[" + formatFlag.ToString() + "] width[" + imageWidth.ToString() + "] height[" + imageHeight.ToString() + "] Audio[" + setAudio.ToString() + "] splitInterval[0] refreshInterval[" + userPsapi1.refreshInterval + "] videoQuality[" + userPsapi1.videoQuality + "] result[" + retVal.ToString() + "]");
            }

            if (retVal == 0)
            {
                opeChgEnable(true);
                opeChgEnablePreview(true);      // add V3.1.0
            }

            if (n3rMainLogWriter != null)
            {
                n3rMainLogWriter.output(2, "n3rConverter lblStop_Click");
            }
        }
        #endregion

        /// <summary>
        /// Sends a mic's extraction angle, then draws or removes its icon. Returns the result of
        /// the last component call, so for id 3 it is the result of the angle call.
        /// </summary>
        private int setMicMode(int mode, int id, int x, int y, int h, int v)
        {
            int ret;

            // Mode 0 clears the extraction angle for all mics. Any other mode sends the given
            // mic's angle.
            if (mode == 0)
            {
                ret = userPsapi1.SetAudioExtractionAngle(0, 0, 0);
            }
            else
            {
                ret = userPsapi1.SetAudioExtractionAngle(id, h, v);
            }

            // Id 3 sends the angle only and draws no icon.
            if (id != 3)
            {
                ret = setMicIcon(mode, id, x, y);
            }
            return ret;
        }

        /// <summary>
        /// Mode 0 removes icon id. Any other mode draws the bitmap for id with its top-left at (x,
        /// y). Id 3 with a nonzero mode draws nothing and returns 0.
        /// </summary>
        private int setMicIcon(int mode, int id, int x, int y)
        {
            int ret = 0;

            if (mode == 0)
            {
                ret = userPsapi1.BitmapOperationEx(id, 0, "", 0, 0, 0, 0);
            }
            else if (id != 3)
            {
                string pstartPath = Application.StartupPath;
                string iconbody = pstartPath + "\\" + MICFILE + id.ToString() + "." + FFORMAT;
                ret = userPsapi1.BitmapOperationEx(id, 1, iconbody, x, y, 0, 255);
            }
            return ret;

        }
        /// <summary>
        /// Fires both when mic1On is checked and when it is unchecked. mic1Off needs no handler of
        /// its own, because the two buttons form one radio pair in pnlMic1.
        /// </summary>
        private void mic1On_CheckedChanged(object sender, EventArgs e)
        {
            if (!mic1On.Checked && !mic2On.Checked)
            {
                // With both mics off, mode 0 clears every angle and removes icon 1.
                setMicMode(0, 1, 0, 0, 0, 0);
            }
            // When only mic 2 stays on, its stored angle and icon position are sent with id 3, and
            // icon 1 is removed.
            if (!mic1On.Checked && mic2On.Checked)
            {
                setMicMode(1, 3, draggingOldX2-CENTERX, draggingOldY2-CENTERY, setHorizontal2, setVertical2);
                userPsapi1.BitmapOperationEx(1, 0, "", 0, 0, 0, 0);
            }

            if (mic1On.Checked )
            {
                setMicMode(1, 1, draggingOldX-CENTERX, draggingOldY-CENTERY, setHorizontal, setVertical);
            }
        }

        private void mic2On_CheckedChanged(object sender, EventArgs e)
        {
            if (!mic1On.Checked && !mic2On.Checked)
            {
                setMicMode(0, 2, 0, 0, 0, 0);
            }
            // When only mic 1 stays on, its stored angle and icon position are sent with id 3, and
            // icon 2 is removed.
            if (!mic2On.Checked && mic1On.Checked)
            {
                setMicMode(1, 3, draggingOldX-CENTERX, draggingOldY-CENTERY, setHorizontal, setVertical);
                userPsapi1.BitmapOperationEx(2, 0, "", 0, 0, 0, 0);
            }

            if (mic2On.Checked)
            {
                setMicMode(1, 2, draggingOldX2-CENTERX, draggingOldY2-CENTERY, setHorizontal2, setVertical2);
            }
        }
        /// <summary>
        /// Shows the volume icon for step vol and sets the component's output gain from it.
        /// </summary>
        private void setMicVolume(int vol)
        {
            int outGain;

            switch (vol)
            {
                case 1:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_01;
                    break;
                case 2:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_02;
                    break;
                case 3:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_03;
                    break;
                case 4:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_04;
                    break;
                case 5:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_05;
                    break;
                case 6:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_06;
                    break;
                case 7:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_07;
                    break;
                case 8:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_08;
                    break;
                case 9:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_09;
                    break;
                case 10:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_10;
                    break;
                case 11:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_11;
                    break;
                case 12:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_12;
                    break;
                case 13:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_13;
                    break;
                case 14:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_14;
                    break;
                case 15:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_15;
                    break;
                case 16:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_16;
                    break;

                // Values outside 1 to 16 show the lowest icon. Callers keep micVolume within that
                // range.
                default:
                    this.picMicIcon.Image = global::n3rconverter.Properties.Resources.micVolume_01;
                    break;
            }

            // Volume steps run from 1 to 16, with 6 as unity. Each step changes the gain by 20:
            // step 3 gives -60, step 1 gives -100, and step 16 gives 200.
            if (vol < 6)
            {
                outGain = (6 - vol) * -20;
            }
            else if (vol == 6)
            {
                outGain = 0;
            }
            else
            {
                outGain = (vol - 6) * 20;

            }

            userPsapi1.OutputGainCoef = outGain;
        }

        private void lblDecMicVol_Click(object sender, EventArgs e)
        {
            // micVolume is kept between 1 and 16, so the gain stays between -100 and 200.
            if (micVolume > 1)
            {
                micVolume--;
            }
            setMicVolume(micVolume);
        }

        private void lblAddMicVol_Click(object sender, EventArgs e)
        {
            if (micVolume < 16)
            {
                micVolume++;
            }
            setMicVolume(micVolume);
        }
        private void setNoiseReduction()
        {
            // NoiseReductionMode takes the configured level, between 1 and 12, for High or Low,
            // and 0 for Off.
            if (nrHigh.Checked)
            {
                userPsapi1.NoiseReductionMode = noiseReductionHigh;
            }
            else if (nrLow.Checked)
            {
                userPsapi1.NoiseReductionMode = noiseReductionLow;
            }
            else
            {
                userPsapi1.NoiseReductionMode = 0;
            }
        }

        /// <summary>
        /// A radio switch fires CheckedChanged for both the old button and the new one. The call
        /// made after the new button is checked sends the final state.
        /// </summary>
        private void nrHigh_CheckedChanged(object sender, EventArgs e)
        {
            setNoiseReduction();
        }

        private void nrLow_CheckedChanged(object sender, EventArgs e)
        {
            setNoiseReduction();
        }

        private void nrOff_CheckedChanged(object sender, EventArgs e)
        {
            setNoiseReduction();
        }

        private void setVoiceClear()
        {
            if (vcHigh.Checked)
            {
                // Mode 2 is High and mode 1 is Low.
                userPsapi1.VoiceClearMode = 2;
                userPsapi1.VoiceClearFrequency = voiceClearHigh;
            }
            else if (vcLow.Checked)
            {
                userPsapi1.VoiceClearMode = 1;
                userPsapi1.VoiceClearFrequency = voiceClearLow;
            }
            else
            {
                // Off sends mode 0 with a fixed frequency of 300. High and Low send the configured
                // frequencies, between 100 and 7000.
                userPsapi1.VoiceClearMode = 0;
                userPsapi1.VoiceClearFrequency = 300;
            }
        }

        private void vcOff_CheckedChanged(object sender, EventArgs e)
        {
            setVoiceClear();
        }

        private void vcLow_CheckedChanged(object sender, EventArgs e)
        {
            setVoiceClear();
        }

        private void vcHigh_CheckedChanged(object sender, EventArgs e)
        {
            setVoiceClear();
        }

        /// <summary>
        /// Plays the selected list entry in the preview component and locks the list controls until
        /// playback ends.
        /// </summary>
        private void btnPreviewPlay_Click(object sender, EventArgs e)
        {
            int index = -1;

            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                index = row.Index;
            }

            // No selected row means there is nothing to play.
            if (index == -1)
                return;

            // The selected row's grid index is passed to getFileList, as in opeNextFile.
            string strId = listOp.getFileList(index);

            // getFileList may return several entries separated by a carriage return. Only the text
            // before the first one is played.
            int strSplit = strId.IndexOf("\r");
            string fType;
            if (strSplit > 0)
                fType = strId.Substring(0, strSplit);
            else
                fType = strId;

            // The companion audio file has the same name with the extension ".n3a". For example,
            // "a.n3r" is paired with "a.n3a".
            int lDots = fType.LastIndexOf(".");
            string movieName = fType.Substring(0, lDots) + ".n3a";

            audioMode = -1;
            if (System.IO.File.Exists(movieName))
            {
                // audioMode stays -1 when there is no companion file. The mic panel is only
                // offered when this call returns 1.
                audioMode = listOp.isNetworkMicSoundFile(movieName);
            }

            userPsapi1.RcvAudioDec = 0;
            userPsapi1.DeviceType = 5;      // for Audio movie
            userPsapi1.AudioRcvEnable = 1;
            userPsapi1.AudioRcvVolume = 50;
            userPsapi1.PictureFitMode = 0;

            // The mic panel is decided later, when the playing callback arrives with status 2.
            userPsapi1.PlayFile(fType, 1);

            // opeChgEnable(false) enables Stop for conversion runs. Stop is disabled again here,
            // because a preview is not a conversion.
            opeChgEnable(false);
            lblStop.Enabled = false;            
        }

        /// <summary>
        /// Command 2 stops playback. The same steps run when status 1 arrives in
        /// UserPsapi_OnPlayStatus.
        /// </summary>
        private void btnPreviewStop_Click(object sender, EventArgs e)
        {
            userPsapi1.PlayControl(2, 0, 0);
            btnPreviewPlay.Enabled = true;
            btnPreviewStop.Enabled = false;
            opeChgEnable(true);
            playbackmode = false;
        }

        private void lblPreview_Click(object sender, EventArgs e)
        {
            // The window widens for the preview, and the mic panel returns only if the last played
            // file enabled it.
            if(previewmode == 0){
                Width = PREVIEWWIDTH;
                grpPreview.Visible = true;
                // The component is made visible only together with the preview group. Conversions
                // run on it while it is hidden.
                userPsapi1.Visible = true;
                if (micsettingmode == 1)
                {
                    grpMicSetting.Visible = true;
                    Height = PREVIEWHEIGHT;
                }
                previewmode = 1;
                btnPreviewPlay.Image = global::n3rconverter.Properties.Resources.StatusAnnotations_Play_32xLG;
                btnPreviewStop.Image = global::n3rconverter.Properties.Resources.StatusAnnotations_Stop_32xLG;
            }else{
                // Closing the preview hides both groups but keeps micsettingmode, so the next
                // opening shows the mic panel again.
                Width = NORMALWIDTH;
                Height = NORMALHEIGHT;
                grpPreview.Visible = false;
                grpMicSetting.Visible = false;
                userPsapi1.Visible = false;
                previewmode = 0;
            }
        }
    }
}
