/*
 * Reacts to alarm and equipment-error events in the client UI. It fills the face-matching alarm
 * detail dialog with face thumbnails, a category or area label and remarks. For an alarm, it
 * drives the lamp and buzzer and a camera PTZ preset. For a hardware error event, it refreshes the
 * trouble log and shows an error dialog, then sounds the buzzer, updates the camera icon and asks
 * the live connections to reconnect. All of these work on shared state held by the partial class
 * (_alarmDialog, _contentData, _masterWindow), and most WCF notifications go through the first
 * OperationTabItem found among the window's tabs.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Windows.Controls;
using System.Drawing;
using System.Linq;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public partial class AlarmEventControl
    {
        #region アラーム詳細画面フォト登録対応

        /// <summary>
        /// リアルタイム検索：顔認証結果サムネイル表示
        /// </summary>
        /// <param name="dctImage">CQ結果画像</param>
        /// <param name="dctResult">CQ判定結果</param>
        /// <param name="regImage">登録者画像</param>
        /// <param name="regResult">登録者判定結果</param>
        public void SetDctAndRegFaceThumb(System.Drawing.Image dctImage, bool dctResult, System.Drawing.Image regImage, bool regResult, string faceCategory, string remarks, string areaName)
        {
            //アラーム詳細画面の表示状態の場合、処理する。
            if (_alarmDialog != null && _alarmDialog.Visibility == System.Windows.Visibility.Visible
                && _alarmDialog.Mode == NotificationWindow.NotificationMode.FaceMatching)
            {
                //検索画像顔更新
                Bitmap regBitmap = new Bitmap(regImage);
                // Each System.Drawing image is copied into a Bitmap and converted with the JPG
                // format option into an image object that the WPF dialog can display; this runs
                // only while the dialog is visible in face-matching mode.
                _alarmDialog.SearchFaceImage = ImageAssistant.ConvertBitmapToBitmapImage(regBitmap, ImageAssistant.ConvertImageFormat.JPG);
                //登録者画像顔更新
                Bitmap dctBitmap = new Bitmap(dctImage);
                _alarmDialog.RegistFaceImage = ImageAssistant.ConvertBitmapToBitmapImage(dctBitmap, ImageAssistant.ConvertImageFormat.JPG);

                //登録者属性初期化
                _alarmDialog.CategoryText = null;
                // Clearing both values first means that if faceCategory does not parse, or has no
                // configured name and color, the dialog shows no category instead of the one left
                // from a previous alarm.
                _alarmDialog.CategoryColor = null;

                //カテゴリ
                int category;
                // faceCategory arrives as text, so an empty or non-numeric value skips the
                // category lookup entirely; for example, "3" parses to 3 and is then looked up in
                // both lists.
                if (int.TryParse(faceCategory, out category))
                {
                    //カテゴリー情報を取得する
                    SortedList<int, string> categoryNameList = new SortedList<int, string>();
                    SortedList<int, int[]> categoryColorList = new SortedList<int, int[]>(); 
                    // Both lists are filled on every call and keyed by category number; one holds
                    // display names and the other holds RGB component arrays.
                    ASDBRemoteObjectWrapper.GetCategorySetting(ref categoryNameList, ref categoryColorList);
                    //カテゴリー名
                    if (categoryNameList.ContainsKey(category) && categoryColorList.ContainsKey(category))
                    {
                        // The name is used only when both lists contain the key, so a category
                        // that has a name but no color stays blank.
                        _alarmDialog.CategoryText = categoryNameList[category];
                        int[] colorRgbValue = categoryColorList[category];
                        // A color array with fewer than three entries leaves the brush null while
                        // the name still shows; for example, {255, 128, 0} becomes an orange
                        // brush, with each entry cast to byte.
                        if (colorRgbValue.Length >= 3)
                        {
                            _alarmDialog.CategoryColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)colorRgbValue[0], (byte)colorRgbValue[1], (byte)colorRgbValue[2]));
                        }
                    }
                }

                //備考
                if (string.IsNullOrEmpty(remarks))
                {
                    // Null and empty remarks both reach the dialog as null, so it never receives
                    // an empty string.
                    _alarmDialog.RemarksText = null;
                }
                else
                {
                    _alarmDialog.RemarksText = remarks;
                }

                //エリア名
                if (!string.IsNullOrEmpty(areaName))
                {
                    // A non-empty area name overrides the category text and clears its color,
                    // discarding the category result computed above.
                    _alarmDialog.CategoryText = areaName;
                    _alarmDialog.CategoryColor = null;
                }

                // The live, playback and close buttons are made visible once the face data has
                // been filled in.
                _alarmDialog.LiveBtn.Visibility = System.Windows.Visibility.Visible;
                _alarmDialog.PlayBtn.Visibility = System.Windows.Visibility.Visible;
                _alarmDialog.CloseBtn.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Looks up the external-device linkage settings that match this alarm and triggers them.
        /// The lamp and buzzer part runs only when external devices are enabled; the PTZ preset
        /// part runs whenever a matching preset exists.
        /// </summary>
        protected void ExDeviceLinkage(AlarmEventArgs e, int privacyCameraID)
        {
            // These stay 0 when the alarm carries no face-matching data, so such alarms are
            // matched against linkage settings with category, area and mode all 0.
            int category = 0;
            double score = 0;
            int areaID = 0;
            int mode = 0;

            if (e.FMAlarmData != null)
            {
                category = e.FMAlarmData.Category;
                score = e.FMAlarmData.Score;
                areaID = e.FMAlarmData.AreaID;
                mode = e.FMAlarmData.Mode;
            }

            // Both the stored setting and the ExDevice constant must allow external devices; if
            // either is off, no lamp or buzzer lookup happens.
            if (_contentData.m_ExDeviceSetting.ExDeviceUsed == true && ConstantManager.Instance.GetAsInt("ExDevice") == 1)
            {
                var info = _contentData.m_ExDeviceInfoModule.GetExDeviceAlarmInfo(
                    e.EquipmentId, e.CameraId, privacyCameraID, e.Message, category, areaID, mode);

                // A null result means no lamp or buzzer linkage is configured for this combination
                // of equipment, camera, message and face-matching values.
                if (info != null)
                {

                    //ランプ＆ブザー制御開始
                    _contentData.m_ExDeviceControl.Init(info, score);

                    // Init must come before ExDeviceControlOn so the control has the alarm info
                    // and score; a false return is only logged and does not stop the preset step.
                    if (!_contentData.m_ExDeviceControl.ExDeviceControlOn())
                    {
                        APLog.Print("MainForm", APLog.LogLevel.TOP, "ExDeviceControlOn() ランプ＆ブザー設定OFF");
                    }
                }
            }

            //カメラプリセット
            Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel preset = _contentData.m_ExDeviceInfoModule.GetPTZPresetAlarmInfo(
                e.EquipmentId, e.CameraId, privacyCameraID, e.Message, category, areaID, mode);

            // The preset is looked up with the same keys as the lamp and buzzer info, but
            // independently of the ExDevice switches above.
            if (preset != null)
            {
                OperationTabItem operationTabItem = null;
                // Only the first OperationTabItem among the tabs is used, because it owns the WCF
                // control that sends the preset request.
                foreach (var item in _masterWindow.Tab_Dragablez.Items)
                {
                    if (item is OperationTabItem)
                    {
                        operationTabItem = item as OperationTabItem;
                        break;
                    }
                }

                // Wcf通知データの作成
                SvPresetLinkageNtyData data = new SvPresetLinkageNtyData();
                data.equipmentID = DisplayControl.GetEquipmentID(preset.ActionTargetID);
                data.cameraID = preset.ActionTargetID;
                data.cameraCh = DisplayControl.GetCameraCh(preset.ActionTargetID);
                data.ptzPreset = preset.PTZPreset;

                // The equipment ID and channel come from the preset's target camera ID, not from
                // the alarm's own camera. Without an operation tab, or when LiveIPAssist or WcfCtl
                // is null, no preset request is sent.
                if (operationTabItem != null)
                {
                    operationTabItem.OperationTabItemContent.LiveIPAssist?.WcfCtl?.PresetLinkageNty(
                        DisplayControl.GetEquipmentID(preset.ActionTargetID),
                        preset.ActionTargetID,
                        DisplayControl.GetCameraCh(preset.ActionTargetID),
                        preset.PTZPreset);
                }
            }
        }

        /// <summary>
        /// Handles an equipment error event only after the operation tab's live IP part and its WCF
        /// control exist; earlier events are just logged. The steps run in this order: trouble log
        /// refresh and error dialog (both gated by the trouble display setting), then buzzer, then
        /// camera icon, then reconnection handling for connection errors.
        /// </summary>
        public void HardwareErrorEvent2Handler(object sender, HardwareErrorEventArgs e)
        {
            OperationTabItem operationTabItem = null;
            APLog.PrintEx("ASM300", APLog.LogLevel.TOP, "Start");
            // すでに画面を作ってしまったか確認する
            if ((e != null) &&
                (_masterWindow.OpeItem != null) &&
                (_masterWindow.OpeItem.OperationTabItemContent.DataContext != null) &&
                (_masterWindow.OpeItem.OperationTabItemContent.IsLiveIpCreated) &&
                (_masterWindow.OpeItem.OperationTabItemContent.LiveIPAssist != null))
            {
                // If the WCF control is not ready yet, the event is dropped with the same "before
                // screen creation" log as the outer check.
                if (_masterWindow.OpeItem.OperationTabItemContent.LiveIPAssist?.WcfCtl != null)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.TOP,
                        "EquipmentId=" + e.EquipmentId + ", CameraId=" + e.CameraId + ", message=" + e.Message);

                    foreach (Object obj in _masterWindow.Tab_Dragablez.Items)
                    {
                        if (obj is OperationTabItem)
                        {
                            operationTabItem = obj as OperationTabItem;
                            break;
                        }
                    }

                    // This setting gates only the log refresh and the dialog; the buzzer, the icon
                    // update and the reconnection steps below run whether it is on or off.
                    if (RegistryAssistant.Instance.SystemSettingData.TroubleDispFlag)//トラブルランプ表示ONの場合のみネットワークハードウェアエラーランプ、ネットワークエラーランプを表示する（201407No.7、201605-5）
                    {

                        #region ネットワークハードウェアエラーランプ処理

                        // 機能権限チェック（トラブル通知表示）
                        if ((PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_HARDWAREERRORLOG)) && operationTabItem != null)
                        {
                            // ネットワークハードウェアエラーログ取得処理
                            operationTabItem.OperationTabItemContent.HardwareErrorLogControl.GetTroubleNoticeInfo(true);
                        }
                        #endregion

                        #region エラー通知情報決定

                        // 通報された機器情報の決定
                        string equipmentName = DisplayControl.GetEquipmentName(e.EquipmentId);

                        // ネットワークカメラ接続エラーの場合は、
                        // e.CameraIdではなく、e.CameraNameを見る。
                        // 31(ネットワークカメラID不具合)を引いたら、e.CameraIDのみ。
                        string cameraName = (e.IsNoUseCameraID == true) ? e.CameraNameStr : DisplayControl.GetCameraName(e.CameraId);

                        // 作成したメッセージがあれば表示する。 
                        string errorMessage;
                        // FULLスクリーンポップアップの抑止を解除
                        _contentData._fullScreenPopupMessageFlg = false;
                        // When the resource flag is false, the event's message text is used as it
                        // is, except that a face-matching server's error ID is converted to its
                        // error information. When it is true, the message is a resource key that is
                        // looked up and then formatted with MessageParam.
                        if (e.GetMessageResourceFlag == false)
                        {
                            // For a face-matching server, the message field holds an error ID,
                            // which is converted to readable error information; for other
                            // equipment, the text is shown as received.
                            if (FMServerDataManager.Instance.CheckFMServerID(e.EquipmentId))
                            {
                                errorMessage = FMServerDataManager.Instance.ConvertErrorIDToErrorInfo(e.Message);
                            }
                            else
                            {
                                errorMessage = e.Message;
                            }
                        }
                        else
                        {
                            // Here the message is a resource key that is resolved through the
                            // operation tab's network error log control.
                            errorMessage = operationTabItem.OperationTabItemContent.NetworkErrorLogControl.GetString(e.Message);
                            if (e.MessageParam != null)
                            {
                                // The resolved text is treated as a composite format string; for
                                // example, "{0} stopped" formatted with the parameter "Cam1" gives
                                // "Cam1 stopped".
                                errorMessage = string.Format(errorMessage, e.MessageParam);
                            }
                        }

                        // アラーム通知ウィンドウ使用フラグ：機器障害
                        alarmTypeFlag = AlarmType.HARDWARE;

                        // アラーム通知ウィンドウ表示
                        ShowHardwareDialog(errorMessage, e.Date, equipmentName, cameraName);
                        #endregion
                    }

                    #region バザー音制御

                    // 通知音はここで。
                    // ブザー＆ランプ制御
                    SoundBuzzer(1, null);

                    #endregion

                    #region カメラアイコン変更

                    // カメラストリームの接続状態が渡ってきた場合
                    if (e.CameraState != HardwareErrorEventArgs.CameraConnectionState.Unknown)
                    {
                        // The icon is changed only when the event carries a known connection state
                        // and an operation tab exists.
                        if (operationTabItem != null)
                        {
                            // 機器IdとカメラIdはカメラアイコン変更処理内で変更可能性あり。
                            _masterWindow.SetCameraIcon(e.CameraState, e.EquipmentId, e.CameraId);
                        }
                    }
                    #endregion

                    #region 接続エラーの場合

                    // *** NWカメラ管理 ***
                    // 接続エラー
                    if (e.CameraState == HardwareErrorEventArgs.CameraConnectionState.Error)
                    {
                        // クライアントからの接続エラーが発生しました場合、排他中のラジコンを解除して、ラジコンボタンを再表示

                        ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.OperationTabItem, (operationTabItem != null) ? operationTabItem.OperationTabItemContent : null);

                        #region 再接続

                        // 再接続要求を行う。
                        APLog.RnoteOverUSER("機器障害イベントハンドラ");

                        // These are copied because the equipment ID may be replaced below for a
                        // PDT camera before the reconnection requests are sent.
                        int equipmentId = e.EquipmentId;
                        int cameraId = e.CameraId;
                        // PDTカメラで、接続エラーを受けた場合
                        int pdtCameraId;
                        // A non-zero result marks the camera as a PDT camera, and its equipment ID
                        // is then taken from the display mapping of the camera ID.
                        MicHealthStateManager.Instance.GetCamID(e.CameraId, out pdtCameraId);
                        if (pdtCameraId != 0)//PDTカメラの判定
                        {
                            // ネットワークMicの機器IDに置き換える
                            equipmentId = DisplayControl.GetEquipmentID(cameraId);
                        }

                        // EvesysPROはクライアントから送信要求解除を行う必要がある
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Visibility_EnhancementRemoteMonitoring))//可視性向上
                        {
                            // The previous visibility-enhancement requests are resent only when
                            // the error concerns the equipment shown in the selected area and
                            // either the same camera or camera ID 0, which matches any camera of
                            // that equipment.
                            if ((_contentData._areaInfo[_contentData._selectArea].imageInfo.equipmentID == equipmentId)
                                && ((_contentData._areaInfo[_contentData._selectArea].imageInfo.cameraID == cameraId) || (cameraId == 0)))
                            {
                                // 可視性向上送信完了中の場合には監視クライアント設定をもとに送信要求設定を行う。
                                if (FW.Equipments.VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
                                {
                                    // Enhancement info and the exclusion mask are resent
                                    // separately, each only if its mode was active in the last
                                    // request.
                                    VisibilityEnhancementControl.Instance.SetVisibilityEnhancementForResolutionChange(
                                        FW.Equipments.VisibilityEnhancementDataManager.Instance.PrevSendEnhancementInfo);
                                }
                                if (FW.Equipments.VisibilityEnhancementDataManager.Instance.PrevSendMaskMode)
                                {
                                    VisibilityEnhancementControl.Instance.SetEnhancementExclusionAreaForResolutionChange(
                                        FW.Equipments.VisibilityEnhancementDataManager.Instance.PrevSendMaskStartPos,
                                        FW.Equipments.VisibilityEnhancementDataManager.Instance.PrevSendMaskEndPos);
                                }
                            }
                        }
                        // The restart request and the audio stop request go through the operation
                        // tab, so both are skipped when no operation tab exists.
                        if (operationTabItem != null)
                            operationTabItem.OperationTabItemContent.LiveIPAssist?.WcfCtl?.RestartNogoodNty(equipmentId, cameraId);

                        // 音声送信中の場合は、音声送信を中止する。
                        if (operationTabItem != null)
                            operationTabItem.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.Stop, "0");


                        // 監視クライアントに再接続通知を行う。
                        _masterWindow.Live1TabItem?.LiveTabItemContent.LiveIPAssist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.UnConnectError, equipmentId, cameraId);
                        // Each of the four live tabs is sent the same unconnected-error restart
                        // with the possibly replaced equipment ID; tabs or controls that are null
                        // are skipped.
                        _masterWindow.Live2TabItem?.LiveTabItemContent.LiveIPAssist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.UnConnectError, equipmentId, cameraId);
                        _masterWindow.Live3TabItem?.LiveTabItemContent.LiveIPAssist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.UnConnectError, equipmentId, cameraId);
                        _masterWindow.Live4TabItem?.LiveTabItemContent.LiveIPAssist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.UnConnectError, equipmentId, cameraId);

                        // Exclusion control for the operation tab is ended after the reconnection
                        // notices have been sent.
                        operationTabItem?.OperationTabItemContent.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.OperationTabItem);
                        #endregion
                    }

                    #endregion
                }
                else
                {
                    // 画面生成前の為、処理なし
                    APLog.PrintEx("ASM300", APLog.LogLevel.TOP, "画面生成前の為、処理なし");
                }
            }
            else
            {
                // すでに画面を作ってしまったか確認する
                // 画面生成前の為、処理なし（ダミー機器を使っていたらいる。）
                APLog.PrintEx("ASM300", APLog.LogLevel.TOP, "画面生成前の為、処理なし");
            }
            // "End" is logged on every path that returns normally, including both "before screen
            // creation" branches.
            APLog.PrintEx("ASM300", APLog.LogLevel.TOP, "End");
        }
        /// <summary>
        /// The sender is discarded, and the event args are passed to the overload that takes only
        /// the args.
        /// </summary>
        public void NetworkErrorEventHandler(object sender, NetworkErrorEventArgs e)
        {
            NetworkErrorEventHandler(e);
        }
        #endregion
    }
}
