/*
 * Helpers of the live-monitor main form that convert between layout numbers and area modes, turn a
 * selected area's details into a delimited text message, print or save the still image of the
 * selected area, and drive the fish-eye crop control window. Printing and saving both take a
 * VideoImage for uiaImageArea's selected position, pass it to a dialog, and dispose its bitmap
 * afterwards. Errors go through ShowMessageBox, which runs on the UI thread of the static
 * Instance. The fish-eye code shares _fishEyeForm, tmrImageUpdate and _fishEyeFormCloseCount:
 * SetFishEyeData loads settings, DisplayFishEyeControl creates the window and restarts the timer,
 * and UpdateFishEyeControl refreshes image and crop positions before CheckDisplayFishEye decides
 * whether to close the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System.Linq;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class LiveMainFormIP : System.Windows.Forms.Form
    {
        #region 公開
        /// <summary>監視区画1の指定されているエリア情報を表示メッセージに変換する
        /// </summary>
        /// <param name="areaMode">監視区画1の表示モード</param>
        /// <param name="childIdx">フルエリアに対するチャイルドエリアの番号</param>
        /// <param name="areaInfo">エリア情報</param>
        /// <returns>ユーザーに表示するメッセージ</returns>
        private string imageInfoToString(ImageAreaUC.AreaModeType areaMode, int childIdx, ImageAreaUC.AreaInfo[] areaInfo)
        {
            string message;
            int[] childLayout;
            bool isFishEyeSplit;
            int adjustmentIdx;

            // The child index is mapped to an index into the full area array, and every field
            // below is read at that index, so areaInfo must hold at least adjustmentIdx + 1
            // entries. The childLayout and isFishEyeSplit outputs are not used here.
            adjustmentIdx = childLayoutNoToFullAreaNo(areaMode, childIdx, out childLayout, out isFishEyeSplit);

            // The message is framed by a start tag and an end tag that carry the same two-digit
            // index. For index 3 the result is "Area03ST:" followed by width, height, X, Y,
            // equipment ID, camera ID, get target, type and alarm message, separated by commas,
            // then ":Area03ED".
            message = "Area" + adjustmentIdx.ToString("d2") + "ST:";
            message += areaInfo[adjustmentIdx].width.ToString("d") + ",";
            message += areaInfo[adjustmentIdx].height.ToString("d") + ",";
            message += areaInfo[adjustmentIdx].locationX.ToString("d") + ",";
            message += areaInfo[adjustmentIdx].locationY.ToString("d") + ",";
            message += areaInfo[adjustmentIdx].imageInfo.equipmentID.ToString("d") + ",";
            message += areaInfo[adjustmentIdx].imageInfo.cameraID.ToString("d") + ",";
            message += areaInfo[adjustmentIdx].imageInfo.getTarget.ToString("d") + ",";
            // type and alarmMessage are appended as they are, without a format string. If
            // alarmMessage contains a comma or colon, the message can no longer be split cleanly
            // on those separators.
            message += areaInfo[adjustmentIdx].imageInfo.type + ",";
            message += areaInfo[adjustmentIdx].imageInfo.additionImageInfo.alarmMessage + ":Area" + adjustmentIdx.ToString("d2") + "ED";

            return message;
        }

        /// <summary>画面数を画面数種別に変換する
        /// </summary>
        /// <param name="screenCnt">画面数（レイアウト番号）</param>
        /// <returns>画面数種別</returns>
        private ImageAreaUC.AreaModeType ScreenCntToAreaMode(int screenCnt)
        {
            // OneMode is the default, so a layout number that matches no case, such as 3 or 12,
            // comes back as OneMode rather than as an error.
            ImageAreaUC.AreaModeType areaMode = ImageAreaUC.AreaModeType.OneMode;

            // Plain counts such as 4 or 9 pick the base mode of that size, and the three-digit
            // numbers pick variants. For example, 402 gives FourBMode and 999 gives NineEtcMode.
            switch (screenCnt)
            {
                case 1:
                    areaMode = ImageAreaUC.AreaModeType.OneMode;
                    break;
                case 201:
                    areaMode = ImageAreaUC.AreaModeType.TwoAMode;
                    break;
                case 202:
                    areaMode = ImageAreaUC.AreaModeType.TwoBMode;
                    break;
                case 4:
                    areaMode = ImageAreaUC.AreaModeType.FourMode;
                    break;
                case 401:
                    areaMode = ImageAreaUC.AreaModeType.FourAMode;
                    break;
                case 402:
                    areaMode = ImageAreaUC.AreaModeType.FourBMode;
                    break;
                case 403:
                    areaMode = ImageAreaUC.AreaModeType.FourCMode;
                    break;
                case 404:
                    areaMode = ImageAreaUC.AreaModeType.FourDMode;
                    break;
                case 405:
                    areaMode = ImageAreaUC.AreaModeType.FourEMode;
                    break;
                case 406:
                    areaMode = ImageAreaUC.AreaModeType.FourMMode;
                    break;
                case 5:
                    areaMode = ImageAreaUC.AreaModeType.FiveMode;
                    break;
                case 6:
                    areaMode = ImageAreaUC.AreaModeType.SixMode;
                    break;
                case 601:
                    areaMode = ImageAreaUC.AreaModeType.SixAMode;
                    break;
                case 602:
                    areaMode = ImageAreaUC.AreaModeType.SixBMode;
                    break;
                case 603:
                    areaMode = ImageAreaUC.AreaModeType.SixCMode;
                    break;
                case 9:
                    areaMode = ImageAreaUC.AreaModeType.NineMode;
                    break;
                case 999:
                    areaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                    break;
                case 16:
                    areaMode = ImageAreaUC.AreaModeType.SixteenMode;
                    break;
                case 25:
                    areaMode = ImageAreaUC.AreaModeType.TwentyFiveMode;
                    break;
                case 36:
                    areaMode = ImageAreaUC.AreaModeType.ThirtySixMode;
                    break;
                case 49:
                    areaMode = ImageAreaUC.AreaModeType.FortyNineMode;
                    break;
                case 64:
                    areaMode = ImageAreaUC.AreaModeType.SixtyFourMode;
                    break;
                case 301:
                    areaMode = ImageAreaUC.AreaModeType.ThreeAMode;
                    break;
                case 302:
                    areaMode = ImageAreaUC.AreaModeType.ThreeBMode;
                    break;
                case 303:
                    areaMode = ImageAreaUC.AreaModeType.ThreeCMode;
                    break;
                case 7:
                    areaMode = ImageAreaUC.AreaModeType.SevenMode;
                    break;
                case 701:
                    areaMode = ImageAreaUC.AreaModeType.SevenAMode;
                    break;
                case 10:
                    areaMode = ImageAreaUC.AreaModeType.TenMode;
                    break;
                case 13:
                    areaMode = ImageAreaUC.AreaModeType.ThirteenMode;
                    break;
            }

            return areaMode;
        }

        /// <summary>画面数種別を画面数に変換する
        /// </summary>
        /// <param name="areaMode">画面数種別</param>
        /// <returns>画面数</returns>
        private int AreaModeToScreenCnt(ImageAreaUC.AreaModeType areaMode)
        {
            // Any mode not listed below returns 0, so callers can get 0 back. Several variants
            // collapse to one count, so the mapping does not reverse ScreenCntToAreaMode: 402
            // becomes FourBMode, which becomes 4, which maps back to FourMode.
            int screenCnt = 0;

            switch (areaMode)
            {
                case ImageAreaUC.AreaModeType.OneMode:
                    screenCnt = 1;
                    break;
                case ImageAreaUC.AreaModeType.TwoAMode:
                case ImageAreaUC.AreaModeType.TwoBMode:
                    screenCnt = 2;
                    break;
                case ImageAreaUC.AreaModeType.FourAMode:
                case ImageAreaUC.AreaModeType.FourBMode:
                case ImageAreaUC.AreaModeType.FourCMode:
                case ImageAreaUC.AreaModeType.FourDMode:
                case ImageAreaUC.AreaModeType.FourMode:
                case ImageAreaUC.AreaModeType.FourEMode:
                case ImageAreaUC.AreaModeType.FourMMode:
                    screenCnt = 4;
                    break;
                // FiveAMode, TwelveAMode and TwelveBMode have counts here but no layout number in
                // ScreenCntToAreaMode, so a round trip cannot produce them.
                case ImageAreaUC.AreaModeType.FiveAMode:
                case ImageAreaUC.AreaModeType.FiveMode:
                    screenCnt = 5;
                    break;
                case ImageAreaUC.AreaModeType.SixAMode:
                case ImageAreaUC.AreaModeType.SixBMode:
                case ImageAreaUC.AreaModeType.SixCMode:
                case ImageAreaUC.AreaModeType.SixMode:
                    screenCnt = 6;
                    break;
                case ImageAreaUC.AreaModeType.NineMode:
                case ImageAreaUC.AreaModeType.NineEtcMode:
                    screenCnt = 9;
                    break;
                case ImageAreaUC.AreaModeType.TwelveAMode:
                case ImageAreaUC.AreaModeType.TwelveBMode:
                    screenCnt = 12;
                    break;
                case ImageAreaUC.AreaModeType.SixteenMode:
                    screenCnt = 16;
                    break;
                case ImageAreaUC.AreaModeType.TwentyFiveMode:
                    screenCnt = 25;
                    break;
                case ImageAreaUC.AreaModeType.ThirtySixMode:
                    screenCnt = 36;
                    break;
                case ImageAreaUC.AreaModeType.FortyNineMode:
                    screenCnt = 49;
                    break;
                case ImageAreaUC.AreaModeType.SixtyFourMode:
                    screenCnt = 64;
                    break;
                case ImageAreaUC.AreaModeType.ThreeAMode:
                case ImageAreaUC.AreaModeType.ThreeBMode:
                case ImageAreaUC.AreaModeType.ThreeCMode:
                    screenCnt = 3;
                    break;
                case ImageAreaUC.AreaModeType.SevenMode:
                case ImageAreaUC.AreaModeType.SevenAMode:
                    screenCnt = 7;
                    break;
                case ImageAreaUC.AreaModeType.TenMode:
                    screenCnt = 10;
                    break;
                case ImageAreaUC.AreaModeType.ThirteenMode:
                    screenCnt = 13;
                    break;
            }

            return screenCnt;
        }

        /// <summary>ロックオンカメラを制御する
        /// </summary>
        private void LockOn()
        {
            try
            {
                // Any exception from the lock-on call is rethrown to the caller. The finally block
                // still resets the cursor, so a wait cursor set before this call is cleared even
                // on failure.
                uiaImageArea.OperatesCameraManualLockOn(uiaImageArea.SelectPositon);
            }
            catch
            {
                throw;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>監視区画1の指定エリアの画像を印刷する
        /// </summary>
        private void imagePrint()
        {
            APLog.Print(
                "PrintForm", APLog.LogLevel.Trace,
                "imagePrint Enter. ThreadID:" + Thread.CurrentThread.ManagedThreadId.ToString()
            );
            //プリンタのセッティングの取得
            PrinterSettings settings = new PrinterSettings();
            // PrinterSettings describes the default printer. IsValid is false when that printer
            // cannot be used, and plotters are rejected, so both cases show the print error
            // instead of opening the dialog.
            if (settings.IsValid && !settings.IsPlotter)
            {
                //VideoImageを取得する
                VideoImage videoImage = uiaImageArea.GetVideoImage(uiaImageArea.SelectPositon);
                // GetVideoImage returns null when no image can be taken from the selected
                // position, and that case gets its own image-acquisition error message.
                if (videoImage != null)
                {
                    string videoImageTime = string.Empty;
                    // When the image has no timestamp, the time passed to the print form stays an
                    // empty string.
                    if (videoImage.PrintDateTime != null)
                    {
                        videoImageTime = _asDateformatter.FormatDateTime(videoImage.PrintDateTime);
                    }
                    //印刷ダイアログを開く
                    PrintForm printForm = new PrintForm(
                        videoImage.Image,
                        uiaImageArea.SelectAreaInfo.equipmentName,
                        uiaImageArea.SelectAreaInfo.cameraName,
                        videoImageTime,
                        uiaImageArea.SelectAreaInfo.equipmentID,
                        uiaImageArea.SelectAreaInfo.cameraID,
                        uiaImageArea.ControlScale,
                        _cu
                    );

                    //Windows7でのメインフォーム-印刷フォーム間の前面配置の修正処理
                    SetWindowPos(Handle, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE + SWP_NOMOVE + SWP_NOACTIVATE);
                    // The main form first drops its topmost state without being activated. The
                    // print form is then made topmost and brought to the foreground so that it
                    // appears above the main form.
                    SetWindowPos(printForm.Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE + SWP_NOMOVE);
                    SetForegroundWindow(printForm.Handle);

                    // ShowDialog blocks until the user closes the print form. Dispose is called
                    // afterwards because forms shown modally are not disposed when they close.
                    printForm.ShowDialog();
                    printForm.Dispose();

                    // After the dialog closes, the main form is put back into the topmost state it
                    // lost before the dialog opened.
                    SetWindowPos(Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE + SWP_NOMOVE);

                    // The bitmap is released only after the modal print form has been closed and
                    // disposed.
                    videoImage.Image.Dispose();
                }
                else
                {
                    ShowMessageBox(
                        LocRM.GetString("MF_MSG_IMAGE_GET_ERR"),
                        LocRM.GetString("MF_MSG_PRINT_TITLE"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1
                    );
                }
            }
            else
            {
                ShowMessageBox(
                    LocRM.GetString("PRINT_MSG_IMAGE_ERR"),
                    LocRM.GetString("PRINT_MSG_TITLE"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1
                );
            }
        }

        /// <summary>メッセージボックスを表示する
        /// </summary>
        /// <param name="message">テキスト</param>
        /// <param name="title">キャプション</param>
        /// <param name="messageBoxButton">ボタンオプション</param>
        /// <param name="messageBoxIcon">アイコン</param>
        /// <param name="messageBoxDefaultButton">規定ボタン</param>
        public static void ShowMessageBox(string message, string title, MessageBoxButtons messageBoxButton, MessageBoxIcon messageBoxIcon, MessageBoxDefaultButton messageBoxDefaultButton)
        {
            // This method is static and can be called from any thread. A call from a non-UI thread
            // is passed through Invoke to the thread that owns Instance, which blocks until the
            // box is closed, and then returns so the box is not shown twice.
            if (Instance.InvokeRequired)
            {
                Instance.Invoke(new DelegateShowMessageBox(LiveMainFormIP.ShowMessageBox),
                    new object[] { message, title, messageBoxButton, messageBoxIcon, messageBoxDefaultButton });
                return;
            }

            // Activating the main form and passing it as owner keeps the message box attached to
            // and in front of the main form.
            Instance.Activate();
            MessageBox.Show(Instance, message, title, messageBoxButton, messageBoxIcon, messageBoxDefaultButton);
            return;
        }

        /// <summary>静止画の保存
        /// </summary>
        private void stillPicturePreservation()
        {
            //ダイアログのカルチャ情報設定
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization
                .CultureInfo(SettingData.Instance.Culture);
            // Both the formatting culture and the UI culture of the current thread are set from
            // the saved setting, so the save dialog and the resource strings follow the configured
            // language rather than the system default.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization
                .CultureInfo(SettingData.Instance.Culture);

            VideoImage videoImage = null;

            // The raw video image is used when the save type is 0, when the save type is 1 and a
            // cropping mode other than -1 is active, or when the area is a "VI" icon with
            // getTarget 1. Every other case uses the decoded image from GetVideoDecodeImage.
            if (_imageSaveType == 0 ||
                (_imageSaveType == 1 && CroppingComponent.Instance.CroppingMode != -1) ||
                (uiaImageArea.SelectAreaInfo.iconType == "VI" && uiaImageArea.SelectAreaInfo.getTarget == 1)
                )
            {
                // エクスポートの場合 切り出しモードの場合 ビデオインポートによるライブ配信入力である場合
                videoImage = uiaImageArea.GetVideoImage(uiaImageArea.SelectPositon);
            }
            else
            {
                // 再生の場合 切り出しモードでない場合
                videoImage = uiaImageArea.GetVideoDecodeImage(uiaImageArea.SelectPositon);
            }
            if (videoImage != null)
            {
                //VideoImageヘッダ情報の取得に失敗した場合
                AsDateTime videoImageTime = videoImage.PrintDateTime;
                // When the image header carries no time, the current time is used so that a
                // default file name can still be built.
                if (videoImageTime == null)
                {
                    videoImageTime = AsDateTime.FromNow();
                }

                //保存ダイアログでファイルの保存場所等を取得
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = _saveFileDialogSaveDirectory;
                // The default name is the local time as year, month, day, hour and minute,
                // zero-padded to twelve digits. The two-digit seconds and the extension are
                // appended in the branch below.
                saveFileDialog.FileName = videoImageTime.LocalTime.Year.ToString("0000")
                                                + videoImageTime.LocalTime.Month.ToString("00")
                                                + videoImageTime.LocalTime.Day.ToString("00")
                                                + videoImageTime.LocalTime.Hour.ToString("00")
                                                + videoImageTime.LocalTime.Minute.ToString("00");

                //保存ダイアログの設定
                if (_imageSaveType == 0 ||
                    (uiaImageArea.SelectAreaInfo.iconType == "VI" && uiaImageArea.SelectAreaInfo.getTarget == 1)
                  )
                {
                    // エクスポートの場合またはビデオインポートによるライブ配信入力である場合
                    saveFileDialog.FileName += videoImageTime.LocalTime.Second.ToString("00") + ".jpg";
                    saveFileDialog.DefaultExt = "jpg";
                    saveFileDialog.Filter = LocRM.GetString("MF_ETC_FILETYPE") + "|*.jpg";
                }
                else
                {
                    // ライブの場合
                    saveFileDialog.FileName += videoImageTime.LocalTime.Second.ToString("00") + ".bmp";
                    saveFileDialog.DefaultExt = "bmp";
                    saveFileDialog.Filter = LocRM.GetString("MF_ETC_BMPFILETYPE") + "|*.bmp";
                }
                // OverwritePrompt makes the dialog ask before replacing a file. CheckPathExists
                // rejects a folder that does not exist before OK is returned.
                saveFileDialog.AddExtension = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckPathExists = true;

                //保存ダイアログを開く
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    bool isAlreadyExists = false;
                    try
                    {
                        //保存先のパスの保持
                        _saveFileDialogSaveDirectory = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                        //上書き確認がある場合は保存先ファイルの存在確認
                        isAlreadyExists = File.Exists(saveFileDialog.FileName);

                        //画像を保存する

                        if (_imageSaveType == 0 ||
                            (uiaImageArea.SelectAreaInfo.iconType == "VI" && uiaImageArea.SelectAreaInfo.getTarget == 1)
                          )
                        {
                            // エクスポートの場合またはビデオインポートによるライブ配信入力である場合
                            // 検証画像エクスポート
                            videoImage.Image.Save(saveFileDialog.FileName, ImageFormat.Jpeg);
                        }
                        else
                        {
                            // ライブの場合
                            // 静止画像保存
                            videoImage.Image.Save(saveFileDialog.FileName, ImageFormat.Bmp);
                        }
                        //操作ログをファイル出力する
                        OperationLogWriterLap(
                            "OPE_LOG_IMG_SAVE" + (_cu ? "__FOR_CU__" : ""),
                            true,
                            true,
                            false,
                            false
                        );
                    }
                    catch (OutOfMemoryException outOfMemoryEx)
                    {
                        //OutOfMemoryExceptionが発生したためこのプロセスを落とす
                        APLog.PrintEx(
                            "TRACE",
                            APLog.LogLevel.Error,
                            "OutOfMemoryException発生の為、子プロセス終了 " +
                            "ex=" + outOfMemoryEx.ToString()
                        );
                        APLog.Close();
                        Environment.Exit(0);
                        //処理終了
                    }
                    catch (Exception ex)
                    {
                        APLog.Print(
                            "LiveMainForm", APLog.LogLevel.Trace,
                            "mnuStillPicturePreservation_Click " +
                            "ex=" + ex.Message
                        );

                        // A failed delete is ignored so that the error message below is still
                        // shown.
                        try
                        {
                            if (!isAlreadyExists)
                            {
                                //上書き保存の場合は保存ファイルを消さないでおく
                                File.Delete(saveFileDialog.FileName);
                            }
                        }
                        catch
                        {
                            //処理を抜ける
                        }

                        ShowMessageBox(
                            LocRM.GetString("MF_MSG_SAVE_ERR"),
                            LocRM.GetString("MF_MSG_SAVE_TITLE"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1
                        );
                    }
                }
                //保存ダイアログの破棄と解放
                saveFileDialog.Dispose();
                saveFileDialog = null;

                videoImage.Image.Dispose();
            }
            else
            {
                ShowMessageBox(
                    LocRM.GetString("MF_MSG_IMAGE_GET_ERR"),
                    LocRM.GetString("MF_MSG_SAVE_TITLE"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1
                );
            }
        }

        /// <summary>静止保存メッセージダイアログ
        /// </summary>
        private void stillErrorMessage()
        {
            // The two fields hold resource keys, not display text, and are looked up through
            // LocRM. The box is shown only when both keys are set. It calls MessageBox directly,
            // so unlike ShowMessageBox there is no thread marshalling and no owner window.
            if (!string.IsNullOrEmpty(_stillErrorMessageCaption) && !string.IsNullOrEmpty(_stillErrorMessageText))
            {
                MessageBox.Show(
                    LocRM.GetString(_stillErrorMessageText),
                    LocRM.GetString(_stillErrorMessageCaption),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1
                );
            }

            // Both keys are cleared in every case, so a message is shown at most once until the
            // keys are set again.
            _stillErrorMessageCaption = string.Empty;
            _stillErrorMessageText = string.Empty;
        }

        /// <summary>魚眼機能の各種設定を取得する
        /// </summary>
        /// <param name="LiveMonitorIdx">ライブ監視画面の種類</param>
        private void SetFishEyeData(int LiveMonitorIdx)
        {
            //定数取得
            _fishEyeFormUpdateInterval = ConstantManager.Instance.GetAsInt("FishEyeControlUpdateInterval");
            _fishEyeFormSize = ConstantManager.Instance.GetAsInt("FishEyeControlImageSize");
            _fishEyeFormSizeMax = ConstantManager.Instance.GetAsInt("FishEyeControl_MaxWindowSize");
            _fishEyeFormSizeMin = ConstantManager.Instance.GetAsInt("FishEyeControl_MinWindowSize");
            uiaImageArea.FishEyeDecodeBlackEnable = ConstantManager.Instance.GetAsInt("FishEyeDecodeBlackEnable");

            // Without the FISHEYE_EMULATE licence option, the three fish-eye menu entries are
            // hidden and decode mode 0 is written to the image area. Monitor enabling is then left
            // as it was.
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FISHEYE_EMULATE))
            {
                // 魚眼機能非使用
                cmnFishEyeDecode.Visible = false;
                cmnFishEyeDisplay.Visible = false;
                cmnInstallationMethodDisplay.Visible = false;
                uiaImageArea.FishEyeDecodeModeReg = 0;
            }
            else
            {
                // 魚眼機能使用
                //復号モード取得
                uiaImageArea.FishEyeDecodeModeReg = (int)SettingData.Instance.FishEyeDecodeModeReg;

                //有効無効確認
                int IsEnable = 0;

                //ライブ画面の種類により有効無効の判定
                switch (LiveMonitorIdx)
                {
                    case 0:
                        IsEnable = ConstantManager.Instance.GetAsInt("FishEyeDecodeLiveMonitor1Enable");
                        break;
                    case 1:
                        IsEnable = ConstantManager.Instance.GetAsInt("FishEyeDecodeLiveMonitor2Enable");
                        break;
                    case 2:
                        IsEnable = ConstantManager.Instance.GetAsInt("FishEyeDecodeLiveMonitor3Enable");
                        break;
                    case 3:
                        IsEnable = ConstantManager.Instance.GetAsInt("FishEyeDecodeLiveMonitor4Enable");
                        break;
                }

                // This check reads the field _LiveMonitorIdx rather than the LiveMonitorIdx
                // parameter. A field value of 10 or 11 turns distortion correction on whatever the
                // per-monitor constant says.
                if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                {
                    uiaImageArea.DistortionCorrectionMonitorEnable = true;
                }
                else
                {
                    // Only a constant value of exactly 1 enables correction. Any other value,
                    // including 0 for an unlisted monitor, disables it.
                    if (IsEnable == 1)
                    {
                        uiaImageArea.DistortionCorrectionMonitorEnable = true;
                    }
                    else
                    {
                        uiaImageArea.DistortionCorrectionMonitorEnable = false;
                    }
                }

            }
        }

        /// <summary>魚眼切出制御フォーム表示
        /// </summary>
        /// <param name="lastControlPoint">最後に表示したコントロール制御の位置</param>
        /// <param name="lastContralSize">最後に表示したコントロール制御のサイズ切替状態（-1:最大　0：未操作　1：最小）</param>
        private void DisplayFishEyeControl(Point lastControlPoint, int lastContralSize)
        {
            // The image-update timer is stopped while the window is created or focused, and
            // restarted at the end with the fish-eye interval. Any interval the timer had before
            // is replaced.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, "DisplayFishEyeControl()");

            // 切出更新タイマー停止
            tmrImageUpdate.Enabled = false;

            //魚眼表示ボタンで操作する場合
            if (_fishEyeForm == null)
            {
                // The UI culture is set before the form is constructed so that its resources load
                // in the configured language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(SettingData.Instance.Culture);
                //魚眼切出制御フォーム表示
                _fishEyeForm = new FishEyeForm(uiaImageArea.ControlScale);
                // Handlers are wired only when the form is created. When the form already exists
                // it is just focused, so the handlers are never added twice.
                _fishEyeForm.SelectAreaChanged += new FishEyeForm.SelectAreaChangedEventHandler(_fishEyeForm_SelectAreaChanged);
                _fishEyeForm.CropAreaMoving += new FishEyeForm.CropAreaMovingEventHandler(_fishEyeForm_CropAreaMoving);
                _fishEyeForm.CropAreaMoved += new FishEyeForm.CropAreaMovedEventHandler(_fishEyeForm_CropAreaMoved);
                _fishEyeForm.FormClosed += _fishEyeForm_FormClosed;

                // 取得情報の初期化
                _fishEyeForm.ClearCropInfo();

                //選択位置の設定
                _fishEyeForm.SelectPositon = uiaImageArea.SelectPositon;
                // The form starts with the same selected position and crop number as the image
                // area, and UpdateFishEyeControl copies them again on each refresh.
                _fishEyeForm.SelectedCropNumber = uiaImageArea.FishEyeCropNumber;

                // The configured sizes are multiplied by the display scale and truncated to whole
                // pixels. For example, a size of 400 at scale 1.5 gives 600, and at scale 1.25
                // gives 500.
                _fishEyeForm.ImageAreaSizeXML = (int)((float)_fishEyeFormSize * uiaImageArea.ControlScale);
                _fishEyeForm.ImageAreaSizeMaxXML = (int)((float)_fishEyeFormSizeMax * uiaImageArea.ControlScale);
                _fishEyeForm.ImageAreaSizeMinXML = (int)((float)_fishEyeFormSizeMin * uiaImageArea.ControlScale);

                // The saved window position and size state are passed in so the form can reopen
                // where it was last placed. The size state uses -1 for maximum, 0 for untouched
                // and 1 for minimum.
                _fishEyeForm.LastControlPoint = lastControlPoint;
                _fishEyeForm.LastControlSize = lastContralSize;

                // 魚眼切出制御フォーム表示
                _fishEyeForm.Show();
            }
            _fishEyeForm.Focus();

            // 魚眼モードの画像更新
            tmrImageUpdate.Interval = _fishEyeFormUpdateInterval;
            // Enabling the timer last means no tick runs until the form is set up and focused.
            tmrImageUpdate.Enabled = true;
        }

        /// <summary>
        /// 魚眼切出制御フォーム更新
        /// </summary>
        private void UpdateFishEyeControl(bool getType)
        {
            // _fishEyeForm is used without a null check, so this must only be called while the
            // window exists.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, "UpdateFishEyeControl()");
            // The previous frame is disposed and cleared first, so a failed fetch below leaves the
            // form with no image rather than holding a disposed one.
            if (_fishEyeForm.Image != null)
            {
                // 元画像の解放
                _fishEyeForm.Image.Dispose();
                _fishEyeForm.Image = null;
            }

            _fishEyeForm.SelectPositon = uiaImageArea.SelectPositon;
            _fishEyeForm.SelectedCropNumber = uiaImageArea.FishEyeCropNumber;

            ImageAreaUC.FishEyeReceiveModeType receiveMode;
            ImageAreaUC.FishEyeDecodeModeType decodeMode;

            // 画像の再読込
            // 復号方式の取得
            uiaImageArea.GetFishEyeMode(_fishEyeForm.SelectPositon, out receiveMode, out decodeMode);

            // 本画像取得処理
            if (receiveMode == ImageAreaUC.FishEyeReceiveModeType.FISHEYE_RECEIVE_MODE_NO_ADDITION) //取得モードが通常の場合
            {
                if (decodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1 || decodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4)
                {
                    VideoImage videoImage;                  // 出力画像
                    // Crop positions are reloaded only on request and only when nothing is moving:
                    // no crop dragged in the form, no smooth-move flag, and no smooth move in
                    // progress in the image area. This keeps a refresh from overwriting a position
                    // the user is changing.
                    if (getType
                    && _fishEyeForm.MovingCropNumber == 0
                        && _fisheyeSmoothMovingFlag == 0
                        && !uiaImageArea.GetFishEyeSmoothMoving(_fishEyeForm.SelectPositon)) //切出位置取得指示(通常の場合のみ)
                    {
                        // 取得情報の初期化
                        _fishEyeForm.ClearCropInfo();

                        // 切出の数取得
                        int cropMaxNumber = 0;

                        if (decodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1)
                        {
                            // 1画面
                            cropMaxNumber = 1;
                        }
                        else if (decodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4)
                        {
                            // 4画面
                            cropMaxNumber = 4;
                        }

                        // Crop numbers start at 1. FishEyeCrop4 asks for crops 1 to 4, scaled to
                        // the form's current image width and height.
                        for (int number = 1; number <= cropMaxNumber; number++)
                        {
                            int locationX;
                            int locationY;

                            // カメラの切出位置情報を取得
                            if (uiaImageArea.GetFishEyeCropPosFishEyeControl(
                                _fishEyeForm.SelectPositon,
                                number,
                                _fishEyeForm.ImageAreaSize.Width,
                                _fishEyeForm.ImageAreaSize.Height,
                                out locationX,
                                out locationY))
                            {
                                Point location = new Point(locationX, locationY);

                                // 魚眼切出制御フォームへ情報を渡す
                                _fishEyeForm.AddCropInfo(number, location);

                            }
                        }
                    }
                    // 画像情報取得
                    videoImage = uiaImageArea.GetVideoFishEyeDecodeImage(
                                                                _fishEyeForm.SelectPositon,
                                                                _fishEyeForm.ImageAreaSize.Width);
                    if (videoImage != null)
                    {
                        // The form receives a clone, and the source bitmap from the VideoImage is
                        // disposed right away, so the form owns the only remaining copy.
                        _fishEyeForm.Image = (Image)videoImage.Image.Clone();//取得した画像をform使用するImageにコピー
                        videoImage.Image.Dispose();
                        _fishEyeForm.UpdateImage();
                    }
                }
            }

            // 魚眼切出制御位置フォーム停止確認
            _fishEyeFormCloseCount = CheckDisplayFishEye(_fishEyeFormCloseCount);
        }

        /// <summary>魚眼切出制御位置フォーム停止確認
        /// </summary>
        private int CheckDisplayFishEye(int closeCount)
        {
            // With no window the count is returned unchanged.
            if (_fishEyeForm != null)
            {
                APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, "CheckDisplayFishEye() count=" + closeCount.ToString());
                int fishEyePositon = uiaImageArea.SelectPositon;

                ImageAreaUC.FishEyeReceiveModeType receiveMode;
                ImageAreaUC.FishEyeDecodeModeType decodeMode;

                // 復号方式の取得
                uiaImageArea.GetFishEyeMode(fishEyePositon, out receiveMode, out decodeMode);

                // 切出モードのみ処理を行う
                if (receiveMode == ImageAreaUC.FishEyeReceiveModeType.FISHEYE_RECEIVE_MODE_NO_ADDITION
                    && (decodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1
                    || decodeMode == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4))
                {
                    // While the selection stays in crop mode, the countdown is reset to its full
                    // value of 3.
                    closeCount = 3;
                }
                else
                {
                    // 切出モード以外の場合、カウントが尽きたらフォームを停止させる
                    if (closeCount == 0 || uiaImageArea.Sequence)
                    {
                        APLog.Print("LiveMainFormIP", APLog.LogLevel.Trace, "CheckDisplayFishEye() Close");
                        // 切出モード外が続いた場合は魚眼切出制御位置フォームを停止する
                        _fishEyeForm.Close();
                        // The count is reset after closing so a reopened window starts with the
                        // full countdown.
                        closeCount = 3;
                    }
                    else
                    {
                        closeCount--;
                    }
                }
            }

            return closeCount;
        }

        #endregion
    }
}
