/*
 * Settings panel for five display options kept in the ASM300_Setting registry section: four on/off
 * switches stored as 1 or 0, and a joystick speed slider stored as an integer. The constructor
 * loads the registry values into the controls, records them as a baseline through KeepInitValue,
 * and disables saving for users whose AdminFlag is 0. Each control change runs CheckInitValue,
 * which bolds the label of every control that differs from the baseline, sets the dirty flag
 * returned by SettingUpdateCheck, and raises SystemUpdateCheck. Saving runs under the shared
 * database semaphore, writes every value and persists the section. It then notifies other views,
 * raises RebootChild when a stored value changed, and resets the baseline.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerFishEyeImageDisplay.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerFishEyeImageDisplay : Grid
    {
        #region メンバ変数
        /// <summary>
        /// 設定値
        /// </summary>
        private bool _swBtnExpansionFishEyeImageDisplayIsChecked = false;
        /// <summary>
        /// Together with the field above, these hold the values shown at the last load or save;
        /// CheckInitValue compares the live controls against them to decide which labels are bold.
        /// </summary>
        private bool _swBtnZoomVideoDisplayIsChecked = false;
        private bool _swBtnCentralBeyondLimitIsChecked = false;
        /// <summary>
        /// Stored already truncated to int, so slider positions that differ only in the fraction
        /// count as unchanged; for example, 3.2 and 3.9 both compare as 3.
        /// </summary>
        private int _sliderJoystickMovingSpeedValue;
        private bool _swBtnThinningDuringHighLoadIsChecked = false;
        #endregion

        #region プライベート変数
        /// <summary>
        /// Dirty flag: true while at least one control differs from the baseline fields.
        /// </summary>
        private bool _bInitValue = false;
        /// <summary>
        /// Stays false until the constructor finishes, so CheckInitValue ignores the control
        /// changes made while InitializeSetting loads values and the baseline fields still hold
        /// their defaults of false and 0.
        /// </summary>
        private bool _initializeComplete = false;
        #endregion

        #region コンストラクタ
        public SystemInnerFishEyeImageDisplay()
        {
            //---------------------------------------------
            //画面遷移イベント設定
            //---------------------------------------------
            InitializeComponent();

            //---------------------------------------------
            //設定情報を画面に設定
            //---------------------------------------------
            this.InitializeSetting();

            //---------------------------------------------
            //ユーザ情報取得
            //---------------------------------------------
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel userInfo = null;
            // Looks up the logged-on user's record; with AdminFlag 0 the panel stays editable but
            // cannot be saved.
            Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(
                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq,
                ref userInfo);

            //管理者権限がない場合は保存ボタンを使用不可とする
            if (userInfo.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }

            // Set last, so only later edits run the comparison and notification in CheckInitValue.
            _initializeComplete = true;
        }
        #endregion

        #region イベント
        //--------------------------------------------------------------------------
        /// <summary>
        /// 保存ボタン
        /// </summary>
        //--------------------------------------------------------------------------
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {            
            // The semaphore is shared through NotifySettingsAssistant; the finally block releases
            // it on every exit, including the early return when the user cancels the OS warning.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try {
                //---------------------------------------------
                //全天球ターゲットズームモード可否チェック
                //---------------------------------------------
                if (this.swBtnExpansionFishEyeImageDisplay.IsChecked)
                {
                    // Only when the expansion switch is on: a CheckOSVersion result of 0 or less
                    // against the configured 3DControlEnableVersion shows a requirements warning,
                    // and any answer but OK aborts the save before anything is written.
                    if (ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("3DControlEnableVersion")) <= 0)
                    {
                        var owner = Window.GetWindow(this);
                        var messageBox = new ASMMessageBox(
                            Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.SYSTEM_SETTING_0002_0020, //本機能を使用するためには以下の条件を満たす必要があります。
                            "",
                            MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.Cancel, owner);
                        messageBox.ShowDialog();
                        if (messageBox.Result != MessageBoxResult.OK)
                        {
                            return;
                        }
                    }
                }

                //---------------------------------------------
                //登録データを更新
                //---------------------------------------------
                bool isUpdateSetting = false;
                int updateValue = 0;
                
                //魚眼映像展開表示の方法設定
                var registFishEyeDisplayMethodSetting = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "FishEyeDisplayMethodSetting");
                updateValue = this.SwitchButtonCheck(this.swBtnExpansionFishEyeImageDisplay);
                Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "FishEyeDisplayMethodSetting", updateValue);
                if (registFishEyeDisplayMethodSetting != updateValue)
                {
                    isUpdateSetting = true;
                }

                //映像拡大表示移動
                var registZoomVideoDisplay = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ZoomVideoDisplay");
                updateValue = this.SwitchButtonCheck(this.swBtnZoomVideoDisplay);
                Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ZoomVideoDisplay", updateValue);
                if (registZoomVideoDisplay != updateValue)
                {
                    isUpdateSetting = true;
                }

                //中心超え
                var registCentralBeyondLimit = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "CentralBeyondLimit");
                updateValue = this.SwitchButtonCheck(this.swBtnCentralBeyondLimit);
                Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "CentralBeyondLimit", updateValue);
                if (registCentralBeyondLimit != updateValue)
                {
                    isUpdateSetting = true;
                }

                //ジョイスティック移動速度
                var registJoystickMovingSpeed = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "JoystickMovingSpeed");
                // Truncates the slider value the same way the baseline does; for example, 4.6 is
                // saved as 4.
                updateValue = (int)this.sliderJoystickMovingSpeed.Value;
                Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "JoystickMovingSpeed", updateValue);
                if (registJoystickMovingSpeed != updateValue)
                { 
                    isUpdateSetting = true;
                }

                //高負荷時の間引き表示
                var registThinningDuringHighLoad = Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ThinningDuringHighLoad");
                updateValue = this.SwitchButtonCheck(this.swBtnThinningDuringHighLoad);
                Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ThinningDuringHighLoad", updateValue);
                if (registThinningDuringHighLoad != updateValue)
                {
                    isUpdateSetting = true;
                }

                //設定保存
                Lorvolin.Bus.Asx.Logic.RegistryRemoteObject.RegistryRemoteObjectWrapper.SaveRegistry("ASM300_Setting");

                //---------------------------------------------
                //メッセージボックス表示
                //---------------------------------------------
                if (!isUpdateSetting)
                {
                    var owner = Window.GetWindow(this);
                    var messageBox = new ASMMessageBox(
                        Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.USER_SETTING_PART_0006,
                        Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.USER_SETTING_PART_0005,
                        MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, owner);
                    messageBox.ShowDialog();
                }

                //---------------------------------------------
                //設定変更を他のビューに通知
                //---------------------------------------------            
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);

                //---------------------------------------------
                //画面共通の更新フラグ
                //---------------------------------------------
                MasterWindow._dbUnsyncFlg = true;

                //---------------------------------------------
                //値変更があった場合は機能再起動
                //---------------------------------------------
                if (isUpdateSetting)
                {
                    // The wait cursor is shown only while the RebootChild notification runs
                    // synchronously.
                    this.Cursor = Cursors.Wait;
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                    this.Cursor = Cursors.Arrow;
                }

                //---------------------------------------------
                //更新後、太文字を戻し設定値パラメータを上書きする。
                //---------------------------------------------
                SettingUpdateCheckClear();
                // Makes the saved values the new baseline; the recheck finds no differences and
                // raises SystemUpdateCheck with the dirty flag false.
                KeepInitValue();
            }
            finally{
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #region 太文字処理用
        /// <summary>
        /// コントロールが変更されたかどうかの判定
        /// </summary>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            //---------------------------------------------
            //全天球ターゲットズームモード警告
            //---------------------------------------------
            SwitchButton updateSwitchButton = sender as SwitchButton;
            // Prompts only when the expansion switch itself has just been turned on with the mouse
            // over it, so setting the value from code does not prompt. Declining turns the switch
            // back off and marks the event handled.
            if ((updateSwitchButton != null) 
                && updateSwitchButton.Name.Equals(this.swBtnExpansionFishEyeImageDisplay.Name)
                && this.swBtnExpansionFishEyeImageDisplay.IsChecked
                && this.swBtnExpansionFishEyeImageDisplay.IsMouseOver)
            {
                var owner = Window.GetWindow(this);
                var messageBox = new ASMMessageBox(
                    Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.SYSTEM_INNNER_FISHEYE_IMAGE_DISPLAY_MSG_0001,
                    "",
                    MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.Cancel, owner);
                messageBox.ShowDialog();
                if (messageBox.Result != MessageBoxResult.OK)
                {
                    this.swBtnExpansionFishEyeImageDisplay.IsChecked = false;
                    e.Handled = true;
                }
            }

            // Runs for every switch, including after a declined warning, so the label weight
            // reflects the final state.
            CheckInitValue();
        }

        /// <summary>
        /// コントロールが変更されたかどうかの判定
        /// </summary>
        private void sliderJoystickMovingSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider moves rerun the same comparison as the switches.
            CheckInitValue();
        }

        /// <summary>
        /// 設定情報が変更されたかを取得
        /// </summary>
        public bool SettingUpdateCheck()
        {
            // Reflects the last CheckInitValue result, or false after a clear or a new baseline.
            return this._bInitValue;
        }

        /// <summary>
        /// 設定情報の更新チェックをクリア
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            // Resets the flag and all five labels without touching the baseline fields, so a later
            // CheckInitValue can set them again.
            this._bInitValue = false;
            this.txtExpansionFishEyeImageDisplay.FontWeight = FontWeights.Normal;
            this.txtZoomVideoDisplay.FontWeight = FontWeights.Normal;
            this.txtCentralBeyondLimit.FontWeight = FontWeights.Normal;
            this.txtJoystickMovingSpeed.FontWeight = FontWeights.Normal;
            this.txtThinningDuringHighLoad.FontWeight = FontWeights.Normal;
        }
        #endregion
        #endregion

        #region 設定情報を画面に設定
        //--------------------------------------------------------------------------
        /// <summary>
        /// 設定情報を画面に設定
        /// </summary>
        //--------------------------------------------------------------------------
        private void InitializeSetting()
        {
            //--------------------------------------------------------------------------
            // 背景色を設定をします
            // 優先順位が「上」のほど１番優先 -----------------START-----------------
            // 優先順位
            //   01    本クラス(呼び出し元) > SetBackgroundColor() > StaticResrouce.xaml(ASMAreaBackgroundBrush)
            // 優先順位が「下」のほど１番優先 -----------------END-----------------
            //--------------------------------------------------------------------------
            SetBackground();

            //魚眼映像展開表示の方法設定
            swBtnExpansionFishEyeImageDisplay.IsChecked = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "FishEyeDisplayMethodSetting") == 1;

            //映像拡大表示移動
            swBtnZoomVideoDisplay.IsChecked = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ZoomVideoDisplay") == 1;

            //中心超え
            swBtnCentralBeyondLimit.IsChecked = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "CentralBeyondLimit") == 1;

            //ジョイスティック移動速度
            sliderJoystickMovingSpeed.Value = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "JoystickMovingSpeed");

            //高負荷時の間引き表示
            swBtnThinningDuringHighLoad.IsChecked = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ThinningDuringHighLoad") == 1;

            //---------------------------------------------
            //画面に表示された情報を保持
            //---------------------------------------------
            KeepInitValue();
        }
        #endregion

        #region スイッチボタンのチェック結果取得
        //--------------------------------------------------------------------------
        /// <summary>
        /// 画面のスイッチボタンチェック結果取得
        /// </summary>
        /// <param name="switchButton">スイッチボタン</param>
        /// <returns>0:チェックなし、1:チェックあり</returns>
        //--------------------------------------------------------------------------
        private int SwitchButtonCheck(SwitchButton switchButton)
        {
            // Produces the registry encoding that InitializeSetting reads back, where only 1
            // counts as checked; a stored 2, for example, loads as off and is rewritten as 0 on
            // the next save.
            int result = 0;
            if (switchButton.IsChecked)
            {
                result = 1;
            }

            return result;
        }
        #endregion

        #region 背景色を設定

        /// <summary>
        /// 背景色を設定します
        /// </summary>
        private void SetBackground()
        {
            // Counts only visible Grid children, so the stripes alternate over the rows actually
            // shown: the first, third and fifth are transparent, the second and fourth get
            // ASMAreaBackgroundBrush, and hidden rows or non-Grid children do not shift the
            // pattern.
            var count = 0;
            foreach (var child in this.BaseArea.Children)
            {
                var grid = child as Grid;
                if (grid != null && grid.Visibility == Visibility.Visible)
                {
                    if (count % 2 == 0)
                    {
                        grid.Background = Brushes.Transparent;
                    }
                    else
                    {
                        grid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                    }
                    count++;
                }
            }
        }
        #endregion

        #region 画面上の値を保持
        //--------------------------------------------------------------------------
        /// <summary>
        /// 設定値の保持
        /// </summary>
        //--------------------------------------------------------------------------
        private void KeepInitValue()
        {
            // Captures the current control state as the baseline for later comparisons.
            _swBtnExpansionFishEyeImageDisplayIsChecked = swBtnExpansionFishEyeImageDisplay.IsChecked;
            _swBtnZoomVideoDisplayIsChecked = swBtnZoomVideoDisplay.IsChecked;
            _swBtnCentralBeyondLimitIsChecked = swBtnCentralBeyondLimit.IsChecked;
            _sliderJoystickMovingSpeedValue = (int)sliderJoystickMovingSpeed.Value;
            _swBtnThinningDuringHighLoadIsChecked = swBtnThinningDuringHighLoad.IsChecked;

            // Cleared before the recheck, which then finds every control equal to its baseline and
            // leaves every label Normal. During construction the recheck does nothing, because
            // _initializeComplete is still false.
            _bInitValue = false;
            CheckInitValue();
        }
        #endregion

        #region データ変更の確認処理
        //--------------------------------------------------------------------------
        /// <summary>
        /// データ変更の確認処理
        /// </summary>
        //--------------------------------------------------------------------------
        private void CheckInitValue()
        {
            // Both the comparison and the SystemUpdateCheck notification run only after
            // construction.
            if (_initializeComplete)
            {
                //魚眼映像展開表示の方法設定
                txtExpansionFishEyeImageDisplay.FontWeight = _swBtnExpansionFishEyeImageDisplayIsChecked == swBtnExpansionFishEyeImageDisplay.IsChecked ? FontWeights.Normal : FontWeights.UltraBold;

                //映像拡大表示移動
                txtZoomVideoDisplay.FontWeight = _swBtnZoomVideoDisplayIsChecked == swBtnZoomVideoDisplay.IsChecked ? FontWeights.Normal : FontWeights.UltraBold;

                //中心超え
                txtCentralBeyondLimit.FontWeight = _swBtnCentralBeyondLimitIsChecked == swBtnCentralBeyondLimit.IsChecked ? FontWeights.Normal : FontWeights.UltraBold;

                //ジョイスティック移動速度
                txtJoystickMovingSpeed.FontWeight = _sliderJoystickMovingSpeedValue == (int)sliderJoystickMovingSpeed.Value ? FontWeights.Normal : FontWeights.UltraBold;

                //高負荷時の間引き表示
                txtThinningDuringHighLoad.FontWeight = _swBtnThinningDuringHighLoadIsChecked == swBtnThinningDuringHighLoad.IsChecked ? FontWeights.Normal : FontWeights.UltraBold;

                //変更箇所のチェック
                if (txtExpansionFishEyeImageDisplay.FontWeight == FontWeights.UltraBold
                 || txtZoomVideoDisplay.FontWeight == FontWeights.UltraBold
                 || txtCentralBeyondLimit.FontWeight == FontWeights.UltraBold
                 || txtJoystickMovingSpeed.FontWeight == FontWeights.UltraBold
                 || txtThinningDuringHighLoad.FontWeight == FontWeights.UltraBold
                )
                {
                    // The flag is derived from the label weights, so the flag and the labels agree
                    // when this method returns.
                    this._bInitValue = true;
                }
                else
                {
                    this._bInitValue = false;
                }

                //設定変更を他のビューに通知
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
            }
        }
        #endregion
    }
}
