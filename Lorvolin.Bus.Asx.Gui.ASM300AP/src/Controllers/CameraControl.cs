/*
 * Builds a camera operation panel in code and turns each press, release or controller call into a
 * WCF notice to the live process for the current area mode and selected area. Init must run first:
 * it sets the owner and live-process assistant and, except on reboot, builds the panel and adds it
 * to CameraControlGrid. Hold controls send a direction on press and a stop on release; the _Sub
 * methods set _cu and reuse the mouse handlers. Preset registration takes two steps: a judge
 * request goes out, and CamCtlJudgeImaegNtyEvent registers the stored number if the reply allows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 監視タブ カメラ機能コントロール
    /// 選択中エリアのカメラのパンチルト・ズーム・フォーカス・明るさ・オート・プリセット・AUX を
    /// ライブ監視プロセス(asm300liveIP)へ WCF で通知する。操作欄は運用画面の CameraControlGrid に置く。
    /// </summary>
    public class CameraControl : WcfCall
    {
        #region 定数

        /// <summary>プリセット番号の最大</summary>
        private const int PRESET_MAX = 256;

        /// <summary>AUX の数</summary>
        private const int AUX_MAX = 3;

        #endregion

        #region メンバ変数

        /// <summary>運用画面の共通データ</summary>
        private OperationContentData _G;

        /// <summary>登録を確認中のプリセット番号</summary>
        private int _presetId;

        /// <summary>コントローラーからの操作</summary>
        private bool _cu;

        /// <summary>パンチルト中</summary>
        private bool _panTiltMoving;

        /// <summary>プリセット番号の選択</summary>
        private ComboBox _presetComboBox;

        /// <summary>プリセット・AUX の操作ボタン</summary>
        private List<Control> _presetControls = new List<Control>();

        /// <summary>AUX の ON/OFF</summary>
        private CheckBox[] _auxCheckBoxes = new CheckBox[AUX_MAX];

        /// <summary>音声集音ボタン番号 → 有効</summary>
        private Dictionary<int, bool> _extractionAudioState = new Dictionary<int, bool>();

        #endregion

        #region コンストラクタ/初期設定

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="operationContentData">運用画面の共通データ</param>
        public CameraControl(OperationContentData operationContentData) : base(null, null, null)
        {
            // Only the shared data is kept here; Init sets the owner, the assistant and the panel.
            _G = operationContentData;
        }

        /// <summary>
        /// 初期設定を行う（再起動時は操作欄を作り直さず、通知先だけ入れ替える）
        /// </summary>
        /// <param name="owner">所属する運用画面</param>
        /// <param name="liveIP_Assist">ライブ監視プロセスのアシスタント</param>
        /// <param name="reboot">再起動かどうか</param>
        public void Init(OperationContent owner, LiveIpProcessAssistant liveIP_Assist, bool reboot)
        {
            APLog.Print("TRACE", APLog.LogLevel.Trace, "CameraControl.Init");
            // On reboot only the owner and the WCF targets are replaced; the existing panel and
            // its control references stay in use.
            _owner = owner;
            LiveIP_Assist = liveIP_Assist;
            ClientWcfCtlDic = liveIP_Assist?.WcfCtl;
            if (!reboot)
            {
                Content = CreatePanel();
                // The Parent check keeps the control from being added to the grid twice.
                if (Parent == null)
                {
                    _owner.CameraControlGrid.Children.Add(this);
                }
            }
        }

        /// <summary>
        /// 操作欄を作る
        /// </summary>
        private Panel CreatePanel()
        {
            StackPanel panel = new StackPanel();

            // パンチルト（押している間動かす）
            Grid panTilt = new Grid();
            // Three rows and three columns form the 3 x 3 direction pad.
            for (int i = 0; i < 3; i++)
            {
                panTilt.RowDefinitions.Add(new RowDefinition());
                panTilt.ColumnDefinitions.Add(new ColumnDefinition());
            }
            // Laid out row by row and read with index (y + 1) * 3 + (x + 1); the empty centre
            // entry is skipped.
            string[] marks = { "↖", "↑", "↗", "←", "", "→", "↙", "↓", "↘" };
            for (int y = -1; y <= 1; y++)
            {
                for (int x = -1; x <= 1; x++)
                {
                    if (x == 0 && y == 0)
                    {
                        continue;
                    }
                    // Copied into per-iteration locals so each lambda keeps its own direction.
                    int panX = x;
                    // Screen rows grow downward, but the pan-tilt y is positive for up, so the
                    // sign is flipped: the top-left button (x -1, y -1) shows ↖ and sends x -1, y
                    // 1.
                    int panY = -y;
                    Button button = new Button { Content = marks[(y + 1) * 3 + (x + 1)] };
                    button.PreviewMouseLeftButtonDown += (s, e) => StartPanTilt(panX, panY);
                    button.PreviewMouseLeftButtonUp += (s, e) => StopPanTilt();
                    // Leaving the button while pressed also stops it, and StopPanTilt ignores a
                    // second stop after a release.
                    button.MouseLeave += (s, e) => StopPanTilt();
                    Grid.SetRow(button, y + 1);
                    Grid.SetColumn(button, x + 1);
                    panTilt.Children.Add(button);
                }
            }
            panel.Children.Add(panTilt);

            // Zoom + and - send TELE and WIDE on press, and the shared release sends STOP; x1
            // sends RESET and has no release handler.
            panel.Children.Add(CreatePressRow("ZOOM",
                "+", (s, e) => SendZoom(SvCamZoomNtyData.ZoomType.TELE, "OPE_LOG_CAM_CLICK_ZOOM_PLUS"),
                "-", (s, e) => SendZoom(SvCamZoomNtyData.ZoomType.WIDE, "OPE_LOG_CAM_CLICK_ZOOM_MINUS"),
                picZoom_MouseUp, "x1", picResetZoom_MouseDown));
            panel.Children.Add(CreatePressRow("FOCUS",
                "NEAR", picNearFocus_MouseDown, "FAR", picFarFocus_MouseDown,
                picFocus_MouseUp, "AUTO", (s, e) => SendAutoMove(SvCamAutoMoveNtyData.MoveType.FOCUS, "OPE_LOG_CAM_CLICK_FOCUS_AUTO")));
            panel.Children.Add(CreatePressRow("BRIGHT",
                "+", picUpLuminosity_MouseDown, "-", picDownLuminosity_MouseDown,
                picLuminosity_MouseUp, "AUTO", (s, e) => SendAutoMove(SvCamAutoMoveNtyData.MoveType.IRIS, "OPE_LOG_CAM_CLICK_BRIGHT_STANDARD")));

            // プリセット
            StackPanel preset = new StackPanel { Orientation = Orientation.Horizontal };
            _presetComboBox = new ComboBox { MinWidth = 60 };
            // The items are the numbers 1 to 256 as boxed ints, which the preset handlers unbox
            // with (int).
            for (int i = 1; i <= PRESET_MAX; i++)
            {
                _presetComboBox.Items.Add(i);
            }
            Button presetGo = new Button { Content = "PRESET" };
            presetGo.Click += PresetButton_Click;
            Button presetRegister = new Button { Content = "SET" };
            presetRegister.Click += PresetRegisterButton_Click;
            preset.Children.Add(_presetComboBox);
            preset.Children.Add(presetGo);
            preset.Children.Add(presetRegister);
            // These controls are enabled and disabled together by SetPresetControl.
            _presetControls.Add(_presetComboBox);
            _presetControls.Add(presetGo);
            _presetControls.Add(presetRegister);
            panel.Children.Add(preset);

            // AUX
            StackPanel aux = new StackPanel { Orientation = Orientation.Horizontal };
            for (int i = 0; i < AUX_MAX; i++)
            {
                // AUX numbers sent to the camera start at 1, while the array index starts at 0.
                int auxId = i + 1;
                CheckBox check = new CheckBox { Content = "AUX" + auxId };
                // Sends ON or OFF from the checkbox state after the click has toggled it.
                check.Click += (s, e) => SendAux(auxId, check.IsChecked == true);
                _auxCheckBoxes[i] = check;
                _presetControls.Add(check);
                aux.Children.Add(check);
            }
            panel.Children.Add(aux);
            return panel;
        }

        /// <summary>
        /// 押している間の操作欄の一行（押す2つ、離すと停止、押す1つ）
        /// </summary>
        private Panel CreatePressRow(string title, string plus, MouseButtonEventHandler plusDown, string minus, MouseButtonEventHandler minusDown,
            MouseButtonEventHandler up, string extra, MouseButtonEventHandler extraDown)
        {
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(new TextBlock { Text = title, MinWidth = 50 });
            // The third tuple value says whether the button also gets the release handler; only
            // the two hold buttons do.
            foreach (var item in new[] { Tuple.Create(plus, plusDown, true), Tuple.Create(minus, minusDown, true), Tuple.Create(extra, extraDown, false) })
            {
                Button button = new Button { Content = item.Item1 };
                button.PreviewMouseLeftButtonDown += item.Item2;
                if (item.Item3)
                {
                    button.PreviewMouseLeftButtonUp += up;
                }
                row.Children.Add(button);
            }
            return row;
        }

        #endregion

        #region 選択エリア

        /// <summary>選択中のエリアモード</summary>
        private int AreaMode
        {
            // Casts the area mode enum to the int that the WCF notices take.
            get { return (int)_G._areaMode; }
        }

        /// <summary>選択中のエリア（1 画面のときは 0）</summary>
        private int SelectArea
        {
            // One-screen mode always addresses area 0, whatever area was last selected.
            get { return _G._areaMode == ImageAreaUC.AreaModeType.OneMode ? 0 : _G._selectArea; }
        }

        #endregion

        #region パンチルト

        /// <summary>
        /// パンチルト開始
        /// </summary>
        /// <param name="x">横方向（-1:左 0:なし 1:右）</param>
        /// <param name="y">縦方向（-1:下 0:なし 1:上）</param>
        private void StartPanTilt(int x, int y)
        {
            // The flag is set before sending, so a release always leads to an END notice.
            _panTiltMoving = true;
            LiveIP_Assist?.WcfCtl?.CamPantiltNty(SvCamPantiltNtyData.PantiltPantiltType.START, AreaMode, SelectArea, x, y);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_PAN_TILT", true, true, false, _G);
        }

        /// <summary>
        /// パンチルト停止（動いていなければ何もしない）
        /// </summary>
        public void StopPanTilt()
        {
            if (!_panTiltMoving)
            {
                return;
            }
            _panTiltMoving = false;
            // END is sent with direction 0, 0.
            LiveIP_Assist?.WcfCtl?.CamPantiltNty(SvCamPantiltNtyData.PantiltPantiltType.END, AreaMode, SelectArea, 0, 0);
        }

        #endregion

        #region ズーム・フォーカス・明るさ・オート

        private void SendZoom(SvCamZoomNtyData.ZoomType type, string log)
        {
            LiveIP_Assist?.WcfCtl?.CamZoomNty(type, AreaMode, SelectArea);
            // The controller suffix depends on _cu, which keeps the value last set by a _Sub
            // method or a judgement reply; the mouse handlers do not change it.
            CommonControlEvent.OperationLogWriterLap(log + (_cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        /// <summary>ズーム停止</summary>
        public void picZoom_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Release handler for both zoom buttons; it sends STOP and writes no operation log.
            LiveIP_Assist?.WcfCtl?.CamZoomNty(SvCamZoomNtyData.ZoomType.STOP, AreaMode, SelectArea);
        }

        /// <summary>ズーム x1</summary>
        public void picResetZoom_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SendZoom(SvCamZoomNtyData.ZoomType.RESET, "OPE_LOG_CAM_CLICK_ZOOM_RESET");
        }

        /// <summary>フォーカス近く</summary>
        public void picNearFocus_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LiveIP_Assist?.WcfCtl?.CamFocusNty(SvCamFocusNtyData.FocusType.NEAR, AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_FOCUS_NEAR", true, true, false, _G);
        }

        /// <summary>フォーカス遠く</summary>
        public void picFarFocus_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LiveIP_Assist?.WcfCtl?.CamFocusNty(SvCamFocusNtyData.FocusType.FAR, AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_FOCUS_LONG", true, true, false, _G);
        }

        /// <summary>フォーカス停止</summary>
        public void picFocus_MouseUp(object sender, MouseButtonEventArgs e)
        {
            LiveIP_Assist?.WcfCtl?.CamFocusNty(SvCamFocusNtyData.FocusType.STOP, AreaMode, SelectArea);
        }

        /// <summary>明るく</summary>
        public void picUpLuminosity_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LiveIP_Assist?.WcfCtl?.CamLumiNty(SvCamLumiNtyData.LumiType.UP, AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_BRIGHT_LIGHT", true, true, false, _G);
        }

        /// <summary>暗く</summary>
        public void picDownLuminosity_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LiveIP_Assist?.WcfCtl?.CamLumiNty(SvCamLumiNtyData.LumiType.DOWN, AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_BRIGHT_DARK", true, true, false, _G);
        }

        /// <summary>明るさ停止</summary>
        public void picLuminosity_MouseUp(object sender, MouseButtonEventArgs e)
        {
            LiveIP_Assist?.WcfCtl?.CamLumiNty(SvCamLumiNtyData.LumiType.STOP, AreaMode, SelectArea);
        }

        private void SendAutoMove(SvCamAutoMoveNtyData.MoveType type, string log)
        {
            // _cu goes to the live process with the notice, and the log key is used as given.
            LiveIP_Assist?.WcfCtl?.CamAutoMoveNty(type, AreaMode, SelectArea, _cu);
            CommonControlEvent.OperationLogWriterLap(log, true, true, false, _G);
        }

        /// <summary>
        /// オート開始（dir 0:自動追尾 1:自動パン 2:プリセットシーケンス 3:順序移動 4～7:パトロール1～4。操作ログは呼び出し側）
        /// </summary>
        public void picStartAuto_MouseClick(object sender, RoutedEventArgs e, int areaMode, int selectArea, int dir)
        {
            // The move type is AUTO_TRACE offset by dir, so dir 0 is AUTO_TRACE itself and each
            // higher dir picks the next enum value. The caller supplies the area and writes the
            // log.
            LiveIP_Assist?.WcfCtl?.CamAutoMoveNty(SvCamAutoMoveNtyData.MoveType.AUTO_TRACE + dir, areaMode, selectArea, _cu);
        }

        #endregion

        #region コントローラー(CU950)からの操作（cu: コントローラーからか）

        public void picLuminosity_MouseUp_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // Each _Sub method first records whether the controller sent the call, then calls the
            // mouse handler with null event arguments, which the handlers never read.
            _cu = cu;
            picLuminosity_MouseUp(sender, null);
        }

        public void picFocus_MouseUp_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            picFocus_MouseUp(sender, null);
        }

        public void picUpLuminosity_MouseDown_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            picUpLuminosity_MouseDown(sender, null);
        }

        public void picDownLuminosity_MouseDown_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            picDownLuminosity_MouseDown(sender, null);
        }

        public void picNearFocus_MouseDown_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            picNearFocus_MouseDown(sender, null);
        }

        public void picFarFocus_MouseDown_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            picFarFocus_MouseDown(sender, null);
        }

        public void picResetZoom_MouseDown_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            picResetZoom_MouseDown(sender, null);
        }

        /// <summary>オート開始（自動追尾）</summary>
        public void picStartAuto_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            // Unlike the mouse path, this builds its own controller log suffix from cu.
            SendAutoMove(SvCamAutoMoveNtyData.MoveType.AUTO_TRACE, "OPE_LOG_CAM_CLICK_AUTO_CHASE" + (cu ? "__FOR_CU__" : ""));
        }

        public void picEndAuto_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            _cu = cu;
            SendAutoMove(SvCamAutoMoveNtyData.MoveType.AUTO_END, "OPE_LOG_CAM_CLICK_END_AUTO" + (cu ? "__FOR_CU__" : ""));
        }

        public void lblSuperDynamicOn_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            // The super dynamic, back focus, clear sight and compensation calls use cu only for
            // the log suffix and leave _cu unchanged.
            LiveIP_Assist?.WcfCtl?.CamSuperdynamicNty(SvCamSuperdynamicNtyData.SuperdynamicType.SuperdynamicON, AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_SUPERDYNAMIC_ON" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        public void lblSuperDynamicOff_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            LiveIP_Assist?.WcfCtl?.CamSuperdynamicNty(SvCamSuperdynamicNtyData.SuperdynamicType.SuperdynamicOFF, AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_SUPERDYNAMIC_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        public void picAutoBackFocusStart_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            LiveIP_Assist?.WcfCtl?.CamAutoBackForcusNty(AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_BACK_FORCUS" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        public void picActiveClearSightStart_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            LiveIP_Assist?.WcfCtl?.CamActiveClearSightNty(AreaMode, SelectArea);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_ACTIVE_CLEAR_SIGHT" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        public void lblCompensationOn_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            LiveIP_Assist?.WcfCtl?.CamCompensationNty(SvCamCompensationNtyData.CompensationType.CompensationOn, AreaMode, SelectArea, string.Empty);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_COMPENSATION_ON" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        public void lblCompensationOFF_Click_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            LiveIP_Assist?.WcfCtl?.CamCompensationNty(SvCamCompensationNtyData.CompensationType.CompensationOff, AreaMode, SelectArea, string.Empty);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_COMPENSATION_OFF" + (cu ? "__FOR_CU__" : ""), true, true, false, _G);
        }

        #endregion

        #region プリセット・AUX

        /// <summary>
        /// プリセット移動
        /// </summary>
        private void PresetButton_Click(object sender, RoutedEventArgs e)
        {
            // With no selection there is no preset move and no log.
            if (_presetComboBox.SelectedItem == null)
            {
                return;
            }
            LiveIP_Assist?.WcfCtl?.CamPresetReq(SvCamPresetReqData.PresetType.COMMON, AreaMode, SelectArea, (int)_presetComboBox.SelectedItem, false, string.Empty);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_PRESET", true, true, false, _G);
        }

        /// <summary>
        /// プリセット登録（映像が操作できるかをライブ監視プロセスに判定させ、CamCtlJudgeImaegNtyEvent で登録する）
        /// </summary>
        private void PresetRegisterButton_Click(object sender, RoutedEventArgs e)
        {
            if (_presetComboBox.SelectedItem == null)
            {
                return;
            }
            // Kept until the judgement reply arrives; 0 means no registration is waiting.
            _presetId = (int)_presetComboBox.SelectedItem;
            // Nothing is registered here; CamCtlJudgeImaegNtyEvent does that when the live process
            // answers.
            JudgeImaegReq(ClCamCtlJudgeImaegNtyData.MethodType.Set, AreaMode, SelectArea, false);
        }

        /// <summary>
        /// 映像判定を依頼する（結果は CamCtlJudgeImaegNtyEvent）
        /// </summary>
        public void JudgeImaegReq(ClCamCtlJudgeImaegNtyData.MethodType type, int areaMode, int selectArea, bool cu)
        {
            // _cu is set now and again from the reply, so the registration log gets the controller
            // suffix when cu was true.
            _cu = cu;
            LiveIP_Assist?.WcfCtl?.CamCtlJudgeImaegNty(type, areaMode, selectArea, cu);
        }

        /// <summary>
        /// 映像判定の結果：操作できる映像なら確認のうえ、選んだ番号にプリセットを登録する
        /// </summary>
        /// <param name="type">判定タイプ</param>
        /// <param name="judgeImaegData">判定結果</param>
        public void CamCtlJudgeImaegNtyEvent(ClCamCtlJudgeImaegNtyData.MethodType type, ClCamCtlJudgeImaegNtyData judgeImaegData)
        {
            if (judgeImaegData == null)
            {
                return;
            }
            // The judgement is stored in the shared data for every reply type, before the
            // Set-specific checks.
            _G._JudgeImage = judgeImaegData.judgeImage;
            _cu = judgeImaegData.cu;
            // A reply of another type, a negative judgement, or no waiting number stops here and
            // leaves _presetId as it was.
            if (type != ClCamCtlJudgeImaegNtyData.MethodType.Set || !_G._JudgeImage || _presetId == 0)
            {
                return;
            }
            // AreaRefleshNty(true) is sent before the confirmation dialog opens.
            LiveIP_Assist?.WcfCtl?.AreaRefleshNty(true);
            // The dialog blocks until answered; OK is the default button.
            if (MessageBox.Show(MainAPResource.MF_MSG_PRESET_REGISTRATION, MainAPResource.MF_MSG_CONFIRMATION_TITLE, MessageBoxButton.OKCancel,
                    MessageBoxImage.Question, MessageBoxResult.OK) == MessageBoxResult.OK)
            {
                LiveIP_Assist?.WcfCtl?.CamPresetReq(SvCamPresetReqData.PresetType.RESIST, AreaMode, SelectArea, _presetId, true, string.Empty);
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_PRESET_RESIST" + (_cu ? "__FOR_CU__" : ""), true, true, false, _G);
            }
            // Cleared after OK or Cancel, so a later Set reply cannot register the same number
            // again.
            _presetId = 0;
        }

        /// <summary>
        /// プリセット操作欄を選択エリアのカメラに合わせる（カメラが無ければ操作不可）
        /// </summary>
        /// <param name="areaInfo">選択エリアの情報</param>
        /// <param name="mode">PresetControlMode（Init:先頭を選ぶ Update:選択を保つ）</param>
        public void SetPresetControl(ImageAreaUC.AreaInfo areaInfo, int mode)
        {
            // A camera ID above 0 enables every preset and AUX control; 0 or below disables them
            // all.
            bool enable = areaInfo.imageInfo.cameraID > 0;
            foreach (Control control in _presetControls)
            {
                control.IsEnabled = enable;
            }
            // Init, or a combo box with no selection, resets to index 0, which is preset 1; Update
            // keeps the chosen number.
            if (_presetComboBox != null && (mode == (int)PresetControlMode.Init || _presetComboBox.SelectedIndex < 0))
            {
                _presetComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// AUX 操作欄を初期化する（すべて OFF 表示）
        /// </summary>
        /// <param name="mode">0:初期化</param>
        public void SetAUXControl(int mode)
        {
            // The entries stay null until CreatePanel has run, hence the check. Only the check
            // marks are cleared; no AUX notice is sent to the camera.
            foreach (CheckBox check in _auxCheckBoxes)
            {
                if (check != null)
                {
                    check.IsChecked = false;
                }
            }
        }

        private void SendAux(int auxId, bool on)
        {
            // auxId is 1 to 3, as set when the checkboxes were built.
            LiveIP_Assist?.WcfCtl?.CamAuxNty(on ? SvCamAuxNtyData.AuxType.ON : SvCamAuxNtyData.AuxType.OFF, AreaMode, SelectArea, auxId);
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUX", true, true, false, _G);
        }

        #endregion

        #region 音声・マイク設定

        /// <summary>
        /// 音声集音ボタンの状態を設定する
        /// </summary>
        /// <param name="no">音声集音ボタン番号</param>
        /// <param name="active">集音中</param>
        public void SetExtractionAudioControlState(int no, bool active)
        {
            // The indexer adds a new button number or overwrites the state of an existing one.
            _extractionAudioState[no] = active;
            APLog.Print("CameraControl", APLog.LogLevel.Debug, "SetExtractionAudioControlState() no=" + no + " active=" + active);
        }

        /// <summary>
        /// マイク設定欄を閉じた：操作欄の表示をカメラ操作（ページ 0）に戻す
        /// </summary>
        public void MicSetupPanelClose(object sender, RoutedEventArgs e)
        {
            // Page 0 is the camera operation page; pages 2 and 3 in CameraControlPanelcontrolType
            // are the microphone pages.
            _G.cameraControlPanelPage = 0;
        }

        #endregion
    }
}
