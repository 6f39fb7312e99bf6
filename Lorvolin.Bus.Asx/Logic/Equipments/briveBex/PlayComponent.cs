/*
 * Runs recorder playback for one briveBex equipment by turning each public play command into a
 * PlayInfo request and then into CGI calls and player-control updates. Start-type commands (play,
 * go-to-date, go-to-last) go through InitializeDecideOperation: log on, send the channel mask if
 * the players are not yet live, send the play CGI, then configure and start the players. In-play
 * commands go through DecideOperation: pause the players, read back a merged frame date, send the
 * CGI, and let AxStatusDecide map the returned mode onto the players. Overloads that take a
 * shared-memory name and Mutex run the work in the background under a one-slot semaphore and can
 * be cancelled through the equipment's IsStopPlay flag. The other overloads block on the task's
 * Result. SendPlayCgi holds a lock while it retries for as long as the recorder reports a sleeping
 * HDD.
 */
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Exceptions;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    ///	briveBexPlayComponent の概要の説明です。
    /// </summary>
    public class PlayComponent : IPlay, ICommand
    {
        /// <summary>
        /// HDD sleep応答を返す場合のCGIパラメータ
        /// </summary>
        private const string HDD_SLEEP_RESPONSE_MODE = "&NOTIME=ON";

        #region メンバ変数

        /// <summary>
        /// briveBexのコンポーネント
        /// </summary>
        private briveBexComponent _equipment;
        /// <summary>
        /// バッファクリア
        /// </summary>
        private bool _clearBuffer;

        /// <summary>
        /// CGIストリーム指定
        /// </summary>
        private string _streamParam = "OFF";

        /// <summary>
        /// 再生コンポーネント：再生を一つに限定
        /// </summary>
        private SemaphoreSlim _playSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// HDD切断対応のためのlock
        /// </summary>
        private object _hdrctlLock = new object();
        #endregion

        #region 定数定義

        /// <summary>
        /// 再生CGI成功（復帰値）
        /// </summary>
        private const int PLAY_RET_OK = 0;
        /// <summary>
        /// 再生CGI失敗（復帰値）
        /// </summary>
        private const int PLAY_RET_NG = -1;

        /// <summary>
        /// 再生日付取得失敗時のデフォルト日時(AS60以上)
        /// </summary>
        private const string DEFAULT_TIMEF = "AS60_UNKNOWN";

        /// <summary>
        /// CH数：NU101
        /// </summary>
        private const int MAX_CH_NU101 = 4;
        /// <summary>
        /// CH数：NU201
        /// </summary>
        private const int MAX_CH_NU201 = 8;
        /// <summary>
        /// CH数：NU300
        /// </summary>
        private const int MAX_CH_NU300 = 16;
        /// <summary>
        /// CH数：NU301
        /// </summary>
        private const int MAX_CH_NU301 = 16;
        /// <summary>
        /// CH数：NX310
        /// </summary>
        private const int MAX_CH_NX310 = 32;
        /// <summary>
        /// CH数：NX410
        /// </summary>
        private const int MAX_CH_NX410 = 64;
        /// <summary>
        /// CH数：NX510
        /// </summary>
        private const int MAX_CH_NX510 = 128;
        /// <summary>
        /// CH数：NX210
        /// </summary>
        private const int MAX_CH_NX210 = 24;

        #region 再生モード定数定義

        /// <summary>
        /// 再生モード：停止
        /// </summary>
        private const int REC_MODE_STOP = 0;
        /// <summary>
        /// 再生モード：再生
        /// </summary>
        private const int REC_MODE_PLAY = 1;
        /// <summary>
        /// 再生モード：逆再生
        /// </summary>
        private const int REC_MODE_BPLAY = 2;
        /// <summary>
        /// 再生モード：早送り
        /// </summary>
        private const int REC_MODE_FF = 3;
        /// <summary>
        /// 再生モード：巻戻し
        /// </summary>
        private const int REC_MODE_REW = 4;
        /// <summary>
        /// 再生モード：ポーズ
        /// </summary>
        private const int REC_MODE_PAUSE = 5;
        #endregion

        #region 再生コマンド定義

        /// <summary>
        /// 再生コマンド：再生
        /// </summary>
        private const string PLAY_CMD_PLAY = "PLAY";
        /// <summary>
        /// 再生コマンド：逆再生
        /// </summary>
        private const string PLAY_CMD_BPLAY = "BPLAY";
        /// <summary>
        /// 再生コマンド：早送り
        /// </summary>
        private const string PLAY_CMD_FF = "FF";
        /// <summary>
        /// 再生コマンド：巻戻し
        /// </summary>
        private const string PLAY_CMD_REW = "REW";
        /// <summary>
        /// 再生コマンド：スキップ
        /// </summary>
        private const string PLAY_CMD_NEXTSKIP = "NEXTSKIP";
        /// <summary>
        /// 再生コマンド：逆スキップ
        /// </summary>
        private const string PLAY_CMD_PREVSKIP = "PREVSKIP";
        /// <summary>
        /// 再生コマンド：フレーム送り
        /// </summary>
        private const string PLAY_CMD_NEXTFRAME = "NEXTFRAME";
        /// <summary>
        /// 再生コマンド：逆フレーム送り
        /// </summary>
        private const string PLAY_CMD_PREVFRAME = "PREVFRAME";
        /// <summary>
        /// 再生コマンド：日時指定再生
        /// </summary>
        private const string PLAY_CMD_GOTODATE = "GOTODATE";
        /// <summary>
        /// 再生コマンド：最古画像再生
        /// </summary>
        private const string PLAY_CMD_GOTOLAST = "GOTOLAST";
        /// <summary>
        /// 再生コマンド：ポーズ
        /// </summary>
        private const string PLAY_CMD_PAUSE = "PAUSE";
        /// <summary>
        /// 再生コマンド：Stopする
        /// </summary>
        private const string PLAY_CMD_STOP = "STOP";
        /// <summary>
        /// 再生コマンド：Jumpする
        /// </summary>
        private const string PLAY_CMD_JUMP = "JUMP";
        /// <summary>
        /// 再生コマンド：BackJumpする
        /// </summary>
        private const string PLAY_CMD_BJUMP = "BJUMP";
        /// <summary>
        /// 再生コマンド：Direct-Fastする
        /// </summary>
        private const string PLAY_CMD_DIRECT_FF = "DIRECT_FF";
        /// <summary>
        /// 再生コマンド：Direct-Rewする
        /// </summary>
        private const string PLAY_CMD_DIRECT_REW = "DIRECT_REW";
        #endregion

        #region 黒画像スキップ用定数定義
        /// <summary>
        /// 次フレーム日時と比較する時にSleepする時間
        /// </summary>
        private const int SLEEP_INTERVAL = 50;
        #endregion

        /// <summary>
        /// 待ち受けポート
        /// </summary>
        private const string PORT_RECORDER = "PORT";

        /// <summary>
        ///権限カテゴリタイプ
        /// </summary>
        private const string CATEGORY_TYPE_CONTROL = "control";

        /// <summary>
        /// 倍速再生モードOFF
        /// </summary>
        private const int SMOOTH_FAST_PLAY_MODE_OFF = 0;
        /// <summary>
        /// 倍速再生モードON
        /// </summary>
        private const int SMOOTH_FAST_PLAY_MODE_ON = 1;
        /// <summary>
        /// SmoothModeのON
        /// </summary>
        private const string SMOOTH_MODE_ON = "ON";

        /// <summary>
        /// SmoothModeのOFF
        /// </summary>
        private const string SMOOTH_MODE_OFF = "OFF";
        #endregion

        /// <summary>
        /// CH全て映すパターン　NU101
        /// </summary>
        public const string DefaultMask_NU101 = "0000";
        /// <summary>
        /// CH全て映すパターン　NU201
        /// </summary>
        public const string DefaultMask_NU201 = "00000000";
        /// <summary>
        /// CH全て映すパターン　NU300
        /// </summary>
        public const string DefaultMask_NU300 = "0000000000000000";
        /// <summary>
        /// CH全て映すパターン　NU301
        /// </summary>
        public const string DefaultMask_NU301 = "0000000000000000";
        /// <summary>
        /// CH全て映すパターン　NX310
        /// </summary>
        public const string DefaultMask_NX310 = "00000000000000000000000000000000";
        /// <summary>
        /// CH全て映すパターン　NX410
        /// </summary>
        public const string DefaultMask_NX410 = "0000000000000000000000000000000000000000000000000000000000000000";
        /// <summary>
        /// CH全て映すパターン　NX510
        /// </summary>
        public const string DefaultMask_NX510 = "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
        /// <summary>
        /// CH全て映すパターン　NX210
        /// </summary>
        public const string DefaultMask_NX210 = "000000000000000000000000";

        /// <summary>
        /// キャンセル判定用クラス
        /// 
        /// 再生コマンド用の情報
        /// 
        /// </summary>
        private class PlayInfo
        {
            #region メンバ変数

            /// <summary>
            /// コマンド
            /// </summary>
            private string _cmd;
            /// <summary>
            /// CGIから返ってきた全般の復帰状態
            /// </summary>
            private bool _cgiRet;
            /// <summary>
            /// CGIから返ってきた再生モード
            /// </summary>
            private int _mode;
            /// <summary>
            /// CGIから返ってきたステップ
            /// </summary>
            private int _step;
            /// <summary>
            /// 次フレーム日時のインジケータ
            /// true:表示ウィンドウで最新の映像が表示される
            /// false:表示ウィンドウで古い映像が表示される
            /// </summary>
            private bool _indicator;
            /// <summary>
            /// マスクのパターン
            /// </summary>
            private string _mask;
            /// <summary>
            /// 日時
            /// </summary>
            private string _frameDate;
            /// <summary>
            /// 移動時間
            /// </summary>
            private TimeSpan _interval;
            /// <summary>
            /// SD検索
            /// </summary>
            private SdSearchStatus _sdData;
            /// <summary>
            /// Direct-ﾌｧｽﾄ/Direct-早戻しステップ
            /// </summary>
            private int _directStep;
            /// <summary>
            /// ActiveXのaxMPEG4ViewWidth.
            /// </summary>
            private int _axViewWidh;
            /// <summary>
            /// ActiveXのaxMPEG4ViewHeight.
            /// </summary>
            private int _axViewHeigh;
            /// <summary>
            /// Mpeg4Mode.
            /// </summary>
            private int _axMpeg4DecMode;
            /// <summary>
            /// Mpeg4ModeSipper
            /// </summary>
            private string _smoothMode;
            #endregion

            #region 定数定義

            /// <summary>
            /// VGA画像
            /// </summary>
            private const int VGA_WIDTH = 640;
            /// <summary>
            /// Used by GetAxMPEG4ViewHeight when the layout has four screens, paired with
            /// VGA_WIDTH.
            /// </summary>
            private const int VGA_HEIGHT = 480;
            /// <summary>
            /// QVGA画像
            /// </summary>
            private const int QVGA_WIDTH = 320;
            /// <summary>
            /// Used by the view-size helpers for every screen count other than 1 and 4.
            /// </summary>
            private const int QVGA_HEIGHT = 240;
            /// <summary>
            /// 1280×960
            /// </summary>
            private const int QUAD_VGA_WIDTH = 1280;
            /// <summary>
            /// Used by the view-size helpers when only one screen is shown.
            /// </summary>
            private const int QUAD_VGA_HEIGHT = 960;
            #endregion

            #region プロパティ

            /// <summary>
            /// Cmd
            /// </summary>
            public string Cmd
            {
                get
                {
                    return this._cmd;
                }
                set
                {
                    this._cmd = value;
                }
            }

            /// <summary>
            /// CgiRet
            /// </summary>
            public bool CgiRet
            {
                get
                {
                    return this._cgiRet;
                }
                set
                {
                    this._cgiRet = value;
                }
            }
            /// <summary>
            /// Mode
            /// </summary>
            public int Mode
            {
                get
                {
                    return this._mode;
                }
                set
                {
                    this._mode = value;
                }
            }
            /// <summary>
            /// Step
            /// </summary>
            public int AxStep
            {
                get
                {
                    return this._step;
                }
                set
                {
                    //CGIから返ってきた倍速設定でOCXに渡すステップ数を決定
                    if (this._smoothMode == SMOOTH_MODE_ON)
                    {
                        // Maps the recorder's step index (1..7) to the speed multiplier given to
                        // the player. With smooth mode on, index 3 becomes 4 and index 7 becomes
                        // 48. Any other value, including the -1 used as a reset elsewhere, is
                        // stored as 1, so AxStep never reads back as -1. SmoothMode must be set
                        // before this setter runs, because the table is chosen at assignment time.
                        // When SmoothMode is still null, as in SendMaskCgi, the non-smooth table
                        // applies.
                        switch (value)
                        {
                            case 1: { this._step = 1; break; }      // x1
                            case 2: { this._step = 2; break; }      // x2
                            case 3: { this._step = 4; break; }      // x4
                            case 4: { this._step = 8; break; }      // x8
                            case 5: { this._step = 16; break; }     // x16
                            case 6: { this._step = 32; break; }     // x32
                            case 7: { this._step = 48; break; }     // x48
                            default: { this._step = 1; break; }     // x1
                        }
                    }
                    else
                    {
                        // Non-smooth table: each index above 1 skips the x2 step, so index 2
                        // becomes 4 and index 7 becomes 96.
                        switch (value)
                        {
                            case 1: { this._step = 1; break; }       // x1
                            case 2: { this._step = 4; break; }       // x4
                            case 3: { this._step = 8; break; }      // x8
                            case 4: { this._step = 16; break; }      // x16
                            case 5: { this._step = 32; break; }     // x32
                            case 6: { this._step = 48; break; }     // x48
                            case 7: { this._step = 96; break; }     // x96
                            default: { this._step = 1; break; }     // x1
                        }
                    }
                }
            }

            /// <summary>
            /// Indicator
            /// </summary>
            public bool Indicator
            {
                get
                {
                    return this._indicator;
                }
                set
                {
                    this._indicator = value;
                }
            }

            /// <summary>
            /// Interval
            /// </summary>
            public TimeSpan Interval
            {
                // There is no setter, so the jump interval can only come from the SD-search
                // constructor. Other constructors leave it at zero, which makes the JUMP/BJUMP
                // offset in GetFrameDate a no-op for them.
                get
                {
                    return this._interval;
                }
            }

            /// <summary>
            /// SdData
            /// </summary>
            public SdSearchStatus SdData
            {
                // Read-only. SendPlayCgi sends it as an integer with the go-to-date CGI.
                get
                {
                    return this._sdData;
                }
            }

            /// <summary>
            /// mask
            /// </summary>
            public string Mask
            {
                set
                {
                    this._mask = value;
                }
                get
                {
                    return this._mask;
                }
            }
            /// <summary>
            /// frameDate
            /// </summary>
            public string FrameDate
            {
                set
                {
                    // For GOTODATE and GOTOLAST, writes are ignored, so the date fixed by the
                    // constructor (or DEFAULT_TIMEF) survives when AxPause later assigns the date
                    // merged from the players. Every other command takes that merged date.
                    if ((this._cmd != PLAY_CMD_GOTODATE) && (this._cmd != PLAY_CMD_GOTOLAST))
                    {
                        this._frameDate = value;
                    }
                }
                get
                {
                    return this._frameDate;
                }
            }
            /// <summary>
            /// Direct-ﾌｧｽﾄ/Direct-早戻しステップ
            /// </summary>
            public int DirectStep
            {
                get
                {
                    return this._directStep;
                }
                set
                {
                    // Clamps the requested step into 1..7: 0 or a negative number gives 1, 10
                    // gives 7, and 4 stays 4.
                    if (value <= 1)
                    {
                        this._directStep = 1;
                    }
                    else if (value >= 7)
                    {
                        this._directStep = 7;
                    }
                    else
                    {
                        this._directStep = value;
                    }
                }
            }
            /// <summary>
            /// ActiveXの表示幅
            /// </summary>
            public int AxViewWidth
            {
                get
                {
                    return _axViewWidh;
                }
            }
            /// <summary>
            /// ActiveXの表示高さ
            /// </summary>
            public int AxViewHeigh
            {
                get
                {
                    return _axViewHeigh;
                }
            }
            /// <summary>
            /// ActiveXのデコードモード
            /// </summary>
            public int AxMpeg4DecMode
            {
                get
                {
                    return _axMpeg4DecMode;
                }
            }

            /// <summary>
            /// 倍速再生モード
            /// </summary>
            public string SmoothMode
            {
                get { return this._smoothMode; }
                set { _smoothMode = value; }
            }
            /// <summary>
            /// When true, SendPlayCgi runs on a thread-pool task and appends
            /// HDD_SLEEP_RESPONSE_MODE to the last CGI argument. Only the background paths
            /// (AsyncInitializeDecideOperation and the scheduling DecideOperation) set it.
            /// </summary>
            public bool IsHddSleepReponse { get; set; } = false;
            #endregion

            #region コンストラクタ

            /// <summary>
            ///	PlayInfo のコンストラクタです。
            /// </summary>
            public PlayInfo(string cmd)
            {
                // Mode and step start at -1, meaning "no CGI reply yet". Indicator true means
                // CompareFrameDate keeps the smaller date until SetPlayIndicator changes it.
                this._cmd = cmd;
                this._frameDate = DEFAULT_TIMEF;
                this._interval = new TimeSpan(0, 0, 0);
                this._sdData = SdSearchStatus.Disable;
                this._mode = -1;
                this._step = -1;
                this._indicator = true;
                this._directStep = 1;
            }

            /// <summary>
            /// ＳＤ検索専用のコンストラクタです。
            /// </summary>
            public PlayInfo(string cmd, TimeSpan interval, SdSearchStatus sdSearch)
            {
                // Used by JUMP/BJUMP. The interval is later added to or subtracted from the
                // player's current frame date in GetFrameDate, and sdSearch is passed on to the
                // go-to-date CGI.
                this._cmd = cmd;
                this._interval = interval;
                this._sdData = sdSearch;
                this._frameDate = DEFAULT_TIMEF;
                this._mode = -1;
                this._step = -1;
                this._indicator = true;
                this._directStep = 1;
            }

            /// <summary>
            /// 再生日付：GoToDate用のコンストラクタです。
            /// </summary>
            public PlayInfo(string cmd, DateTime gmtDateTime, SdSearchStatus sdSearch, int frameRate, int screenNumber, int monitor, AreaLayoutType layoutType, AreaQuoridorType quoridorType)
            {
                this._cmd = cmd;
                // Builds the date as yyyyMMddHHmmss from the GMT value with zero-padded fields.
                string wkLiveFrameDate = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}",
                                gmtDateTime.Year, gmtDateTime.Month, gmtDateTime.Day, gmtDateTime.Hour, gmtDateTime.Minute, gmtDateTime.Second);
                // Drops the century digits and appends "00" for the sub-second part. The result is
                // yyMMddHHmmss plus two digits (14 characters), the same shape GetFrameDate
                // produces, so both can be compared as strings.
                wkLiveFrameDate = wkLiveFrameDate.Remove(0, 2) + "00";
                this._frameDate = wkLiveFrameDate;
                this._sdData = sdSearch;
                this._interval = new TimeSpan(0, 0, 0);
                this._mode = -1;
                this._step = -1;
                this._indicator = true;
                this._directStep = 1;

                // View size depends only on the screen count: 1 gives 1280x960, 4 gives 640x480,
                // and anything else 320x240.
                this._axViewWidh = GetAxMPEG4ViewWidth(screenNumber);
                this._axViewHeigh = GetAxMPEG4ViewHeight(screenNumber);
                // The decode mode is worked out once here from screen count, monitor, layout and
                // corridor type. The frameRate argument plays no part in these values.
                this._axMpeg4DecMode = FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, monitor, layoutType, quoridorType);
            }

            /// <summary>
            /// 再生日付なしのコンストラクタです。
            /// </summary>
            public PlayInfo(string cmd, int frameRate, int screenNumber, int monitor, AreaLayoutType layoutType, AreaQuoridorType quoridorType)
            {
                this._cmd = cmd;
                this._frameDate = DEFAULT_TIMEF;
                this._interval = new TimeSpan(0, 0, 0);
                this._sdData = SdSearchStatus.Disable;
                this._mode = -1;
                this._step = -1;
                this._indicator = true;
                this._directStep = 1;

                this._axViewWidh = GetAxMPEG4ViewWidth(screenNumber);
                this._axViewHeigh = GetAxMPEG4ViewHeight(screenNumber);
                this._axMpeg4DecMode = FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, monitor, layoutType, quoridorType);
            }
            #endregion

            #region static methods
            /// <summary>
            /// CGI送信用のフレームレート(×31fps)に変換する
            /// </summary>
            private static string GetCgiFrameRate(int frameRate)
            {
                // The frame rate arrives in hundredths of fps. For example, 1500 becomes 15 and is
                // sent as text, while 3100 or more is sent as "ALL".
                float wkFrameRate = frameRate / (float)100;

                if (wkFrameRate >= 31)
                {
                    return "ALL";
                }
                else
                {
                    // Convert.ToString on a float follows the current culture, so a fractional
                    // rate such as 1250 becomes "12.5" or "12,5" depending on locale.
                    return Convert.ToString(wkFrameRate);
                }
            }

            /// <summary>
            /// ActiveXのaxMaxViewRate用のフレームレート(×31fps)に変換する
            /// </summary>
            private static int GetAxMaxViewRate(int frameRate)
            {
                // Integer division by 10: 1500 gives 150. Any input of 3100 or more reaches 310,
                // and the method returns 0 for it.
                int wkMaxViewRate = (int)(frameRate / 10);

                if (wkMaxViewRate >= 310)
                {
                    return 0;
                }
                else
                {
                    return wkMaxViewRate;
                }
            }
            /// <summary>
            /// Screen count 1 uses the 1280-wide size, 4 uses VGA, and all other counts (including
            /// 0 or negative) use QVGA.
            /// </summary>
            private static int GetAxMPEG4ViewWidth(int screenNumber)
            {
                int wkWidth;
                if (screenNumber == 1)
                {
                    wkWidth = QUAD_VGA_WIDTH;
                }
                else if (screenNumber == 4)
                {
                    wkWidth = VGA_WIDTH;
                }
                else
                {
                    wkWidth = QVGA_WIDTH;
                }
                return wkWidth;
            }
            /// <summary>
            /// Same screen-count mapping as the width helper, so width and height always come from
            /// the same size pair.
            /// </summary>
            private static int GetAxMPEG4ViewHeight(int screenNumber)
            {
                int wkHeight;
                if (screenNumber == 1)
                {
                    wkHeight = QUAD_VGA_HEIGHT;
                }
                else if (screenNumber == 4)
                {
                    wkHeight = VGA_HEIGHT;
                }
                else
                {
                    wkHeight = QVGA_HEIGHT;
                }
                return wkHeight;
            }
            #endregion

        }

        #region メソッド

        #region 録画機関係のメソッド

        /// <summary>
        /// CH全て映すパターンの取得
        /// </summary>
        private string GetDefaultMask(string catalogName)
        {
            // The mask has one character per channel, so its length must match GetMaxCH for the
            // same catalog name. SetMaskPattern relies on that when it writes a '1' at each
            // channel's index.
            string wkDefaultMask;
            if (catalogName == "NU101")
            {
                wkDefaultMask = DefaultMask_NU101;
            }
            else if (catalogName == "NU201")
            {
                wkDefaultMask = DefaultMask_NU201;
            }
            else if (catalogName == "NU300")
            {
                wkDefaultMask = DefaultMask_NU300;
            }
            else if (catalogName == "NU301")
            {
                wkDefaultMask = DefaultMask_NU301;
            }
            else if (catalogName == "NX310")
            {
                wkDefaultMask = DefaultMask_NX310;
            }
            else if (catalogName == "NX410")
            {
                wkDefaultMask = DefaultMask_NX410;
            }
            else if (catalogName == "NX510")
            {
                wkDefaultMask = DefaultMask_NX510;
            }
            else if (catalogName == "NX210")
            {
                wkDefaultMask = DefaultMask_NX210;
            }
            else
            {
                // Unknown catalog names fall back to the four-channel NU101 pattern, matching the
                // fallback in GetMaxCH.
                wkDefaultMask = DefaultMask_NU101;
            }
            return wkDefaultMask;
        }

        /// <summary>
        /// 最大チャネル数を返します
        /// </summary>
        private int GetMaxCH(string catalogName)
        {
            // Used to validate ActiveX channel numbers before any CGI is sent. A channel must lie
            // in 1..this value, for example 1..8 for NU201.
            int wkMaxCH;
            if (catalogName == "NU101")
            {
                wkMaxCH = MAX_CH_NU101;
            }
            else if (catalogName == "NU201")
            {
                wkMaxCH = MAX_CH_NU201;
            }
            else if (catalogName == "NU300")
            {
                wkMaxCH = MAX_CH_NU300;
            }
            else if (catalogName == "NU301")
            {
                wkMaxCH = MAX_CH_NU301;
            }
            else if (catalogName == "NX310")
            {
                wkMaxCH = MAX_CH_NX310;
            }
            else if (catalogName == "NX410")
            {
                wkMaxCH = MAX_CH_NX410;
            }
            else if (catalogName == "NX510")
            {
                wkMaxCH = MAX_CH_NX510;
            }
            else if (catalogName == "NX210")
            {
                wkMaxCH = MAX_CH_NX210;
            }
            //機種特定子が見つからなかった場合
            else
            {
                // Unknown models are treated as four-channel, so channels 5 and above are rejected
                // for them.
                wkMaxCH = MAX_CH_NU101;
            }
            return wkMaxCH;
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PlayComponent(Lorvolin.Bus.Asx.FW.Equipments.IEquipment equipment)
        {
            // Throws ArgumentNullException for null. A non-null equipment that is not a
            // briveBexComponent fails the cast below with InvalidCastException.
            if (equipment == null)
            {
                throw new ArgumentNullException("equipment");
            }
            // Every method reads connection settings, UID, health state and the IsStopPlay cancel
            // flag from this shared equipment object.
            this._equipment = (briveBexComponent)equipment;
        }
        #endregion

        #region IPlay メンバ

        /// <summary>
        /// (通常)再生、GoToLive。
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        /// <returns></returns>
        public bool StartPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType, bool st2 = false)
        {
            // Shared-memory start: the work is scheduled and this method returns true at once, so
            // the caller never sees whether logon or play succeeded. activeX[0] is read for
            // monitor and layout, so an empty array throws here.
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.StartPlay()");
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }
            // The play rate passed in is computed but not kept by this constructor. Only the view
            // size and decode mode come from the screen and layout values.
            var playInfo = new PlayInfo(PLAY_CMD_PLAY,
                FrameRateCalculation.GetPlayRate(screenNumber, this._equipment.AllFrameRate), screenNumber,
                    activeX[0].Monitor, activeX[0].LayoutType, activeX[0].QuoridorType);
            // Clears the cancel flag before scheduling. Otherwise a stop issued earlier would make
            // the queued start return without doing anything.
            this._equipment.IsStopPlay = false;

            // Runs as async void. It waits for the play semaphore, so it queues behind any other
            // background command on this component.
            AsyncInitializeDecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber, st2);

            // Always true, independent of the background result.
            return true;
        }

        /// <summary>
        /// (通常)再生。
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="screenNumber">画面数</param>
        /// <returns></returns>
        public bool StartPlay(IVideoActiveX[] activeX, int screenNumber)
        {
            // Blocking start without shared memory: logon and CGI run through the non-shared
            // InitializeDecideOperation, and the caller waits for the outcome.
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.StartPlay()");
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }
            var playInfo = new PlayInfo(PLAY_CMD_PLAY,
                FrameRateCalculation.GetPlayRate(screenNumber, this._equipment.AllFrameRate), screenNumber,
                    activeX[0].Monitor, activeX[0].LayoutType, activeX[0].QuoridorType);
            this._equipment.IsStopPlay = false;

            // Blocking on Result ties up the calling thread for the whole logon and CGI exchange.
            // An exception inside the task surfaces wrapped in an AggregateException.
            return InitializeDecideOperation(activeX, playInfo, screenNumber).Result;
        }

        /// <summary>
        /// コマ逆戻し再生。
        /// -Pause中Step=1で戻す場合はBPlayのCGIとして実行する
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackPlay(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackPlay()");

            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_BPLAY);

            // This DecideOperation overload only schedules the work and returns true. The
            // reverse-play CGI runs later on the background path.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// コマ逆戻し再生。
        /// -Pause中Step=1で戻す場合はBPlayのCGIとして実行する
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackPlay(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_BPLAY);

            // Blocking variant: it waits for the reverse-play CGI and the player update, then
            // returns their result.
            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// Stop要求
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="networkErrorStatus">ネットワークエラー状態</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="procNo">プロセス番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        /// <param name="screenNumber">画面数</param>
        public bool StopPlay(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.StopPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_STOP);
            // Sets the cancel flag before sending STOP. Queued background commands that reach the
            // semaphore afterwards return without work, and SendPlayCgi aborts other commands at
            // its cancel checks. STOP itself is exempt from those checks.
            this._equipment.IsStopPlay = true;

            // Calls the Task-returning DecideOperation directly instead of the scheduling wrapper.
            // It therefore does not wait for the play semaphore, and it does not reset IsStopPlay
            // to false, which the wrapper would do.
            return DecideOperation(activeX, playInfo, networkErrorStatus, shareMemName, procNo, memMutex, screenNumber).Result;
        }

        /// <summary>
        /// Stop要求
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="networkErrorStatus">ネットワークエラー状態</param>
        /// <param name="screenNumber">画面数</param>
        public bool StopPlay(IVideoActiveX[] activeX, NetworkErrorStatus networkErrorStatus, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.StopPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_STOP);
            // Cancels any running or queued non-STOP command on this equipment, as in the
            // shared-memory overload.
            this._equipment.IsStopPlay = true;

            // Blocks until STOP has been sent and the players updated. With Abort it also logs off
            // the recorder.
            return DecideOperation(activeX, playInfo, networkErrorStatus, screenNumber).Result;
        }

        /// <summary>
        /// ポーズ再生
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool Pause(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.Suspend()");

            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_PAUSE);

            // Scheduled in the background. AxPause runs first, and the PAUSE reply later sets
            // _clearBuffer when the recorder answers with frame pause.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// ポーズ再生
        /// </summary>
        /// <param name="activeX">ActiveX</param>
        /// <param name="screenNumber">画面数</param>
        public bool Pause(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.Suspend()");

            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_PAUSE);

            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// 早送り
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool FastPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.FastPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_FF);

            // The FF command goes to the fast CGI with the current smooth mode. The sdStream and
            // sdDstType arguments are not read.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// 早送り
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool FastPlay(IVideoActiveX[] activeX, int screenNumber, int sdStream, int sdDstType)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.FastPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_FF);

            // Blocking fast-forward through the non-shared path.
            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// 早戻し
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool BackFastPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackFastPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_REW);

            // REW uses the same fast CGI as FF. The reverse direction comes from the recorder's
            // returned mode, which AxStatusDecide applies.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// 早戻し
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackFastPlay(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackFastPlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_REW);

            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// コマ送り再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        /// <param name="screenNumber">画面数</param>
        public bool FramePlay(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.FramePlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_NEXTFRAME);

            // NEXTFRAME goes to the generic play CGI. If the reply is frame pause, AxStatusDecide
            // shows one frame through AxShowImage.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// コマ送り再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool FramePlay(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.FramePlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_NEXTFRAME);

            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// コマ戻し再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackFramePlay(IVideoActiveX[] activeX, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackFramePlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_PREVFRAME);

            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// コマ戻し再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackFramePlay(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackFramePlay()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_PREVFRAME);

            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// スキップ再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool Skip(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.Skip()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_NEXTSKIP);

            // NEXTSKIP goes to the fast CGI. AxPause clears the shown image first, because the
            // position changes.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// スキップ再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool Skip(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.Skip()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_NEXTSKIP);

            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// スキップ戻し再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool BackSkip(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackSkip()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_PREVSKIP);

            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// スキップ戻し再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackSkip(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackSkip()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_PREVSKIP);

            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// ジャンプ再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="interval">ジャンプ時間</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool Jump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, int sdStream, int sdDstType, bool st2)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.Jump()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_JUMP, interval, sdSearch);
            // The SD status is stored on the first player before sending, so that DecideOperation
            // can send the SD-clear CGI and reset it if the recorder then reports a stopped mode.
            activeX[0].SDStatus = (int)sdSearch;

            // JUMP is sent through the go-to-date CGI with a date shifted by the interval. If the
            // first player was showing in reverse, DecideOperation then resends the command as
            // BPLAY.
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber, st2);
        }

        /// <summary>
        /// ジャンプ再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="interval">ジャンプ時間</param>
        /// <param name="screenNumber">画面数</param>
        public bool Jump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, int screenNumber, int sdStream, int sdDstType)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.Jump()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_JUMP, interval, sdSearch);
            activeX[0].SDStatus = (int)sdSearch;
            // Blocking jump. It uses the same interval and reverse-play follow-up as the scheduled
            // version.
            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// ジャンプ戻し再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="interval">ジャンプ時間</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool BackJump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, int sdStream, int sdDstType, bool st2)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackJump()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_BJUMP, interval, sdSearch);
            // BJUMP subtracts the interval from the merged frame date in GetFrameDate. The rest
            // matches Jump.
            activeX[0].SDStatus = (int)sdSearch;
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber, st2);
        }

        /// <summary>
        /// ジャンプ戻し再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="interval">ジャンプ時間</param>
        /// <param name="screenNumber">画面数</param>
        public bool BackJump(IVideoActiveX[] activeX, TimeSpan interval, SdSearchStatus sdSearch, int screenNumber, int sdStream, int sdDstType)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.BackJump()");
            //再生コマンドの作成
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_BJUMP, interval, sdSearch);
            activeX[0].SDStatus = (int)sdSearch;
            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// 日時指定再生(AS60以上はアラーム検索で使用)
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="asDateTime">再生日時GMT</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool GoToDate(IVideoActiveX[] activeX, AsDateTime asDateTime, SdSearchStatus sdSearch, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType, bool st2 = false)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.GoToDate()");
            // The date is checked and logged before activeX is checked, so a null date is reported
            // first when both are null.
            if (asDateTime == null)
            {
                throw new ArgumentNullException("asDateTime");
            }
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent GOTODATE = " + asDateTime.Gmt.ToString());

            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            //時刻指定再生
            DateTime frameDate = asDateTime.Gmt;
            // The date-taking constructor fixes FrameDate in yyMMddHHmmss00 form. The FrameDate
            // setter then refuses the merged date that AxPause would otherwise assign.
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_GOTODATE,
                frameDate, sdSearch,
                    FrameRateCalculation.GetPlayRate(screenNumber, this._equipment.AllFrameRate), screenNumber,
                        activeX[0].Monitor, activeX[0].LayoutType, activeX[0].QuoridorType);
            // Recorded before logon, so a later stop reply can trigger SD clearing.
            activeX[0].SDStatus = (int)sdSearch;
            this._equipment.IsStopPlay = false;

            // Fire-and-forget, like StartPlay. The true below does not reflect whether the date
            // could be played.
            AsyncInitializeDecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber, st2);

            return true;
        }

        /// <summary>
        /// 日時指定再生(AS60未満はアラーム検索で使用)
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="asDateTime">再生日時GMT</param>
        /// <param name="screenNumber">画面数</param>
        public bool GoToDate(IVideoActiveX[] activeX, AsDateTime asDateTime, SdSearchStatus sdSearch, int screenNumber, int sdStream, int sdDstType)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.GoToDate()");
            if (asDateTime == null)
            {
                throw new ArgumentNullException("asDateTime");
            }
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent GOTODATE = " + asDateTime.Gmt.ToString());

            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            //時刻指定再生
            DateTime frameDate = asDateTime.Gmt;
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_GOTODATE,
                frameDate, sdSearch,
                    FrameRateCalculation.GetPlayRate(screenNumber, this._equipment.AllFrameRate), screenNumber,
                        activeX[0].Monitor, activeX[0].LayoutType, activeX[0].QuoridorType);
            activeX[0].SDStatus = (int)sdSearch;
            this._equipment.IsStopPlay = false;

            return InitializeDecideOperation(activeX, playInfo, screenNumber).Result;
        }

        /// <summary>
        /// 最古画像再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool GoToLast(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool st2 = false)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.GoToLast()");

            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            // GOTOLAST keeps DEFAULT_TIMEF as its date, because the FrameDate setter ignores
            // updates for this command.
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_GOTOLAST,
                    FrameRateCalculation.GetPlayRate(screenNumber, this._equipment.AllFrameRate), screenNumber,
                    activeX[0].Monitor, activeX[0].LayoutType, activeX[0].QuoridorType);
            this._equipment.IsStopPlay = false;

            AsyncInitializeDecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber, st2);

            return true;
        }

        /// <summary>
        /// 最古画像再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="screenNumber">画面数</param>
        public bool GoToLast(IVideoActiveX[] activeX, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.GoToLast()");
            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }

            PlayInfo playInfo = new PlayInfo(PLAY_CMD_GOTOLAST,
                FrameRateCalculation.GetPlayRate(screenNumber, this._equipment.AllFrameRate), screenNumber,
                    activeX[0].Monitor, activeX[0].LayoutType, activeX[0].QuoridorType);
            this._equipment.IsStopPlay = false;

            // Blocks on the non-shared initialization, which does not filter disposed players and
            // reads activeX[0] without a length check.
            return InitializeDecideOperation(activeX, playInfo, screenNumber).Result;
        }

        /// <summary>
        ///  
        ///  録画機のログオン　with　共有メモリ
        /// 
        /// 機器IDで共有メモリを検索してエリア紐付けをして、各ActiveXに同時にLive映像を写す
        /// 
        /// </summary>
        /// <param name="shareMemName">共有メモリの名前</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリ操作時に使用するmutex</param>
        /// <param name="activeXList">ActiveXへの参照</param>
        /// <returns>LogOnResult。</returns>
        private LogOnResult RecorderLogOnWithInfoShare(SharedMemoryName shareMemName, int areaNo, Mutex memMutex, IVideoActiveX[] activeXList)
        {
            // Looks for a UID that another process has already registered for this equipment in
            // shared memory and reuses it. If none is found, it performs a fresh logon. Either way
            // it writes the resulting UID into this area's slot, all under memMutex.
            long wkUId = 0;
            LogOnResult ret = LogOnResult.Undefined;
            bool wkMutexHeld = false;

            try
            {
                // The return value of WaitMutex is not checked. wkMutexHeld is set regardless, so
                // the catch block releases whenever the code got past this point.
                WaitMutex(memMutex);
                wkMutexHeld = true;
                //----------共有メモリの検索----------
                for (int index = 0; index < activeXList.Length; index++)
                {
                    APLog.Print("briveBex", APLog.LogLevel.INFO,
                        "LiveComponent.StartLive() Ch=" + activeXList[index].ChannelNo +
                        ", LiveImageSorce=" +
                        (this._equipment.DisplayImage[activeXList[index].CameraId] == (Int32)CameraMode.PlayBack_Mode ? "Camera" : "Recorder"));
                    // Players in playback mode search with the playback flag set. The first player
                    // that yields a positive UID ends the search.
                    wkUId = SharedMemoryComponent.EquipmentIDSearchNew(shareMemName, this._equipment.EquipmentId,
                        this._equipment.DisplayImage[activeXList[index].CameraId] == (Int32)CameraMode.PlayBack_Mode);
                    // A zero or negative value means no other area holds a session for this
                    // equipment.
                    if (wkUId > 0)
                    {
                        break;
                    }
                }

                //找不到
                if (wkUId <= 0)
                {
                    //机器端uid清零后重新登录
                    this._equipment.UID = 0;

                    // A fresh logon can fail, and its result is returned as is. Callers treat only
                    // OK and StreamNG as success.
                    ret = this._equipment.RecorderLogOn(LogOnCondition.General);//在这个流程中里面帮套置uid值
                }

                //找到
                else
                {
                    //存储找到的ｕｉｄ，用于这一次消息发送完毕之后释放，「EquipmentIDProcPartSet」
                    this._equipment.UID = wkUId;

                    //返回值
                    ret = LogOnResult.StreamNG;
                }

                //情報共有
                SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, this._equipment.EquipmentId, areaNo, this._equipment.UID);

                // Cleared before the release, so an exception thrown after this point is not
                // followed by a second release in the catch block.
                wkMutexHeld = false;
                ReleaseMutex(memMutex);
            }
            catch (Exception ex)
            {
                // Releases only when the exception came while the mutex was held, for example from
                // a shared-memory call or the logon.
                if (wkMutexHeld)
                {
                    ReleaseMutex(memMutex);
                }
                APLog.Print("briveBex", APLog.LogLevel.INFO, string.Format("PlayComponent.RecorderLogOnWithInfoShare() ★Exception ex={0}", ex));
                // The exception is handed to ExceptionManager. If that call returns, the method
                // returns whatever ret held at the time of failure.
                ExceptionManager.Instance.ThrowException(ex);
            }

            return ret;
        }

        /// <summary>
        /// 録画機のログオフ　with　共有メモリ
        /// 
        /// 
        /// rec先ログオフ：機器プロパティ画面の再生をストップ or 
        ///                再生画面のストップボタンをクリックされる
        ///                
        /// 共有メモリ：           
        ///                共有メモリをクリアして、機器IDで共有メモリを検索する
        ///                該当機器IDのUIDなし
        ///                    共有メモリのUIDをクリアして、録画機のログオフ
        ///                該当機器IDのUIDあり、且つ別の場プロセスで使用中している
        ///               　　機器IDでどの場所で再生中かを確認し、UIDを0にしてクリアする
        ///                該当機器IDのUIDがあり、別の場プロセスで使用してない
        ///                    共有メモリでUIDをクリアして、録画機のログオフ
        /// </summary>
        /// <param name="networkErrorStatus">网络错误</param>
        /// <param name="shareMemName">共享内存名称</param>
        /// <param name="areaNo">区域编号</param>
        /// <param name="memMutex">共享内存操作时使用Mutex</param>
        private void RecorderLogOffWithInfoShare(NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            //先周りログオフ
            long wkUId = 0;

            // Decides between a full logoff, a logoff that keeps the UID for other areas, and
            // clearing only this area's shared-memory slot, depending on the error status and on
            // who else uses the equipment.
            bool wkMutexHeld = false;

            try
            {
                //录制机log(注销)(Log off)
                switch (networkErrorStatus)
                {
                    // These statuses and every unlisted one (through default) take the full path:
                    // clear this area's slot, then log off.
                    case NetworkErrorStatus.Abort:
                    case NetworkErrorStatus.HealthCheckError:
                    case NetworkErrorStatus.LogOnResultStopInfo:
                    case NetworkErrorStatus.OK:
                    case NetworkErrorStatus.PermanentHealthCheckStatusError:
                    default:
                        {
                            // This area's slot is cleared to zero first, so the search that
                            // follows finds only UIDs still held by other areas or processes.
                            WaitMutex(memMutex);
                            wkMutexHeld = true;
                            //自分のエリア情報をクリアしてから検索する
                            SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, this._equipment.EquipmentId, areaNo, wkUId);
                            // The mutex is released right after the search. The logoff CGI below
                            // runs without holding it.
                            long wkUidComponent = SharedMemoryComponent.EquipmentIDSearch(shareMemName, this._equipment.EquipmentId);
                            wkMutexHeld = false;
                            ReleaseMutex(memMutex);

                            //该机器是否在其他进程中处于使用状态
                            if (wkUidComponent <= 0)
                            {
                                //録画機ログオフ
                                this._equipment.RecorderLogOff(networkErrorStatus);//在这个流程中里面帮套置uid值
                            }
                            else
                            {
                                //録画機ログオフ,不释放uid。
                                this._equipment.RecorderLogOffNotReleaseUId(networkErrorStatus);
                            }
                        }
                        break;
                    // For these statuses the recorder is not logged off at all. Only this area's
                    // slot is zeroed, and only when more than one slot refers to the equipment.
                    case NetworkErrorStatus.LogOnResultStopFeeUnpaid:
                    case NetworkErrorStatus.ExtendedLogOnNG:
                    case NetworkErrorStatus.NotifyAsapHealthCheckStatusError:
                    case NetworkErrorStatus.InternalHealthCheckStatusError:
                        {
                            WaitMutex(memMutex);
                            wkMutexHeld = true;
                            // With a count of 1 the single entry is left untouched.
                            if (SharedMemoryComponent.EquipmentIDSearchCount(shareMemName, this._equipment.EquipmentId) > 1)
                            {
                                wkUId = 0;
                                SharedMemoryComponent.EquipmentIDProcPartSet(shareMemName, this._equipment.EquipmentId, areaNo, wkUId);
                            }

                            wkMutexHeld = false;
                            ReleaseMutex(memMutex);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (wkMutexHeld)
                {
                    ReleaseMutex(memMutex);
                }
                APLog.Print("briveBex", APLog.LogLevel.INFO, string.Format("PlayComponent.RecorderLogOffWithInfoShare() ★Exception ex={0}", ex));
                ExceptionManager.Instance.ThrowException(ex);
            }
        }

        /// <summary>
        /// 排他用Mutex操作処理(Wait)
        /// </summary>
        /// <param name="mutex">System.Threading.Mutex</param>
        /// <returns>Mutex取得結果</returns>
        private static bool WaitMutex(Mutex mutex)
        {
            // Returns false without waiting when the mutex is null, so every caller tolerates a
            // missing mutex.
            try
            {
                if (mutex != null)
                {
                    // WaitOne blocks with no timeout until the mutex is acquired.
                    return mutex.WaitOne();
                }
            }
            catch (AbandonedMutexException ex)
            {
                APLog.Print("briveBex", APLog.LogLevel.INFO, string.Format("PlayComponent.WaitMutex() ex={0}", ex));
            }

            // Also reached after an AbandonedMutexException, which is logged but not rethrown.
            return false;
        }

        /// <summary>
        /// 排他用Mutex操作処理(Release)
        /// </summary>
        /// <param name="mutex">System.Threading.Mutex</param>
        private static void ReleaseMutex(Mutex mutex)
        {
            // A null mutex is skipped, matching WaitMutex. Only AbandonedMutexException is caught
            // here.
            try
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (AbandonedMutexException ex)
            {
                APLog.Print("briveBex", APLog.LogLevel.INFO, string.Format("PlayComponent.ReleaseMutex ex={0}", ex));
            }
        }
        #endregion

        /// <summary>
        /// 非同期で初期化操作を実行する
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="playInfo"></param>
        /// <param name="shareMemName"></param>
        /// <param name="areaNo"></param>
        /// <param name="memMutex"></param>
        /// <param name="screenNumber"></param>
        /// <param name="st2"></param>
        private async void AsyncInitializeDecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, bool st2 = false)
        {
            // async void: the caller cannot await it or see its result, and it returns to the
            // caller at the first await.
            APLog.Print("briveBex", APLog.LogLevel.INFO, "CMD=" + playInfo.Cmd);
            try
            {
                // The semaphore has a single slot, so at most one background play command per
                // component runs at a time. Others wait here asynchronously.
                await _playSemaphore.WaitAsync();

                //外部から再生を停止した場合
                if (this._equipment.IsStopPlay)
                {
                    // Reached when StopPlay set the cancel flag while this request was queued. The
                    // finally block still releases the semaphore.
                    APLog.Print("briveBex", APLog.LogLevel.INFO, "Canceled.");
                    return;
                }

                //Hddの電源断リトライを実行する
                playInfo.IsHddSleepReponse = true;
                // Marking the request as HDD-sleep aware makes SendPlayCgi run on a worker thread
                // and append the sleep-response parameter.
                await InitializeDecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber, st2);
            }
            finally
            {
                // Runs on every exit, including the cancel return, so the next queued command can
                // proceed.
                _playSemaphore.Release();
            }
        }

        /// <summary>
        /// 録画機(iPRONAS)の初期化の制御
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="shareMemName"></param>
        /// <param name="areaNo"></param>
        /// <param name="memMutex"></param>
        private async Task<bool> InitializeDecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, bool st2 = false)
        {
            // Disposed players are dropped before validation, so an array whose controls were all
            // disposed passes validation and skips all player work further down.
            activeX = GetNotDisposedActiveX(activeX);
            for (int i = 0; i < activeX.Length; i++)
            {
                // Each player must belong to this equipment. Otherwise ArgumentException is thrown
                // before anything is sent.
                if (this._equipment.EquipmentId != activeX[i].EquipmentId)
                {
                    throw new System.ArgumentException("機器IDと一致しないActiveXが渡されました。");
                }
                // The channel must be within 1..GetMaxCH. For example, channel 0, or channel 5 on
                // NU101, throws ArgumentException.
                if (activeX[i].ChannelNo <= 0 || activeX[i].ChannelNo > GetMaxCH(this._equipment.EquipmentType.CatalogName))
                {
                    throw new System.ArgumentException("ActiveX[" + i + "]のチャンネル番号が" + activeX[i].ChannelNo + "で不正な値です。");
                }
                // Without sub-stream recording, every player uses StreamMode2. With it, st2
                // chooses StreamMode3 and otherwise StreamMode2.
                if (this._equipment.SubStreamRec == false)
                {
                    activeX[i].ExecStreamType = (int)StreamMode.StreamMode2;
                }
                else
                {
                    if (st2 == false)
                    {
                        activeX[i].ExecStreamType = (int)StreamMode.StreamMode2;
                    }
                    else
                    {
                        activeX[i].ExecStreamType = (int)StreamMode.StreamMode3;
                    }
                }


            }

            //netwayの開始時刻をログに残す
            int wkCurrentTime = Environment.TickCount;
            // With health Bad, no logon or CGI is attempted, and the method falls through to
            // stopping live players and returning false.
            if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad)
            {
                // Live players are paused first. This also reads back their frame date into
                // playInfo and may clear buffers, before the recorder is switched.
                if (activeX.Length != 0)
                {
                    // 防止机器Pause阻断、pause之后不能关掉，实况一直处于暂停状态
                    if (activeX[0].Status == VideoActiveXStatus.Live)
                    {
                        //再生先Pause
                        AxPause(activeX, playInfo);
                    }
                }

                //機器をLog onする。コマンドをCGIに投げる
                LogOnResult logOnRes = RecorderLogOnWithInfoShare(shareMemName, areaNo, memMutex, activeX);

                //録画機ログオン復帰値判定
                if ((logOnRes == LogOnResult.OK) || (logOnRes == LogOnResult.StreamNG))
                {
                    //录画机状态标志位添加
                    this._equipment.StartStatus(logOnRes, shareMemName, areaNo, memMutex);

                    // A player that is already live skips the mask CGI and sends only the play
                    // command.
                    if (activeX.Length != 0)
                    {
                        // Not yet live: the mask CGI must succeed before the play CGI is sent, and
                        // only then are the player properties set up.
                        if (activeX[0].Status != VideoActiveXStatus.Live)
                        {
                            //マスクパターンの取得
                            playInfo.Mask = SetMaskPattern(activeX);

                            // SendMaskCgi sets CgiRet. False here means the play CGI is never sent
                            // and the method ends with a stop.
                            SendMaskCgi(playInfo);
                            //パスワードなし
                            if (playInfo.CgiRet == true)
                            {
                                //CGI送信処理
                                await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);
                                // Players are filtered again because the await may have run the
                                // CGI on another thread, during which controls can be disposed.
                                activeX = GetNotDisposedActiveX(activeX);
                                if (activeX.Length != 0)
                                {
                                    //CGI送信実施
                                    if (playInfo.CgiRet == true)
                                    {
                                        //ﾌﾟﾚｲﾔｰ状態判定
                                        AxStatusDecide(activeX, playInfo, screenNumber);

                                        // Dot-by-dot is turned on for all players only when the
                                        // first player requests it and the configured panel limit
                                        // is at least the screen count. Otherwise any player left
                                        // in dot-by-dot is switched off.
                                        if (activeX[0].DotByDotMode == (Int32)DotByDotMode.DotByDotOn && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_DotByDot_PanelNumber) >= screenNumber)
                                        {
                                            for (int cnt = 0; cnt < activeX.Length; cnt++)
                                            {
                                                activeX[cnt].DotByDot = (int)DifferenceCenter.Asx.Setting.DiDotByDot.ON;
                                            }
                                        }
                                        else
                                        {
                                            for (int cnt = 0; cnt < activeX.Length; cnt++)
                                            {
                                                //ドットバイドット禁止の機器が存在する場合
                                                if (activeX[cnt].DotByDot == (int)DifferenceCenter.Asx.Setting.DiDotByDot.ON)
                                                {
                                                    activeX[cnt].DotByDot = (int)DifferenceCenter.Asx.Setting.DiDotByDot.OFF;
                                                }
                                            }
                                        }

                                        // Interpolation for every player follows the first
                                        // player's halftone setting: area averaging when it is on,
                                        // nearest neighbour when it is off.
                                        for (int i = 0; i < activeX.Length; i++)
                                        {
                                            AxWebMedia axWebMedia = (AxWebMedia)activeX[i].AxHost;
                                            // Every AxHost is cast to AxWebMedia, so each player
                                            // here must host that control type.
                                            if (activeX[0].HalfTone == (int)HalfTone.HalftoneOn)
                                            {
                                                axWebMedia.InterpolationMode = (int)InterpolationMode.AreaAverage;
                                            }
                                            else
                                            {
                                                axWebMedia.InterpolationMode = (int)InterpolationMode.NearestNeighbor;
                                            }
                                        }

                                        //戻り値を返す
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //CGI送信処理
                            await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);
                            // Same re-filter as the not-live branch, needed after the awaited CGI.
                            activeX = GetNotDisposedActiveX(activeX);
                            if (activeX.Length != 0)
                            {
                                //CGI送信実施
                                if (playInfo.CgiRet == true)
                                {
                                    //ﾌﾟﾚｲﾔｰ状態判定
                                    AxStatusDecide(activeX, playInfo, screenNumber);

                                    if (activeX[0].DotByDotMode == (Int32)DotByDotMode.DotByDotOn && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_DotByDot_PanelNumber) >= screenNumber)
                                    {
                                        for (int cnt = 0; cnt < activeX.Length; cnt++)
                                        {
                                            activeX[cnt].DotByDot = (int)DifferenceCenter.Asx.Setting.DiDotByDot.ON;
                                        }
                                    }
                                    else
                                    {
                                        for (int cnt = 0; cnt < activeX.Length; cnt++)
                                        {
                                            //ドットバイドット禁止の機器が存在する場合
                                            if (activeX[cnt].DotByDot == (int)DifferenceCenter.Asx.Setting.DiDotByDot.ON)
                                            {
                                                activeX[cnt].DotByDot = (int)DifferenceCenter.Asx.Setting.DiDotByDot.OFF;
                                            }
                                        }
                                    }

                                    for (int i = 0; i < activeX.Length; i++)
                                    {
                                        AxWebMedia axWebMedia = (AxWebMedia)activeX[i].AxHost;
                                        if (activeX[0].HalfTone == (int)HalfTone.HalftoneOn)
                                        {
                                            axWebMedia.InterpolationMode = (int)InterpolationMode.AreaAverage;
                                        }
                                        else
                                        {
                                            axWebMedia.InterpolationMode = (int)InterpolationMode.NearestNeighbor;
                                        }
                                    }

                                    //戻り値を返す
                                    return true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //ログイン失敗のログをタイムを計りながら残す
                    wkCurrentTime = Environment.TickCount - wkCurrentTime;
                    // Milliseconds from the start of initialization to the logon failure, derived
                    // from the TickCount difference.
                    APLog.Print("briveBex", APLog.LogLevel.INFO,
                        "PlayComponent ★StartRetryUId StartPlay EndTime=" + wkCurrentTime.ToString());

                    //ネットワークエラー通知
                    this._equipment.FireNetworkErrorEvent(NetworkErrorStatus.ExtendedLogOnNG, logOnRes);
                    //录画机状态标志位清除
                    this._equipment.StartStatus(logOnRes, shareMemName, areaNo, memMutex);
                }
            }

            //ログオン失敗する、プレィヤーをストップしたい
            if (activeX.Length != 0)
            {
                // Reached on every failure path. Only players that were already live are stopped.
                if (activeX[0].Status == VideoActiveXStatus.Live)
                {
                    AxStopPlay(activeX);
                }
            }
            //戻り値を返す
            return false;
        }

        /// <summary>
        /// 録画機(iPRONAS)の初期化の制御
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="screenNumber"></param>
        private async Task<bool> InitializeDecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, int screenNumber, bool st2 = false)
        {
            // Non-shared variant: no disposed-player filter and no stream-type selection.
            // activeX[0] is read without a length check, so an empty array throws.
            for (int i = 0; i < activeX.Length; i++)
            {
                if (this._equipment.EquipmentId != activeX[i].EquipmentId)
                {
                    throw new System.ArgumentException("機器IDと一致しないActiveXが渡されました。");
                }
                if (activeX[i].ChannelNo <= 0 || activeX[i].ChannelNo > GetMaxCH(this._equipment.EquipmentType.CatalogName))
                {
                    throw new System.ArgumentException("ActiveX[" + i + "]のチャンネル番号が" + activeX[i].ChannelNo + "で不正な値です。");
                }
            }

            //netwayの開始時刻をログに残す
            int wkCurrentTime = Environment.TickCount;
            // Health Bad skips logon and CGI, as in the shared-memory version.
            if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad)
            {
                // Pausing first also stores the merged frame date into playInfo, unless the
                // command is one whose date is fixed.
                if (activeX[0].Status == VideoActiveXStatus.Live)
                {
                    //再生先Pause
                    AxPause(activeX, playInfo);
                }

                //機器をLog onする。コマンドをCGIに投げる
                LogOnResult logOnRes = this._equipment.RecorderLogOn(LogOnCondition.General);

                //録画機ログオン復帰値判定
                if ((logOnRes == LogOnResult.OK) || (logOnRes == LogOnResult.StreamNG))
                {
                    //录画机状态标志位添加
                    this._equipment.StartStatus(logOnRes);

                    // Same mask-then-play rule as the shared version: not-live players need a
                    // successful mask CGI first.
                    if (activeX[0].Status != VideoActiveXStatus.Live)
                    {
                        //マスクパターンの取得
                        playInfo.Mask = SetMaskPattern(activeX);

                        SendMaskCgi(playInfo);
                        //パスワードなし
                        if (playInfo.CgiRet == true)
                        {
                            //CGI送信処理
                            await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);

                            //CGI送信実施
                            if (playInfo.CgiRet == true)
                            {
                                //ﾌﾟﾚｲﾔｰ状態判定
                                AxStatusDecide(activeX, playInfo, screenNumber);
                                //戻り値を返す
                                return true;
                            }
                        }
                    }
                    else
                    {
                        //CGI送信処理
                        await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);

                        //CGI送信実施
                        if (playInfo.CgiRet == true)
                        {
                            //ﾌﾟﾚｲﾔｰ状態判定
                            AxStatusDecide(activeX, playInfo, screenNumber);
                            //戻り値を返す
                            return true;
                        }
                    }
                }
                else
                {
                    //ログイン失敗のログをタイムを計りながら残す
                    wkCurrentTime = Environment.TickCount - wkCurrentTime;
                    // Logs the elapsed milliseconds before the network error event is raised.
                    APLog.Print("briveBex", APLog.LogLevel.INFO,
                        "PlayComponent ★StartRetryUId StartPlay EndTime=" + wkCurrentTime.ToString());

                    //ネットワークエラー通知
                    this._equipment.FireNetworkErrorEvent(NetworkErrorStatus.ExtendedLogOnNG, logOnRes);
                    //录画机状态标志位清除
                    this._equipment.StartStatus(logOnRes);
                }
            }

            //ログオン失敗する、プレィヤーをストップしたい
            if (activeX[0].Status == VideoActiveXStatus.Live)
            {
                // Only live players are stopped. Players that never started are left as they are.
                AxStopPlay(activeX);
            }
            //戻り値を返す
            return false;
        }

        /// <summary>
        /// 録画機(iPRONAS)の制御
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="screenNumber"></param>
        /// <param name="shareMemName"></param>
        /// <param name="areaNo"></param>
        /// <param name="memMutex"></param>
        private bool DecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int screenNumber, bool st2 = false)
        {
            // Resetting the flag here means a new command re-enables playback after an earlier
            // StopPlay. Commands queued before this call will also no longer see the earlier
            // cancel.
            this._equipment.IsStopPlay = false;

            //再生コマンドを非同期で実施
            Action asyncInitializeDecideOperation = async () =>
            {
                // The lambda is async and assigned to Action, so it behaves as async void. Nothing
                // awaits it, and its result is discarded.
                try
                {
                    // Queues behind any other background command through the same single-slot
                    // semaphore used by AsyncInitializeDecideOperation.
                    await _playSemaphore.WaitAsync();

                    //外部から再生を停止した場合
                    if (this._equipment.IsStopPlay)
                    {
                        // A StopPlay that arrived after scheduling cancels this command before any
                        // CGI is sent.
                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.DecideOperation() Canceled.");
                        return;
                    }

                    // Enables the worker-thread and HDD-sleep-response behaviour in SendPlayCgi
                    // for this background command.
                    playInfo.IsHddSleepReponse = true;
                    await DecideOperation(activeX, playInfo, NetworkErrorStatus.OK, shareMemName, areaNo, memMutex, screenNumber, st2);
                }
                finally
                {
                    _playSemaphore.Release();
                }
            };
            // Runs synchronously until the first await inside the lambda, then returns here.
            asyncInitializeDecideOperation();
            // Always true. The CGI outcome is only reflected in the player state.
            return true;
        }

        /// <summary>
        /// 録画機(iPRONAS)の制御
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="screenNumber"></param>
        private bool DecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, int screenNumber)
        {
            // Clears the cancel flag so that the SendPlayCgi cancel checks do not abort this
            // blocking command.
            this._equipment.IsStopPlay = false;

            // Blocks the caller until the CGI exchange, including any HDD-sleep waits, has
            // finished.
            return DecideOperation(activeX, playInfo, NetworkErrorStatus.OK, screenNumber).Result;
        }

        /// <summary>
        /// 録画機(iPRONAS)の制御
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="shareMemName"></param>
        /// <param name="procNo"></param>
        /// <param name="memMutex"></param>
        private async Task<bool> DecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, NetworkErrorStatus networkErrorStatus, SharedMemoryName shareMemName, int procNo, Mutex memMutex, int screenNumber, bool st2 = false)
        {
            // Players disposed before this command are ignored. With none left, the method returns
            // false without contacting the recorder.
            activeX = GetNotDisposedActiveX(activeX);
            int wkAreaNo = 0;

            // Every step below reads activeX[0], so the length check guards all of them.
            if (activeX.Length != 0)
            {
                // Health not Bad: pause, then send the CGI only while a UID exists. Health Bad:
                // only a STOP command does anything, which is to log off.
                if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad)
                {
                    //再生先Pause
                    AxPause(activeX, playInfo);

                    //RecUIDが生きいればＣＧＩを送信する
                    if (!string.IsNullOrEmpty(this._equipment.Uid))
                    {
                        //CGI送信
                        await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);
                        // Refiltered because the awaited CGI may have let controls be disposed.
                        activeX = GetNotDisposedActiveX(activeX);

                        //CGI送信実施
                        if (activeX.Length != 0 && playInfo.CgiRet == true)
                        {
                            // A jump is sent through the go-to-date CGI, which resumes forward. If
                            // the first player was showing in reverse, a follow-up BPLAY restores
                            // the reverse direction. Because Cmd is overwritten, AxStatusDecide
                            // later sees BPLAY rather than the jump.
                            if (playInfo.Cmd == PLAY_CMD_JUMP || playInfo.Cmd == PLAY_CMD_BJUMP)
                            {
                                // Reads the first player's show mode as it was when paused, since
                                // AxPause does not change ShowMode.
                                if (((AxWebMedia)activeX[0].AxHost).ShowMode == (int)ShowMode.ShowModeBack)
                                {
                                    playInfo.Cmd = PLAY_CMD_BPLAY;
                                    await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);
                                    activeX = GetNotDisposedActiveX(activeX);
                                }
                            }
                            // The BPLAY follow-up updates CgiRet again, so a failure there also
                            // ends in the stop path.
                            if (activeX.Length != 0)
                            {
                                if (playInfo.CgiRet == true)
                                {
                                    //プレイヤー状態判定
                                    AxStatusDecide(activeX, playInfo, screenNumber);

                                    //ａｘｉ／ｆ状態で「ストップ」の場合、「SD停止」ＣＧＩ送信する。
                                    if (playInfo.Mode == 0 && activeX[0].SDStatus == (int)SdSearchStatus.Enable)
                                    {
                                        // Mode 0 in the reply, the same value as REC_MODE_STOP,
                                        // together with an active SD search, triggers an SD-clear
                                        // CGI so the search does not stay open after stopping.
                                        SendSdClearCgi();
                                        activeX[0].SDStatus = (int)SdSearchStatus.Disable;
                                    }

                                    //****************切断準備********************

                                    if (networkErrorStatus == NetworkErrorStatus.Abort)
                                    {
                                        // On Abort, each player's shared-memory area is logged off
                                        // separately. The area comes from the process number and
                                        // the player's Tag, so every Tag must be an int.
                                        for (int i = 0; i < activeX.Length; i++)
                                        {
                                            // For example, process 1 with Tag 2 logs off area 6.
                                            // See areaNoToShareMemAreaNo.
                                            wkAreaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
                                            //録画機をLog Offする
                                            RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, wkAreaNo, memMutex);
                                        }
                                    }
                                    //戻り値を返す
                                    return true;
                                }
                            }
                        }
                    }
                }
                //このエラーの状況は再生ストップを考えなければならない
                else if (playInfo.Cmd == PLAY_CMD_STOP)
                {
                    // With health Bad, STOP skips the CGI and only releases the recorder session
                    // for each player's area.
                    for (int i = 0; i < activeX.Length; i++)
                    {
                        wkAreaNo = areaNoToShareMemAreaNo(procNo, (int)activeX[i].Tag);
                        //録画機をLog Offする
                        RecorderLogOffWithInfoShare(networkErrorStatus, shareMemName, wkAreaNo, memMutex);
                    }
                }
            }
            //CGI送信失敗時のみ実行
            if (activeX.Length != 0)
            {
                // Any path that did not return true stops live players, including cancellation and
                // CGI failure.
                if (activeX[0].Status == VideoActiveXStatus.Live)
                {
                    AxStopPlay(activeX);
                }
            }
            //戻り値を返す
            return false;
        }

        /// <summary>
        /// 録画機(iPRONAS)の制御
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="screenNumber"></param>
        private async Task<bool> DecideOperation(IVideoActiveX[] activeX, PlayInfo playInfo, NetworkErrorStatus networkErrorStatus, int screenNumber, bool st2 = false)
        {
            // Non-shared variant. It does not filter disposed players and reads activeX[0]
            // directly, so it needs at least one live control.
            if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad)
            {
                //再生先Pause
                AxPause(activeX, playInfo);

                //RecUIDが生きいればＣＧＩを送信する
                if (!string.IsNullOrEmpty(this._equipment.Uid))
                {
                    //CGI送信
                    await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);

                    //CGI送信実施
                    if (playInfo.CgiRet == true)
                    {
                        // Same reverse-resume rule as the shared version: after a jump, a
                        // reverse-showing player gets a BPLAY follow-up.
                        if (playInfo.Cmd == PLAY_CMD_JUMP || playInfo.Cmd == PLAY_CMD_BJUMP)
                        {
                            if (((AxWebMedia)activeX[0].AxHost).ShowMode == (int)ShowMode.ShowModeBack)
                            {
                                playInfo.Cmd = PLAY_CMD_BPLAY;
                                await SendPlayCgi(playInfo, st2, activeX[0].SmoothFastPlayModeReg, screenNumber, activeX[0].Fish3DVisible);
                            }
                        }
                        // Rechecked because the optional BPLAY send overwrites CgiRet.
                        if (playInfo.CgiRet == true)
                        {
                            //プレイヤー状態判定
                            AxStatusDecide(activeX, playInfo, screenNumber);

                            //ａｘｉ／ｆ状態で「ストップ」の場合、「SD停止」ＣＧＩ送信する。
                            if (playInfo.Mode == 0 && activeX[0].SDStatus == (int)SdSearchStatus.Enable)
                            {
                                // Sent only when the recorder reports mode 0 and the first player
                                // has an SD search active. The flag is then reset so this is not
                                // repeated.
                                SendSdClearCgi();
                                activeX[0].SDStatus = (int)SdSearchStatus.Disable;
                            }

                            //****************切断準備********************

                            if (networkErrorStatus == NetworkErrorStatus.Abort)
                            {
                                //録画機をLog Offする
                                this._equipment.RecorderLogOff(networkErrorStatus);
                            }
                            //戻り値を返す
                            return true;
                        }
                    }
                }
            }
            //このエラーの状況は再生ストップを考えなければならない
            else if (playInfo.Cmd == PLAY_CMD_STOP)
            {
                //録画機をLog Offする
                this._equipment.RecorderLogOff(networkErrorStatus);
            }

            //CGI送信失敗時のみ実行
            if (activeX[0].Status == VideoActiveXStatus.Live)
            {
                // Reached on failure, cancellation or Bad health. Only live players are stopped.
                AxStopPlay(activeX);
            }
            //戻り値を返す
            return false;
        }

        /// <summary>
        /// areaNoの変換 プロセスNo+AreaNo = 共有メモリのAreaNo
        /// </summary>
        /// <param name="procNo"></param>
        /// <param name="areaNo"></param>
        /// <returns></returns>
        public int areaNoToShareMemAreaNo(int procNo, int areaNo)
        {
            // Process numbers 0..3 offset the area number by 0, 4, 32 or 36. For example, process
            // 2 with area 1 gives 33. Any other process number returns 0.
            int shareMemAreaNo = 0;
            //プロセス番号＋エリア番号＝共有メモリ番号
            switch (procNo)
            {
                // Process 0 uses the area number unchanged.
                case 0:
                    shareMemAreaNo = areaNo;
                    break;
                case 1:
                    shareMemAreaNo = areaNo + 4;
                    break;
                case 2:
                    shareMemAreaNo = areaNo + 32;
                    break;
                case 3:
                    shareMemAreaNo = areaNo + 36;
                    break;
            }
            return shareMemAreaNo;
        }

        /// <summary>
        /// 送信するｍａｓｋの値を取得
        /// </summary>
        /// <param name="activeX"></param>		ＡｃｔｉｖｅＸ
        /// <returns></returns>					マスクを計算したビットパターン
        private string SetMaskPattern(IVideoActiveX[] activeX)
        {
            // Starts from the all-zero pattern for the model and sets one '1' per selected
            // channel. Channel numbers start at 1 and string indexes at 0, so channel n occupies
            // index n-1.
            string wkMaskPattern = this.GetDefaultMask(this._equipment.EquipmentType.CatalogName);

            //全て映すパターンに表示する映像の場所に「１」を送信して残りのビットは「０」
            for (int k = 0; k < activeX.Length; k++)
            {
                //ActiveXのはチャンネル番号貰う→回路図の配置も1から始まる→下線は0から始まる
                wkMaskPattern = wkMaskPattern.Insert(activeX[k].ChannelNo - 1, "1");
                // Insert then Remove keeps the length constant. With "0000" and channel 2, the
                // insert gives "01000" and removing index 2 gives "0100"; channel 4 then turns it
                // into "0101". A channel beyond the mask length would throw, which the GetMaxCH
                // check prevents.
                wkMaskPattern = wkMaskPattern.Remove(activeX[k].ChannelNo, 1);
            }

            // Duplicate channels leave the same '1', so the result does not depend on repeats.
            return wkMaskPattern;
        }
        /// <summary>
        /// マスクCGI送信
        /// </summary>
        /// <param name="playInfo"></param>				Playの情報　
        private void SendMaskCgi(PlayInfo playInfo)
        {
            // Writes the mask CGI result into playInfo. When health is Bad, nothing is sent and
            // playInfo keeps its previous values.
            PlayCgiRet playStat = new PlayCgiRet();
            // Checked again here because the health state can change between the caller's check
            // and the send.
            if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad)
            // HealthCheck NG直後のPlay動作不正動作対応
            {
                try
                {
                    //CGIコネクションを用意する
                    HttpConnection httpConnection = new HttpConnection(this._equipment.HostName,
                                                                        this._equipment.HttpPort,
                                                                        this._equipment.ProxyName,
                                                                        this._equipment.ProxyPort,
                                                                        this._equipment.ProxySetting,
                                                                        this._equipment.SslFlag,
                                                                        true);

                    //CGIコマンドを送信する(マスク為の専用CGI「briveBex_SendMask_Cgi」)
                    playStat = (PlayCgiRet)CgiSender.Instance.CallCgi(httpConnection, "briveBex_SendMask_Cgi",
                        this._equipment.Uid, playInfo.Mask, playInfo.FrameDate, CgiSender.GetRandomValue);

                    // A reply supplies return flag, mode and step. Step goes through the AxStep
                    // table, which uses the non-smooth mapping because SmoothMode is not yet set.
                    if (!(playStat is null))
                    {
                        playInfo.CgiRet = playStat.CgiRet;
                        playInfo.Mode = playStat.PlayMode;
                        playInfo.AxStep = playStat.Step;
                    }
                    else
                    {
                        // No reply is treated as failure. AxStep = -1 ends up stored as 1 by the
                        // setter's default case.
                        playInfo.CgiRet = false;
                        playInfo.Mode = -1;
                        playInfo.AxStep = -1;
                    }
                }
                catch (WebException ex)
                {
                    // Only WebException is handled. The equipment is told about the certificate or
                    // network error, and the request is marked failed.
                    APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("PlayComponent.SendMaskCgi() ★WebException ex={0}", ex.Message));
                    //ネットワークエラー通知
                    this._equipment.Certificate_WebException_Error(ex);
                    playInfo.CgiRet = false;
                    playInfo.Mode = -1;
                    playInfo.AxStep = -1;
                }
            }
        }

        /// <summary>
        /// 再生および時刻指定再生に関わるCGIを送信
        /// </summary>
        /// <param name="playInfo"></param>
        private async Task SendPlayCgi(PlayInfo playInfo, bool st2, int smoothFastPlayModeReg, int screenNumber, bool fish3DVisible)
        {
            // The body is built as a lambda so that the same code can run inline or on a thread
            // pool task, depending on IsHddSleepReponse.
            Action asyncPlayCgi = () =>
            {
                APLog.Print("briveBex", APLog.LogLevel.INFO, "SendPlayCgi() CMD=" + playInfo.Cmd);
                PlayCgiRet playStat = new PlayCgiRet();


                //倍速再生モードにより倍速CGIか通常CGIを送信
                var wkSmoothFastPlayCount = this._equipment.SmoothFastPlayCount;
                // Smooth mode needs smooth fast play enabled in the registry setting and a screen
                // count no higher than the equipment's smooth-play limit.
                if (smoothFastPlayModeReg != (int)SmoothFastPlayModeReg.ModeOff && screenNumber <= wkSmoothFastPlayCount)
                {
                    // Then either the 3D fisheye view must be hidden, or the suppression constant
                    // must lie within 0..120. If neither holds, smooth mode stays off.
                    if (!fish3DVisible || ((ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) >= 0
                    && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) <= 120)))
                    {
                        playInfo.SmoothMode = SMOOTH_MODE_ON;
                    }
                    else
                    {
                        playInfo.SmoothMode = SMOOTH_MODE_OFF;
                    }
                }
                else
                {
                    playInfo.SmoothMode = SMOOTH_MODE_OFF;
                }

                //初期化
                playInfo.CgiRet = false;
                // Results are reset before sending, so early exits (cancellation, Bad health,
                // exhausted retries) leave a failed request. SmoothMode is already set here, which
                // the AxStep setter needs.
                playInfo.Mode = -1;
                playInfo.AxStep = -1;

                // Bad health skips the send, but the HDD state is still reset and the HddActive
                // event still fires below.
                if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad)
                // HealthCheck NG直後のPlay動作不正動作対応
                {
                    try
                    {
                        // Becomes true only when a reply arrives that does not report HDD sleep.
                        // Only then are the reply values copied into playInfo.
                        bool wkHddSleepRetryOK = false;

                        string m_Parameter = string.Empty;
                        // The suffix is appended to the random-value argument of whichever CGI is
                        // chosen below.
                        if (playInfo.IsHddSleepReponse)
                        {
                            m_Parameter = HDD_SLEEP_RESPONSE_MODE;
                        }

                        // Serializes sends across threads, including STOP, which does not use the
                        // play semaphore. The retries and one-second sleeps all run inside the
                        // lock, but the cancel checks let a waiting STOP in within about a second.
                        lock (this._hdrctlLock)
                        {
                            // The retry count is read from configuration on each pass. A value of
                            // 0 or less sends nothing and leaves the request failed.
                            for (int loopCnt = 0; loopCnt < ConstantManager.Instance.GetAsInt("HddSleep_Retry"); loopCnt++)
                            {

                                // Cancel point before each attempt. STOP is exempt, so a stop is
                                // still sent after IsStopPlay was set.
                                if (playInfo.Cmd != PLAY_CMD_STOP)
                                {
                                    if (this._equipment.IsStopPlay)
                                    {
                                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() Canceled.(Point A)");
                                        wkHddSleepRetryOK = false;
                                        break;
                                    }
                                }

                                //CGIコネクションを用意する
                                HttpConnection httpConnection = new HttpConnection(this._equipment.HostName,
                                                                                    this._equipment.HttpPort,
                                                                                    this._equipment.ProxyName,
                                                                                    this._equipment.ProxyPort,
                                                                                    this._equipment.ProxySetting,
                                                                                    this._equipment.SslFlag,
                                                                                    true);

                                // _streamParam is a field and keeps its value between calls. It is
                                // recomputed only for PLAY, GOTOLAST and the go-to-date branch;
                                // other commands reuse the last value, starting with "OFF".
                                if (playInfo.Cmd == PLAY_CMD_PLAY || playInfo.Cmd == PLAY_CMD_GOTOLAST)
                                {
                                    //再生または最古画像再生コマンド
                                    if (this._equipment.SubStreamRec == false)
                                    {
                                        this._streamParam = SMOOTH_MODE_OFF;
                                    }
                                    else
                                    {
                                        if (st2 == true)
                                        {
                                            this._streamParam = SMOOTH_MODE_ON;
                                        }
                                        else
                                        {
                                            this._streamParam = SMOOTH_MODE_OFF;
                                        }
                                    }
                                }

                                //CGIコマンドを送信する
                                if (playInfo.Cmd != PLAY_CMD_GOTODATE && playInfo.Cmd != PLAY_CMD_JUMP && playInfo.Cmd != PLAY_CMD_BJUMP && playInfo.Cmd != PLAY_CMD_DIRECT_FF && playInfo.Cmd != PLAY_CMD_DIRECT_REW &&
                                    playInfo.Cmd != PLAY_CMD_FF && playInfo.Cmd != PLAY_CMD_REW && playInfo.Cmd != PLAY_CMD_PAUSE && playInfo.Cmd != PLAY_CMD_NEXTSKIP && playInfo.Cmd != PLAY_CMD_PREVSKIP)
                                {
                                    // Commands not routed elsewhere (PLAY, BPLAY, STOP, NEXTFRAME,
                                    // PREVFRAME and GOTOLAST) use the generic play CGI with stream
                                    // flag and frame date.
                                    playStat = (PlayCgiRet)CgiSender.Instance.CallCgi(httpConnection, "briveBex_PlayCmd_Cgi",
                                        this._equipment.Uid, playInfo.Cmd, this._streamParam,
                                        playInfo.FrameDate, CgiSender.GetRandomValue + m_Parameter);
                                }
                                // コマ送りの時は　”ＦＲｏ”みたなパラメータ加える。
                                else if (playInfo.Cmd == PLAY_CMD_DIRECT_FF || playInfo.Cmd == PLAY_CMD_DIRECT_REW)
                                {
                                    // Direct commands are sent under the plain FF or REW name,
                                    // plus the clamped DirectStep and the smooth mode.
                                    string logCMD = PLAY_CMD_FF;
                                    if (playInfo.Cmd == PLAY_CMD_DIRECT_REW)
                                    {
                                        logCMD = PLAY_CMD_REW;
                                    }

                                    playStat = (PlayCgiRet)CgiSender.Instance.CallCgi(httpConnection,
                                        "briveBex_PlayCmd_DirectStepCgi",
                                        this._equipment.Uid, logCMD, this._streamParam, Convert.ToString(playInfo.DirectStep), playInfo.FrameDate, playInfo.SmoothMode, CgiSender.GetRandomValue + m_Parameter);
                                }
                                else if (playInfo.Cmd == PLAY_CMD_FF || playInfo.Cmd == PLAY_CMD_REW || playInfo.Cmd == PLAY_CMD_PAUSE || playInfo.Cmd == PLAY_CMD_NEXTSKIP || playInfo.Cmd == PLAY_CMD_PREVSKIP)
                                {
                                    // Fast and position commands (FF, REW, PAUSE, NEXTSKIP and
                                    // PREVSKIP) use the fast CGI, which also carries the smooth
                                    // mode.
                                    playStat = (PlayCgiRet)CgiSender.Instance.CallCgi(httpConnection,
                                        "briveBex_PlayCmd_FastCgi",
                                        this._equipment.Uid, playInfo.Cmd, this._streamParam, playInfo.FrameDate, playInfo.SmoothMode, CgiSender.GetRandomValue + m_Parameter);
                                }
                                else
                                {
                                    //通常再生はst2
                                    if (this._equipment.SubStreamRec == false)
                                    {
                                        // The remaining commands are GOTODATE, JUMP and BJUMP.
                                        // They go through the go-to-date CGI with the stream flag
                                        // chosen from st2 and the SD search status.
                                        this._streamParam = SMOOTH_MODE_OFF;
                                    }
                                    else
                                    {
                                        if (st2 == true)
                                        {
                                            this._streamParam = SMOOTH_MODE_ON;
                                        }
                                        else
                                        {
                                            this._streamParam = SMOOTH_MODE_OFF;
                                        }
                                    }
                                    // For JUMP and BJUMP, FrameDate already has the interval
                                    // applied by GetFrameDate. For GOTODATE it is the date fixed
                                    // at construction.
                                    playStat = (PlayCgiRet)CgiSender.Instance.CallCgi(httpConnection, "briveBex_GoToDateCmd_Cgi",
                                        this._equipment.Uid, this._streamParam,
                                        playInfo.FrameDate, Convert.ToString((int)playInfo.SdData), CgiSender.GetRandomValue + m_Parameter);
                                }

                                // Any outcome other than an HDD-sleep reply without cancellation
                                // ends the loop after this attempt.
                                bool retry = true;

                                if (playStat != null)
                                {
                                    // Cancel point after a reply. A non-STOP command that was
                                    // cancelled is treated as failed even though the recorder
                                    // answered.
                                    if (playInfo.Cmd != PLAY_CMD_STOP && this._equipment.IsStopPlay)
                                    {
                                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() Canceled.(Point B)");
                                        retry = false;
                                    }
                                    else if (playStat.Sleep == 1)
                                    {

                                        // A sleep reply marks the equipment as sleeping and
                                        // notifies listeners before waiting and retrying the same
                                        // CGI.
                                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() HDD sleep.");

                                        // The sleep flag stays set while waiting and is cleared
                                        // after the loop, whatever the outcome.
                                        this._equipment.Status.Data.Sleep = true;
                                        this._equipment.FireNetworkErrorEvent(NetworkErrorStatus.HddSleep, LogOnResult.OK);

                                        // The first retry waits HddSleep_WaitOnce, the second
                                        // HddSleep_WaitTwice, and every later one
                                        // HddSleep_WaitThreeTimesLater.
                                        int waitTime = 1;
                                        if (loopCnt == 0)
                                        {
                                            waitTime = ConstantManager.Instance.GetAsInt(
                                                                        ConstantManager.ConsName_HddSleep_WaitOnce);
                                        }
                                        else if (loopCnt == 1)
                                        {
                                            waitTime = ConstantManager.Instance.GetAsInt(
                                                                ConstantManager.ConsName_HddSleep_WaitTwice);
                                        }
                                        else
                                        {
                                            waitTime = ConstantManager.Instance.GetAsInt(
                                                                ConstantManager.ConsName_HddSleep_WaitThreeTimesLater);
                                        }

                                        // The loop runs waitTime + 1 times with one-second sleeps.
                                        // For example, a configured 3 waits about 4 seconds. Each
                                        // second the cancel flag is checked for non-STOP commands.
                                        for (int wait = 0; wait <= waitTime; wait++)
                                        {
                                            System.Threading.Thread.Sleep(1000);

                                            if (playInfo.Cmd != PLAY_CMD_STOP)
                                            {
                                                if (this._equipment.IsStopPlay)
                                                {
                                                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() Canceled.(Point C)");
                                                    retry = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any non-sleep reply counts as success for the retry
                                        // loop. Whether the command itself succeeded comes from
                                        // CgiRet in the reply.
                                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() HDD ok.");
                                        retry = false;
                                        wkHddSleepRetryOK = true;
                                    }
                                }
                                else
                                {
                                    // A null reply ends the attempts at once, with no retry.
                                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() Connectinon error.");
                                    retry = false;
                                }

                                // The loop also ends when the retry limit is reached while the HDD
                                // is still asleep. The request is then left failed.
                                if (retry == false)
                                {
                                    break;
                                }
                            }
                        }

                        // Reply values are copied only after a good reply. Cancellation, a missing
                        // reply and exhausted retries all fall to the reset below.
                        if (wkHddSleepRetryOK)
                        {
                            playInfo.CgiRet = playStat.CgiRet;
                            playInfo.Mode = playStat.PlayMode;
                            playInfo.AxStep = playStat.Step;
                        }
                        else
                        {
                            // AxStep = -1 is stored as 1, so a failed request still carries step
                            // 1.
                            playInfo.CgiRet = false;
                            playInfo.Mode = -1;
                            playInfo.AxStep = -1;
                        }
                    }
                    catch (WebException ex)
                    {
                        // Other exception types are not caught here and propagate out of the
                        // lambda.
                        APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("PlayComponent.SendPlayCgi() ★WebException ex={0}", ex.Message));
                        //ネットワークエラー通知
                        this._equipment.Certificate_WebException_Error(ex);
                        playInfo.CgiRet = false;
                        playInfo.Mode = -1;
                        playInfo.AxStep = -1;
                    }

                    // Reached after every attempt that did not throw, success or not. It reports
                    // the HDD as active even when no sleep was seen.
                    this._equipment.Status.Data.Sleep = false;
                    this._equipment.FireNetworkErrorEvent(NetworkErrorStatus.HddActive, LogOnResult.OK);
                }
            };

            //HDDの切り替え時はAsyncで実行
            if (playInfo.IsHddSleepReponse)
            {
                // The worker-thread run lets the sleep waits pass without blocking the caller. The
                // Thread.Sleep calls occupy a pool thread instead.
                APLog.Print("briveBex", APLog.LogLevel.INFO, "SendPlayCgi() Async");
                await Task.Run(asyncPlayCgi);

                // Cancel point after the send: a non-STOP command cancelled while the CGI ran is
                // marked failed even if the reply was good.
                if (playInfo.Cmd != PLAY_CMD_STOP)
                {
                    if (this._equipment.IsStopPlay)
                    {
                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SendPlayCgi() Canceled.(Point D)");
                        playInfo.CgiRet = false;
                        playInfo.Mode = -1;
                        playInfo.AxStep = -1;
                    }
                }
            }
            //HDD切り替え中でない時はSync
            else
            {
                // Synchronous run: any HDD-sleep waits block the caller's thread.
                APLog.Print("briveBex", APLog.LogLevel.INFO, "SendPlayCgi() Sync");
                asyncPlayCgi();
            }
        }

        /// <summary>
        /// PlayModeを判定し、ActiveＸを各モードでプレイ
        /// </summary>
        /// <param name="activeX"></param>	ActiveＸ
        /// <param name="playInfo"></param>	プレイ情報
        private void AxStatusDecide(IVideoActiveX[] activeX, PlayInfo playInfo, int screenNumber)
        {
            // A PAUSE answered with frame pause sets _clearBuffer. The next AxPause then clears
            // the player buffers unconditionally.
            if ((playInfo.Mode == (int)PlayMode.PlayModeFramePause) && (playInfo.Cmd == PLAY_CMD_PAUSE))
            {
                this._clearBuffer = true;
            }
            else
            {
                this._clearBuffer = false;
            }

            // Read once and used by both fast-play branches below.
            var smoothFastPlayCount = this._equipment.SmoothFastPlayCount;

            // The recorder's returned mode drives the player. Unknown or -1 modes fall to default
            // and stop the players.
            switch (playInfo.Mode)
            {
                //ストップのとき
                case (int)PlayMode.PlayModeStop:
                    //再生停止
                    AxStopPlay(activeX);
                    break;
                //再生のとき
                case (int)PlayMode.PlayModeNormalPlay:
                    //プロパティセットは複数台同時再生が出来る暫定対応。よってこの文が必要。
                    if (activeX[0].Status != VideoActiveXStatus.Live)
                    {
                        //プロパティのセット
                        AxPlayPropertySet(activeX, playInfo.AxViewWidth, playInfo.AxViewHeigh, playInfo.AxMpeg4DecMode, screenNumber);
                    }
                    else
                    {
                        // Players that are not live get the full property setup first
                        // (AxPlayPropertySet). Live players only switch to forward normal view
                        // with the new step, skip count and decode mode.
                        for (int k = 0; k < activeX.Length; k++)
                        {
                            AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                            axWebMedia.ShowMode = (int)ShowMode.ShowModePlay;
                            axWebMedia.FastPlay = playInfo.AxStep;
                            axWebMedia.SmoothFastPlaySkip = this._equipment.GetSmoothFastPlaySkip(
                                        (int)axWebMedia.FastPlay, axWebMedia.SmoothFastPlay,
                                        activeX[k].SmoothFastPlaySkipModeReg, axWebMedia.RawImageWidth, axWebMedia.RawImageHeight);

                            // The decode mode is recalculated only when no frames are skipped.
                            // With skipping active it is set to 0.
                            axWebMedia.MPEG4DecMode = (axWebMedia.SmoothFastPlaySkip == 0) ? FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, activeX[k].Monitor, activeX[k].LayoutType, activeX[k].QuoridorType) : 0;
                        }
                    }
                    //再生スタート
                    AxStartPlay(activeX, playInfo, screenNumber);
                    break;
                //逆再生のとき
                case (int)PlayMode.PlayModeNormalBackPlay:
                    // Reverse normal play: every player is switched to reverse view with the
                    // returned step, then started.
                    for (int k = 0; k < activeX.Length; k++)
                    {
                        AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                        axWebMedia.ShowMode = (int)ShowMode.ShowModeBack;
                        axWebMedia.FastPlay = playInfo.AxStep;
                        axWebMedia.SmoothFastPlaySkip = this._equipment.GetSmoothFastPlaySkip(
                                    (int)axWebMedia.FastPlay, axWebMedia.SmoothFastPlay,
                                    activeX[k].SmoothFastPlaySkipModeReg, axWebMedia.RawImageWidth, axWebMedia.RawImageHeight);

                        axWebMedia.MPEG4DecMode = (axWebMedia.SmoothFastPlaySkip == 0) ? FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, activeX[k].Monitor, activeX[k].LayoutType, activeX[k].QuoridorType) : 0;
                    }
                    //再生スタート
                    AxStartPlay(activeX, playInfo, screenNumber);
                    break;
                //早送りのとき
                case (int)PlayMode.PlayModeFastForward:
                    // Fast forward: forward view plus the step multiplier. Smooth fast play per
                    // player follows the same rule SendPlayCgi used for the CGI.
                    for (int k = 0; k < activeX.Length; k++)
                    {
                        AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                        axWebMedia.ShowMode = (int)ShowMode.ShowModePlay;
                        axWebMedia.FastPlay = playInfo.AxStep;

                        //モード選択に依り、当整数を変更する
                        if (activeX[k].SmoothFastPlayModeReg != (int)SmoothFastPlayModeReg.ModeOff
                            && screenNumber <= smoothFastPlayCount)
                        {
                            // Smooth fast play is enabled when the fisheye 3D view is hidden or
                            // the suppression constant is within 0..120.
                            if (activeX[k]?.Fish3DVisible == false || ((ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) >= 0
                            && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) <= 120)))
                            {
                                axWebMedia.SmoothFastPlay = SMOOTH_FAST_PLAY_MODE_ON;
                            }
                            else
                            {
                                axWebMedia.SmoothFastPlay = SMOOTH_FAST_PLAY_MODE_OFF;
                            }
                        }
                        else
                        {
                            axWebMedia.SmoothFastPlay = SMOOTH_FAST_PLAY_MODE_OFF;
                        }

                        //カメラとコーデックが共に倍カメラ対応ならイベントを出す
                        if (activeX[k].SmoothFastPlayModeReg == (int)SmoothFastPlayModeReg.ModeDS20fps
                            && activeX[k].Fish3DVisible)
                        {
                            // For DS20fps players with the 3D view visible, FF at x4 without
                            // smooth play, or x2 with smooth play on, raises an event for that
                            // camera.
                            if (playInfo.Cmd == PLAY_CMD_DIRECT_FF || playInfo.Cmd == PLAY_CMD_FF)
                            {
                                // playInfo is already known to be non-null here, so the ?.
                                // operators only change how a null step would compare.
                                if (
                                (playInfo?.AxStep == 4
                                && axWebMedia != null && axWebMedia.SmoothFastPlay == (int)SmoothFastPlayMode.Off)
                                ||
                                (playInfo?.AxStep == 2
                                && axWebMedia != null && axWebMedia.SmoothFastPlay == (int)SmoothFastPlayMode.ON))
                                {
                                    this._equipment.FireNetworkErrorEvent(NetworkErrorStatus.DS20fpsAcceleratedPlay,
                                                                            LogOnResult.DomeCompatorCodec_NomalResolution,
                                                                            activeX[k].CameraId, true);
                                }
                            }
                        }

                        // The skip count depends on the new step and smooth mode, so it is
                        // computed after both are set.
                        axWebMedia.SmoothFastPlaySkip = this._equipment.GetSmoothFastPlaySkip(
                                    (int)axWebMedia.FastPlay, axWebMedia.SmoothFastPlay,
                                    activeX[k].SmoothFastPlaySkipModeReg, axWebMedia.RawImageWidth, axWebMedia.RawImageHeight);
                        axWebMedia.MPEG4DecMode = (axWebMedia.SmoothFastPlaySkip == 0) ? FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, activeX[k].Monitor, activeX[k].LayoutType, activeX[k].QuoridorType) : 0;

                        //イベント通知する画像は全て倍カメラ対応のカメラである場合
                        if ((activeX[k]?.Fish3DVisible ?? false)
                        && axWebMedia != null && axWebMedia.SmoothFastPlay == (int)SmoothFastPlayMode.ON
                        && ((ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) >= 0
                        && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) <= 120)))
                        {
                            // Applies the suppression constant as the maximum rate for smooth fast
                            // play on 3D fisheye players.
                            var rate = ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression);
                            ((Common.WebMediaActiveX)axWebMedia)?.SetSmoothFastPlaySuppressionMaxRate(rate);
                        }
                    }
                    AxStartPlay(activeX, playInfo, screenNumber);
                    break;
                //逆早送りのとき
                case (int)PlayMode.PlayModeBackFastForward:
                    // Reverse fast play mirrors the forward branch without the DS20fps event.
                    for (int k = 0; k < activeX.Length; k++)
                    {
                        AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                        axWebMedia.ShowMode = (int)ShowMode.ShowModeBack;
                        axWebMedia.FastPlay = playInfo.AxStep;

                        //モード選択に依り、当整数を変更する
                        if (activeX[k].SmoothFastPlayModeReg != (int)SmoothFastPlayModeReg.ModeOff
                            && screenNumber <= smoothFastPlayCount)
                        {
                            if (activeX[k]?.Fish3DVisible == false || ((ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) >= 0
                            && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) <= 120)))
                            {
                                axWebMedia.SmoothFastPlay = SMOOTH_FAST_PLAY_MODE_ON;
                            }
                            else
                            {
                                axWebMedia.SmoothFastPlay = SMOOTH_FAST_PLAY_MODE_OFF;
                            }
                        }
                        else
                        {
                            axWebMedia.SmoothFastPlay = SMOOTH_FAST_PLAY_MODE_OFF;
                        }

                        axWebMedia.SmoothFastPlaySkip = this._equipment.GetSmoothFastPlaySkip(
                                    (int)axWebMedia.FastPlay, axWebMedia.SmoothFastPlay,
                                    activeX[k].SmoothFastPlaySkipModeReg, axWebMedia.RawImageWidth, axWebMedia.RawImageHeight);
                        axWebMedia.MPEG4DecMode = (axWebMedia.SmoothFastPlaySkip == 0) ? FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, activeX[k].Monitor, activeX[k].LayoutType, activeX[k].QuoridorType) : 0;

                        //イベント通知する画像は全て倍カメラ対応のカメラである場合
                        if ((activeX[k]?.Fish3DVisible ?? false)
                        && axWebMedia != null && axWebMedia.SmoothFastPlay == (int)SmoothFastPlayMode.ON
                        && ((ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) >= 0
                        && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression) <= 120)))
                        {
                            var rate = ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_SmoothFastPlaySuppression);
                            ((Common.WebMediaActiveX)axWebMedia)?.SetSmoothFastPlaySuppressionMaxRate(rate);
                        }
                    }
                    AxStartPlay(activeX, playInfo, screenNumber);
                    break;
                //ポーズのとき
                case (int)PlayMode.PlayModeFramePause:
                    //コマ送り再生をする時
                    if ((playInfo.Cmd == PLAY_CMD_NEXTFRAME) || (playInfo.Cmd == PLAY_CMD_PREVFRAME))
                    {
                        // Frame pause shows a frame only for NEXTFRAME or PREVFRAME. A plain PAUSE
                        // leaves the players paused as AxPause left them.
                        for (int k = 0; k < activeX.Length; k++)
                        {
                            AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                            axWebMedia.FastPlay = playInfo.AxStep;
                            if (playInfo.Cmd == PLAY_CMD_NEXTFRAME)
                            {
                                axWebMedia.ShowMode = (int)ShowMode.ShowModePlay;
                            }
                            else
                            {
                                axWebMedia.ShowMode = (int)ShowMode.ShowModeBack;
                            }
                            axWebMedia.SmoothFastPlaySkip = this._equipment.GetSmoothFastPlaySkip(
                                        (int)axWebMedia.FastPlay, axWebMedia.SmoothFastPlay,
                                        activeX[k].SmoothFastPlaySkipModeReg, axWebMedia.RawImageWidth, axWebMedia.RawImageHeight);
                            axWebMedia.MPEG4DecMode = (axWebMedia.SmoothFastPlaySkip == 0) ? FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, activeX[k].Monitor, activeX[k].LayoutType, activeX[k].QuoridorType) : 0;
                        }
                        //フレーム送りをさせるメソッド
                        AxShowImage(activeX, playInfo);
                    }
                    // The players are not restarted for frame pause. AxShowImage shows a single
                    // image instead.
                    break;
                //その他
                default:
                    //再生停止
                    AxStopPlay(activeX);
                    break;
            }
        }

        /// <summary>
        /// 再生用のActiveXプロパティを設定
        /// </summary>
        private void AxPlayPropertySet(IVideoActiveX[] activeX, int axViewWidth, int axViewHeight, int axMpeg4DecMode, int screenNumber)
        {
            // Configures each player for recorder playback: codec, audio, stream path, proxy, pull
            // URLs, decode size, decoder types and buffering.
            for (int k = 0; k < activeX.Length; k++)
            {
                AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                //////画質を指定
                int wkCompType = this._equipment.ImageFormat[activeX[k].CameraId];

                // The codec follows the equipment's per-camera image format table.
                switch (wkCompType)
                {
                    case (int)ImageFormatMode.ImageModeMPEG4:   //MPEG4
                        axWebMedia.ImageFormat = (int)Imageformat.Mpeg4;
                        break;
                    case (int)ImageFormatMode.ImageModeH264:    //H264
                        axWebMedia.ImageFormat = (int)Imageformat.H264;
                        break;
                    case (int)ImageFormatMode.ImageModeHevc265: //HEVC/H265
                        axWebMedia.ImageFormat = (int)Imageformat.Hevc265;
                        break;
                    case (int)ImageFormatMode.ImageModeKipling:
                        axWebMedia.ImageFormat = (int)Imageformat.MpegC2;
                        break;
                    // A format not listed here throws ArgumentException and stops the setup of
                    // this and any later players.
                    default:
                        throw new System.ArgumentException("CompressType");
                }

                // Always the auto rate adjust mode.
                axWebMedia.RateEstimateMode = (int)RateEstimateMode.AutoRateAdjustMode;  //固定

                short ch = activeX[k].ChannelNo;

                // Audio starts off and is enabled only when the screen supports audio and the
                // equipment has audio enabled.
                axWebMedia.AudioMode = (int)AudioModeType.AudioOFF;
                HsSecurity wkHs = new HsSecurity();
                // The audio URL carries the session UID and the channel, and is then passed
                // through GetParamUri.
                if (activeX[k].AudioPossibleScreen && this._equipment.AudioSetting)
                {
                    axWebMedia.AudioMode = (int)AudioModeType.AudioPullBlank;
                    axWebMedia.HTTPPullUrl = _equipment.SSLString
                        + "://" + this._equipment.ConvertedHostName + "/cgi-bin/playaudio.cgi?UID="
                        + this._equipment.Uid + "&" + "CAM=" + ch;
                    // GetParamUri is applied after the URL is built, and the same is done for the
                    // JPEG, MPEG4 and H.264 URLs.
                    axWebMedia.HTTPPullUrl = wkHs.GetParamUri(axWebMedia.HTTPPullUrl);
                    axWebMedia.Mute = activeX[k].MuteLevel;
                    axWebMedia.Volume = activeX[k].VolumeLevel;
                    axWebMedia.VoiceBitRate = 0;    //AS4000用
                }

                // StreamMode1 keeps the control's current path. Other modes append a suffix to the
                // path the control already holds.
                if (activeX[k].StreamType == (int)StreamMode.StreamMode1)
                {
                    //default 
                }
                else
                {
                    var camType = activeX[k].StreamType;

                    // StreamMode3 selects stream_2. StreamMode2 and any other value select
                    // stream_1.
                    switch (camType)
                    {
                        case (int)StreamMode.StreamMode2:
                            axWebMedia.RTSPPathName = axWebMedia.RTSPPathName + "/stream_1";
                            break;
                        case (int)StreamMode.StreamMode3:
                            axWebMedia.RTSPPathName = axWebMedia.RTSPPathName + "/stream_2";
                            break;
                        default:
                            axWebMedia.RTSPPathName = axWebMedia.RTSPPathName + "/stream_1";
                            break;
                    }
                }

                // Without a proxy, access is direct. With one, HTTP-only access through the
                // converted proxy name and port is used.
                axWebMedia.HttpPort = this._equipment.HttpPort;
                if (!this._equipment.ProxySetting)
                {
                    axWebMedia.AccessType = (int)AccessType.AccessTypeDirect;
                }
                else
                {
                    axWebMedia.AccessType = (int)AccessType.AccessTypeHttpOnly;
                    axWebMedia.ProxyName = this._equipment.ConvertedProxyName;
                    axWebMedia.ProxyPort = this._equipment.ProxyPort;
                }
                // Continuous reconnection. RetryTime sets the gap between attempts.
                axWebMedia.RetryCount = (int)RetryCount.RetryCountContinue; //MPEG4画像の再接続するかどうか設定
                axWebMedia.RetryTime = 10; //MPEG4画像の再接続間隔
                axWebMedia.TransMethod = (int)TransMethod.TransMethodTCP;
                axWebMedia.ShowMode = (int)ShowMode.ShowModePlay;
                // Reset to forward normal play. AxStatusDecide overwrites this for the other
                // modes.
                axWebMedia.FastPlay = (int)PlayMode.PlayModeNormalPlay;

                //実際の機種依存子によりスム─ズ倍速再生
                axWebMedia.SmoothFastPlaySkip = this._equipment.GetSmoothFastPlaySkip(
                            (int)axWebMedia.FastPlay, axWebMedia.SmoothFastPlay,
                            activeX[k].SmoothFastPlaySkipModeReg, axWebMedia.RawImageWidth, axWebMedia.RawImageHeight);

                //////URL設定
                // 静止画も設定必要
                axWebMedia.JPEGPullUrl = String.Format(_equipment.SSLString
                    + "://{0}/cgi-bin/camera.cgi?UID={1}&CAM={2}", this._equipment.ConvertedHostName, this._equipment.Uid,
                        activeX[k].ChannelNo);
                // The JPEG, MPEG4 and H.264 URLs share the same camera CGI form with UID and
                // channel.
                axWebMedia.JPEGPullUrl = wkHs.GetParamUri(axWebMedia.JPEGPullUrl);
                 
                // MPEG4/H.264/HEVC/H265の場合
                axWebMedia.MPEG4PullUrl = String.Format(_equipment.SSLString
                    + "://{0}/cgi-bin/camera.cgi?UID={1}&CAM={2}",
                    this._equipment.ConvertedHostName, this._equipment.Uid,
                    activeX[k].ChannelNo);
                axWebMedia.MPEG4PullUrl = wkHs.GetParamUri(axWebMedia.MPEG4PullUrl);

                axWebMedia.H264PullUrl = String.Format(_equipment.SSLString
                    + "://{0}/cgi-bin/camera.cgi?UID={1}&CAM={2}", this._equipment.ConvertedHostName, this._equipment.Uid,
                    activeX[k].ChannelNo);
                axWebMedia.H264PullUrl = wkHs.GetParamUri(axWebMedia.H264PullUrl);

                // Recorder-type and rate settings are fixed values for this component.
                axWebMedia.RecorderType = (int)RecorderType.RecorderType2;
                axWebMedia.MaxViewRate = (int)MaxViewRate.Max;

                axWebMedia.MPEG4DecMode = (int)MPEG4DecMode.PacketMPEG4;
                axWebMedia.MPEG4ViewMode = (int)MPEG4ViewMode.ReSize;
                axWebMedia.RecordGapTime = 10 * 1000;  //msec
                axWebMedia.UseRecordGapEvent = (int)UseRecordGapEvent.Use;

                // Electronic zoom is set to the recorder maximum only when dot-by-dot is off.
                if (activeX[k].DotByDotMode != (int)DotByDotMode.DotByDotOn)
                {
                    axWebMedia.EleZoom = (int)ElecreZoom.RecorderZoomMax;
                }

                // Used only by the dot-by-dot size calculation. It becomes Jpeg2000 for the
                // ImageModeKipling format.
                DecodeSizeCalculation.ImageFormat wkImageFormat;
                wkImageFormat = DecodeSizeCalculation.ImageFormat.ImageModeMPEG4;

                if (wkCompType == (int)ImageFormatMode.ImageModeKipling)
                {
                    //JPEG 2000
                    wkImageFormat = DecodeSizeCalculation.ImageFormat.ImageModeJpeg2000;
                }
                // The decode size is chosen in order: dot-by-dot within the panel limit uses the
                // calculated size; a single screen (or 3 screens with Aspect_Time and a non-Multi
                // corridor) uses the large square size; everything else uses the CIF table.
                if (activeX[0].DotByDotMode == (Int32)DotByDotMode.DotByDotOn && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_DotByDot_PanelNumber) >= screenNumber)
                {   //ドットバイドットの場合、依存コーデックの最大解像度を設定

                    axWebMedia.MPEG4DecWidth = DecodeSizeCalculation.GetDecWidth(screenNumber,
                                            DecodeSizeCalculation.DotByDot.DotByDotOn, activeX[k].LayoutType,
                                                activeX[k].QuoridorType, wkImageFormat);
                    axWebMedia.MPEG4DecHeight = DecodeSizeCalculation.GetDecHeight(screenNumber,
                                            DecodeSizeCalculation.DotByDot.DotByDotOn, activeX[k].LayoutType,
                                                activeX[k].QuoridorType, wkImageFormat);
                }
                else if (screenNumber == 1 ||
                            (screenNumber == 3 && activeX[k].LayoutType == AreaLayoutType.Aspect_Time &&
                                activeX[k].QuoridorType != AreaQuoridorType.Multi))
                {   //自由配置に変更されたので、4:3/16:9の判断を無くす
                    // Large square decode, raised further below if the enhanced decode mode is
                    // available.
                    axWebMedia.MPEG4DecWidth = 2992;
                    axWebMedia.MPEG4DecHeight = 2992;

                    int wkEnableMode;
                    if (wkCompType == (int)ImageFormatMode.ImageModeKipling)
                    {
                        wkEnableMode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DecodeMode");
                    }
                    else
                    {
                        wkEnableMode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DecodeMode");
                    }
                    // The larger size needs all of: the enhanced decode mode in the registry, an
                    // OS version at least the configured one, a 64-bit OS, and enough visible
                    // memory.
                    if (wkEnableMode == (int)DecodeModeKind.EnhancedMode
                        && ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString(
                            ConstantManager.ConsName_QSVEnableVersion)) >= 1
                        && Environment.Is64BitOperatingSystem
                        && ConstantManager.Instance.CheckTotalVisibleMemorySize(
                            ConstantManager.Instance.GetAsString(ConstantManager.ConsName_EnhancedModeEnableMemory)) >= 1)
                    {
                        axWebMedia.MPEG4DecWidth = 4000;
                        axWebMedia.MPEG4DecHeight = 4000;
                    }
                }
                else
                {
                    //CIFデコード設定
                    axWebMedia.MPEG4DecWidth = 1280;
                    // Default CIF size. Screen count 2 and the Multi and 16:9 cases below override
                    // it.
                    axWebMedia.MPEG4DecHeight = 960;
                    // Two screens use a square decode size. The other layouts depend on the
                    // corridor and layout type.
                    if (screenNumber == 2)
                    {
                        axWebMedia.MPEG4DecWidth = 2048;
                        axWebMedia.MPEG4DecHeight = 2048;
                    }
                    else
                    {
                        // Screen counts 3–7 with a Multi corridor use the portrait size. The
                        // listed Aspect_Time counts use the landscape size, and all others keep
                        // the default.
                        if ((screenNumber == 3 || screenNumber == 4 || screenNumber == 5 || screenNumber == 6 || screenNumber == 7) &&
                            activeX[k].QuoridorType == AreaQuoridorType.Multi)
                        {   //16:9⇒4:3回転の場合
                            axWebMedia.MPEG4DecWidth = 1280;
                            axWebMedia.MPEG4DecHeight = 1920;
                        }
                        else if ((screenNumber == 4)
                            || (screenNumber == 7 && activeX[k].LayoutType == AreaLayoutType.Aspect_Time &&
                                activeX[k].QuoridorType != AreaQuoridorType.Multi)
                            || (screenNumber == 10 && activeX[k].LayoutType == AreaLayoutType.Aspect_Time)
                            || (screenNumber == 13 && activeX[k].LayoutType == AreaLayoutType.Aspect_Time))
                        {   //16:9の場合
                            axWebMedia.MPEG4DecWidth = 1920;
                            axWebMedia.MPEG4DecHeight = 1280;
                        }
                    }
                }

                //解像度毎のデコード速度計算
                axWebMedia.MPEG4DecMode = FrameRateCalculation.GetMpeg4DecModeForRecorder(screenNumber, activeX[k].Monitor, activeX[k].LayoutType, activeX[k].QuoridorType);

                // G726 ADPCM音声再生先HealthCheckURL
                axWebMedia.AudioHealthCheckUrl = "";
                // HealthCheckURL
                axWebMedia.HealthCheckUrl = "";
                // 送信サイド用HealthCheckURL
                axWebMedia.SendHealthCheckUrl = "";
                // DST Host
                axWebMedia.DstHost = "";
                // RTP/TCP録画用送信要求URL
                axWebMedia.RTPStartSendUrl = "";
                // RTP/TCP録画用送信中断要求URL
                axWebMedia.RTPStopSendUrl = "";
                // RTP録画用送信中断要求URL
                axWebMedia.RTPStopUrl = "";
                // RTP録画用送信要求URL
                axWebMedia.RTPUrl = "";
                // 送信側待ち受けポート
                axWebMedia.MyPortString = PORT_RECORDER;
                // 送信側待ち受けポート(音声用)
                axWebMedia.AudioMyPortString = PORT_RECORDER;


                //★ネットワークマイク連動設定
                if (this._equipment.AudioSetting)
                {
                    //音声はコンパネをOnにしたらNetMicを使う
                    if (((WebMediaActiveX)axWebMedia).AudioPossibleScreen &&
                            this._equipment.MicInfo[activeX[k].CameraId].CheckNetworkMicLinkageCamera()
                        && this._equipment.ImageFormat[activeX[k].CameraId] != (int)ImageFormatMode.ImageModeMPEG4
                        && activeX[k].UsedNetworkMic == false)
                    {
                        // Network mic linking happens at most once per player, guarded by
                        // UsedNetworkMic. It needs an audio-capable screen, a mic linked to the
                        // camera, and a non-MPEG4 format.
                        activeX[k].UsedNetworkMic = true;
                        this._equipment.MicInfo[activeX[k].CameraId].SetNetworkMicCommon(axWebMedia);
                        ExtractionAudioManager.Instance.ClearExtractionAudio(activeX[k]);
                        ExtractionAudioManager.Instance.SetPrevNoiseReduction(activeX[k], activeX[k].CameraId);
                    }
                }

                ((Common.WebMediaActiveX)axWebMedia).ClearFishEyeDecodeMaxRate();
                // Decoder types come from the camera's display and base catalog names, and the
                // buffer count then follows from the H.264 decoder type.
                axWebMedia.H264DecoderType = (short)DecodeSizeCalculation.GetH264DecoderType(
                                this._equipment.CameraDispCatalogName[activeX[k].CameraId], screenNumber, activeX[k].LayoutType,
                                this._equipment.CameraBaseCatalogName[activeX[k].CameraId]);
                axWebMedia.HEVCDecoderType = (short)DecodeSizeCalculation.GetH265DecoderType(
                                this._equipment.CameraDispCatalogName[activeX[k].CameraId],
                                this._equipment.CameraBaseCatalogName[activeX[k].CameraId]);
                // The buffer count depends on the decoder type set on the previous line, so the
                // order matters.
                axWebMedia.DecodeBufferCount = DecodeSizeCalculation.GetDecodeBufferCount(
                                screenNumber, axWebMedia.MPEG4FluctionCtrl, axWebMedia.H264DecoderType, this._equipment.InternetModeSetting);
                // Outside internet mode, 4K cameras and multi-sensor or radar cameras use
                // configured receive wait times. All others use the calculated value.
                if (this._equipment.InternetModeSetting == false &&
                    this._equipment.CameraCatalogName[activeX[k].CameraId] == DifferenceCenter.Asx.Setting.DiModel.ModelCAMERA_4K2K)
                {
                    axWebMedia.ReceiveWaitTime = ConstantManager.Instance.GetAsInt(
                        ConstantManager.ConsName_4K2KCameraReceiveBufferTime);
                }
                else if (this._equipment.InternetModeSetting == false &&
                        (this._equipment.CameraCatalogName[activeX[k].CameraId] == DifferenceCenter.Asx.Setting.DiModel.ModelMULTISENSOR_CAMERA
                        || this._equipment.CameraCatalogName[activeX[k].CameraId] == DifferenceCenter.Asx.Setting.DiModel.ModelRADAR))
                {
                    axWebMedia.ReceiveWaitTime = ConstantManager.Instance.GetAsInt(
                        ConstantManager.ConsName_MultiSensorCameraReceiveBufferTime);
                }
                else
                {
                    axWebMedia.ReceiveWaitTime = DecodeSizeCalculation.GetReceiveWaitTime(
                            screenNumber, axWebMedia.MPEG4FluctionCtrl, axWebMedia.H264DecoderType, this._equipment.InternetModeSetting);
                }

                // Logs the decode and buffering choices per player.
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxPlayPropertySet() 画面数：" + screenNumber +
                        ", H264DecoderType = " + axWebMedia.H264DecoderType +
                        ", MPEG4FluctionCtrl=" + axWebMedia.MPEG4FluctionCtrl);
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxPlayPropertySet() DecodeBufferCount = " + axWebMedia.DecodeBufferCount);
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxPlayPropertySet() ReceiveWaitTime = " + axWebMedia.ReceiveWaitTime);
            }
        }

        /// <summary>
        /// 画像表示開始
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="playInfo"></param>
        private void AxStartPlay(IVideoActiveX[] activeX, PlayInfo playInfo, int screenNumber)
        {
            // Starts playback on every player: SSL and cipher setup for start-type commands, one
            // synchronous frame fetch each, then a single common start date so that all players
            // begin in step.
            string wkNextFrameDate;

            for (int k = 0; k < activeX.Length; k++)
            {
                ((WebMediaActiveX)activeX[k]).SleepChkTime = 0;
                // For fisheye decoding, a fit mode of 0 is changed to 2 before fetching.
                if (activeX[k].FishEyeDecodeEnabled == 1 && activeX[k].ImageFitToControl == 0)
                {
                    activeX[k].ImageFitToControl = 2;
                }

                //netwayの開始時刻をログに残す
                int wkCurrentTime = Environment.TickCount;
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent ActiveX NextImageSync Start!");

                // (Play，GotoDate，GotoLast)
                if (playInfo.Cmd == PLAY_CMD_PLAY || playInfo.Cmd == PLAY_CMD_GOTODATE
                    || playInfo.Cmd == PLAY_CMD_GOTOLAST)
                {   // ＳＳＬ対応
                    // For equipment of child type "Camera", SSL is decided per camera from
                    // SslList, and cameras missing from the list keep their current scheme.
                    // Otherwise the equipment's own SSL flag applies to all.
                    if (this._equipment.ChildType == "Camera")
                    {
                        if (this._equipment.SslList.ContainsKey(activeX[k].CameraId))
                        {
                            // Bit 0 of the SSL policy mode decides whether certificate errors are
                            // reported or ignored when RTSPS is used.
                            if (this._equipment.SslList[activeX[k].CameraId])
                            {
                                ((Common.WebMediaActiveX)activeX[k]).IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? (int)IgnoreSSLErrorMode.NOTIgnore : (int)IgnoreSSLErrorMode.Ignore;
                                ((Common.WebMediaActiveX)activeX[k]).RTSPScheme = (int)RTSPScheme.RTSPSchemeRTSPS;
                                ((Common.WebMediaActiveX)activeX[k]).RTSPSchemeAudio = (int)RTSPSchemeAudio.RTSPSchemeRTSPS;
                            }
                            else
                            {
                                ((Common.WebMediaActiveX)activeX[k]).IgnoreSSLError = (int)IgnoreSSLErrorMode.NOTIgnore;
                                ((Common.WebMediaActiveX)activeX[k]).RTSPScheme = (int)RTSPScheme.RTSPSchemeRTSP;
                                ((Common.WebMediaActiveX)activeX[k]).RTSPSchemeAudio = (int)RTSPSchemeAudio.RTSPSchemeRTSP;
                            }
                        }
                    }
                    else
                    {
                        // The equipment-wide flag selects RTSPS or RTSP for both video and audio.
                        if (_equipment.SslFlag)
                        {
                            ((Common.WebMediaActiveX)activeX[k]).IgnoreSSLError = (CgiSender.Instance.SslPlocyMode & 1) == 1 ? (int)IgnoreSSLErrorMode.NOTIgnore : (int)IgnoreSSLErrorMode.Ignore;
                            ((Common.WebMediaActiveX)activeX[k]).RTSPScheme = (int)RTSPScheme.RTSPSchemeRTSPS;
                            ((Common.WebMediaActiveX)activeX[k]).RTSPSchemeAudio = (int)RTSPSchemeAudio.RTSPSchemeRTSPS;
                        }
                        else
                        {
                            ((Common.WebMediaActiveX)activeX[k]).IgnoreSSLError = (int)IgnoreSSLErrorMode.NOTIgnore;
                            ((Common.WebMediaActiveX)activeX[k]).RTSPScheme = (int)RTSPScheme.RTSPSchemeRTSP;
                            ((Common.WebMediaActiveX)activeX[k]).RTSPSchemeAudio = (int)RTSPSchemeAudio.RTSPSchemeRTSP;
                        }
                    }
                    ((Common.WebMediaActiveX)activeX[k]).SDRecorderMode = (short)OperationMode.NormalMode;

                    // CMA対応 IPの場合は未設定のためスキップ
                    if (_equipment.CipherList.ContainsKey(activeX[k].CameraId))
                    {
                        // An encrypted camera gets its key only when one is stored. An unencrypted
                        // one gets an empty password, and cameras missing from CipherList are left
                        // alone.
                        if (_equipment.CipherList[activeX[k].CameraId])
                        {
                            if (_equipment.CipherKeyList.ContainsKey(activeX[k].CameraId))
                            {
                                ((Common.WebMediaActiveX)activeX[k]).SetAESPassword(
                                    _equipment.CipherKeyList[activeX[k].CameraId]);
                            }
                        }
                        else
                        {
                            ((Common.WebMediaActiveX)activeX[k]).SetAESPassword("");
                        }
                    }
                }

                //次の映像を取得する
                ((AxWebMedia)activeX[k].AxHost).NextImageSync();
                // NextImageSync is called for every player, whatever the command, so each one has
                // a next frame date for the merge below.
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent ActiveX NextImageSync End!");

                //netwayのコネクトにかかった時間級ログに残す
                int wkConnectTime = Environment.TickCount - wkCurrentTime;

                // Logs the TickCount difference as the fetch time in milliseconds.
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + " NextImageSyncメソッド実行時間 " + wkConnectTime + "msec");
            }

            //次の映像の日時取得(全ActiveXでの中一番過去の日時)
            wkNextFrameDate = GetNextFrameDate(activeX, playInfo);
            // The players are started only when the CGI succeeded, and all at the merged date. For
            // example, forward play starts everyone at the earliest next frame.
            if (playInfo.CgiRet)
            {
                for (int k = 0; k < activeX.Length; k++)
                {
                    //魚眼補正の解除
                    if (activeX[k].FishEyeDecodeEnabled == 1)
                    {
                        // Fisheye crop is turned off before starting.
                        this._equipment.SetFishEyeCrop((WebMediaActiveX)activeX[k], false, false);
                    }
                    //再生開始
                    ((Common.WebMediaActiveX)activeX[k]).IsRecordGap = RecordStatus.NOT_RecordGap;
                    ((Common.WebMediaActiveX)activeX[k]).OutputWebMediaProperty();
                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxStartPlay() webvideo.StartPlay() Start");
                    ((Common.WebMediaActiveX)activeX[k].AxHost).StartPlayEx(wkNextFrameDate, this._equipment.CameraDispCatalogName[activeX[k].CameraId]);
                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxStartPlay() webvideo.StartPlay() End");

                    //非切断状態にする
                    this._equipment.HealthCheckResult = HealthCheckStatus.Good;
                    //ステータスをライブ(ほんとうは再生)にする
                    activeX[k].Status = VideoActiveXStatus.Live;

                    // Same dot-by-dot rule as after initialization: on for all within the panel
                    // limit, otherwise any player left on is switched off.
                    if (activeX[0].DotByDotMode == (Int32)DotByDotMode.DotByDotOn && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_DotByDot_PanelNumber) >= screenNumber)
                    {
                        activeX[k].DotByDot = (int)DifferenceCenter.Asx.Setting.DiDotByDot.ON;
                    }
                    else if (activeX[k].DotByDot == (int)DifferenceCenter.Asx.Setting.DiDotByDot.ON)
                    {
                        //ドットバイドット禁止の機器が存在する場合
                        activeX[k].DotByDot = (int)DifferenceCenter.Asx.Setting.DiDotByDot.OFF;
                    }

                    // Camera operation settings (zoom, drag zoom, VMD) are applied only in
                    // single-screen layout.
                    if (screenNumber == 1)
                    {
                        // Requires control permission, or the equipment's setting that skips this
                        // check.
                        if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_CONTROL) || _equipment.ElZoomNoPermissionCheck == 1)
                        {
                            if (activeX[0].DotByDotMode != (Int32)DotByDotMode.DotByDotOn)
                            {
                                bool wkCameraOperable = false;

                                //ライブモニタかつカメラのライブモニタPTZ可否設定：可の場合
                                if (activeX[k].Monitor == (int)Monitor.LiveMonitor_Camera || ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_LiveMonitorPTZEnable) != 0)
                                {
                                    //シーケンスではない場合
                                    if (activeX[k].Sequence == false)
                                    {
                                        // Fish3D NA以上の機種またはQ-IBK,QBEの場合
                                        if (ConstantManager.Lineup == ConstantManager.ModelLineup.LINEUP_NA   // Fish3D機種
                                            || (ConstantManager.Lineup == ConstantManager.ModelLineup.LINEUP_Q   // QIBK,QBE
                                            && ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_ASM20PTZEnable) != 0) // カタログ設定Y
                                            )
                                        {   //FishEyeReceiveMode = -1の場合 カメラ操作可能
                                            // Operation is allowed only when FishEyeReceiveMode is
                                            // below NotReceiving, after the monitor, sequence and
                                            // lineup checks.
                                            if (activeX[k].FishEyeReceiveMode < (int)FishEyeReceiveMode.NotReceiving)
                                            {
                                                APLog.Print("briveBex", APLog.LogLevel.INFO, "LiveComponent.StartLive() カメラ操作可能");
                                                //エレゾーム有効
                                                activeX[k].FixedEleZoomEnable = true;
                                                //ドラッグズーム有効
                                                activeX[k].DragZoomEnable = true;
                                                //VMD有効
                                                ((AxWebMedia)((Common.WebMediaActiveX)activeX[k]).AxHost).VmdEnable = (int)VmdEnableMode.Valid;
                                                //エリア最大設定
                                                if (ConstantManager.Lineup == ConstantManager.ModelLineup.LINEUP_Q)
                                                {
                                                    ((AxWebMedia)((Common.WebMediaActiveX)activeX[k]).AxHost).VMDAreaMax = (int)VMDAreaMax.QBE;    //QIBK/QBE　２個まで
                                                }
                                                else
                                                {
                                                    ((AxWebMedia)((Common.WebMediaActiveX)activeX[k]).AxHost).VMDAreaMax = (int)VMDAreaMax.IJKNA; //IK/Nは1個まで
                                                }
                                                // Without this flag, the branch below disables VMD
                                                // and drag zoom for non-fisheye-decode players.
                                                wkCameraOperable = true;
                                            }
                                        }
                                    }
                                }
                                //カメラ操作不可の場合
                                if (!wkCameraOperable)
                                {
                                    // Logged when the player cannot be operated.
                                    APLog.Print("briveBex", APLog.LogLevel.INFO, "LiveComponent.StartLive() カメラ操作不可");
                                    //魚眼補正モード
                                    if (activeX[k].FishEyeDecodeMode == 0)
                                    {
                                        //VMD無効
                                        ((AxWebMedia)((Common.WebMediaActiveX)activeX[k]).AxHost).VmdEnable = (int)VmdEnableMode.Invalid;
                                        //ドラッグズーム無効
                                        activeX[k].DragZoomEnable = false;
                                    }
                                }
                                //VMDのPatternを上書きする，これを記載しないと値が保持されず既存の設定が失われてしまう
                                ((AxWebMedia)((Common.WebMediaActiveX)activeX[k]).AxHost).SetVMDAreaPattern((int)VmdMask.None, (int)VmdStatus.On, (int)VmdStatus.Off, (int)VmdStatus.Off);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 映像表示
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="playInfo"></param>
        private static void AxShowImage(IVideoActiveX[] activeX, PlayInfo playInfo)
        {
            // Shows one frame for a NEXTFRAME or PREVFRAME reply. Each player fetches its next
            // image, and only players whose next frame time equals the merged time are drawn, so
            // channels stay aligned.
            string wkNextFrameDate;

            // For NEXTFRAME, the line step is temporarily set from PcMorInfoManager and restored
            // right after the fetch.
            for (int k = 0; k < activeX.Length; k++)
            {
                //50/100インターレースの時
                int wkLineStep = 0;

                //ｆｒａｍｅ送り再生の場合	Dext5 対応　
                if (playInfo.Cmd == PLAY_CMD_NEXTFRAME)
                {
                    //射影変換を強制的に「１ステップ」にする
                    wkLineStep = ((AxWebMedia)(Common.WebMediaActiveX)activeX[k]).PCMORLinestep;
                    ((AxWebMedia)(Common.WebMediaActiveX)activeX[k]).PCMORLinestep = PcMorInfoManager.Instance.GetValueToInt("SetNextFrameLineStep");
                }

                //取得
                ((AxWebMedia)activeX[k].AxHost).NextImageSync();

                //フレーム送り再生の場合
                if (playInfo.Cmd == PLAY_CMD_NEXTFRAME)
                {
                    //射影変換を元に戻す
                    ((AxWebMedia)(Common.WebMediaActiveX)activeX[k]).PCMORLinestep = wkLineStep;
                }
            }

            //次の映像の日時取得(全ActiveXでの中一番現在に近い日時)
            wkNextFrameDate = GetNextFrameDate(activeX, playInfo);

            // For example, in forward stepping, a channel whose next frame is 200 ms later than
            // the earliest one is not drawn this time.
            for (int k = 0; k < activeX.Length; k++)
            {
                AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;

                // Players with no next frame date are skipped.
                if (!string.IsNullOrEmpty(axWebMedia.NextFrameDate))
                {
                    DateTime wkCompFrameDate = AsDateTime.GetDateTimeFromString(axWebMedia.NextFrameDate, false);

                    //GMTに変換
                    wkCompFrameDate = ChangeGMT(wkCompFrameDate, axWebMedia.NextFrameTimeZone);
                    string wkNextFrameDate2 = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}:{6:D3}",
                        wkCompFrameDate.Year, wkCompFrameDate.Month, wkCompFrameDate.Day, wkCompFrameDate.Hour, wkCompFrameDate.Minute, wkCompFrameDate.Second, wkCompFrameDate.Millisecond);
                    // Exact string match down to the millisecond, using the same format as
                    // GetNextFrameDate.
                    if (wkNextFrameDate == wkNextFrameDate2)
                    {
                        //再生開始
                        ((Common.WebMediaActiveX)axWebMedia)?.ShowImageEx();
                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent ShowImage (CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + ")");
                    }
                }
            }
        }

        /// <summary>
        /// 再生停止
        /// </summary>
        /// <param name="activeX"></param>
        private static void AxStopPlay(IVideoActiveX[] activeX)
        {
            // Stops each player, clears its image, and resets its status to Normal with no
            // recording gap.
            for (int k = 0; k < activeX.Length; k++)
            {
                AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxStopPlay() axWebMedia.StopPlay() Start");
                ((Common.WebMediaActiveX)axWebMedia).StopPlayEx();
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.AxStopPlay() axWebMedia.StopPlay() End");
                ((Common.WebMediaActiveX)axWebMedia).ClearVideoImage();


                //ステータスをOFFにする
                activeX[k].Status = VideoActiveXStatus.Normal;
                ((Common.WebMediaActiveX)activeX[k]).IsRecordGap = RecordStatus.NOT_RecordGap;
            }
        }

        /// <summary>
        /// 映像表示停止
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="playInfo"></param>
        private void AxPause(IVideoActiveX[] activeX, PlayInfo playInfo)
        {
            // Pauses every player and records the last played time. Buffers are cleared unless the
            // command can continue from them. Afterwards the merged current frame date is stored
            // in playInfo, which GOTODATE and GOTOLAST ignore.
            for (int k = 0; k < activeX.Length; k++)
            {
                AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;

                //netwayの開始時刻をログに残す
                int wkCurrentTime = Environment.TickCount;

                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent ActiveX Pause Start!");
                // Pause保持アドレス
                if (this._equipment.HealthCheckResult == HealthCheckStatus.Good &&
                    !string.IsNullOrEmpty(this._equipment.Uid))
                {
                    // LastTimePlay is updated only while health is Good and a UID exists.
                    activeX[k].LastTimePlay = activeX[k].FrameDate;
                }
                ((Common.WebMediaActiveX)axWebMedia).PauseEx();
                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent ActiveX Pause End!");

                //netwayのコネクトにかかった時間級ログに残す
                int wkConnectTime = Environment.TickCount - wkCurrentTime;

                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + " Pauseメソッド実行時間 " + wkConnectTime + "msec");

                // Buffers are kept only when _clearBuffer is false and the command is one of
                // three: NEXTFRAME during forward normal play, PREVFRAME during reverse normal
                // play, or PAUSE while the recorder is not frame-paused. Every other case clears
                // them.
                if (this._clearBuffer ||
                    (!((playInfo.Cmd == PLAY_CMD_NEXTFRAME) && (axWebMedia.ShowMode == (int)ShowMode.ShowModePlay) && (axWebMedia.FastPlay == (int)PlayMode.PlayModeNormalPlay)) &&
                     !((playInfo.Cmd == PLAY_CMD_PREVFRAME) && (axWebMedia.ShowMode == (int)ShowMode.ShowModeBack) && (axWebMedia.FastPlay == (int)PlayMode.PlayModeNormalPlay)) &&
                     !((playInfo.Cmd == PLAY_CMD_PAUSE) && (this._equipment.Status.Data.PlayMode != (int)PlayMode.PlayModeFramePause))))
                {
                    //バッファクリアメソッド
                    axWebMedia.ClearBuffer();

                }
            }

            //再生情報の日時取得(全ActiveXでの中一番過去の日時)
            playInfo.FrameDate = GetFrameDate(activeX, playInfo, IgnoreBlackImage(activeX));

            //スキップ再生の場合画像クリア
            if ((playInfo.Cmd == PLAY_CMD_NEXTSKIP) || (playInfo.Cmd == PLAY_CMD_PREVSKIP) || (playInfo.Cmd == PLAY_CMD_JUMP) || (playInfo.Cmd == PLAY_CMD_BJUMP) || (playInfo.Cmd == PLAY_CMD_GOTODATE) || (playInfo.Cmd == PLAY_CMD_GOTOLAST))
            {
                // Position-changing commands clear the shown image, because the next frame comes
                // from a different time.
                for (int k = 0; k < activeX.Length; k++)
                {
                    ((Common.WebMediaActiveX)activeX[k].AxHost).ClearVideoImage();
                }
            }
        }

        /// <summary>
        /// 黒画像を無視するか？
        /// </summary>
        /// <param name="activeX"></param>
        /// <returns>true:無視する,false:無視しない。</returns>
        private static bool IgnoreBlackImage(IVideoActiveX[] activeX)
        {
            // Returns true only when every player is in a recording gap. Any normal player, or an
            // empty array, gives false.
            bool wkFlag = false;
            for (int k = 0; k < activeX.Length; k++)
            {
                // The loop stops at the first player not in a gap.
                if (((Common.WebMediaActiveX)activeX[k]).IsRecordGap == RecordStatus.RecordGap)
                {
                    wkFlag = true;
                }
                else
                {
                    wkFlag = false;
                    break;
                }
            }
            return wkFlag;
        }

        /// <summary>
        /// CGI送信用の日時取得を行う(全ActiveXでの中一番過去の日時)
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="playInfo"></param>
        /// <returns></returns>
        private static string GetFrameDate(IVideoActiveX[] activeX, PlayInfo playInfo, bool ignoreBlackImage)
        {
            // Builds the current position sent to the recorder: each player's frame date in GMT,
            // shifted for jumps, formatted as yyMMddHHmmss plus milliseconds, and merged across
            // players.
            string wkFrameDate = null;

            try
            {
                for (int k = 0; k < activeX.Length; k++)
                {
                    AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;

                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + " ActiveX FrameDate = " + axWebMedia.FrameDate + "(CMD:" + playInfo.Cmd + ")");

                    //日付変更時対応
                    if (!string.IsNullOrEmpty(axWebMedia.FrameDate))
                    {
                        // Unless all players are in a gap, players inside a gap are left out, so
                        // black frames do not set the position.
                        if (ignoreBlackImage == false)
                        {
                            if (((Common.WebMediaActiveX)activeX[k]).IsRecordGap != RecordStatus.NOT_RecordGap)
                            {
                                APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " IsRecordGap = " + ((Common.WebMediaActiveX)activeX[k]).IsRecordGap);
                                continue;
                            }
                        }

                        //戻り値になる日付作成
                        DateTime wkCompFrameDate = AsDateTime.GetDateTimeFromString(axWebMedia.FrameDate, true);

                        //GMTに変換
                        wkCompFrameDate = ChangeGMT(wkCompFrameDate, axWebMedia.FrameTimeZone);

                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + " ActiveX FrameDate(GMT) = " + wkCompFrameDate + "(CMD:" + playInfo.Cmd + ")");

                        //ジャンプ時間の加減算
                        if (playInfo.Cmd == PLAY_CMD_JUMP)
                        {
                            // JUMP moves forward by the interval, BJUMP backward.
                            wkCompFrameDate = wkCompFrameDate.Add(playInfo.Interval);
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent JumpTime = " + wkCompFrameDate + "(Interval = " + playInfo.Interval + ")");
                        }
                        else if (playInfo.Cmd == PLAY_CMD_BJUMP)
                        {
                            wkCompFrameDate = wkCompFrameDate.Subtract(playInfo.Interval);
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent BJumpTime = " + wkCompFrameDate + "(Interval = " + playInfo.Interval + ")");
                        }

                        // The two-digit year makes all strings the same length, so string
                        // comparison orders them by time within a century.
                        string wkNextFrameDate2 = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}",
                            wkCompFrameDate.Year, wkCompFrameDate.Month,
                            wkCompFrameDate.Day, wkCompFrameDate.Hour,
                            wkCompFrameDate.Minute, wkCompFrameDate.Second);
                        // FrameMsec is formatted with at least two digits.
                        wkNextFrameDate2 = wkNextFrameDate2.Remove(0, 2) + axWebMedia.FrameMsec.ToString("00");
                        // The first valid player sets the value. Later ones are merged through
                        // CompareFrameDate.
                        if (string.IsNullOrEmpty(wkFrameDate))
                        {
                            wkFrameDate = wkNextFrameDate2;
                        }
                        else
                        {
                            // The direction is taken from the player being merged: reverse view
                            // keeps the smaller date, forward view the larger.
                            SetPlayIndicator("FrameDate", playInfo, axWebMedia.ShowMode);
                            wkFrameDate = CompareFrameDate(wkNextFrameDate2, wkFrameDate, playInfo);
                        }
                    }
                }

                //日付取得失敗時はデフォルト日時
                if (string.IsNullOrEmpty(wkFrameDate))
                {
                    // If no player had a usable date, DEFAULT_TIMEF is sent.
                    wkFrameDate = DEFAULT_TIMEF;
                }
            }
            catch (ArgumentException ex)
            {
                // A parse failure for any player discards the whole result and falls back to
                // DEFAULT_TIMEF.
                APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("PlayComponent.GetFrameDate() ★ArgumentException ex={0}", ex.Message));
                //日付取得失敗時はデフォルト日時
                wkFrameDate = DEFAULT_TIMEF;
            }

            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CGI送信用FrameDate = " + wkFrameDate + "(CMD:" + playInfo.Cmd + " 機器ID:" + activeX[0].EquipmentId + ")");

            return wkFrameDate;
        }

        /// <summary>
        /// CGI送信用の日時取得を行う(全ActiveXでの中一番未来の日時)
        /// </summary>
        /// <param name="activeX"></param>
        /// <param name="playInfo"></param>
        /// <returns></returns>
        private static string GetNextFrameDate(IVideoActiveX[] activeX, PlayInfo playInfo)
        {
            // Merges the players' next frame dates in GMT, formatted as yyyy/MM/dd HH:mm:ss:fff.
            // The result is passed to StartPlayEx or compared in AxShowImage.
            string wkNextFrameDate = null;

            try
            {
                for (int k = 0; k < activeX.Length; k++)
                {
                    AxWebMedia axWebMedia = (AxWebMedia)activeX[k].AxHost;

                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + " ActiveX NextFrameDate = " + axWebMedia.NextFrameDate + "(CMD:" + playInfo.Cmd + ")");

                    //日付変更時対応
                    if (!string.IsNullOrEmpty(axWebMedia.NextFrameDate))
                    {
                        // Each player's time zone is applied before merging, so players in
                        // different zones compare correctly.
                        DateTime wkCompFrameDate = AsDateTime.GetDateTimeFromString(axWebMedia.NextFrameDate, false);

                        //GMTに変換
                        wkCompFrameDate = ChangeGMT(wkCompFrameDate, axWebMedia.NextFrameTimeZone);

                        string wkNextFrameDate2 = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}:{6:D3}",
                            wkCompFrameDate.Year, wkCompFrameDate.Month, wkCompFrameDate.Day,
                            wkCompFrameDate.Hour, wkCompFrameDate.Minute, wkCompFrameDate.Second, wkCompFrameDate.Millisecond);

                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent CH:" + activeX[k].ChannelNo + " 機器ID:" + activeX[k].EquipmentId + " ActiveX NextFrameDate(GMT) = " + wkNextFrameDate2 + "(CMD:" + playInfo.Cmd + ")");

                        // The first date found becomes the starting value.
                        if (string.IsNullOrEmpty(wkNextFrameDate))
                        {
                            wkNextFrameDate = wkNextFrameDate2;
                        }
                        else
                        {
                            // The direction comes from the returned mode: reverse play, reverse
                            // fast play, or PREVFRAME under frame pause keep the larger date;
                            // everything else keeps the smaller one.
                            SetPlayIndicator("NextFrameDate", playInfo, axWebMedia.ShowMode);
                            wkNextFrameDate = CompareFrameDate(wkNextFrameDate2, wkNextFrameDate, playInfo);
                        }
                    }
                }

                //どれも該当データがない時はnullに変更
                if (string.IsNullOrEmpty(wkNextFrameDate))
                {
                    // Turns an empty string into null as well, so callers get either a date or
                    // null.
                    wkNextFrameDate = null;
                }
            }
            catch (ArgumentException ex)
            {
                APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("PlayComponent.GetNextFrameDate() ★ArgumentException ex={0}", ex.Message));

                wkNextFrameDate = null;
            }

            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent StartPlay用NextFrameDate = " + wkNextFrameDate + "(CMD:" + playInfo.Cmd + " 機器ID:" + activeX[0].EquipmentId + ")");

            return wkNextFrameDate;
        }

        /// <summary>
        /// ローカル日時をGMTに変換する
        /// </summary>
        /// <param name="frameDate"></param>
        /// <param name="timeZone"></param>
        /// <returns></returns>
        private static DateTime ChangeGMT(DateTime frameDate, int timeZone)
        {
            // Converts using the given time zone and returns the GMT value.
            return AsDateTime.FromLocalTime(frameDate, timeZone, false).Gmt;
        }

        /// <summary>
        /// 再生インジケータの設定
        /// -評価で大きい値を最新と判定するのか小さい値を最新と判定するのか
        /// </summary>
        /// <param name="str"></param>
        /// <param name="playInfo"></param>
        /// <param name="showMode"></param>
        private static void SetPlayIndicator(string str, PlayInfo playInfo, int showMode)
        {
            // The "FrameDate" tag decides by the player's show mode. Any other tag decides by the
            // recorder mode and command.
            if (str == "FrameDate")
            {
                if (showMode == (int)ShowMode.ShowModeBack)
                {
                    playInfo.Indicator = true;
                }
                else
                {
                    playInfo.Indicator = false;
                }
            }
            else
            {
                // Reverse modes keep the later date, so the merged next frame is the one closest
                // to the present.
                if (((playInfo.Mode == (int)PlayMode.PlayModeNormalBackPlay)) ||
                    ((playInfo.Mode == (int)PlayMode.PlayModeBackFastForward)) ||
                    ((playInfo.Mode == (int)PlayMode.PlayModeFramePause) && (playInfo.Cmd == PLAY_CMD_PREVFRAME)))
                {
                    playInfo.Indicator = false;
                }
                else
                {
                    playInfo.Indicator = true;
                }
            }
        }

        /// <summary>
        /// インジケータに従った日付比較処理
        /// </summary>
        /// <param name="frameDate"></param>
        /// <param name="compareFrameDate"></param>
        /// <param name="playInfo"></param>
        /// <returns></returns>
        private static string CompareFrameDate(string frameDate, string compareFrameDate, PlayInfo playInfo)
        {
            // Returns the earlier of the two when Indicator is true, otherwise the later. For
            // example, "…03" and "…05" with Indicator true give "…03".
            string wkCompFrameDate = compareFrameDate;

            // Equal strings keep compareFrameDate.
            if (playInfo.Indicator)
            {
                if (compareFrameDate.CompareTo(frameDate) > 0)       //小さい値を採用
                {
                    wkCompFrameDate = frameDate;
                }
            }
            else
            {
                if (compareFrameDate.CompareTo(frameDate) < 0)       //大きい値を採用
                {
                    wkCompFrameDate = frameDate;
                }
            }
            return wkCompFrameDate;
        }

        /// <summary>
        /// AxiS／F黒画像時対応再生
        /// </summary>
        /// <param name="activeX"></param>
        public void SkipBlackImage(IVideoActiveX[] activeX)
        {
            // Skips over black (recording-gap) frames. It polls every player's next frame date,
            // and if all players are in a gap, it restarts them together at the merged next date.
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage()");

            if (activeX == null)
            {
                throw new ArgumentNullException("activeX");
            }
            // Only the equipment ID is checked here. Channel numbers are not validated.
            for (int k = 0; k < activeX.Length; k++)
            {
                if (this._equipment.EquipmentId != activeX[k].EquipmentId)
                {
                    throw new System.ArgumentException("機器IDと一致しないActiveXが渡されました。");
                }
            }

            //初期化
            bool hit = false;
            // Equal to DateTime.MinValue, which GetSkipBlackImageNextFrameDate treats as "no date
            // yet".
            DateTime compareFrameDate = new DateTime(1, 1, 1);
            string nextFrameDate = null;
            string[] wkNextFrameDate2 = new string[activeX.Length];
            bool iSecondFrameDateOK = false;

            #region 黒映像のループ
            //映像が取れるまでやる
            //カメラの映像送信スループットにより撮影期間が長くかかる時想定により全体のループ回数を可変化させる
            var retryCount = ConstantManager.Instance.GetAsInt(ConstantManager.ConsName_GetNextFrameDateRetry);
            // The pass count scales with the configured retry count. For example, a retry count of
            // 3 gives up to 61 passes with 60 sleeps of 50 ms. A retry count of 0 gives a single
            // pass.
            int wkLoopMax = 20 * retryCount;
            // compareFrameDate and the flags carry over between passes, so dates from earlier
            // passes stay in the merge.
            for (int loop = 0; loop <= wkLoopMax; loop++)
            {
                for (int i = 0; i < activeX.Length; i++)
                {
                    //AxWebMediaの初期化
                    WebMediaActiveX axWebMedia =
                        (WebMediaActiveX)activeX[i];

                    //次のフレームの日時を取得
                    wkNextFrameDate2[i] = ((AxWebMedia)axWebMedia).NextFrameDate;

                    // A player without a next date marks the pass for retry. A player with a date
                    // counts only if it is in a gap.
                    if (!string.IsNullOrEmpty(wkNextFrameDate2[i]))
                    {
                        // 黒画像の時のみデータ取得
                        if (axWebMedia.IsRecordGap != RecordStatus.NOT_RecordGap)
                        {
                            hit = true;
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage_compareFrameDate(" + compareFrameDate.AddHours(9).ToString() + ":" + compareFrameDate.Millisecond.ToString() + "," + wkNextFrameDate2[i] + ")");
                            compareFrameDate = GetSkipBlackImageNextFrameDate(compareFrameDate, wkNextFrameDate2[i],
                                                 ((AxWebMedia)axWebMedia).NextFrameTimeZone, ((AxWebMedia)axWebMedia).ShowMode);
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage_compareFrameDate(" + compareFrameDate.AddHours(9).ToString() + ":" + compareFrameDate.Millisecond.ToString() + ")");
                        }
                        else
                        {
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage_noSkip(" + i + ":cur=" + axWebMedia.FrameDate.LocalTime.ToString() + ":" + ((AxWebMedia)axWebMedia).FrameMsec.ToString() + ",next=" + wkNextFrameDate2[i] + ")");
                            // A single player outside a gap cancels the skip entirely and ends
                            // polling.
                            hit = false;
                            iSecondFrameDateOK = false;
                            break;
                        }
                    }
                    else
                    {
                        // iSecondFrameDateOK is not cleared at the start of a pass. Once set,
                        // polling continues until a non-gap player appears or the pass limit is
                        // reached.
                        iSecondFrameDateOK = true;
                        if (axWebMedia.FrameDate != null)
                        {
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage_nonextfamedate(" + i + ":cur=" + axWebMedia.FrameDate.LocalTime.ToString() + ",next=null)");
                        }
                        else
                        {
                            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage_nonextfamedate(" + i + ":cur=null ,next=null)");
                        }
                    }

                }

                // If no player lacked a next date, the result is final and polling ends.
                if (iSecondFrameDateOK == false)
                {
                    break;
                }

                // No sleep after the last pass.
                if (loop < wkLoopMax)
                {
                    APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage_Retry(:" + loop + ")");
                    System.Threading.Thread.Sleep(SLEEP_INTERVAL);
                }
            }
            #endregion ---黒映像のループ-----------------------------------

            // Only players with a next date in the final pass are paused and restarted. The others
            // are left as they were.
            if (hit)
            {
                for (int k = 0; k < activeX.Length; k++)
                {
                    if (!string.IsNullOrEmpty(wkNextFrameDate2[k]))
                    {
                        //ポーズ
                        ((Common.WebMediaActiveX)activeX[k]).PauseEx();
                    }
                }

                // Same format as GetNextFrameDate, so StartPlayEx receives a consistent string.
                nextFrameDate = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}:{6:D3}",
                    compareFrameDate.Year, compareFrameDate.Month, compareFrameDate.Day,
                    compareFrameDate.Hour, compareFrameDate.Minute, compareFrameDate.Second, compareFrameDate.Millisecond);

                // Before restarting, the gap flag is cleared and fisheye crop turned off.
                for (int k = 0; k < activeX.Length; k++)
                {
                    WebMediaActiveX axWebMedia = (WebMediaActiveX)activeX[k];

                    if (!string.IsNullOrEmpty(wkNextFrameDate2[k]))
                    {
                        //魚眼補正の解除
                        if (activeX[k].FishEyeDecodeEnabled == 1)
                        {
                            //魚眼補正コーデック使用面
                            if (activeX[k].ImageFitToControl == 0)
                            {
                                activeX[k].ImageFitToControl = 2;
                            }
                            this._equipment.SetFishEyeCrop((WebMediaActiveX)activeX[k], false, false);
                        }
                        //再生開始
                        axWebMedia.IsRecordGap = RecordStatus.NOT_RecordGap;
                        axWebMedia.OutputWebMediaProperty();

                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage() webvideo.StartPlay() Start");
                        axWebMedia.StartPlayEx(nextFrameDate, this._equipment.CameraDispCatalogName[activeX[k].CameraId]);
                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.SkipBlackImage() webvideo.StartPlay() End");
                        APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent 黒画スキップ用NextFrameDate = " + nextFrameDate + "(機器ID:" + activeX[k].EquipmentId + " CH:" + activeX[k].ChannelNo + ")");
                    }
                }
            }
        }

        /// <summary>
        /// 自動スキップ再生の次のフレーム日時を取得する
        /// </summary>
        /// <param name="compareFrameDate"></param>
        /// <param name="nextFrameDate"></param>
        /// <param name="timeZone"></param>
        private static DateTime GetSkipBlackImageNextFrameDate(DateTime compareFrameDate, string nextFrameDate, int timeZone, int showMode)
        {
            //日付変更時対応
            DateTime wkCompFrameDate = AsDateTime.GetDateTimeFromString(nextFrameDate, false);

            //GMTに変換
            wkCompFrameDate = ChangeGMT(wkCompFrameDate, timeZone);

            // The first date seen is taken as is.
            if (DateTime.MinValue == compareFrameDate)
            {
                compareFrameDate = wkCompFrameDate;
            }
            else
            {
                //順方向は一番過去の日時を採用する
                if (showMode != (int)ShowMode.ShowModeBack)
                {
                    // In forward view the earliest next frame wins, so no channel skips past its
                    // own next image.
                    if (compareFrameDate > wkCompFrameDate)
                    {
                        compareFrameDate = wkCompFrameDate;
                    }
                }
                //逆方向は一番未来の日時を採用する
                else
                {
                    // In reverse view the latest wins. Each player's own show mode decides the
                    // rule as its date is merged.
                    if (compareFrameDate < wkCompFrameDate)
                    {
                        compareFrameDate = wkCompFrameDate;
                    }
                }
            }

            return compareFrameDate;
        }

        /// <summary>
        /// ＳＤＣＬＥＡＲ
        /// </summary>
        private void SendSdClearCgi()
        {
            // The SD-clear CGI is sent only with health not Bad and a UID present. Its reply is
            // not read, and only WebException is handled.
            if (this._equipment.HealthCheckResult != HealthCheckStatus.Bad && !string.IsNullOrEmpty(this._equipment.Uid))
            // HealthCheck NG直後のPlay動作不正動作対応
            {
                try
                {
                    //CGIコネクションを用意する
                    HttpConnection httpConnection = new HttpConnection(this._equipment.HostName,
                                                                        this._equipment.HttpPort,
                                                                        this._equipment.ProxyName,
                                                                        this._equipment.ProxyPort,
                                                                        this._equipment.ProxySetting,
                                                                        this._equipment.SslFlag,
                                                                        true);

                    //CGIコマンドを送信する
                    CgiSender.Instance.CallCgi(httpConnection, "briveBex_SDClear_Cgi",
                        this._equipment.Uid, CgiSender.GetRandomValue);
                }
                catch (WebException ex)
                {
                    APLog.Print("briveBex", APLog.LogLevel.WARN, string.Format("PlayComponent ex={0}", ex.Message));
                    //ネットワークエラー通知
                    this._equipment.Certificate_WebException_Error(ex);
                }
            }
        }

        /// <summary>
        /// コマ送り（早送り）再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="directStep">directステップ数</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool DirectFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, int sdStream, int sdDstType)
        {
            // Direct fast forward sends FF with an explicit step through the direct-step CGI. The
            // sdStream and sdDstType arguments are not read.
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.DirectFastPlay()");
            // Direct-ﾌｧｽﾄ/Direct-早戻し共通
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_DIRECT_FF);
            // Clamped to 1..7 by the setter: for example 0 becomes 1 and 9 becomes 7.
            playInfo.DirectStep = directStep;
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// コマ送り（早送り）再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="directStep">directステップ数</param>
        /// <param name="screenNumber">画面数</param>
        public bool DirectFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber, int sdStream, int sdDstType)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.DirectFastPlay()");
            // Direct-ﾌｧｽﾄ/Direct-早戻し共通
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_DIRECT_FF);
            playInfo.DirectStep = directStep;
            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// コマ戻し（早戻し）再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="directStep">directステップ数</param>
        /// <param name="screenNumber">画面数</param>
        /// <param name="shareMemName">共有メモリ名</param>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="memMutex">共有メモリにアクセスする時に必要なミューテックス</param>
        public bool DirectBackFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex)
        {
            // Direct rewind sends REW with the clamped step, scheduled in the background like the
            // other shared-memory commands.
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.DirectBackFastPlay()");
            // Direct-ﾌｧｽﾄ/Direct-早戻し共通
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_DIRECT_REW);
            playInfo.DirectStep = directStep;
            return DecideOperation(activeX, playInfo, shareMemName, areaNo, memMutex, screenNumber);
        }

        /// <summary>
        /// コマ戻し（早戻し）再生
        /// </summary>
        /// <param name="activeX">ActiveXへの参照</param>
        /// <param name="directStep">directステップ数</param>
        /// <param name="screenNumber">画面数</param>
        public bool DirectBackFastPlay(IVideoActiveX[] activeX, int directStep, int screenNumber)
        {
            APLog.Print("briveBex", APLog.LogLevel.INFO, "PlayComponent.DirectBackFastPlay()");
            // Direct-ﾌｧｽﾄ/Direct-早戻し共通
            PlayInfo playInfo = new PlayInfo(PLAY_CMD_DIRECT_REW);
            playInfo.DirectStep = directStep;
            return DecideOperation(activeX, playInfo, screenNumber);
        }

        /// <summary>
        /// 倍数増やし用
        /// </summary>
        /// <returns></returns>
        public bool StepUp()
        {
            //実装予定なし
            return false;
        }

        /// <summary>
        /// 倍数減らし用
        /// </summary>
        public bool StepDown()
        {
            //実装予定なし
            return false;
        }
        #endregion

        /// <summary>
        /// リカバリー再生
        /// </summary>
        /// <returns></returns>
        public bool StartRecoveryPlay(IVideoActiveX[] activeX, int screenNumber, SharedMemoryName shareMemName, int areaNo, Mutex memMutex, bool st2 = false)
        {
            // 通常再生コールへ
            return StartPlay(activeX, screenNumber, shareMemName, areaNo, memMutex, 0, 0, st2);
        }

        /// <summary>
        /// 破棄されていないActiveXの配列を取得する
        /// </summary>
        /// <param name="activeX"></param>
        private IVideoActiveX[] GetNotDisposedActiveX(IVideoActiveX[] activeX)
        {
            // Returns a new array holding the players whose host control is not disposed, in their
            // original order. The result may be empty.
            List<IVideoActiveX> list = new List<IVideoActiveX>();
            foreach (var ax in activeX)
            {
                if (!ax.AxHost.IsDisposed)
                {
                    list.Add(ax);
                }
            }

            // The caller's array is left unchanged. Callers replace their local variable with the
            // result.
            return list.ToArray();
        }
    }
}
