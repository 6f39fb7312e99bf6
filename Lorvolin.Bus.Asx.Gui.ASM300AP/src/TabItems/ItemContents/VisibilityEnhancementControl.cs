/*
 * Connects the operation screen's image-enhancement toolbar button to two windows, and sends
 * enhancement parameters, exclusion masks and title-text settings to the live IP server through
 * the inherited WCF client. Init must run first: it sets the owner and LiveIP_Assist, attaches the
 * click handler, replays the last recorded settings, and then either hides the button (no license)
 * or loads the preset remembered in the registry and sends it. A click opens the selection window.
 * Closing that window on a user preset opens the detail window, and closing the detail window
 * opens the selection window again. Both windows get delegates to this object's send, clear and
 * store methods, most of which pass a delegate to WcfCtl.SetAction, while the text,
 * resolution-change and network-error paths send on Task.Run. The last sent parameters and mask
 * are kept in the PrevSend* members of VisibilityEnhancementDataManager.Instance, so
 * SendPrevVisibilityEnhancementSetting can replay them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using System.Windows.Threading;
using System.Drawing.Imaging;
using DrawPoint = System.Drawing.Point;
using PointSystem = System.Drawing.Point;

using Lorvolin;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Logic.DataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

using System.Windows.Media.Effects;

using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// Derives from WcfCall and gets three nulls for its base constructor. _owner, LiveIP_Assist
    /// and ClientWcfCtlDic are not declared in this class, so they come from the base type, and
    /// Init fills them in later.
    /// </summary>
    public class VisibilityEnhancementControl : WcfCall
    {
        #region 定数定義
        /// <summary>検索件数</summary>
        private const int SEARCH_NUM = 100;
        /// <summary>WM_SETREDRAW</summary>
        private const int WM_SETREDRAW = 11;
        /// <summary>既定値プリアラーム時間</summary>
        private const int DEF_PREALM_TIME = 5;

        /// <summary>コマンド種別(カメラSDダウンロード画面)</summary>
        private const string COMMAND_TYPE_CAMERA_SDDOWNLOAD = "SDMemoryCardOperation";
        /// <summary>コマンド種別(カメラSDCGIダウンロード画面)</summary>
        private const string COMMAND_TYPE_CAMERA_SDCGIDOWNLOAD = "SDMemoryCardCgiOperation";
        /// <summary>コマンド種別(カメラSD通信ライブ画面)</summary>
        private const string COMMAND_TYPE_CAMERA_SDLIVE = "Live";
        /// <summary>コマンド種別(カメラ情報画面)</summary>
        private const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";

        /// <summary>コマンド種別(機器情報画面)</summary>
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";

        /// <summary>ウィンドウスタイル取得用インデックス</summary>
        private const int GWL_STYLE = -16;

        /// <summary>スタイル値</summary>
        private const int WS_VISIBLE = 0x10000000;
        /// <summary>
        /// A Win32 window-style bit separate from WS_VISIBLE, so both can be combined with OR into
        /// one style value: 0x10000000 | 0x04000000 gives 0x14000000.
        /// </summary>
        private const int WS_CLIPSIBLINGS = 0x04000000;

        /// <summary>ウィンドウ状態をHide</summary>
        private const int SW_HIDE = 0x0;
        /// <summary>ウィンドウ状態をWindowsShow</summary>
        private const int SW_SHOW = 0x5;
        /// <summary>ウィンドウ状態をWindowsShow</summary>
        private const int SW_SHOWNA = 0x08;

        /// <summary>ウィンドウの大きさをかえない</summary>
        private const uint SWP_NOSIZE = 0x0001;
        /// <summary>ウィンドウの位置をかえない</summary>
        private const uint SWP_NOMOVE = 0x0002;
        /// <summary>ウィンドウの前後関係をかえない</summary>
        private const uint TOPMOST_FLAGS = SWP_NOMOVE | SWP_NOSIZE;
        /// <summary>ウィンドウの一番うえ</summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        /// <summary>カテゴリ種別(SD)</summary>
        private const string CATEGORY_TYPE_SD = "sdMemoryCardOperation";
        /// <summary>カテゴリ種別(顔情報検索)</summary>
        private const string CATEGORY_TYPE_FACEOPERATION = "faceOperation";
        /// <summary>カテゴリ種別(音声出力)</summary>
        private const string CATEGORY_TYPE_EXTRACTIONAUDIO = "extractionAudio";
        /// <summary>カテゴリ種別(POS情報検索)</summary>
        private const string CATEGORY_TYPE_POS = "posSearch";
        /// <summary>カテゴリ種別(PCモニタ)</summary>
        private const string CATEGORY_TYPE_PC_MOR = "pcMor";
        /// <summary>カテゴリ種別(捜査対象人物)</summary>
        private const string CATEGORY_TYPE_KNOWWHO = "particularPersonSearch";


        /// <summary>コマンド種別(NW)</summary>
        private const string COMMAND_TYPE_LIVE = "NW";
        /// <summary>コマンド種別(カメラグループ)</summary>
        private const string COMMAND_TYPE_CAMERAGROUP = "CameraGroup";
        /// <summary>コマンド種別(シーケンスリスト)</summary>
        private const string COMMAND_TYPE_SEQUENCELIST = "SequenceList";
        /// <summary>コマンド種別(ステータス)</summary>
        private const string COMMAND_TYPE_STATUS = "Status";
        /// <summary>コマンド種別(アラームログ)</summary>
        private const string COMMAND_TYPE_ALARMLOG = "AlarmLog";
        /// <summary>コマンド種別(ハードウェアエラーログ)</summary>
        private const string COMMAND_TYPE_HARDWAREERRORLOG = "HardwareErrorLog";
        /// <summary>コマンド種別(ネットワークエラーログ)</summary>
        private const string COMMAND_TYPE_NETWORKERRORLOG = "NetworkErrorLog";
        /// <summary>コマンド種別(AddLogInfo)</summary>
        private const string COMMAND_TYPE_ADDLOGINFO = "AddLogInfo";
        /// <summary>コマンド種別(手動録画)</summary>
        private const string COMMAND_TYPE_MANUALRECORDING = "ManualRecording";
        /// <summary>コマンド種別(ダウンロード)</summary>
        private const string COMMAND_TYPE_DOWNLOAD = "Download";
        /// <summary>コマンド種別(ダウンロード)</summary>
        private const string COMMAND_TYPE_HTTP_DOWNLOAD = "HttpDownload";
        /// <summary>コマンド種別(操作ウィンドウ)</summary>
        private const string COMMAND_TYPE_OPERATINGWINDOW = "OperatingWindow";

        /// <summary>
        /// Flag values for the Win32 SendMessageTimeout function. Each nonzero one is its own bit,
        /// so they combine with OR, e.g. SMTO_BLOCK | SMTO_ABORTIFHUNG gives 0x0003, and
        /// SMTO_NORMAL adds no bit.
        /// </summary>
        private const int SMTO_NORMAL = 0x0000;
        private const int SMTO_BLOCK = 0x0001;
        private const int SMTO_ABORTIFHUNG = 0x0002;
        private const int SMTO_NOTIMEOUTIFNOTHUNG = 0x0008;
        /// <summary>
        /// SendMessageの最大2分リトライ。
        /// </summary>
        public const int SEND_MESSAGE_TIMEOUT_TICK = 120000; //120秒
        #endregion

        #region 変数定義
        /// <summary>
        /// Operation-screen data given to the constructor. Its _areaMode and _selectArea are copied
        /// into every enhancement payload built here, it is passed to the operation-log writer, and
        /// it receives the judge-image flag.
        /// </summary>
        private OperationContentData _commonData;
        /// <summary>
        /// Detail adjustment window, null while none is open. Whether it is null decides if
        /// received images, the save-button state and the public StartSendImage and StopSendImage
        /// have any effect.
        /// </summary>
        public VisibilityEnhancement _ieForm = null;
        /// <summary>
        /// Preset selection window, null while none is open. Together with _ieForm it decides
        /// whether a toolbar click creates a window or brings an existing one forward.
        /// </summary>
        public VisibilityEnhancementSelect _ieSelectForm = null;
        #endregion

		/// <summary>
		/// The parameter set loaded from the registry preset in SetVisibilityEnhancementDataBefore,
		/// or handed back by a window through SetEnhancementInfo.
		/// </summary>
		private EnhancementInfo _enhancementInfo;
		#region ImageEnhanecementMode
		/// <summary>
		/// Mode and level taken from the selection window when it closes on a user preset, stored
		/// as int casts of the window's enum values.
		/// </summary>
		private int ImageEnhanecementPrevSelect;
		private int ImageEnhanecementPrevLevel;
		/// <summary>
		/// Starts true and is not assigned anywhere else in this class. The Set and Clear methods
		/// copy it into each payload's settingMode, while the resolution-change and network-error
		/// methods set settingMode to true directly.
		/// </summary>
		private bool ImageEnhanecementSettingMode = true;
		#endregion
		#region コンストラクタ/デストラクタ
		/// <summary>
		/// The WCF members stay unset until Init. A send method called before Init finds _owner
		/// null and throws when it reads SdJumpIntervalButton.
		/// </summary>
		public VisibilityEnhancementControl(OperationContentData operationContentData)
            : base(null, null, null)
        {
            APLog.Print("VisibilityEnhancement", APLog.LogLevel.Infomation, "VisibilityEnhancement()");

            _commonData = operationContentData;
            _instance = this;
        }
        #endregion

        #region 00 イベントハンドラ
        /// <summary>
        /// ライブIPサーバのクライアント・ワーカーのコントロールを設定する
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="liveIP_Assist"></param>
        /// <param name="reboot"></param>
        public void Init(object owner, LiveIpProcessAssistant liveIP_Assist, Boolean reboot)
        {
            APLog.Print("VisibilityEnhancement", APLog.LogLevel.Infomation, "init()");
            // The cast throws InvalidCastException if owner is not an OperationContent. A null
            // owner passes the cast but fails at the first access to _owner further down, which
            // every path through Init reaches.
            this._owner = (OperationContent)owner;
            this.LiveIP_Assist = liveIP_Assist;
            // A null liveIP_Assist also leaves ClientWcfCtlDic null. SetVisibilityEnhancementText
            // checks for this, but the SetAction-based senders do not.
            this.ClientWcfCtlDic = liveIP_Assist?.WcfCtl;

            // 初回のみイベントハンドラを登録する
            if (!reboot)
            {
                // Attaching only when reboot is false keeps a repeated Init from adding a second
                // handler, which would run the click logic twice per press.
                this._owner.ToolbarVisibilityEnhancement.Click += new RoutedEventHandler(tbrVisibilityEnhancement_Click);
            }
            //前回の画質改善パラメータを通知
            SendPrevVisibilityEnhancementSetting();

            // 未加入時のみ
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VisibilityEnhancement))
            {
                // The replay of previous settings has already run before this check, so it is sent
                // even when the option is not licensed and the button ends up hidden.
                this._owner.ToolbarVisibilityEnhancement.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Runs only when the option is licensed. It first refreshes the camera-title flag
                // from the database, and then sends the text setting.
                SetVisibilityEnhancementText();
                // This reloads the registry's remembered preset and sends it, after the text
                // setting above has been queued.
                SetVisibilityEnhancementDataBefore();
            }
        }
        #endregion

        #region 05 画質改善関連メソッド
        /// <summary>
        /// 画質改善画像受信通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void VisibilityEnhancementEventHandler(object sender, VisibilityEnhancementEventArgs e)
        {
            // Received before and after images are dropped when no detail window is open. Both e
            // and its VisibilityEnhancementResult are dereferenced only inside this branch.
            if (_ieForm != null)
            {
                _ieForm.SetImage(e.VisibilityEnhancementResult.BeforeImage, e.VisibilityEnhancementResult.AfterImage);
            }
        }

        /// <summary>
        /// System.Drawing.PointからSystem.Windows.Pointへ型キャスト変換メソッド
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static System.Windows.Point DrawingPointToWindows(DrawPoint point)
        {
            // Widens integer coordinates to double without loss, e.g. (12, 40) becomes (12.0,
            // 40.0), which lets stored integer corners be passed to methods that take WPF points.
            return new System.Windows.Point(point.X, point.Y);
        }

        /// <summary>
        /// System.Windows.PointからSystem.Drawing.Pointへ型キャスト変換メソッド
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static DrawPoint WindowsPointToDrawing(System.Windows.Point point)
        {
            // Rounds to the nearest integer rather than truncating, e.g. (10.5, 3.4) becomes (10,
            // 3) under banker's rounding, and (11.5, 3.6) becomes (12, 4).
            return new DrawPoint((int)Math.Round(point.X), (int)Math.Round(point.Y));
        }

        /// <summary>
        /// 保存ボタンの活性・非活性
        /// </summary>
        /// <param name="enable"></param>
        public void ChangeSaveButtonEnable(bool enable)
        {
            // Only the detail window is updated, so with it closed the call has no effect.
            if (_ieForm != null)
            {
                _ieForm.ChangeSaveButtonEnable(enable);
            }
        }
        /// <summary>
        /// 操作ウィンドウの操作許可設定
        /// </summary>
        /// <param name="enable"></param>
        public void ControlEnable(bool enable)
        {
            // Each window is toggled only when its flag differs, so repeated calls with the same
            // value cause no redundant UI work.
            if((_ieSelectForm != null) && (_ieSelectForm.ControlEnableFlg != enable))
            {
                _ieSelectForm.ControlEnable(enable);
            }

            if (_ieForm != null)
            {
                if (_ieForm.ControlEnableFlg != enable)
                {
                    _ieForm.ControlEnable(enable);
                }

                // Image streaming follows the enable flag whenever the detail window exists, even
                // if its flag was already equal.
                if (enable)
                {
                    // This uses the protected variants, which do not check _ieForm themselves, but
                    // the block only runs when _ieForm exists, so the result matches the public
                    // StartSendImage and StopSendImage.
                    this.StartSendImageForIeForm();
                }
                else
                {
                    this.StopSendImageForIeForm();
                }
            }
        }
        #endregion

        #region ブレ・ボヤけ補正アイコン押下時メソッド
        /// <summary>
        /// ブレ・ボヤ補正アイコン押下時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbrVisibilityEnhancement_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("VisibilityEnhancement", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            // Any exception from creating, showing or activating a window is caught and only
            // logged. If Show throws after the field was set, the field stays set and the next
            // click takes the activate branch.
            try
            {
                // At most one of the two windows is meant to be open; a click either creates the
                // selection window or brings the open one forward.
                if (_ieSelectForm == null && _ieForm == null)
                {
                    // The six delegates let the selection window send, clear and store parameters,
                    // set or clear the mask, and write the operation log through this object.
                    _ieSelectForm = new VisibilityEnhancementSelect(SetVisibilityEnhancement, ClearVisibilityEnhancement, SetEnhancementInfo, SetEnhancementExclusionArea, ClearEnhancementExclusionArea, WriteVisibilityEnhancementLog);
                    // VisibilityEnhancementSelect_Closed is what resets _ieSelectForm. Without
                    // this subscription the field would stay set after the window closes, and
                    // later clicks would only try to activate the closed window.
                    _ieSelectForm.Closed += VisibilityEnhancementSelect_Closed;
                    _ieSelectForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    _ieSelectForm.Show();
                }
                else if(_ieSelectForm != null)
                {
                    // A minimized or maximized window is put back to Normal before Activate, so it
                    // returns on screen at its normal size.
                    if (_ieSelectForm.WindowState != WindowState.Normal)
                    {
                        _ieSelectForm.WindowState = WindowState.Normal;
                    }
                    _ieSelectForm.Activate();
                }
                else if (_ieForm != null)
                {
                    if (_ieForm.WindowState != WindowState.Normal)
                    {
                        _ieForm.WindowState = WindowState.Normal;
                    }
                    _ieForm.Activate();
                }
            }
            catch
            {
                APLog.Print("MainForm", APLog.LogLevel.Infomation, "tbrEnhancement_Click() ERROR");
            }
        }

        /// <summary>
        /// 画質改善画面選択クローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void VisibilityEnhancementSelect_Closed(object sender, EventArgs e)
        {
            // The cast throws if the sender is not a VisibilityEnhancementSelect. Within this
            // class the handler is attached only to such windows.
            VisibilityEnhancementSelect visibilityEnhancementSelect = (VisibilityEnhancementSelect)sender;
            APLog.Print("MainForm", APLog.LogLevel.Infomation, "VisibilityEnhancementSelectForm_Closed()");
            // When _ieSelectForm is already null, the whole body is skipped, including opening the
            // detail window and the Close call.
            if (_ieSelectForm != null)
            {
                // The detail window opens only when a user preset was chosen through the custom
                // button; any other close just disposes the selection window.
                if (visibilityEnhancementSelect.CusumbtnClick)
                {
                    if((visibilityEnhancementSelect.EnhancementMode == VisibilityEnhancementDataManager.EnhancementSelectMode.User1)
                        || (visibilityEnhancementSelect.EnhancementMode == VisibilityEnhancementDataManager.EnhancementSelectMode.User2)
                        || (visibilityEnhancementSelect.EnhancementMode == VisibilityEnhancementDataManager.EnhancementSelectMode.User3)
                        || (visibilityEnhancementSelect.EnhancementMode == VisibilityEnhancementDataManager.EnhancementSelectMode.User4))
                    {
                        // These values are read from _ieSelectForm, while the mode check and
                        // switch read the sender; both are the same window only while
                        // _ieSelectForm is the window that raised Closed.
                        this.ImageEnhanecementPrevSelect = (int)_ieSelectForm.EnhancementMode;
                        this.ImageEnhanecementPrevLevel = (int)_ieSelectForm.EnhancementLevel;

                        int userSelectNo;
                        // The detail window receives a zero-based slot number, not the enum value:
                        // User1 gives 0 and User2 gives 1.
                        switch (visibilityEnhancementSelect.EnhancementMode)
                        {
                            case VisibilityEnhancementDataManager.EnhancementSelectMode.User1:
                                userSelectNo = 0;
                                break;
                            case VisibilityEnhancementDataManager.EnhancementSelectMode.User2:
                                userSelectNo = 1;
                                break;
                            case VisibilityEnhancementDataManager.EnhancementSelectMode.User3:
                                userSelectNo = 2;
                                break;
                            case VisibilityEnhancementDataManager.EnhancementSelectMode.User4:
                            // Mode User4 and any unexpected mode both map to user slot 3.
                            default:
                                userSelectNo = 3;
                                break;
                        }
                        // If a detail window already exists, it is kept as it is and not
                        // activated. A new one is built only when none is open.
                        if (_ieForm == null)
                        {
                            // userSelectNo tells the detail window which user slot it edits. The
                            // delegates let it start and stop the image stream and send or clear
                            // parameters and the mask through this object.
                            _ieForm = new VisibilityEnhancement(StartSendImageForIeForm, StopSendImageForIeForm, SetVisibilityEnhancement, ClearVisibilityEnhancement, SetEnhancementExclusionArea, ClearEnhancementExclusionArea, SetEnhancementInfo, userSelectNo);
                            _ieForm.Closed += VisibilityEnhancement_Closed;
                            // A window just created is normally not yet visible, so the Show
                            // branch is the usual one. Both branches end with Activate.
                            if (!_ieForm.IsVisible)
                            {
                                _ieForm.Show();
                                _ieForm.Activate();
                            }
                            else
                            {
                                _ieForm.Activate();
                            }
                        }
                    }
                }
                // Calling Close inside Closed re-enters only if WPF raises Closed again; the field
                // is nulled so a new selection window can be opened.
                _ieSelectForm.Close();
                _ieSelectForm = null;
            }
        }

        /// <summary>
        /// 画質改善画面クローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void VisibilityEnhancement_Closed(object sender, EventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Infomation, "VisibilityEnhancementForm_Closed()");
            // This default of true is used when no detail window remains to read the flag from, so
            // a selection window reopened in that case starts enabled.
            bool visibilityEnhancementControlEnableFlg = true;
            if (_ieForm != null)
            {
                // The flag is read before Close and the null assignment, so the closing window's
                // enabled state survives into the new selection window.
                visibilityEnhancementControlEnableFlg = _ieForm.ControlEnableFlg;
                // Close is called on a window that is already closing; nulling the field lets the
                // check below see that no detail window is open.
                _ieForm.Close();
                _ieForm = null;
            }

            // A null sender or argument marks a programmatic close; only a real window close
            // reopens the selection window, carrying over its enabled state.
            if (_ieSelectForm == null && _ieForm == null && sender != null && e != null)
            {
                this._ieSelectForm = new VisibilityEnhancementSelect(SetVisibilityEnhancement, ClearVisibilityEnhancement, SetEnhancementInfo, SetEnhancementExclusionArea, ClearEnhancementExclusionArea, WriteVisibilityEnhancementLog);
                // ControlEnable is applied before Show, so the window first appears already in the
                // carried-over enabled or disabled state.
                this._ieSelectForm.ControlEnable(visibilityEnhancementControlEnableFlg);
                this._ieSelectForm.Closed += VisibilityEnhancementSelect_Closed;
                this._ieSelectForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this._ieSelectForm.Show();
                this._ieSelectForm.Activate();
            }
        }

        /// <summary>
        /// 画質改善画像配信切り替えハンドラ
        /// </summary>
        protected void StartSendImageForIeForm()
        {
            APLog.Print("MainForm", APLog.LogLevel.Infomation, "StartSendImage()");
            try
            {
                // The delegate captures no values from this call. It sends SendType.Send through
                // whatever WcfCtl exists when SetAction runs it.
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                Action action = delegate() { LiveIP_Assist?.WcfCtl?.ImageSendNty(SvImageSendNtyData.SendType.Send); };

                // wcfCtrl is null when LiveIP_Assist or its WcfCtl is null, and then this call
                // throws; the delegate itself re-reads WcfCtl when it runs.
                wcfCtrl.SetAction(action);
            }
            catch
            {
                // The catch rethrows unchanged, so an exception from SetAction reaches the caller,
                // for example ControlEnable or the detail window that called this delegate.
                throw;
            }
        }

        /// <summary>
        /// 画質改善画像配信切り替えハンドラ
        /// </summary>
        protected void StopSendImageForIeForm()
        {
            // Same steps as StartSendImageForIeForm but sends SendType.Stop. The detail window
            // gets it as its stop callback, and ControlEnable calls it when operation is disabled.
            APLog.Print("MainForm", APLog.LogLevel.Infomation, "StopSendImage()");
            try
            {
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                Action action = delegate() { LiveIP_Assist?.WcfCtl?.ImageSendNty(SvImageSendNtyData.SendType.Stop); };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画質改善画像配信切り替えハンドラ
        /// </summary>
        public void StartSendImage()
        {
            // Does nothing unless the detail window is open, unlike the protected variant used as
            // a callback by that window.
            if (_ieForm == null)
            {
                return;
            }

            APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            try
            {
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                Action action = delegate() { LiveIP_Assist?.WcfCtl?.ImageSendNty(SvImageSendNtyData.SendType.Send); };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 画質改善画像配信停止ハンドラ
        /// </summary>
        public void StopSendImage()
            {
            // Public counterpart of StopSendImageForIeForm. Like StartSendImage, it returns at
            // once, without logging, when the detail window is closed.
            if (_ieForm == null)
            {
                return;
            }

            APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            try
            {
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                Action action = delegate() { LiveIP_Assist?.WcfCtl?.ImageSendNty(SvImageSendNtyData.SendType.Stop); };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画質改善初回起動時に画質改善パラメータを通知する
        /// </summary>
        /// <param name="ei"></param>
        /// <param name="set"></param>
        protected void SetVisibilityEnhancement(EnhancementInfo ei, bool set)
        {
            VisibilityEnhancementDataManager.Instance.WriteDebugLogForVisibilityEnhancementParam("MainAp", "SetVisibilityEnhancement() ImageEnhanecementSettingMode = " + this.ImageEnhanecementSettingMode.ToString(), ei);
            try
            {
                // ei and its ParamSnow, ParamDtcc and ParamFrmsyn must be non-null. They are
                // dereferenced only inside the delegate, so a null there surfaces when SetAction
                // runs it, not here.
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;

                // The payload is built inside the delegate, so ei, the area fields and the setting
                // mode are read when the queued action runs, not when this method is called.
                Action action = delegate ()
                {
                    SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
                    data.areaMode = (int)_commonData._areaMode;
                    data.selectArea = _commonData._selectArea;
                    data.snowIsUse = ei.ParamSnow.IsUse;
                    data.snowIsMode = ei.ParamSnow.Mode;
                    data.snowIsLevel = ei.ParamSnow.Level;
                    data.dtccIsUse = ei.ParamDtcc.IsUse;
                    data.dtccMode = ei.ParamDtcc.Mode;
                    data.dtccLevel = ei.ParamDtcc.Level;
                    data.dtccBrightness = ei.ParamDtcc.Brightness;
                    data.dtccColorLevel = ei.ParamDtcc.ColorLevel;
                    data.dtccSize = ei.ParamDtcc.Size;
                    data.frmsynIsUse = ei.ParamFrmsyn.IsUse;
                    data.frmsynType = ei.ParamFrmsyn.Type;
                    data.frmsynPrecision = ei.ParamFrmsyn.Precision;
                    data.frmsynRange = ei.ParamFrmsyn.Range;
                    data.frmsynDetectMode = ei.ParamFrmsyn.DetectMode;
                    data.frmsynDetectLevel = ei.ParamFrmsyn.DetectLevel;
                    data.frmsynNoiseLevel = ei.ParamFrmsyn.NoiseLevel;
                    // set is forwarded unchanged as data.setting. The two calls made inside this
                    // class both pass true.
                    data.setting = set;
                    data.settingMode = this.ImageEnhanecementSettingMode;
                    // ImageInfo carries the remembered preset selection from the registry, read at
                    // the moment the action runs.
                    data.ImageInfo = RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect;
                    // The "previous send" state is recorded only when the queued action runs, and
                    // SendPrevVisibilityEnhancementSetting replays exactly this ei on restart.
                    VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode = true;
                    VisibilityEnhancementDataManager.Instance.PrevSendEnhancementInfo = ei;
                    
                    // The null-conditional chain makes the send do nothing if LiveIP_Assist or
                    // WcfCtl is null by the time the action runs.
                    LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancement, data);
                };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画質改善パラメータのクリアを通知する
        /// </summary>
        public void ClearVisibilityEnhancement()
        {
            APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ImageEnhanecementSettingMode = " + this.ImageEnhanecementSettingMode.ToString());
            // Unlike ClearEnhancementExclusionArea, this payload is built now, so the area and
            // mode are captured at call time.
            SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
            data.areaMode = (int)_commonData._areaMode;
            data.selectArea = _commonData._selectArea;
            if (this.ImageEnhanecementSettingMode)
            {
                data.settingMode = true;
            }
            else
            {
                data.settingMode = false;
            }
            // The cleared state is recorded at once, unlike SetVisibilityEnhancement, which
            // records its state only when its action runs.
            VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode = false;

            try
            {
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                // The delegate captures the data object built above, so its contents are fixed
                // before SetAction is called.
                Action action = delegate() { LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancementClear, data); };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画質改善初回起動時に画質改善パラメータ（除外エリア）を通知する
        /// </summary>
        /// <param name="startRatio"></param>
        /// <param name="endRatio"></param>
        protected void SetEnhancementExclusionArea(System.Windows.Point startRatio, System.Windows.Point endRatio)
        {
            APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ImageEnhanecementSettingMode = " + this.ImageEnhanecementSettingMode.ToString()
                + " startRatio.X=" + startRatio.X.ToString() + " startRatio.Y=" + startRatio.Y.ToString() + " endRatio.X=" + endRatio.X.ToString() + " endRatio.Y=" + endRatio.Y.ToString());
            SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
            data.areaMode = (int)_commonData._areaMode;
            data.selectArea = _commonData._selectArea;
            // Casting to int truncates toward zero, e.g. 12.7 becomes 12, while the value kept for
            // replay below is rounded, e.g. 13, so a replay may send a slightly different mask.
            data.startRatioX = (int)startRatio.X;
            data.startRatioY = (int)startRatio.Y;
            data.endRatioX = (int)endRatio.X;
            data.endRatioY = (int)endRatio.Y;
            if (this.ImageEnhanecementSettingMode)
            {
                data.settingMode = true;
            }
            else
            {
                data.settingMode = false;
            }

            // SetAction sits in a try that rethrows. If it throws, the PrevSendMask fields below
            // are not updated, so the replay data still describes the earlier mask.
            try
            {
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                Action action = delegate() { LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancementMask, data); };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
            // The mask state is recorded after queuing the send; the replay on restart uses these
            // rounded integer corners.
            VisibilityEnhancementDataManager.Instance.PrevSendMaskMode = true;
            VisibilityEnhancementDataManager.Instance.PrevSendMaskStartPos = WindowsPointToDrawing(startRatio);
            VisibilityEnhancementDataManager.Instance.PrevSendMaskEndPos = WindowsPointToDrawing(endRatio);
        }

        /// <summary>
        /// 画質改善パラメータ（除外エリア）のクリアを通知する
        /// </summary>
        protected void ClearEnhancementExclusionArea()
        {
            APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ImageEnhanecementSettingMode = " + this.ImageEnhanecementSettingMode.ToString());
            try
            {
                ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                // The payload is built when the queued action runs, so it uses the area and
                // setting mode current at that moment.
                Action action = delegate ()
                {
                    SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
                    data.areaMode = (int)_commonData._areaMode;
                    data.selectArea = _commonData._selectArea;
                    if (this.ImageEnhanecementSettingMode)
                    {
                        data.settingMode = true;
                    }
                    else
                    {
                        data.settingMode = false;
                    }

                    LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancementMaskClear, data);
                };

                wcfCtrl.SetAction(action);
            }
            catch
            {
                throw;
            }
            // This is cleared even when no mask was ever set, so replay after restart sends a mask
            // clear.
            VisibilityEnhancementDataManager.Instance.PrevSendMaskMode = false;
        }

        /// <summary>
        /// EnhancementInfoを保存
        /// </summary>
        /// <param name="ei">EnhancementInfo</param>
        protected void SetEnhancementInfo(EnhancementInfo ei)
        {
            VisibilityEnhancementDataManager.Instance.WriteDebugLogForVisibilityEnhancementParam("MainAp", "SetEnhancementInfo()", ei);
            // Only stores the reference. Nothing is sent to the server here; the parameters go out
            // through SetVisibilityEnhancement.
            this._enhancementInfo = ei;
        }

        /// <summary>
        /// 画質改善前処理
        /// </summary>
        private void SetVisibilityEnhancementDataBefore()
        {
            APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            // A blank parameter set with empty sub-objects is prepared first. Every preset and
            // user branch below replaces it, so it survives only on NoProcess or an unknown value,
            // where it is not sent.
            _enhancementInfo = new EnhancementInfo();
            _enhancementInfo.ParamSnow = new EnhancementInfoSnow();
            _enhancementInfo.ParamDtcc = new EnhancementInfoDtcc();
            _enhancementInfo.ParamFrmsyn = new EnhancementInfoFrmsyn();

            Boolean setFlg = true;
            // The registry integer is cast to the selection enum. A value that matches no named
            // case falls to default and is handled like NoProcess.
            switch ((VisibilityEnhancementDataManager.EnhancementSelectMode)RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect)
            {
                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectSnowAndRain:
                    // TryGetValue sets _enhancementInfo to null when the remembered level is not a
                    // key, replacing the blank object built above; the SetVisibilityEnhancement
                    // call below then reads its members.
                    VisibilityEnhancementDataManager.Instance.EnhancementInfoSnowAndRainTemplateList.TryGetValue(RegistryAssistant.Instance.OpeData.VisibilityEnhancementSnowAndRainPrevLevel, out _enhancementInfo);
                    ClearEnhancementExclusionArea();
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectMist:
                    VisibilityEnhancementDataManager.Instance.EnhancementInfoMistTemplateList.TryGetValue(RegistryAssistant.Instance.OpeData.VisibilityEnhancementMistPrevLevel, out _enhancementInfo);
                    ClearEnhancementExclusionArea();
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectBacklight:
                    VisibilityEnhancementDataManager.Instance.EnhancementInfoBacklightTemplateList.TryGetValue(RegistryAssistant.Instance.OpeData.VisibilityEnhancementBacklightPrevLevel, out _enhancementInfo);
                    ClearEnhancementExclusionArea();
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectDarkness:
                    VisibilityEnhancementDataManager.Instance.EnhancementInfoDarknessTemplateList.TryGetValue(RegistryAssistant.Instance.OpeData.VisibilityEnhancementDarknessPrevLevel, out _enhancementInfo);
                    ClearEnhancementExclusionArea();
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User1:
                    // User slots are zero-based: User1 reads slot 0 and User4 slot 3, the same
                    // numbering VisibilityEnhancementSelect_Closed gives the detail window.
                    _enhancementInfo = VisibilityEnhancementDataManager.Instance.GetEnhancementInfoUser(0);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User2:
                    _enhancementInfo = VisibilityEnhancementDataManager.Instance.GetEnhancementInfoUser(1);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User3:
                    _enhancementInfo = VisibilityEnhancementDataManager.Instance.GetEnhancementInfoUser(2);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User4:
                    _enhancementInfo = VisibilityEnhancementDataManager.Instance.GetEnhancementInfoUser(3);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.NoProcess:
                default:
                    ClearVisibilityEnhancement();
                    // Without a remembered preset selection the server is told to clear any
                    // enhancement, and nothing further is sent, so a leftover mask is not cleared
                    // here.
                    setFlg = false;
                    break;
            }

            // 画質改善情報設定
            if (setFlg)
            {
                // The parameters are sent before the mask step below, so the server receives
                // enhancement settings first and then the mask or mask clear.
                SetVisibilityEnhancement(_enhancementInfo, true);

                VisibilityEnhancementDataManager.EnhancementSelectMode mode = (VisibilityEnhancementDataManager.EnhancementSelectMode)RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect;

                switch (mode)
                {
                    case VisibilityEnhancementDataManager.EnhancementSelectMode.User1:
                    case VisibilityEnhancementDataManager.EnhancementSelectMode.User2:
                    case VisibilityEnhancementDataManager.EnhancementSelectMode.User3:
                    case VisibilityEnhancementDataManager.EnhancementSelectMode.User4:
                        // Only user presets carry an exclusion mask; the preset templates (snow
                        // and rain, mist, backlight, darkness) always get a mask clear, both in
                        // the first switch and here.
                        if (_enhancementInfo.ParamMask.IsUse == 1)
                        {
                            // The mask corners are stored as integer ratios and widened to WPF
                            // points only to fit SetEnhancementExclusionArea, which truncates them
                            // back to int.
                            SetEnhancementExclusionArea(DrawingPointToWindows(_enhancementInfo.ParamMask.StartPosRatio), DrawingPointToWindows(_enhancementInfo.ParamMask.EndPosRatio));
                        }
                        // When a user preset's mask has IsUse other than 1, no mask notice of any
                        // kind is sent in this branch.
                        break;

                    default:
                        ClearEnhancementExclusionArea();
                        break;
                }
            }
        }

        /// <summary>
        /// MainAPRに画質改善パラメータを送信する
        /// </summary>
        public void SendPrevVisibilityEnhancementSetting()
        {
            // Called from Init on every initialization, before the license check. The parameters
            // are sent or cleared first, and then the mask is set or cleared.
            if (VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
            {
                // PrevSendEnhancementInfo is read only when PrevSendVisibilityEnhancementMode is
                // true, which SetVisibilityEnhancement and the resolution-change method set
                // together with the info.
                SetVisibilityEnhancement(VisibilityEnhancementDataManager.Instance.PrevSendEnhancementInfo, true);
            }
            else
            {
                ClearVisibilityEnhancement();
            }

            // The mask replay is independent of the parameter replay, so a recorded mask is resent
            // even when the parameters were cleared.
            if (VisibilityEnhancementDataManager.Instance.PrevSendMaskMode)
            {
                // The stored corners are integers, so after widening, SetEnhancementExclusionArea
                // truncates them back to the same values, e.g. (12, 40) stays (12, 40). It then
                // records them again.
                SetEnhancementExclusionArea(DrawingPointToWindows(VisibilityEnhancementDataManager.Instance.PrevSendMaskStartPos), DrawingPointToWindows(VisibilityEnhancementDataManager.Instance.PrevSendMaskEndPos));
            }
            else
            {
                ClearEnhancementExclusionArea();
            }
        }

        /// <summary>
        /// 画質改善画面の文字表示設定を通知する
        /// </summary>
        public void SetVisibilityEnhancementText()
        {
            try
            {
                // Without LiveIP_Assist, neither the database fetch nor the send happens, and the
                // cached title flag is left unchanged.
                if (LiveIP_Assist != null)
                {
                    ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                    int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;

                    //カメラIDとタイトルの表示するかしないか
                    SettingDataModel.DispTextSettingModel dispTextData = new SettingDataModel.DispTextSettingModel();
                    // The database call fills dispTextData through ref. Its DispTextFlag decides
                    // data.textDisp through the cached setting below.
                    ASDBRemoteObjectWrapper.GetDispTextSetting(ref dispTextData);
                    // The display flag fetched from the database overwrites the cached system
                    // setting before it is used for the payload.
                    RegistryAssistant.Instance.SystemSettingData.CameraTitleUseFlag = dispTextData.DispTextFlag;

                    SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
                    data.areaMode = (int)_commonData._areaMode;
                    data.selectArea = _commonData._selectArea;
                    if (RegistryAssistant.Instance.SystemSettingData.CameraTitleUseFlag) // タイトルを表示する
                    {
                        data.textDisp = true;
                    }
                    else
                    {
                        data.textDisp = false;
                    }
                    // The title position comes from the cached system settings, not from the
                    // database result fetched above.
                    data.pos = RegistryAssistant.Instance.SystemSettingData.CameraTitlePosition;

                    // Sent straight on a thread-pool task, not through SetAction, so its order
                    // relative to queued actions is not fixed.
                    Task.Run(
                        () =>
                            LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancementText, data));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its full text and rethrown, so it propagates out of
                // Init when Init is the caller.
                APLog.Print("VisibilityEnhancementControl", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ex = " + ex.ToString());
                throw;
            }
        }

            /// <summary>
            /// Log出力
            /// </summary>
            /// <param name="selectMode">VisibilityEnhancementDataManager.EnhancementSelectMode</param>
            protected void WriteVisibilityEnhancementLog(VisibilityEnhancementDataManager.EnhancementSelectMode selectMode)
        {
            // Maps each selection mode to its operation-log key, and NoProcess and any unnamed
            // value both log the no-process key. The selection window calls this through the
            // delegate it receives.
            switch (selectMode)
            {
                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectSnowAndRain:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_SNOW_AND_RAIN", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectMist:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_MIST", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectBacklight:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_BACKLIGHT", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.PrevSelectDarkness:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_DARKNESS", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User1:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_USER1", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User2:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_USER2", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User3:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_USER3", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.User4:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_USER4", false, false, false, _commonData, false);
                    break;

                case VisibilityEnhancementDataManager.EnhancementSelectMode.NoProcess:
                default:
                    CommonControlEvent.OperationLogWriterLap("OPE_LOG_VISIBILITY_ENHANCEMENT_NO_PROCESS", false, false, false, _commonData, false);
                    break;
            }
        }

        /// <summary>
        /// Statusプロパティを初期化する
        /// </summary>
        /// <param name="initMain">メイン画面もかつ初期化する場合はTrue</param>
        public void InitializeStatus(bool initMain)
        {
            APLog.Print("FullScreenForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");

            // メイン画面に戻す場合はメインを初期化する
            if (initMain)
            {
                // Only when initMain is true is anything sent. With false, the method just logs.
                try
                {
                    ClientWcfCtrl wcfCtrl = this.LiveIP_Assist?.WcfCtl;
                    int sdSelect = _owner.SdJumpIntervalButton.SelectedIndex;
                    Action action = delegate ()
                    {
                        // Only the empty settingMode string is passed to ExtractionAudioNty,
                        // together with AudioType.InitializeStatus. The payload object itself is
                        // not sent.
                        SvExtractionAudioNtyData data = new SvExtractionAudioNtyData();
                        data.settingMode = "";
                        LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.InitializeStatus, data.settingMode);
                    };

                    wcfCtrl.SetAction(action);
                }
                catch
                {
                    throw;
                }
            }
        }

		/// <summary>
		/// 解像度変更時に画質改善パラメータを通知
		/// </summary>
		/// <param name="ei"></param>
		public void SetVisibilityEnhancementForResolutionChange(EnhancementInfo ei)
		{
			// Unlike SetVisibilityEnhancement, the payload is built now from ei, setting and
			// settingMode are fixed to true, and the replay state is recorded before sending. A
			// null ei or sub-object throws here at once.
			VisibilityEnhancementDataManager.Instance.WriteDebugLogForVisibilityEnhancementParam("MainAp", "SetVisibilityEnhancement() ImageEnhanecementSettingMode = " + this.ImageEnhanecementSettingMode.ToString(), ei);

			SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
			data.areaMode = (int)_commonData._areaMode;
			data.selectArea = _commonData._selectArea;
			data.snowIsUse = ei.ParamSnow.IsUse;
			data.snowIsMode = ei.ParamSnow.Mode;
			data.snowIsLevel = ei.ParamSnow.Level;
			data.dtccIsUse = ei.ParamDtcc.IsUse;
			data.dtccMode = ei.ParamDtcc.Mode;
			data.dtccLevel = ei.ParamDtcc.Level;
			data.dtccBrightness = ei.ParamDtcc.Brightness;
			data.dtccColorLevel = ei.ParamDtcc.ColorLevel;
			data.dtccSize = ei.ParamDtcc.Size;
			data.frmsynIsUse = ei.ParamFrmsyn.IsUse;
			data.frmsynType = ei.ParamFrmsyn.Type;
			data.frmsynPrecision = ei.ParamFrmsyn.Precision;
			data.frmsynRange = ei.ParamFrmsyn.Range;
			data.frmsynDetectMode = ei.ParamFrmsyn.DetectMode;
			data.frmsynDetectLevel = ei.ParamFrmsyn.DetectLevel;
			data.frmsynNoiseLevel = ei.ParamFrmsyn.NoiseLevel;
			data.setting = true;
			data.settingMode = true;
			data.ImageInfo = RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect;
			VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode = true;
			VisibilityEnhancementDataManager.Instance.PrevSendEnhancementInfo = ei;
			
			// Sent on a thread-pool task rather than through SetAction. With a null LiveIP_Assist,
			// the task does nothing and no exception is raised here.
			Task.Run(
				() =>
					LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancement, data));
		}

		/// <summary>
		/// 解像度変更時に画質改善パラメータ（除外エリア）を通知
		/// </summary>
		/// <param name="startRatio"></param>
		/// <param name="endRatio"></param>
		public void SetEnhancementExclusionAreaForResolutionChange(System.Drawing.Point startRatio, System.Drawing.Point endRatio)
		{
			APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ImageEnhanecementSettingMode = " + this.ImageEnhanecementSettingMode.ToString()
				+ " startRatio.X=" + startRatio.X.ToString() + " startRatio.Y=" + startRatio.Y.ToString() + " endRatio.X=" + endRatio.X.ToString() + " endRatio.Y=" + endRatio.Y.ToString());
			SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
			data.areaMode = (int)_commonData._areaMode;
			data.selectArea = _commonData._selectArea;
			// The integer corners are copied unchanged, without the truncation and rounding steps
			// that SetEnhancementExclusionArea applies to WPF points.
			data.startRatioX = startRatio.X;
			data.startRatioY = startRatio.Y;
			data.endRatioX = endRatio.X;
			data.endRatioY = endRatio.Y;
			data.settingMode = true;

			Task.Run(
				() =>
					LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancementMask, data));
			// The state is recorded right after the task is started, without waiting for it. The
			// stored corners are the same values that were put in the payload.
			VisibilityEnhancementDataManager.Instance.PrevSendMaskMode = true;
			VisibilityEnhancementDataManager.Instance.PrevSendMaskStartPos = startRatio;
			VisibilityEnhancementDataManager.Instance.PrevSendMaskEndPos = endRatio;
		}

		/// <summary>
		/// ネットワークエラー時に画質改善パラメータ（除外エリア）クリア通知
		/// </summary>
		public void ClearVisibilityEnhancementForNWError()
		{
			// Sends only a mask clear, with settingMode true, on a thread-pool task.
			// PrevSendMaskMode is left as it was, so a later SendPrevVisibilityEnhancementSetting
			// resends any recorded mask.
			APLog.Print("MainForm", APLog.LogLevel.Infomation, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
			SvVisibleEnhancementNtyData data = new SvVisibleEnhancementNtyData();
			data.settingMode = true;
			data.areaMode = (int)_commonData._areaMode;
			data.selectArea = _commonData._selectArea;
			Task.Run(
				() =>
					LiveIP_Assist?.WcfCtl?.VisibleEnhancementNty(SvVisibleEnhancementNtyData.EnhancementType.VisibleEnhancementMaskClear, data));
        }

        /// <summary>
        /// 比較可能画像取得要求レスポンス
        /// </summary>
        /// <param name="data"></param>
        private void SetJudgeImage(SvJudgeImaegReqDataRes data)
        {
            // The stored flag changes only on a successful response; a failed response keeps the
            // old value.
            if (data.result)
            {
                if (data.judgeImage)
                {
                    this._commonData._JudgeImage = true;
                }
                else
                {
                    this._commonData._JudgeImage = false;
                }
            }
        }
        #endregion


        #region 自クラスのプロパティ設定
        /// <summary>
        /// Set by the most recent constructor call; it is null until one instance exists.
        /// </summary>
        private static VisibilityEnhancementControl _instance;
        /// <summary>
        /// Read-only access to the most recently constructed control, for callers that hold no
        /// reference to it.
        /// </summary>
        public static VisibilityEnhancementControl Instance
        {
            get { return _instance; }
        }
        #endregion

        /// <summary>
        /// 顔検索と顔アラームの列挙型
        /// 顔アラームのタブとして使う時に値は0になる。
        /// </summary>
        public enum FACETAB
        {
            /// <summary>
            /// 顔アラーム
            /// </summary>
            Alarm = 0,
            /// <summary>
            /// アラーム検索
            /// </summary>
            AlarmSearch = 1,
            /// <summary>
            /// 顔検索
            /// </summary>
            FaceSearch = 2,
            /// <summary>
            /// 帳票
            /// </summary>
            Report = 3,
            /// <summary>
            /// Knowwho follows Report, so the tab values run from 0 to 4 without gaps.
            /// </summary>
            Knowwho = 4,
        }

        /// <summary>
        /// メインフォームのImageList用の列挙型
        /// </summary>
        public enum MainFrmImageIdx
        {
            /// <summary>
            /// カメラの画像
            /// </summary>
            imgIdxTab01CamOn,
            /// <summary>
            /// カメラの画像
            /// </summary>
            imgIdxTab01CamOff,
            /// <summary>
            /// HDDの画像
            /// </summary>
            imgIdxTab02HddOn,
            /// <summary>
            /// HDDの画像
            /// </summary>
            imgIdxTab02HddOff,
            /// <summary>
            /// SDの画像
            /// </summary>
            imgIdxTab02SdOn,
            /// <summary>
            /// SDの画像
            /// </summary>
            imgIdxTab02SdOff,
            /// <summary>
            /// Members without explicit values count up from 0 in declaration order, so
            /// imgIdxTab01NoneOff is 6. Inserting a member shifts the index of every member after
            /// it.
            /// </summary>
            imgIdxTab01NoneOff,
            imgIdxTab02NoneOff,
            /// <summary>
            /// 操作パネルが開いている時のアイコン
            /// </summary>
            imgIdxOpenpanelOpen,
            /// <summary>
            /// 操作パネルが閉じている時のアイコン
            /// </summary>
            imgIdxOpenpanelClose,
            /// <summary>
            /// Tittle表示ボタン
            /// </summary>
            imgIdxTittleAsm200,
            imgIdxTittleAsm200Demo,
            imgIdxTittleAsm200DemoOption,
            imgIdxT4,
            imgIdxT16a,
            /// <summary>
            /// ステータスボタン
            /// </summary>
            imgIdx3StaLive,
            imgIdx3StaPlay,
            imgIdx3StaPlay2,
            imgIdx3StaFf,
            imgIdx3StaFf2,
            imgIdx3StaPause,
            imgIdxsdPlay,
            imgIdxsdPlay2,
            imgIdxsdFf,
            imgIdxsdFf2,
            imgIdxsdPause,
            /// <summary>
            /// Counting on from imgIdx3StaLive at 15, imgIdx3StaStep0 is 26, so step n is 26 + n,
            /// e.g. imgIdx3StaStep3 is 29.
            /// </summary>
            imgIdx3StaStep0,
            imgIdx3StaStep1,
            imgIdx3StaStep2,
            imgIdx3StaStep3,
            imgIdx3StaStep4,
            imgIdx3StaStep5,
            imgIdx3StaStep6,
            imgIdx3StaStep7,
            imgIdx3StaCopyOff,
            imgIdx3StaCopy,
            imgIdx3StaDeleOff,
            imgIdx3StaDele,
            imgIdx3StaRecOff,
            imgIdx3StaRec01,
            imgIdxALMg,
            imgIdxALM,
            imgIdxERRg,
            imgIdxERR,
            imgIdxSDblue,
            imgIdxSDred,
            imgIdx3Sta,
            imgIdx3DateAm,
            imgIdx3DatePm,
            imgIdxMic,
            imgIdxMicMute,
            imgIdxMicMuteg,
            imgIdxSound,
            imgIdxSoundMute,
            imgIdxSoundMuteg,
            imgIdxT0901,
            imgIdxT0902,
            imgIdx3StaBuffOff,
            /// <summary>
            /// The last member has value 58, so the enum covers 59 consecutive indices from 0.
            /// </summary>
            imgIdx3StaBuff
        }

        #region imagewindow

        /// <summary>
        /// Windows API
        /// </summary>
        internal static class NativeMethods
        {
            /// <summary>
            /// Binds the Win32 ShowWindow function in user32.dll. nCmdShow takes show-state values
            /// such as SW_HIDE (0) or SW_SHOW (5) from the constants above.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
            internal static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        }

        #endregion

        /// <summary>
        /// 音声中継状態
        /// </summary>
        public enum SoundState
        {
            /// <summary>
            /// With no explicit values, On is 0 and Mute is 1.
            /// </summary>
            On,
            Mute,
        }
    }
}
