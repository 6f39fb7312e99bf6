using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CommonControlEvent;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvEdgeRecordingNtyData;
using ImageAreaUC = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// メイン画面クラス(本体部)
    /// </summary>
    public class SdControl : WcfCall
    {
        #region 構造体及び列挙子

        /// <summary>
        /// TabControlのView変更クラス
        /// </summary>
        public enum FACETAB
        {
            /// <summary>警報表示タブ用</summary>
            Alarm = 0,
            /// <summary>警報検索タブ用</summary>
            AlarmSearch,
            /// <summary>一致検索タブ用</summary>
            FaceSearch,
            /// <summary>印刷タブ用</summary>
            Report,
            /// <summary>Know Who検索タブ用</summary>
            Knowwho
        }

        /// <summary>画像IDX用列挙子</summary>
        public enum MainFrmImageIdx
        {
            /// <summary>
            /// Every member has an explicit value, so reordering or inserting members leaves each
            /// existing index unchanged; a new entry needs its own unused number.
            /// </summary>
            imgIdxTab01CamOn          = 0,      // Camタブ カメラ有効
            imgIdxTab01CamOff         = 1,      // Camタブ カメラ無効
            imgIdxTab02HddOn          = 2,      // HDDタブ HDD有効
            imgIdxTab02HddOff         = 3,      // HDDタブ HDD無効
            imgIdxTab02SdOn           = 4,      // HDDタブ SD有効
            imgIdxTab02SdOff          = 5,      // HDDタブ SD無効
            imgIdxTab01NoneOff        = 6,      // Camタブ 機器接続無効
            imgIdxTab02NoneOff        = 7,      // HDDタブ 機器接続無効
            imgIdxOpenpanelOpen       = 8,      // OpenPanel-Open
            imgIdxOpenpanelClose      = 9,      // OpenPanel-Close
            imgIdxTittleAsm200        = 10,     // タイトル表示-ASM200
            imgIdxTittleAsm200Demo    = 11,     // タイトル表示-ASM200+Demo
            imgIdxTittleAsm200DemoOption
                                      = 12,     // タイトル表示-ASM200+Demo+Option
            imgIdxT4                  = 13,     //4分割
            imgIdxT16a                = 14,     //16分割a（網掛けなし）
            imgIdx3StaLive            = 15,     // 3State 再生（トップボタン）
            imgIdx3StaPlay            = 16,     // 3State 再生（トップボタン）
            imgIdx3StaPlay2           = 17,     // 3State 再生（透過あり）
            imgIdx3StaFf              = 18,     // 3State 早送り（トップボタン）
            imgIdx3StaFf2             = 19,     // 3State 早送り（透過あり）
            imgIdx3StaPause           = 20,     // 3State 一時停止（トップボタン）
            imgIdxsdPlay              = 21,     // SD再生（トップボタン）
            imgIdxsdPlay2             = 22,     // SD再生（透過あり）
            imgIdxsdFf                = 23,     // SD早送り（トップボタン）
            imgIdxsdFf2               = 24,     // SD早送り（透過あり）
            imgIdxsdPause             = 25,     // SD一時停止（トップボタン）
            imgIdx3StaStep0           = 26,     // 3State コマ送り 0時間
            imgIdx3StaStep1           = 27,     // 3State コマ送り 1時間
            imgIdx3StaStep2           = 28,     // 3State コマ送り 2時間
            imgIdx3StaStep3           = 29,     // 3State コマ送り 3時間
            imgIdx3StaStep4           = 30,     // 3State コマ送り 4時間
            imgIdx3StaStep5           = 31,     // 3State コマ送り 5時間
            imgIdx3StaStep6           = 32,     // 3State コマ送り 6時間
            imgIdx3StaStep7           = 33,     // 3State コマ送り 7時間
            imgIdx3StaCopyOff         = 34,     // 3State ファイルコピー(暗く表示)
            imgIdx3StaCopy            = 35,     // 3State ファイルコピー(明るく表示)
            imgIdx3StaDeleOff         = 36,     // 3State ファイルデリート(暗く表示)
            imgIdx3StaDele            = 37,     // 3State ファイルデリート(明るく表示)
            imgIdx3StaRecOff          = 38,     // 3State レコーディングスタート(暗く表示)
            imgIdx3StaRec01           = 39,     // 3State レコーディングスタート(明るく表示)
            imgIdxALMg                = 40,     //ALM消灯
            imgIdxALM                 = 41,     //ALM点灯
            imgIdxERRg                = 42,     //ERR消灯
            imgIdxERR                 = 43,     //ERR点灯
            imgIdxSDblue              = 44,     //SD-R/W消灯
            imgIdxSDred               = 45,     //SD-R/W点灯
            imgIdx3Sta                = 46,     // 3State再生
            imgIdx3DateAm             = 47,     // 3Stateデート(AM)
            imgIdx3DatePm             = 48,     // 3Stateデート(PM)
            imgIdxMic                 = 49,     // Mic on
            imgIdxMicMute             = 50,     // Mic off
            imgIdxMicMuteg            = 51,     // Mic off(暗く表示)
            imgIdxSound               = 52,     // Sp on
            imgIdxSoundMute           = 53,     // Sp off
            imgIdxSoundMuteg          = 54,     // Sp off(暗く表示)
            imgIdxT0901               = 55,     // デバッグモード 展開中
            imgIdxT0902               = 56,     // デバッグモード 展開済み
            imgIdx3StaBuffOff         = 57,     // 3State機器キャッシュ講習(暗く表示)
            imgIdx3StaBuff            = 58      // 3State機器キャッシュ講習(明るく表示)
        }

        /// <summary>
        /// マイク用列挙子
        /// </summary>
        public enum SoundState
        {
            On       = 0,     //オン
            Mute     = 1      //ミュート
        }
        #endregion

        #region const宣言
        private const int   SEARCH_NUM                              = 100;             // スキャンサーバーの検索最大数
        private const int   WM_SETREDRAW                            = 0x000B;
        private const int   DEF_PREALM_TIME                         = 5;
        private const string      COMMAND_TYPE_CAMERA_SDDOWNLOAD    = "SDMemoryCardOperation";              // コマンド種別(CAMERAのSDメモリカード操作コマンド)
        private const string      COMMAND_TYPE_CAMERA_SDCGIDOWNLOAD = "SDMemoryCardCgiOperation";           // コマンド種別(CAMERAのSDメモリカード操作コマンド)
        private const string      COMMAND_TYPE_CAMERA_SDLIVE        = "Live";                               // コマンド種別(CAMERAのSDメモリカード操作コマンド)
        private const string      COMMAND_TYPE_CAMERAINFO           = "CameraInfo";                         // コマンド種別(CAMERAのSDメモリカード情報取得コマンド)
        private const string      COMMAND_TYPE_EQUIPMENTINFO        = "EquipmentInfo";                      // コマンド種別(機器状態情報取得コマンド)
        /// <summary>
        /// -16 is the Win32 GWL_STYLE index, under which GetWindowLong and SetWindowLong read and
        /// write a window's style bits such as WS_VISIBLE and WS_CLIPSIBLINGS.
        /// </summary>
        private const int         GWL_STYLE                         = (-16);
        /// <summary>
        /// Window style bits are given in decimal; the hex values are in the trailing comments.
        /// </summary>
        private const int         WS_VISIBLE                        = 268435456;   //0x10000000
        private const int         WS_CLIPSIBLINGS                   = 67108864;    //0x04000000
        /// <summary>
        /// SW_HIDE, SW_SHOW and SW_SHOWNA are nCmdShow values for NativeMethods.ShowWindow.
        /// </summary>
        private const int         SW_HIDE                           = 0;             //非表示
        private const int         SW_SHOW                           = 5;             //表示
        private const int         SW_SHOWNA                         = 8;             //表示(アクティブにならない)
        /// <summary>
        /// As the hWndInsertAfter argument of SetWindowPos, -1 places a window above all
        /// non-topmost windows; TOPMOST_FLAGS keeps its size and position, so only the z-order
        /// changes.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST                 = new IntPtr(-1);
        private const uint        SWP_NOSIZE                        = 0x0001;
        private const uint        SWP_NOMOVE                        = 0x0002;
        private const uint        TOPMOST_FLAGS                     = SWP_NOMOVE | SWP_NOSIZE;
        private const string      COMMAND_TYPE_HTTP_DOWNLOAD        = "HttpDownload";                       // コマンド種別(SD情報取得コマンド)
        private const string COMMAND_TYPE_OPERATINGWINDOW = "OperatingWindow";  // コマンド種別(OW起動コマンド)

        /// <summary>
        /// SendMessageTimeout flag values; they combine with bitwise OR, for example SMTO_BLOCK |
        /// SMTO_ABORTIFHUNG gives 0x0003.
        /// </summary>
        private const Int32   SMTO_NORMAL                           = 0X0000;
        private const Int32   SMTO_BLOCK                            = 0X0001;
        private const Int32   SMTO_ABORTIFHUNG                      = 0X0002;
        private const Int32   SMTO_NOTIMEOUTIFNOTHUNG               = 0X0008;
        /// <summary>
        /// 120000 ms is two minutes.
        /// </summary>
        public const int      SEND_MESSAGE_TIMEOUT_TICK             = 120000;
        #endregion

        #region out宣言
        /// <summary>
        /// Wraps user32 ShowWindow for P/Invoke; the int it returns is ShowWindow's own result,
        /// nonzero when the window was visible before the call.
        /// </summary>
        internal static class NativeMethods
        {
            [DllImport("user32.dll", EntryPoint = "ShowWindow")]
            internal static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        }

        #endregion

        #region フィールド変数

        /// <summary>総合情報クラスへの参照</summary>
        private OperationContentData _commonData;
        private const string AM = "AM";
        private const string PM = "PM";

        /// <summary>
        /// Starts as the current user's Desktop folder path, read once when the instance is
        /// created.
        /// </summary>
        private string _downloadSelectedPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        private List<FoFtpFileListInfoDisp> fFileList = new List<FoFtpFileListInfoDisp>();

        // Frm_SubMenu用の変数
        private  List<LogListInfo> _logAllListInfo                  = new List<LogListInfo>();        // ログ一覧情報
        private  List<DateTime>    _logDispListInfo                 = new List<DateTime>();           // 表示用ログ一覧情報

        /// <summary>AlarmReceiverControlクラスのDictionaryから取得したデータを保持</summary>
        private Dictionary<string, string> _dictSetData = new Dictionary<string, string>();

        /// <summary>GOP Timer Date.</summary>
        private DateTime _checkTimerDate = DateTime.MinValue;

        private  IntPtr m_memAreaPointer = IntPtr.Zero;

        /// <summary>
        /// SDメモリカードの送信先ダウンロードタイプ
        /// </summary>
        private int _sdDstType;
        #endregion

        #region public関数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SdControl(OperationContentData operationContentData) : base(null, null, null)
        {
            // The base WcfCall receives three nulls; the owner and WCF controller come only from
            // Init, so a constructed instance cannot serve its handlers until Init has run.
            APLog.Print("SdControl", APLog.EL_BASIC, "SdControl()");

            // メイン画面の総合情報クラスの参照を取得
            _commonData = operationContentData;
        }

        /// <summary>
        /// When reboot is true the click handlers are not subscribed again, so a second Init does
        /// not attach duplicate handlers.
        /// </summary>
        public void Init(object owner, LiveIpProcessAssistant liveIP_Assist, bool reboot)
        {
            APLog.Print("SdControl", APLog.EL_BASIC, "init()");

            // The cast throws InvalidCastException for an owner that is not an OperationContent; a
            // null owner gives a null _owner, and the first handler or EdgeRecording call then
            // fails on it.
            _owner = (OperationContent)owner;

            this.LiveIP_Assist = liveIP_Assist;
            // Stays null when no assistant is given; every send in this class uses
            // null-conditional calls and is skipped in that case.
            this.ClientWcfCtlDic = (liveIP_Assist?.WcfCtl);
            if (!reboot)
            {
                // Both reverse handlers and the six other playback handlers below only call
                // picPlayControlForEdge_MouseClick, which tells them apart by method name.
                _owner.SdReverseSkipButton.Click += new RoutedEventHandler(this.picSdReverseSkip_MouseClick);
                // This handler's name differs in pattern from the others, and the dispatch switch
                // matches it exactly as written.
                _owner.SdReverseJumpButton.Click += new RoutedEventHandler(this.picSdReverseJump_MouseClickButton_Click);
                _owner.SdPlayButton.Click += new RoutedEventHandler(this.picSdPlay_MouseClick);
                _owner.SdTemporaryStopButton.Click += new RoutedEventHandler(this.picSdTemporaryStop_MouseClick);
                _owner.SdHighSpeedPlayButton.Click += new RoutedEventHandler(this.picSdHighSpeedPlay_MouseClick);
                _owner.SdStopButton.Click += new RoutedEventHandler(this.picSdStop_MouseClick);
                _owner.SdSkipButton.Click += new RoutedEventHandler(this.picSdSkip_MouseClick);
                _owner.SdJumpButton.Click += new RoutedEventHandler(this.picSdJump_MouseClick);
                // The two recording handlers do not pass through the dispatcher; they send their
                // notice straight from the click.
                _owner.SdRecStartButton.Click += new RoutedEventHandler(this.picSDRecordingStart_MouseClick);
                _owner.SdRecStopButton.Click += new RoutedEventHandler(this.picSDRecordingStop_MouseClick);
            }
        }

        /// <summary>
        /// SDリプレイ画面のSDレバース送りボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        /// <param name="index">Index.</param>
        public void picSdReverseSkip(object sender, RoutedEventArgs e, int index)
        {
            // The catch rethrows with a bare throw, so the original stack trace reaches the
            // caller; when called from the queued action in picPlayControlForEdge_MouseClick, that
            // action logs the exception and goes no further.
            try
            {
                // 録画時刻がNULLの場合默任した時刻を取得
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.GetPlaytime()");
                // tgtTime is read only after GetPrevDateTime returns true; index is the jump
                // interval index the dispatcher took from SdJumpIntervalButton, so the step
                // follows that selection.
                DateTime tgtTime;
                // When no previous time is found, nothing is sent, but the operation log below is
                // still written.
                if (EdgeCommonManager.Instance.GetPrevDateTime(_commonData._playTime.Gmt, out tgtTime))
                {
                    // The found time goes into an AsDateTime with 0 and false as its second and
                    // third arguments.
                    AsDateTime sdPlayTime = new AsDateTime(tgtTime, 0, false);

                    // EdgeのSDメモリカードの再生情報通知を設定する
                    this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                        EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                            _commonData._selectArea
                            , (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.Reverse2
                            , -1
                            , index
                            , sdPlayTime
                        )
                    );
                    // Logged only when a target time was found and the send was attempted.
                    APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");
                }

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・逆送り
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面のSDレバースジャンプボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdReverseJump(object sender, RoutedEventArgs e, int index)
        {
            // Unlike the reverse skip, no target time is looked up here; the message carries only
            // the area, the ReverseJump mode, -1 and the interval index, so it goes out whenever
            // the controller exists.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdReverseJum");
            try
            {
                // EdgeのSDメモリカードの再生情報通知を設定する
                this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                    EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                        _commonData._selectArea
                        , (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.ReverseJump
                        , -1
                        , index
                    )
                );
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・逆送り(ジャンプ)
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面の一時停止ボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdTemporaryStop(object sender, RoutedEventArgs e)
        {
            // Sends the Stop mode but leaves PlayState at ReplaySD, so the playback buttons keep
            // dispatching afterward; picSdStop is the method that leaves SD replay.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdTemporaryStop");
            try
            {
                // EdgeのSDメモリカードの再生情報通知を設定する
                this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                    EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                        _commonData._selectArea
                        ,
                        (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.Stop
                    )
                );
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・一時停止
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面の順送り再生ボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdPlay(object sender, RoutedEventArgs e)
        {
            // When LiveIP_Assist or WcfCtl is null the send is skipped without error, so PlayState
            // still becomes ReplaySD below.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdPlay");
            try
            {
                // EdgeのSDメモリカードの再生情報通知を設定する
                this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                    EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                        _commonData._selectArea
                        ,
                        (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.Forward1
                    )
                );
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");

                // After a successful send the client is marked as replaying from the SD card.
                _commonData.PlayState = ImageAreaUC.PlayStateType.ReplaySD;

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・順送り１倍
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面の停止ボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdStop(object sender, RoutedEventArgs e)
        {
            // Once PlayState becomes HddSD here, picPlayControlForEdge_MouseClick queues nothing
            // for any SD button, Play included, until OneStrokePlay sets ReplaySD again.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdSto");
            try
            {
                // EdgeのSDメモリカードの再生情報通知を設定する
                this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                    EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                        _commonData._selectArea
                        ,
                        (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.NotPlaying
                    )
                );
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");

                // Stop leaves SD replay and turns the SD play mode display off.
                _commonData.PlayState = ImageAreaUC.PlayStateType.HddSD;
                // Same display call that OneStrokePlay makes for any search status other than New.
                _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Off);

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・停止
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面の高速再生ボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdHighSpeedPlay(object sender, RoutedEventArgs e)
        {
            // Sends Forward5 and, unlike picSdPlay, leaves PlayState unchanged.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdHighSpeedPlay");
            try
            {
                // EdgeのSDメモリカードの再生情報通知を設定する
                this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                    EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                        _commonData._selectArea
                        ,
                        EdgeCommonManager.CameraSDPalyModeType.Forward5
                    )
                );
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・高速再生
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面の送り(コマ送り)ボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        /// <param name="index">Index.</param>
        public void picSdSkip(object sender, RoutedEventArgs e, int index)
        {
            // Mirrors picSdReverseSkip: GetNextDateTime replaces GetPrevDateTime and Forward2
            // replaces Reverse2, with the same -1, interval index and target time arguments.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdSkip");
            try
            {
                // 録画時刻がNULLの場合默任した時刻を取得
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.GetPlaytime()");
                DateTime tgtTime;
                // When no next time is found, nothing is sent, but the operation log below is
                // still written.
                if (EdgeCommonManager.Instance.GetNextDateTime(_commonData._playTime.Gmt, out tgtTime))
                {
                    AsDateTime sdPlayTime = new AsDateTime(tgtTime, 0, false);

                    // EdgeのSDメモリカードの再生情報通知を設定する
                    this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                        EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                            _commonData._selectArea,
                            (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.Forward2,
                            -1,
                            index,
                            sdPlayTime)
                    );
                    APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");
                }


                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・送り(コマ送り)
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SDリプレイ画面のジャンプボタンが押下ファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdJump(object sender, RoutedEventArgs e, int index)
        {
            // Forward counterpart of picSdReverseJump: ForwardJump with -1 and the interval index,
            // and no time lookup.
            APLog.Print("SdControl", APLog.EL_BASIC, "picSdJump");
            try
            {
                // EdgeのSDメモリカードの再生情報通知を設定する
                this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                    EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                        _commonData._selectArea
                        , (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.ForwardJump
                        , -1
                        , index
                    )
                );
                APLog.Print("MainFormWCF", APLog.EL_BASIC, "item.EdgeRecordingControl()");

                // 【ログ】（リプレイ画面・SDコマンド送信）操作・カメラ側に再生・ジャンプ
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 現在の地域でのSD再生可否判定
        /// </summary>
        /// <returns>True:SD再生可能/False:SD再生不可</returns>
        public bool checkSDPlayCurrentArea()
        {
            // Stays false unless the permission is valid, GetCameraList returns 0 and the first
            // camera passes CheckSDPlay.
            bool rtn = false;
            CommandInfo cmdInfo;
            string dispCatalogName = "";
            string versionNo = "";

            //コマンド権限チェック(PermissionController)
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);

            // A null cmdInfo or any status other than Valid skips the camera lookup and goes
            // straight to the debug log with an empty name and version.
            if ((cmdInfo != null) && (cmdInfo.CommandStatus == CommandStatus.Valid))
            {
                Collection<CameraModel> cameraModelCol = new Collection<CameraModel>();
                // A return of 0 from GetCameraList means success; any other value leaves the
                // result false.
                if (ASDBRemoteObjectWrapper.GetCameraList(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, ref cameraModelCol) == 0)
                {
                    // The break after the first element means only one camera is judged; an empty
                    // collection skips the body, leaving rtn false and both strings empty.
                    foreach (CameraModel cameraModel in cameraModelCol)
                    {
                        // Name and version are kept past the loop so the debug log below can print
                        // them.
                        dispCatalogName = cameraModel.DispCatalogName;
                        versionNo = cameraModel.VersionNo;

                        // SD再生可能機種の場合
                        if (CapabilityInfoCommon.CheckSDPlay(dispCatalogName, versionNo))
                        {
                            rtn = true;
                        }

                        // カメラは一つだけしか表示されないので、判定はココまで
                        break;
                    }
                }
            }

            //デバックログ出力
            if (!rtn)
            {
                // Example: if the first camera fails CheckSDPlay, rtn stays false and that
                // camera's catalog name and version, read before the check, appear in this line.
                APLog.Print("MainForm", APLog.EL_BASIC, "checkSDPlayCurrentArea() Didn't SD Play. " + dispCatalogName + ", Version = " + versionNo);
            }

            return (rtn);
        }

        /// <summary>
        /// Returns the capability value from CheckSDLogForm for the first camera of the selected
        /// area; 0 is returned when permission is missing, the lookup fails or the list is empty.
        /// </summary>
        public int checkSDLogForm()
        {
            CommandInfo cmdInfo;
            // The result is whatever CheckSDLogForm gives; 0 is also the result for a missing
            // permission, a failed lookup or an empty list, so a 0 from CheckSDLogForm and a
            // failed lookup look the same.
            int rtn = 0;
            string dispCatalogName = "";
            string versionNo = "";

            //コマンド権限チェック(PermissionController)
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);

            if ((cmdInfo != null) && (cmdInfo.CommandStatus == CommandStatus.Valid))
            {
                Collection<CameraModel> cameraModelCol = new Collection<CameraModel>();
                // _selectArea indexes _areaInfo directly, so it must be a valid index into that
                // collection here and in checkSDPlayCurrentArea.
                if (ASDBRemoteObjectWrapper.GetCameraList(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, ref cameraModelCol) == 0)
                {
                    foreach (CameraModel cameraModel in cameraModelCol)
                    {
                        dispCatalogName = cameraModel.DispCatalogName;
                        versionNo = cameraModel.VersionNo;

                        // Only the first camera is judged, as in checkSDPlayCurrentArea.
                        rtn = CapabilityInfoCommon.CheckSDLogForm(dispCatalogName, versionNo);

                        // カメラは一つだけしか表示されないので、判定はココまで
                        break;
                    }
                }
            }

            //デバックログ出力
            if (rtn == 0)
            {
                // Written whenever the result is 0, including when the first camera was found and
                // CheckSDLogForm itself returned 0.
                APLog.Print("MainForm", APLog.EL_BASIC, "checkSDPlayCurrentArea() Didn't SD Play. " + dispCatalogName + ", Version = " + versionNo);
            }

            return (rtn);
        }
        #endregion

        #region private関数

        /// <summary>
        /// SDリプレイ"逆送り"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdReverseSkip_MouseClick(object sender, RoutedEventArgs e)
        {
            // Must stay a direct call from this method: the dispatcher reads the name of the
            // method one stack frame up, which is this wrapper.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// SDリプレイ"逆ジャンプ"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdReverseJump_MouseClickButton_Click(object sender, RoutedEventArgs e)
        {
            // The dispatcher matches the name picSdReverseJump_MouseClickButton_Click literally,
            // so renaming this method stops reverse jump from sending.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// SDリプレイ"再生"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        public void picSdPlay_MouseClick(object sender, RoutedEventArgs e)
        {
            // Play and Stop are the two wrappers whose names make the dispatcher enable
            // enhancement; the other six disable it.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// SDリプレイ"一時停止"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdTemporaryStop_MouseClick(object sender, RoutedEventArgs e)
        {
            // Dispatched to picSdTemporaryStop, which takes no interval index.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// SDリプレイ"高速再生"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdHighSpeedPlay_MouseClick(object sender, RoutedEventArgs e)
        {
            // Dispatched to picSdHighSpeedPlay; the interval index is read in the dispatcher but
            // not passed on.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// SDリプレイ"停止"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdStop_MouseClick(object sender, RoutedEventArgs e)
        {
            // Dispatched to picSdStop, which also ends SD replay and turns the SD play mode
            // display off.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }
        /// <summary>
        /// SDリプレイ"送り"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdSkip_MouseClick(object sender, RoutedEventArgs e)
        {
            // Dispatched to picSdSkip with the jump interval index captured when the click is
            // handled.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// SDリプレイ"ジャンプ"ボタンにマウスが押下されたときのファンクション
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Routed event.</param>
        private void picSdJump_MouseClick(object sender, RoutedEventArgs e)
        {
            // Dispatched to picSdJump with the captured jump interval index.
            this.picPlayControlForEdge_MouseClick(sender, e);
        }

        /// <summary>
        /// [サブメニュー]パネル[SDタグ]"SD記録"ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void picSDRecordingStart_MouseClick(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainForm", APLog.EL_BASIC, "picSDRecordingStart_MouseClick()");

            try
            {
                // トグルボタンOFF時にEventHandlerが呼び出されることを抑止(nullが詰められるなどの不具合を回避する)
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;

                // The Wait cursor is reset to Arrow in finally even when the send throws.
                this.Cursor = Cursors.Wait;

                // The operation log is written before the notice is sent, so a logged record start
                // does not show that the notice went out.
                CommonControlEvent.OperationLogWriterLapForRec("OPE_LOG_REP_CLICK_REC_START", this._commonData);

                // In one-area mode the area index is always sent as 0; in other modes the selected
                // area is sent.
                int selectArea = 0;
                // Example: in OneArea mode with _selectArea 5, 0 is sent; in any other area mode
                // the same selection sends 5. The mode itself goes out as its int value.
                if (_commonData._areaMode != ImageAreaUC.AreaModeType.OneArea)
                {
                    selectArea = _commonData._selectArea;
                }
                // Sent directly from the click, not queued through SetAction as the playback
                // commands are.
                this.LiveIP_Assist?.WcfCtl?.SdRecordingCtlNty(
                    SvSdRecordingCtlNtyData.SdRecordingType.RecordingStart
                    , (int)this._commonData._areaMode
                    , selectArea
                );
            }
            catch
            {
                // The finally block still runs before the exception leaves, so the cursor and
                // JudgmentFlag are restored on failure too.
                throw;
            }
            finally
            {
                // This sets SdControl's own Cursor, while the playback dispatcher changes
                // _owner.Cursor.
                this.Cursor = Cursors.Arrow;
                // トグルボタンOFF時にEventHandlerが呼び出されることを抑止(nullが詰められるなどの不具合を回避する)
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
            }
        }

        /// <summary>
        /// [サブメニュー]パネル[SDタグ]"SD記録停止"ボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void picSDRecordingStop_MouseClick(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainForm", APLog.EL_BASIC, "picSDRecordingStop_MouseClick()");

            try
            {
                // トグルボタンOFF時にEventHandlerが呼び出されることを抑止(nullが詰められるなどの不具合を回避する)
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;

                this.Cursor = Cursors.Wait;

                // As with record start, the log is written before the stop notice is sent.
                CommonControlEvent.OperationLogWriterLapForRec("OPE_LOG_REP_CLICK_REC_STOP", this._commonData);

                int selectArea = 0;
                // In one-area mode the area index is always sent as 0; in other modes the selected
                // area is sent.
                if (_commonData._areaMode != ImageAreaUC.AreaModeType.OneArea)
                {
                    selectArea = _commonData._selectArea;
                }
                // Sent directly on the click, not through SetAction; the mode and area arguments
                // follow the same rule as record start.
                this.LiveIP_Assist?.WcfCtl?.SdRecordingCtlNty(
                    SvSdRecordingCtlNtyData.SdRecordingType.RecordingStop
                    , (int)this._commonData._areaMode
                    , selectArea
                );
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
                // トグルボタンOFF時にEventHandlerが呼び出されることを抑止(nullが詰められるなどの不具合を回避する)
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
            }
        }

        /// <summary>
        /// EdgeのSDメモリカードの再生情報通知を設定する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">EventArgs</param>
        private void picPlayControlForEdge_MouseClick(object sender, RoutedEventArgs e)
        {
            // Runs only for a null argument or a routed event named "Click"; any other routed
            // event is ignored.
            if (e == null || e.RoutedEvent.Name == "Click")
            {
                // The caller's method name is read from the stack, and the switch below dispatches
                // on it, so each button wrapper must call this method directly and keep its exact
                // name; a renamed wrapper falls into the default branch and sends nothing.
                StackFrame callStack = new StackFrame(1);    //1 だと、ひとつ上のメソッドを表すStackFrameが返る
                // The MethodBase is also captured by the queued delegate below, whose switch reads
                // its name again when the action runs.
                MethodBase callerMethod = callStack.GetMethod();
                // Logs the wrapper's method name for each Click event, before the state and device
                // check.
                APLog.Print("MainForm", APLog.EL_BASIC, callerMethod.Name.ToString());

                try
                {
                    // トグルボタンOFF時にEventHandlerが呼び出されることを抑止(nullが詰められるなどの不具合を回避する)
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;

                    // The owner's cursor shows Wait only while the action is being queued, not
                    // while the command itself is sent.
                    _owner.Cursor = Cursors.Wait;

                    // Commands go out only while SD replay is active and the selected area shows
                    // an EDGE device; otherwise the click only toggles the flag and cursor.
                    if (_owner._commonData.PlayState == ImageAreaUC.PlayStateType.ReplaySD && _owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.equipmentType == (int)EquipmentKintType.EDGE)
                    {
                        // Example: a click on Pause arrives from picSdTemporaryStop_MouseClick, so
                        // ena stays false and enhancement is disabled for the selected area; a
                        // click on Play or Stop sets it true.
                        bool ena = false;

                        //sender が取得できない場合は、Action（メソッド名）で判定
                        if (callerMethod.Name == "picSdStop_MouseClick" || callerMethod.Name == "picSdPlay_MouseClick")
                        {
                            ena = true;
                        }
                        // Runs right away, before the command is queued, so the enhancement state
                        // changes even when the queued command later fails.
                        _owner.commonControl.ChangeEnhancementEnable(ena, _owner._commonData._areaMode, _owner._commonData._selectArea);

                        // The jump interval index is read here on the UI thread, and the delegate
                        // captures that value.
                        int jumpInterval = _owner.SdJumpIntervalButton.SelectedIndex;

                        // The action is handed to the WCF controller to run later, so the finally
                        // block below can restore the flag and cursor before the command is sent.
                        this.LiveIP_Assist?.WcfCtl?.SetAction(
                            delegate ()
                            {
                                try
                                {
                                    // Each case calls one picSd method; only the four skip and
                                    // jump cases pass jumpInterval, and the other four take no
                                    // index.
                                    switch (callerMethod.Name)
                                    {
                                        case "picSdStop_MouseClick":
                                            this.picSdStop(sender, e);
                                            break;

                                        case "picSdPlay_MouseClick":
                                            this.picSdPlay(sender, e);
                                            break;

                                        case "picSdTemporaryStop_MouseClick":
                                            this.picSdTemporaryStop(sender, e);
                                            break;

                                        case "picSdHighSpeedPlay_MouseClick":
                                            this.picSdHighSpeedPlay(sender, e);
                                            break;

                                        case "picSdSkip_MouseClick":
                                            this.picSdSkip(sender, e, jumpInterval);
                                            break;

                                        case "picSdReverseSkip_MouseClick":
                                            this.picSdReverseSkip(sender, e, jumpInterval);
                                            break;

                                        case "picSdJump_MouseClick":
                                            this.picSdJump(sender, e, jumpInterval);
                                            break;

                                        case "picSdReverseJump_MouseClickButton_Click":
                                            this.picSdReverseJump(sender, e, jumpInterval);
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                catch(Exception ex)
                                {
                                    // Errors from the picSd methods, which they rethrow, end here:
                                    // they are logged with the exception text and go no further.
                                    APLog.Print("ERROR", APLog.EL_BASIC, "WCFサービスでエラー発生。" + ex); 
                                }
                            }
                        );
                    }
                }
                catch
                {
                    // Reaches the caller for errors raised before the action is queued, such as a
                    // null owner control or an out-of-range selected area; the finally runs first.
                    throw;
                }
                finally
                {
                    // Runs on every path through the try, including when nothing was queued
                    // because the state or device check failed.
                    _owner.Cursor = Cursors.Arrow;
                    // トグルボタンOFF時にEventHandlerが呼び出されることを抑止(nullが詰められるなどの不具合を回避する)
                    _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
                }
            }
        }

        /// <summary>
        /// SDリプレイ開始　処理
        /// </summary>
        /// <param name="imageInfo"></param>
        /// <param name="playTime"></param>
        public void EdgeRecording(ImageAreaUC.ImageInfo imageInfo, AsDateTime playTime, SdSearchStatus sdSearchStatus, List<DateTime> sdDataList = null, int sdStream = 0, int sdDstType = 0)
        {
            // Switches the controller mode before replay starts; the arguments are false, false,
            // true.
            _owner.cu950Control.CuController_selectModeChange(false, false, true);

            // SDメモリカードダウンロードタイプを保持する
            this._sdDstType = sdDstType;

            // A null list keeps the SD data list already held by EdgeCommonManager.
            if (sdDataList != null)
            {
                // SD検索情報を更新する
                EdgeCommonManager.Instance.SDDataList = sdDataList;
            }
            // Replay start runs as a deferred WCF action; its errors are only logged.
            this.LiveIP_Assist?.WcfCtl?.SetAction(
                delegate ()
                {
                    // When LiveIP_Assist or WcfCtl is null, the mode change, stored download type
                    // and list update above still take effect, yet replay never starts.
                    try
                    {
                        // OneStrokePlay reads _sdDstType, which was stored above before the action
                        // was queued.
                        this.OneStrokePlay(imageInfo, playTime, sdSearchStatus, sdStream);

                        // Written whenever OneStrokePlay returns, including when it did nothing
                        // because the "play" command category was not granted.
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY", true, true, true, this._commonData);
                    }
                    catch (Exception ex)
                    {
                        // An exception from OneStrokePlay skips the log above and stops here;
                        // DisposeDataMode has already been reset by OneStrokePlay's finally.
                        APLog.Print("ERROR", APLog.EL_BASIC, "WCFサービスでエラー発生。" + ex); 
                    }
                }
            );
        }

        /// <summary>
        /// SDリプレイ開始　処理
        /// </summary>
        /// <param name="imageInfo"></param>
        /// <param name="playTime"></param>
        public void OneStrokePlay(ImageAreaUC.ImageInfo imageInfo, AsDateTime playTime, SdSearchStatus sdSearchStatus, int sdStream)
        {
            // Without the "play" command category nothing in this method runs.
            if (PermissionController.Instance.QueryCommandCategory("play"))
            {
                // DisposeDataMode is true for the whole replay setup and is set back to false only
                // at the end of this block.
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                // Only the setup inside this try is covered by the finally; the permission check
                // is outside it.
                try
                {
                // The control timer stops before any notice goes out; nothing in this method
                // restarts it.
                _owner.displayControl.StopControlTimer();

                // Audio extraction 拡張設定=メモ+音声+メタ
                SvExtractionAudioNtyData audioData = new SvExtractionAudioNtyData();
                audioData.settingMode = "0";
                // Only the settingMode string is passed; the SvExtractionAudioNtyData object
                // itself is not sent.
                this.LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.SetExtendedFunction,audioData.settingMode);

                // Live映像全体の切り抜き情報通知 拡張設定＝切り抜き解除
                SvCroppingNtyData msgData = new SvCroppingNtyData();
                msgData.msgdata = "0";
                // Sent with the area mode and selected area as they were on entry, since both are
                // reset to one area only further down.
                this.LiveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.WholeImage, msgData.msgdata, (int)_commonData._areaMode, this._commonData._selectArea);

                //前回動作のグループIDをクリアしておく
                _commonData._lastGroupID = 0;

                //Mikeモード状態(トーク・中継)だった場合解除する
                if (this._commonData.cameraControlPanelPage == 2
                      || this._commonData.cameraControlPanelPage == 3)
                {
                    // Invoked directly with a null sender and null event arguments rather than
                    // through a click.
                    _owner.commonControl.picMicReturn_MouseClick(null, null);
                }

                // 最近SDリプレイ。ボタンダウンになる
                if (sdSearchStatus == SdSearchStatus.New)
                {
                    // Example: New gives the New display; Off or any other status gives Off.
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.New);
                }
                else
                {
                    _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.Off);
                }

                // 近接監視映像中に開始すると1画面のまま開始されるバグ対応
                this._commonData._selectArea = 0;
                // The area mode, selected area and PrevAreaMode are all forced to one area
                // whatever layout was shown before.
                this._commonData._areaMode = ImageAreaUC.AreaModeType.OneArea;
                _owner.displayControl.PrevAreaMode = ImageAreaUC.AreaModeType.OneArea;

                // SDメモリカード開始時に再生停止処理を行う
                if (_commonData.PlayState == ImageAreaUC.PlayStateType.ReplaySD && _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == (int)EquipmentKintType.EDGE)
                {
                    // By this point _selectArea is 0, so the check reads area 0's play state and
                    // device type, and NotPlaying goes to area 0.
                    this.LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(
                        EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(
                            _commonData._selectArea
                            ,
                            (EdgeCommonManager.CameraSDPalyModeType)EdgeCommonManager.CameraSDPalyModeType.NotPlaying
                        )
                    );
                }

                // EquipmentID、CameraID、CameraCHを設定する
                for (int i = 0; i < 64; i++)
                {
                    // With _selectArea forced to 0, only area 0 receives the requested camera and
                    // areas 1 to 63 are cleared; the bound of 64 requires _areaInfo to hold at
                    // least 64 entries.
                    if (i == this._commonData._selectArea)
                    {
                        // Stays null unless GetCameraInfo fills it; model is read only after that
                        // call returns 0.
                        CameraModel model = null;
                        // Name, type, channel and camera name are looked up from the IDs through
                        // DisplayControl, so the area's equipmentType comes from the ID rather
                        // than from imageInfo.equipmentType, which the branch further down uses.
                        this._commonData._areaInfo[i].imageInfo.equipmentID = imageInfo.equipmentID;
                        this._commonData._areaInfo[i].imageInfo.equipmentName = DisplayControl.GetEquipmentName(imageInfo.equipmentID);
                        this._commonData._areaInfo[i].imageInfo.equipmentType = DisplayControl.GetEquipmentType(imageInfo.equipmentID);
                        this._commonData._areaInfo[i].imageInfo.cameraID = imageInfo.cameraID;
                        this._commonData._areaInfo[i].imageInfo.cameraCH = DisplayControl.GetCameraCh(imageInfo.cameraID);
                        this._commonData._areaInfo[i].imageInfo.cameraName = DisplayControl.GetCameraName(imageInfo.cameraID);

                        this._commonData._areaInfo[i].imageInfo.type = "NW";
                        this._commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";

                        // Video is the default target and is kept when the equipment ID is 0 or
                        // GetCameraInfo does not return 0.
                        this._commonData._areaInfo[i].imageInfo.getTarget = (int)GetTargetType.Video;
                        // An equipment ID of 0 leaves the icon empty and the target at Video.
                        if (imageInfo.equipmentID != 0)
                        {
                            // The icon type is read from EquipmentManager by equipment ID with a
                            // null third argument.
                            this._commonData._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "IconType", null);

                            // A return of 0 from GetCameraInfo means success, and only then the
                            // camera's own target replaces Video.
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(this._commonData._areaInfo[i].imageInfo.cameraID, ref model) == 0)
                            {
                                this._commonData._areaInfo[i].imageInfo.getTarget = model.GetTarget;
                            }
                        }
                        else
                        {
                            this._commonData._areaInfo[i].imageInfo.iconType = "";
                        }
                    }
                    else
                    {
                        // A cleared area gets ID 0, empty names, channel 0 and ASM200 as its
                        // equipment type.
                        this._commonData._areaInfo[i].imageInfo.equipmentID = 0;
                        this._commonData._areaInfo[i].imageInfo.equipmentName = "";
                        this._commonData._areaInfo[i].imageInfo.equipmentType = (int)EquipmentKintType.ASM200;
                        this._commonData._areaInfo[i].imageInfo.cameraID = 0;
                        this._commonData._areaInfo[i].imageInfo.cameraCH = 0;
                        this._commonData._areaInfo[i].imageInfo.cameraName = "";

                        this._commonData._areaInfo[i].imageInfo.type = "NW";
                        this._commonData._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";

                        this._commonData._areaInfo[i].imageInfo.iconType = "";
                        this._commonData._areaInfo[i].imageInfo.getTarget = (int)GetTargetType.Video;
                    }
                }

                // IMG動作中一覧登録
                ImageAreaInfoData imageAreaInfoData;
                List<ImageAreaInfoData> imageAreaInfoDataList = new List<ImageAreaInfoData>();
                // The list sent below carries all 64 areas, including the cleared ones.
                for (int index = 0; index < 64; index++)
                {
                    // A new ImageAreaInfoData is created for each area, so no two list entries
                    // share an object.
                    imageAreaInfoData = new ImageAreaInfoData();
                    imageAreaInfoData.width = this._commonData._areaInfo[index].width;
                    imageAreaInfoData.height = this._commonData._areaInfo[index].height;
                    imageAreaInfoData.locationX = this._commonData._areaInfo[index].locationX;
                    imageAreaInfoData.locationY = this._commonData._areaInfo[index].locationY;
                    imageAreaInfoData.equipmentID = this._commonData._areaInfo[index].imageInfo.equipmentID;
                    imageAreaInfoData.cameraID = this._commonData._areaInfo[index].imageInfo.cameraID;
                    imageAreaInfoData.cameraCH = this._commonData._areaInfo[index].imageInfo.cameraCH;
                    imageAreaInfoData.getTarget = this._commonData._areaInfo[index].imageInfo.getTarget;
                    imageAreaInfoData.type = this._commonData._areaInfo[index].imageInfo.type;
                    imageAreaInfoData.alarmMessage = this._commonData._areaInfo[index].imageInfo.additionImageInfo.alarmMessage;
                    imageAreaInfoDataList.Add(imageAreaInfoData);
                }
                // The image-in-operation list is turned off here and turned on again after the
                // replay notice is sent.
                this.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                // Carries OneArea and selected area 0 after the reset above, together with the
                // 64-entry list.
                SvImageInfoNtyData svImageInfoNtyData = new SvImageInfoNtyData();
                svImageInfoNtyData.areaMode = (int)_commonData._areaMode;
                svImageInfoNtyData.selectArea = _commonData._selectArea;
                svImageInfoNtyData.area = imageAreaInfoDataList;

                // このクライアントに送信
                this.LiveIP_Assist?.WcfCtl?.StopAllAreaNty((int)SvStopAllAreaNtyData.StopAllAreaType.Live);
                // Logged at info level through PrintEx between the live stop and the image info
                // notice.
                APLog.PrintEx("SdControl", APLog.EL_INFO, "Live Start Before SDPlay");
                // Sent after StopAllAreaNty with the Live type, so live areas are stopped before
                // the new one-area layout is announced.
                this.LiveIP_Assist?.WcfCtl?.ImageInfoNty(svImageInfoNtyData);

                // エッジ機器の場合、SDメモリカード情報を設定する
                if (imageInfo.equipmentType != (int)EquipmentKintType.EDGE)
                {
                    // このクライアントとIPSに送信
                    // SearchPlayを 送信先に記録したように変更する
                    // 最近SDリプレイ。
                    SvSearchPlayNtyData sdSearchPlayNtyData = new SvSearchPlayNtyData();
                    // Example: a non-EDGE device gets a search play notice carrying the same IDs,
                    // time, time zone and summertime as the EDGE branch, without sdStream or
                    // sdDstType.
                    sdSearchPlayNtyData.equipmentID    = imageInfo.equipmentID;
                    sdSearchPlayNtyData.cameraCH = imageInfo.cameraCH;
                    sdSearchPlayNtyData.cameraID = imageInfo.cameraID;
                    // searchTime is the GMT value of playTime; its time zone and summertime flag
                    // are sent as separate fields.
                    sdSearchPlayNtyData.searchTime = playTime.Gmt;
                    sdSearchPlayNtyData.TimeZone = playTime.TimeZone;
                    // Summertime is sent as 1 for true and 0 for false.
                    if (playTime.Summertime)
                    {
                        sdSearchPlayNtyData.summertime = 1;
                    }
                    else
                    {
                        sdSearchPlayNtyData.summertime = 0;
                    }
                    // The search status travels as its int value, here and in the EDGE branch.
                    sdSearchPlayNtyData.sdSearchStatus = (int)sdSearchStatus;
                    this.LiveIP_Assist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.SdSearchPlayDivision, sdSearchPlayNtyData, false);
                }
                else
                {
                    // このクライアントとIPSに送信
                    SvEdgeRecordingNtyData clientEdgeRecordingNtyData = new SvEdgeRecordingNtyData();
                    // EDGE devices get the edge recording notice; the data object only collects
                    // the values, and each field is passed as a separate argument.
                    clientEdgeRecordingNtyData.equipmentID = imageInfo.equipmentID;
                    clientEdgeRecordingNtyData.cameraCH = imageInfo.cameraCH;
                    clientEdgeRecordingNtyData.cameraID = imageInfo.cameraID;
                    clientEdgeRecordingNtyData.searchTime = playTime.Gmt;
                    clientEdgeRecordingNtyData.TimeZone = playTime.TimeZone;

                    if (playTime.Summertime)
                    {
                        clientEdgeRecordingNtyData.summertime = 1;
                    }
                    else
                    {
                        clientEdgeRecordingNtyData.summertime = 0;
                    }
                    clientEdgeRecordingNtyData.sdSearchStatus = (int)sdSearchStatus;
                    // 0 unless EdgeRecording was given a stream.
                    clientEdgeRecordingNtyData.sdStream = sdStream;
                    // The destination type stored by EdgeRecording is used, so EdgeRecording must
                    // set it before this runs.
                    clientEdgeRecordingNtyData.sdDstType = this._sdDstType;
                    this.LiveIP_Assist?.WcfCtl?.SdgeRecordingNty(
                          clientEdgeRecordingNtyData.equipmentID,
                          clientEdgeRecordingNtyData.cameraCH,
                          clientEdgeRecordingNtyData.cameraID,
                          clientEdgeRecordingNtyData.searchTime,
                          clientEdgeRecordingNtyData.TimeZone,
                          clientEdgeRecordingNtyData.summertime,
                          clientEdgeRecordingNtyData.sdSearchStatus,
                          clientEdgeRecordingNtyData.sdStream,
                          clientEdgeRecordingNtyData.sdDstType);
                }

                // IMG動作中一覧登録
                this.LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

                // [Add] 2013.8.19 SDリプレイボタンバグ修正 START
                if (sdSearchStatus.Equals(SdSearchStatus.Off))
                {
                    // Example: Off gives ReplayHDD; New or any other status gives ReplaySD, which
                    // the playback dispatcher requires before it queues SD commands.
                    _commonData.PlayState = ImageAreaUC.PlayStateType.ReplayHDD;
                }
                else
                {
                    _commonData.PlayState = ImageAreaUC.PlayStateType.ReplaySD;
                }
                // [Add] 2013.8.19 SDリプレイボタンバグ修正 END

                _owner.DisplayPartialHddPanel();

                // The name text is set through the dispatcher; errors there are only logged.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The lambda reads _selectArea and that area's IDs when the dispatcher runs
                    // it, not when BeginInvoke is called, so the text follows the selection at
                    // that later moment.
                    try
                    {
                        _owner.RecorderAndCamNameTextBlock.Text = DisplayControl.GetEquipmentName(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID)
                        + " " + DisplayControl.GetCameraName(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.EL_INFO, "非同期の例外発生 ex = " + ex);
                    }
                }));

                // Timeline data covers the day before the display date through the last second of
                // the day after; for a display date of the 10th at midnight that is the 9th
                // 00:00:00 to the 11th 23:59:59.
                _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1)
                                                        , _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
                // Set only after every step above finishes; an exception skips this line while the
                // finally still clears DisposeDataMode.
                _commonData._forceSyncMove = true;
                }
                finally
                {
                // Reached also when a step above throws, so DisposeDataMode is always reset.
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                }
            }
        }
        #endregion
    }
}
