/*
 * Handles the save, print, export and playback buttons of the POS search result panel.
 * SaveButton_Click writes or deletes the memo for the selected transaction through _sqlPos, then
 * updates the note icon on every matching event list row. PrintClick and OutputClick follow the
 * same path: take a still image from _uc2, stop if CheckNoteUnsaved refuses, log, add a warning
 * when the terminal's linked camera is not the displayed one, show a DialogControl, then print
 * with PrintForm or export with FileOutput, and dispose the dialog and image. The playback
 * handlers pass the action to _uc2, reset its POS video setting at the current position, and log
 * it. All handlers read the selected result through _selectSearchResultItem.Tag as a
 * POSSearchResultModel and look up linked cameras in _posLinkCam by terminal number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.EventListControl;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.ImageWindowControl;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.FW.Equipments;
using System.Globalization;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PosListControl
    {
        #region SaveButton_Click
        /// <summary>
        /// Saveボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void SaveButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.SaveButton_Click()");
            // The confirmation box appears only when both sender and e are non-null, so a call
            // with null arguments saves without asking. Choosing Cancel sets _noteSavedSuccessFlag
            // false and returns before anything is logged or written.
            if (sender != null && e != null)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(MainAPResource.POS_NOTES_SAVE, MainAPResource.POS_NOTES_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (result != DialogResult.OK)
                {
                    _noteSavedSuccessFlag = false;
                    return;
                }
            }

            // The key is the store, terminal, transaction and operator IDs joined with no
            // separator. For example, "01", "3", "0042" and "7" give "01300427". This step runs
            // outside the try block and needs _selectSearchResultItem to be set and its Tag to be
            // a POSSearchResultModel.
            string keyPOSTran = ((POSSearchResultModel)_selectSearchResultItem.Tag).StoreID
                                + ((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID
                                + ((POSSearchResultModel)_selectSearchResultItem.Tag).TransactionID
                                + ((POSSearchResultModel)_selectSearchResultItem.Tag).OperatorID;
            // The operation record is a comma-separated string logged before the database call,
            // with result code 0. Commas inside the memo are replaced by a fixed token so the memo
            // text adds no extra separators to the record.
            OperationLogWriterLap("POS Server,OPE_LOG_POS_MEMO_UPDATE," + keyPOSTran
                            + ",POS_MEMO_UPDATE_TITLE," + iWindow.InfoMemoSpace.Replace(",", "#%$&123"), false, false, false, 0);

            try
            {
                // A non-empty memo is stored and an empty or null memo deletes the stored one, so
                // clearing the memo box and saving removes the note.
                if (!string.IsNullOrEmpty(iWindow.InfoMemoSpace))
                {
                    // The memo is stored under the logged-on user's ID and the transaction's
                    // InternalTransactionID. The event list and the flags change only when this
                    // call returns true.
                    if (_sqlPos.SetPOSMemoInfo(PermissionController.Instance.LogOnUserInfo.UserId,
                                               ((POSSearchResultModel)_selectSearchResultItem.Tag).InternalTransactionID,
                                               iWindow.InfoMemoSpace))
                    {
                        // Rows are matched by InternalTransactionID, not by the concatenated key.
                        // Every row with the same ID gets the note marker. Each row's Tag is cast
                        // to POSSearchResultModel, so every row must carry one.
                        List<EventListControl.EventListData> result = EventList.GetEventData();
                        if (result != null)
                        {
                            foreach (EventListControl.EventListData eventListData in result)
                            {
                                POSSearchResultModel posSearchResultModelData = (POSSearchResultModel)eventListData.Tag;
                                if (((POSSearchResultModel)_selectSearchResultItem.Tag).InternalTransactionID == posSearchResultModelData.InternalTransactionID)
                                {
                                    eventListData.Header00Icon = NOTES;
                                    // The header text is the POS entry from _srHeaderInfoMng when
                                    // one exists, otherwise an empty string.
                                    eventListData.Header00ContextName = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey((int)REMOTE_CAPTURE_FLAG.TYPE.POS)
                                                                             ? _srHeaderInfoMng.SrHeaderInfoDic[(int)REMOTE_CAPTURE_FLAG.TYPE.POS].HeaderTitle
                                                                             : "";
                                    eventListData.Header00Visible = Visibility.Visible;
                                }
                            }
                        }
                        // The flag is set true and the memo title hidden only after a successful
                        // write. A false return from the database call leaves
                        // _noteSavedSuccessFlag with whatever value it already had.
                        _noteSavedSuccessFlag = true;
                        iWindow.InfoMemoSpaceTitleVisibility = Visibility.Hidden;
                    }
                }
                else
                {
                    // Delete branch: it is keyed the same way as the write, by user ID and
                    // InternalTransactionID.
                    if (_sqlPos.DeletePOSMemoInfo(PermissionController.Instance.LogOnUserInfo.UserId,
                                                  ((POSSearchResultModel)_selectSearchResultItem.Tag).InternalTransactionID))
                    {
                        List<EventListControl.EventListData> result = EventList.GetEventData();
                        if (result != null)
                        {
                            foreach (EventListControl.EventListData eventListData in result)
                            {
                                POSSearchResultModel posSearchResultModelData = (POSSearchResultModel)eventListData.Tag;
                                if (((POSSearchResultModel)_selectSearchResultItem.Tag).InternalTransactionID == posSearchResultModelData.InternalTransactionID)
                                {
                                    // Clearing the icon and collapsing the header removes the note
                                    // marker from each matching row, the reverse of the write
                                    // branch above.
                                    eventListData.Header00Icon = null;
                                    eventListData.Header00ContextName = "";
                                    eventListData.Header00Visible = Visibility.Collapsed;
                                }
                            }
                        }
                        _noteSavedSuccessFlag = true;
                        iWindow.InfoMemoSpaceTitleVisibility = Visibility.Hidden;
                    }
                }
                // SqlExecuted receives _sqlPos.Result after either branch, whether the database
                // call returned true or false.
                SqlExecuted(_sqlPos.Result);
            }
            catch (Exception ex)
            {
                // Any exception from the database call or the list update is only logged, and the
                // save is marked as failed. No message is shown to the user.
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.SaveButton_Click() Error = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                _noteSavedSuccessFlag = false;
            }
        }
        #endregion

        #region PrintClick
        /// <summary>
        /// Printボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void PrintClick(Object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PrintClick()");
            // Declared outside the try block so the finally block can dispose it even when
            // PrintForm construction or display throws.
            PrintForm printForm = null;
            Logic.Equipments.VideoImage imageInfo = null;
            try
            {
                // 描画しているカメラの静止画を取得(カメラなしは取得できませんのでnull)
                imageInfo = _uc2.GetVideoDecodeImage((int)GetVideMethod.JUST);
            }
            catch (Exception ex)
            {
                // A failed capture does not stop printing. It is logged at DEBUG level, imageInfo
                // ends up null, and the flow continues so the text can still be printed.
                APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PrintClick() Get Image Error : Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                if (imageInfo != null && imageInfo.Image != null)
                {
                    imageInfo.Image.Dispose();
                }
                imageInfo = null;
            }
            // メモ保存の確認
            if (!CheckNoteUnsaved())
            {
                // When CheckNoteUnsaved returns false, the handler stops before any operation
                // record is written or any dialog is shown.
                return;
            }

            //Operationログ記録
            string keyPOSTran = ((POSSearchResultModel)_selectSearchResultItem.Tag).StoreID
                                    + ((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID
                                    + ((POSSearchResultModel)_selectSearchResultItem.Tag).TransactionID
                                    + ((POSSearchResultModel)_selectSearchResultItem.Tag).OperatorID;
            // This record carries result code 0 and is written before the dialog. A second record
            // with the same key and SUCCESS is written after the print step.
            OperationLogWriterLap("POS Server,OPE_LOG_IMG_PRINT," + keyPOSTran, false, false, false, 0);

            // 映像取得エラー
            if (imageInfo == null && _uc2.SelectAreaInfo.cameraID != 0)
            {
                // The warning appears only when no image was captured and the displayed camera ID
                // is not 0. A camera ID of 0 is treated as no camera displayed, so no warning is
                // shown. Printing continues after the box is closed.
                System.Windows.Forms.MessageBox.Show(MainAPResource.MF_MSG_IMAGE_GET_ERR, MainAPResource.MF_MSG_PRINT_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // Local copies let the unlinked-camera warning be appended without changing the text
            // shown in iWindow.
            string receiptText = iWindow.InfoTextSpace;
            string memoText = iWindow.InfoMemoSpace;

            //警告メッセージ作成
            int registNum = 0;
            // The warning is added when the terminal ID does not parse as an integer, has no
            // _posLinkCam entry, maps to camera -1, or maps to a camera other than the displayed
            // one. For example, terminal "12" linked to camera 5 while camera 3 is shown gets the
            // warning. NumberStyles.Any with the invariant culture also accepts surrounding
            // whitespace such as " 12 ".
            if (!int.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, NumberStyles.Any, CultureInfo.InvariantCulture, out registNum) ||
                !_posLinkCam.ContainsKey(registNum) ||
                 _posLinkCam[registNum].CameraID == -1 ||
                _posLinkCam[registNum].CameraID != _uc2.SelectAreaInfo.cameraID)
            {
                APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PrintClick() Not linked camera.");
                // Empty texts stay empty, so the dialog never shows a warning line on its own with
                // no content.
                if (!String.IsNullOrEmpty(receiptText))
                {
                    receiptText += "\n* These information is not linked to the output video.";
                }
                if (!String.IsNullOrEmpty(memoText))
                {
                    memoText += "\n* These information is not linked to the output video.";
                }
            }

            // ダイアログ
            DialogControl dialog = new DialogControl((int)DialogType.PRINT);
            // The dialog gets the texts with any warning already added, plus the captured image,
            // which may be null.
            dialog.ReceiptText = receiptText;
            dialog.MemoText = memoText;
            dialog.ImageInfo = imageInfo;

            // ShowDialog blocks until the user closes the dialog. CancelFlag, ImageFlag,
            // TransactionDataFlag and NoteFlag are read only after that.
            dialog.ShowDialog();

            try
            {
                if (!dialog.CancelFlag)
                {
                    // A new PrinterSettings describes the default printer. When it is not valid or
                    // is a plotter, no PrintForm is created, but the SUCCESS record below is still
                    // written.
                    PrinterSettings ps = new PrinterSettings();
                    if (ps.IsValid && !ps.IsPlotter)
                    {
                        string transData = null;
                        string memoData = null;
                        string camTitle = null;
                        string startDateTime = null;
                        string endDateTime = null;

                        // When the image is chosen, the camera title is the image's formatted
                        // capture time, if one is present. When it is not chosen, imageInfo is set
                        // to null so PrintForm receives no image.
                        if (dialog.ImageFlag)
                        {
                            // カメラタイトルの日時は取得できる時のみ
                            if (imageInfo.PrintDateTime != null)
                            {
                                // Every date in this method uses a formatter built from the
                                // registry date format and time notation, so the printed times
                                // match the application's display settings.
                                camTitle = new AsDateFormatter(
                                            RegistryAssistant.Instance.DateFormat
                                        , RegistryAssistant.Instance.TimeNotation).FormatDateTime(imageInfo.PrintDateTime);
                            }
                        }
                        else    // カメラ映像を出力しない場合
                        {
                            imageInfo = null;
                        }

                        // Only the sections ticked in the dialog are passed on. An unticked
                        // section stays null for PrintForm.
                        if (dialog.TransactionDataFlag)
                        {
                            transData = receiptText;
                        }

                        if (dialog.NoteFlag)
                        {
                            memoData = memoText;
                        }
                        AsDateTime st = ((POSSearchResultModel)_selectSearchResultItem.Tag).StartTime;
                        startDateTime = new AsDateFormatter(
                                            RegistryAssistant.Instance.DateFormat
                                        , RegistryAssistant.Instance.TimeNotation).FormatDateTime(st);

                        AsDateTime ed = ((POSSearchResultModel)_selectSearchResultItem.Tag).EndTime;
                        endDateTime = new AsDateFormatter(
                                            RegistryAssistant.Instance.DateFormat
                                        , RegistryAssistant.Instance.TimeNotation).FormatDateTime(ed);
                        // Argument order: image, POS equipment name, displayed equipment name,
                        // camera name, camera title, start time, memo, transaction text, end time.
                        // The end time comes last, after the texts.
                        printForm = new PrintForm(imageInfo, _posInfo.EquipmentName
                                                           , _uc2.SelectAreaInfo.equipmentName
                                                           , _uc2.SelectAreaInfo.cameraName
                                                           , camTitle
                                                           , startDateTime
                                                           , memoData
                                                           , transData
                                                           , endDateTime);
                        // The print form is shown modally, and it is disposed in the finally block
                        // once it closes.
                        printForm.ShowDialog();
                    }
                    OperationLogWriterLap("POS Server,OPE_LOG_IMG_PRINT," + keyPOSTran,
                                            false, false, false, (int)SEARCH_RESULT.SUCCESS);
                }
                else
                {
                    // A cancelled dialog writes a separate cancel record that has no transaction
                    // key.
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_PRINT_CANCEL",
                                            false, false, false, (int)SEARCH_RESULT.SUCCESS);
                }
            }
            catch (Exception ex)
            {
                // Exceptions while printing are only logged. The finally block still releases the
                // form, the dialog and the image.
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.PrintClick() Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
            }
            finally
            {
                // Cleanup runs on every path after the dialog: the print form, the dialog and,
                // when still referenced, the captured image's bitmap are disposed.
                if (printForm != null)
                {
                    printForm.Dispose();
                    printForm = null;
                }
                if (dialog != null)
                {
                    dialog.Dispose();
                    dialog = null;
                }
                if (imageInfo != null && imageInfo.Image != null)
                {
                    imageInfo.Image.Dispose();
                }
            }
        }
        #endregion

        #region OutputClick
        /// <summary>
        /// outputボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void OutputClick(Object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.OutputClick()");
            Logic.Equipments.VideoImage imageInfo = null;
            try
            {
                // 描画しているカメラの静止画を取得(カメラなしは取得できませんのでnull)
                imageInfo = _uc2.GetVideoDecodeImage((int)GetVideMethod.JUST);
            }
            catch (Exception ex)
            {
                // Same capture step as in PrintClick: a failure is logged and the export continues
                // without an image.
                APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PrintClick() Get Image Error : Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                if (imageInfo != null && imageInfo.Image != null)
                {
                    imageInfo.Image.Dispose();
                }
                imageInfo = null;
            }

            // メモ保存の確認
            if (!CheckNoteUnsaved())
            {
                // Stops before logging or showing the export dialog when CheckNoteUnsaved returns
                // false.
                return;
            }

            //Operationログ記録
            string keyPOSTran = ((POSSearchResultModel)_selectSearchResultItem.Tag).StoreID
                                    + ((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID
                                    + ((POSSearchResultModel)_selectSearchResultItem.Tag).TransactionID
                                    + ((POSSearchResultModel)_selectSearchResultItem.Tag).OperatorID;
            // Logged with result code 0 before the dialog, under the same transaction key format
            // as printing.
            OperationLogWriterLap("POS Server,OPE_LOG_POS_OUTPUT_FILE," + keyPOSTran, false, false, false, 0);

            // 映像取得エラー
            if (imageInfo == null && _uc2.SelectAreaInfo.cameraID != 0)
            {
                // Same missing-image warning as printing, but with the output-file title, and the
                // export continues after the box is closed.
                System.Windows.Forms.MessageBox.Show(MainAPResource.MF_MSG_IMAGE_GET_ERR, MainAPResource.POS_OUTPUT_FILE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // The export target starts as the displayed camera and may be replaced by the
            // terminal's linked camera below.
            int equipmentID = _uc2.SelectAreaInfo.equipmentID;
            string equipmentName = _uc2.SelectAreaInfo.equipmentName;
            int cameraID = _uc2.SelectAreaInfo.cameraID;
            int cameraCh = _uc2.SelectAreaInfo.cameraCH;
            string cameraName = _uc2.SelectAreaInfo.cameraName;

            // POS連動カメラ再生設定
            if (ConstantManager.Instance.GetAsInt("POSSearchMonitor_PlayEnable") == 0)
            {
                // The linked camera replaces the export target only when the
                // POSSearchMonitor_PlayEnable constant is 0. The terminal ID must also parse, have
                // a _posLinkCam entry, map to a camera other than -1, and name a camera enabled in
                // the user's camera partition. Otherwise the displayed camera stays the target.
                int registNum = 0;
                if (int.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, NumberStyles.Any, CultureInfo.InvariantCulture, out registNum) &&
                    _posLinkCam.ContainsKey(registNum) &&
                    _posLinkCam[registNum].CameraID != -1 &&
                    PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains((int)Constants.EQUIWPMENT_TYPE.Camera,
                                                                                                       _posLinkCam[registNum].CameraID))
                {
                    // The order matters: the equipment ID is found from the camera, and the
                    // equipment name is then found from that new equipment ID.
                    cameraID = _posLinkCam[registNum].CameraID;
                    cameraName = GetCameraName(cameraID);
                    cameraCh = GetCameraCh(cameraID);
                    equipmentID = GetEquipmentID(cameraID);
                    equipmentName = GetEquipmentName(equipmentID);
                }
            }

            string receiptText = iWindow.InfoTextSpace;
            string memoText = iWindow.InfoMemoSpace;

            //警告メッセージ作成
            int registNumTemp = 0;
            // The warning still compares the linked camera with the displayed camera, not with
            // cameraID chosen above. Text exported from a switched-to linked camera therefore
            // still gets the warning when the display shows another camera.
            if (!int.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, NumberStyles.Any, CultureInfo.InvariantCulture, out registNumTemp) ||
                !_posLinkCam.ContainsKey(registNumTemp) ||
                _posLinkCam[registNumTemp].CameraID == -1 ||
                _posLinkCam[registNumTemp].CameraID != _uc2.SelectAreaInfo.cameraID)
            {
                APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.OutputClick() Not linked camera.");
                if (!String.IsNullOrEmpty(receiptText))
                {
                    receiptText += "\n* These information is not linked to the output video.";
                }
                if (!String.IsNullOrEmpty(memoText))
                {
                    memoText += "\n* These information is not linked to the output video.";
                }
            }

            // ダイアログ
            DialogControl dialog = new DialogControl((int)DialogType.FILEOUT);
            // Besides the texts and image, the export dialog also gets the chosen camera ID and
            // the transaction key.
            dialog.ReceiptText = receiptText;
            dialog.MemoText = memoText;
            dialog.ImageInfo = imageInfo;
            dialog.LinkageCameraID = cameraID;
            dialog.LogStr = keyPOSTran;

            dialog.ShowDialog();

            try
            {
                if (!dialog.CancelFlag)
                {
                    // FileOutput gets the dialog's choices, the selected transaction, the running
                    // output number, the chosen camera and equipment, the texts, and DownloadOpen
                    // and DownloadClosed as handlers. Only its constructor runs before
                    // FolderOutputSuccessFlag is read.
                    FileOutput fileOut = new FileOutput(dialog
                                                       , (POSSearchResultModel)_selectSearchResultItem.Tag
                                                       , _outputNumber
                                                       , imageInfo
                                                       , equipmentID
                                                       , equipmentName
                                                       , cameraID
                                                       , cameraCh
                                                       , cameraName
                                                       , _posInfo.EquipmentName
                                                       , receiptText
                                                       , memoText
                                                       , DownloadOpen
                                                       , DownloadClosed);
                    // The output number moves on only after a successful folder output and wraps
                    // after 9999. For example, 9999 becomes 10000, which is reset to 1.
                    if (fileOut.FolderOutputSuccessFlag)
                    {
                        ++_outputNumber;
                        if (_outputNumber > 9999)
                        {
                            _outputNumber = 1;
                        }
                    }
                }
                else
                {
                    // An export cancel is logged with FAILREASON_SYSTEM, while a print cancel is
                    // logged with SUCCESS.
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_EXPORT_CANCEL",
                                            false, false, false, (int)SEARCH_RESULT.FAILREASON_SYSTEM);
                }
            }
            // UnauthorizedAccessExceptionを最初に捕捉する様、定義
            catch (UnauthorizedAccessException unEx)
            {
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.PrintClick() UnauthorizedAccessException Message = " + unEx.Message + ", StackTrace = " + unEx.StackTrace);
                // A write-permission failure gets its own "not writable" message, separate from
                // the general write-error message below.
                System.Windows.Forms.MessageBox.Show(MainAPResource.POS_OUTPUT_NOT_WRITE, MainAPResource.POS_OUTPUT_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                APLog.Print("MainAp", APLog.LogLevel.ERROR, "PosListControl.PrintClick() Exception Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
                // Any other export exception is logged and shown as a general file-write error.
                System.Windows.Forms.MessageBox.Show(MainAPResource.POS_OUTPUT_FILE_WRITE, MainAPResource.POS_OUTPUT_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // The dialog and the captured image's bitmap are released on every path. The
                // FileOutput instance is not disposed here.
                if (dialog != null)
                {
                    dialog.Dispose();
                    dialog = null;
                }
                if (imageInfo != null && imageInfo.Image != null)
                {
                    imageInfo.Image.Dispose();
                }
            }
        }
        /// <summary>
        /// Download open
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void DownloadOpen(object sender, EventArgs e)
        {
            // Marks a download form as open and keeps the sender only when its exact type is
            // DownloadForm; a subclass would not match. The Output button is disabled while the
            // form is open, and DownloadClosed does not re-enable it.
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.DownloadOpen()");
            _isDownlodFormOpen = true;
            if (sender.GetType() == typeof(DownloadForm))
            {
                _dlForm = (DownloadForm)sender;
            }
            OutputButton.IsEnabled = false;
        }
        /// <summary>
        /// Download close
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void DownloadClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.DownloadClosed()");
            // Clears the open flag. When the sender's exact type is DownloadForm, it disposes the
            // form stored by DownloadOpen and drops the reference.
            _isDownlodFormOpen = false;
            if (sender.GetType() == typeof(DownloadForm))
            {
                _dlForm.Dispose();
                _dlForm = null;
            }
        }
        #endregion

        #region PlayControlDisplay_Click
        /// <summary>
        /// 再生コントロールの表示・非表示切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayControlDisplay_Click(Object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PlayControlDisplay_Click()");
            // Any state other than Visible, whether Hidden or Collapsed, counts as hidden, so the
            // click shows the panel. Each direction writes its own maximize or minimize record.
            if (PlayControlGrid.Visibility != Visibility.Visible)
            {
                SetPlayControlVisible(true);
                OperationLogWriterLap("POS Server,OPE_LOG_POS_CONTROL_PANEL_MAXIMIZE", false, false, false, 0);
            }
            else
            {
                SetPlayControlVisible(false);
                OperationLogWriterLap("POS Server,OPE_LOG_POS_CONTROL_PANEL_MINIMIZE", false, false, false, 0);
            }
        }
        #endregion

        #region PlayControlGrid_SizeChanged
        /// <summary>
        /// 再生コントロール表示・非表示切り替える
        /// </summary>
        /// <param name="e">イベント データ</param>
        private void PlayControlGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PlayControlGrid_SizeChanged()");
            // The list height is recorded before the layout is rerun through
            // UserControl_SizeChanged. When the height changes, the rest is left to
            // EventList_SizeChanged, which is subscribed here. When it stays the same, _uc2
            // resumes layout at once.
            double previous = EventList.Height;
            UserControl_SizeChanged(null, null);

            if (previous != EventList.Height)
            {
                EventList.SizeChanged += EventList_SizeChanged;
            }
            else
            {
                if (_uc2 != null)
                {
                    _uc2.ResumeLayout();
                }
            }
        }
        #endregion

        #region Play
        /// <summary>
        /// 再生ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void Play(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.Play()");
            // Only a left-button press goes on. A null e, as from a call in code, skips this
            // check.
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (_uc2 != null)
            {
                // When playback is stopped or paused, playback starts at the current position. The
                // operation is logged only when sender is non-null, so calls from code leave no
                // record.
                if (_uc2.PlayState != ImageAreaUC2.PlayStateType.PLAY)
                {
                    _uc2.StartPlay();
                    _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                    if (sender != null)
                    {
                        OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY",
                                        true, true, false, 0);
                    }
                }
                else if (_selectSearchResultItem != null)
                {
                    // POS連動カメラの映像を再生
                    int registNum = 0;
                    // When already playing with a result selected, a click switches to the
                    // terminal's linked camera. The same four checks as in OutputClick apply: the
                    // ID parses, an entry exists, the camera is not -1, and the camera is enabled
                    // for the user.
                    if (int.TryParse(((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID, NumberStyles.Any, CultureInfo.InvariantCulture, out registNum) &&
                        _posLinkCam.ContainsKey(registNum) &&
                        _posLinkCam[registNum].CameraID != -1 &&
                        PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains((int)Constants.EQUIWPMENT_TYPE.Camera,
                                                                                                           _posLinkCam[registNum].CameraID))
                    {
                        POSLinkageCameraModel posLinkModel = _posLinkCam[registNum];

                        // The linked camera's image request is built entirely from its camera ID:
                        // equipment, equipment type, icon type, name and channel are all looked up
                        // from it.
                        ImageAreaUC2.ImageInfo info = default(ImageAreaUC2.ImageInfo);
                        info.type = COMMAND_TYPE_LIVE;
                        info.equipmentID = GetEquipmentID(posLinkModel.CameraID);
                        info.equipmentName = GetEquipmentName(info.equipmentID);
                        info.equipmentType = GetEquipmentType(info.equipmentID);
                        info.iconType = EquipmentManager.Instance.GetInfo(info.equipmentID, "IconType", null);
                        info.cameraID = posLinkModel.CameraID;
                        info.cameraName = GetCameraName(posLinkModel.CameraID);
                        info.cameraCH = GetCameraCh(posLinkModel.CameraID);
                        info.getTarget = (int)GetVideMethod.APPROACH;

                        // Playback starts POSSearchPrePlayTime seconds before the transaction,
                        // keeping its time zone and summertime values. For example, a 12:00:30 GMT
                        // start with a value of 10 starts playback at 12:00:20 GMT.
                        int prePlayTime = ConstantManager.Instance.GetAsInt("POSSearchPrePlayTime");
                        AsDateTime startTime = new AsDateTime(
                            ((POSSearchResultModel)_selectSearchResultItem.Tag).StartTime.Gmt.AddSeconds(prePlayTime * -1)
                            , ((POSSearchResultModel)_selectSearchResultItem.Tag).StartTime.TimeZone
                            , ((POSSearchResultModel)_selectSearchResultItem.Tag).StartTime.Summertime);

                        // The transaction end time is kept in _endDateTime, while playback itself
                        // is started from the earlier startTime.
                        _endDateTime = ((POSSearchResultModel)_selectSearchResultItem.Tag).EndTime;

                        SingleStrokePlay(info, startTime);

                        // After playback starts, the linked camera is passed to SetCameraInvisible
                        // and the linkage camera button is enabled.
                        SetCameraInvisible(posLinkModel.CameraID);

                        //リンクカメラボタンをアクティブにする
                        LinkageCameraButton.IsEnabled = true;

                        string keyPOSTran = ((POSSearchResultModel)_selectSearchResultItem.Tag).StoreID
                                            + ((POSSearchResultModel)_selectSearchResultItem.Tag).TerminalID
                                            + ((POSSearchResultModel)_selectSearchResultItem.Tag).TransactionID
                                            + ((POSSearchResultModel)_selectSearchResultItem.Tag).OperatorID;
                        // Logged with the transaction key and the same flag values as the
                        // start-playback record above.
                        OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_RESULT_PLAY," + keyPOSTran,
                                        true, true, false, 0);
                    }
                }
            }
        }
        #endregion

        #region ReversePlay
        /// <summary>
        /// 逆再生ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void ReversePlay(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.ReversePlay()");
            // Same left-button guard as Play: a null e skips it.
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (_uc2 != null)
            {
                // Reverse play always goes to _uc2 with no state check, and it writes the same
                // play record as forward play.
                _uc2.BackPlay();
                _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                if (sender != null)
                {
                    OperationLogWriterLap("OPE_LOG_REP_CLICK_PLAY",
                                    true, true, false, 0);
                }
            }
        }
        #endregion

        #region FastPlay
        /// <summary>
        /// 早送りボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void FastPlay(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.FastPlay()");
            // Same left-button guard as the other playback handlers.
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (_uc2 != null)
            {
                // Fast forward, like the frame and reverse-fast handlers, writes the control
                // record rather than the play record.
                _uc2.FastPlay();
                _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                if (sender != null)
                {
                    OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL",
                                    true, true, false, 0);
                }
            }
        }
        #endregion

        #region ReverseFastPlay
        /// <summary>
        /// 逆早送りボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void ReverseFastPlay(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.ReverseFastPlay()");
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (_uc2 != null)
            {
                // Reverse fast play, followed by the same position reset and control record.
                _uc2.BackFastPlay();
                _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                if (sender != null)
                {
                    OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL",
                                    true, true, false, 0);
                }
            }
        }
        #endregion

        #region NextFrame
        /// <summary>
        /// 次フレームボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void NextFrame(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.NextFrame()");
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (_uc2 != null)
            {
                // Steps one frame forward, then resets the POS video setting at the new position.
                _uc2.FramePlay();
                _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                if (sender != null)
                {
                    OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL",
                                    true, true, false, 0);
                }
            }
        }
        #endregion

        #region PrevFrame
        /// <summary>
        /// 前フレームボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void PrevFrame(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.PrevFrame()");
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (_uc2 != null)
            {
                // Steps one frame back, with the same reset and control record as NextFrame.
                _uc2.BackFramePlay();
                _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                if (sender != null)
                {
                    OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL",
                                    true, true, false, 0);
                }
            }
        }
        #endregion

        #region Jump
        /// <summary>
        /// ジャンプボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        public void Jump(object sender, MouseButtonEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.DEBUG, "PosListControl.Jump()");
            if (e != null && e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // The jump length is derived from the selected index of HdJumpIntervalButton before
            // _uc2 is checked.
            TimeSpan thtime = ChangesCboJumpIntervalTextIntoTime(HdJumpIntervalButton.SelectedIndex);
            if (_uc2 != null)
            {
                _uc2.Jump(thtime);
                _uc2.InitPosVideoSetting(_uc2.SelectPositon);
                // Unlike the other handlers, Jump logs even when sender is null.
                OperationLogWriterLap("OPE_LOG_REP_CLICK_CONTROL",
                                true, true, false, 0);
            }
        }
        #endregion
    }
}
