using System;
using System.Collections.ObjectModel;
using System.Windows;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Account;

/* ----- アドレス数修正対応 Start V3.9.0  ----- */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System.Windows.Media;
using System.Threading;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
/* ----- アドレス数修正対応 End V3.9.0  ----- */

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// コントロールイベントクラス
    /// </summary>
    public class CommonControlEvent : WcfCall
    {
        /// <summary>
        /// 操作用変数データ
        /// </summary>
        public OperationContentData _G;

        /// <summary>
        /// SendMessage用のタイムアウト値
        /// </summary>
        public const int SEND_MESSAGE_TIMEOUT_TICK = 120000;

        /// <summary>
        /// posSearch
        /// </summary>
        public const string CATEGORY_TYPE_POS = "posSearch";

        /// <summary>
        /// 最大プロセス数
        /// </summary>
        public const int MAX_PROCESS = 4;

        /// <summary>
        /// 画面分割数
        /// </summary>
        public const int ONE_SCREEN = 1;
        public const int TWO_SCREEN = 2;
        public const int THREE_SCREEN = 3;
        public const int FOUR_SCREEN = 4;
        public const int FIVE_SCREEN = 5;
        public const int SIX_SCREEN = 6;
        public const int SEVEN_SCREEN = 7;
        public const int NINE_SCREEN = 9;
        public const int TEN_SCREEN = 10;
        public const int THIRTEEN_SCREEN = 13;
        public const int SIXTEEN_SCREEN = 16;
        public const int TWENTYFIVE_SCREEN = 25;
        public const int THRTYSIX_SCREEN = 36;
        public const int FORTYNINE_SCREEN = 49;
        /// <summary>
        /// Also the loop bound in `OneStrokePlay` and `OneStrokePlayForSearch`, which index
        /// `_G._areaInfo[0..63]` directly, so that array must hold at least 64 entries or those
        /// loops throw.
        /// </summary>
        public const int SIXTY_FOUR_SCREEN = 64;
        /// <summary>
        /// 301 and 302 are the same ids that `OperationLogWriterLap` passes to `GetAreaNo` for
        /// `AREA_3_A` and `AREA_3_B`, so they identify the two three-area layouts, not an area
        /// count.
        /// </summary>
        public const int THREE_A_SCREEN = 301;
        public const int THREE_B_SCREEN = 302;

        /// <summary>
        /// 顔画像しきい値
        /// </summary>
        public const float MIN_FACE_IMAGE_THRESHOLD = 0f;
        /// <summary>
        /// Declared bounds and default for the face-image score threshold. `FaceTrackEventHandler`
        /// compares scores with `_owner._commonData._faceImageThreshold`, not with these constants,
        /// so any clamping to this range happens where that field is set.
        /// </summary>
        public const float MAX_FACE_IMAGE_THRESHOLD = 3f;
        public const float DEFAULT_FACE_IMAGE_THRESHOLD = 0f;

        /// <summary>
        /// PlayNotify
        /// </summary>
        public const string COMMAND_TYPE_LIVE = "NW";

        /// <summary>
        /// EquipmentInfo
        /// </summary>
        public const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";

        /// <summary>
        /// CameraInfo
        /// </summary>
        public const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";

        /// <summary>
        /// CameraGroup
        /// </summary>
        public const string COMMAND_TYPE_CAMERAGROUP = "CameraGroup";

        /// <summary>
        /// SequenceList
        /// </summary>
        public const string COMMAND_TYPE_SEQUENCELIST = "SequenceList";

        /// <summary>
        /// Status
        /// </summary>
        public const string COMMAND_TYPE_STATUS = "Status";

        /// <summary>
        /// AlarmLog
        /// </summary>
        public const string COMMAND_TYPE_ALARMLOG = "AlarmLog";

        /// <summary>
        /// HardwareErrorLog
        /// </summary>
        public const string COMMAND_TYPE_HARDWAREERRORLOG = "HardwareErrorLog";

        /// <summary>
        /// NetworkErrorLog
        /// </summary>
        public const string COMMAND_TYPE_NETWORKERRORLOG = "NetworkErrorLog";

        /// <summary>
        /// AddLogInfo
        /// </summary>
        public const string COMMAND_TYPE_ADDLOGINFO = "AddLogInfo";

        /// <summary>
        /// ManualRecording
        /// </summary>
        public const string COMMAND_TYPE_MANUALRECORDING = "ManualRecording";

        /// <summary>
        /// Download
        /// </summary>
        public const string COMMAND_TYPE_DOWNLOAD = "Download";

        /// <summary>
        /// HttpDownload
        /// </summary>
        public const string COMMAND_TYPE_HTTP_DOWNLOAD = "HttpDownload";

        /// <summary>
        /// OperatingWindow
        /// </summary>
        public const string COMMAND_TYPE_OPERATINGWINDOW = "OperatingWindow";

        /// <summary>
        /// FaceOperation
        /// </summary>
        public const string CATEGORY_TYPE_FACEOPERATION = "faceOperation";

        /// <summary>
        /// extractionAudio
        /// </summary>
        public const string CATEGORY_TYPE_EXTRACTIONAUDIO = "extractionAudio";

        /// <summary>
        /// pcMor
        /// </summary>
        public const string CATEGORY_TYPE_PC_MOR = "pcMor";

        /// <summary>
        /// 知るゾーン
        /// </summary>
        public const string CATEGORY_TYPE_KNOWWHO = "particularPersonSearch";

        /// <summary>
        /// 待機
        /// </summary>
        public const int EQUIPMENT_ID_WAIT_PROC = 1;

        /// <summary>
        /// 再生
        /// </summary>
        public const string CATEGORY_TYPE_PLAY = "play";

        /// <summary>
        /// AUX番号
        /// </summary>
        public const int FIRST_AUX = 1;
        public const int SECOND_AUX = 2;
        public const int THIRD_AUX = 3;

        /// <summary>
        /// CU950からの操作ログ識別キー
        /// </summary>
        public const string OPE_LOG_CU_KEY = "__FOR_CU__";

        /// <summary>
        /// CU950からの操作ログ置換文字列
        /// </summary>
        public const string OPE_LOG_CU_REPLACE = "(CU)";
        #region メンバ変数
        /// <summary>
        /// サマータイム用の現在時刻オブジェクト
        /// </summary>
        public AsDateTime _CamDateTime = null;

        /// <summary>
        /// ディスプレイコントロールクラスオブジェクト
        /// </summary>
        public DisplayControl _displayControl;

        /// <summary>
        /// カメラコントロールクラスオブジェクト
        /// </summary>
        public CameraControl _cameraControl;

        /// <summary>
        /// ハードディスクコントロールクラスオブジェクト
        /// </summary>
        public HddControl _hddControl;

        /// <summary>
        /// SDコントロールクラスオブジェクト
        /// </summary>
        public SdControl _sdControl;

        /// <summary>
        /// CU950コントロールクラスオブジェクト
        /// </summary>
        public CU950Control _cu950Control;

        /// <summary>
        /// 見やすさ向上form
        /// </summary>
        public Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.VisibilityEnhancement _ieForm;

        /// <summary>
        /// 可変カメラ設定
        /// </summary>
        public MORControl _morControl;

        /// <summary>
        /// SD記録DST情報
        /// </summary>
        private int _sdDstType;

        /// <summary>
        /// IP再起動処理タイムアウト値
        /// </summary>
        public int _ipRestartProcTimeout = 120000;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonControlEvent()
            : base(null, null, null)
        {

        }


        /// <summary>
        /// XmlのInt値チェック
        /// </summary>
        /// <param name="xmlKeyName">XmlIni情報キー名</param>
        /// <returns>true:有効な値 false:無効な値</returns>
        public bool CheckXMLIntDataExist(string xmlKeyName)
        {
            // Gives true only when the key exists and its string value parses as an `Int32`. For
            // example "12" yields true, while "12.5", an empty string, a null value or
            // "3000000000" (beyond `Int32`) yield false, as does a missing key.
            bool ret = ConstantManager.Instance.CheckKey(xmlKeyName);
            if (ret == true)
            {
                string strValue = ConstantManager.Instance.GetAsString(xmlKeyName);
                int intValue = 0;
                // The parsed number is discarded. Callers that need the value read it again, for
                // example through `GetAsInt`.
                if (int.TryParse(strValue, out intValue) == true)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        #region コントロールイベント処理(WCFコールバック）
        /// <summary>
        /// データ保存スレッド
        /// </summary>
        /// <param name="dctImage">DCT画像</param>
        /// <param name="dctResult">DCT結果</param>
        /// <param name="regImage">登録顔画像</param>
        /// <param name="regResult">登録顔結果</param>
        /// <param name="faceCategory">カテゴリー</param>
        /// <param name="remarks">備考</param>
        /// <param name="areaName">エリア名</param>
        public void GetFaceThumbCompleted(System.Drawing.Image dctImage,
                                                 bool dctResult,
                                                 System.Drawing.Image regImage,
                                                 bool regResult,
                                                 string faceCategory,
                                                 string remarks,
                                                 string areaName)
        {
            // The update is queued with `BeginInvoke`, so this returns before the thumbnails are
            // set, and a failure inside the lambda only reaches the log.
            APLog.Print("CommonControlEvent", FW.APLogLib.APLog.LogLevel.Info, "GetFaceThumbCompleted()");

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // `Window.GetWindow` finds the window hosting `_owner`. If that window is not
                    // a `MasterWindow`, the `as` cast yields null and the thumbnails are skipped
                    // without an error.
                    MasterWindow parentWindow = Window.GetWindow(_owner) as MasterWindow;
                    if (parentWindow != null)
                    {
                        parentWindow.AlarmEventControl.SetDctAndRegFaceThumb(dctImage,
                                                                             dctResult,
                                                                             regImage,
                                                                             regResult,
                                                                             faceCategory,
                                                                             remarks,
                                                                             areaName);
                    }

                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// イベント【ビジビリティエンハンスメント】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnVisibilityEnhancement(object sender, ReturnEventArgs e)
        {
            // The whole handler runs on the `Dispatcher` because it shows modal message boxes and
            // changes toolbar state. The caller returns at once.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {

                    // Any result other than 0 and -6 disables saving and clears the enhancement
                    // panel before the error dialog is picked. The codes 0 and -6 leave the panel
                    // as it is.
                    if (e.ReturnInfo.ReturnValue != 0
                    && e.ReturnInfo.ReturnValue != -6)
                    {
                        _owner.visibilityEnhancementControl.ChangeSaveButtonEnable(false);
                        _owner.visibilityEnhancementControl.ClearVisibilityEnhancement();
                    }

                    // Maps the return code to one of six message/title pairs. Several codes share
                    // one pair: -50 and -52 both show ERR_03, and the -53 family (-53, -1053,
                    // -2053, -5053) shows ERR_05. Codes not listed, including 0 and -6, show
                    // nothing.
                    switch (e.ReturnInfo.ReturnValue)
                    {
                        // ビジビリティエンハンスメント無効エラー
                        case -1:
                            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_01, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_01, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;

                        // エラー（VMでストリーム情報を取得時に取得エラーとなった場合）
                        case -3:
                            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_02, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_02, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;

                        // 使用帯域幅が設定値を超えた場合
                        case -50:
                        case -52:
                            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_03, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_03, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;

                        // エラー（再生中の場合）【操作不可カメラ】
                        case -51:
                            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_04, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_04, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;

                        // カメラIDが異なる場合
                        case -53:
                        case -1053:
                        case -2053:
                        case -5053:
                            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_05, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_05, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;

                        // 異常
                        case -2:
                        case -4:
                        case -5:
                        case -10:
                        case -20:
                        case -22:
                        case -30:
                        case -40:
                        case -41:
                        case -60:
                        case -96:
                        case -97:
                        case -1010:
                        case -1020:
                        case -1021:
                        case -1022:
                        case -1054:
                        case -1060:
                        case -2010:
                        case -2020:
                        case -2021:
                        case -2022:
                        case -2054:
                        case -2060:
                        case -5010:
                        case -5020:
                        case -5021:
                        case -5022:
                        case -5054:
                        case -5060:
                            // This group covers every remaining listed failure code, so adding a
                            // new code here only changes which generic message appears. Unlisted
                            // codes fall through to default silently.
                            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_06, Properties.MainAPResource.COM_MSG_VISIBILITY_ENHANCEMENT_ERR_TITLE_06, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            break;
                        default:
                            break;
                    }

                    // Runs after every result, success included. Unless the stored previous
                    // enhancement selection equals 8, both cropping toolbar buttons end up
                    // disabled.
                    if (RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect != 8)
                    {
                        _owner.ToolbarCropping05.IsEnabled = false;
                        _owner.ToolbarCropping01.IsEnabled = false;
                    }
                    // Written at error level for every code, including 0.
                    APLog.Print("CommonControlEvent", APLog.LogLevel.Err, "ReturnEventHandler() VisibilityEnhancement ReturnValue = " + e.ReturnInfo.ReturnValue);

                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// イベント【カメラ撮影領域指定】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnMask(object sender, ReturnEventArgs e)
        {
            // Only logs the result. No UI or shared state changes for mask results.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Err, "ReturnEventHandler() Mask ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【音声集音】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnExtractionAudio(object sender, ReturnEventArgs e)
        {
            // Runs on the calling thread, with no `Dispatcher` hop. The mic setup controls are
            // enabled only for result 1 while `_currentState` is 0, or while it is 1 with
            // `_currentSpeed` 1. For example result 1, state 1, speed 2 disables them, and any
            // result other than 1 disables them too.
            if (e.ReturnInfo.ReturnValue == 1)
            {
                if (_owner._commonData._currentState == 0
                || (_owner._commonData._currentState == 1 && _owner._commonData._currentSpeed == 1))
                {
                    _owner.MicSetupControlEnable(true);
                }
                else
                {
                    _owner.MicSetupControlEnable(false);
                }
            }
            else
            {
                _owner.MicSetupControlEnable(false);
            }

            // Result 1 either forwards "1" to the live view when the mic settings panel is open,
            // or, when the icon is set to always show, recomputes the icon. Any other result
            // closes the mic setup panel, passing the original sender through.
            switch (e.ReturnInfo.ReturnValue)
            {
                case 1:
                    if (_owner.IsMicSettingOpen)
                    {
                        // The null-conditional chain means nothing is sent when `LiveIP_Assist` or
                        // its `WcfCtl` is null. The same holds for every `?.WcfCtl?.` call in this
                        // class.
                        LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.LiveIP, "1");
                    }
                    else if(_owner._commonData._exAudioIconAlwaysDispleayMode)
                    {
                        ChangeExtractionAudioIconDisplay();
                    }
                    break;

                default:
                    _owner.MicSetupPanelClose(sender, null);
                    break;
            }
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() ExtractionAudio ReturnValue = " + e.ReturnInfo.ReturnValue);

        }

        /// <summary>
        /// イベント【音声クリア】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnVoiceClear(object sender, ReturnEventArgs e)
        {
            // Values 0, 1 and 2 select the OFF, Low and High buttons on the UI thread. Other
            // values leave all three unchanged.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    switch (e.ReturnInfo.ReturnValue)
                    {
                        case 0:
                            _owner.VoiceClearOFFButton.IsChecked = true;
                            break;

                        case 1:
                            _owner.VoiceClearLowButton.IsChecked = true;
                            break;

                        case 2:
                            _owner.VoiceClearHighButton.IsChecked = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                }

            }));
            // This log line runs at once on the calling thread, usually before the queued button
            // update has happened.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() VoiceClear ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【タッチパネル】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnErrTouchPanel(object sender, ReturnEventArgs e)
        {
            // Shown synchronously with an empty title, so this handler blocks its thread until the
            // user closes the box, and the log follows afterwards.
            System.Windows.MessageBox.Show((Window)this, Properties.MainAPResource.COM_MSG_ERROR_TOUCH_PANEL, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            APLog.Print("CommonControlEvent", APLog.LogLevel.Err, "ReturnEventHandler() ErrTouchPanel ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【ノイズリダクション（CU9008用）】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnNoiseReduction(object sender, ReturnEventArgs e)
        {
            // Same mapping as voice clear: 0, 1 and 2 check the OFF, Low and High noise-reduction
            // buttons, and other values change nothing.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {

                    switch (e.ReturnInfo.ReturnValue)
                    {
                        case 0:
                            _owner.NoiseReductionOFFButton.IsChecked = true;
                            break;

                        case 1:
                            _owner.NoiseReductionLowButton.IsChecked = true;
                            break;

                        case 2:
                            _owner.NoiseReductionHighButton.IsChecked = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                }

            }));

            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() NoiseReduction ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【PC-SW備考7：マイク音量変化】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnMicVolume(object sender, ReturnEventArgs e)
        {
            // The cached volume is compared first, so repeated reports of the same value cause no
            // UI work. The cache is written here on the calling thread, while the slider is moved
            // later on the `Dispatcher` from the event's value rather than from the cache.
            if (_owner._commonData._micVolume != e.ReturnInfo.ReturnValue)
            {
                _owner._commonData._micVolume = e.ReturnInfo.ReturnValue;

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {

                        _owner.MicVolumeSlider.Value = e.ReturnInfo.ReturnValue;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                    }

                }));

            }
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() MicVolume ReturnValue = " + e.ReturnInfo.ReturnValue);
        }


        /// <summary>
        /// イベント【音声集音】音声集音有効時
        /// </summary>
        /// <param name="no">音声集音ボタン番号</param>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnExtractionAudio(int no, object sender, ReturnEventArgs e)
        {

            // Overload for the two-point audio buttons: `no` is 0 or 1 as chosen in
            // `ReturnEventHandlerWcf`. A result of 0 passes true to
            // `SetExtractionAudioControlState` and any other value false, the reverse of the
            // single-point handler where 1 means available. Nothing happens when `_owner` is null.
            if (_owner != null)
            {
                _owner.cameraControl.SetExtractionAudioControlState(no, e.ReturnInfo.ReturnValue == 0);
            }

            // Shares the MicVolume text with `ReturnMicVolume`, so log searches for this event
            // must use that text.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() MicVolume ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【フレーム操作解除】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnReleaseSelectFrameMoveMode(object sender, ReturnEventArgs e)
        {
            if (_owner != null)
            {
                // All three flags false clears the controller's selection mode when the live view
                // reports that frame-move mode has ended.
                _owner.cu950Control.CuController_selectModeChange(false, false, false);
            }

            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() ReleaseSelectFrameMoveMode ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【トリミング】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnCropping(object sender, ReturnEventArgs e)
        {
            // Cropping button state follows the code. 0 and 2 disable the buttons. 1 and 3 enable
            // them only when the POS search monitor is hidden and the selected area's icon type is
            // not "VI". 4 enables them only when the stored enhancement selection is 8. UI changes
            // are queued on the `Dispatcher`, while notifications and shared-state writes happen
            // at once on the calling thread.
            switch (e.ReturnInfo.ReturnValue)
            {
                case 0:
                case 2:
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            _owner.ToolbarCropping01.IsEnabled = false;
                            _owner.ToolbarCropping05.IsEnabled = false;
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }));
                    // Result 2 in single-area mode sends cropping value -1 for the selected area
                    // and then queues the layout error box. In other modes result 2 only disables
                    // the buttons.
                    if (e.ReturnInfo.ReturnValue == 2
                    && _owner._commonData._areaMode == AreaModeType.AREA_1)
                    {
                        LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.LiveIp, (-1).ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                System.Windows.MessageBox.Show(Properties.MainAPResource.COM_MSG_ERROR_CROPPING_LAYOUT, Properties.MainAPResource.MF_MSG_CROPPING_LAYOUT_ERROR_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        }));
                    }
                    break;

                case 1:
                    // 有効状態（対象外以外）
                    if (_owner._commonData._isPOSSearchMonitorDisplay == false
                    && _owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.iconType != "VI")
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.ToolbarCropping01.IsEnabled = true;
                                _owner.ToolbarCropping05.IsEnabled = true;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        }));

                        // In single-area mode with enhancement selection 8, the camera's stored
                        // cropping type is looked up and mapped 0→1M 4:3, 1→2M 16:9, anything
                        // else→off. When the lookup returns false, `_croppingMode` keeps its
                        // earlier value, and the current mode is sent either way.
                        if (_owner._commonData._areaMode == AreaModeType.AREA_1
                        && RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect == 8)
                        {
                            int CroppingType = -1;
                            if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.cameraID, ref CroppingType))
                            {

                                switch (CroppingType)
                                {
                                    case 0:
                                        _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_1M_4_3;
                                        break;
                                    case 1:
                                        _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_2M_16_9;
                                        break;
                                    default:
                                        _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_OFF;

                                        break;

                                }
                            }

                            LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.LiveIp, ((int)_owner._commonData._croppingMode).ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
                        }
                    }
                    else
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.ToolbarCropping01.IsEnabled = false;
                                _owner.ToolbarCropping05.IsEnabled = false;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        }));
                    }

                    break;

                case 3:
                    if (_owner._commonData._isPOSSearchMonitorDisplay == false
                    && _owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.iconType != "VI")
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.ToolbarCropping01.IsEnabled = true;
                                _owner.ToolbarCropping05.IsEnabled = true;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }

                        }));

                        // `CroppingType` starts at off and is overwritten by whatever the lookup
                        // returns. That value is saved back for the camera, while `_croppingMode`
                        // and the notification are forced to off, so only the display mode is
                        // reset.
                        int CroppingType = (int)CroppingComponent.CroppingType.CROPPING_TYPE_OFF;
                        Asx.Logic.AsDB.CroppingResolution cr = new Asx.Logic.AsDB.CroppingResolution();
                        ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.cameraID, ref CroppingType);
                        _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_OFF;
                        LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.LiveIp, ((int)_owner._commonData._croppingMode).ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
                        ASDBRemoteObjectWrapper.SetCroppingType(new Asx.Logic.DataModel.OperationDataModel.CroppingResolutionModel() { CameraID = _owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.cameraID, CroppingType = CroppingType });
                    }
                    else
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.ToolbarCropping01.IsEnabled = false;
                                _owner.ToolbarCropping05.IsEnabled = false;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }

                        }));
                    }
                    break;

                case 4:
                    // Result 4 only enables the buttons; it never disables them here, and the
                    // common check below can still disable them afterwards.
                    if (RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect == 8)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner.ToolbarCropping01.IsEnabled = true;
                                _owner.ToolbarCropping05.IsEnabled = true;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }

                        }));
                    }
                    break;

            }
            // Applied after every code. When the enhancement selection is not 8, or PC MOR
            // checking is on and PC MOR is enabled for the selected camera, the buttons are
            // disabled. This is queued after any enabling action above, and the `Dispatcher` runs
            // same-priority items in order, so the disable wins when both run.
            if (RegistryAssistant.Instance.OpeData.VisibilityEnhancementPrevSelect != 8
            || (_owner._commonData._pcMorCheckFlag && PCMORComponent.Instance.GetPCMOREnable(_owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.cameraID)))
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.ToolbarCropping01.IsEnabled = false;
                        _owner.ToolbarCropping05.IsEnabled = false;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                    }

                }));
            }
            // Only with the ENHANCE licence option: enhancement is enabled while
            // `_judgeCroppingMode` is -1 and disabled for any other value. Without the option the
            // enhancement state is left untouched.
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ENHANCE))
            {
                if (_owner._commonData._judgeCroppingMode == -1)
                {
                    _owner.commonControl.ChangeEnhancementEnable(true, _owner._commonData._areaMode, _owner._commonData._selectArea);
                }
                else
                {
                    _owner.commonControl.ChangeEnhancementEnable(false, _owner._commonData._areaMode, _owner._commonData._selectArea);
                }

            }

            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() Cropping ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【現在トリミング枠表示モード】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnCroppingRectDisplayMode(object sender, ReturnEventArgs e)
        {
            // `Convert.ToBoolean` on an integer is false only for 0, so any non-zero code turns
            // the cropping frame on. The value is stored in shared data and in the saved settings
            // before the menu is updated.
            bool cropRectDispMode = Convert.ToBoolean(e.ReturnInfo.ReturnValue);

            _owner._commonData._croppingRectDisplayMode = cropRectDispMode;
            RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode = cropRectDispMode;
            // `Invoke`, unlike the `BeginInvoke` used elsewhere, blocks this thread until the menu
            // check box has been set.
            this.Dispatcher.Invoke(new Action(() =>
            {
                ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayCroppingFrame.IsChecked = cropRectDispMode;
            }));
        }

        private void ReturnChangeCroppingType(object sender, ReturnEventArgs e)
        {
            // Saves the reported type for the camera shown in the event's first area number. It
            // reads that camera from `_G`, and `AreaNo` must hold at least one element or the
            // index throws.
            int CroppingType = Convert.ToInt32(e.ReturnInfo.ReturnValue);
            int areaNo = e.ReturnInfo.AreaNo[0];
            ASDBRemoteObjectWrapper.SetCroppingType(new Asx.Logic.DataModel.OperationDataModel.CroppingResolutionModel() { CameraID = _G._areaInfo[areaNo].imageInfo.cameraID, CroppingType = CroppingType });
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() CroppingType ReturnValue = " + e.ReturnInfo.ReturnValue);
        }

        /// <summary>
        /// イベント【可変カメラ設定（無効状態分）】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnActiveXStatePcMor(object sender, ReturnEventArgs e)
        {
            // `PrevAreaMode` is saved before the flag changes and written back afterwards, so the
            // layout a double-click returns to is the same as before this event.
            var displayMode = _displayControl.PrevAreaMode;
            _owner._commonData._morStateExec = true;
            _owner._commonData._morStateExec = false;
            _displayControl.PrevAreaMode = displayMode;
        }

        /// <summary>
        /// イベント【レンズ歪み機能有効状態】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnFishEyeMode(object sender, ReturnEventArgs e)
        {
            // Stores the reported lens-distortion state, then lets `morControl` recompute which PC
            // MOR menu items are enabled from it.
            _owner._commonData._fishEyeMode = e.ReturnInfo.ReturnValue;
            _owner.morControl.SetPCMORMenuEnable();
        }

        /// <summary>
        /// イベント【クリア】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnClearArea(object sender, ReturnEventArgs e)
        {
            // The areas are cleared for every result except 2 in single-area mode. That
            // combination keeps the camera on screen and only shows the resolution message.
            int[] areaNo = e.ReturnInfo.AreaNo;
            AreaModeType areamode = _owner._commonData._areaMode;

            if (e.ReturnInfo.ReturnValue != 2
                   || areamode != AreaModeType.AREA_1)
            {
                SpecificAreaClear(areaNo);
            }
            switch (e.ReturnInfo.ReturnValue)
            {
                case 0:
                    // Each result code has its own slot in `_morErrorMessageDisplayEnable` (index
                    // 0, 1 or 2). The slot is checked before queueing, set while the modal box is
                    // open and cleared after it closes, so further events of that kind arriving
                    // meanwhile do not stack more boxes.
                    if (_owner._commonData._morErrorMessageDisplayEnable[0] == false)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner._commonData._morErrorMessageDisplayEnable[0] = true;
                                System.Windows.MessageBox.Show(Properties.MainAPResource.COM_MSG_ERROR_PC_MOR_SET, Properties.MainAPResource.MF_MSG_PC_MOR_SET_ERROR_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                _owner._commonData._morErrorMessageDisplayEnable[0] = false;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }

                        }));
                    }
                    break;

                case 1:

                    if (_owner._commonData._morErrorMessageDisplayEnable[1] == false)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                _owner._commonData._morErrorMessageDisplayEnable[1] = true;
                                System.Windows.MessageBox.Show(Properties.MainAPResource.COM_MSG_ERROR_PC_MOR_IMAGEFORMAT, Properties.MainAPResource.MF_MSG_PC_MOR_IMAGEFORMAT_ERROR_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                _owner._commonData._morErrorMessageDisplayEnable[1] = false;
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                            }

                        }));
                    }
                    break;

                case 2:

                    if (_owner._commonData._morErrorMessageDisplayEnable[2] == false)
                    {
                        // Result 2 chooses the one-area or multi-area message by the mode read at
                        // the start of this handler, not by the mode at display time.
                        if (areamode == AreaModeType.AREA_1)
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                try
                                {
                                    _owner._commonData._morErrorMessageDisplayEnable[2] = true;
                                    System.Windows.MessageBox.Show(Properties.MainAPResource.COM_MSG_ERROR_PC_MOR_ONE_AREA_RESOLUTION, Properties.MainAPResource.MF_MSG_PC_MOR_IMAGEFORMAT_ERROR_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    _owner._commonData._morErrorMessageDisplayEnable[2] = false;
                                }
                                catch (Exception ex)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                                }

                            }));
                        }
                        else
                        {
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                try
                                {
                                    _owner._commonData._morErrorMessageDisplayEnable[2] = true;
                                    System.Windows.MessageBox.Show(Properties.MainAPResource.COM_MSG_ERROR_PC_MOR_MULTI_AREA_RESOLUTION, Properties.MainAPResource.MF_MSG_PC_MOR_IMAGEFORMAT_ERROR_TITLE, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    _owner._commonData._morErrorMessageDisplayEnable[2] = false;
                                }
                                catch (Exception ex)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                                }

                            }));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// イベント【ドラッグ＆ドロップ】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnDragDropDropSwap(object sender, ReturnEventArgs e)
        {
            // Only the OPE tab handles drag and drop; other tabs log the event and return.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() DragDrop Position = " + e.ReturnInfo.ReturnValue + ", LiveIP = " + e.ReturnInfo.LiveIP);
            if (_owner.TabName != TabItems.ItemContents.OperationContent.TabNameType.OPE)
            {
                return;
            }

            // `ReturnValue` is a position local to the reporting live view. In the 24- and 36-area
            // layouts it is shifted by a per-view offset (3, 24, 27) to get the global area index,
            // for example `AREA_24`, `LiveIP` 2, position 1 gives area 25. The Mix layouts use
            // offsets 4, 32 and 36, so `LiveIP` 3, position 0 gives 36. Other layouts, and
            // `LiveIP` values outside 0–3, keep the position unchanged.
            int position = e.ReturnInfo.ReturnValue;
            AreaModeType areamode = _owner._commonData._areaMode;
            switch (areamode)
            {
                case AreaModeType.AREA_24:
                case AreaModeType.AREA_36:
                    switch (e.ReturnInfo.LiveIP)
                    {
                        case 0:
                            break;
                        case 1:
                            position += 3;
                            break;
                        case 2:
                            position += 24;
                            break;
                        case 3:
                            position += 27;
                            break;
                    }
                    break;

                case AreaModeType.AREA_24_Mix:
                case AreaModeType.AREA_36_Mix:

                    switch (e.ReturnInfo.LiveIP)
                    {
                        case 0:
                            break;
                        case 1:
                            position += 4;
                            break;
                        case 2:
                            position += 32;
                            break;
                        case 3:
                            position += 36;
                            break;
                    }
                    break;
            }
            // A drop starts live video for the dragged equipment at that area. Swap, the only
            // other type routed here, exchanges the contents of areas instead.
            if (e.ReturnInfo.Type == CommonDefine.MODULE_DND_RET_STATUS_DROP)
            {
                _displayControl.StartLiveForEquipmentAndPosition(e.ReturnInfo.Equipment, position, ConstantManager.CallControls.LiveIP, false);
            }
            else
            {
                _displayControl.StartLiveForSwap(e.ReturnInfo.Equipment, position, ConstantManager.CallControls.LiveIP);
            }
        }

        /// <summary>
        /// イベント【ダブルクリック】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">コントロールイベント</param>
        private void ReturnDoubleClick(object sender, ReturnEventArgs e)
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler() DoubleClick Position = " + e.ReturnInfo.ReturnValue);
            // The toggle runs on the `Dispatcher`. It acts only on the OPE tab, when `Lineup` is
            // 300 and the main window is not fullscreen.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Records whether a layout switch was started. When none was (wrong tab, another
                // lineup, or the fullscreen return), the finally block calls
                // `ReleaseExclusionControl` for LiveIP itself, because no switch will be made on
                // this path.
                bool ExclusionControlGet = false;
                try
                {
                    if (_owner.TabName == TabItems.ItemContents.OperationContent.TabNameType.OPE && (int)ConstantManager.Lineup == 300)
                    {
                        //フルスクリーン画面に表示中は動作しないように
                        if (((MasterWindow)(System.Windows.Application.Current.MainWindow)).IsFullscreenMode)
                        {
                            return;
                        }

                        // From any multi-area layout, the first double-click logs the operation
                        // and switches to `AREA_1`. The layout in use before is then written to
                        // `PrevAreaMode`, so the next double-click in `AREA_1` returns to it.
                        if (_owner._commonData._areaMode != AreaModeType.AREA_1)
                        {
                            OperationLogWriterLap("OPE_LOG_SINGLESCREEN_DOUBLE_CLICK", false, false, false, _G, false);
                            AreaModeType oldDisplayMode = _owner._commonData._areaMode;
                            _displayControl.mnuStrokesSwitch(AreaModeType.AREA_1, ConstantManager.CallControls.LiveIP, false, false);
                            _displayControl.PrevAreaMode = oldDisplayMode; //直前の表示モード

                        }
                        else
                        {
                            _displayControl.mnuStrokesSwitch(_displayControl.PrevAreaMode, ConstantManager.CallControls.LiveIP, true, false);
                        }
                        ExclusionControlGet = true;
                    }
                }
                finally
                {
                    if (!ExclusionControlGet)
                    {
                        Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl.ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.LiveIP, _owner);
                    }
                }
            }));
        }

        #endregion

        #region WCFコールバックデータ受け取りハンドラ

        /// <summary>
        /// イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">リターンイベント</param>
        public void ReturnEventHandlerWcf(object sender, ReturnEventArgs e)
        {
            // Single entry point for live-view return events. It routes by `ReturnInfo.Type` to
            // exactly one handler, and types not listed are only logged. Drop and swap share one
            // handler that tells them apart by the same `Type`, and the two two-point audio
            // results map to button index 0 and 1.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "ReturnEventHandler()");
            switch (e.ReturnInfo.Type)
            {
                case CommonDefine.MODULE_ENHANCE_RET_STATUS_ENHANCE:
                    ReturnVisibilityEnhancement(sender, e);
                    break;

                case CommonDefine.MODULE_MASK_RET_STATUS_MASK:
                    ReturnMask(sender, e);
                    break;

                case CommonDefine.MODULE_EXTRACTIONAUDIO_RET_STATUS_LIVE:
                    ReturnExtractionAudio(sender, e);
                    break;

                case CommonDefine.MODULE_VOICECLEAR_RET_STATUS_VOICECLEAR:
                    ReturnVoiceClear(sender, e);
                    break;

                case CommonDefine.MODULE_ERRTOUCHPANEL_RET_STATUS_TOUCHPANEL:
                    ReturnErrTouchPanel(sender, e);
                    break;

                case CommonDefine.MODULE_NOISEREDUCTION_RET_STATUS_NOISEREDUCTION:
                    ReturnNoiseReduction(sender, e);
                    break;

                case CommonDefine.MODULE_VOLUME_RET_VOLUME_VALUE:
                    ReturnMicVolume(sender, e);
                    break;

                case CommonDefine.MODULE_CROPPING_RET_STATUS_CROPPING:
                    ReturnCropping(sender, e);
                    break;

                case CommonDefine.MODULE_CROPPING_RET_RECT_MODE:
                    ReturnCroppingRectDisplayMode(sender, e);
                    break;
                case CommonDefine.MODULE_CROPPING_RET_CHANGE_CROPPING_TYPE:
                    ReturnChangeCroppingType(sender, e);
                    break;

                case CommonDefine.MODULE_ACTIVEXSTATE_RET_STATUS_PCMOR:
                    ReturnActiveXStatePcMor(sender, e);
                    break;

                case CommonDefine.MODULE_ISIF_RET_FISHEYEMODE:
                    ReturnFishEyeMode(sender, e);
                    break;

                case CommonDefine.MODULE_CLEARAREA_RET_CLEARAREA_CHENGE:
                    ReturnClearArea(sender, e);
                    break;

                case CommonDefine.MODULE_DND_RET_STATUS_DROP:
                case CommonDefine.MODULE_DND_RET_STATUS_SWAP:
                    ReturnDragDropDropSwap(sender, e);
                    break;

                case CommonDefine.MODULE_LBTNDOUBLECLICK_RET_POSITION:
                    ReturnDoubleClick(sender, e);
                    break;
                // 切替02
                case CommonDefine.MODULE_2POINTEXTRACTIONAUDIO_RET_STATUS_LIVE_1:
                    ReturnExtractionAudio(0, sender, e);
                    break;

                case CommonDefine.MODULE_2POINTEXTRACTIONAUDIO_RET_STATUS_LIVE_2:
                    ReturnExtractionAudio(1, sender, e);
                    break;
                case CommonDefine.MODULE_RELEASE_SELECTFRAMEMOVEMODE:
                    ReturnReleaseSelectFrameMoveMode(sender, e);
                    break;
            }
        }

        /// <summary>
        /// トリミング操作用
        /// </summary>
        /// <remarks>トリミング設定／解除ボタンクリック時のイベント処理</remarks>
        /// <param name="cu">CU950からの呼出時＝true</param>
        public void tbrCroppingArea_ClickWcf(object sender, EventArgs e, bool cu = false)
        {
            // Cropping button handler. `DisplayMode` is read before any layout change, so the
            // 26/27 choice below reflects the state when the button was pressed.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "tbrCroppingArea_Click()");
            int wkDc = _displayControl.DisplayMode;

            bool oldSelectMode = false;
            // From a multi-area layout the screen first switches to `AREA_1` through the Main call
            // path. In that case the immediate cropping notification is skipped, and only the
            // deferred callback sends it. Already in `AREA_1`, only the control timer is stopped
            // and the notification is sent at once.
            if (_owner._commonData._areaMode != AreaModeType.AREA_1)
            {
                oldSelectMode = true;
                _displayControl.mnuStrokesSwitch(AreaModeType.AREA_1, ConstantManager.CallControls.Main, true, false);

                _displayControl.imageArea_AreaModeChange(_owner._commonData._areaMode, ConstantManager.CallControls.Main);
            }
            else
            {
                _displayControl.StopControlTimer();
            }

            // Display mode 26 selects 1M 4:3 and 27 selects 2M 16:9. Any other mode turns cropping
            // off.
            switch (wkDc)
            {
                case 26:
                    _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_1M_4_3;
                    break;

                case 27:
                    _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_2M_16_9;
                    break;

                default:
                    _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_OFF;
                    break;
            }
            if (oldSelectMode == false)
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.CroppingNty, Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.LiveIp, ((int)_owner._commonData._croppingMode).ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
            }
            // The camera ID and cropping type are copied into locals, so the callback sends the
            // values from the time of the click even if shared data changes before it runs.
            int cameraID = _owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.cameraID;
            int croppingType = (int)_owner._commonData._croppingMode;
            //トリミングの切替と、拡張強化を枠カメラ操作で変えた場合、こちらと並列で制御が走るため、状態が不整合になることがある。以前のコードを移動
            Action callBack = () =>
            {
                // When invoked, the callback posts to the owner's `Dispatcher` and sends
                // "cameraID,croppingType" with the `LiveIpAndMtoB` area type, for example "105,1"
                // for camera 105. With a type other than -1 and the ENHANCE option, enhancement is
                // disabled, and `_croppingMode` is then set back to the captured type.
                _owner.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        WcfCtlCall(LiveIP_Assist.WcfCtl.CroppingNty, Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.LiveIpAndMtoB, cameraID.ToString() + "," + croppingType.ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
                        //選択カメラが何らかの理由でトリミング対象外になった場合にCR強化のメニュー状態をリセットする
                        if (croppingType != -1 && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ENHANCE))
                        {
                            _owner.commonControl.ChangeEnhancementEnable(false, _owner._commonData._areaMode, _owner._commonData._selectArea);
                        }
                        _owner._commonData._croppingMode = (CroppingComponent.CroppingType)croppingType;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                    }

                }));
            };

            // The callback is only handed to the live-view wrapper here; when it runs is decided
            // by `SetAction`'s owner, not by this method.
            LiveIP_Assist?.WcfCtl?.SetAction(callBack);
            // Only modes 26 and 27 produce an operation log. The CU key suffix marks calls that
            // arrived through the `cu` path, and the log records equipment and camera of the
            // selected area.
            switch (wkDc)
            {
                case 26:
                    OperationLogWriterLap("OPE_LOG_FIVE_CROPPING" + (cu ? OPE_LOG_CU_KEY : ""), true, true, false, _owner._commonData);
                    break;

                case 27:
                    OperationLogWriterLap("OPE_LOG_ONE_CROPPING" + (cu ? OPE_LOG_CU_KEY : ""), true, true, false, _owner._commonData);
                    break;
            }
        }

        /// <summary>
        /// 拡声操作用
        /// </summary>
        /// <remarks>拡声ボタンクリック時のイベント処理</remarks>
        public void picMicReturn_MouseClickWcf(object sender, System.Windows.Input.MouseEventArgs e)
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "picMicReturn_MouseClickWcf()");

            Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData extData = new Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData();
            // Closing the mic panel sends "0", or "2" when the audio icon is set to always show.
            if (!_owner._commonData._exAudioIconAlwaysDispleayMode)
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.ExtractionAudioNty, Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.LiveIP, "0");
            }
            else
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.ExtractionAudioNty, Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.LiveIP, "2");
            }
            // Page 2 restores one panel arrangement and every other page the other. The page is
            // then reset to 0, and the icon display is recomputed for the current state.
            if (_owner._commonData.cameraControlPanelPage == 2)
            {
                _owner.ChangeOperationPanelVisible(true, false, true);
            }
            else
            {
                _owner.ChangeOperationPanelVisible(false, true, true);
            }

            _owner._commonData.cameraControlPanelPage = 0;
            ChangeExtractionAudioIconDisplay();

        }

        /// <summary>
        /// 知るゾーン操作用
        /// </summary>
        /// <remarks>KNOW-WHO画面（FaceMatching画面）の映像制御イベント処理</remarks>
        /// <param name="e">制御イベントの値。</param>
        public void FaceMatchingForm_VideoControlWcf(object sender, ASM970.control.GUI.FMPanel.FaceMatching.Pages.clsVideoControlEventArgs e)
        {
            // Looks up the requested camera by equipment ID and GUID across all face-matching
            // servers, fills an `ImageInfo` for it and starts one-stroke playback. Any exception
            // is swallowed and only logged.
            bool fFindCamFlg = false;
            ImageAreaUC.ImageInfo imageInfo = new Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo();
            try
            {
                Asx.Gui.GuiLib.OperationLogWriter.Write("OPE_LOG_FACEMATCHING_CLICK_PLAY", 0, 0, "OPE_LOG_FORMNAME_FACEWINDOW");
                APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                    "FaceMatchingForm_VideoControl()\r\nStackTrace=\r\n" + Environment.StackTrace +
                    "\r\nEquipmentId=" + e.EquipmentId.ToString() +
                    "\r\nGuid=" + e.GuId +
                    "\r\nPlayTime=" + e.PlayTime.ToString() +
                    "\r\nCamId=" + e.CamId +
                    "\r\n"
                    );

                // The inner break leaves only the camera loop. The server loop keeps scanning, so
                // a later server with the same equipment ID and a matching GUID overwrites
                // `imageInfo`.
                foreach (FMServerDataManager.FMSERVER_INFO_INTERFACE server in FMServerDataManager.Instance.GetFMServerInfo())
                {
                    if (e.EquipmentId == server.EquipmentID)
                    {
                        //カメラ情報取得
                        foreach (FMServerDataManager.FMSERVER_CAM_INFO_INTERFACE cam in FMServerDataManager.Instance.GetFMServerCameraInfo(server.EquipmentID))
                        {
                            if (e.GuId == cam.GUID)
                            {
                                imageInfo.equipmentID = cam.EquipmentID;
                                imageInfo.equipmentName = cam.EquipmentName;
                                imageInfo.equipmentType = cam.EquipmentType;
                                imageInfo.cameraCH = cam.ChannelID;
                                imageInfo.cameraID = cam.CameraID;
                                imageInfo.cameraName = cam.CameraName;
                                imageInfo.type = COMMAND_TYPE_LIVE;
                                imageInfo.iconType = FW.Equipments.EquipmentManager.Instance.GetInfo(cam.EquipmentID, "IconType", null);
                                imageInfo.additionImageInfo.alarmMessage = string.Empty;
                                imageInfo.getTarget = 0;
                                fFindCamFlg = true;
                                break;
                            }
                        }
                    }
                }

                if (fFindCamFlg)
                {
                    // Only recorders can be played back here. Other equipment types show a message
                    // box and return without touching the screen.
                    if (imageInfo.equipmentType != TreeNodeManager.TREE_RECORDER)
                    {
                        APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                            "FaceMatchingForm_VideoControl() ★再生失敗(レコーダーでない)");
                        MessageBox.Show(Properties.MainAPResource.COM_MSG_NOT_RECORDER, Properties.MainAPResource.COM_MSG_NOT_RECORDER_TITLE);
                        return;
                    }

                    AsDateTime playTimeAs = null;
                    DateTime playTimeNew = DateTime.Now;
                    if (e.PlayTime != null)
                    {
                        // `FaceMatchingPrePlayTime` seconds are subtracted from the requested
                        // time, and values below 0 or above 86400 fall back to 5. Example: play
                        // time 10:00:00 with a setting of 8 starts at 09:59:52.
                        int wk = ConstantManager.Instance.GetAsInt("FaceMatchingPrePlayTime");
                        if (wk < 0 || wk > 86400)
                        {
                            APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                                "FaceMatchingForm_VideoControl() ★再生開始時間範囲外エラー");
                            wk = 5;
                        }
                        playTimeNew = (DateTime)e.PlayTime;
                        playTimeNew = playTimeNew.AddSeconds(wk * (-1));

                        // The shifted local time is converted using the equipment's time settings.
                        // A null result is only logged.
                        playTimeAs = FW.Equipments.EquipmentManager.ToAsDateTime(imageInfo.equipmentID, playTimeNew);

                        if (playTimeAs == null)
                        {
                            APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                                "FaceMatchingForm_VideoControl()  ★サマータイム取得失敗" +
                                " dtTemp = " + playTimeNew.ToString() +
                                " equipmentID = " + imageInfo.equipmentID.ToString());
                        }
                    }
                    else
                    {
                        // Without a play time, playback starts from the current local time,
                        // wrapped without equipment-specific conversion.
                        playTimeAs = new AsDateTime(playTimeNew);
                    }


                    // Area image notifications are turned off before the playback switch and
                    // turned back on once `OneStrokePlay` returns.
                    LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                    // 再生モードに移行
                    OneStrokePlay(imageInfo, playTimeAs, SdSearchStatus.LiveIP, 0);

                    LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

                }
                else
                {
                    APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                            "FaceMatchingForm_VideoControl() ★再生失敗(該当カメラ無し)");
                }
            }
            catch
            {
                APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                        "FaceMatchingForm_VideoControl() ★再生失敗(例外発生)");
            }

        }



        /// <summary>
        /// FMWindow_ClosedWcf【FMウィンドウが閉じられたとき】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント情報</param>
        private void FMWindow_ClosedWcf(object sender, EventArgs e)
        {
            // Marks the face-matching window as hidden, so `FM_Show` creates or re-shows it next
            // time.
            _owner._commonData._bFMWinShow = false;
        }

        /// <summary>
        /// EVモードsettingに依存する処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント情報</param>
        public void mnuEvMode_CheckedChangedWcf(object sender, System.EventArgs e)
        {
            // Turns noise reduction on, restarts every area with the current play state and
            // re-enables area images, in that order. `SetEvMode` and `ResetEvMode` call this with
            // null arguments.
            LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.NoiceReduction, "1");
            LiveIP_Assist?.WcfCtl?.RestartAllAreaNty((int)_owner._commonData.PlayState);
            LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
        }

        /// <summary>
        /// 拡声アイコン表示状態変更
        /// </summary>
        /// <remarks>
        /// 常時 RealTime STOP SLOW
        /// </remarks>
        private void ChangeExtractionAudioIconDisplay()
        {
            // Acts only when the icon is set to always show and the mic settings panel is closed.
            // State 0, or state 1 at speed 1, sends "2". Any other state sends "3" followed by
            // "0", in that order.
            if (_owner._commonData._exAudioIconAlwaysDispleayMode == true
            && !_owner.IsMicSettingOpen)
            {
                if (_owner._commonData._currentState == 0
               || (_owner._commonData._currentState == 1 && _owner._commonData._currentSpeed == 1))
                {
                    LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.LiveIP, "2");
                }
                else
                {
                    LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.LiveIP, "3");
                    LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.LiveIP, "0");
                }
            }
        }

        /// <summary>
        /// 指定エリアのクリア
        /// </summary>
        /// <param name="areaNo">指定エリア</param>
        public void SpecificAreaClear(int[] areaNo, bool exFlg = false)
        {
            // Clears the listed areas back to an empty live state. `DisposeDataMode` is raised on
            // the controller event manager at the start and lowered at the very end.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "SpecificAreaClear()");

            _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
            // 指定エリアのタイマーを停止する
            _displayControl.StopControlTimer();

            // Search-play audio is silenced and cropping value 0 is sent with the `Default` type
            // before any area is touched.
            LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.SearchPlay, "0");

            LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.Default, 0.ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
            _owner._commonData._lastGroupID = 0;
            // Camera control panel pages 2 and 3 are closed first through
            // `picMicReturn_MouseClick`.
            if (_owner._commonData.cameraControlPanelPage == 2
            || _owner._commonData.cameraControlPanelPage == 3)
            {
                _owner.commonControl.picMicReturn_MouseClick(null, null);
            }
            // An empty array skips the loop, but the notifications, timeline refetch and
            // play-state reset after it still run.
            foreach (int area in areaNo)
            {
                // In `AREA_1` with cropping active, cropping is turned off when the camera of
                // `_G`'s selected area has a stored type. The type read is then saved for the
                // camera of the area being cleared.
                if (_owner._commonData._areaMode == AreaModeType.AREA_1
                && _owner._commonData._croppingMode != CroppingComponent.CroppingType.CROPPING_TYPE_OFF)
                {
                    int type = (int)CroppingComponent.CroppingType.CROPPING_TYPE_OFF;
                    if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_G._areaInfo[_G._selectArea].imageInfo.cameraID, ref type))
                    {
                        _owner._commonData._croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_OFF;
                        LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.LiveIp, ((int)_owner._commonData._croppingMode).ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);
                        ASDBRemoteObjectWrapper.SetCroppingType(new Asx.Logic.DataModel.OperationDataModel.CroppingResolutionModel() { CameraID = _owner._commonData._areaInfo[area].imageInfo.cameraID, CroppingType = type });
                    }
                }
                // 拡声機能のOFF
                LiveIP_Assist?.WcfCtl?.FisheyeCtlNty(Asx.Logic.WcfLiveIP.Server.Data.SvFisheyeCtlNtyData.FisheyeCtlDataType.NoiceReuction, 0, 0);

                // `exFlg` sends a search-mode clear that also carries `_G`'s area mode; otherwise
                // a plain clear of the area number is sent.
                if (exFlg)
                {
                    LiveIP_Assist?.WcfCtl?.AreaClearSearchNty((int)_G._areaMode, area);
                }
                else
                {
                    // エリア上のカメラ情報をクリアする
                    LiveIP_Assist?.WcfCtl?.AreaClearNty(area);
                }
                // Resets the area's camera slot to the empty values `OneStrokePlay` uses for
                // unselected areas, except that `type` becomes an empty string instead of
                // `COMMAND_TYPE_LIVE`.
                _owner._commonData._areaInfo[area].imageInfo.equipmentID = 0;
                _owner._commonData._areaInfo[area].imageInfo.equipmentName = string.Empty;
                _owner._commonData._areaInfo[area].imageInfo.equipmentType = 0;
                _owner._commonData._areaInfo[area].imageInfo.cameraID = 0;
                _owner._commonData._areaInfo[area].imageInfo.cameraName = string.Empty;
                _owner._commonData._areaInfo[area].imageInfo.cameraCH = 0;
                _owner._commonData._areaInfo[area].imageInfo.getTarget = 0;
                _owner._commonData._areaInfo[area].imageInfo.iconType = string.Empty;
                _owner._commonData._areaInfo[area].imageInfo.type = string.Empty;
                _owner._commonData._areaInfo[area].imageInfo.additionImageInfo.alarmMessage = string.Empty;
            }

            //CU950表示情報消途
            _owner.cu950Control.cu950ControllerEventManager.Clear();

            Thread wkThread = new Thread(new ThreadStart(delegate
            {
            }));
            wkThread.Start();

            // After clearing, the partial HDD panel is redrawn, the play state set to `Live` and
            // the top toolbar shown for live mode.
            _owner.DisplayPartialHddPanel();

            _owner._commonData.PlayState = ImageAreaUC.PlayStateType.Live;
            SetDisplaySdPlayMode(SdSearchStatus.LiveIP);

            // Timeline data is refetched from one day before `DisplayDate` to one second before
            // two days after it. For example, with `DisplayDate` at midnight of day D, the range
            // is D−1 00:00:00 to D+1 23:59:59.
            _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1),
                                                              _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
            // `_forceSyncMove` is set only when `_G` exists.
            if (_G != null)
            {
                _G._forceSyncMove = true;
            }


            _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
        }

        #region 知るゾーンイベント

        /// <summary>
        /// 知るゾーン起動
        /// </summary>
        /// <remarks>
        /// CbKWZoom_SelectionChanged()から呼び出される関数で知るゾーンを起動する。
        /// </remarks>
        /// <param name="img">選択された知るゾーン画像</param>
        private void knowWho_Click(System.Windows.Media.Imaging.BitmapImage img, int value, ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch.KnowWhoData data)
        {
            // Opens the face-matching window and hands it the chosen image. The operation log is
            // written only when the window was not already showing, since opening it from a closed
            // state logs nothing elsewhere.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "knowWho_Click()");

            //画面が開かれていない状態でカメラを検索ではログが出ないためここではだす。
            if (!_owner._commonData._bFMWinShow || _owner.FaceMonitor.IsClose)
            {
                // ★OPE_LOG:知るゾーン
                OperationLogWriterLap("OPE_LOG_FORMNAME_FACEMATCHING",
                    false,    // 装置ID
                    false,     // カメラID
                    false,  // すべて
                    _owner._commonData);    // 操作用変数データ
            }

            try
            {   //知るゾーン起動
                FM_Show();

                int wk;
                // `value` is the menu selection from the face track event. It is remapped to the
                // window's image number: 1→7, 2→5, 3→6, 4→1, 5→2, anything else→0.
                switch (value)
                {
                    //登録顔画像
                    case 1:
                        wk = 7;
                        break;
                    //人物画像
                    case 2:
                        wk = 5;
                        break;
                    //背景画像
                    case 3:
                        wk = 6;
                        break;
                    //移動平均シルエット画像
                    case 4:
                        wk = 1;
                        break;
                    //過去背景画像
                    case 5:
                        wk = 2;
                        break;
                    default:
                        wk = 0;
                        break;
                }

                // Image number 0 does nothing. 1 and 2 set `imgNum` and `imgSrc` before
                // `SetFaceImage`, which reads them. The rest go to `SetKnowWhoImage` with the
                // number as an argument.
                switch (wk)
                {
                    case 0:
                        break;
                    case 1:
                    case 2:
                        _owner.FaceMonitor.imgNum = wk;
                        _owner.FaceMonitor.imgSrc = img;
                        _owner.FaceMonitor.SetFaceImage(data);
                        break;
                    default:
                        _owner.FaceMonitor.SetKnowWhoImage(img, wk, data);//知るゾーン画像
                        break;
                }
            }
            catch
            {
                APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "mnuFaceMatching_Click() : FM_Show() Error");
            }
        }

        /// <summary>
        /// 知るゾーン表示
        /// </summary>
        private void FM_Show()
        {
            // Three cases. If the window was never created, it is created, `Closed` is wired,
            // setup runs, keyboard interop is enabled and it is shown modeless. If it exists but
            // is flagged hidden, it is re-shown. If it is flagged shown but `IsClose` is set, it
            // is re-shown and `IsClose` cleared. In every case it is activated, and failures are
            // only logged.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "FM_Show() Start");
            try
            {
                if (!_owner._commonData._bFMWinShow)
                {
                    if (_owner.FaceMonitor == null)
                    {
                        _owner.FaceMonitor = new ASM970.control.GUI.ASM300Ap.FromMain.FMWindow(_owner.FmWinPrevTab);
                        // `FMWindow_Closed` clears `_bFMWinShow`, keeping the flag in step with
                        // the real window.
                        _owner.FaceMonitor.Closed += FMWindow_Closed;
                        _owner.FM_SetupEvent();
                        _owner.FM_InitialSetup();
                        // WindowsFormsHostのハンドルを委譲
                        System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_owner.FaceMonitor);
                        //ShowDialogで表示したほうが親から操作する上ではいいのだが、異常終了時の処理を行いにくく
                        //前回終了状態を引き継げないので非モードで表示
                        _owner.FaceMonitor.Show();
                    }
                    else
                    {
                        _owner.FaceMonitor.Show(true, 1024);
                    }
                    // Set only after a successful show, so an exception in creation leaves the
                    // flag false and the next call tries again.
                    _owner._commonData._bFMWinShow = true;
                    _owner.FaceMonitor.SetWindowState();
                }
                else
                {
                    if (_owner.FaceMonitor != null && _owner.FaceMonitor.IsClose == true)
                    {
                        //フォーム表示
                        _owner.FaceMonitor.Show(true, 1024);
                        _owner.FaceMonitor.IsClose = false;
                        _owner.FaceMonitor.SetWindowState();
                    }
                }
                // Also reached when the window was already open and visible, which just brings it
                // to the front.
                _owner.FaceMonitor.Activate();
            }
            catch
            {
                APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "FM_Show() ★起動失敗");
            }
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "FM_Show() End");
        }

        /// <summary>
        /// 知るゾーン用サーバ情報セット
        /// </summary>
        public void XMLServerSetup()
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "XMLServerSetup()");
            // Rebuilds `m_lstEntities` from scratch: each face-matching server as an `FMUnit`
            // followed by its cameras, with each camera GUID added to that server's children.
            _owner._commonData.m_lstEntities.Clear();
            // サーバー情報のセット

            foreach (FMServerDataManager.FMSERVER_INFO_INTERFACE serverInfo in FMServerDataManager.Instance.GetFMServerInfo())
            {
                // The static `XmlConfig` fields are overwritten on every server, so after the loop
                // they hold the last server's values. With no servers they keep their previous
                // values and the entity list stays empty.
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig.ASM200_Protocol = serverInfo.Protocol;
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig.ASM200_SessionID = serverInfo.GetSessionID;
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig.ASM200_ParamInfo = serverInfo.GetParam;
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig.ASM200_CameraInfo = serverInfo.GetCamera;
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig.ASM200_Agent = serverInfo.Agent;
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.XmlConfig.ASM200_Timeout = serverInfo.Timeout.ToString();

                var tServer = new ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.FMUnit();
                // The server GUID is the decimal equipment ID left-padded with zeros to 32 digits,
                // for example ID 12 becomes 00000000-0000-0000-0000-000000000012. A negative ID
                // would put a minus sign in the text and make the `Guid` constructor throw.
                tServer.Guid = new System.Guid(serverInfo.EquipmentID.ToString().PadLeft(32, '0'));
                tServer.IPAddr = serverInfo.IPAddress;
                tServer.Port = serverInfo.Port.ToString();
                tServer.Name = serverInfo.FMServerName;
                tServer.Description = string.Empty;
                tServer.LogicalId = serverInfo.EquipmentID;
                tServer.KnowWhoServerName = serverInfo.KnowWhoServerName;
                _owner._commonData.m_lstEntities.Add(tServer);

                // Called once per server with its IP address, before that server's cameras are
                // added.
                ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.JsonUtil.SetCheckKey(serverInfo.IPAddress);
                // カメラ情報のセット
                foreach (FMServerDataManager.FMSERVER_CAM_INFO_INTERFACE camInfo in
                    FMServerDataManager.Instance.GetFMServerCameraInfo(serverInfo.EquipmentID))
                {
                    var tCamera = new ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Camera();
                    tCamera.Guid = new System.Guid(camInfo.GUID);
                    tCamera.Name = camInfo.CameraName;
                    // The stored equipment time zone is used as is, except for equipment whose
                    // `IconType` equals the literal checked here, which is converted by
                    // `GetEquipmentTimeZoneASR500`.
                    if (FW.Equipments.EquipmentManager.Instance.GetInfo(camInfo.EquipmentID, "IconType", null) != "ASR500")
                    {
                        tCamera.TimeZone = camInfo.EquipmentTimeZone;
                    }
                    else
                    {
                        tCamera.TimeZone = FW.Equipments.EquipmentManager.GetEquipmentTimeZoneASR500(camInfo.EquipmentTimeZone);
                    }
                    tCamera.ServerEquipmentId = serverInfo.EquipmentID;
                    tCamera.RecorderEquipmentId = camInfo.EquipmentID;
                    tCamera.PanTiltType = camInfo.PanTiltType;
                    tCamera.LogicalId = camInfo.CameraID;
                    tCamera.DispNumber = camInfo.ServerChannel;
                    tCamera.EquipmentType = camInfo.EquipmentType;
                    tServer.HierarchicalChildren.Add(tCamera.Guid);

                    _owner._commonData.m_lstEntities.Add(tCamera);
                }
            }
        }

        /// <summary>
        /// SD再生モード時の表示設定
        /// </summary>
        /// <param name="sdMode">SD再生モード（ライブ、再生、ポーズ）</param>
        public void SetDisplaySdPlayMode(SdSearchStatus sdMode)
        {
            // Queued on the `Dispatcher`. `SearchPlay` hides the top toolbar. Any other mode shows
            // it, unless the main window is fullscreen, where its visibility is left as it is.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (sdMode == SdSearchStatus.SearchPlay)
                    {
                        _owner.TopToolBarTray.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        if (((MasterWindow)(System.Windows.Application.Current.MainWindow)).IsFullscreenMode == false)
                        {
                            _owner.TopToolBarTray.Visibility = Visibility.Visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// SD記録リストを初期化する
        /// </summary>
        public void InitializeSdRecord()
        {
            // Does nothing when the scroller is absent. Otherwise it scrolls to the bottom and
            // disables the list when the selected area's camera is in `_sdRecNotPossibleList`.
            if (_owner.SDRecScroller != null)
            {
                _owner.SDRecScroller.ScrollToBottom();
                if (_owner._commonData._sdRecNotPossibleList.Contains(_owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.cameraID))
                {
                    _owner.SDRecScroller.IsEnabled = false;
                }
                else
                {
                    _owner.SDRecScroller.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// １ストロークで指定した時間までシーケンス再生する
        /// </summary>
        /// <param name="imageInfo">再生エリアのイメージ情報</param>
        /// <param name="playTime">再生時間</param>
        /// <param name="sdSearchStatus">サーチ状態</param>
        public void OneStrokePlay(ImageAreaUC.ImageInfo imageInfo, AsDateTime playTime, SdSearchStatus sdSearchStatus = SdSearchStatus.None, int sdStream = 0)
        {
            // Requires the "play" command permission; without it the call does nothing. It forces
            // the single-area layout with area 0 selected, puts the requested camera in area 0,
            // empties the other 63 areas, republishes the layout and starts playback at
            // `playTime`.
            if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PLAY))
            {
                // `DisposeDataMode` stays raised for the whole sequence and is lowered as the last
                // step below.
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;

                // 指定エリアのタイマーを停止する
                _displayControl.StopControlTimer();

                LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.SearchPlay, "0");

                LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.Default, 0.ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);

                // Clears the controller selection mode with only the third flag set, then closes
                // camera control panel pages 2 and 3 as `SpecificAreaClear` does.
                _owner.cu950Control.CuController_selectModeChange(false,false,true);
                _owner._commonData._lastGroupID = 0;
                if (_owner._commonData.cameraControlPanelPage == 2
                || _owner._commonData.cameraControlPanelPage == 3)
                {
                    _owner.commonControl.picMicReturn_MouseClick(null, null);
                }

                if (sdSearchStatus == SdSearchStatus.SearchPlay)
                {
                    SetDisplaySdPlayMode(SdSearchStatus.SearchPlay);
                }
                else
                {
                    SetDisplaySdPlayMode(SdSearchStatus.LiveIP);
                }
                _G._selectArea = 0;
                _G._areaMode = AreaModeType.AREA_1;
                // A previous layout of `AREA_LAP` is replaced by `AREA_1`; other previous layouts
                // are kept for the double-click return.
                if(_displayControl.PrevAreaMode == AreaModeType.AREA_LAP)
                {
                    _displayControl.PrevAreaMode = AreaModeType.AREA_1;
                }

                // Checked before area 0 is overwritten. If an edge recorder was in SD search play
                // there, a play control message is sent for it first.
                if (_G.PlayState == ImageAreaUC.PlayStateType.SdSearchPlay)
                {
                    if (_G._areaInfo[_G._selectArea].imageInfo.equipmentType == TreeNodeManager.TREE_EDGE_RECORDER)
                    {
                        LiveIP_Assist?.WcfCtl?.EdgeRecordingCtlNty(EdgeCommonManager.Instance.GetCameraSDPlayControlMessage2(_G._selectArea, EdgeCommonManager.CameraSDPalyModeType.Play, -1, -1, null));
                    }
                }

                // Area 0 takes the camera. Names, type and channel are looked up from the IDs
                // rather than copied from `imageInfo`, and `GetTarget` comes from the camera
                // record only when `GetCameraInfo` returns 0; otherwise it stays 0.
                for (int i = 0; i < SIXTY_FOUR_SCREEN; i++)
                {
                    if (i == _G._selectArea)
                    {
                        _G._areaInfo[i].imageInfo.equipmentID = imageInfo.equipmentID;
                        _G._areaInfo[i].imageInfo.equipmentName = DisplayControl.GetEquipmentName(imageInfo.equipmentID);
                        _G._areaInfo[i].imageInfo.equipmentType = DisplayControl.GetEquipmentType(imageInfo.equipmentID);
                        _G._areaInfo[i].imageInfo.cameraID = imageInfo.cameraID;
                        _G._areaInfo[i].imageInfo.cameraCH = DisplayControl.GetCameraCh(imageInfo.cameraID);
                        _G._areaInfo[i].imageInfo.cameraName = DisplayControl.GetCameraName(imageInfo.cameraID);
                        _G._areaInfo[i].imageInfo.type = COMMAND_TYPE_LIVE;
                        _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                        _G._areaInfo[i].imageInfo.getTarget = 0;
                        //装置ID==0はLIVE_ERROR画像のエリア
                        if (imageInfo.equipmentID == 0)
                        {
                            _G._areaInfo[i].imageInfo.iconType = string.Empty;
                        }
                        else
                        {
                            _G._areaInfo[i].imageInfo.iconType = FW.Equipments.EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "IconType", null);
                            // ★ 対象画像取得　取得処理を追加
                            Asx.Logic.DataModel.OperationDataModel.CameraModel wkCameraModel = null;
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref wkCameraModel) == 0)
                            {
                                _G._areaInfo[i].imageInfo.getTarget = wkCameraModel.GetTarget;
                            }
                        }
                    }
                    else
                    {
                        // Every other area is emptied but keeps `type` set to `COMMAND_TYPE_LIVE`.
                        _G._areaInfo[i].imageInfo.equipmentID = 0;
                        _G._areaInfo[i].imageInfo.equipmentName = string.Empty;
                        _G._areaInfo[i].imageInfo.equipmentType = 0;
                        _G._areaInfo[i].imageInfo.cameraID = 0;
                        _G._areaInfo[i].imageInfo.cameraCH = 0;
                        _G._areaInfo[i].imageInfo.cameraName = string.Empty;
                        _G._areaInfo[i].imageInfo.type = COMMAND_TYPE_LIVE;
                        _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                        _G._areaInfo[i].imageInfo.iconType = string.Empty;
                        _G._areaInfo[i].imageInfo.getTarget = 0;
                    }
                }

                // Copies all 64 areas' geometry and camera fields into the list carried by the
                // image-info message.
                List<ImageAreaInfoData> areaInfo = new List<ImageAreaInfoData>();
                for (int i = 0; i < SIXTY_FOUR_SCREEN; i++)
                {
                    ImageAreaInfoData areaData = new ImageAreaInfoData();
                    areaData.width = _G._areaInfo[i].width;
                    areaData.height = _G._areaInfo[i].height;
                    areaData.locationX = _G._areaInfo[i].locationX;
                    areaData.locationY = _G._areaInfo[i].locationY;
                    areaData.equipmentID = _G._areaInfo[i].imageInfo.equipmentID;
                    areaData.cameraID = _G._areaInfo[i].imageInfo.cameraID;
                    areaData.cameraCH = _G._areaInfo[i].imageInfo.cameraCH;
                    areaData.getTarget = _G._areaInfo[i].imageInfo.getTarget;
                    areaData.type = _G._areaInfo[i].imageInfo.type;
                    areaData.alarmMessage = _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                    areaInfo.Add(areaData);
                }



                // The stop-all and layout notifications are sent while holding `MutexMessage`,
                // waited on with -1, that is with no timeout.
                AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                //エリアイメージ情報通知
                SvImageInfoNtyData wcfData = new SvImageInfoNtyData();
                wcfData.areaMode = (int)_G._areaMode;
                wcfData.selectArea = _G._selectArea;
                wcfData.area = areaInfo;

                // All areas are stopped before the new layout is published, so the live view does
                // not keep streaming the areas being emptied.
                LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

                LiveIP_Assist?.WcfCtl?.ImageInfoNty(wcfData);
                AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);

                // `revision` becomes 1 when `playTime` is in summer time, else 0. Non-edge
                // recorders get a one-stroke `SearchPlayNty` with the GMT time and time zone, then
                // the stream-switch buttons are resized.
                int revision = -1;

                // 再生開始
                SvSearchPlayNtyData _svSearchPlayNtyData;
                if (imageInfo.equipmentType != TreeNodeManager.TREE_EDGE_RECORDER)
                {
                    if (playTime.Summertime == true)
                    {
                        revision = 1;
                    }
                    else
                    {
                        revision = 0;
                    }

                    _svSearchPlayNtyData = new SvSearchPlayNtyData();
                    _svSearchPlayNtyData.equipmentID = imageInfo.equipmentID;
                    _svSearchPlayNtyData.cameraCH = imageInfo.cameraCH;
                    _svSearchPlayNtyData.cameraID = imageInfo.cameraID;
                    _svSearchPlayNtyData.searchTime = playTime.Gmt;
                    _svSearchPlayNtyData.TimeZone = playTime.TimeZone;
                    _svSearchPlayNtyData.summertime = revision;
                    _svSearchPlayNtyData.sdSearchStatus = (int)sdSearchStatus;

                    LiveIP_Assist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.OneStroke, _svSearchPlayNtyData, false);


                    // ストリーム切換ボタンの表示制御
                    _owner.displayControl.liveMainFormIP_resize();
                }
                else
                {
                    //　前処理p. サマータイムの反映
                    if (playTime.Summertime == true) { revision = 1; } else { revision = 0; }
                    // Edge recorders are started through this call instead, carrying `sdStream`
                    // and `_sdDstType` as well as the summer-time flag.
                    LiveIP_Assist?.WcfCtl?.SdgeRecordingNty(imageInfo.equipmentID, imageInfo.cameraCH, imageInfo.cameraID, playTime.Gmt, playTime.TimeZone, revision, (int)sdSearchStatus, sdStream, _sdDstType);
                }

                LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

                // The play state becomes `LiveIP` only for the `LiveIP` status. Every other
                // status, including `None`, becomes `SdSearchPlay`.
                if (sdSearchStatus == SdSearchStatus.LiveIP)
                {
                    _G.PlayState = ImageAreaUC.PlayStateType.LiveIP;
                }
                else
                {
                    _G.PlayState = ImageAreaUC.PlayStateType.SdSearchPlay;
                }
                // タイトル変更
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The title is built from area 0's equipment and camera names, looked up
                        // again by ID on the UI thread.
                        _owner.RecorderAndCamNameTextBlock.Text = DisplayControl.GetEquipmentName(_G._areaInfo[_G._selectArea].imageInfo.equipmentID) + " " + DisplayControl.GetCameraName(_G._areaInfo[_G._selectArea].imageInfo.cameraID);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));
                _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1),
                                                                  _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
                // Raised before `DisposeDataMode` is lowered, so the controller manager leaves
                // dispose mode with the sync request already pending.
                _G._forceSyncMove = true;

                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
            }
        }

        /// <summary>
        /// １ストロークで指定した時間までシーケンス再生する(知るゾーン経由からの再生)
        /// </summary>
        /// <param name="imageInfo">再生エリアのイメージ情報</param>
        /// <param name="playTime">再生時間</param>
        /// <param name="sdSearchStatus">サーチ状態</param>
        public void OneStrokePlayForSearch(ImageAreaUC.ImageInfo imageInfo, AsDateTime playTime, SdSearchStatus sdSearchStatus, bool writeLog, bool goToLast = false)
        {
            // Same sequence as `OneStrokePlay`, with these differences: no edge-recorder play
            // message before the rewrite, area images off around the mutex section,
            // `SearchPlayNty` always used with `streamType` and `goToLast`, the HDD panel redrawn,
            // and an optional operation log at the end.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "★★★★★ OneStrokePlayForSearch()");

            if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PLAY))
            {
                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;

                // 指定エリアのタイマーを停止する
                _displayControl.StopControlTimer();

                LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.SearchPlay, "0");

                LiveIP_Assist?.WcfCtl?.CroppingNty(Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData.CroppingAreaType.Default, 0.ToString(), (int)_owner._commonData._areaMode, _owner._commonData._selectArea);

                _owner.cu950Control.CuController_selectModeChange(false, false, true);
                // Reads and writes `_G` here, where `OneStrokePlay` uses `_owner._commonData` for
                // the same fields.
                _G._lastGroupID = 0;
                if (_G.cameraControlPanelPage == 2
                || _G.cameraControlPanelPage == 3)
                {
                    _owner.commonControl.picMicReturn_MouseClick(null, null);
                }

                if (sdSearchStatus == SdSearchStatus.SearchPlay)
                {
                    SetDisplaySdPlayMode(SdSearchStatus.SearchPlay);
                }
                else
                {
                    SetDisplaySdPlayMode(SdSearchStatus.LiveIP);
                }
                _G._selectArea = 0;
                _G._areaMode = AreaModeType.AREA_1;
                if (_displayControl.PrevAreaMode == AreaModeType.AREA_LAP)
                {
                    _displayControl.PrevAreaMode = AreaModeType.AREA_1;
                }

                for (int i = 0; i < SIXTY_FOUR_SCREEN; i++)
                {
                    if (i == _G._selectArea)
                    {
                        _G._areaInfo[i].imageInfo.equipmentID = imageInfo.equipmentID;
                        _G._areaInfo[i].imageInfo.equipmentName = DisplayControl.GetEquipmentName(imageInfo.equipmentID);
                        _G._areaInfo[i].imageInfo.equipmentType = DisplayControl.GetEquipmentType(imageInfo.equipmentID);
                        _G._areaInfo[i].imageInfo.cameraID = imageInfo.cameraID;
                        _G._areaInfo[i].imageInfo.cameraCH = DisplayControl.GetCameraCh(imageInfo.cameraID);
                        _G._areaInfo[i].imageInfo.cameraName = DisplayControl.GetCameraName(imageInfo.cameraID);
                        _G._areaInfo[i].imageInfo.type = COMMAND_TYPE_LIVE;
                        _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                        _G._areaInfo[i].imageInfo.getTarget = 0;
                        //装置ID==0はLIVE_ERROR画像のエリア
                        if (imageInfo.equipmentID == 0)
                        {
                            _G._areaInfo[i].imageInfo.iconType = string.Empty;
                        }
                        else
                        {
                            _G._areaInfo[i].imageInfo.iconType = FW.Equipments.EquipmentManager.Instance.GetInfo(imageInfo.equipmentID, "IconType", null);
                            // ★ 対象画像取得　取得処理を追加
                            Asx.Logic.DataModel.OperationDataModel.CameraModel wkCameraModel = null;
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(_G._areaInfo[i].imageInfo.cameraID, ref wkCameraModel) == 0)
                            {
                                _G._areaInfo[i].imageInfo.getTarget = wkCameraModel.GetTarget;
                            }
                        }
                    }
                    else
                    {
                        _G._areaInfo[i].imageInfo.equipmentID = 0;
                        _G._areaInfo[i].imageInfo.equipmentName = string.Empty;
                        _G._areaInfo[i].imageInfo.equipmentType = 0;
                        _G._areaInfo[i].imageInfo.cameraID = 0;
                        _G._areaInfo[i].imageInfo.cameraCH = 0;
                        _G._areaInfo[i].imageInfo.cameraName = string.Empty;
                        _G._areaInfo[i].imageInfo.type = COMMAND_TYPE_LIVE;
                        _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = string.Empty;
                        _G._areaInfo[i].imageInfo.iconType = string.Empty;
                        _G._areaInfo[i].imageInfo.getTarget = 0;
                    }
                }

                List<ImageAreaInfoData> areaInfo = new List<ImageAreaInfoData>();
                for (int i = 0; i < SIXTY_FOUR_SCREEN; i++)
                {
                    ImageAreaInfoData areaData = new ImageAreaInfoData();
                    areaData.width = _G._areaInfo[i].width;
                    areaData.height = _G._areaInfo[i].height;
                    areaData.locationX = _G._areaInfo[i].locationX;
                    areaData.locationY = _G._areaInfo[i].locationY;
                    areaData.equipmentID = _G._areaInfo[i].imageInfo.equipmentID;
                    areaData.cameraID = _G._areaInfo[i].imageInfo.cameraID;
                    areaData.cameraCH = _G._areaInfo[i].imageInfo.cameraCH;
                    areaData.getTarget = _G._areaInfo[i].imageInfo.getTarget;
                    areaData.type = _G._areaInfo[i].imageInfo.type;
                    areaData.alarmMessage = _G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                    areaInfo.Add(areaData);

                }

                // Area images are switched off before the layout is republished and turned back on
                // once playback has been requested.
                LiveIP_Assist?.WcfCtl?.AreaImageNty(false);
                //エリアイメージ情報通知
                AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                SvImageInfoNtyData wcfData = new SvImageInfoNtyData();
                wcfData.areaMode = (int)_G._areaMode;
                wcfData.selectArea = _G._selectArea;
                wcfData.area = areaInfo;

                LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

                LiveIP_Assist?.WcfCtl?.ImageInfoNty(wcfData);
                AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);

                int revision = -1;

                // 再生開始
                if (playTime.Summertime == true) { revision = 1; } else { revision = 0; }

                SvSearchPlayNtyData _svSearchPlayNtyData = new SvSearchPlayNtyData();
                _svSearchPlayNtyData.equipmentID = imageInfo.equipmentID;
                _svSearchPlayNtyData.cameraCH = imageInfo.cameraCH;
                _svSearchPlayNtyData.cameraID = imageInfo.cameraID;
                _svSearchPlayNtyData.searchTime = playTime.Gmt;
                _svSearchPlayNtyData.TimeZone = playTime.TimeZone;
                _svSearchPlayNtyData.summertime = revision;
                _svSearchPlayNtyData.sdSearchStatus = (int)sdSearchStatus;
                // Unlike `OneStrokePlay`, the stream type from `imageInfo` is passed along with
                // the request.
                _svSearchPlayNtyData.sdSteramType = imageInfo.streamType;

                // `goToLast` is passed as the third argument, which `OneStrokePlay` always sets to
                // false.
                LiveIP_Assist?.WcfCtl?.SearchPlayNty(SvSearchPlayNtyData.SearchPlayType.OneStroke, _svSearchPlayNtyData, goToLast);

                // ストリーム切換ボタンの表示制御
                _owner.displayControl.liveMainFormIP_resize();
                LiveIP_Assist?.WcfCtl?.AreaImageNty(true);

                if (sdSearchStatus == SdSearchStatus.LiveIP)
                {
                    _G.PlayState = ImageAreaUC.PlayStateType.LiveIP;
                }
                else
                {
                    _G.PlayState = ImageAreaUC.PlayStateType.SdSearchPlay;
                }
                // タイトル変更
                _owner.DisplayPartialHddPanel();

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        _owner.RecorderAndCamNameTextBlock.Text = DisplayControl.GetEquipmentName(_G._areaInfo[_G._selectArea].imageInfo.equipmentID) + " " + DisplayControl.GetCameraName(_G._areaInfo[_G._selectArea].imageInfo.cameraID);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));

                _owner.displayControl.StartTimeLineDataGetThread(_owner.TimeLine.DisplayDate.AddDays(-1), _owner.TimeLine.DisplayDate.AddDays(2).AddSeconds(-1),
                                                                 _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
                // The sync flag and the `DisposeDataMode` reset happen before the optional log, so
                // logging cannot delay them.
                _G._forceSyncMove = true;

                _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;

                // ★OPE_LOG:知るゾーン再生
                if (writeLog)
                {

                    // Logged with the equipment and camera IDs passed in and the main form name,
                    // because both form flags are false.
                    OperationLogWriterLap("OPE_LOG_SEARCH_RET_CLICK_PLAY",
                        imageInfo.equipmentID,   // 装置ID
                        imageInfo.cameraID,     // カメラID
                        false,
                        false);
                }
            }

            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "☆☆☆☆☆ OneStrokePlayForSearch()");
        }

        /// <summary>
        /// 現カテゴリリスト情報セット
        /// </summary>
        public void SetCategoryList()
        {
            // Replaces the face-matching screen's category list with the server manager's current
            // list.
            ASM970.control.GUI.FMPanel.FaceMatching.Utilitys.CommonUtil.CategoryList =
                FMServerDataManager.Instance.GetCategoryList();
        }

        /// <summary>
        /// 顔照合画面処理前セットアップ
        /// </summary>
        public void Get_FM_InitialSetup(out int LangType, out int dayType, out int timeType)
        {
            // Translates the application's culture, date format and time notation into the numeric
            // codes used by the face-matching screen.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "Get_FM_InitialSetup()");
            LangType = 2;       //日本語
            dayType = 1;        //年月日形式
            timeType = 1;
            string cultureName = RegistryAssistant.Instance.Culture;
            // Culture codes: en 0, zh-CN 1, ja 2, de 3, es 4, fr 5, it 6, ru 7, th 8. Anything
            // else, including regional variants such as "en-US", falls back to 2.
            if (cultureName == "en")
            {
                LangType = 0;
            }
            else if (cultureName == "zh-CN")
            {
                LangType = 1;
            }
            else if (cultureName == "ja")
            {
                LangType = 2;
            }
            else if (cultureName == "de")
            {
                LangType = 3;
            }
            else if (cultureName == "es")
            {
                LangType = 4;
            }
            else if (cultureName == "fr")
            {
                LangType = 5;
            }
            else if (cultureName == "it")
            {
                LangType = 6;
            }
            else if (cultureName == "ru")
            {
                LangType = 7;
            }
            else if (cultureName == "th")
            {
                LangType = 8;
            }
            else //上記以外になった場合日本語
            {
                LangType = 2;
            }
            // Date formats 0–4 map to 4, 2, 3, 0 and 1. Other values keep the initial `dayType` of
            // 1.
            int dateFormat = (int)RegistryAssistant.Instance.DateFormat;
            if (dateFormat == 0)
            {
                dayType = 4;
            }
            else if (dateFormat == 1)
            {
                dayType = 2;
            }
            else if (dateFormat == 2)
            {
                dayType = 3;
            }
            else if (dateFormat == 3)
            {
                dayType = 0;
            }
            else if (dateFormat == 4)
            {
                dayType = 1;
            }
            // `TimeNotation` true gives `timeType` 0, false gives 1.
            if (RegistryAssistant.Instance.TimeNotation == true)
            {
                timeType = 0;
            }
            else
            {
                timeType = 1;
            }
        }

        #endregion

        #region 見やすさ向上ショートカット設定

        /// <summary>
        /// 顔枠表示状態
        /// </summary>
        /// <remarks>
        /// 通常想定の呼出は設定メニューの起動前のため、保存値をOpe設定値に格納する場合は、本処理の直後に保存処理を呼ぶこと
        /// </remarks>
        public void SetFaceFrame()
        {
            // オプション判定処理
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE)
            || !PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION))
            {
                // Without the FACE option or face-operation permission, the stored value is still
                // copied to `FaceFrameValid`, but the live view is told 0 and the menu is not
                // touched.
                _displayControl.FaceFrameValid = RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay;
                LiveIP_Assist?.WcfCtl?.FaceflameCheckNty(0);
                return;
            }

            _displayControl.FaceFrameValid = RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay;
            MasterWindow wind = (MasterWindow)Application.Current.MainWindow;
            // Check-changed handling on the menu is turned off while `IsChecked` is set and turned
            // back on afterwards, so the update is not processed as a user toggle.
            wind.systemMenuControl.DisplayFaceFrame_CheckChanged_Disable();

            // Only a stored value of 1 checks the menu item; any other value unchecks it. The raw
            // stored value is what the live view receives.
            if (RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay == 1)
            {
                ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayFaceFrame.IsChecked = true;
            }
            else
            {
                ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayFaceFrame.IsChecked = false;
            }

            wind.systemMenuControl.DisplayFaceFrame_CheckChanged_Enable();

            LiveIP_Assist?.WcfCtl?.FaceflameCheckNty(RegistryAssistant.Instance.OpeData.OpeFaceFrameDisplay);
        }

        /// <summary>
        /// 顔枠表示状態の再通知
        /// </summary>
        public void ResetFaceFrame()
        {
            // Re-sends the face frame state without touching the menu, using the `FaceFrameValid`
            // set by `SetFaceFrame`. It sends 0 when the option or permission is missing.
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE)
            || !PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION))
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.FaceflameCheckNty, 0);
            }
            else
            {
                WcfCtlCall(LiveIP_Assist.WcfCtl.FaceflameCheckNty, _displayControl.FaceFrameValid);
            }
        }

        /// <summary>
        /// EVモード状態
        /// </summary>
        /// <remarks>
        /// 通常想定の呼出は設定メニューの起動前のため、保存値をOpe設定値に格納する場合は、本処理の直後に保存処理を呼ぶこと
        /// </remarks>
        public void SetEvMode()
        {
            // Process for EV mode
            _owner._commonData._evModeValid = RegistryAssistant.Instance.OpeData.OpeEvModeDisplay;

            // The Windows version is computed as major + minor/10, for example major 6, minor 1
            // gives 6.1.
            double winver = System.Environment.OSVersion.Version.Major + (System.Environment.OSVersion.Version.Minor / 10.0);
            // EV mode is applied only when the EvMode key exists and is non-zero, the display
            // method is not `DotByDot` and the version is at least 6.1. Otherwise EXTENDED is sent
            // with 0.
            if (ConstantManager.Instance.CheckKey("EvMode") && 
                   ConstantManager.Instance.GetAsInt("EvMode") != 0
                && RegistryAssistant.Instance.ImageDisplayMethod != RegistryAssistant.ImageDisplayMethodType.DotByDot
                && winver >= 6.1) 
            {
                mnuEvMode_CheckedChangedWcf(null, null);
            }
            else
            {
                LiveIP_Assist?.WcfCtl?.EvmodeCheckNty(Asx.Logic.WcfLiveIP.Server.Data.SvEvmodeCheckNtyData.EvmodeCheckType.EXTENDED, 0);
            }
        }

        /// <summary>
        /// EVモード状態の再設定
        /// </summary>
        private void ResetEvMode()
        {
            // EVモード表示判定フラグ 展開
            _owner._commonData._evModeValid = RegistryAssistant.Instance.OpeData.OpeEvModeDisplay;

            // Same test and effect as `SetEvMode`, for re-applying the state.
            double winver = System.Environment.OSVersion.Version.Major + (System.Environment.OSVersion.Version.Minor / 10.0);
            if (ConstantManager.Instance.CheckKey("EvMode") &&
                   ConstantManager.Instance.GetAsInt("EvMode") != 0
                && RegistryAssistant.Instance.ImageDisplayMethod != RegistryAssistant.ImageDisplayMethodType.DotByDot
                && winver >= 6.1)
            {
                mnuEvMode_CheckedChangedWcf(null, null);
            }
            else
            {
                LiveIP_Assist?.WcfCtl?.EvmodeCheckNty(Asx.Logic.WcfLiveIP.Server.Data.SvEvmodeCheckNtyData.EvmodeCheckType.EXTENDED, 0);
            }
        }

        /// <summary>
        /// トリミング枠表示状態
        /// </summary>
        /// <remarks>
        /// 通常想定の呼出は設定メニューの起動前のため、保存値をOpe設定値に格納する場合は、本処理の直後に保存処理を呼ぶこと
        /// </remarks>
        public void SetCroppingRectDisplayMode()
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "SetCroppingRectDisplayMode()");
           
                // Copies the stored cropping-frame flag into shared data and mirrors it on the
                // menu. It sets the check box directly, so it must run on the UI thread.
                _owner._commonData._croppingRectDisplayMode = RegistryAssistant.Instance.OpeData.CroppingRectDisplayMode;
                if (_owner._commonData._croppingRectDisplayMode == true)
                {
                    ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayCroppingFrame.IsChecked = true;
                }
                else
                {
                    ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayCroppingFrame.IsChecked = false;
                }
           
        }

        /// <summary>
        /// 拡声アイコン表示設定
        /// </summary>
        public void SetExtractionAudioIconMode()
        {
            // Queued on the owner's `Dispatcher`. Without extractionAudio permission, the
            // always-show flag is forced false whatever the stored setting says.
            _owner.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {

                    if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_EXTRACTIONAUDIO))
                    {
                        _owner._commonData._exAudioIconAlwaysDispleayMode = RegistryAssistant.Instance.OpeData.ExtractionAudioIconMode;
                    }
                    else
                    {
                        _owner._commonData._exAudioIconAlwaysDispleayMode = false;
                    }

                    if (_owner._commonData._exAudioIconAlwaysDispleayMode == true)
                    {
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.SoundCollectionPosition.IsChecked = true;
                    }
                    else
                    {
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.SoundCollectionPosition.IsChecked = false;
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Err, "非同期の例外発生 ex = " + ex.ToString());
                }

            }));
        }

        /// <summary>
        /// 可変カメラ設定メニュー起動可否
        /// </summary>
        public void SetDefaultPCMORMenuEnableMode()
        {
            // Three outcomes. Without the CAMERA_CONTROL option, the MOR items are hidden and
            // unchecked and the flag is false. With the option and pcMor permission, the items are
            // visible and unchecked and the flag is false. With the option but no permission, the
            // items are hidden but checked, the flag is true and search-play audio is silenced.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "SetDefaultPCMORMenuEnableMode()");
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.CAMERA_CONTROL) == false)
            {
                // The menu is only updated when the flyout exists. The flag and the `MorPcNty`
                // notification are set regardless.
                if (((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout != null)
                {
                    ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.Visibility = System.Windows.Visibility.Collapsed;
                    ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.IsChecked = false;
                    ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.MorText.Visibility = System.Windows.Visibility.Collapsed;

                }
                _owner._commonData._pcMorCheckFlag = false;
                Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData wcfData = new Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData();
                wcfData.pcMorFlag = false;
                LiveIP_Assist?.WcfCtl?.MorPcNty(Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData.MorPcType.Default, wcfData);
            }
            else
            {
                if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PC_MOR))
                {
                    if (((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout != null)
                    {
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.Visibility = System.Windows.Visibility.Visible;
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.IsChecked = false;
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.MorText.Visibility = System.Windows.Visibility.Visible;
                    }

                    _owner._commonData._pcMorCheckFlag = false;
                    Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData wcfData = new Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData();
                    wcfData.pcMorFlag = false;
                    LiveIP_Assist?.WcfCtl?.MorPcNty(Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData.MorPcType.Default, wcfData);
                }
                else
                {
                    if (((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout != null)
                    {
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.Visibility = System.Windows.Visibility.Collapsed;
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.IsChecked = true;
                        ((MasterWindow)(System.Windows.Application.Current.MainWindow)).menuFlyout.OpeViewSettingFlyout.MorText.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    _owner._commonData._pcMorCheckFlag = true;
                    Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData wcfData = new Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData();
                    wcfData.pcMorFlag = true;
                    LiveIP_Assist?.WcfCtl?.MorPcNty(Asx.Logic.WcfLiveIP.Server.Data.SvMorPcNtyData.MorPcType.Default, wcfData);
                    LiveIP_Assist?.WcfCtl?.ExtractionAudioNty(Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.SearchPlay, "0");
                }
            }
        }
        #endregion

        /// <summary>
        /// 映像制御タイマー処理
        /// </summary>
        private void m_VideoControlTimer_Tick(object sender, EventArgs e)
        {
            // Acts as a one-shot: the first tick disables the timer and then activates this
            // window. Ticks after the timer is cleared do nothing.
            if (_owner._commonData.m_VideoControlTimer != null)
            {
                _owner._commonData.m_VideoControlTimer.Enabled = false;

                this.Activate();
            }
        }

        #region コールバック関数

        /// <summary>
        /// 顔照合画面 顔画像セット
        /// </summary>
        /// <remarks>顔照合画面（FatchingForm）の顔画像セット関数</remarks>
        /// <param name="imageSource">顔画像</param>
        /// <param name="face_x">顔位置(X座標)。絶対座標</param>
        /// <param name="face_y">顔位置(Y座標)。絶対座標</param>
        /// <param name="face_w">顔幅</param>
        /// <param name="face_h">顔高さ</param>
        /// <param name="imageNumber">画像番号</param>
        public bool UCSetFaceImageCall(System.Windows.Media.ImageSource imageSource, int face_x, int face_y, int face_w, int face_h, int imageNumber)
        {
            // Returns false for a null image or a number outside 1–7. Numbers 1, 2 and 3 become 3,
            // 1 and 2; numbers 4–7 pass through unchanged.
            try
            {
                if (imageSource == null)
                {
                    return false;
                }

                if (imageNumber < 1 ||
                    imageNumber > 7)
                {
                    return false;
                }

                int wk;
                switch (imageNumber)
                {
                    case 1:
                        wk = 3;
                        break;

                    case 2:
                        wk = 1;
                        break;

                    case 3:
                        wk = 2;

                        break;
                    default:
                        wk = imageNumber;
                        break;
                }

                ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch.KnowWhoData Data = new ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch.KnowWhoData(face_x.ToString(), face_y.ToString(), face_w.ToString(), face_h.ToString());
                // Results 1 and 2 go through `SetFaceImage` and return its result, with `imgSrc`
                // and `imgNum` set first. The rest go to `SetKnowWhoImage` and return true. A
                // source that is not a `BitmapImage` fails the cast, and the catch turns that into
                // false.
                if (wk == 1 ||
                    wk == 2)
                {
                    _owner.FaceMonitor.imgSrc = (System.Windows.Media.Imaging.BitmapImage)imageSource;
                    _owner.FaceMonitor.imgNum = wk;
                    if (_owner.FaceMonitor.SetFaceImage(Data))
                    {
                        return true;
                    }
                }
                else
                {
                    _owner.FaceMonitor.SetKnowWhoImage((System.Windows.Media.Imaging.BitmapImage)imageSource, wk, Data);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// FMWindow_Closed【知るゾーン（FaceMatching）ウィンドウが閉じられたとき】
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント情報</param>
        private void FMWindow_Closed(object sender, EventArgs e)
        {
            _owner._commonData._bFMWinShow = false;
        }

        /// <summary>
        /// 顔アラーム通知を受けて顔照合画面を表示する
        /// </summary>
        protected void AutoFSMonitorShow(int equipmentID, int cameraID, DateTime gmtTime, string DCTPath)
        {
            // 顔操作オプション
            // カメラIDが有効値 カメラIDが PermissionControllerが許可したカメラIDに含まれている
            // GetEquipmentIDが有効値
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FACE) 
            && PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION)
            && cameraID != 0
            && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraID)
            && FMServerDataManager.Instance.CheckFMServerID(equipmentID)
            && FMServerDataManager.Instance.GetEquipmentID(cameraID) != 0)
            {
                // The guard requires the FACE option and face-operation permission, a non-zero
                // camera allowed for the user, an `equipmentID` known as a face server, and a
                // camera that maps to a non-zero equipment ID. With automatic switching on and the
                // window absent or closed, the previous tab index is reset to 0.
                if (RegistryAssistant.Instance.SystemSettingData.AutoFSMonitorSwitchFlg == true)
                {
                    if ((_owner.FaceMonitor == null || _owner.FaceMonitor.IsClose == true))
                    {
                        // 起動時に強制的に顔照合タブに設定する
                        _owner._commonData._fmWinPrevTab = 0;
                    }
                }

                if (_owner.FaceMonitor != null && _owner.FaceMonitor.IsClose == false)
                {
                    string wkGuid = FMServerDataManager.Instance.GetGuidFromEqIdAndCamId(equipmentID, cameraID);
                    var arraylst = new System.Collections.ArrayList();
                    // The time is formatted with the invariant culture, so the '/' and ':'
                    // separators stay fixed whatever the user's regional settings.
                    arraylst.Add(new ASM970.control.GUI.FMPanel.FaceMatching.Server.ClsRTAlarmListner.RTAlarm(equipmentID.ToString(), wkGuid, gmtTime.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), DCTPath));
                }
            }
        }

        /// <summary>
        /// 知るゾーン用登録顔画像登録／表示コールバック
        /// </summary>
        /// <remarks>この関数は顔照合画面の顔画像ウィンドウと一覧表示ウィンドウから呼ばれる。</remarks>
        /// <param name="imageSource">顔画像</param>
        /// <param name="x">顔位置(X座標)</param>
        /// <param name="y">顔位置(Y座標)</param>
        /// <param name="w">顔幅</param>
        /// <param name="h">顔高さ</param>
        /// <param name="btnNo">ボタン番号</param>
        public bool UCRegistFaceImageCall(System.Windows.Media.ImageSource imageSource, int x, int y, int w, int h, int btnNo)
        {
            // `btnNo` 0 closes any open registration window and opens a new one with `screenClass`
            // 0 and evaluation on. Other numbers open one with `screenClass` 3, face-select-list
            // mode and centred on its owner, replacing the stored reference. The image is set
            // before `initializeWindow`, and the face rectangle afterwards. Always returns true.
            if (btnNo == 0)
            {
                if (_owner._commonData.m_frmRfi != null)
                {
                    _owner._commonData.m_frmRfi.Close();
                    _owner._commonData.m_frmRfi = null;
                }
                _owner._commonData.m_frmRfi = new ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCRegistFaceImage();
                _owner._commonData.m_frmRfi.screenClass = 0;
                _owner._commonData.m_frmRfi.imgSrc = imageSource;
                _owner._commonData.m_frmRfi.initializeWindow();
                _owner._commonData.m_frmRfi.evaluation = true;
                _owner._commonData.m_frmRfi.facePos_x = x;
                _owner._commonData.m_frmRfi.facePos_y = y;
                _owner._commonData.m_frmRfi.facePos_w = w;
                _owner._commonData.m_frmRfi.facePos_h = h;
                _owner._commonData.m_frmRfi.Show();
            }
            else
            {
                _owner._commonData.m_frmRfi = new ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCRegistFaceImage();
                _owner._commonData.m_frmRfi.screenClass = 3;
                _owner._commonData.m_frmRfi.imgSrc = imageSource;
                _owner._commonData.m_frmRfi.bFaceSelectList = true;
                _owner._commonData.m_frmRfi.initializeWindow();
                _owner._commonData.m_frmRfi.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                _owner._commonData.m_frmRfi.facePos_x = x;
                _owner._commonData.m_frmRfi.facePos_y = y;
                _owner._commonData.m_frmRfi.facePos_w = w;
                _owner._commonData.m_frmRfi.facePos_h = h;
                _owner._commonData.m_frmRfi.Show();
            }
            if (_owner.FaceMonitor != null && _owner.FaceMonitor.IsClose != true)
            {
                APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "UCRegistFaceImageCall() CautionFaceUpdate");
            }

            return true;
        }

        #endregion

        #region ビジビリティエンハンスメント

        /// <summary>
        /// ビジビリティエンハンスメントの結果(Live系)
        /// </summary>
        /// <param name="e">結果情報</param>
        public void VisibilityEnhancementEventHandler(object sender, VisibilityEnhancementEventArgs e)
        {
        }

        /// <summary>
        /// 顔画像を受け取った結果
        /// </summary>
        /// <param name="e">結果</param>
        public void FaceTrackEventHandler(object sender, FaceTrackEventArgs e)
        {
            // Before handling results, the hosting window and the controller's main input are
            // re-enabled and this window takes focus.
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "FaceTrackEventHandler start:" + System.Environment.TickCount);
            //生存確認用に有効化
            Window.GetWindow(_owner).IsEnabled = true;
            _owner.cu950Control.cu950ControllerEventManager.IsMainEnable = true;
            //フォーカス取得（検索画面ボタンからの救済
            this.Focus();

            if (e != null)
            {
                Collection<byte[]> imageList = new Collection<byte[]>();
                Collection<float> scoreList = new Collection<float>();
                Collection<int> facePos_x_List = new Collection<int>();
                Collection<int> facePos_y_List = new Collection<int>();
                Collection<int> facePos_w_List = new Collection<int>();
                Collection<int> facePos_h_List = new Collection<int>();

                float score = 0.0f;
                // With no particular-person selection (0), only results whose score reaches
                // `_faceImageThreshold` are kept; with any selection every result is kept.
                // Example: threshold 1.5 with scores 1.2 and 2.0 keeps only the second.
                foreach (DetectResult_asm result in e.DetectResult)
                {
                    score = result.GetDetectScore();
                    if (e.ParticularPersonMenuSelect != 0 || (score >= _owner._commonData._faceImageThreshold))
                    {

                        imageList.Add(result.BytesImage);
                        scoreList.Add(score);
                        facePos_x_List.Add(result.FacePos_x);
                        facePos_y_List.Add(result.FacePos_y);
                        facePos_w_List.Add(result.FacePos_w);
                        facePos_h_List.Add(result.FacePos_h);
                    }
                }
                // Selection 0 closes any earlier thumbnail window. If results remain, a new one is
                // shown with both callbacks wired, and search mode is then set to 1. With no
                // results, the old window is simply gone.
                if (e.ParticularPersonMenuSelect == 0)
                {
                    if (_owner._commonData.m_frmTlw != null)
                    {
                        _owner._commonData.m_frmTlw.Close();
                        _owner._commonData.m_frmTlw = null;
                    }
                    if (imageList.Count > 0)
                    {
                        _owner._commonData.m_frmTlw = new ASM970.control.GUI.FMPanel.FaceMatching.Pages.ThumbnailListWindow(imageList, scoreList, facePos_x_List,
                                                                                        facePos_y_List, facePos_w_List, facePos_h_List, _owner._commonData._searchMode);
                        _owner._commonData.m_frmTlw.UCRegistFaceImageCall = UCRegistFaceImageCall;
                        _owner._commonData.m_frmTlw.UCSetFaceImageCall = UCSetFaceImageCall;
                        _owner._commonData.m_frmTlw.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        _owner._commonData.m_frmTlw.Show();
                        //明示的に最前面に表示し、同じウィンドウに対する他アプリケーションの影響を受けない通常に戻す
                        _owner._commonData.m_frmTlw.Topmost = true;
                        // Setting `Topmost` true then false brings the window to the front once
                        // without leaving it pinned above other windows.
                        _owner._commonData.m_frmTlw.Topmost = false;
                        _owner._commonData._searchMode = 1;
                    }
                }
                else
                {
                    if (imageList.Count > 0)
                    {
                        // The selection sets the search mode: 4→2, 5→3, 1→5, 2→6, 3→7, anything
                        // else→1.
                        switch (e.ParticularPersonMenuSelect)
                        {
                            case 4:
                                _owner._commonData._searchMode = 2;
                                break;
                            case 5:
                                _owner._commonData._searchMode = 3;
                                break;
                            case 1:
                                _owner._commonData._searchMode = 5;
                                break;
                            case 2:
                                _owner._commonData._searchMode = 6;
                                break;
                            case 3:
                                _owner._commonData._searchMode = 7;
                                break;
                            default:
                                _owner._commonData._searchMode = 1;
                                break;
                        }

                        // Only the first image is used. Because a non-zero selection keeps every
                        // result, `imageList[0]` and `DetectResult[0]` are the same detection,
                        // which is why the rectangle comes from `DetectResult[0]`. Freezing makes
                        // the bitmap read-only and usable across threads.
                        System.Windows.Media.Imaging.BitmapImage img = new System.Windows.Media.Imaging.BitmapImage();
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(imageList[0]);
                        img.BeginInit();
                        img.StreamSource = ms;
                        img.EndInit();
                        if (img.CanFreeze)
                        {
                            img.Freeze();
                        }

                        ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch.KnowWhoData Data = new ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch.KnowWhoData(e.DetectResult[0].FacePos_x.ToString(), e.DetectResult[0].FacePos_y.ToString(), e.DetectResult[0].FacePos_w.ToString(), e.DetectResult[0].FacePos_h.ToString());

                        knowWho_Click(img, e.ParticularPersonMenuSelect, Data);
                    }
                }
            }
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "FaceTrackEventHandler end:" + System.Environment.TickCount);
        }
        #endregion

        #region 顔アラームDelete処理

        /// <summary>
        /// ALARM_DELETE_MESSAGE受信イベント
        /// <param name="sender">送信者</param>
        /// <param name="e">受信情報</param>
        /// </summary>
        public void AlarmDeleteEventHandler(object sender, AlarmDeleteEventArgs e)
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "AlarmDeleteEventHandler() Start");

            // A null event is logged and ignored.
            if (e != null)
            {
                FaceAlarmDelete(e);
            }
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "AlarmDeleteEventHandler() End");
        }

        /// <summary>
        /// ALARM_DELETE_MESSAGE受信イベント
        /// List生成後知るゾーンへイベント送信
        /// <param name="e">受信情報</param>
        /// </summary>
        public void FaceAlarmDelete(AlarmDeleteEventArgs e)
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info,
                "FaceAlarmDelete() MessageID=" + e.MessageId);

            // `MessageId` is split on spaces, and each token containing SVID or ALID gives the
            // text after its first '='. For example "SVID=3 ALID=77" yields server "3" and alarm
            // "77". A missing token leaves an empty string, a later token overwrites an earlier
            // one, and a token with the key but no '=' throws `IndexOutOfRangeException`.
            string[] strId = e.MessageId.Split(' ');
            string server = "";
            string alarmId = "";

            // 問い合わせ装置ID、アラームＩＤの切り出し
            foreach (string idWk in strId)
            {
                if (idWk.Contains("SVID"))
                {
                    server = idWk.Split('=')[1];
                }
                if (idWk.Contains("ALID"))
                {
                    alarmId = idWk.Split('=')[1];
                }
            }

            var arraylst = new System.Collections.ArrayList();
            arraylst.Add(new ASM970.control.GUI.FMPanel.FaceMatching.Server.ClsRTAlarmListner.RTAlarmDel(server, alarmId));

            // The delete is passed on only while the face window is open; otherwise the parsed IDs
            // are dropped.
            if (_owner.FaceMonitor != null && _owner.FaceMonitor.IsClose == false)
            {
                _owner.FaceMonitor.uc_Face.RTAlarmDeleteReceived(this, new ASM970.control.GUI.FMPanel.FaceMatching.Server.RTAlarmEventArgs(arraylst));
            }
        }
        #endregion

#endregion

#region クリックイベント
        /// <summary>
        /// 録画開始ボタンクリック時のイベント処理
        /// </summary>
        /// <remarks>録画開始ボタンクリック時のイベント処理</remarks>
        public void picRecordingStart_MouseClick(object sender, RoutedEventArgs e)
        {
            // Plain UI click path: always the non-CU variant.
            picRecordingStart_MouseClick_Sub(sender, e, false);
        }

        /// <summary>
        /// 録画開始ボタンクリック時のイベント処理
        /// </summary>
        /// <remarks>録画開始ボタンクリック時のイベント処理</remarks>
        /// <param name="cu">CU950からの呼出時＝true</param>
        public void picRecordingStart_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "picRecordingStart_MouseClick()");

            try
            {
                // `JudgmentFlag` is lowered and a wait cursor shown for the duration. The finally
                // block restores both even when an exception propagates out.
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                this.Cursor = System.Windows.Input.Cursors.Wait;

                // Areas without an edge recorder log the start once per distinct recorder and send
                // the HDD recording-start command. Edge recorders go through the SD control
                // instead, with no log here.
                if (_owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.equipmentType != TreeNodeManager.TREE_EDGE_RECORDER)
                {
                    // ★OPE_LOG:編集 REC操作 RECスタートボタン
                    OperationLogWriterLapForRec(("OPE_LOG_REP_CLICK_REC_START" + (cu ? OPE_LOG_CU_KEY : "")),
                        _owner._commonData);    // 操作用変数データ

                    LiveIP_Assist?.WcfCtl?.HddCommandNty(Asx.Logic.WcfLiveIP.Server.Data.SvHddCommandNtyData.CommandType.RecordingStart, IntPtr.Zero);
                }
                else
                {
                    // SD、セグメントの追加記録
                    _owner.sdControl.picSDRecordingStart_MouseClick(null, null);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
            }
        }

        /// <summary>
        /// 録画停止ボタンクリック時のイベント処理
        /// </summary>
        /// <remarks>録画停止ボタンクリック時のイベント処理</remarks>
        public void picRecordingStop_MouseClick(object sender, RoutedEventArgs e)
        {
            // Plain UI click path: always the non-CU variant.
            picRecordingStop_MouseClick_Sub(sender, e, false);
        }

        /// <summary>
        /// 録画停止ボタンクリック時のイベント処理
        /// </summary>
        /// <remarks>録画停止ボタンクリック時のイベント処理</remarks>
        /// <param name="cu">CU950からの呼出時＝true</param>
        public void picRecordingStop_MouseClick_Sub(object sender, RoutedEventArgs e, bool cu = false)
        {
            APLog.Print("CommonControlEvent", APLog.LogLevel.Info, "picRecordingStop_MouseClick()");

            try
            {
                // Same guard pattern as start: `JudgmentFlag` off and wait cursor on, both undone
                // in finally.
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = false;
                this.Cursor = System.Windows.Input.Cursors.Wait;

                // The selected area decides the path: non-edge recorders log per distinct recorder
                // and send the HDD stop command, and edge recorders use the SD stop handler.
                if (_owner._commonData._areaInfo[_owner._commonData._selectArea].imageInfo.equipmentType != TreeNodeManager.TREE_EDGE_RECORDER)
                {
                    // ★OPE_LOG:編集 REC操作 RECストップボタン
                    OperationLogWriterLapForRec(("OPE_LOG_REP_CLICK_REC_STOP" + (cu ? OPE_LOG_CU_KEY : "")),
                        _owner._commonData);    // 操作用変数データ


                    LiveIP_Assist?.WcfCtl?.HddCommandNty(Asx.Logic.WcfLiveIP.Server.Data.SvHddCommandNtyData.CommandType.RecordingStop, IntPtr.Zero);
                }
                else
                {
                    // SD、セグメント記録停止
                    _owner.sdControl.picSDRecordingStop_MouseClick(null, null);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
                _owner.cu950Control.cu950ControllerEventManager.JudgmentFlag = true;
            }
        }

#endregion

#region 共通ログ送信メソッド

        /// <summary>
        /// 操作ログ書き込みWrapper関数
        /// </summary>
        /// <remarks>
        /// <para>ログ書き込み時にサーバ情報（レコーダ）とカメラ情報が必要な場合はこの関数を使う</para>
        /// </remarks>
        /// <param name="logMasseg">書き込みログメッセージ</param>
        /// <param name="equipmentID">サーバの装置ID　使用しない場合は0</param>
        /// <param name="cameraID">カメラID　使用しない場合は0</param>
        /// <param name="flgFullScreenForm">フルスクリーン表示中フラグ</param>
        public static void OperationLogWriterLap(string logMasseg, int equipmentID, int cameraID, bool flgFullScreenForm = false, bool flgMap = false, bool flgSearch=false)
        {
            // Form-name precedence is search over map over fullscreen over main, because later
            // flags overwrite earlier ones. For example, fullscreen and map both true logs as map.
            string formName = "OPE_LOG_FORMNAME_MAIN";	// フォーム名
            if (flgFullScreenForm)	// フルスクリーン表示中
            {
                // フォーム名
                formName = "OPE_LOG_FORMNAME_FULLSCREEN";
            }
            if (flgMap)
            {
                formName = "OPE_LOG_FORMNAME_MAP";
            }
            if (flgSearch)
            {
                formName = "OPE_LOG_FORMNAME_SEARCH";
            }


            // 操作ログ
            Asx.Gui.GuiLib.OperationLogWriter.Write(logMasseg,   // ログメッセージ
                equipmentID,    // 装置ID
                cameraID,       // カメラID
                formName);      // フォーム名
        }

        /// <summary>
        /// 操作ログ書き込みWrapper関数
        /// </summary>
        /// <remarks>
        /// <para>ログ書き込み時にサーバ情報（レコーダ）が必要な場合はこの関数を使う。</para>
        /// </remarks>
        /// <param name="logMasseg">書き込みログメッセージ</param>
        /// <param name="equipment">装置ID出力有無</param>
        /// <param name="camera">カメラID出力有無</param>
        /// <param name="allInfo">SplitInfo出力有無</param>
        /// <param name="data">操作用データ</param>
        public static void OperationLogWriterLap(string logMasseg, bool equipment, bool camera, bool allInfo, TabItems.ItemContents.OperationContentData data, bool selectUserName = false)
        {
            // The four LiveConvMon tabs always log as the live main form. Other tabs use the
            // fullscreen name when flagged, else main.
            int equipmentID = 0;
            int cameraID = 0;
            string formName = "OPE_LOG_FORMNAME_MAIN";	// フォーム名
            switch (data.TabId)
            {
                case (int)ConstantManager.TabType.LiveConvMon1:
                case (int)ConstantManager.TabType.LiveConvMon2:
                case (int)ConstantManager.TabType.LiveConvMon3:
                case (int)ConstantManager.TabType.LiveConvMon4:
                    // フォーム名
                    formName = "OPE_LOG_FORMNAME_LIVEMAIN";
                    break;
                default:
                    if (data._flgFullScreenForm)	// フルスクリーン表示中
                    {
                        // フォーム名
                        formName = "OPE_LOG_FORMNAME_FULLSCREEN";
                    }
                    break;
            }

            // ILのエリア数を取得して、いくつの情報を送るか
            if (allInfo)
            {
                // With `allInfo`, every area of the current layout is logged. `GetAreaNo` receives
                // the layout's numeric id, for example 4 for `AREA_4`, 999 for `AREA_9_Mix`,
                // 401–404 for the 6-area mixes. Unlisted layouts log only area 0.
                int[] areaNoArray = null;

                switch (data._areaMode)
                {
                    case AreaModeType.AREA_1:
                        areaNoArray = new int[1];
                        areaNoArray[0] = data._selectArea;
                        break;

                    case AreaModeType.AREA_4:	// ４分割
                        areaNoArray = data._screenComponent.GetAreaNo(4);
                        break;
                    case AreaModeType.AREA_6_Mix:
                        areaNoArray = data._screenComponent.GetAreaNo(401);
                        break;
                    case AreaModeType.AREA_6_MIX_1:
                        areaNoArray = data._screenComponent.GetAreaNo(402);
                        break;
                    case AreaModeType.AREA_6_MIX_2:
                        areaNoArray = data._screenComponent.GetAreaNo(403);
                        break;
                    case AreaModeType.AREA_6_MIX_3:
                        areaNoArray = data._screenComponent.GetAreaNo(404);
                        break;

                    case AreaModeType.AREA_6:
                        areaNoArray = data._screenComponent.GetAreaNo(6);
                        break;
                    case AreaModeType.AREA_9:
                        areaNoArray = data._screenComponent.GetAreaNo(9);
                        break;
                    case AreaModeType.AREA_9_Mix:	// ９分割（MIX）
                        areaNoArray = data._screenComponent.GetAreaNo(999);
                        break;
                    case AreaModeType.AREA_16:
                        areaNoArray = data._screenComponent.GetAreaNo(16);
                        break;

                    case AreaModeType.AREA_3_A:
                        areaNoArray = data._screenComponent.GetAreaNo(301);
                        break;
                    case AreaModeType.AREA_3_B:
                        areaNoArray = data._screenComponent.GetAreaNo(302);
                        break;

                    case AreaModeType.AREA_7:
                        areaNoArray = data._screenComponent.GetAreaNo(7);
                        break;
                    case AreaModeType.AREA_10:	// １０分割表示
                        areaNoArray = data._screenComponent.GetAreaNo(10);
                        break;
                    case AreaModeType.AREA_13:	// １３分割表示
                        areaNoArray = data._screenComponent.GetAreaNo(13);
                        break;

                    case AreaModeType.AREA_CLASSIC_1K:	//　クラシック表示
                        areaNoArray = data._screenComponent.GetAreaNo(201);
                        break;
                    case AreaModeType.AREA_CLASSIC_1K_Mix:	//　クラシック表示(Mix)
                        areaNoArray = data._screenComponent.GetAreaNo(202);
                        break;

                    default:
                        areaNoArray = new int[1];
                        areaNoArray[0] = 0;
                        break;
                }

                for (int i = 0; i < areaNoArray.Length; i++)
                {
                    // ログ
                    equipmentID = 0;
                    cameraID = 0;
                    if (equipment)
                    {
                        equipmentID = data._areaInfo[areaNoArray[i]].imageInfo.equipmentID;     // 装置ID
                    }
                    if (camera)
                    {
                        cameraID = data._areaInfo[areaNoArray[i]].imageInfo.cameraID;			// カメラID
                    }
                    // An area is written only when both IDs are non-zero, so in this branch
                    // nothing is logged if `equipment` or `camera` is false.
                    if (equipmentID != 0 && cameraID != 0)
                    {
                        // 操作ログ
                        if (selectUserName)
                        {
                            Asx.Gui.GuiLib.OperationLogWriter.Write(logMasseg,      // ログメッセージ
                                    equipmentID,    // 装置ID
                                    cameraID,       // カメラID
                                    formName, string.Empty);        // フォーム名
                        }
                        else
                        {
                            Asx.Gui.GuiLib.OperationLogWriter.Write(logMasseg,      // ログメッセージ
                                    equipmentID,    // 装置ID
                                    cameraID,       // カメラID
                                    formName);        // フォーム名
                        }
                    }
                }
            }
            else
            {
                // ログ
                if (equipment)
                {
                    // Without `allInfo` only the selected area is used. A camera ID of 0
                    // suppresses the log when the camera is requested, while an equipment ID of 0
                    // is still written.
                    equipmentID = data._areaInfo[data._selectArea].imageInfo.equipmentID;     // 装置ID
                }
                if (camera)
                {
                    cameraID = data._areaInfo[data._selectArea].imageInfo.cameraID;			// カメラID
                    if (cameraID == 0)
                    {
                        // カメラIDが０（シーケンスを再生時に選択カメラが設定されていない状態）の場合ログを記録しない。
                        return;
                    }
                }
                // 操作ログ
                if (selectUserName)
                {
                    Asx.Gui.GuiLib.OperationLogWriter.Write(logMasseg,      // ログメッセージ
                            equipmentID,    // 装置ID
                            cameraID,       // カメラID
                            formName, string.Empty);        // フォーム名
                }
                else
                {
                    Asx.Gui.GuiLib.OperationLogWriter.Write(logMasseg,      // ログメッセージ
                            equipmentID,    // 装置ID
                            cameraID,       // カメラID
                            formName);        // フォーム名
                }
            }
        }

        /// <summary>
        /// 操作ログ書き込みWrapper関数（前レコーダ再生対応）
        /// </summary>
        /// <remarks>
        /// <para>ログ書き込み時にサーバ情報（レコーダ）が必要な場合はこの関数を使う。</para>
        /// </remarks>
        /// <param name="logMasseg">書き込みログメッセージ</param>
        /// <param name="data">操作用データ</param>
        public static void OperationLogWriterLapForRec(string logMasseg,  TabItems.ItemContents.OperationContentData data)
        {
            // Writes one entry per distinct non-zero equipment ID across all areas, in first-seen
            // order, with camera ID 0. For example, areas holding equipment 5, 0, 5, 9 produce
            // entries for 5 and then 9.
            int equipmentID = 0;																// 装置ID

            string formName;
            if (data._flgFullScreenForm)	// フルスクリーン表示中
            {
                // フォーム名
                formName = "OPE_LOG_FORMNAME_FULLSCREEN";
            }
            else
            {
                // フォーム名
                formName = "OPE_LOG_FORMNAME_MAIN";
            }

            // 装置がレコーダであるかを確認したい
            System.Collections.Generic.List<int> equipmentList = new System.Collections.Generic.List<int>();
            bool addFlag = false;
            foreach (ImageAreaUC.AreaInfo area in data._areaInfo)
            {
                equipmentID = area.imageInfo.equipmentID;
                if (equipmentID != 0)
                {
                    if (equipmentList.Count == 0)
                    {
                        equipmentList.Add(equipmentID);
                    }
                    else
                    {
                        addFlag = true;
                        // The scan keeps going after a match; all it needs is for `addFlag` to end
                        // false when any earlier entry is equal.
                        for (int i = 0; i < equipmentList.Count; i++)
                        {
                            if (equipmentList[i] == equipmentID)
                            {
                                addFlag = false;
                            }
                        }
                        if (addFlag == true)
                        {
                            equipmentList.Add(equipmentID);
                        }
                    }
                }
            }

            // With no equipment in any area the list is empty and nothing is logged.
            for (int i = 0; i < equipmentList.Count; i++)
            {
                Asx.Gui.GuiLib.OperationLogWriter.Write(logMasseg,                 // ログメッセージ
                    equipmentList[i],                // 装置ID
                    0,                        // カメラID
                    formName);								// フォーム名
            }
        }
        #endregion
    }
}
