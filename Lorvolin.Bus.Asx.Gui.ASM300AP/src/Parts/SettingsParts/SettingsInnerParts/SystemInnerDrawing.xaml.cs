/*
 * Backs the System page of the settings screen: it loads display, decode, audio, playback and
 * fisheye options from the "ASM300_Setting" registry section into switches, radio pairs and combo
 * boxes, then writes them back on save. The constructor runs InitializeSetting, which hides rows
 * by lineup, edition, destination and licence, fills the combos, selects the stored values and
 * ends with KeepInitValue to snapshot a baseline. Change handlers call CheckInitValue, which bolds
 * each label whose control differs from that baseline and reports the page-level flag through
 * NotifySettingsAssistant. SaveBtn_Click writes every control while holding the shared database
 * semaphore and then re-snapshots the baseline. The two PC check buttons decide whether the 4K and
 * hardware H.265 radio pairs may be used, and their result is persisted only by the next save.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using MessageBox = System.Windows.MessageBox;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// システム
    /// </summary>
    public partial class SystemInnerDrawing
    {
        /// <summary>描画モード初期値</summary>
        private bool oldDrawMode = false;
        /// <summary>デコード対応確認結果(0:未対応、1:対応)</summary>
        private int _diagnosisResult = 0;
        /// <summary>デコード対応確認結果(0:未対応、1:対応)</summary>
        private int _diagnosisResultH265;
        /// <summary>カテゴリ.顔認識オペレーション</summary>
        private const string CATEGORY_TYPE_FACEOPERATION = "faceOperation";

        //フィッシュアイ対応追加に伴いシステムタブの設定にフィッシュアイの表示デコード追加 S
        /// <summary> 画像表示方法 初期値</summary>
        private int cmbImageDisplayMethodSelectedIndex;
        /// <summary> フィッシュアイ 初期値</summary>
        private int cmbFishEyeSelectedIndex;
        /// <summary> フィッシュアイ表示デコード 初期値</summary>
        private int cmbFishEyeDecodeEnabledSelectedIndex;
        //フィッシュアイ対応追加に伴いシステムタブの設定にフィッシュアイの表示デコード追加 E
        /// <summary> スムースコマ送り/戻し 初期値</summary>
        private bool swBtnSmoothFastPlayModeIsChecked;

        /// <summary> スムース高速再生する 初期値</summary>
        private bool swBtnSmoothFastPlaySkipModeIsChecked;

        //For-E01,E18対応 ---S
        /// <summary>ライブ画像のスムース表示 初期値</summary>
        private bool swBtnSmoothViewIsChecked;
        //For-E01,E18対応 ---E

        /// <summary> 半画素補間 初期値</summary>
        private bool swBtnHalftoneIsChecked;

        /// <summary>Full Scale Output 初期値</summary>
        private bool swBtnFullrangeIsChecked;
        /// <summary> 音声 初期値</summary>
        private bool swBtnAudioIsChecked;
        /// <summary> マイク入力音量 初期値</summary>
        private int cmbMicVolumeSelectedIndex;
        /// <summary> レンダリングモード ラジオボタン初期値 Radio_GDI</summary>
        private bool radioGDIIsChecked;
        /// <summary> レンダリングモード ラジオボタン初期値 Radio_Direct2D</summary>
        private bool radioDirect2DIsChecked;
        /// <summary> デコードモードラジオボタン初期値 Radio_Normal</summary>
        private bool radioNormalIsChecked;
        /// <summary> デコードモードラジオボタン初期値 Radio_4k</summary>
        private bool radio4KIsChecked;
        /// <summary> デコードモードラジオボタン初期値 Radio_Software</summary>
        private bool radioSoftwareIsChecked;
        /// <summary> デコードモードラジオボタン初期値 Radio_Hardware</summary>
        private bool radioHardwareIsChecked;
        /// <summary> ツリー表示切替 初期値 Radio_軸一覧</summary>
        private bool radioEquipmentTreeIsChecked;
        /// <summary> ツリー表示切替 初期値 Radio_階層</summary>
        private bool radioHierarchyTreeIsChecked;
        /// <summary> カメラ選択表示モード 初期値 Radio_1画面</summary>
        private bool radioOneScreenIsChecked;
        /// <summary> カメラ選択表示モード 初期値 Radio_指定エリア+最大53画面</summary>
        private bool radioSelectAreaIsChecked;
        /// <summary> スナップショット 初期値 Radio_表示画像</summary>
        private bool radioDisplayIsChecked;
        /// <summary> スナップショット 初期値 Radio_オリジナル画像</summary>
        private bool radioOriginalIsChecked;
        /// <summary> マルチ画面再生時のストリーム 初期値</summary>
        private int cmbMultiScreenPlayStreamSelectedIndex;
        /// <summary> 画像領域モード 初期値 Radio_有効領域</summary>
        private bool swImageInfoDisplayIsChecked;
        /// <summary> カラーモード 初期値</summary>
        private int cmbImageInfoDisplayColorSelectedIndex;
        /// <summary> AIプライバシーガードOff表示 初期値 Radio_表示</summary>
        private bool radioAiPrivacyGuardOffDisplayIsChecked;
        /// <summary> AIプライバシーガードOff表示 初期値 Radio_非表示</summary>
        private bool radioAiPrivacyGuardOffNotDisplayIsChecked;
        /// <summary> フィッシュアイ表示デコード 初期値</summary>
        private int cmbFishEye1PtzDecodeEnabledSelectedIndex;
        /// <summary> 画像の拡大を選択中バー幅に連動 非権限確認 初期値</summary>
        private bool swBtnElZoomNoPermissionCheckIsChecked;
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemInnerDrawing()
        {
            // InitializeComponent must run first, because InitializeSetting reads and writes the
            // named controls it creates and would fail on unassigned fields if the order were
            // swapped.
            InitializeComponent();

            // 初期化
            InitializeSetting();

            // 設定タブ更新権限なしの場合
            UserDataModel userInfo = null;
            // The logged-on user's record is fetched by UserSeq. An AdminFlag of 0 still shows and
            // loads the page but disables the save button, so a non-admin can look at the settings
            // without writing them. SaveBtn_Click repeats the same check when it is clicked.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (userInfo.AdminFlag == 0)
            {
                this.SaveBtn.IsEnabled = false;
            }
        }

        #endregion コンストラクタ

        #region メンバー

        /// <summary>
        /// 保存ボタンクリックイベント
        /// </summary>
        /// <param name="sender">発火元</param>
        /// <param name="e">引数</param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore is shared through NotifySettingsAssistant, so a save waits for any
            // other holder before it touches the registry and database. The finally block releases
            // it on every path out of the try, including the early return for non-admin users and
            // any exception thrown while writing.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try
            {
                /// DB保存前と後で、設定変更の合致を確認する
                bool changeFlag = false;

                // 表示管理権限なしの場合
                UserDataModel userInfo = null;
                // Permission is read again at click time rather than trusting the constructor's
                // result; a user with AdminFlag 0 gets an information message and nothing at all
                // is written.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                if (userInfo.AdminFlag == 0)
                {
                    MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
                    return;
                }

                // Direct2D変更の警告ダイアログ表示((変更時) && 元がGDIだった場合)
                if (RadioButtonCheck(this.radioDirect2D) == 1 && oldDrawMode == true)
                {
                    // oldDrawMode is true when the mode loaded at startup, or written by the last
                    // save, was GDI. This warning therefore appears only on a switch from GDI to
                    // Direct2D, never on a Direct2D-to-Direct2D save. It is informational only and
                    // the save carries on after OK.
                    MessageBox.Show(Properties.Resources.TAB_SET_0002_0002_001, Properties.Resources.COMMON_0005, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.None);
                }

                // AcUX内映像描画モード
                int registryDataBase, registryDataInput ,registryDataInput2;
                // Throughout the save, registryDataBase holds each key's stored value read just
                // before it is overwritten and registryDataInput the new value. Their inequality
                // is what sets changeFlag, which later decides between the no-change dialog and
                // the RebootChild notification. registryDataInput2 and registryDataInputH265 hold
                // the previous diagnosis results.
                int registryDataInputH265;

                // フィッシュアイ対応設定保存の警告ダイアログ表示((変更時) && リーシング対象の場合 && 保存ボタンチェック有りの場合)
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PCMORFunction))
                {
                    // フィッシュアイのオプションチェックボックスのチェック状態とスムースコマ送り/戻しのチェック状態のフラグ
                    bool checkFlag = false;
                    // 警告メッセージに表示する項目の文字列
                    string strItem = null;

                    // フィッシュアイのチェックボックスのチェック状態
                    if ((int)cmbFishEye.SelectedValue != 0)
                    {
                        // strItem starts null, and concatenating onto null yields the right-hand
                        // string, so each condition that holds adds one bulleted line built from
                        // the row's label. For example, a fisheye choice plus smooth stepping
                        // gives two lines appended to the warning text. Any fisheye combo value
                        // other than 0 counts.
                        strItem += "\n・" + this.txtFishEye.Text;
                        checkFlag = true;
                    };
                    // スムースコマ送り/戻しのオプションチェックボックスのチェック状態を判定する
                    if (this.swBtnSmoothFastPlayMode.IsChecked)
                    {
                        strItem += "\n・" + this.txtSmoothFastPlayMode.Text;
                        checkFlag = true;
                    }
                    // フィッシュアイのチェックボックスのチェック状態とスムースコマ送り/戻しのチェック状態のフラグがTrueならば
                    if (checkFlag)
                    {
                        // 設置軸情報を取得し設置軸の個数分ループする
                        var equipment = new Collection<EquipmentModel>();
                        // A non-zero return from GetEquipmentInfoList skips the warning entirely;
                        // it does not stop the save.
                        if (ASDBRemoteObjectWrapper.GetEquipmentInfoList(ref equipment) == 0)
                        {
                            bool flag = false;
                            // The warning appears at most once per save: the inner break leaves
                            // the camera loop at the first camera whose PCMOREnableFlag is set,
                            // and flag then stops the outer equipment loop as well. Showing it
                            // does not cancel anything, since writing continues after the user
                            // presses OK.
                            foreach (var equip in equipment)
                            {
                                foreach (var cameraInfo in equip.CameraList)
                                {
                                    if (cameraInfo.Value.PCMOREnableFlag)
                                    {
                                        MessageBox.Show(SettingMessageResource.COM_MSG_WARNING_PCMOR_FUNCTION + strItem, Properties.Resources.COMMON_0009, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                                        flag = true;
                                        break;
                                    }
                                }
                                if (flag)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                registryDataInput = 0;
                // 半画素補間を保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Halftone");
                // SwitchButtonCheck turns the switch into 1 when on and 0 when off, the same
                // encoding InitializeSetting reads back with its == 0 tests.
                registryDataInput = this.SwitchButtonCheck(this.swBtnHalftone);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "Halftone", registryDataInput);

                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // Full Scale Outputを保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Fullrange");
                registryDataInput = this.SwitchButtonCheck(this.swBtnFullrange);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "Fullrange", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // レンダリングモードを保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Drawmode");
                // Drawmode is written as 1 for Direct2D and 0 for GDI, taken from radioDirect2D
                // alone since the two radios form an exclusive pair.
                registryDataInput = this.RadioButtonCheck(this.radioDirect2D);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "Drawmode", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // マイク入力音量を保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "MicVolume");
                // The value stored is the combo's SelectedValue from the Value column built in
                // SettingComboBoxResource (0, 1 or 2), not its index. The unboxing cast throws if
                // no item is selected, for example when the stored key matched no row at load.
                registryDataInput = (int)this.cmbMicVolume.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "MicVolume", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // デコードモードを保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DecodeMode");
                // DecodeMode is 1 only when radio4K is checked. On the next load InitializeSetting
                // shows 4K again only if DiagnosisResult is also 1, which is why both keys are
                // written together here.
                registryDataInput = this.RadioButtonCheck(this.radio4K);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "DecodeMode", registryDataInput);

                // 対応確認結果を保存します
                registryDataInput2 = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DiagnosisResult");
                // _diagnosisResult is either the value loaded at startup or the one set by the
                // last PcCheckBtn_Click. It reaches the registry only here, so running the PC
                // check and leaving without saving leaves the stored result unchanged.
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "DiagnosisResult", _diagnosisResult);

                // A change in either the mode or the diagnosis result counts. For example, a
                // failed PC check that turns a stored 1 into 0 sets changeFlag even when
                // DecodeMode was already 0 and stays 0.
                if (registryDataBase != registryDataInput || registryDataInput2 != _diagnosisResult)
                {
                    changeFlag = true;
                }

                // デコードモードを保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DecodeMode");
                // H265DecodeMode follows the same pairing with radioHardware and
                // _diagnosisResultH265 from H265PcCheckBtn_Click. registryDataBase is read afresh
                // just above, so the comparison below does not reuse the DecodeMode value.
                registryDataInput = this.RadioButtonCheck(this.radioHardware);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "H265DecodeMode", registryDataInput);

                // 対応確認結果を保存します
                registryDataInputH265 = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DiagnosisResult");
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "H265DiagnosisResult", _diagnosisResultH265);
                if (registryDataBase != registryDataInput || registryDataInputH265 != _diagnosisResultH265)
                {
                    changeFlag = true;
                }

                // ツリー表示切替を保存します。
                registryDataInput = this.RadioButtonCheck(this.radioHierarchyTree);
                // HierarchyMode is written without reading the previous value, so toggling the
                // tree view never sets changeFlag and on its own leads to the no-change dialog
                // rather than the reboot notification. CameraSelectDisplay below is handled the
                // same way.
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "HierarchyMode", registryDataInput);

                // 音声を保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AudioLivePlay");
                registryDataInput = this.SwitchButtonCheck(this.swBtnAudio);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "AudioLivePlay", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }
                //画像表示方法
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageDisplayMethodSetting");
                // The image display method combo carries values 0 to 3 in the same order as its
                // rows, so the stored value and its index coincide.
                registryDataInput = (int)this.cmbImageDisplayMethod.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ImageDisplayMethodSetting", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // スムースコマ送り/戻し
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "SmoothFastPlay");
                // SmoothFastPlay and the following SmoothFastPlaySkip are saved independently,
                // although swBtnSmoothFastPlayMode_CheckChanged forces the skip switch off
                // whenever smooth stepping is off, so the pair written is 0 and 0 in that case.
                registryDataInput = this.SwitchButtonCheck(this.swBtnSmoothFastPlayMode);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "SmoothFastPlay", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // スムース高速再生する
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "SmoothFastPlaySkip");
                registryDataInput = this.SwitchButtonCheck(this.swBtnSmoothFastPlaySkipMode);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "SmoothFastPlaySkip", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                //フィッシュアイ拡張
                //フィッシュアイ
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "FishEyeDecodeMode");
                registryDataInput = (int)this.cmbFishEye.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "FishEyeDecodeMode", registryDataInput);
                // The comparison rereads SelectedValue, which equals registryDataInput here since
                // nothing changes the combo in between; the fisheye combo's values 0 to 4 match
                // its row indexes.
                if (registryDataBase != (int)this.cmbFishEye.SelectedValue)
                {
                    changeFlag = true;
                }
                //フィッシュアイ表示デコードモードを保存
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "FishEyeDecodeEnabled");
                // FishEyeDecodeEnabled can only hold 2 or 1, the two values offered by its combo,
                // listed in that order.
                registryDataInput = (int)this.cmbFishEyeDecodeEnabled.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "FishEyeDecodeEnabled", registryDataInput);
                if (registryDataBase != (int)this.cmbFishEyeDecodeEnabled.SelectedValue)
                {
                    changeFlag = true;
                }

                //For-E01,E18対応 ---S
                // ライブ画像のスムース表示を保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "SmoothView");
                registryDataInput = this.SwitchButtonCheck(this.swBtnSmoothView);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "SmoothView", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }
                //For-E01,E18対応 ---E

                // カメラ選択表示モードを保存します。
                registryDataInput = this.RadioButtonCheck(this.radioSelectArea);
                // As with HierarchyMode, CameraSelectDisplay is stored as 1 for the select-area
                // radio and 0 otherwise without any comparison, so it never contributes to
                // changeFlag.
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "CameraSelectDisplay", registryDataInput);

                // スナップショット対応
                // スナップショット(各画面)を保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageSave");
                // ImageSave is written as 1 when the original-image radio is checked and 0 for the
                // displayed image.
                registryDataInput = this.RadioButtonCheck(this.radioOriginal);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ImageSave", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // マルチ画面再生時のストリームを保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "PlayStreamMode");
                registryDataInput = (int)this.cmbMultiScreenPlayStream.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "PlayStreamMode", registryDataInput);
                if (registryDataBase != (int)this.cmbMultiScreenPlayStream.SelectedValue)
                {
                    changeFlag = true;
                }
                // 画像領域モードを保存します。
                bool imageInfoDisplayUpdate = false;
                // The area display and its colour are tracked with their own flags instead of
                // changeFlag. Changing only them therefore leaves changeFlag false, so the
                // no-change dialog still appears and no reboot notification is sent; they drive
                // the live-tab update below instead.
                bool imageInfoDisplayColorUpdate = false;
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageInfoDisplay");
                // オンの場合は領域表示、オフの場合は表示なし
                if (this.swImageInfoDisplay.IsChecked)
                {
                    // The switch is stored as 3 when on and 0 when off, while InitializeSetting
                    // treats it as on only when the key equals ImageInfoDisplayType.AreaDisplay.
                    registryDataInput = 3;
                }
                else
                {
                    registryDataInput = 0;
                }
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ImageInfoDisplay", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    imageInfoDisplayUpdate = true;
                }

                // 表示項目カラーモードを保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageInfoDisplayColor");
                registryDataInput = (int)this.cmbImageInfoDisplayColor.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ImageInfoDisplayColor", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    imageInfoDisplayColorUpdate = true;
                }

                // 領域線描画更新イベント送信
                if (ConstantManager.Instance.GetAsInt("WebVideoDebugMode")
                    != (int)ConstantManager.WebVideoDebugModeType.Ver15RealTimeMode 
                    && (imageInfoDisplayUpdate || imageInfoDisplayColorUpdate))
                {
                    // The notification type comes from the switch itself, on mapping to
                    // RegionDisplay and off to NoDisplay, and the colour from the combo's current
                    // Value. Nothing is sent when the debug mode is Ver15RealTimeMode or when
                    // neither the display nor the colour changed in this save.
                    int param1 = this.swImageInfoDisplay.IsChecked ? (int)SvSetImageInfoDisplayNtyData.ImageInfoDisplayType.RegionDisplay :
                        (int)SvSetImageInfoDisplayNtyData.ImageInfoDisplayType.NoDisplay;
                    int param2 = (int)this.cmbImageInfoDisplayColor.SelectedValue;
                    // IPsolution、AcUXに通知し、保持する領域線描画情報を更新する
                    var wkSvClient = new SvSetImageInfoDisplayNtyData()
                    {
                        type = (SvSetImageInfoDisplayNtyData.ImageInfoDisplayType)param1,
                        displayColor = param2
                    };

                    // The direct cast throws InvalidCastException unless the application's main
                    // window is a MasterWindow. One SvSetImageInfoDisplayNtyData instance is
                    // assigned to the operation tab and to each live tab that currently exists;
                    // live tabs that are null are skipped instead of being created.
                    MasterWindow m = (MasterWindow)System.Windows.Application.Current.MainWindow;
                    m.OpeItem.OperationTabItemContent.ImageInfoDisplay = wkSvClient;

                    if (m.Live1TabItem != null)
                    {
                        m.Live1TabItem.LiveTabItemContent.ImageInfoDisplay = wkSvClient;
                    }
                    if (m.Live2TabItem != null)
                    {
                        m.Live2TabItem.LiveTabItemContent.ImageInfoDisplay = wkSvClient;
                    }
                    if (m.Live3TabItem != null)
                    {
                        m.Live3TabItem.LiveTabItemContent.ImageInfoDisplay = wkSvClient;
                    }
                    if (m.Live4TabItem != null)
                    {
                        m.Live4TabItem.LiveTabItemContent.ImageInfoDisplay = wkSvClient;
                    }
                }

                // AIプライバシーガードOff表示を保存します。
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AiPrivacyGuardOffDisplay");
                // AiPrivacyGuardOffDisplay is written as 1 when the display radio is checked and 0
                // when the not-display radio is.
                registryDataInput = this.RadioButtonCheck(this.radioAiPrivacyGuardOffDisplay);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "AiPrivacyGuardOffDisplay", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }
                // 次へボタン等でフィッシュアイを操作した時に
                // 表示デコードの変更を反映させるためにフィッシュアイ表示デコードも保存
                // フィッシュアイ表示デコードを保存
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "FishEye1PtzDecodeEnabled");
                // This combo's values run 0, 2, 1 in row order, so the stored value and the combo
                // index differ for the second and third rows.
                registryDataInput = (int)this.cmbFishEye1PtzDecodeEnabled.SelectedValue;
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "FishEye1PtzDecodeEnabled", registryDataInput);
                if (registryDataBase != (int)this.cmbFishEye1PtzDecodeEnabled.SelectedValue)
                {
                    changeFlag = true;
                }

                // 画像の拡大を選択中バー幅に連動 非権限確認
                registryDataBase = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ElZoomNoPermissionCheck");
                // The zoom permission switch is saved with the same 1 or 0 encoding and compared
                // like the other switches.
                registryDataInput = this.SwitchButtonCheck(this.swBtnElZoomNoPermissionCheckView);
                RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "ElZoomNoPermissionCheck", registryDataInput);
                if (registryDataBase != registryDataInput)
                {
                    changeFlag = true;
                }

                // 指定したレジストリ ファイルにバッファーを書き込みます。
                RegistryRemoteObjectWrapper.SaveRegistry("ASM300_Setting");

                // oldDrawMode is refreshed from what was just saved, true for GDI, so the Direct2D
                // warning on the next save compares against this save and not against the value
                // loaded at startup.
                oldDrawMode = (RadioButtonCheck(this.radioDirect2D) == 1) ? false : true;

                // The information dialog appears only when none of the compared keys changed. The
                // SettingsType.System notification just after is sent in both cases.
                if (!changeFlag)
                {
                    ASMMessageBox modalWindow = new ASMMessageBox(SettingResource.USER_SETTING_PART_0006, SettingResource.USER_SETTING_PART_0005, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, Window.GetWindow(this), false);
                    modalWindow.ShowDialog();
                }
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);
                // _dbUnsyncFlg is a static flag on MasterWindow, set after every save that gets
                // past the permission check.
                MasterWindow._dbUnsyncFlg = true;

                // シリーズ装置のリブートを行う
                if (changeFlag)
                {
                    // The wait cursor covers only the RebootChild notification, which is sent only
                    // when changeFlag is true, and is set back to Arrow directly afterwards.
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.RebootChild);
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                }

                // Clearing the bold labels alone would keep the old baseline, so the next change
                // would bold items that were just saved. KeepInitValue therefore snapshots the
                // saved state as the new baseline and recomputes the flag, which ends up false.
                SettingUpdateCheckClear();
                //2022/04/01 シリーズ装置再起動ができなかったことへの対応 S
                KeepInitValue();
                //2022/04/01 シリーズ装置再起動ができなかったことへの対応 E
            }
            finally
            {
                // Release is paired with the WaitAsync at the top of the handler; every path
                // through the try reaches it exactly once.
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }

        }

        /// <summary>
        /// PC確認のボタンクリック時に呼ばれる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PcCheckBtn_Click(object sender, RoutedEventArgs e)
        {
            // Flag becomes 1 at the first failed check, but every check still runs, so
            // diagnosisResult collects one line per failing item and the warning lists them all.
            // For example, a 32-bit OS with too little memory yields two lines.
            int Flag = 0;
            string diagnosisResult = null;

            //OS版数が正しいか判定
            if (ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("QSVEnableVersion")) <= 0)
            {
                // CheckOSVersion is compared against the configured QSVEnableVersion; a result of
                // zero or less counts as a failure.
                Flag = 1;
                diagnosisResult += "\n" + Properties.Resources.TAB_SET_0002_0002_004;
            }
            //OSが64bitかどうか
            if (!Environment.Is64BitOperatingSystem)
            {
                Flag = 1;
                // Environment.Is64BitOperatingSystem reports the OS, not the process, so a 32-bit
                // process on a 64-bit OS still passes this check.
                diagnosisResult += "\n" + Properties.Resources.TAB_SET_0002_0002_005;
            }

            //搭載メモリ容量が基準値以上か判定
            if (ConstantManager.Instance.CheckTotalVisibleMemorySize(ConstantManager.Instance.GetAsString("EnhancedModeEnableMemory")) <= 0)
            {
                // The same zero-or-less rule applies to the memory check against the configured
                // EnhancedModeEnableMemory value.
                Flag = 1;
                diagnosisResult += "\n" + Properties.Resources.TAB_SET_0002_0002_006;
            }

            //ActiveXAPI使用チェック
            if (!DecodeSizeCalculation.CheckUseActiveXApiEnableQsv())
            {
                // A false result from the QSV check in DecodeSizeCalculation is the fourth and
                // last possible failure line.
                Flag = 1;
                diagnosisResult += "\n" + Properties.Resources.TAB_SET_0002_0002_007;
            }

            // 対応確認
            if (Flag == 0)
            {
                // 対応の確認ダイアログ表示
                MessageBox.Show(Properties.Resources.TAB_SET_0002_0002_008, Properties.Resources.TAB_SET_0002_0002_009, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);

                // 結果保存
                _diagnosisResult = 1;
                // A pass selects 4K and enables both radios; only the in-memory result changes
                // here. SaveBtn_Click later writes _diagnosisResult together with DecodeMode, and
                // both are compared for changeFlag.
                this.radio4K.IsChecked = true;
                this.radioNormal.IsChecked = false;
                this.radio4K.IsEnabled = true;
                this.radioNormal.IsEnabled = true;
            }
            else
            {
                // 対応していない警告ダイアログ表示
                MessageBox.Show(Properties.Resources.TAB_SET_0002_0002_010 + diagnosisResult, Properties.Resources.TAB_SET_0002_0002_009, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);

                // 結果保存
                _diagnosisResult = 0;
                // A failure forces Normal and disables both radios, the same state
                // InitializeSetting shows whenever DiagnosisResult is not 1, so the page looks
                // alike after a save and a reload.
                this.radio4K.IsChecked = false;
                this.radioNormal.IsChecked = true;
                this.radio4K.IsEnabled = false;
                this.radioNormal.IsEnabled = false;
            }
        }
        /// <summary>
        /// H.265:PC確認のボタンクリック時に呼ばれる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void H265PcCheckBtn_Click(object sender, RoutedEventArgs e)
        {
            // The H.265 check mirrors PcCheckBtn_Click with two tests instead of four, collecting
            // failure lines in decoder and updating _diagnosisResultH265 and the hardware and
            // software radios.
            int Flag = 0;
            string decoder = null;

            //OS版数が正しいか判定
            if (ConstantManager.Instance.CheckOSVersion(ConstantManager.Instance.GetAsString("DXVAEnableVersion")) <= 0)
            {
                Flag = 1;
                // The OS version is checked against the configured DXVAEnableVersion, with zero or
                // less again counting as a failure.
                decoder += "\n" + SettingMessageResource.SYSTEM_INNER_DRAWING_H265DECODE_0001;
            }
            //ActiveXAPI使用チェック
            if (!DecodeSizeCalculation.CheckUseActiveXApiEnableH265Dxva())
            {
                Flag = 1;
                decoder += "\n" + SettingMessageResource.SYSTEM_INNER_DRAWING_H265DECODE_0002;
            }

            if (Flag == 0)
            {
                // 対応の確認ダイアログ表示
                ASMMessageBox modalWindow = new ASMMessageBox(SettingMessageResource.SYSTEM_INNER_DRAWING_H265DECODE_0003,
                       "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information,
                       System.Windows.MessageBoxResult.OK, Window.GetWindow(this), false);

                // Results are shown through ASMMessageBox owned by this page's window. The warning
                // variant below defaults to Cancel, but neither dialog's result is read; the radio
                // states are applied after the dialog closes.
                modalWindow.ShowDialog();
                // 結果保存
                _diagnosisResultH265 = 1;
                // A pass selects hardware decoding and enables both radios, matching the
                // InitializeSetting state for a stored H265DiagnosisResult of 1.
                this.radioHardware.IsChecked = true;
                this.radioSoftware.IsChecked = false;
                this.radioHardware.IsEnabled = true;
                this.radioSoftware.IsEnabled = true;
            }
            else
            {
                // 対応していない警告ダイアログ表示
                ASMMessageBox modalWindow = new ASMMessageBox(SettingMessageResource.SYSTEM_INNER_DRAWING_H265DECODE_0004 + decoder,
                       "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning,
                       System.Windows.MessageBoxResult.Cancel, Window.GetWindow(this), false);

                modalWindow.ShowDialog();

                // 結果保存
                _diagnosisResultH265 = 0;
                // A failure forces software decoding and disables both radios, so hardware
                // decoding cannot be chosen until a later check passes.
                this.radioHardware.IsChecked = false;
                this.radioSoftware.IsChecked = true;
                this.radioHardware.IsEnabled = false;
                this.radioSoftware.IsEnabled = false;
            }
        }

        /// <summary>
        /// 表示モード変更によるスイッチボタン状態変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void swImageInfoDisplay_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The direct cast throws InvalidCastException if the event comes from anything other
            // than a SwitchButton, unlike the as-cast and null check used in
            // swBtnSmoothFastPlayMode_CheckChanged.
            SwitchButton switchButton = (SwitchButton)sender;

            if (switchButton.IsChecked == true)
            {
                // The warning is shown only when the pointer is over the switch, so setting
                // IsChecked from code, as InitializeSetting does, does not pop the dialog. It is
                // informational and the switch stays on.
                if (switchButton.IsMouseOver == true)
                {
                    // 警告ダイアログ
                    ASMMessageBox modalWindow = new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_CHG_DISPLAY_INFO,
                        SettingMessageResource.COM_MSG_WARNING_TITLE,
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning,
                        System.Windows.MessageBoxResult.OK, Window.GetWindow(this), false);

                    modalWindow.ShowDialog();
                }
                // The colour combo is usable only while the area display is on; InitializeSetting
                // applies the same rule when loading from the registry.
                this.cmbImageInfoDisplayColor.IsEnabled = true;
            }
            else
            {
                this.cmbImageInfoDisplayColor.IsEnabled = false;
            }
            // The label weights and the page-level change flag are refreshed for both directions
            // of the switch.
            CheckInitValue();
        }

        /// <summary>
        /// スムースコマ送り/戻し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void swBtnSmoothFastPlayMode_CheckChanged(object sender, RoutedEventArgs e)
        {
            // A sender of another type is only logged; no control state changes and CheckInitValue
            // is not called in that case.
            SwitchButton switchButton = sender as SwitchButton;

            if (switchButton != null)
            {
                //オフにしたときは、スムース高速再生するをオフかつ操作不可にする
                if (!switchButton.IsChecked)
                {
                    // Turning smooth stepping off also unchecks and locks the skip switch. Turning
                    // it back on only unlocks it and leaves the skip switch off until the user
                    // turns it on, so a skip switch that was on at load stays bold after an off-on
                    // toggle.
                    this.swBtnSmoothFastPlaySkipMode.IsEnabled = false;
                    this.swBtnSmoothFastPlaySkipMode.IsChecked = false;
                }
                else
                {
                    this.swBtnSmoothFastPlaySkipMode.IsEnabled = true;
                }
                CheckInitValue();
            }
            else
            {
                // 異常事象発覚時はログ出力
                APLog.PrintEx("ASM300",
                    APLog.LogLevel.Info, "★★★senderが指定した型と不一致");
            }

        }

        /// <summary>
        /// レジストリの設定を公開します。
        /// パスワード認証フラグによって表示変更
        /// 無益なレジストリの取得、ラジオボタンとコンボボックスの情報を生成
        /// </summary>
        private void InitializeSetting()
        {
            // decodeDXVA comes from the constant configuration, not the registry, and decides only
            // the H.265 row's visibility for the Avio lineup and for foreign APC builds. Order
            // matters below: rows are hidden before SetBackground stripes the visible ones, and
            // SettingComboBoxResource fills the combos before any SelectedValue is assigned, since
            // SelectedValue can resolve only against existing items.
            int decodeDXVA = ConstantManager.Instance.GetAsInt("H265HardwareDecodeSetting");

            #region 非対象収容の場合の項目表示非表示
            // Avio hides a group of rows and sets the H.265 row from decodeDXVA; APC hides only
            // the AI privacy guard row; any other lineup leaves every row as declared.
            switch (ConstantManager.Lineup)
            {
                case ConstantManager.LineupValue.Avio:
                    // Noビルドの項目定義を表示にしているのでNoビルドで非表示にしたい項目は非表示にする
                    this.SmoothFastPlayModeArea.Visibility = Visibility.Collapsed;
                    this.SmoothFastPlaySkipModeArea.Visibility = Visibility.Collapsed;
                    this.MicVolumeArea.Visibility = Visibility.Collapsed;
                    this.HierarchyArea.Visibility = Visibility.Collapsed;
                    this.CamSelectModeArea.Visibility = Visibility.Collapsed;
                    this.SnapshotArea.Visibility = Visibility.Collapsed;
                    this.MultiScreenPlayStreamArea.Visibility = Visibility.Collapsed;
                    //ハードデコード未対応環境でH.265再生でエラーを防止対応
                    //ハードデコードレジストリ取得
                    if (decodeDXVA == 1)
                    {
                        //ハードデコードようやくオンなら高画質設定を表示させる
                        this.H265DecodeModeArea.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.H265DecodeModeArea.Visibility = Visibility.Collapsed;
                    }
                    // Hidden rows are only collapsed; their controls are still loaded here and
                    // written back by SaveBtn_Click, so their registry keys keep whatever values
                    // the controls hold.
                    this.ElZoomNoPermissionCheck.Visibility = Visibility.Collapsed;
                    break;
                case ConstantManager.LineupValue.APC:
                    // Noビルドの項目定義を表示にしているのでNoビルドで非表示にしたい項目は非表示にする
                    this.AiPrivacyGuardOffDisplayArea.Visibility = Visibility.Collapsed;
                    break;
            }
            #endregion 非対象収容の場合の項目表示非表示

            // For these two editions the decode mode and tree view rows are collapsed regardless
            // of lineup, but their radios are still loaded and saved.
            if (ConstantManager.Edition == ConstantManager.EditionType.PanaASMv3Meeting ||
                    ConstantManager.Edition == ConstantManager.EditionType.TradeShow)
            {
                // アクワイアが存在しない為、動作しない。
                this.DecodeModeArea.Visibility = Visibility.Collapsed;
                this.HierarchyArea.Visibility = Visibility.Collapsed;
            }

            // 海外向け(非AVIO)のみ
            if (ConstantManager.Destination == ConstantManager.DestinationType.Foreign)
            {
                // 表示項目カラーを一律で非表示とする
                this.ImageInfoDisplayColor.Visibility = Visibility.Collapsed;
                // 画像領域モードを一律で非表示とする
                this.ImageInfoDisplay.Visibility = Visibility.Collapsed;
                //ハードデコード処理
                if ((int)ConstantManager.Lineup == (int)ConstantManager.LineupValue.APC)
                {
                    //ハードデコードレジストリ取得
                    if (decodeDXVA == 1)
                    {
                        //ハードデコードようやくオンなら高画質設定を表示させる
                        this.H265DecodeModeArea.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // For a foreign APC build the H.265 row is set again from decodeDXVA,
                        // after the lineup switch; foreign builds of other lineups keep the
                        // visibility the switch chose.
                        this.H265DecodeModeArea.Visibility = Visibility.Collapsed;
                    }
                }
            }
            // 背景色設定
            this.SetBackground();
            // コンボボックス リソース取り込み
            this.SettingComboBoxResource();

            #region システムタブの設定にフィッシュアイの表示デコード追加 S
            //フィッシュアイ非対象の場合、フィッシュアイの表示デコードを非表示（フィッシュアイ対応追加に伴いシステムタブの設定にフィッシュアイの表示デコード追加）
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FishEyeMode))
            {
                // Without the FishEyeMode licence option the fisheye row is collapsed, but its
                // combo is still filled, loaded and saved, so the FishEyeDecodeMode key keeps its
                // value.
                this.FishEyeArea.Visibility = Visibility.Collapsed;
            }
            #endregion システムタブの設定にフィッシュアイの表示デコード追加 E

            // With HSMode 1 the tree view label and radios are disabled; the HierarchyMode value
            // is still loaded below and written on save.
            if (ConstantManager.Instance.GetAsInt("HSMode") == 1)
            {
                this.textHierarchy.IsEnabled = false;
                this.radioEquipmentTree.IsEnabled = false;
                this.radioHierarchyTree.IsEnabled = false;
            }

            // 半画素補間
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Halftone") == 0)
            {
                // Each switch is on whenever its key is non-zero. For example, a stored 5 shows
                // the switch on and a save writes it back as 1.
                this.swBtnHalftone.IsChecked = false;
            }
            else
            {
                this.swBtnHalftone.IsChecked = true;
            }

            // Full Scale Output
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Fullrange") == 0)
            {
                this.swBtnFullrange.IsChecked = false;
            }
            else
            {
                this.swBtnFullrange.IsChecked = true;
            }

            // レンダリングモード
            int drawmode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "Drawmode");
            var os = Environment.OSVersion;
            // The OS test passes for any major version below 6, or for major 6 whose minor version
            // equals the configured NoDirect2DforWIN7 value; Environment.OSVersion reports what
            // the running process sees.
            if ((os.Version.Major < 6) || ((os.Version.Major == 6) && (os.Version.Minor == (ConstantManager.Instance.GetAsInt("NoDirect2DforWIN7")))))
            {
                // On such an OS a stored Direct2D value is rewritten as GDI and flushed at once,
                // so the registry matches the disabled GDI selection before the user saves
                // anything.
                if (drawmode == 1)
                {
                    // 警告ダイアログを表示しないよう、drawmodeをGDIとして処理する
                    drawmode = 0;
                    // レジストリの値も更新する
                    RegistryRemoteObjectWrapper.SetIntRegistry("ASM300_Setting", "Drawmode", drawmode);
                    RegistryRemoteObjectWrapper.SaveRegistry("ASM300_Setting");
                }
                // Both rendering radios are disabled on that OS, so the GDI selection made below
                // cannot be changed from this page.
                this.radioDirect2D.IsEnabled = false;
                this.radioGDI.IsEnabled = false;
            }

            // Only 0 means GDI; any other stored value selects Direct2D. oldDrawMode is true for
            // GDI so that the first save can warn about a switch to Direct2D.
            if (drawmode == 0)
            {
                this.radioDirect2D.IsChecked = false;
                this.radioGDI.IsChecked = true;
                oldDrawMode = true;
            }
            else
            {
                this.radioDirect2D.IsChecked = true;
                this.radioGDI.IsChecked = false;
                oldDrawMode = false;
            }

            // マイク入力音量
            int micvolume = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "MicVolume");
            //コンボボックスの値に設定する
            this.cmbMicVolume.SelectedValue = micvolume;

            // デコードモード
            int decodeModeValue = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DecodeMode");
            // レジストリから対応確認結果を取得
            _diagnosisResult = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "DiagnosisResult");

            // レジストリの値と対応確認結果より、ボタン選択状態、ボタン操作状態を判定
            if (decodeModeValue == 1)
            {
                // 対応確認結果：対応、デコードモード：高画質で表示
                if (_diagnosisResult == 1)
                {
                    // Only DecodeMode 1 together with DiagnosisResult 1 shows 4K. For example,
                    // DecodeMode 1 with DiagnosisResult 0 shows Normal, and the next save then
                    // writes DecodeMode 0.
                    this.radio4K.IsChecked = true;
                    this.radioNormal.IsChecked = false;
                }
                // 対応確認結果：未対応、デコードモード：HD画質で表示
                else
                {
                    this.radio4K.IsChecked = false;
                    this.radioNormal.IsChecked = true;
                }
            }
            // 対応確認結果：対応、デコードモード：HD画質、対応確認結果：未対応、デコードモード：HD画質で表示
            else
            {
                this.radio4K.IsChecked = false;
                this.radioNormal.IsChecked = true;
            }

            // レジストリの値と対応確認結果より、ボタン操作状態を判定
            // 対応確認結果：対応
            if (_diagnosisResult == 1)
            {
                // The radios are enabled only after a passing check, loaded or fresh; otherwise
                // they stay locked and only PcCheckBtn_Click can unlock them.
                this.radio4K.IsEnabled = true;
                this.radioNormal.IsEnabled = true;
            }
            // 対応確認結果：未対応
            else
            {
                this.radio4K.IsEnabled = false;
                this.radioNormal.IsEnabled = false;
            }


            // H265:デコードモード
            int decodeModeValueH265 = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DecodeMode");
            // レジストリから対応確認結果を取得
            _diagnosisResultH265 = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "H265DiagnosisResult");

            // レジストリの値と対応確認結果より、ボタン選択状態、ボタン操作状態を判定
            if (decodeModeValueH265 == 1)
            {
                // 対応確認結果：対応、デコードモード：ハードデコード
                if (_diagnosisResultH265 == 1)
                {
                    // H.265 uses the same rule: hardware shows only when H265DecodeMode and
                    // H265DiagnosisResult are both 1, and any other combination shows software.
                    this.radioHardware.IsChecked = true;
                    this.radioSoftware.IsChecked = false;
                }
                // 対応確認結果：未対応、デコードモード：ハードデコードバーは操作不可、ソフトデコードに設定
                else
                {
                    this.radioHardware.IsChecked = false;
                    this.radioSoftware.IsChecked = true;
                }
            }
            // 対応確認結果：対応、デコードモード：ソフトデコード
            // 対応確認結果：未対応、デコードモード：ソフトデコード表示
            else
            {
                this.radioHardware.IsChecked = false;
                this.radioSoftware.IsChecked = true;
            }

            // レジストリの値と対応確認結果より、ボタン操作状態を判定
            // 対応確認結果：対応
            if (_diagnosisResultH265 == 1)
            {
                // The H.265 radios are enabled only for a stored H265DiagnosisResult of 1;
                // H265PcCheckBtn_Click is the only other place that changes this.
                this.radioHardware.IsEnabled = true;
                this.radioSoftware.IsEnabled = true;
            }
            // 対応確認結果：未対応
            else
            {
                this.radioHardware.IsEnabled = false;
                this.radioSoftware.IsEnabled = false;
            }

            // ツリー表示切替
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting",
                "HierarchyMode") == 0)
            {
                // HierarchyMode 0 selects the equipment list; any other value selects the
                // hierarchy tree.
                this.radioEquipmentTree.IsChecked = true;
                this.radioHierarchyTree.IsChecked = false;
            }
            else
            {
                this.radioEquipmentTree.IsChecked = false;
                this.radioHierarchyTree.IsChecked = true;
            }

            //画像表示方法
            int imageDisplayMethod = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting",
                "ImageDisplayMethodSetting");
            //コンボボックスの値に設定する
            this.cmbImageDisplayMethod.SelectedValue = imageDisplayMethod;

            // 音声
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AudioLivePlay") == 0)
            {
                this.swBtnAudio.IsChecked = false;
            }
            else
            {
                this.swBtnAudio.IsChecked = true;
            }

            //スムースコマ送り/戻し
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "SmoothFastPlay") == 0)
            {
                // When SmoothFastPlay is 0 the skip switch is locked off here; the
                // SmoothFastPlaySkip read just below still sets its IsChecked from the registry
                // but does not re-enable it.
                this.swBtnSmoothFastPlayMode.IsChecked = false;

                //スムースコマ送り/戻しがOffの場合は、スムース高速再生するはOffかつ操作不可にしておく
                this.swBtnSmoothFastPlaySkipMode.IsChecked = false;
                this.swBtnSmoothFastPlaySkipMode.IsEnabled = false;
            }
            else
            {
                this.swBtnSmoothFastPlayMode.IsChecked = true;
            }

            //スムース高速再生する
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "SmoothFastPlaySkip") == 0)
            {
                this.swBtnSmoothFastPlaySkipMode.IsChecked = false;
            }
            else
            {
                this.swBtnSmoothFastPlaySkipMode.IsChecked = true;
            }

            //フィッシュアイ
            this.cmbFishEye.SelectedValue =
                RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting",
                    "FishEyeDecodeMode");

            //フィッシュアイ表示デコードモード
            this.cmbFishEyeDecodeEnabled.SelectedValue =
                RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting",
                    "FishEyeDecodeEnabled");

            // ライブ画像のスムース表示
            // For-E01,E18対応 ---S
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "SmoothView") == 0)
            {
                this.swBtnSmoothView.IsChecked = false;
            }
            else
            {
                this.swBtnSmoothView.IsChecked = true;
            }
            // For-E01,E18対応 ---E

            // カメラ選択表示モード
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "CameraSelectDisplay") == 0)
            {
                // CameraSelectDisplay 0 selects the one-screen radio and any other value the
                // select-area radio.
                this.radioOneScreen.IsChecked = true;
                this.radioSelectArea.IsChecked = false;
            }
            else
            {
                this.radioOneScreen.IsChecked = false;
                this.radioSelectArea.IsChecked = true;
            }

            // スナップショット
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageSave") == 0)
            {
                // ImageSave 0 selects the displayed-image radio and any other value the
                // original-image radio.
                this.radioDisplay.IsChecked = true;
                this.radioOriginal.IsChecked = false;
            }
            else
            {
                this.radioDisplay.IsChecked = false;
                this.radioOriginal.IsChecked = true;
            }

            // マルチ画面再生時のストリーム
            int playStreamMode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "PlayStreamMode");
            // コンボボックスの値に設定する
            this.cmbMultiScreenPlayStream.SelectedValue = playStreamMode;

            // 画像領域モード
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ImageInfoDisplay") == (int)RegistryRemoteObjectWrapper.ImageInfoDisplayType.AreaDisplay)
            {
                // Only an exact match with AreaDisplay turns the switch on and enables the colour
                // combo; any other stored value leaves both off.
                this.swImageInfoDisplay.IsChecked = true;
                this.cmbImageInfoDisplayColor.IsEnabled = true;
            }
            else
            {
                this.swImageInfoDisplay.IsChecked = false;
                this.cmbImageInfoDisplayColor.IsEnabled = false;
            }
            // The stored colour is an integer that must equal one of the Value entries in the
            // colour table built by SettingComboBoxResource.
            int colorMode = RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting",
                "ImageInfoDisplayColor");
            //--20211123 #69138 コンボボックスの値変更に伴う色確認修正
            this.cmbImageInfoDisplayColor.SelectedIndex = 0;
            // The stored integer is matched against the first column (Value) of each row, and i
            // counts rows to turn the match into a SelectedIndex. If no row matches, index 0 stays
            // selected; for example, a stored 65280 selects the fourth row, index 3.
            int i = 0;
            // GetList on a DataTable returns its DataView, so the as-cast succeeds for the source
            // set in SettingComboBoxResource.
            foreach (DataRowView item in this.cmbImageInfoDisplayColor.ItemsSource as DataView)
            {
                if ((int)item.Row.ItemArray[0] == colorMode)
                {
                    this.cmbImageInfoDisplayColor.SelectedIndex = i;
                    break;
                }
                i++;
            }


            // AIプライバシーガードOff表示
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "AiPrivacyGuardOffDisplay")
                == (int)RegistryRemoteObjectWrapper.AiPrivacyGuardOffDisplayType.Display)
            {
                // AiPrivacyGuardOffDisplay shows the display radio only for an exact match with
                // AiPrivacyGuardOffDisplayType.Display; every other value shows the not-display
                // radio.
                this.radioAiPrivacyGuardOffDisplay.IsChecked = true;
                this.radioAiPrivacyGuardOffNotDisplay.IsChecked = false;
            }
            else
            {
                this.radioAiPrivacyGuardOffDisplay.IsChecked = false;
                this.radioAiPrivacyGuardOffNotDisplay.IsChecked = true;
            }

            // フィッシュアイ表示デコード
            this.cmbFishEye1PtzDecodeEnabled.SelectedValue=
                RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting",
                    "FishEye1PtzDecodeEnabled");

            // 画像の拡大を選択中バー幅に連動 非権限確認
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "ElZoomNoPermissionCheck") == 0)
            {
                this.swBtnElZoomNoPermissionCheckView.IsChecked = false;
            }
            else
            {
                this.swBtnElZoomNoPermissionCheckView.IsChecked = true;
            }

            // The values just loaded become the baseline, so every label starts normal and the
            // page-level flag starts false.
            KeepInitValue();
        }

        /// <summary>
        /// Converts a switch to the 1 or 0 stored in the registry; on gives 1 and off gives 0.
        /// </summary>
        private int SwitchButtonCheck(SwitchButton switchButton)
        {
            int retValue = 0;
            if (switchButton.IsChecked == true)
            {
                retValue = 1;
            }
            return retValue;
        }

        /// <summary>
        /// IsChecked is nullable here, and comparing with true maps both false and null to 0, so
        /// only a checked radio yields 1.
        /// </summary>
        private int RadioButtonCheck(RadioButton radioButton)
        {
            int retValue = 0;
            // This lets SaveBtn_Click save a two-radio pair from just one of its radios, since the
            // other is the opposite.
            if (radioButton.IsChecked == true)
            {
                retValue = 1;
            }
            return retValue;
        }

        /// <summary>
        /// コンボボックスの情報を作成
        /// </summary>
        private void SettingComboBoxResource()
        {
            // Each combo is bound to a two-column table: Text is shown to the user and Value is
            // what SelectedValue returns and what the registry stores.
            var dataTable = new DataTable("cmbImageDisplayMethod");
            dataTable.Columns.Add("Text", typeof(string));
            dataTable.Columns.Add("Value", typeof(int));
            dataTable.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0001, 0 });
            dataTable.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0002, 1 });
            dataTable.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0003, 2 });
            dataTable.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0004, 3 });
            this.cmbImageDisplayMethod.ItemsSource = ((IListSource)dataTable).GetList();
            this.cmbImageDisplayMethod.DisplayMemberPath = "Text";
            this.cmbImageDisplayMethod.SelectedValuePath = "Value";


            //フィッシュアイ対応追加に伴いシステムタブの設定にフィッシュアイの表示デコード追加 S

            var dataTable2 = new DataTable("cmbFishEye");
            dataTable2.Columns.Add("Text", typeof(string));
            dataTable2.Columns.Add("Value", typeof(int));
            dataTable2.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0005, 0 });
            dataTable2.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0006, 1 });
            dataTable2.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0007, 2 });
            dataTable2.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0014, 3 });
            dataTable2.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0015, 4 });
            // cmbFishEye's values 0 to 4 follow row order, so its index and value coincide.
            this.cmbFishEye.ItemsSource = ((IListSource)dataTable2).GetList();
            this.cmbFishEye.DisplayMemberPath = "Text";
            this.cmbFishEye.SelectedValuePath = "Value";

            var dataTable3 = new DataTable("cmbFishEyeDecodeEnabled");
            dataTable3.Columns.Add("Text", typeof(string));
            dataTable3.Columns.Add("Value", typeof(int));
            // The values run 2 then 1, so index and value differ: value 2 is index 0.
            // CheckInitValue compares indexes while the registry holds values, which stays
            // consistent only as long as this row order is fixed.
            dataTable3.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0016, 2 });
            dataTable3.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0017, 1 });
            this.cmbFishEyeDecodeEnabled.ItemsSource = ((IListSource)dataTable3).GetList();
            this.cmbFishEyeDecodeEnabled.DisplayMemberPath = "Text";
            this.cmbFishEyeDecodeEnabled.SelectedValuePath = "Value";

            //フィッシュアイ対応追加に伴いシステムタブの設定にフィッシュアイの表示デコード追加 E

            var dataTable4 = new DataTable("cmbFishEye1PtzDecodeEnabled");
            dataTable4.Columns.Add("Text", typeof(string));
            dataTable4.Columns.Add("Value", typeof(int));
            // Values 0, 2, 1 in row order mean value 2 sits at index 1 and value 1 at index 2.
            dataTable4.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0021, 0 });
            dataTable4.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0022, 2 });
            dataTable4.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0023, 1 });
            this.cmbFishEye1PtzDecodeEnabled.ItemsSource = ((IListSource)dataTable4).GetList();
            this.cmbFishEye1PtzDecodeEnabled.DisplayMemberPath = "Text";
            this.cmbFishEye1PtzDecodeEnabled.SelectedValuePath = "Value";

            var dataTable5 = new DataTable("cmbMicVolume");
            dataTable5.Columns.Add("Text", typeof(string));
            dataTable5.Columns.Add("Value", typeof(int));
            // Microphone volume offers values 0 to 2 in row order.
            dataTable5.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0008, 0 });
            dataTable5.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0009, 1 });
            dataTable5.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0010, 2 });
            this.cmbMicVolume.ItemsSource = ((IListSource)dataTable5).GetList();
            this.cmbMicVolume.DisplayMemberPath = "Text";
            this.cmbMicVolume.SelectedValuePath = "Value";

            var dataTable6 = new DataTable("cmbMultiScreenPlayStream");
            dataTable6.Columns.Add("Text", typeof(string));
            dataTable6.Columns.Add("Value", typeof(int));
            // The multi-screen stream combo offers only values 0 and 1.
            dataTable6.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0011, 0 });
            dataTable6.Rows.Add(new object[] { SettingMessageResource.SYSTEM_SETTING_0002_0012, 1 });
            this.cmbMultiScreenPlayStream.ItemsSource = ((IListSource)dataTable6).GetList();
            this.cmbMultiScreenPlayStream.DisplayMemberPath = "Text";
            this.cmbMultiScreenPlayStream.SelectedValuePath = "Value";

            var dataTable7 = new DataTable("cmbImageInfoDisplayColor");
            // The colour table has no Text column; Value comes first because InitializeSetting
            // matches the stored colour against ItemArray[0].
            dataTable7.Columns.Add("Value", typeof(int));
            dataTable7.Columns.Add("Fill", typeof(Brush));
            dataTable7.Columns.Add("Stroke", typeof(Brush));
            // Each row builds its fill and stroke brushes from the same code through GetArgbColor,
            // so both take the same channel ordering.
            dataTable7.Rows.Add(new object[] { 51455, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF00C8FF")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF00C8FF")) });
            dataTable7.Rows.Add(new object[] { 255, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF0000FF")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF0000FF")) });
            dataTable7.Rows.Add(new object[] { 65535, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF00FFFF")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF00FFFF")) });
            dataTable7.Rows.Add(new object[] { 65280, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF00FF00")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FF00FF00")) });
            dataTable7.Rows.Add(new object[] { 16776960, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFFFF00")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFFFF00")) });
            dataTable7.Rows.Add(new object[] { 16711680, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFF0000")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFF0000")) });
            dataTable7.Rows.Add(new object[] { 16711935, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFF00FF")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFF00FF")) });
            dataTable7.Rows.Add(new object[] { 16777215, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFFFFFF")), new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#FFFFFFFF")) });

            //背景透過　背景透過を選択すると、枠線が白いと見にくいので、見やすくする
            dataTable7.Rows.Add(new object[] { 0, new SolidColorBrush(SystemInnerDrawing.GetArgbColor("#00000000")), Brushes.White });

            // Only ItemsSource is set for the colour combo; its stored value is selected by index
            // in InitializeSetting rather than through SelectedValue.
            this.cmbImageInfoDisplayColor.ItemsSource = ((IListSource)dataTable7).GetList();
        }
        #region カラーコードでColor構造体作成staticメソッド
        /// <summary>
        /// カラーコードでColor構造体作成
        /// </summary>
        /// <param name="colorCode">カラーコード</param>
        /// <returns>Color構造体</returns>
        public static Color GetArgbColor(string colorCode)
        {
            // The code must be exactly nine characters with '#' first, that is '#' plus four
            // two-digit hex pairs. "#FFF" or any string with '#' later than position 0 throws
            // ArgumentOutOfRangeException.
            int startIndex = colorCode.IndexOf("#", StringComparison.Ordinal);
            if (colorCode.Length != 9 || startIndex != 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Convert.ToInt32 with base 16 throws FormatException for a pair that is not hex, so
            // an invalid digit fails here rather than producing a colour.
            byte a = Convert.ToByte(Convert.ToInt32(colorCode.Substring(1, 2), 16));
            byte r = Convert.ToByte(Convert.ToInt32(colorCode.Substring(3, 2), 16));
            byte g = Convert.ToByte(Convert.ToInt32(colorCode.Substring(5, 2), 16));
            byte b = Convert.ToByte(Convert.ToInt32(colorCode.Substring(7, 2), 16));
            // The bytes named r and b are passed to FromArgb in swapped positions, so the second
            // pair becomes blue and the fourth red. "#FF0000FF" parses as a=255, r=0, g=0, b=255
            // and yields Color.FromArgb(255, 255, 0, 0).
            return Color.FromArgb(a, b, g, r);
        }
        #endregion

        /// <summary>
        ///背景カラー
        /// </summary>
        private void SetBackground()
        {
            // Only visible Grid children of BaseArea advance i, so rows collapsed earlier in
            // InitializeSetting do not break the alternation. With visible A, collapsed B and
            // visible C, A is transparent at i=0 and C gets the area brush at i=1.
            var i = 0;
            foreach (var obj in this.BaseArea.Children)
            {
                if (obj is FrameworkElement child
                    && child is Grid grid && grid.Visibility == Visibility.Visible)
                {
                    // Even positions among visible rows are transparent and odd positions use the
                    // ASMAreaBackgroundBrush resource.
                    if (i % 2 == 0)
                    {
                        // Visible 偶数行背景色無し
                        grid.Background = Brushes.Transparent;
                    }
                    else
                    {
                        // 奇数行背景色あり
                        grid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// True when at least one tracked control differs from the baseline taken by KeepInitValue;
        /// set only by CheckInitValue, KeepInitValue and SettingUpdateCheckClear.
        /// </summary>
        private bool bInitValue = false;

        /// <summary>
        /// Returns the page-level change flag as it stood after the last CheckInitValue,
        /// KeepInitValue or SettingUpdateCheckClear.
        /// </summary>
        public bool SettingUpdateCheck()
        {
            return bInitValue;
        }

        /// <summary>
        /// Resets the flag and every label weight without touching the baseline fields, so the next
        /// CheckInitValue bolds again anything that still differs. No notification is sent here,
        /// which is why SaveBtn_Click follows it with KeepInitValue.
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            bInitValue = false;
            this.txtImageDisplayMethod.FontWeight = FontWeights.Normal;
            this.txtFishEye.FontWeight = FontWeights.Normal;
            this.txtFishEyeDecodeEnabled.FontWeight = FontWeights.Normal;
            this.txtSmoothFastPlayMode.FontWeight = FontWeights.Normal;
            this.txtSmoothFastPlaySkipMode.FontWeight = FontWeights.Normal;
            this.txtBtnSmoothView.FontWeight = FontWeights.Normal;
            this.txtBtnHalftone.FontWeight = FontWeights.Normal;
            this.txtBtnFullrange.FontWeight = FontWeights.Normal;
            this.txtBtnAudio.FontWeight = FontWeights.Normal;
            this.textMicVolume.FontWeight = FontWeights.Normal;
            this.txtradioGDI.FontWeight = FontWeights.Normal;
            this.textDecodeMode.FontWeight = FontWeights.Normal;
            this.textH265DecodeMode.FontWeight = FontWeights.Normal;
            this.textHierarchy.FontWeight = FontWeights.Normal;
            this.textCamSelectMode.FontWeight = FontWeights.Normal;
            this.textSnapshot.FontWeight = FontWeights.Normal;
            this.textMultiScreenPlayStream.FontWeight = FontWeights.Normal;
            this.txtImageInfoDisplay.FontWeight = FontWeights.Normal;
            this.textImageInfoDisplayColor.FontWeight = FontWeights.Normal;
            this.txtAiPrivacyGuardOffDisplay.FontWeight = FontWeights.Normal;
            this.txtFishEye1PtzDecodeEnabled.FontWeight = FontWeights.Normal;
            this.txtElZoomNoPermissionCheck.FontWeight = FontWeights.Normal;
        }


        //2022/04/01 シリーズ装置再起動ができなかったことへの対応 S
        /// <summary>
        /// 起動時の各項目の設定
        /// </summary>
        private void KeepInitValue()
        {
            // Combos are recorded by SelectedIndex, not by value, matching how CheckInitValue
            // compares them.
            cmbImageDisplayMethodSelectedIndex = cmbImageDisplayMethod.SelectedIndex;
            cmbFishEyeSelectedIndex = cmbFishEye.SelectedIndex;
            cmbFishEyeDecodeEnabledSelectedIndex = cmbFishEyeDecodeEnabled.SelectedIndex;
            swBtnSmoothFastPlayModeIsChecked = swBtnSmoothFastPlayMode.IsChecked;
            swBtnSmoothFastPlaySkipModeIsChecked = swBtnSmoothFastPlaySkipMode.IsChecked;
            swBtnSmoothViewIsChecked = swBtnSmoothView.IsChecked;
            swBtnHalftoneIsChecked = swBtnHalftone.IsChecked;
            swBtnFullrangeIsChecked = swBtnFullrange.IsChecked;
            swBtnAudioIsChecked = swBtnAudio.IsChecked;
            cmbMicVolumeSelectedIndex = cmbMicVolume.SelectedIndex;
            // RadioButton.IsChecked is nullable, and these casts throw InvalidOperationException
            // if a radio is in the indeterminate state; the switches are plain booleans and need
            // no cast.
            radioGDIIsChecked = (bool)radioGDI.IsChecked;
            radioDirect2DIsChecked = (bool)radioDirect2D.IsChecked;
            radioNormalIsChecked = (bool)radioNormal.IsChecked;
            radio4KIsChecked = (bool)radio4K.IsChecked;
            radioEquipmentTreeIsChecked = (bool)radioEquipmentTree.IsChecked;
            radioHierarchyTreeIsChecked = (bool)radioHierarchyTree.IsChecked;
            radioOneScreenIsChecked = (bool)radioOneScreen.IsChecked;
            radioSelectAreaIsChecked = (bool)radioSelectArea.IsChecked;
            radioDisplayIsChecked = (bool)radioDisplay.IsChecked;
            radioOriginalIsChecked = (bool)radioOriginal.IsChecked;
            cmbMultiScreenPlayStreamSelectedIndex = cmbMultiScreenPlayStream.SelectedIndex;
            swImageInfoDisplayIsChecked = swImageInfoDisplay.IsChecked;
            cmbImageInfoDisplayColorSelectedIndex = cmbImageInfoDisplayColor.SelectedIndex;
            radioAiPrivacyGuardOffDisplayIsChecked = (bool)radioAiPrivacyGuardOffDisplay.IsChecked;
            radioAiPrivacyGuardOffNotDisplayIsChecked = (bool)radioAiPrivacyGuardOffNotDisplay.IsChecked;
            cmbFishEye1PtzDecodeEnabledSelectedIndex = cmbFishEye1PtzDecodeEnabled.SelectedIndex;
            radioSoftwareIsChecked = (bool)radioSoftware.IsChecked;
            radioHardwareIsChecked = (bool)radioHardware.IsChecked;
            swBtnElZoomNoPermissionCheckIsChecked = swBtnElZoomNoPermissionCheckView.IsChecked;
            //2022/04/01 シリーズ装置再起動ができなかったことへの対応 E
            bInitValue = false;
            // With the baseline just copied, this call leaves every label normal, keeps the flag
            // false and still sends the SystemUpdateCheck notification.
            CheckInitValue();
        }

        /// <summary>
        /// 各項目の設定値変更判定
        /// </summary>
        private void CheckInitValue()
        {
            //フィッシュアイ拡張
            //画像表示方法
            this.txtImageDisplayMethod.FontWeight =
                (cmbImageDisplayMethodSelectedIndex == this.cmbImageDisplayMethod.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //フィッシュアイ
            this.txtFishEye.FontWeight =
                (cmbFishEyeSelectedIndex == this.cmbFishEye.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //フィッシュアイ表示デコードモード
            this.txtFishEyeDecodeEnabled.FontWeight =
                (cmbFishEyeDecodeEnabledSelectedIndex == this.cmbFishEyeDecodeEnabled.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //スムースコマ送り/戻し
            this.txtSmoothFastPlayMode.FontWeight =
                (swBtnSmoothFastPlayModeIsChecked == this.swBtnSmoothFastPlayMode.IsChecked)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //スムース高速再生する
            this.txtSmoothFastPlaySkipMode.FontWeight =
                (swBtnSmoothFastPlaySkipModeIsChecked == this.swBtnSmoothFastPlaySkipMode.IsChecked)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //ライブ画像のスムース表示
            this.txtBtnSmoothView.FontWeight =
                (swBtnSmoothViewIsChecked == this.swBtnSmoothView.IsChecked)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //半画素補間
            this.txtBtnHalftone.FontWeight =
                (swBtnHalftoneIsChecked == this.swBtnHalftone.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            //Full Scale Output
            this.txtBtnFullrange.FontWeight =
                (swBtnFullrangeIsChecked == this.swBtnFullrange.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            //音声
            this.txtBtnAudio.FontWeight =
                (swBtnAudioIsChecked == this.swBtnAudio.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            //マイク入力音量
            this.textMicVolume.FontWeight =
                (cmbMicVolumeSelectedIndex == this.cmbMicVolume.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //AcUX画面内の描画方式
            this.txtradioGDI.FontWeight = ((radioGDIIsChecked == this.radioGDI.IsChecked) && (radioDirect2DIsChecked == this.radioDirect2D.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;
            //デコードモード
            this.textDecodeMode.FontWeight = ((radioNormalIsChecked == this.radioNormal.IsChecked) && (radio4KIsChecked == this.radio4K.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;
            //H.265 デコードモード
            this.textH265DecodeMode.FontWeight = ((radioSoftwareIsChecked == this.radioSoftware.IsChecked) && (radioHardwareIsChecked == this.radioHardware.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;
            //マップ画面ツリー表示切替
            this.textHierarchy.FontWeight = ((radioEquipmentTreeIsChecked == this.radioEquipmentTree.IsChecked) && (radioHierarchyTreeIsChecked == this.radioHierarchyTree.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;
            //カメラ選択表示モード
            this.textCamSelectMode.FontWeight = ((radioOneScreenIsChecked == this.radioOneScreen.IsChecked) && (radioSelectAreaIsChecked == this.radioSelectArea.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;
            //スナップショット(各画面)
            this.textSnapshot.FontWeight = ((radioDisplayIsChecked == this.radioDisplay.IsChecked) && (radioOriginalIsChecked == this.radioOriginal.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;
            //マルチ画面再生時のストリーム
            this.textMultiScreenPlayStream.FontWeight =
                (cmbMultiScreenPlayStreamSelectedIndex == this.cmbMultiScreenPlayStream.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //画像領域モード
            this.txtImageInfoDisplay.FontWeight =
                (swImageInfoDisplayIsChecked == this.swImageInfoDisplay.IsChecked) ? FontWeights.Normal : FontWeights.UltraBold;
            //表示項目カラーモード
            this.textImageInfoDisplayColor.FontWeight =
                (cmbImageInfoDisplayColorSelectedIndex == this.cmbImageInfoDisplayColor.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;
            //AIプライバシーガードOff表示
            this.txtAiPrivacyGuardOffDisplay.FontWeight = ((radioAiPrivacyGuardOffDisplayIsChecked == this.radioAiPrivacyGuardOffDisplay.IsChecked) && (radioAiPrivacyGuardOffNotDisplayIsChecked == this.radioAiPrivacyGuardOffNotDisplay.IsChecked)) ? FontWeights.Normal : FontWeights.UltraBold;

            //フィッシュアイ表示デコードモード
            this.txtFishEye1PtzDecodeEnabled.FontWeight =
                (cmbFishEye1PtzDecodeEnabledSelectedIndex == this.cmbFishEye1PtzDecodeEnabled.SelectedIndex)
                    ? FontWeights.Normal
                    : FontWeights.UltraBold;

            // 画像の拡大を選択中バー幅に連動 非権限確認
            this.txtElZoomNoPermissionCheck.FontWeight = (swBtnElZoomNoPermissionCheckIsChecked == this.swBtnElZoomNoPermissionCheckView.IsChecked) 
                                                            ? FontWeights.Normal : FontWeights.UltraBold;

            // The overall flag is read back from the label weights set above, so a newly tracked
            // setting needs a baseline field set in KeepInitValue, a weight assignment above, a
            // reset in SettingUpdateCheckClear and a term here. A radio pair is bold when either
            // radio differs from its baseline.
            if (this.txtImageDisplayMethod.FontWeight == FontWeights.UltraBold ||
                this.txtFishEye.FontWeight == FontWeights.UltraBold ||
                this.txtFishEyeDecodeEnabled.FontWeight == FontWeights.UltraBold ||
                this.txtSmoothFastPlayMode.FontWeight == FontWeights.UltraBold ||
                this.txtSmoothFastPlaySkipMode.FontWeight == FontWeights.UltraBold ||
                this.txtBtnSmoothView.FontWeight == FontWeights.UltraBold ||
                this.txtBtnHalftone.FontWeight == FontWeights.UltraBold ||
                this.txtBtnFullrange.FontWeight == FontWeights.UltraBold ||
                this.txtBtnAudio.FontWeight == FontWeights.UltraBold ||
                this.textMicVolume.FontWeight == FontWeights.UltraBold ||
                this.txtradioGDI.FontWeight == FontWeights.UltraBold ||
                this.textDecodeMode.FontWeight == FontWeights.UltraBold ||
                this.textH265DecodeMode.FontWeight == FontWeights.UltraBold ||
                this.textHierarchy.FontWeight == FontWeights.UltraBold ||
                this.textCamSelectMode.FontWeight == FontWeights.UltraBold ||
                this.textSnapshot.FontWeight == FontWeights.UltraBold ||
                this.textMultiScreenPlayStream.FontWeight == FontWeights.UltraBold ||
                this.txtImageInfoDisplay.FontWeight == FontWeights.UltraBold ||
                this.textImageInfoDisplayColor.FontWeight == FontWeights.UltraBold ||
                this.txtAiPrivacyGuardOffDisplay.FontWeight == FontWeights.UltraBold||
                this.txtFishEye1PtzDecodeEnabled.FontWeight == FontWeights.UltraBold||
                this.txtElZoomNoPermissionCheck.FontWeight == FontWeights.UltraBold)
            {
                // Any single bold label is enough; for example, changing only the mic volume combo
                // sets the flag.
                bInitValue = true;
            }
            else
            {
                bInitValue = false;
            }
            // The notification is sent on every call, whether or not the flag changed, including
            // calls from KeepInitValue and from each change handler.
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }

        /// <summary>
        /// Event-handler signature wrapper, so control events can be routed straight to the
        /// parameterless CheckInitValue without a separate handler per control.
        /// </summary>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            CheckInitValue();
        }
        /// <summary>
        /// 半画素補間をチェックした時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void swBtnHalftone_Checked(object sender, RoutedEventArgs e)
        {
            // Start and end are logged at Info level around the whole handler, including when no
            // dialog is shown.
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "swBtnHalftone_Checked Start");
            SwitchButton switchButton = sender as SwitchButton;
            // The dialog appears only when this is swBtnHalftone turning on with the pointer over
            // it, so setting IsChecked during loading does not prompt.
            if (switchButton != null && switchButton.Name.Equals(this.swBtnHalftone.Name) && swBtnHalftone.IsChecked == true && swBtnHalftone.IsMouseOver == true)
            {
                ASMMessageBox modalWindow = new ASMMessageBox(SettingMessageResource.SW_MSG_TEXT_CHG_HALFTONE,
                    "",
                    System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Warning,
                    System.Windows.MessageBoxResult.Cancel, Window.GetWindow(this), false);

                modalWindow.ShowDialog();

                // Any result other than OK, including the default Cancel or closing the dialog,
                // turns the switch back off and marks the event handled.
                if (modalWindow.Result != MessageBoxResult.OK)
                {
                    swBtnHalftone.IsChecked = false;
                    e.Handled = true;
                }

            }
            // CheckInitValue runs in every case, so the label reflects the final state, including
            // a switch just turned back off.
            CheckInitValue();
            APLog.PrintEx("ASM300", APLog.LogLevel.Info, "swBtnHalftone_Checked End");
        }

        #endregion メンバー
    }
}
