/*
 * Handles screen-split switching for the live image area. On the ASM300 lineup, the owner's
 * toolbar and panel split buttons are wired to handlers. Each handler records a tag number and an
 * area mode, then restarts a 500 ms DispatcherTimer, so a burst of clicks only applies the last
 * choice. When the timer ticks, it stops itself and checks the LiveIP exclusion lock. It then
 * queues an action on the LiveIP WCF control that applies the split through mnuStrokesSwitch and
 * unchecks the toolbar overflow button on the UI thread. Init with reboot false must run before
 * any click, because it subscribes the handlers and creates the timer.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.DataModel;
using OperationDataModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using System;
using System.Drawing;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// 魚眼表示モード: 通常(魚眼表示なし)
        /// </summary>
        public const int FISHEYEMODE_OFF = 0;

        /// <summary>
        /// 画面分割タグ番号
        /// 1ch分割 : 0
        /// </summary>
        public const int STROKES_SWITCH_1_TAGNO = 0;

        /// <summary>
        /// 画面分割タグ番号
        /// 4ch分割 パターンA : 1
        /// </summary>
        public const int STROKES_SWITCH_4A_TAGNO = 1;

        /// <summary>
        /// 画面分割タグ番号
        /// 4ch分割 パターンB : 2
        /// </summary>
        public const int STROKES_SWITCH_4B_TAGNO = 2;

        /// <summary>
        /// 画面分割タグ番号
        /// 4ch分割 パターンC : 3
        /// </summary>
        public const int STROKES_SWITCH_4C_TAGNO = 3;

        /// <summary>
        /// 画面分割タグ番号
        /// 4ch分割 パターンD : 4
        /// </summary>
        public const int STROKES_SWITCH_4D_TAGNO = 4;

        /// <summary>
        /// 画面分割タグ番号
        /// 9ch分割 : 5
        /// </summary>
        public const int STROKES_SWITCH_9_TAGNO = 5;

        /// <summary>
        /// 画面分割タグ番号
        /// 16ch分割 : 6
        /// </summary>
        public const int STROKES_SWITCH_16_TAGNO = 6;

        /// <summary>
        /// 画面分割タグ番号
        /// 25ch分割: 7
        /// </summary>
        public const int STROKES_SWITCH_25_TAGNO = 7;

        /// <summary>
        /// 画面分割タグ番号
        /// 36ch分割: 8
        /// </summary>
        public const int STROKES_SWITCH_36_TAGNO = 8;

        /// <summary>
        /// 画面分割タグ番号
        /// 49ch分割: 9
        /// </summary>
        public const int STROKES_SWITCH_49_TAGNO = 9;

        /// <summary>
        /// 画面分割タグ番号
        /// 64ch分割: 10
        /// </summary>
        public const int STROKES_SWITCH_64_TAGNO = 10;

        /// <summary>
        /// 画面分割タグ番号
        /// 6ch分割 : 11
        /// </summary>
        public const int STROKES_SWITCH_6_TAGNO = 11;

        /// <summary>
        /// 画面分割タグ番号
        /// 3ch分割 パターンA : 12
        /// </summary>
        public const int STROKES_SWITCH_3A_TAGNO = 12;

        /// <summary>
        /// 画面分割タグ番号
        /// 3ch分割 パターンB : 13
        /// </summary>
        public const int STROKES_SWITCH_3B_TAGNO = 13;

        /// <summary>
        /// 画面分割タグ番号
        /// 7ch分割 : 14
        /// </summary>
        public const int STROKES_SWITCH_7_TAGNO = 14;

        /// <summary>
        /// 画面分割タグ番号
        /// 10ch分割 : 15
        /// </summary>
        public const int STROKES_SWITCH_10_TAGNO = 15;

        /// <summary>
        /// 画面分割タグ番号
        /// 13ch分割 : 16
        /// </summary>
        public const int STROKES_SWITCH_13_TAGNO = 16;

        /// <summary>
        /// 画面分割タグ番号
        /// 2ch分割 パターンA : 17
        /// </summary>
        public const int STROKES_SWITCH_2A_TAGNO = 17;

        /// <summary>
        /// 画面分割タグ番号
        /// 2ch分割 パターンB : 18
        /// </summary>
        public const int STROKES_SWITCH_2B_TAGNO = 18;

        /// <summary>
        /// 画面分割タグ番号
        /// 3ch分割 パターンC : 19
        /// </summary>
        public const int STROKES_SWITCH_3C_TAGNO = 19;

        /// <summary>
        /// 画面分割タグ番号
        /// 4ch分割 : 20
        /// </summary>
        public const int STROKES_SWITCH_4_TAGNO = 20;

        /// <summary>
        /// 画面分割タグ番号
        /// 4ch分割 パターンE : 21
        /// </summary>
        public const int STROKES_SWITCH_4E_TAGNO = 21;

        /// <summary>
        /// 画面分割タグ番号
        /// 5ch分割:22
        /// </summary>
        public const int STROKES_SWITCH_5_TAGNO = 22;

        /// <summary>
        /// 画面分割タグ番号
        /// 6ch分割 パターンA:23
        /// </summary>
        public const int STROKES_SWITCH_6A_TAGNO = 23;

        /// <summary>
        /// 画面分割タグ番号
        /// 6ch分割 パターンC:24
        /// </summary>
        public const int STROKES_SWITCH_6C_TAGNO = 24;


        /// <summary>
        /// 画面分割タグ番号
        /// 7ch分割 パターンA:25
        /// </summary>
        public const int STROKES_SWITCH_7A_TAGNO = 25;

        /// <summary>
        /// トリミング表示・追跡画面(5顔切出)設定
        /// </summary>
        public const int STROKES_SWITCH_FIVE_CROPPING_TAGNO = 26;

        /// <summary>
        /// トリミング表示・追跡画面(1顔切出)設定
        /// </summary>
        public const int STROKES_SWITCH_ONE_CROPPING_TAGNO = 27;

        /// <summary>
        /// Sizes _ProcessPoint, so its valid indexes run from 0 to 3; raising this value grows that
        /// array with it.
        /// </summary>
        private const int MAX_PROCESS = 4;

        private const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";

        private const string CATEGORY_TYPE_POS = "posSearch";

        /// <summary>
        /// 顔画像の「顔としての信頼度」の最小値
        /// </summary>
        private const float MIN_FACE_IMAGE_THRESHOLD = 0.0F;

        /// <summary>
        /// 顔画像の「顔としての信頼度」の最大値
        /// </summary>
        private const float MAX_FACE_IMAGE_THRESHOLD = 3.0F;

        /// <summary>
        /// 顔画像の「顔としての信頼度」のデフォルト値
        /// </summary>
        private const float DEFAULT_FACE_IMAGE_THRESHOLD = 0.0F;

        /// <summary>
        /// 指定したウィンドウを非表示状態にします。
        /// </summary>
        private const int SW_HIDE = 0;

        /// <summary>
        /// 指定したウィンドウを表示状態で表示します。
        /// </summary>
        private const int SW_SHOW = 5;

        /// <summary>
        /// ウィンドウを現在の大きさで表示します。 アクティブ化はしません。
        /// </summary>
        private const int SW_SHOWNA = 8;

        /// <summary>
        /// 選択ラインの幅
        /// </summary>
        private const int SELECTLINE_WIDTH = 2;

        /// <summary>
        /// Face Image(bmp)の拡張子
        /// </summary>
        private const string BMP = ".bmp";

        /// <summary>
        /// Face Image(png)の拡張子
        /// </summary>
        private const string PNG = ".png";


        /// <summary>
        /// Holds the STROKES_SWITCH_* tag of the split button clicked last. The handlers set it at
        /// click time, before the timer fires, so it can name a split that was never applied (for
        /// example, when the exclusion check in OnSplitDisplay_Tick refused it).
        /// </summary>
        private int _DisplayMode;

        /// <summary>
        /// OperationContentDataインスタンスを保持する。
        /// </summary>
        private OperationContentData _G;

        /// <summary>
        /// Area mode of the most recent split click. Like _DisplayMode, it is written in the click
        /// handler right after the timer is restarted, not when the split is actually applied.
        /// </summary>
        private AreaModeType _prevAreaMode;

        /// <summary>
        /// メインタイマー。
        /// </summary>
        private SequenceTimer _sequenceTimer;

#region RM400関連
        /// <summary>
        /// 顔枠表示情報
        /// </summary>
        private int _faceFrameValid;
#endregion RM400関連
#region RM300関連
        /// <summary>
        /// One-shot delay timer for split requests. It is created only in Init with reboot false
        /// and is stopped at the start of every tick. It stays null if that first Init never runs,
        /// so StartSplitDisplayTimer needs it set up first.
        /// </summary>
        private DispatcherTimer _onSplitDisplayTimer;
        /// <summary>
        /// Area mode waiting to be applied on the next tick. StartSplitDisplayTimer overwrites it,
        /// and the queued action reads the field itself when it runs, not a copy taken when it was
        /// queued.
        /// </summary>
        private AreaModeType _areaMode;
#endregion RM300関連
        /// <summary>
        /// リンクデータ表示中かどうか
        /// </summary>
        private bool _cu;

        /// <summary>
        /// Plain access to _DisplayMode. Assigning a value here only stores the tag; no split is
        /// started and the timer is not touched.
        /// </summary>
        public int DisplayMode
        {
            get { return _DisplayMode; }
            set { _DisplayMode = value; }
        }
        #region [↓シーケンス作成変更対応]
        /// <summary>
        /// Plain access to _prevAreaMode. Setting it changes only what is recorded, not the current
        /// layout; the next split click overwrites it.
        /// </summary>
        public AreaModeType PrevAreaMode
        {
            get { return _prevAreaMode; }
            set { _prevAreaMode = value; }
        }
        #endregion [↑シーケンス作成変更対応]
        /// <summary>
        /// Plain get/set of _sequenceTimer; assigning it neither starts nor stops any timer in this
        /// code.
        /// </summary>
        public SequenceTimer SequenceTimer
        {
            get { return _sequenceTimer; }
            set { _sequenceTimer = value; }
        }

        #region RM400関連
        /// <summary>
        /// Plain get/set of _faceFrameValid with no range check; the value is stored as given.
        /// </summary>
        public int FaceFrameValid
        {
            get { return _faceFrameValid; }
            set { _faceFrameValid = value; }
        }
        #endregion RM400関連
        #region PT画面関連
        /// <summary>
        /// Fixed at MAX_PROCESS entries when the instance is created, so each entry starts as a
        /// default Rect until it is filled.
        /// </summary>
        private Rect[] _ProcessPoint = new Rect[MAX_PROCESS];
        #endregion PT画面関連
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DisplayControl(OperationContentData operationContentData, int startMonitorStatus = 0, int startGroupSeq = 0, int startSequenceSeq = 0, OperationDataModel.AdminType adminFlg = OperationDataModel.AdminType.Normal) : base(null, null, null)
        {
            // Stored for Init, which reads its judge image, distortion-correction and
            // dewarp-visibility values when it links the image area views. The base is built with
            // three nulls, and the owner and WCF links arrive later through Init or InitAny.
            _G = operationContentData;
        }

        /// <summary>
        /// アプリケーション起動生成時呼ばれる初期化処理。
        /// </summary>
        public void Init(OperationContent owner, LiveIpProcessAssistant liveIP_Assist, bool reboot)
        {
            // The log tag and text are the same as in InitAny, so log lines alone cannot tell
            // which initializer ran.
            APLog.Print("MainForm", APLog.LogLevel.DEBUG, "MainForm()");
            // [↓シーケンス作成変更対応]
            _owner = owner;
            // Assistant whose WcfCtl later receives the split action in OnSplitDisplay_Tick; a
            // null assistant means split requests are dropped without error.
            LiveIP_Assist = liveIP_Assist;
            // The null-conditional leaves ClientWcfCtlDic null when no assistant is passed,
            // instead of throwing here.
            ClientWcfCtlDic = liveIP_Assist?.WcfCtl;

            // Event subscriptions with += stack up, so running this block again on a reboot would
            // fire each handler twice per click. The reboot path therefore skips it and keeps the
            // handlers that are already attached. Buttons are wired only when the lineup is
            // ASM300; on other lineups the split buttons do nothing here.
            if (!reboot)
            {
                #region シリウス画像専用マルチ画面表示
                // Called only on the first initialization, together with the button wiring, not on
                // reboot.
                SetSystemMenu();
                #endregion シリウス画像専用マルチ画面表示
                //Insert start RM400
                if (ConstantManager.Lineup == ConstantManager.Lineups.ASM300)
                {
                    //1ch
                    _owner.DisplaySplit_1.Click += new RoutedEventHandler(DisplaySplit_1_Button_Click);

                    //2ch分割
                    _owner.DisplaySplit_2A.Click += new RoutedEventHandler(DisplaySplit_2A_Button_Click);
                    // Pattern B of the 2-split maps to area mode B2 and tag 18, while pattern A
                    // maps to H1B1 and tag 17.
                    _owner.DisplaySplit_2B.Click += new RoutedEventHandler(DisplaySplit_2B_Button_Click);

                    //3ch分割
                    _owner.DisplaySplit_3A.Click += new RoutedEventHandler(DisplaySplit_3A_Button_Click);
                    // The 3-split variants map as follows: A to B3 (tag 12), B to H1B2 (tag 13)
                    // and C to H1B3 (tag 19).
                    _owner.DisplaySplit_3B.Click += new RoutedEventHandler(DisplaySplit_3B_Button_Click);
                    _owner.DisplaySplit_3C.Click += new RoutedEventHandler(DisplaySplit_3C_Button_Click);

                    //4ch分割
                    _owner.DisplaySplit_4.Click += new RoutedEventHandler(DisplaySplit_4_Button_Click);
                    // Among the 4-split buttons, the plain one uses B4 (tag 20), while A to E use
                    // the H1B3OV3, H1B3OV8, H1B3OV15, H2B1OV3 and H2B2 modes.
                    _owner.DisplaySplit_4A.Click += new RoutedEventHandler(DisplaySplit_4A_Button_Click);
                    _owner.DisplaySplit_4B.Click += new RoutedEventHandler(DisplaySplit_4B_Button_Click);
                    _owner.DisplaySplit_4C.Click += new RoutedEventHandler(DisplaySplit_4C_Button_Click);
                    _owner.DisplaySplit_4D.Click += new RoutedEventHandler(DisplaySplit_4D_Button_Click);
                    _owner.DisplaySplit_4E.Click += new RoutedEventHandler(DisplaySplit_4E_Button_Click);

                    //5ch分割
                    _owner.DisplaySplit_5.Click += new RoutedEventHandler(DisplaySplit_5_Button_Click);

                    //6ch分割
                    _owner.DisplaySplit_6.Click += new RoutedEventHandler(DisplaySplit_6_Button_Click);
                    // The 6A button is routed to the 6C handler, so clicking it records
                    // STROKES_SWITCH_6C_TAGNO (24) and area mode B6. STROKES_SWITCH_6A_TAGNO (23)
                    // is never set by this path.
                    _owner.DisplaySplit_6A.Click += new RoutedEventHandler(DisplaySplit_6C_Button_Click);

                    //7ch分割
                    _owner.DisplaySplit_7.Click += new RoutedEventHandler(DisplaySplit_7_Button_Click);
                    // 7A uses area mode H1B3OV36, while the plain 7-split uses H1B5OV9.
                    _owner.DisplaySplit_7A.Click += new RoutedEventHandler(DisplaySplit_7A_Button_Click);

                    //9ch分割
                    _owner.DisplaySplit_9.Click += new RoutedEventHandler(DisplaySplit_9_Button_Click);

                    //10ch分割
                    _owner.DisplaySplit_10.Click += new RoutedEventHandler(DisplaySplit_10_Button_Click);

                    //13ch分割
                    _owner.DisplaySplit_13.Click += new RoutedEventHandler(DisplaySplit_13_Button_Click);

                    //16ch分割
                    _owner.DisplaySplit_16.Click += new RoutedEventHandler(DisplaySplit_16_Button_Click);

                    //25ch分割
                    _owner.DisplaySplit_25.Click += new RoutedEventHandler(DisplaySplit_25_Button_Click);

                    //36ch分割
                    _owner.DisplaySplit_36.Click += new RoutedEventHandler(DisplaySplit_36_Button_Click);

                    //49ch分割
                    _owner.DisplaySplit_49.Click += new RoutedEventHandler(DisplaySplit_49_Button_Click);

                    //64ch分割
                    _owner.DisplaySplit_64.Click += new RoutedEventHandler(DisplaySplit_64_Button_Click);


					#region PANEL以降の分割ボタン
					//1ch
					_owner.DisplaySplit_PANEL_1.Click += new RoutedEventHandler(DisplaySplit_1_Button_Click);

					//2ch分割
					_owner.DisplaySplit_PANEL_2A.Click += new RoutedEventHandler(DisplaySplit_2A_Button_Click);
					// Each PANEL button reuses the handler of its toolbar twin, so both button
					// sets write the same _DisplayMode, _areaMode and _prevAreaMode. A click on
					// either set restarts the one shared timer.
					_owner.DisplaySplit_PANEL_2B.Click += new RoutedEventHandler(DisplaySplit_2B_Button_Click);

					//3ch分割
					_owner.DisplaySplit_PANEL_3A.Click += new RoutedEventHandler(DisplaySplit_3A_Button_Click);
					_owner.DisplaySplit_PANEL_3B.Click += new RoutedEventHandler(DisplaySplit_3B_Button_Click);
					_owner.DisplaySplit_PANEL_3C.Click += new RoutedEventHandler(DisplaySplit_3C_Button_Click);

					//4ch分割
					_owner.DisplaySplit_PANEL_4.Click += new RoutedEventHandler(DisplaySplit_4_Button_Click);
					_owner.DisplaySplit_PANEL_4A.Click += new RoutedEventHandler(DisplaySplit_4A_Button_Click);
					_owner.DisplaySplit_PANEL_4B.Click += new RoutedEventHandler(DisplaySplit_4B_Button_Click);
					_owner.DisplaySplit_PANEL_4C.Click += new RoutedEventHandler(DisplaySplit_4C_Button_Click);
					_owner.DisplaySplit_PANEL_4D.Click += new RoutedEventHandler(DisplaySplit_4D_Button_Click);
					_owner.DisplaySplit_PANEL_4E.Click += new RoutedEventHandler(DisplaySplit_4E_Button_Click);

					//5ch分割
					_owner.DisplaySplit_PANEL_5.Click += new RoutedEventHandler(DisplaySplit_5_Button_Click);

					//6ch分割
					_owner.DisplaySplit_PANEL_6.Click += new RoutedEventHandler(DisplaySplit_6_Button_Click);
					// As on the toolbar, the PANEL 6A button goes to the 6C handler and records
					// tag 24 and mode B6.
					_owner.DisplaySplit_PANEL_6A.Click += new RoutedEventHandler(DisplaySplit_6C_Button_Click);

					//7ch分割
					_owner.DisplaySplit_PANEL_7.Click += new RoutedEventHandler(DisplaySplit_7_Button_Click);
					_owner.DisplaySplit_PANEL_7A.Click += new RoutedEventHandler(DisplaySplit_7A_Button_Click);

					//9ch分割
					_owner.DisplaySplit_PANEL_9.Click += new RoutedEventHandler(DisplaySplit_9_Button_Click);

					//10ch分割
					_owner.DisplaySplit_PANEL_10.Click += new RoutedEventHandler(DisplaySplit_10_Button_Click);

					//13ch分割
					_owner.DisplaySplit_PANEL_13.Click += new RoutedEventHandler(DisplaySplit_13_Button_Click);

					//16ch分割
					_owner.DisplaySplit_PANEL_16.Click += new RoutedEventHandler(DisplaySplit_16_Button_Click);

					//25ch分割
					_owner.DisplaySplit_PANEL_25.Click += new RoutedEventHandler(DisplaySplit_25_Button_Click);

					//36ch分割
					_owner.DisplaySplit_PANEL_36.Click += new RoutedEventHandler(DisplaySplit_36_Button_Click);

					//49ch分割
					_owner.DisplaySplit_PANEL_49.Click += new RoutedEventHandler(DisplaySplit_49_Button_Click);

					//64ch分割
					_owner.DisplaySplit_PANEL_64.Click += new RoutedEventHandler(DisplaySplit_64_Button_Click);
					#endregion

					//トリミング
					_owner.ToolbarCropping05.Click += new RoutedEventHandler(ToolbarCropping05_Button_Click);
                    // The cropping, easy-play, latest-video, print and picture-save buttons are
                    // wired in the same first-init block, so they share its ASM300-only and
                    // no-reboot conditions.
                    _owner.ToolbarCropping01.Click += new RoutedEventHandler(ToolbarCropping01_Button_Click);

                    //ワンタッチ再生
                    _owner.EasyPlayButton.Click += new RoutedEventHandler(EasyPlayButton_Click);

                    //最新録画へ頭出し
                    _owner.LatestVideoButton.Click += new RoutedEventHandler(LatestVideoButton_Click);

                    //印刷
                    _owner.ToolbarPrint.Click += new RoutedEventHandler(PrintButton_Click);
                    //画像保存
                    _owner.ToolbarPicturePreservation.Click += new RoutedEventHandler(PicturePreservationButton_Click);
                }
				//Insert end RM400
			}

			// Runs on every Init, reboot included, so privacy-mode visibility is refreshed even
			// when no handlers are rewired.
			SetPrivacyModeVisible();
            // 各画像エリアビューの連携
            ChangeRaiseNumberOfAreaRes(new ClChangeRaiseNumberOfAreaData(
                _G._JudgeImage,
                _G._distortionCorrectionEnable,
                _G._dewarpControlVisible,
                -1));

            // The timer is created only once. A reboot keeps the existing instance, so its Tick
            // subscription is not added a second time.
            if (!reboot)
            {
                //RM300
                _onSplitDisplayTimer = new DispatcherTimer();
                // Sets a 500 ms delay. For example, clicks at 0 ms and 300 ms restart the
                // countdown, so the tick fires at 800 ms and applies only the second click's mode.
                _onSplitDisplayTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
                // Subscribed once here. The tick itself only reads _areaMode, so any button that
                // should trigger a split must go through StartSplitDisplayTimer.
                _onSplitDisplayTimer.Tick += new EventHandler(OnSplitDisplay_Tick);
            }
        }

        /// <summary>
        /// InitAny
        /// </summary>
        public void InitAny(OperationContent owner, LiveIpProcessAssistant liveIP_Assist, bool reboot)
        {
            // Same log text as Init, which makes the two calls look alike in the log.
            APLog.Print("MainForm", APLog.LogLevel.DEBUG, "MainForm()");
            // Rebinds only the owner and LiveIP links. It does not subscribe buttons or create the
            // split timer, so split clicks still depend on an earlier Init with reboot false.
            _owner = owner;
            LiveIP_Assist = liveIP_Assist;
            // Null when no assistant is given, matching how Init handles the same case.
            ClientWcfCtlDic = liveIP_Assist?.WcfCtl;
        }

#region 画面分割
        /// <summary>
        /// 画面分割タイマイベント
        /// </summary>
        void OnSplitDisplay_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot per request. Without this, the split would
            // be reapplied every 500 ms until another click stopped it.
            _onSplitDisplayTimer.Stop();

            //排他制御中は処理を停止させる
            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.LiveIP, _owner))
            {
                // When the LiveIP exclusion is refused, the request is dropped. The timer is
                // already stopped, so nothing retries it, while _DisplayMode and _prevAreaMode
                // still hold the clicked values.
                return;
            }

            // RM300
            APLog.RnoteOverUSER("画面分割");
            // Logs the mode that is about to be applied, which can differ from what
            // StartSplitDisplayTimer logged if a newer click replaced it.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, _areaMode.ToString());
            int hotCnt;
            int displayableCameraCnt;
            // Measures the display area of the window that hosts _owner's ImageAreaGrid. The two
            // counts come back through the out parameters declared just above.
            LiveIpProcessAssistant.GetProcessDisplayArea(Window.GetWindow(_owner), _owner.ImageAreaGrid, out hotCnt, out displayableCameraCnt);
            // The action is only built here, not run. It captures the field _areaMode rather than
            // its current value, so it applies whatever mode is stored when it finally runs.
            Action action = new Action(() =>
            {
                try
                {
                    // The managed thread ID is added to the trace so the log shows which thread
                    // ran the queued action.
                    string threadID = " [" + Thread.CurrentThread.ManagedThreadId.ToString() + "]";
                    APLog.Print("TRACE", APLog.LogLevel.DEBUG, "→SplitDisplay Action開始" + threadID);
                    // Applies the split for the stored area mode, naming LiveIP as the calling
                    // control; the two boolean arguments are passed as true and false, as they
                    // stand.
                    mnuStrokesSwitch(_areaMode, ConstantManager.CallControls.LiveIP, true, false);

                    // BeginInvoke queues the toggle change on the owner's dispatcher without
                    // waiting. The overflow button's IsChecked is therefore set on the UI thread,
                    // whichever thread runs this action.
                    _owner.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        (_owner.TopToolBar.Template.FindName("OverflowButton", _owner.TopToolBar) as ToggleButton).IsChecked = false;
                    }));
                }
                catch (Exception ex)
                {
                    // Any exception from mnuStrokesSwitch or the dispatcher call is logged and
                    // swallowed. The layout stays as it was and no caller learns of the failure.
                    APLog.Print("ERROR", APLog.LogLevel.DEBUG, "WCFサービスでエラー発生。" + ex?.ToString());
                }
            });

            // If the assistant or its WcfCtl is null, the null-conditional skips the call and the
            // action is discarded without running.
            LiveIP_Assist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// Living画面領域をRM300ver表示に切り替え画面分割処理のタイマーを起動
        /// </summary>
        private void StartSplitDisplayTimer(AreaModeType areaMode)
        {
            // Logs the requested mode at the moment of the click, before the delay starts.
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, areaMode.ToString());
            // Stop followed by Start resets the countdown, so repeated clicks keep pushing the
            // tick back by 500 ms. This throws if the timer was never created by Init with reboot
            // false.
            _onSplitDisplayTimer.Stop();
            // Assigned before Start so the tick always sees the newest request, never the mode
            // from an earlier click.
            _areaMode = areaMode;
            _onSplitDisplayTimer.Start();
        }

        /// <summary>
        /// 1ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_1_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 0 is paired with area mode H1B0 for the single-channel view. Every split handler
            // below follows the same steps, only with its own tag and mode.
            _DisplayMode = STROKES_SWITCH_1_TAGNO;
            // The wait cursor covers only this synchronous part, because the split itself runs
            // later on the timer tick. The cursor is put back to Arrow before the layout changes.
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B0);
            // Recorded as soon as the click happens, regardless of whether the later tick gets the
            // exclusion lock.
            _prevAreaMode = AreaModeType.H1B0;
            _owner.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// 2ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_2A_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 17 (2-split pattern A) pairs with area mode H1B1.
            _DisplayMode = STROKES_SWITCH_2A_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B1);
            _prevAreaMode = AreaModeType.H1B1;
            _owner.Cursor = Cursors.Arrow;
        }               

        /// <summary>
        /// 2ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_2B_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 18 (2-split pattern B) pairs with area mode B2.
            _DisplayMode = STROKES_SWITCH_2B_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.B2);
            _prevAreaMode = AreaModeType.B2;
            _owner.Cursor = Cursors.Arrow;
        }      

        /// <summary>
        /// 3ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_3A_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 12 (3-split pattern A) pairs with area mode B3.
            _DisplayMode = STROKES_SWITCH_3A_TAGNO;
            _owner.Cursor = Cursors.Wait;

            StartSplitDisplayTimer(AreaModeType.B3);
            _prevAreaMode = AreaModeType.B3;
            _owner.Cursor = Cursors.Arrow;
        }      

        /// <summary>
        /// 3ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_3B_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 13 (3-split pattern B) pairs with area mode H1B2.
            _DisplayMode = STROKES_SWITCH_3B_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B2);
            _prevAreaMode = AreaModeType.H1B2;
            _owner.Cursor = Cursors.Arrow;
        }       
        
        /// <summary>
        /// 3ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_3C_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 19 (3-split pattern C) pairs with area mode H1B3.
            _DisplayMode = STROKES_SWITCH_3C_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B3);
            _prevAreaMode = AreaModeType.H1B3;
            _owner.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 4ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_4_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 20 (plain 4-split) pairs with area mode B4.
            _DisplayMode = STROKES_SWITCH_4_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.B4);
            _prevAreaMode = AreaModeType.B4;
            _owner.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 4ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_4A_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 1 (4-split pattern A) pairs with area mode H1B3OV3.
            _DisplayMode = STROKES_SWITCH_4A_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B3OV3);
            _prevAreaMode = AreaModeType.H1B3OV3;
            _owner.Cursor = Cursors.Arrow;
        }               

        /// <summary>
        /// 4ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_4B_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 2 (4-split pattern B) pairs with area mode H1B3OV8.
            _DisplayMode = STROKES_SWITCH_4B_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B3OV8);
            _prevAreaMode = AreaModeType.H1B3OV8;
            _owner.Cursor = Cursors.Arrow;
        }       
        
        /// <summary>
        /// 4ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_4C_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 3 (4-split pattern C) pairs with area mode H1B3OV15.
            _DisplayMode = STROKES_SWITCH_4C_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B3OV15);
            _prevAreaMode = AreaModeType.H1B3OV15;
            _owner.Cursor = Cursors.Arrow;
        }
        
        /// <summary>
        /// 4ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_4D_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 4 (4-split pattern D) pairs with area mode H2B1OV3.
            _DisplayMode = STROKES_SWITCH_4D_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H2B1OV3);
            _prevAreaMode = AreaModeType.H2B1OV3;
            _owner.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 4ch分割ボタンクリック（RM400） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_4E_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 21 (4-split pattern E) pairs with area mode H2B2.
            _DisplayMode = STROKES_SWITCH_4E_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H2B2);
            _prevAreaMode = AreaModeType.H2B2;
            _owner.Cursor = Cursors.Arrow;
        }      
 
		/// <summary>
        /// 5ch分割ボタンクリック（RM400） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_5_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 22 (5-split) pairs with area mode H1B4OV4.
            _DisplayMode = STROKES_SWITCH_5_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B4OV4);
            _prevAreaMode = AreaModeType.H1B4OV4;
            _owner.Cursor = Cursors.Arrow;
        }
      
		/// <summary>
        /// 6ch分割ボタンクリック（RM400） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_6_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 11 (6-split) pairs with area mode H1B3OV16.
            _DisplayMode = STROKES_SWITCH_6_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B3OV16);
            _prevAreaMode = AreaModeType.H1B3OV16;
            _owner.Cursor = Cursors.Arrow;
        }
       
		/// <summary>
        /// 6ch分割ボタンクリック（RM400） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_6C_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 24 pairs with area mode B6. This handler is attached to both the 6A buttons,
            // toolbar and PANEL.
            _DisplayMode = STROKES_SWITCH_6C_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.B6);
            _prevAreaMode = AreaModeType.B6;
            _owner.Cursor = Cursors.Arrow;
        }
       
		/// <summary>
        /// 7ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_7_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 14 (7-split) pairs with area mode H1B5OV9.
            _DisplayMode = STROKES_SWITCH_7_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B5OV9);
            _prevAreaMode = AreaModeType.H1B5OV9;
            _owner.Cursor = Cursors.Arrow;
        }
      
		/// <summary>
        /// 7ch分割ボタンクリック（RM400） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_7A_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 25 (7-split pattern A) pairs with area mode H1B3OV36.
            _DisplayMode = STROKES_SWITCH_7A_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B3OV36);
            _prevAreaMode = AreaModeType.H1B3OV36;
            _owner.Cursor = Cursors.Arrow;
        }
		/// <summary>
        /// 9ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_9_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 5 (9-split) pairs with area mode B9.
            _DisplayMode = STROKES_SWITCH_9_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.B9);
            _prevAreaMode = AreaModeType.B9;
            _owner.Cursor = Cursors.Arrow;
        }
      
		/// <summary>
        /// 10ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_10_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 15 (10-split) pairs with area mode H1B9OV10.
            _DisplayMode = STROKES_SWITCH_10_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B9OV10);
            _prevAreaMode = AreaModeType.H1B9OV10;
            _owner.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 13ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_13_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 16 (13-split) pairs with area mode H1B12OV13.
            _DisplayMode = STROKES_SWITCH_13_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B12OV13);
            _prevAreaMode = AreaModeType.H1B12OV13;
            _owner.Cursor = Cursors.Arrow;
        }
       
		/// <summary>
        /// 16ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_16_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 6 (16-split) pairs with area mode B16.
            _DisplayMode = STROKES_SWITCH_16_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.B16);
            _prevAreaMode = AreaModeType.B16;
            _owner.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 25ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_25_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 7 (25-split) pairs with area mode H1B24OV25.
            _DisplayMode = STROKES_SWITCH_25_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B24OV25);
            _prevAreaMode = AreaModeType.H1B24OV25;
            _owner.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 36ch分割ボタンクリック（RM300） 
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void DisplaySplit_36_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag 8 (36-split) pairs with area mode H1B35OV36.
            _DisplayMode = STROKES_SWITCH_36_TAGNO;
            _owner.Cursor = Cursors.Wait;
            StartSplitDisplayTimer(AreaModeType.H1B35OV36);
            _prevAreaMode = AreaModeType.H1B35OV36;
            // Kept in step with StartSplitDisplayTimer's argument, so PrevAreaMode reports the
            // mode requested last.
            _owner.Cursor = Cursors.Arrow;
        }
#endregion
    }
}
