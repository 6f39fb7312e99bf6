/*
 * Turns input from a CU950 controller into actions on the live operation screen. Key presses, key
 * downs, key ups, joystick moves and controller errors arrive as events from a Cu950Controller,
 * are filtered, and are then sent to handler methods of the screen's sub-controls. The constructor
 * subscribes the handlers and fills lookup tables that map Cu950Function codes to screen handlers;
 * which entries exist depends on user permissions and licensed options. It starts the controller
 * only when the licence, tab and option checks pass. Each event's work is wrapped in an Action and
 * queued through the screen's LiveIPAssist WcfCtl, and a thread flag on the event decides whether
 * a handler is posted to the WPF dispatcher or called directly. JudgmentFlag, IsMainEnable, tab
 * selection and HDD sleep decide whether input is acted on, and Stop and Dispose shut the
 * controller down.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using Lorvolin.Bus.Asx.FW.ControllerLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.ControllerLib.Cu950;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// CU950のイベントを処理するクラス
    /// </summary>
    public class Cu950ControllerEventManager : IDisposable
    {
        #region メンバ変数

        #region コントロールで使用するメンバ変数
        /// <summary>
        /// 映像表示エリアのフォーム
        /// </summary>
        private OperationContent _mainForm;

        /// <summary>
        /// ライブの時で使用する変数
        /// </summary>
        private OperationContentData _G;

        /// <summary>
        /// Alarmメッセージウインドウ
        /// </summary>
        private AlarmEventControl _alarmMessageForm;

        /// <summary>
        /// チューニングキー設定内容格納クラス
        /// </summary>
        private ControllerSettingData _cu950Data;
        #endregion コントロールで使用するメンバ変数

        #region 定数
        /// <summary>
        /// 中心座標
        /// </summary>
        private const int CENTER_COOEDINATES = 0;

        /// <summary>
        /// ズーム停止
        /// </summary>
        private const int ZOOM_STOP = 0;

        /// <summary>
        /// プリセットの最小値
        /// </summary>
        private const int MIN_PRESET_NUMBER = 0;

        /// <summary>
        /// プリセットの最大値
        /// </summary>
        private const int MAX_PRESET_NUMBER = 256;

        /// <summary>
        /// 早送りの1倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD1 = 1;

        /// <summary>
        /// 早送りの2倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD2 = 2;

        /// <summary>
        /// 早送りの3倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD3 = 3;

        /// <summary>
        /// 早送りの4倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD4 = 4;

        /// <summary>
        /// 早送りの5倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD5 = 5;

        /// <summary>
        /// 早送りの6倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD6 = 6;

        /// <summary>
        /// 早送りの7倍速をあらわす定数
        /// </summary>
        private const int FAST_PLAY_FORWARD7 = 7;

        /// <summary>
        /// 早戻しの1倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND1 = 1;

        /// <summary>
        /// 早戻しの2倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND2 = 2;

        /// <summary>
        /// 早戻しの3倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND3 = 3;

        /// <summary>
        /// 早戻しの4倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND4 = 4;

        /// <summary>
        /// 早戻しの5倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND5 = 5;

        /// <summary>
        /// 早戻しの6倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND6 = 6;

        /// <summary>
        /// 早戻しの7倍速をあらわす定数
        /// </summary>
        private const int BACKFAST_PLAY_REWIND7 = 7;
        #endregion 定数

        #region ロック用オブジェクト
        /// <summary>
        /// ロック用オブジェクト(FullScreenForm用)
        /// </summary>
        private object _fullScreenFormLock = new object();

        /// <summary>
        /// ロック用オブジェクト(AlarmMessage用)
        /// </summary>
        private object _alarmMessageFormLock = new object();

        /// <summary>
        /// ロック用オブジェクト(SequenceForm用)
        /// </summary>
        private object _sequenceFormLock = new object();
        #endregion ロック用オブジェクト

        #region CU950関係
        /// <summary>
        /// CU950_CONTROLLEL　オブジェクト
        /// </summary>
        private Cu950Controller _cu950Controller = new Cu950Controller();
        #endregion

        #region イベント
        /// <summary>
        /// 連続実行可能候補辞書
        /// </summary>
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _keyUpSetEventDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        /// <summary>
        /// Key-down table, filled by KeyDownDictionaryDataSet only when the "control" permission is
        /// granted at construction, so it can stay empty; it holds only brightness and focus codes.
        /// </summary>
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _keyDownSetEventDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        /// <summary>
        /// Key-press table, the largest one. Its entries depend on the "control", "play",
        /// "manualRecording", "alarmReset" and "print" permissions read at construction, while the
        /// two screen camera-select codes and full screen are always present.
        /// Cu950Controller_KeyPressEx consults it after the operation-dependent table, so a code
        /// found in both runs both handlers.
        /// </summary>
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _keyPressSetEventDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        /// <summary>
        /// Operation-dependent table. Its handlers receive the full Cu950KeyEventArgs (number,
        /// shift, key and thread) instead of a RoutedEventArgs, and many codes share one handler,
        /// which therefore receives the specific e that fired.
        /// </summary>
        private Dictionary<Cu950Function, Cu950ControllerOrgEventHandler> _orgEventSetEventDictionary = new Dictionary<Cu950Function, Cu950ControllerOrgEventHandler>();

        /// <summary>
        /// アラートメッセージの辞書
        /// </summary>
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _alarmMessageFormSetEventDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        
        /// <summary>
        /// 早送りの辞書
        /// </summary>
        private Dictionary<Cu950Function, int> _directFastPlayDictionary = new Dictionary<Cu950Function, int>();
        
        /// <summary>
        /// 早戻しの辞書
        /// </summary>
        private Dictionary<Cu950Function, int> _directBackFastPlayDictionary = new Dictionary<Cu950Function, int>();

        /// <summary>
        /// フルスクリーン関係の辞書項目
        /// </summary>
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _fullScreenKeyPressDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _fullScreenKeyDownDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        private Dictionary<Cu950Function, Cu950ControllerEventHandler> _fullScreenKeyUpDictionary = new Dictionary<Cu950Function, Cu950ControllerEventHandler>();
        private Dictionary<Cu950Function, Cu950ControllerOrgEventHandler> _fullScreenOrgDictionary = new Dictionary<Cu950Function, Cu950ControllerOrgEventHandler>();
        private Dictionary<Cu950Function, int> _fullScreenDirectFastPlayDictionary = new Dictionary<Cu950Function, int>();
        private Dictionary<Cu950Function, int> _fullScreenDirectBackFastPlayDictionary = new Dictionary<Cu950Function, int>();
        #endregion イベント
        
        /// <summary>
        /// 時間のロック出力を行わないフラグ
        /// </summary>
        private bool _judgmentFlag = true;

        /// <summary>
        /// Mainのイベントを受け入れるフラグ
        /// </summary>
        private bool _isMainEnable = true;
        #endregion メンバ変数

        #region readOnlyメンバ変数
        #endregion readOnlyメンバ変数

        #region コンストラクタ
        /// <summary>
        /// 何もしないコンストラクタ
        /// </summary>
        public Cu950ControllerEventManager()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">この画面（ライブオペレーション画面）のオブジェクト</param>
        public Cu950ControllerEventManager(OperationContent mainForm, OperationContentData operationContentData, AlarmEventControl alarmEventControl)
        {
            // Every event handler dereferences these three fields, so they must be non-null for
            // any controller input to be processed. The parameterless constructor sets none of
            // them and also subscribes no handler, so an instance built that way never reacts to
            // the controller.
            _mainForm = mainForm;
            _G = operationContentData;
            _alarmMessageForm = alarmEventControl;

            // Handlers are attached first, before the tables are filled and before Start at the
            // end of the constructor. Of the five, only Cu950Controller_Error skips the
            // tab-selected, IsMainEnable and HDD sleep checks.
            _cu950Controller.KeyDownEX += new EventHandler<Cu950KeyEventArgs>(Cu950Controller_KeyDownEx);
            _cu950Controller.KeyPressEX += new EventHandler<Cu950KeyEventArgs>(Cu950Controller_KeyPressEx);
            _cu950Controller.KeyUpEX += new EventHandler<Cu950KeyEventArgs>(Cu950Controller_KeyUpEx);
            _cu950Controller.JoystickMove += new EventHandler<Cu950JoystickEventArgs>(Cu950Controller_JoystickMove);
            _cu950Controller.Error += new EventHandler<Cu950ErrorEventArgs>(Cu950Controller_Error);

            // Both intervals are set on every construction, even when a later check returns before
            // Start; the values are passed to the controller unchanged.
            _cu950Controller.JoystickInterval = 0;

            _cu950Controller.JogDialInterval = 100;

            // 辞書初期化
            KeyUpDictionaryDataSet(_mainForm);
            // All four tables are filled before the licence and option checks, so they exist
            // whether or not the controller gets started. Permissions are read only during this
            // filling, so a permission change after construction does not alter the tables; only
            // the joystick path queries the "control" permission again on each move.
            KeyDownDictionaryDataSet(_mainForm);
            KeyPressDictionaryDataSet(_mainForm);
            orgEventDictionaryDataSet(_mainForm);

            // The registered licence decides whether a connection is made at all; the Lite and
            // Licenseless categories stop below.
            RegistKeyInfoMain regist = LicenceKeyManage.Instance.RegistKeyInfoMainRegisted;

            // Lite版ライセンスならスキップ
            if (regist.Category == (int)RegistKeyInfoMain.LicenceCategory.Lite || regist.Category == (int)RegistKeyInfoMain.LicenceCategory.Licenseless)
            {
                // Returning here leaves _cu950Data null and skips Start, but the subscriptions and
                // tables made above stay in place.
                return;
            }

            // ライブタブでない場合はスキップ
            if (_mainForm.TabId != 0)
            {
                // Only TabId 0 reaches the connection step; any other tab keeps its handlers and
                // tables but never calls Start.
                return;
            }

            // Cu950オプションがなければスキップ
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Cu950))
            {
                // The settings object is filled in place by the ref call on the next line.
                ControllerBasicSettingModel setting = new ControllerBasicSettingModel();
                // 設定値の取得
                ASDBRemoteObjectWrapper.GetControllerBasicSetting(ref setting);

                // ConnectionMode 0 selects RS232C and any other value selects RS422. RS232C is
                // then replaced by RS485 when the default language is "zh-CN", so a zh-CN install
                // with ConnectionMode 0 ends up in RS485 while ConnectionMode 1 stays RS422
                // whatever the language.
                ControllerSettingData.Mode mode = setting.ConnectionMode == 0 ? ControllerSettingData.Mode.MODE_RS232C : ControllerSettingData.Mode.MODE_RS422;
                string language = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault");
                // string.Equals here is ordinal and case-sensitive, so only the exact text "zh-CN"
                // triggers the switch to RS485.
                if (mode == ControllerSettingData.Mode.MODE_RS232C && language.Equals("zh-CN"))
                {
                    mode = ControllerSettingData.Mode.MODE_RS485;
                }
                System.Net.IPAddress Cu950IpAddress = null;
                // IPAddress.TryParse sets the out value to null when setting.IPAddress does not
                // parse, and its bool result is not checked, so a null address is passed on to
                // ControllerSettingData in that case.
                System.Net.IPAddress.TryParse(setting.IPAddress, out Cu950IpAddress);
                string Cu950ConnectionKey = setting.ConnectionKey;

                // カスタマイズキー情報
                List<ControllerCustomizeKeySettingModel> vsSetting = new List<ControllerCustomizeKeySettingModel>();
                // Maps each customization CommandKey string to its shift-up and shift-down
                // function codes.
                Dictionary<string, ControllerSettingData.CustomizeKey> customizeKeySetting = new Dictionary<string, ControllerSettingData.CustomizeKey>();

                // 設定値の取得
                ASDBRemoteObjectWrapper.GetControllerCustomizeKeySetting(ref vsSetting);

                // A null list from the database leaves the customization map empty instead of
                // failing; an empty list has the same result.
                if (vsSetting != null)
                {
                    foreach (ControllerCustomizeKeySettingModel customizeKey in vsSetting)
                    {
                        ControllerSettingData.CustomizeKey temp = new ControllerSettingData.CustomizeKey();
                        // The stored integers are cast straight to Cu950Function, and the cast
                        // accepts any integer, including values that name no defined member.
                        temp.shiftUp = (Cu950Function)customizeKey.ShiftUpKey;
                        temp.shiftDown = (Cu950Function)customizeKey.ShiftDownKey;

                        // Dictionary.Add throws ArgumentException if two rows carry the same
                        // CommandKey, which ends the constructor before Start is reached.
                        customizeKeySetting.Add(customizeKey.CommandKey, temp);
                    }
                }

                // _cu950Data is assigned only on this path. The joystick and key-press handlers
                // read its CommunicationMode to pick RS422-specific behaviour.
                _cu950Data = new ControllerSettingData(mode, Cu950IpAddress, Cu950ConnectionKey, customizeKeySetting);
                // Start is the last step, after the handlers are subscribed and the tables are
                // filled.
                _cu950Controller.Start(_cu950Data);
            }
        }
        #endregion コンストラクタ

        #region プロパティ
        /// <summary>
        /// ロック出力を行うか
        /// </summary>
        public bool JudgmentFlag
        {
            get
            {
                return _judgmentFlag;
            }
            // When false, Cu950Controller_KeyPressEx still does its ESC, ENTER and sequence-stop
            // handling, but after that it honours only the speed-1 direct keys during playback,
            // plus stop, pause and go-to-last in RS422 mode. In live view nothing further is
            // handled. The key-down, key-up and joystick handlers ignore this flag.
            set
            {
                _judgmentFlag = value;
            }
        }

        /// <summary>
        /// Mainのイベントを受け取るかを扱うフラグ
        /// </summary>
        public bool IsMainEnable
        {
            get
            {
                return _isMainEnable;
            }
            // False makes every key and joystick handler return at once, before any work is
            // queued. Controller errors are still logged.
            set
            {
                _isMainEnable = value;
            }
        }

        /// <summary>
        /// CU950の送信データ破棄を行うか(シーケンス表示起動時)
        /// </summary>
        public bool DisposeDataMode
        {
            set
            {
                // Write-only pass-through to the controller; the manager keeps no copy of the
                // value and offers no getter.
                _cu950Controller.DisposeDataMode = value;
            }
        }
        #endregion プロパティ

        #region ファンクション
        /// <summary>
        /// CU950_CONTROLLELのエラーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cu950Controller_Error(object sender, Cu950ErrorEventArgs e)
        {
            // Unlike the input handlers, this one has no tab, enable or HDD sleep guard, so errors
            // are logged even while input is being ignored.
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_ConnectError()");

            // Each recognised error type writes its own network error log key through the database
            // wrapper; any other ErrorType value makes the action do nothing.
            Action action = new Action(() =>
            {
                // The timestamp is taken when the queued action runs, not when the controller
                // raised the error.
                AsDateTime dateTime = AsDateTime.FromNow();
                if(e.Error == ErrorType.TIMEOUT_FOR_RESPONSE)
                {
                    ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CU_CONNECTION_ERR", 0, 0);
                    NetworkErrorEventArgs nwerrorEvent = new NetworkErrorEventArgs(0, 0, "NW_LOG_CU_CONNECTION_ERR", NetworkErrorStatus.CU_CONNECTION_FAIL, dateTime, false);

                    // On a response timeout while select-frame move mode is on, the screen's
                    // CuController_selectModeChange is called with false as its first argument.
                    // This is the same call the ESC path makes with the negated current mode.
                    if (_G._selectFrameMove)
                    {
                        _mainForm.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _mainForm.cu950Control.CuController_selectModeChange(false, true, true);
                            }
                            catch (Exception ex)
                            {
                                // BeginInvoke runs this work later on the UI thread, so exceptions
                                // are caught and logged here instead of reaching the dispatcher as
                                // unhandled exceptions; the same pattern is used for every posted
                                // block in this class.
                                APLog.PrintEx("ASM300", APLog.LogLevel.Warn, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        }));
                    }
                }
                else if (e.Error == ErrorType.SEND_QUEUE_FULL)
                {
                    // A full send queue is logged under its own key.
                    ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CU_REPEAT_ERR", 0, 0);
                    NetworkErrorEventArgs nwerrorEvent = new NetworkErrorEventArgs(0, 0, "NW_LOG_CU_REPEAT_ERR", NetworkErrorStatus.CU_CONNECTION_FAIL, dateTime, false);
                }
                else if(e.Error == ErrorType.TAMPER_DETECTION)
                {
                    // 改ざん検知
                    ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CU_TAMPER_DETECTION_ERR", 0, 0);
                }
                else if(e.Error == ErrorType.PORT_ERROR)
                {
                    // ポート番号不正
                    throw new XmlException("xmlファイルのCU受信ポート番号の定義が不正");
                }
            });
            // If LiveIPAssist or WcfCtl is null, the null-conditional calls skip SetAction and the
            // error is neither logged nor acted on. In the PORT_ERROR case an XmlException is
            // thrown from inside the action, so it appears wherever SetAction runs the action, not
            // in this handler.
            _mainForm.LiveIPAssist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// CU950_CONTROLLELのPanTiltイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>  
        private void Cu950Controller_JoystickMove(object sender, Cu950JoystickEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_PanTiltMove() Pan = " + e.Pan.ToString());
            // This is the first of three guards shared with the key handlers: input is dropped
            // when the screen's tab is not selected, when IsMainEnable is false, or while the
            // alarm control reports HDD sleep. All three run on the thread that raised the event,
            // before anything is queued.
            if (!_mainForm.TabSelected)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_PanTiltMove() MainForm Selected False");
                return;
            }
            if (!_isMainEnable)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_PanTiltMove() MainForm Enable False");
                return;
            }
            // HDD sleep drops the input silently, with no trace line, unlike the two guards above.
            if (_alarmMessageForm.IsHddSleep)
            {
                return;
            }

            //Codeからイベントを呼び出す為にDictionaryのHandlerを呼び出す処理
            Action action = new Action(() =>
            {                
                    // The mode is read when the queued action runs: normal camera pan/tilt/zoom
                    // control, or select-frame move when _G._selectFrameMove is true.
                    if (!_G._selectFrameMove)
                    {
                        //ライブ制御機能ありの場合スルー
                        if (_G._dewarpControlVisible && _cu950Data.CommunicationMode == ControllerSettingData.Mode.MODE_RS422)
                        {
                            // In RS422 mode with the dewarp control visible, the joystick does not
                            // drive the camera at all. This reads _cu950Data, which is assigned
                            // only when the constructor started the controller.
                            return;
                        }

                        // ライブカメラ制御 が制限エラー
                        if (PermissionController.Instance.QueryCommandCategory("control") == false)
                        {
                            // Camera control permission is checked again on every move, so a
                            // refused permission stops movement even though the tables were built
                            // earlier.
                            return;
                        }

                        // All three axes at zero means the stick was released. For example, Pan 0,
                        // Tilt 0, Zoom 0 calls ControllerPanTiltEnd, while Pan 0, Tilt 0, Zoom 5
                        // calls ControllerPanTiltStart. The end call passes true as its last
                        // argument and the start call passes false.
                        if (e.Pan == 0 && e.Tilt == 0 && e.Zoom == 0)
                        {
                            _mainForm.cu950Control.ControllerPanTiltEnd(sender, e, true);
                        }
                        else
                        {
                            _mainForm.cu950Control.ControllerPanTiltStart(sender, e, false);
                        }
                    }
                    else
                    {
                        // Select-frame mode uses the same release test, with the zoom axis still
                        // part of it, and calls the frame-move end or start handler.
                        if (e.Pan == 0 && e.Tilt == 0 && e.Zoom == 0)
                        {
                            _mainForm.cu950Control.ControllerSelectFrameMoveEnd();
                        }
                        else
                        {
                            _mainForm.cu950Control.ControllerSelectFrameMoveStart(e);
                        }
                    }
            });
            // The joystick work is queued through the same SetAction path as errors and keys;
            // nothing runs if WcfCtl is unavailable.
            _mainForm.LiveIPAssist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// CU950_CONTROLLELのキープレスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cu950Controller_KeyPressEx(object sender, Cu950KeyEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyPressEx()");
            if (!_mainForm.TabSelected)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyPressEx() MainForm Selected False");
                return;
            }
            if (!_isMainEnable)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyPressEx() MainForm Enable False");
                return;
            }
            // As in the joystick handler, HDD sleep drops the press without a trace line.
            if (_alarmMessageForm.IsHddSleep)
            {
                return;
            }

            //Codeからイベントを呼び出す為にDictionaryのHandlerを呼び出す処理
            Action action = new Action(() =>
            {
                // Any open context menu is closed first for every key press, whatever the code and
                // whatever happens later in the action.
                _mainForm.LiveIPAssist?.WcfCtl?.CloseContextMenuNty();

                // ESCキー
                if (e.Code == Cu950Function.ESCAPE_CU950)
                {
                    // ESC continues only if this controller obtains exclusive control of the
                    // screen. Otherwise the lambda returns, and none of the later checks run for
                    // this press.
                    if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Cu950, _mainForm))
                    {
                        return;
                    }
                    APLog.RnoteOverUSER("CU シーケンス停止");
                    // A plain ESC (Shift off and Key not "o") is also sent as an ESC keystroke to
                    // the focused window through SendKeys.SendWait, which blocks until it is
                    // processed. Shift+ESC and key "o" skip this keystroke and are used as the
                    // select-mode toggle in full screen below.
                    if (e.Shift == KeyStatus.OFF && e.Key != "o")
                    {
                        System.Windows.Forms.SendKeys.SendWait("{ESC}");
                    }
                    // The screen-dependent part of ESC is posted to the UI thread, so it runs
                    // after this action finishes.
                    _mainForm.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // Outside full screen, select-frame mode is toggled only when the area
                            // or fisheye condition holds, but exclusive control is released either
                            // way.
                            if (!(Window.GetWindow(_mainForm) as MasterWindow).IsFullscreenMode)
                            {
                                // && binds tighter than ||, so the fisheye test reads (receive
                                // type 0 and decode type 2) or receive type 2. For example,
                                // receive 2 with any decode type passes, receive 0 with decode 2
                                // passes, and receive 0 with decode 1 fails unless the area mode
                                // is not Normal.
                                if (_G._areaMode != ImageAreaUC.AreaModeType.Normal || (_G._fishEyeReceiveType == 0 && _G._fishEyeDecodeType == 2 || _G._fishEyeReceiveType == 2))
                                {
                                    _mainForm.cu950Control.CuController_selectModeChange(!_G._selectFrameMove, true, true);
                                }
                                _mainForm.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.Cu950);
                            }
                            else if ((e.Shift == KeyStatus.ON || e.Key == "o")
                                && (_G._areaMode != ImageAreaUC.AreaModeType.Normal || (_G._fishEyeReceiveType == 0 && _G._fishEyeDecodeType == 2 || _G._fishEyeReceiveType == 2)))
                            {
                                // In full screen, Shift or "o" together with the same area or
                                // fisheye condition toggles select mode and releases control;
                                // every other ESC in full screen closes the running sequence
                                // instead.
                                _mainForm.cu950Control.CuController_selectModeChange(!_G._selectFrameMove, true, true);
                                _mainForm.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.Cu950);
                            }
                            else
                            {
                                _mainForm.ClSequenceCloseNtyEvent_Sub(ConstantManager.CallControls.Cu950, false, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Warn, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }));
                }
                // ENTERキー
                else if (e.Code == Cu950Function.ENTER_CU950)
                {
                    // ENTER is forwarded as a keystroke, and like ESC it does not end the action:
                    // the checks below still run for the same code.
                    System.Windows.Forms.SendKeys.SendWait("{ENTER}");
                }

                // シーケンス停止
                if (e.Code == Cu950Function.SEQUENCE_STOP_CU950)
                {
                    // The stop acts only while the display control's SequenceTimer exists and is
                    // enabled. The lock keeps two queued stop actions from doing this
                    // check-and-close at the same time.
                    lock (_sequenceFormLock)
                    {
                        if (_mainForm.displayControl.SequenceTimer != null && _mainForm.displayControl.SequenceTimer.IsEnabled)
                        {
                            if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Cu950, _mainForm))
                            {
                                // A refused exclusive-control request returns from the whole
                                // lambda, so the flag and table handling below is skipped for this
                                // press.
                                return;
                            }
                            APLog.RnoteOverUSER("CU シーケンス停止");
                            _mainForm.ClSequenceCloseNtyEvent_Sub(ConstantManager.CallControls.Cu950, false, true);
                        }
                    }
                }

                // With JudgmentFlag false only a small set of playback keys is honoured, and the
                // action always returns at the end of this block.
                if (!_judgmentFlag)
                {
                    // A non-live play state, or the POS search monitor display, enables the
                    // restricted keys; in plain live view nothing passes this block.
                    if (_G.PlayState != ImageAreaUC.PlayStateType.Live || _G._isPOSSearchMonitorDisplay)
                    {
                        // Only speed 1 passes. HD_FORWARD_DIRECT_SPEED_1P posts step 1 to the
                        // forward handler and HD_REVERSE_DIRECT_SPEED_1P posts step 1 to the
                        // reverse handler, while speeds 2 to 7 are ignored. ContainsKey is false
                        // when the "play" permission was missing at construction.
                        if (Cu950Function.HD_FORWARD_DIRECT_SPEED_1P_CU950 == e.Code && _directFastPlayDictionary.ContainsKey(e.Code))
                        {
                            Console.WriteLine("Forward1");
                            DirectFastPlayExecution(e);
                        }
                        else if (Cu950Function.HD_REVERSE_DIRECT_SPEED_1P_CU950 == e.Code && _directBackFastPlayDictionary.ContainsKey(e.Code))
                        {
                            Console.WriteLine("Rewind1");
                            DirectBackFastPlayExecution(e);
                        }
                        else if (_cu950Data.CommunicationMode == ControllerSettingData.Mode.MODE_RS422)
                        {
                            // Stop, pause and go-to-last are routed this way only in RS422 mode.
                            // They are key-press table entries, as in the unrestricted path below.
                            if ((Cu950Function.HD_STOP_CU950 == e.Code || Cu950Function.HD_TEMPORARY_STOP_CU950 == e.Code || Cu950Function.GOTOLAST_CU950 == e.Code)
                                && _keyPressSetEventDictionary.ContainsKey(e.Code))
                            {
                                // These three codes are dispatched like normal key-press entries,
                                // through JudgmentThread.
                                Console.WriteLine("Stop or Pause or GotoLast");
                                JudgmentThread(sender, e.Thread, _keyPressSetEventDictionary[e.Code]);
                            }
                        }
                    }
                    // The Console lines here and above write to standard output, not to APLog.
                    Console.WriteLine("return");
                    return;
                }

                // The jog dial changes meaning with the play state: in live view it switches
                // cameras, in playback it jumps frames. e.Code is rewritten in place, so every
                // later lookup in this action uses the new code.
                if (_G.PlayState == ImageAreaUC.PlayStateType.Live && !_G._isPOSSearchMonitorDisplay)
                {
                    // ライブ時はカメラ切替
                    if (e.Code == Cu950Function.JOG_NEXT_CU950)
                    {
                        // For example, JOG_NEXT becomes NEXT_CAMERA_SELECT and reaches
                        // CuController_CameraSwitching through the org table.
                        e.Code = Cu950Function.NEXT_CAMERA_SELECT_CU950;
                    }
                    if (e.Code == Cu950Function.JOG_PREV_CU950)
                    {
                        e.Code = Cu950Function.PREV_CAMERA_SELECT_CU950;
                    }
                    // Direct speed keys do nothing in live view: the action returns before the org
                    // table, the key-press table and the alarm checks are consulted.
                    if (_directFastPlayDictionary.ContainsKey(e.Code) || _directBackFastPlayDictionary.ContainsKey(e.Code))
                    {
                        return;
                    }
                    // In live view every code present in the org table is executed, including AUX,
                    // wiper, heater and preset codes.
                    if (_orgEventSetEventDictionary.ContainsKey(e.Code))
                    {
                        OrgEventExecution(sender, e);
                    }
                }
                else
                {
                    // 再生時はコマジャンプ
                    if (e.Code == Cu950Function.JOG_NEXT_CU950)
                    {
                        // JOG_NEXT becomes HD_NEXT_PLAY, which the key-press table maps to the
                        // frame jump handler when the "play" permission was present; without it
                        // the jog dial does nothing in playback.
                        e.Code = Cu950Function.HD_NEXT_PLAY_CU950;
                    }
                    if (e.Code == Cu950Function.JOG_PREV_CU950)
                    {
                        e.Code = Cu950Function.HD_PREV_PLAY_CU950;
                    }
                    if (_orgEventSetEventDictionary.ContainsKey(e.Code))
                    {
                        // In playback only layout, camera number, group, sequence, preset and
                        // lighting schedule codes reach the org table. AUX, wiper, night mode,
                        // heater and other camera-control org codes are dropped while playing
                        // back.
                        if (e.Code == Cu950Function.LAYOUT_CHANGE_REG0_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG1_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG2_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG3_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG4_CU950 || e.Code == Cu950Function.NUMBER_CAMERA_SELECT_CU950
                            || e.Code == Cu950Function.GROUP_SELECT_CU950 || e.Code == Cu950Function.SEQUENCE_CHANGE_CU950
                            || e.Code == Cu950Function.SET_PRESET_CU950 || e.Code == Cu950Function.REGISTRATION_PRESET_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG5_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG6_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG7_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG8_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG9_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG10_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG11_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG12_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG13_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG14_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG15_CU950 || e.Code == Cu950Function.LAYOUT_CHANGE_REG16_CU950
                            || e.Code == Cu950Function.LAYOUT_CHANGE_REG17_CU950 || e.Code == Cu950Function.LIGHTING_SCHEDULE_REG1
                            || e.Code == Cu950Function.LIGHTING_SCHEDULE_REG2 || e.Code == Cu950Function.LIGHTING_SCHEDULE_REG3
                            || e.Code == Cu950Function.LIGHTING_SCHEDULE_REG4)
                        {
                            OrgEventExecution(sender, e);
                        }
                    }
                }

                // 単発の処理を受け取った情報を用いてDictionaryからイベントを呼び出し
                if (_keyPressSetEventDictionary.ContainsKey(e.Code))
                {
                    // After the org step the same code is also looked up here, so a code present
                    // in both tables runs both handlers. JudgmentThread chooses between posting to
                    // the dispatcher and a direct call.
                    Cu950ControllerEventHandler Event = _keyPressSetEventDictionary[e.Code];
                    JudgmentThread(sender, e.Thread, Event);
                }

                // 早送りの判定
                if (_directFastPlayDictionary.ContainsKey(e.Code))
                {
                    // In playback a direct speed key posts its step. For example,
                    // HD_FORWARD_DIRECT_SPEED_4P posts 4 to picDirectFastPlayForController, and
                    // HD_REVERSE_DIRECT_SPEED_2P below posts 2 to
                    // picDirectBackFastPlayForController.
                    DirectFastPlayExecution(e);
                }
                // 早戻しの判定
                if (_directBackFastPlayDictionary.ContainsKey(e.Code))
                {
                    DirectBackFastPlayExecution(e);
                }
                // アラームメッセージのライブ表示
                if (e.Code == Cu950Function.ALARM_MESSAGE_CU950)
                {
                    // The lock covers only the posting. BeginInvoke returns at once, so the alarm
                    // control call itself runs later on the UI thread, outside the lock.
                    lock (_alarmMessageFormLock)
                    {
                        _mainForm.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                // The application's main window is cast directly to MasterWindow;
                                // when it has no AlarmEventControl the call is skipped.
                                if (((MasterWindow)App.Current.MainWindow).AlarmEventControl != null)
                                {
                                    ((MasterWindow)App.Current.MainWindow).AlarmEventControl.LiveBtn_Click_Sub(sender, null, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Warn, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        }));
                    }
                }
                // アラームメッセージの再生
                if (e.Code == Cu950Function.ALARM_PLAY_CU950)
                {
                    // Same pattern as the live alarm display above, but calling PlayBtn_Click_Sub
                    // with the original sender and true.
                    lock (_alarmMessageFormLock)
                    {
                        _mainForm.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                if (((MasterWindow)App.Current.MainWindow).AlarmEventControl != null)
                                {
                                    ((MasterWindow)App.Current.MainWindow).AlarmEventControl.PlayBtn_Click_Sub(sender, null, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Warn, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        }));
                    }
                }
            });
            // The whole key-press sequence runs only when SetAction receives the action; a null
            // LiveIPAssist or WcfCtl drops the press.
            _mainForm.LiveIPAssist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// CU950_CONTROLLELのキーダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cu950Controller_KeyDownEx(object sender, Cu950KeyEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyDownEx()");
            if (!_mainForm.TabSelected)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyDownEx() MainForm Selected False");
                return;
            }
            if (!_isMainEnable)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyDownEx() MainForm Enable False");
                return;
            }
            if (_alarmMessageForm.IsHddSleep)
            {
                return;
            }

            //Codeからイベントを呼び出す為にDictionaryのHandlerを呼び出す処理
            Action action = new Action(() =>
            {
                // Key-down closes the context menu before its lookup; key-up does not.
                _mainForm.LiveIPAssist?.WcfCtl?.CloseContextMenuNty();
                // Only brightness and focus codes are in this table, and only when the "control"
                // permission was present at construction.
                if (_keyDownSetEventDictionary.ContainsKey(e.Code))
                {
                    Cu950ControllerEventHandler Event = _keyDownSetEventDictionary[e.Code];
                    JudgmentThread(sender, e.Thread, Event);
                }
            });
            _mainForm.LiveIPAssist?.WcfCtl?.SetAction(action);
        }

        /// <summary>
        /// CU950_CONTROLLELのキーアップタイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cu950Controller_KeyUpEx(object sender, Cu950KeyEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyUpEx()");
            if (!_mainForm.TabSelected)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyUpEx() MainForm Selected False");
                return;
            }
            if (!_isMainEnable)
            {
                APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Cu950Controller_KeyUpEx() MainForm Enable False");
                return;
            }
            if (_alarmMessageForm.IsHddSleep)
            {
                return;
            }

            //Codeからイベントを呼び出す為にDictionaryのHandlerを呼び出す処理
            Action action = new Action(() =>
            {
                // Key-up stop handlers are registered regardless of permission, so releasing a
                // brightness or focus key calls the stop handler even when the key-down did
                // nothing.
                if (_keyUpSetEventDictionary.ContainsKey(e.Code))
                {
                    Cu950ControllerEventHandler Event = _keyUpSetEventDictionary[e.Code];
                    JudgmentThread(sender, e.Thread, Event);
                }
            });
            _mainForm.LiveIPAssist?.WcfCtl?.SetAction(action);
        }
        
        /// <summary>
        /// 早送りボタンの処理に移動
        /// </summary>
        /// <param name="e"></param>
        private void DirectFastPlayExecution(Cu950KeyEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.DirectFastPlayExecution()");
            // The step comes from the direct table, 1 to 7. The indexer throws
            // KeyNotFoundException for a code not in the table, so every caller checks ContainsKey
            // first. The trailing true fills the delegate's cu parameter.
            Cu950ControllerDirectPlayEventHandler Event = new Cu950ControllerDirectPlayEventHandler(_mainForm.cu950Control.picDirectFastPlayForController);
            _mainForm.Dispatcher.BeginInvoke(Event, _directFastPlayDictionary[e.Code], true);
        }

        /// <summary>
        /// 早戻しボタンの処理に移動
        /// </summary>
        /// <param name="e"></param>
        private void DirectBackFastPlayExecution(Cu950KeyEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.DirectBackFastPlayExecution()");
            // Mirrors the forward case, using the reverse table and
            // picDirectBackFastPlayForController.
            Cu950ControllerDirectPlayEventHandler Event = new Cu950ControllerDirectPlayEventHandler(_mainForm.cu950Control.picDirectBackFastPlayForController);
            _mainForm.Dispatcher.BeginInvoke(Event, _directBackFastPlayDictionary[e.Code], true);
        }


        /// <summary>
        /// ロックの判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="thread"></param>
        /// <param name="getEvent"></param>
        private void JudgmentThread(object sender, ThreadStatus thread, Cu950ControllerEventHandler getEvent)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.JudgmentThread()");
            // UI_THREAD posts the handler asynchronously with cu set to true. Any other value
            // calls it synchronously on the current thread with cu left at its default false. Both
            // paths pass null as the RoutedEventArgs.
            if (thread == ThreadStatus.UI_THREAD)
            {
                _mainForm.Dispatcher.BeginInvoke(getEvent, sender, null, true);
            }
            else
            {
                getEvent.Invoke(sender, null);
            }
        }

        /// <summary>
        /// ロックの判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="thread"></param>
        /// <param name="getEvent"></param>
        /// <param name="e"></param>
        private void JudgmentThread(object sender, ThreadStatus thread, Cu950ControllerJoystickEventHandler getEvent, Cu950JoystickEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.JudgmentThread()");
            // Same choice for joystick-style handlers; these take the joystick arguments and have
            // no cu parameter, so both paths pass sender and e only.
            if (thread == ThreadStatus.UI_THREAD)
            {
                _mainForm.Dispatcher.BeginInvoke(getEvent, sender, e);
            }
            else
            {
                getEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// キーアップ時用辞書に登録
        /// </summary>
        /// <param name="mainForm">ライブオペレーション画面のオブジェクト</param>
        private void KeyUpDictionaryDataSet(OperationContent mainForm)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.KeyUpDictionaryDataSet()");

            ///明るさ
            Cu950ControllerEventHandler brightnessStop = new Cu950ControllerEventHandler(mainForm.cameraControl.picLuminosity_MouseUp_Sub);
            // Up and down brightness share one stop handler, and near and far focus share another.
            _keyUpSetEventDictionary.Add(Cu950Function.UP_BRIGHTNESS_CU950, brightnessStop);
            _keyUpSetEventDictionary.Add(Cu950Function.DOWN_BRIGHTNESSS_CU950, brightnessStop);
            ///焦点
            Cu950ControllerEventHandler focusStop = new Cu950ControllerEventHandler(mainForm.cameraControl.picFocus_MouseUp_Sub);
            _keyUpSetEventDictionary.Add(Cu950Function.FOCUS_NEAR_CU950, focusStop);
            _keyUpSetEventDictionary.Add(Cu950Function.FOCUS_FAR_CU950, focusStop);
        }

        /// <summary>
        /// キーダウン時用辞書に登録
        /// </summary>
        /// <param name="mainForm">ライブオペレーション画面のオブジェクト</param>
        private void KeyDownDictionaryDataSet(OperationContent mainForm)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.KeyDownDictionaryDataSet()");
            //　カメラ制御（ライブカメラ制御 制限なし）
            if (PermissionController.Instance.QueryCommandCategory("control"))
            {
                ///明るさ
                Cu950ControllerEventHandler brightnessUp = new Cu950ControllerEventHandler(mainForm.cameraControl.picUpLuminosity_MouseDown_Sub);
                _keyDownSetEventDictionary.Add(Cu950Function.UP_BRIGHTNESS_CU950, brightnessUp);
                Cu950ControllerEventHandler brightnessDown = new Cu950ControllerEventHandler(mainForm.cameraControl.picDownLuminosity_MouseDown_Sub);
                _keyDownSetEventDictionary.Add(Cu950Function.DOWN_BRIGHTNESSS_CU950, brightnessDown);
                ///フォーカス
                Cu950ControllerEventHandler focusNear = new Cu950ControllerEventHandler(mainForm.cameraControl.picNearFocus_MouseDown_Sub);
                _keyDownSetEventDictionary.Add(Cu950Function.FOCUS_NEAR_CU950, focusNear);
                Cu950ControllerEventHandler FocusFar = new Cu950ControllerEventHandler(mainForm.cameraControl.picFarFocus_MouseDown_Sub);
                _keyDownSetEventDictionary.Add(Cu950Function.FOCUS_FAR_CU950, FocusFar);
            }
        }

        /// <summary>
        /// キープレス時用辞書に登録
        /// </summary>
        /// <param name="mainForm">ライブオペレーション画面のオブジェクト</param>
        private void KeyPressDictionaryDataSet(OperationContent mainForm)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.KeyPressDictionaryDataSet()");

            // カメラ制御（ライブカメラ制御 制限なし）
            if (PermissionController.Instance.QueryCommandCategory("control"))
            {
                ///オートフォーカス
                Cu950ControllerEventHandler startAuto = new Cu950ControllerEventHandler(mainForm.cameraControl.picStartAuto_MouseClick_Sub);
                // Camera-control press keys are registered only with the "control" permission read
                // here.
                _keyPressSetEventDictionary.Add(Cu950Function.START_AUTOFOCUS_CU950, startAuto);
                Cu950ControllerEventHandler endAuto = new Cu950ControllerEventHandler(mainForm.cameraControl.picEndAuto_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.END_AUTOFOFUS_CU950, endAuto);
                ///スーパーダイナミック
                Cu950ControllerEventHandler dynamicon = new Cu950ControllerEventHandler(mainForm.cameraControl.lblSuperDynamicOn_Click_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.START_SUPERDYNAMIC_CU950, dynamicon);
                Cu950ControllerEventHandler dynamicoff = new Cu950ControllerEventHandler(mainForm.cameraControl.lblSuperDynamicOff_Click_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.END_SUPERDYNAMIC_CU950, dynamicoff);
                ///オートバックフォーカス
                Cu950ControllerEventHandler autoBackFocus = new Cu950ControllerEventHandler(mainForm.cameraControl.picAutoBackFocusStart_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.AUTO_BACKFOCUS_CU950, autoBackFocus);
                ///WDR-Pro
                Cu950ControllerEventHandler wdrProStart = new Cu950ControllerEventHandler(mainForm.cameraControl.picActiveClearSightStart_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.START_WDRPRO_CU950, wdrProStart);
                ///BLC補正
                Cu950ControllerEventHandler blcCorrectionOn = new Cu950ControllerEventHandler(mainForm.cameraControl.lblCompensationOn_Click_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.START_BLC_CU950, blcCorrectionOn);
                Cu950ControllerEventHandler blcCorrectionOff = new Cu950ControllerEventHandler(mainForm.cameraControl.lblCompensationOFF_Click_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.END_BLC_CU950, blcCorrectionOff);
                ///ズームリセット
                Cu950ControllerEventHandler zoomReset = new Cu950ControllerEventHandler(mainForm.cameraControl.picResetZoom_MouseDown_Sub);
                // Zoom reset is a press action that calls the mouse-down handler of the reset
                // control.
                _keyPressSetEventDictionary.Add(Cu950Function.ZOOM_RESET_CU950, zoomReset);
            }
            // 操作画面制御（ライブ画像再生 制限なし）
            if (PermissionController.Instance.QueryCommandCategory("play"))
            {
                ///HD再生
                Cu950ControllerEventHandler hdPlay = new Cu950ControllerEventHandler(mainForm.hddControl.picHdPlay_MouseClick_Sub);
                // Playback keys need the "play" permission; HD_NEXT_PLAY and HD_PREV_PLAY are also
                // the targets of the jog dial rewrite during playback.
                _keyPressSetEventDictionary.Add(Cu950Function.HD_PLAY_CU950, hdPlay);
                ///HD停止
                Cu950ControllerEventHandler hdStop = new Cu950ControllerEventHandler(mainForm.hddControl.picHdStop_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.HD_STOP_CU950, hdStop);
                ///HD一時停止
                Cu950ControllerEventHandler hdTemporaryStop = new Cu950ControllerEventHandler(mainForm.hddControl.picTemporaryStop);
                _keyPressSetEventDictionary.Add(Cu950Function.HD_TEMPORARY_STOP_CU950, hdTemporaryStop);
                ///ほぼ現在
                Cu950ControllerEventHandler gotoLast = new Cu950ControllerEventHandler(mainForm.hddControl.picGoToLast);
                _keyPressSetEventDictionary.Add(Cu950Function.GOTOLAST_CU950, gotoLast);
                ///コマジャンプ
                Cu950ControllerEventHandler hdJumpNext = new Cu950ControllerEventHandler(mainForm.hddControl.picHdJump_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.HD_NEXT_PLAY_CU950, hdJumpNext);
                Cu950ControllerEventHandler hdJumpPrev = new Cu950ControllerEventHandler(mainForm.hddControl.picHdReverseJump_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.HD_PREV_PLAY_CU950, hdJumpPrev);
                ///コマ送り
                Cu950ControllerEventHandler skipNext = new Cu950ControllerEventHandler(mainForm.hddControl.picSkip_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.NEXT_SKIP_CU950, skipNext);
                Cu950ControllerEventHandler SkipPrev = new Cu950ControllerEventHandler(mainForm.hddControl.picReverseSkip_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.PREV_SKIP_CU950, SkipPrev);
                ///早送り
                Cu950ControllerEventHandler FastPlayNext = new Cu950ControllerEventHandler(mainForm.hddControl.picHdSceneSending_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.HD_NEXT_FAST_CU950, FastPlayNext);
                Cu950ControllerEventHandler FastPlayPrev = new Cu950ControllerEventHandler(mainForm.hddControl.picHdReverseSceneSending_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.HD_PREV_FAST_CU950, FastPlayPrev);
                ///ForwardDirect、ReverseDirectの辞書登録
                DirectFastPlayDictionaryDataSet();
                DirectBackFastPlayDictionaryDataSet();
            }
            //　記録操作制御（オプション録画制御可能）
            if (PermissionController.Instance.QueryCommandCategory("manualRecording"))
            {
                ///手動録画
                Cu950ControllerEventHandler recordingStart = new Cu950ControllerEventHandler(mainForm.commonControl.picRecordingStart_MouseClick_Sub);
                // Manual recording start and stop need the "manualRecording" permission.
                _keyPressSetEventDictionary.Add(Cu950Function.START_MANUAL_RECORDING_CU950, recordingStart);
                Cu950ControllerEventHandler recordingStop = new Cu950ControllerEventHandler(mainForm.commonControl.picRecordingStop_MouseClick_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.STOP_MANUAL_RECORDING_CU950, recordingStop);
            }
            //　アラーム解除（アラーム表示カテゴリ またはすべて）
            if (PermissionController.Instance.QueryCommandCategory("alarmReset"))
            {
                ///アラーム解除
                Cu950ControllerEventHandler AlarmRelease = new Cu950ControllerEventHandler(mainForm.statusbarCntrol.AlarmButton_Click_Sub);
                // Alarm release needs the "alarmReset" permission.
                _keyPressSetEventDictionary.Add(Cu950Function.ALARM_RELEASE_CU950, AlarmRelease);
            }
            ///4分割画面カメラ切替
            Cu950ControllerEventHandler changeCameraScreen1 = new Cu950ControllerEventHandler(mainForm.displayControl.ToolbarCropping01_Button_Click_Sub);
            // The two screen camera-select codes are registered without any permission check, as
            // is full screen below.
            _keyPressSetEventDictionary.Add(Cu950Function.LIVE_CAMERA_SELECT_1STSCREEN_CU950, changeCameraScreen1);
            Cu950ControllerEventHandler changeCameraScreen2 = new Cu950ControllerEventHandler(mainForm.displayControl.ToolbarCropping05_Button_Click_Sub);
            _keyPressSetEventDictionary.Add(Cu950Function.LIVE_CAMERA_SELECT_2NDSCREEN_CU950, changeCameraScreen2);
            ///全画面表示
            Cu950ControllerEventHandler fullscreen = new Cu950ControllerEventHandler(mainForm.cu950Control.CuController_FullScreen);
            _keyPressSetEventDictionary.Add(Cu950Function.FULL_SCREEN_CU950, fullscreen);

            // ライブ印刷・保存制御（印刷・動画保存 制限なし
            if (PermissionController.Instance.QueryCommandCategory("print"))
            {
                ///印刷
                Cu950ControllerEventHandler picSave = new Cu950ControllerEventHandler(mainForm.displayControl.PicturePreservationButton_Click_Sub);
                // Picture save and print need the "print" permission.
                _keyPressSetEventDictionary.Add(Cu950Function.SAVE_PRINT_CU950, picSave);
                Cu950ControllerEventHandler picPrint = new Cu950ControllerEventHandler(mainForm.displayControl.PrintButton_Click_Sub);
                _keyPressSetEventDictionary.Add(Cu950Function.PRINT_PICTURE_CU950, picPrint);
            }
        }

        /// <summary>
        /// 操作に依存する辞書に登録
        /// </summary>
        /// <param name="mainForm">ライブオペレーション画面のオブジェクト</param>
        private void orgEventDictionaryDataSet(OperationContent mainForm)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.orgEventDictionaryDataSet()");
            ///カメラ切替
            Cu950ControllerOrgEventHandler selectCamera = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_CameraSelect);
            // Camera select, camera switching, group, sequence and layout entries need no
            // permission. Next and previous camera share one handler.
            _orgEventSetEventDictionary.Add(Cu950Function.NUMBER_CAMERA_SELECT_CU950, selectCamera);
            Cu950ControllerOrgEventHandler switchCamera = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_CameraSwitching);
            _orgEventSetEventDictionary.Add(Cu950Function.NEXT_CAMERA_SELECT_CU950, switchCamera);
            _orgEventSetEventDictionary.Add(Cu950Function.PREV_CAMERA_SELECT_CU950, switchCamera);
            ///グループ切替
            Cu950ControllerOrgEventHandler GroupSelectCamera = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_GroupSelect_Sub);
            _orgEventSetEventDictionary.Add(Cu950Function.GROUP_SELECT_CU950, GroupSelectCamera);
            ///シーケンス切替
            Cu950ControllerOrgEventHandler SequenceSelect = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_SequenceSelect);
            _orgEventSetEventDictionary.Add(Cu950Function.SEQUENCE_CHANGE_CU950, SequenceSelect);
            ///画面切替
            Cu950ControllerOrgEventHandler displayScreenChange = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_DisplayScreenChange_Sub);
            // All eighteen layout codes, REG0 to REG17, share one handler, which receives the
            // specific e that was pressed.
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG0_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG1_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG2_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG3_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG4_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG5_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG6_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG7_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG8_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG9_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG10_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG11_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG12_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG13_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG14_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG15_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG16_CU950, displayScreenChange);
            _orgEventSetEventDictionary.Add(Cu950Function.LAYOUT_CHANGE_REG17_CU950, displayScreenChange);
            /// 多光源ユニット制御オプションが有効な時のみ
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MLU))
            {
                // With the MLU option, the four lighting schedule codes reuse the layout change
                // handler; without it they have no entry and are ignored.
                _orgEventSetEventDictionary.Add(Cu950Function.LIGHTING_SCHEDULE_REG1, displayScreenChange);
                _orgEventSetEventDictionary.Add(Cu950Function.LIGHTING_SCHEDULE_REG2, displayScreenChange);
                _orgEventSetEventDictionary.Add(Cu950Function.LIGHTING_SCHEDULE_REG3, displayScreenChange);
                _orgEventSetEventDictionary.Add(Cu950Function.LIGHTING_SCHEDULE_REG4, displayScreenChange);
            }

            // カメラ制御（ライブカメラ制御 制限なし）
            if (PermissionController.Instance.QueryCommandCategory("control"))
            {
                ///補助
                Cu950ControllerOrgEventHandler cu950AuxOff1;
                Cu950ControllerOrgEventHandler cu950AuxOn1;
                Cu950ControllerOrgEventHandler cu950AuxOff2;
                Cu950ControllerOrgEventHandler cu950AuxOn2;
                Cu950ControllerOrgEventHandler cu950AuxOff3;
                Cu950ControllerOrgEventHandler cu950AuxOn3;
                // VideoTecMode 1 gives the direct mapping, with OFF calling Close and ON calling
                // Open. Otherwise Cu950AuxOnOffMode 0 swaps it, so AUX_OFF_1 calls
                // picOpenAux1OnForController and AUX_ON_1 calls picCloseAux1OffForController. Any
                // other value keeps the direct mapping. VideoTecMode is checked first, so it
                // decides when both are set.
                if (ConstantManager.Instance.GetAsInt("VideoTecMode") == 1)
                {
                    cu950AuxOff1 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux1OffForController);
                    cu950AuxOn1 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux1OnForController);
                    cu950AuxOff2 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux2OffForController);
                    cu950AuxOn2 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux2OnForController);
                    cu950AuxOff3 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux3OffForController);
                    cu950AuxOn3 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux3OnForController);
                }
                else if (ConstantManager.Instance.GetAsInt("Cu950AuxOnOffMode") == 0)
                {
                    cu950AuxOff1 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux1OnForController);
                    cu950AuxOn1 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux1OffForController);
                    cu950AuxOff2 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux2OnForController);
                    cu950AuxOn2 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux2OffForController);
                    cu950AuxOff3 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux3OnForController);
                    cu950AuxOn3 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux3OffForController);
                }
                else
                {
                    cu950AuxOff1 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux1OffForController);
                    cu950AuxOn1 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux1OnForController);
                    cu950AuxOff2 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux2OffForController);
                    cu950AuxOn2 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux2OnForController);
                    cu950AuxOff3 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picCloseAux3OffForController);
                    cu950AuxOn3 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picOpenAux3OnForController);
                }

                // Each of the six AUX codes gets the handler chosen above; each pair must be
                // assigned on every branch because the locals are definitely assigned only through
                // this if chain.
                _orgEventSetEventDictionary.Add(Cu950Function.AUX_OFF_1_CU950, cu950AuxOff1);
                _orgEventSetEventDictionary.Add(Cu950Function.AUX_ON_1_CU950, cu950AuxOn1);
                _orgEventSetEventDictionary.Add(Cu950Function.AUX_OFF_2_CU950, cu950AuxOff2);
                _orgEventSetEventDictionary.Add(Cu950Function.AUX_ON_2_CU950, cu950AuxOn2);
                _orgEventSetEventDictionary.Add(Cu950Function.AUX_OFF_3_CU950, cu950AuxOff3);
                _orgEventSetEventDictionary.Add(Cu950Function.AUX_ON_3_CU950, cu950AuxOn3);

                ///昼夜オートモード
                Cu950ControllerOrgEventHandler nightModeOn = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picNightModeOnForController);
                Cu950ControllerOrgEventHandler nightModeOff = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picNightModeOffForController);

                // Night mode on and off need the "control" permission like the rest of this block.
                _orgEventSetEventDictionary.Add(Cu950Function.START_NIGHTMODE_CU950, nightModeOn);
                _orgEventSetEventDictionary.Add(Cu950Function.END_NIGHTMODE_CU950, nightModeOff);

                ///ワイパー
                Cu950ControllerOrgEventHandler wiperOnReg0 = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picWiperOnForController);
                Cu950ControllerOrgEventHandler wiperOff = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picWiperOffForController);

                // Wiper REG0 to REG4 all call the same start handler; END_WIPER has its own.
                _orgEventSetEventDictionary.Add(Cu950Function.START_WIPER_REG0_CU950, wiperOnReg0);
                _orgEventSetEventDictionary.Add(Cu950Function.END_WIPER_CU950, wiperOff);
                // サイド4に変更に合わせて追加
                _orgEventSetEventDictionary.Add(Cu950Function.START_WIPER_REG1_CU950, wiperOnReg0);
                _orgEventSetEventDictionary.Add(Cu950Function.START_WIPER_REG2_CU950, wiperOnReg0);
                _orgEventSetEventDictionary.Add(Cu950Function.START_WIPER_REG3_CU950, wiperOnReg0);
                _orgEventSetEventDictionary.Add(Cu950Function.START_WIPER_REG4_CU950, wiperOnReg0);

                ///プリセット登録
                Cu950ControllerOrgEventHandler setPreset = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picSetPresetForController);
                // SET_PRESET needs "control", while REGISTRATION_PRESET below needs "preset". Both
                // are range-checked in OrgEventExecution before their handler runs.
                _orgEventSetEventDictionary.Add(Cu950Function.SET_PRESET_CU950, setPreset);

                ///オートフォーカス・オートトラック
                Cu950ControllerOrgEventHandler onePushAutoFocus = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_AutoFocusOrAutoTrack);
                // One-push autofocus, end of manual focus and auto track share one handler.
                _orgEventSetEventDictionary.Add(Cu950Function.ONE_PUSH_AUTOFOCUS_CU950, onePushAutoFocus);
                _orgEventSetEventDictionary.Add(Cu950Function.END_MANUAL_FOCUS_CU950, onePushAutoFocus);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_TRACK_CU950, onePushAutoFocus);

                ///AUTO制御ON/OFF切替
                Cu950ControllerOrgEventHandler autoMode = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.CuController_AutoMode);
                // Eight auto-mode codes share CuController_AutoMode.
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_MODE_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_IRIS_STEP_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_LIGHT_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_WHITE_BALANCE_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_G_SHUTTER_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_FOCUS_TYPE_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_FOCUS_CYCLE_CU950, autoMode);
                _orgEventSetEventDictionary.Add(Cu950Function.AUTO_MIX_SHUTTER_CU950, autoMode);

                // 照明ONOFF
                Cu950ControllerOrgEventHandler whitelightOn = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picWhiteLedOnForController);
                Cu950ControllerOrgEventHandler whitelightOff = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picWhiteLedOffForController);
                Cu950ControllerOrgEventHandler whitelightSync = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picWhiteLedSyncForController);

                // The pitch and PWM change codes use the sync handler rather than the on handler.
                _orgEventSetEventDictionary.Add(Cu950Function.START_WHITE_LED_CU950, whitelightOn);
                _orgEventSetEventDictionary.Add(Cu950Function.PITCH_NEXT_CHANGE_WHITE_LED_CU950, whitelightSync);
                _orgEventSetEventDictionary.Add(Cu950Function.PITCH_PREV_CHANGE_WHITE_LED_CU950, whitelightSync);
                _orgEventSetEventDictionary.Add(Cu950Function.PWM_CHANGE_WHITE_LED_CU950, whitelightSync);
                _orgEventSetEventDictionary.Add(Cu950Function.END_WHITE_LED_CU950, whitelightOff);

                // ガラスヒーター
                Cu950ControllerOrgEventHandler glassHeaterOn = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picGlassHeaterOnForController);
                // The ten glass heater registers, REG0 to REG9, share one on handler; off has its
                // own.
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG0_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG1_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG2_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG3_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG4_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG5_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG6_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG7_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG8_ON_CU950, glassHeaterOn);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_REG9_ON_CU950, glassHeaterOn);
                Cu950ControllerOrgEventHandler glassHeaterOff = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picGlassHeaterOffForController);
                _orgEventSetEventDictionary.Add(Cu950Function.GLASS_HEATER_OFF_CU950, glassHeaterOff);

                // レーダー送信
                Cu950ControllerOrgEventHandler radarTransmitOn = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picRadarTransmitOnForController);
                // Radar transmit has one on register and one off code.
                _orgEventSetEventDictionary.Add(Cu950Function.RADAR_TRANSMIT_REG0_ON_CU950, radarTransmitOn);
                Cu950ControllerOrgEventHandler radarTransmitOff = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picRadarTransmitOffForController);
                _orgEventSetEventDictionary.Add(Cu950Function.RADAR_TRANSMIT_OFF_CU950, radarTransmitOff);
            }
            // カメラプリセット（カメラプリセット移動 制限なし）
            if (PermissionController.Instance.QueryCommandCategory("preset"))
            {
                ///プリセット登録
                Cu950ControllerOrgEventHandler registrationPreset = new Cu950ControllerOrgEventHandler(mainForm.cu950Control.picRegistrationPresetForController);
                // Preset registration is the only entry gated by the "preset" permission.
                _orgEventSetEventDictionary.Add(Cu950Function.REGISTRATION_PRESET_CU950, registrationPreset);
            }
        }

        /// <summary>
        /// ForwardDirect辞書登録
        /// </summary>
        private void DirectFastPlayDictionaryDataSet()
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.DirectFastPlayDictionaryDataSet()");
            // Each step value equals the speed in the key name, 1 to 7; this table exists only
            // with the "play" permission.
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_1P_CU950, FAST_PLAY_FORWARD1);
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_2P_CU950, FAST_PLAY_FORWARD2);
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_3P_CU950, FAST_PLAY_FORWARD3);
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_4P_CU950, FAST_PLAY_FORWARD4);
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_5P_CU950, FAST_PLAY_FORWARD5);
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_6P_CU950, FAST_PLAY_FORWARD6);
            _directFastPlayDictionary.Add(Cu950Function.HD_FORWARD_DIRECT_SPEED_7P_CU950, FAST_PLAY_FORWARD7);
        }

        /// <summary>
        /// ReverseDirect辞書登録
        /// </summary>
        private void DirectBackFastPlayDictionaryDataSet()
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.DirectBackFastPlayDictionaryDataSet()");
            // Reverse steps 1 to 7, built the same way as the forward table.
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_1P_CU950, BACKFAST_PLAY_REWIND1);
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_2P_CU950, BACKFAST_PLAY_REWIND2);
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_3P_CU950, BACKFAST_PLAY_REWIND3);
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_4P_CU950, BACKFAST_PLAY_REWIND4);
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_5P_CU950, BACKFAST_PLAY_REWIND5);
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_6P_CU950, BACKFAST_PLAY_REWIND6);
            _directBackFastPlayDictionary.Add(Cu950Function.HD_REVERSE_DIRECT_SPEED_7P_CU950, BACKFAST_PLAY_REWIND7);
        }

        /// <summary>
        /// 操作判定処理(同名処理の受け皿)
        /// </summary>
        /// <param name="sender">セネダー</param>
        /// <param name="e">結果を受け取るための構造体</param>
        private void OrgEventExecution(object sender, Cu950KeyEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.OrgEventExecution()");
            // Preset codes need e.Number within MIN_PRESET_NUMBER to MAX_PRESET_NUMBER inclusive:
            // 0 and 256 pass, while -1 and 257 are dropped silently.
            if (e.Code == Cu950Function.SET_PRESET_CU950 || e.Code == Cu950Function.REGISTRATION_PRESET_CU950)
            {
                //　さらなる安定性のための修正　(2013/02/07)
                if (MIN_PRESET_NUMBER > e.Number || e.Number > MAX_PRESET_NUMBER)
                {
                    return;
                }
            }

            // A code with no entry in the operation-dependent table is ignored. This covers codes
            // left out because of missing permission or option.
            if (_orgEventSetEventDictionary.ContainsKey(e.Code))
            {
                // Codes with no entry are ignored. When the code is found, UI_THREAD posts the
                // handler with cu set to true; otherwise it is called directly with cu at its
                // default false. The full key arguments reach the handler either way.
                Cu950ControllerOrgEventHandler Event = _orgEventSetEventDictionary[e.Code];
                if (e.Thread == ThreadStatus.UI_THREAD)
                {
                    _mainForm.Dispatcher.BeginInvoke(Event, sender, e, true);
                }
                else
                {
                    Event.Invoke(sender, e);
                }
            }
        }


        /// <summary>
        /// クリアメソッド
        /// </summary>
        public void Clear()
        {
            // Clear only clears the controller; it stays started and subscribed.
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Clear()");

            // タイマ解除
            _cu950Controller.Clear();
        }

        /// <summary>
        /// ストップメソッド
        /// </summary>
        public void Stop()
        {
            APLog.Print("TRACE", APLog.LogLevel.Debug, "Cu950ControllerEventManager.Stop()");

            // タイマ解除
            _cu950Controller.Clear();
            // Stop clears first and then stops. Both steps use _cu950Controller, so they must come
            // before Dispose, which sets the field to null.
            _cu950Controller.Stop();
        }

        public void Dispose()
        {
            // Standard dispose pattern: managed cleanup runs through Dispose(true), and
            // finalization is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The null check makes a second Dispose call a no-op; only the managed disposing path
            // releases the controller.
            if (disposing && _cu950Controller != null)
            {
                _cu950Controller.Dispose();
                _cu950Controller = null;
            }
        }

        #endregion ファンクション

        #region デリゲート
        /// <summary>
        /// デリゲート
        /// </summary>
        /// <param name="key"></param>
        private delegate void KeyStroke(string key);

        /// <summary>
        /// デリゲート
        /// </summary>
        /// <param name="directStep"></param>
        /// <param name="cu"></param>
        private delegate void Cu950ControllerDirectPlayEventHandler(int directStep, bool cu = false);

        /// <summary>
        /// デリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="cu"></param>
        private delegate void Cu950ControllerEventHandler(object sender, RoutedEventArgs e, bool cu = false);

        /// <summary>
        /// デリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private delegate void Cu950ControllerJoystickEventHandler(object sender, Cu950JoystickEventArgs e);

        /// <summary>
        /// デリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="cu"></param>
        private delegate void Cu950ControllerOrgEventHandler(object sender, Cu950KeyEventArgs e, bool cu = false);

        /// <summary>
        /// ネットワークエラーイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private delegate void Cu950ControllerErrorEventHandler(object sender, NetworkErrorEventArgs e);
        #endregion デリゲート
    }
}
