/*
 * Builds an output folder for one selected POS transaction and fills it with the items the user
 * ticked in the dialog settings `dc`. The items are a JPEG still, an XML transaction file, a copy
 * of the NX_Viewer program, and a recorded-movie download. All of the work runs from the
 * constructor. It checks the root folder and free disk space first, then writes files in a fixed
 * order and shows a completion message. When movies are wanted and an equipment id is given, it
 * last builds a download request and opens a DownloadForm on the new folder. `_saveDirectory` is
 * shared with the download step, which saves into that folder.
 */
#region Using identifier
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;
using System.IO;
#endregion

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ファイル出力の制御クラス
    /// </summary>
    public class FileOutput
    {
        #region Field

        /// <summary>保存先フォルダ</summary>
        private DirectoryInfo _saveDirectory;

        /// <summary>ダウンロードカメラ</summary>
        private DOWNLOADCAMERA[] _downloadCamera = null;

        /// <summary>ダウンロード機器</summary>
        private DOWNLOADEQUIPMENT[] _downloadEquipment = null;

        /// <summary>ダウンロードファイル名</summary>
        private System.Collections.ObjectModel.Collection<DOWNLOADFILE> _downloadFiles = null;

        /// <summary>フォルダ作成成否</summary>
        private bool _folderOutputSuccessFlag = false;

        /// <summary>ダウンロードコマンド</summary>
        private const string COMMAND_TYPE_DOWNLOAD = "Download";

        /// <summary>HTTPダウンロードコマンド</summary>
        private const string COMMAND_TYPE_HTTP_DOWNLOAD = "HttpDownload";

        /// <summary>MP4ダウンロードコマンド</summary>
        private const string COMMAND_TYPE_HTTP_HTTPDL_DOWNLOAD = "Mp4Download";

        /// <summary>ビューワ名</summary>
        private const string VIEWERNAME = "/NX_Viewer.exe";

        #endregion Field

        #region Property

        /// <summary>
        /// フォルダ作成成否
        /// </summary>
        public bool FolderOutputSuccessFlag
        {
            // True only once the dated folder has been created. It stays false when the root path
            // is missing or the drive is too full, because the constructor returns before setting
            // it.
            get { return _folderOutputSuccessFlag; }
        }

        #endregion Property

        #region Constructor

        /// <summary>
        /// consturctor
        /// </summary>
        public FileOutput(
                        DialogControl dc,
                        POSSearchResultModel retModel,
                        int outputNumber,
                        VideoImage videoImage,
                        int eqID,
                        string eqName,
                        int camID,
                        int camCH,
                        string camName,
                        string storeName,
                        string transactionInfo,
                        string memoInfo,
                        EventHandler downloadOpen,
                        FormClosedEventHandler downloadClosed)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.FileOutput()");

            // レジ出しダイアログ情報
            string rootDirectory = dc.OutputPath;

            // 保存用フォルダ名称作成
            // 数値じゃない文字列を数値に変換すると 0(0x30)になるのでその対策
            Regex nn = new Regex("[^*0-9]");
            // The regex turns every character other than a digit or '*' into '0', so the ids keep
            // a fixed width of digits. For example, StoreID "12" pads to "00012" and stays
            // "00012".
            string strStoreId = nn.Replace(retModel.StoreID.PadLeft(5, '0'), "0");
            // Keeps only the rightmost five characters, so an id longer than the pad width is cut
            // from the left. For example, "A1234567" pads to itself, becomes "01234567" and is cut
            // to "34567". The terminal, transaction and operator ids below follow the same pattern
            // with widths 3, 4 and 4.
            strStoreId = strStoreId.Substring(strStoreId.Length - 5, 5);

            string strTerminalId = nn.Replace(retModel.TerminalID.PadLeft(3, '0'), "0");
            strTerminalId = strTerminalId.Substring(strTerminalId.Length - 3, 3);

            string strTransactionId = nn.Replace(retModel.TransactionID.PadLeft(4, '0'), "0");
            strTransactionId = strTransactionId.Substring(strTransactionId.Length - 4, 4);

            string strOperatorId = nn.Replace(retModel.OperatorID.PadLeft(4, '0'), "0");
            strOperatorId = strOperatorId.Substring(strOperatorId.Length - 4, 4);

            // The name joins the output number, zero-padded to four digits, with the four
            // fixed-width ids. For example, output 7 with ids 00012, 003, 0045 and 0006 gives
            // "POS_0007_000120030450006".
            string saveDirectoryName = "POS_" +
                                       string.Format("{0:D4}", outputNumber) +
                                       "_" +
                                       strStoreId +
                                       strTerminalId +
                                       strTransactionId +
                                       strOperatorId;

            // The root folder is checked before anything is created. The dated subfolder is only
            // made after the disk space test passes.
            _saveDirectory = new DirectoryInfo(rootDirectory);

            if (_saveDirectory.Exists)
            {
                // AvailableFreeSpace is in bytes, and dividing twice by 1024 gives megabytes. At
                // 200 MB or less, for example 150 MB, the user is warned and nothing is written.
                DriveInfo driveInfo = new DriveInfo(rootDirectory);

                int minimumdisk = 200;

                // 200MB未満なら終了
                if (((driveInfo.AvailableFreeSpace / 1024f) / 1024f) <= minimumdisk)
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.FileOutput() Under 200MB");
                    MessageBox.Show(string.Format(Properties.MainAPResource.POS_OUTPUT_WRITE_ERROR, minimumdisk.ToString()),
                                    Properties.MainAPResource.POS_OUTPUT_ERROR_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    // Returning here leaves FolderOutputSuccessFlag false and skips every file and
                    // the download.
                    return;
                }

                // 保存先フォルダ作成
                _saveDirectory = Directory.CreateDirectory(rootDirectory + "\\" + saveDirectoryName);

                // フォルダ作成成功
                _folderOutputSuccessFlag = true;
            }
            else
            {
                APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.FileOutput() Path not found");
                MessageBox.Show(Properties.MainAPResource.POS_OUTPUT_NOT_FOUND_FOLDER,
                                Properties.MainAPResource.POS_OUTPUT_ERROR_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // A missing root folder ends the constructor with the flag still false, so no file
                // is written.
                return;
            }

            // 画像ファイルを保存
            if (videoImage != null && dc.ImageFlag)
            {
                // Jpegファイル名
                string jpgCameraFileName = _saveDirectory.FullName + @"\" + "POS_" +
                                                                            string.Format("{0:D4}", outputNumber) +
                                                                            "_" +
                                                                            retModel.StartTime.LocalTime.ToString("yyMMddHHmmss") +
                                                                            ".jpg";
                // The JPEG name uses the transaction start time in local time as yyMMddHHmmss, so
                // a start of 10:05:30 on the 3rd of a month gives "..._03...100530"-style names.
                // It is written only when a still image was supplied and the image option is on.
                videoImage.Image.Save(jpgCameraFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }

            // ファイルを出力
            if (!dc.MovieFlag &&
                !dc.TransactionDataFlag &&
                !dc.NoteFlag &&
                !dc.ImageFlag && !dc.NDViewerFlag ||
                 dc.MovieFlag ||
                 dc.TransactionDataFlag ||
                 dc.NoteFlag ||
                 dc.ImageFlag)
            {
                // XMLファイル名
                string xmlTransactionFileName = _saveDirectory.FullName + @"\" + "POS_" + string.Format("{0:D4}", outputNumber) + "_transaction.xml";

                // Because && binds tighter than ||, the condition is true in every case except
                // when the viewer option is the only one set. In that one case no XML is written.
                // Both timestamps are formatted with the user's registry date format and time
                // notation.
                AsDateFormatter dtf = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);

                POSTransactionDataCreate.POSTransactionWrite(xmlTransactionFileName,
                                                            storeName,
                                                            eqName,
                                                            camName,
                                                            dtf.FormatDateTime(retModel.StartTime),
                                                            dtf.FormatDateTime(retModel.EndTime),
                                                            dc.TransactionDataFlag,
                                                            dc.NoteFlag,
                                                            transactionInfo,
                                                            memoInfo);
            }

            // NDViewerを保存
            if (dc.NDViewerFlag)
            {
                // viewerファイルの存在確認
                if (File.Exists(ConstantManager.GetAssemblyPath() + @"\" + "Viewer" + @"\" +
                                "NX_Viewer.exe"))
                {
                    // Only the executable's presence is tested. The bin folder, the manifest and
                    // autorun.inf are then copied from the same Viewer folder beside the assembly.
                    // Each file copy overwrites an existing file.
                    string NDViewerPath = ConstantManager.GetAssemblyPath() + @"\" + "Viewer" + @"\" +
                                      "NX_Viewer.exe";
                    string NDViewerbinPath = ConstantManager.GetAssemblyPath() + @"\" + "Viewer" + @"\" +
                                      "bin";
                    string NDViewermanifestPath = ConstantManager.GetAssemblyPath() + @"\" + "Viewer" + @"\" +
                                      "NX_Viewer.exe.manifest";
                    string NDViewerAutoRunPath = ConstantManager.GetAssemblyPath() + @"\" + "Viewer" + @"\" +
                                      "autorun.inf";

                    string NDViewerOutputPath = _saveDirectory.FullName + VIEWERNAME;
                    string NDViewerBinOutputPath = _saveDirectory.FullName + @"\bin";
                    string NDViewermanifestOutputPath = _saveDirectory.FullName + @"\NX_Viewer.exe.manifest";
                    string NDViewerAutoRunOutputPath = _saveDirectory.FullName + @"\autorun.inf";

                    File.Copy(NDViewerPath, NDViewerOutputPath, true);

                    // Copies the whole bin tree recursively, including its subfolders.
                    CopyDirectory(NDViewerbinPath, NDViewerBinOutputPath);

                    File.Copy(NDViewermanifestPath, NDViewermanifestOutputPath, true);
                    File.Copy(NDViewerAutoRunPath, NDViewerAutoRunOutputPath, true);
                }
                else
                {
                    APLog.Print("FileOutput", APLog.LogLevel.ERROR, "FileOutput() NDViewer output error");
                    MessageBox.Show(Properties.MainAPResource.DL_MSG_VIEWER_COPY,
                                    Properties.MainAPResource.POS_OUTPUT_ERROR_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    // A missing viewer stops here, so the completion message and any movie
                    // download are skipped. The files already written stay in the folder.
                    return;
                }
            }

            // The completion message is shown before the movie download starts, so it reports only
            // the local files.
            MessageBox.Show(Properties.MainAPResource.POS_OUTPUT_FILE_COMPLETE,
                            Properties.MainAPResource.POS_OUTPUT_FILE_COMPLETE_TITLE,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

            // An equipment id of 0 means there is no recorder to download from, so the movie step
            // is skipped even when movies were requested.
            if (dc.MovieFlag && eqID != 0)
            {
                DownloadDataCreate(dc, retModel, outputNumber, eqID, camID, camCH, downloadOpen, downloadClosed);
            }
        }
        #endregion Constructor

        #region Method

        /// <summary>
        /// ダウンロードデータ作成
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="retModel"></param>
        /// <param name="outputNumber"></param>
        /// <param name="eqID"></param>
        /// <param name="camID"></param>
        /// <param name="camCH"></param>
        private void DownloadDataCreate(DialogControl dc,
                                        POSSearchResultModel retModel,
                                        int outputNumber,
                                        int eqID,
                                        int camID,
                                        int camCH,
                                        EventHandler downloadOpen,
                                        FormClosedEventHandler downloadClosed)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.DownloadDataCreate()");

            // The search result times are converted to local time. The extended range and the
            // later recorder-time conversion work from these local values.
            DateTime startTime = retModel.StartTime.LocalTime;
            DateTime endTime = retModel.EndTime.LocalTime;

            int expandTimeMinute = 0;

            // x分の時刻を算出
            switch (dc.ExpandTime)
            {
                // ExpandTime is an index into fixed widths: 0 gives 1 minute, 1 gives 2, 2 gives 5
                // and 3 gives 10.
                case 0:
                    expandTimeMinute = 1;
                    break;

                case 1:
                    expandTimeMinute = 2;
                    break;

                case 2:
                    expandTimeMinute = 5;
                    break;

                case 3:
                    expandTimeMinute = 10;
                    break;

                // Any other index gives zero minutes, so the Before and After options then leave
                // the range unchanged.
                default:
                    expandTimeMinute = 0;
                    break;
            }

            // 前の映像をx分追加
            if (dc.BeforeFlag)
            {
                // Only minutes change, because adding zero days and zero seconds has no effect.
                // For example, a start of 10:00:00 with ExpandTime 2 and Before on becomes
                // 09:55:00.
                startTime = startTime.AddDays(0).AddMinutes(-expandTimeMinute).AddSeconds(0);
            }

            // 後の映像をx分追加
            if (dc.AfterFlag)
            {
                // The end moves later by the same width. For example, 10:03:00 with ExpandTime 3
                // and After on becomes 10:13:00.
                endTime = endTime.AddDays(0).AddMinutes(expandTimeMinute).AddSeconds(0);
            }

            // MP4ファイル出力
            Download_RecMovie(startTime, endTime, eqID, camID, camCH, outputNumber, downloadOpen, downloadClosed);
        }

        /// <summary>
        /// ダウンロードレコーダ映像
        /// </summary>
        private void Download_RecMovie(DateTime startTime, DateTime endTime, int equipID, int camID, int camCH, int outputNumber, EventHandler downloadOpen, FormClosedEventHandler downloadClosed)
        {
            // Builds one equipment entry and one camera entry and works out the time range to
            // fetch. It then chooses a download command, lists the recorder's files under output
            // names, and hands everything to a DownloadForm. Several failure paths return early
            // without opening the form.
            APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.Download_RecMovie()");

            // Each field is replaced on every call, so earlier download state is discarded. Both
            // arrays hold exactly one entry, at index 0.
            _downloadCamera = new DOWNLOADCAMERA[1];
            _downloadEquipment = new DOWNLOADEQUIPMENT[1];
            _downloadFiles = new System.Collections.ObjectModel.Collection<DOWNLOADFILE>();

            var equipmentID = equipID;
            var pos = 0;
            _downloadCamera[pos].EquipmentID = equipmentID;
            _downloadCamera[pos].CameraCH = camCH;
            _downloadCamera[pos].CameraID = camID;
            _downloadCamera[pos].ASR500AudioError = false;
            _downloadCamera[pos].CheckState = (int)CHECKSTATE.CHECK;

            _downloadEquipment[pos].EquipmentID = equipmentID;
            // This counts the one-element camera array, so CameraCount is 1 here.
            _downloadEquipment[pos].CameraCount = _downloadCamera.Count();
            _downloadEquipment[pos].Hostname = "";
            _downloadEquipment[pos].HostSeq = 0;

            // Rebuilding the DateTime from its parts drops milliseconds, so the range starts and
            // ends on whole seconds.
            var st = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, startTime.Second);
            var et = new DateTime(endTime.Year, endTime.Month, endTime.Day, endTime.Hour, endTime.Minute, endTime.Second);

            // The recorder-time values stay null when the equipment id is 0. Otherwise they are
            // converted through EquipmentManager for that equipment.
            _downloadEquipment[pos].fromDownloadTime = null;
            _downloadEquipment[pos].toDownloadTime = null;

            int tmpEquipmentId = _downloadEquipment[pos].EquipmentID;
            if (tmpEquipmentId != 0x00)
            {
                _downloadEquipment[pos].fromDownloadTime = EquipmentManager.ToAsDateTime(tmpEquipmentId, st);
                _downloadEquipment[pos].toDownloadTime = EquipmentManager.ToAsDateTime(tmpEquipmentId, et);
            }

            if (_downloadEquipment[pos].CameraCount != 0)
            {
                // 100分を超える場合は100分までに制限
                if (st.AddMinutes(100) <= et)
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.Download_RecMovie() Over 100min");

                    // The range is capped at 100 minutes from the start. For example, 09:00:00 to
                    // 11:00:00 is fetched only up to 10:40:00. Ranges under 100 minutes keep their
                    // end.
                    _downloadEquipment[pos].DLexec = true;
                    _downloadEquipment[pos].toDownloadTime = EquipmentManager.ToAsDateTime(tmpEquipmentId, st.AddMinutes(100));
                }
                else
                {
                    _downloadEquipment[pos].DLexec = true;
                }
            }
            else
            {
                // With no camera, the user is told there is nothing to download, and the method
                // returns before any command query.
                APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.Download_RecMovie() Not Camera");

                // ダウンロード実施しない(カメラなし)
                _downloadEquipment[pos].DLexec = false;
                MessageBox.Show(Properties.MainAPResource.MF_MSG_DOWNLOAD_CAMERA_NONE,
                                Properties.MainAPResource.MF_MSG_DOWNLOAD_CAMERA_NONE_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }

            DownLoadSettingModel dlSetting = null;
            // The download settings are read once. They decide below whether the Mp4Download
            // command may be used.
            Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetDownLoadSetting(ref dlSetting);

            // 2重送信防止用のループ
            bool bRetry = true;
            // The loop ends once a pass over the equipment completes and sets bRetry false. The
            // early returns inside also leave it.
            while (bRetry)
            {
                // The file list is emptied at the start of each pass, so only one pass's names
                // reach the form.
                _downloadFiles.Clear();

                for (int eqpCnt = 0; eqpCnt < _downloadEquipment.Length; eqpCnt++)
                {
                    // The channel array is sized by CameraCount and filled with the channels of
                    // cameras whose equipment id matches. The same channel array is then passed to
                    // the file-name query.
                    int[] tmpCameraCh = new int[_downloadEquipment[eqpCnt].CameraCount];

                    int tmpEqID = _downloadEquipment[eqpCnt].EquipmentID;

                    int idx = 0;
                    // カメラ数分のCH配列を作成する(ダウンロードに関しては入力は0からである為)
                    for (int j = 0; j < _downloadCamera.Length; j++)
                    {
                        if (_downloadCamera[j].EquipmentID == tmpEqID)
                        {
                            tmpCameraCh[idx] = _downloadCamera[j].CameraCH;
                            idx++;
                        }
                    }

                    // Command choice: the default is Download. When HSMode is "1" or the
                    // HttpDownload constant is nonzero, HttpDownload is used if the equipment
                    // supports it. Otherwise HttpDownload is used only for supporting equipment
                    // whose Security flag is set. Mp4Download then takes precedence whenever the
                    // settings select HTTP download and the equipment supports it.
                    string commandType = COMMAND_TYPE_DOWNLOAD;
                    if (ConstantManager.Instance.GetAsString("HSMode") == "1" ||
                        ConstantManager.Instance.GetAsInt(COMMAND_TYPE_HTTP_DOWNLOAD) != 0)
                    {
                        // HTTP接続かつ通常DLの場合
                        if (EquipmentManager.Instance.IsQueryCommand(equipmentID, COMMAND_TYPE_HTTP_DOWNLOAD, null))
                        {
                            commandType = COMMAND_TYPE_HTTP_DOWNLOAD;
                        }
                    }
                    else
                    {
                        if (EquipmentManager.Instance.IsQueryCommand(equipmentID, COMMAND_TYPE_HTTP_DOWNLOAD, null))
                        {
                            EquipmentModel equipmentInfo = null;
                            Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentID, ref equipmentInfo);

                            if (equipmentInfo.Security == true)
                            {
                                commandType = COMMAND_TYPE_HTTP_DOWNLOAD;
                            }
                        }

                        // HTTPもしくはHTTPS かつ httpdownloadの場合
                        if ((dlSetting.N3rDlMethodNx == (int)N3R_USEDL_METHOD_NX.N3RUSEDL_HTTPDOWNLOAD) && EquipmentManager.Instance.IsQueryCommand(equipmentID, COMMAND_TYPE_HTTP_HTTPDL_DOWNLOAD, null))
                        {
                            commandType = COMMAND_TYPE_HTTP_HTTPDL_DOWNLOAD;
                        }
                    }

                    // Only a query with status OK gives a usable command object. It is cast to
                    // IFtpDownload and kept on the equipment entry for the form.
                    CommandInfo downloadCmdInfo = EquipmentManager.Instance.QueryCommand(equipmentID, commandType, null);
                    if (downloadCmdInfo.CommandStatus == CommandStatus.OK)
                    {
                        _downloadEquipment[eqpCnt].ftpDownload = (IFtpDownload)downloadCmdInfo.Command;
                        if (_downloadEquipment[eqpCnt].DLexec != false)
                        {
                            // ダウンロードの中身
                            System.Collections.ObjectModel.Collection<string> downFiles = _downloadEquipment[eqpCnt].ftpDownload.GetDownloadFileNames(tmpCameraCh, _downloadEquipment[eqpCnt].fromDownloadTime, _downloadEquipment[eqpCnt].toDownloadTime, false, EXTENSION.EXTENSION_ASF);

                            // An empty file list ends the method without any message and without
                            // opening the download form.
                            if (downFiles.Count == 0)
                            {
                                APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.Download_RecMovie() No file");
                                return;
                            }

                            // ホスト先頭+VX+HGS(自動HG作成分)で始まる
                            string fileName = downFiles[0];

                            // The three LastIndexOf calls find the third underscore from the end,
                            // so the name needs at least three underscores. For example,
                            // "host_x_1_2_3.asf" yields the prefix "host_x".
                            int tmpPos = fileName.LastIndexOf("_");
                            tmpPos = fileName.LastIndexOf("_", tmpPos - 1);
                            tmpPos = fileName.LastIndexOf("_", tmpPos - 1);

                            // Everything before that underscore is taken as the host prefix. It is
                            // stored as the equipment's Hostname and stripped from every file
                            // name.
                            string hgsName = fileName.Substring(0, tmpPos);

                            _downloadEquipment[eqpCnt].Hostname = hgsName;

                            // ダウンロードファイル名を出力用の名前に変換
                            for (int i = 0; i < downFiles.Count; i++)
                            {
                                // 出力ファイル名を作成
                                downFiles[i] = "POS_" + string.Format("{0:D4}", outputNumber) + "_" + downFiles[i].Substring(hgsName.Length + 1);
                            }

                            // Each file name is rewritten as the POS prefix plus the part after
                            // the host prefix and its underscore. For example, output 7 turns
                            // "host_x_1_2_3.asf" into "POS_0007_1_2_3.asf".
                            DOWNLOADFILE downloadFile = new DOWNLOADFILE();

                            for (int downIndex = 0; downIndex < downFiles.Count; downIndex++)
                            {
                                downloadFile.EquipmentID = equipmentID;
                                downloadFile.FileName = downFiles[downIndex];

                                _downloadFiles.Add(downloadFile);
                            }
                        }
                    }
                    else
                    {
                        _downloadEquipment[eqpCnt].ftpDownload = null;
                        APLog.Print("MainAp", APLog.LogLevel.INFO, "FileOutput.Download_RecMovie() Command not available");
                        // When the command is unavailable, the null command is stored and the
                        // method returns. This happens before any event is attached, so the loop
                        // below never sees a null command.
                        return;
                    }

                    // This is set inside the equipment loop, after the first equipment that gets
                    // past the early returns. That equipment is the only one in this method.
                    bRetry = false;
                }  // 機器ループの終わり
            } // リトライループの終わり

            // ダウンロードフォームを立てて、ダウンロードイベントを引っ掛ける。
            DownloadForm downform = new DownloadForm(_downloadEquipment, _downloadFiles, _saveDirectory.FullName);
            // The caller's handlers learn when the form opens and closes. They are attached before
            // the form is shown.
            downform.Load += downloadOpen;
            downform.FormClosed += downloadClosed;

            for (int eqpCnt = 0; eqpCnt < _downloadEquipment.Length; eqpCnt++)
            {
                // A failed command query returns above, so ftpDownload is set here.
                _downloadEquipment[eqpCnt].ftpDownload.DownloadEvent += downform.DownloadEvent;
                // Every equipment except the last moves the form on to the next one when it
                // finishes. The last signals the final completion. With the single entry used
                // here, that entry gets the final event.
                if (eqpCnt < _downloadEquipment.Length - 1)
                {
                    _downloadEquipment[eqpCnt].ftpDownload.DownloadFinalEvent += downform.DownloadNextEquipEvent;
                }
                else
                {
                    _downloadEquipment[eqpCnt].ftpDownload.DownloadFinalEvent += downform.DownloadFinalEvent;
                }
            }
            // The download starts on the form after all events are hooked. The form is then
            // centred and shown modelessly, so the constructor returns while the download runs.
            downform.DownloadStart(false, false, false, false, _downloadCamera);
            downform.StartPosition = FormStartPosition.CenterScreen;
            downform.Show();
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="sourceDirName">コピー元のディレクトリのパス</param>
        /// <param name="destDirName">コピー先のディレクトリのパス</param>
        private void CopyDirectory(string sourceDirName, string destDirName)
        {
            // A destination that already exists is reused as is. Only a newly created folder
            // copies the source folder's attributes.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
            }

            // A trailing separator is added so that file and subfolder names can be appended
            // directly.
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                destDirName = destDirName + Path.DirectorySeparatorChar;

            string[] files = Directory.GetFiles(sourceDirName);
            foreach (string file in files)
            {
                // Each file at this level is copied with overwrite on, so earlier copies in the
                // output folder are replaced.
                File.Copy(file, destDirName + Path.GetFileName(file), true);
            }

            string[] dirs = Directory.GetDirectories(sourceDirName);
            foreach (string dir in dirs)
            {
                // Each subfolder recurses under the same name, so bin\x\y.dll lands at
                // <output>\bin\x\y.dll.
                CopyDirectory(dir, destDirName + Path.GetFileName(dir));
            }
        }
        #endregion Method
    }
}
