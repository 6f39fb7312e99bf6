/*
 * Queues recorded-video downloads for each recorder and runs them one after another, shared across
 * the whole application through static state. The control-based DownloadProcess reads the date
 * fields and asks for a folder. The core overload then collects the checked cameras from the tree
 * and groups them by recorder; for each group it adds a line to the queue window and enqueues a
 * start action. Enqueue and Next share _queue and _running under one lock, so only the call that
 * finds _running false starts the chain. Each recorder's Finish calls Next, so the next group
 * starts only after the previous one has a result. StartupConnect resets that state before use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;
using Forms = System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 録画データダウンロードコントロール
    /// ダウンロード欄でチェックしたカメラの録画を、レコーダーごとに順番に（キューで）ダウンロードする。
    /// キューはアプリケーションで一つ（全タブ共通）。進捗はダウンロードキューウィンドウに表示する。
    /// </summary>
    public class DownloadCommonControl
    {
        #region 定数

        /// <summary>ファイル形式（ダウンロード形式コンボボックスの並び）</summary>
        private static readonly EXTENSION[] FORMAT_TYPES = { EXTENSION.N3R, EXTENSION.MP4 };

        #endregion

        #region メンバ変数

        /// <summary>ダウンロード待ち（レコーダーごとの開始処理）</summary>
        private static readonly Queue<Action> _queue = new Queue<Action>();

        /// <summary>ダウンロード中</summary>
        private static bool _running;

        /// <summary>ダウンロードキューウィンドウ</summary>
        private static Window _queueWindow;

        /// <summary>ダウンロードキューの表示</summary>
        private static ListBox _queueListBox;

        /// <summary>ダウンロードキューの表示倍率</summary>
        private static double _queueScale = 1.0;

        /// <summary>所属する運用画面</summary>
        private OperationContent _owner;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">所属する運用画面</param>
        public DownloadCommonControl(OperationContent owner)
        {
            _owner = owner;
        }

        #endregion

        #region 起動時

        /// <summary>
        /// 起動時の準備：ダウンロードキューを空にする（ログイン前に一度だけ、他の処理と独立して行う）
        /// </summary>
        public static void StartupConnect()
        {
            // Clearing the queue and resetting the flag under the same lock that Enqueue and Next
            // use keeps _queue and _running consistent with each other.
            lock (_queue)
            {
                _queue.Clear();
                _running = false;
            }
            APLog.Print("DownloadCommonControl", APLog.LogLevel.INFO, "StartupConnect()");
        }

        #endregion

        #region 表示

        /// <summary>
        /// 日時を日付・時・分・秒の欄に表示する（時分秒の欄が空なら 0..23 / 0..59 を入れる）
        /// </summary>
        public void SeDisplaytDateTime(DateTime dateTime, DatePicker datePicker, ComboBox hourComboBox, ComboBox minComboBox, ComboBox secComboBox)
        {
            // Only empty combo boxes are filled, and they hold boxed ints, so SelectedValue
            // matches by value; for example 14:05:09 selects items 14, 5 and 9.
            FillNumbers(hourComboBox, 24);
            FillNumbers(minComboBox, 60);
            FillNumbers(secComboBox, 60);
            datePicker.SelectedDate = dateTime.Date;
            hourComboBox.SelectedValue = dateTime.Hour;
            minComboBox.SelectedValue = dateTime.Minute;
            secComboBox.SelectedValue = dateTime.Second;
        }

        private static void FillNumbers(ComboBox comboBox, int count)
        {
            // An already populated combo box is left untouched; a count of 24 adds the items 0 to
            // 23.
            if (comboBox.Items.Count == 0)
            {
                for (int i = 0; i < count; i++)
                {
                    comboBox.Items.Add(i);
                }
            }
        }

        /// <summary>
        /// ダウンロード形式を表示する
        /// </summary>
        /// <param name="comboBox">ダウンロード形式コンボボックス</param>
        /// <param name="index">選ぶ形式（0:N3R 1:MP4）</param>
        public void SetDiaplayFormat(ComboBox comboBox, int index)
        {
            // Items are the enum names in FORMAT_TYPES order, so index 0 is N3R and 1 is MP4; the
            // core DownloadProcess maps the index back through the same array.
            if (comboBox.Items.Count == 0)
            {
                foreach (EXTENSION type in FORMAT_TYPES)
                {
                    comboBox.Items.Add(type.ToString());
                }
            }
            comboBox.SelectedIndex = index;
        }

        /// <summary>
        /// ダウンロードキューウィンドウの表示倍率を変える
        /// </summary>
        public void ChangeDownloadQueueDisplaySize(double scale)
        {
            // The scale is kept even when no window is open, so AddQueueItem applies it when it
            // next creates the list box.
            _queueScale = scale;
            if (_queueListBox != null)
            {
                _queueListBox.LayoutTransform = new ScaleTransform(scale, scale);
            }
        }

        #endregion

        #region ダウンロード

        /// <summary>
        /// ダウンロード欄の指定でダウンロードする（保存先はフォルダ選択で選ぶ）
        /// </summary>
        public void DownloadProcess(TreeView treeView, DatePicker startDatePicker, ComboBox startHourComboBox, ComboBox startMinComboBox, ComboBox startSecComboBox,
            DatePicker endDatePicker, ComboBox endHourComboBox, ComboBox endMinComboBox, ComboBox endSecComboBox,
            CheckBox viewerCheckBox, CheckBox audioCheckBox, CheckBox reservedSDCheckBox, CheckBox fileNameChangeCheckBox, ComboBox formatTypeComboBox)
        {
            DateTime start = GetDateTime(startDatePicker, startHourComboBox, startMinComboBox, startSecComboBox);
            DateTime end = GetDateTime(endDatePicker, endHourComboBox, endMinComboBox, endSecComboBox);
            using (Forms.FolderBrowserDialog folderDlg = new Forms.FolderBrowserDialog())
            {
                folderDlg.Description = MainAPResource.MF_ETC_DOWNLOAD_FOLDER;
                // Cancelling the folder dialog ends here without queueing anything.
                if (folderDlg.ShowDialog() != Forms.DialogResult.OK)
                {
                    return;
                }
                // Passes n3rDlMethod 0 and quick false, so the chosen folder is not created at
                // this point; StartRecorderDownload creates any missing folder once file names are
                // known.
                DownloadProcess(treeView, start, end, viewerCheckBox.IsChecked == true, audioCheckBox.IsChecked == true,
                    reservedSDCheckBox.IsChecked == true, fileNameChangeCheckBox.IsChecked == true, formatTypeComboBox.SelectedIndex, 0, folderDlg.SelectedPath, false);
            }
        }

        private static DateTime GetDateTime(DatePicker datePicker, ComboBox hourComboBox, ComboBox minComboBox, ComboBox secComboBox)
        {
            // Starts at midnight of the picked day and adds the combo values; for example hour 13,
            // minute 45 and second 0 give that day at 13:45:00.
            return datePicker.SelectedDate.Value.Date
                .AddHours(Convert.ToInt32(hourComboBox.SelectedValue))
                .AddMinutes(Convert.ToInt32(minComboBox.SelectedValue))
                .AddSeconds(Convert.ToInt32(secComboBox.SelectedValue));
        }

        /// <summary>
        /// チェックしたカメラの録画を、レコーダーごとにダウンロードキューへ入れる
        /// </summary>
        /// <param name="treeView">ダウンロード欄のツリー（CheckTreeViewModel）</param>
        /// <param name="startTime">開始日時（ローカル）</param>
        /// <param name="endTime">終了日時（ローカル）</param>
        /// <param name="viewerCheck">ビューワーをコピーする</param>
        /// <param name="audioCheck">音声ファイルもダウンロードする</param>
        /// <param name="reservedSdCheck">SD 記録分をダウンロードする</param>
        /// <param name="fileNameChange">保存ファイル名を変える（レコーダーのフォルダに分ける）</param>
        /// <param name="formatType">形式（0:N3R 1:MP4）</param>
        /// <param name="n3rDlMethod">N3R のダウンロード方法（このクライアントは HTTP のみ）</param>
        /// <param name="path">保存先フォルダ</param>
        /// <param name="quick">クイックダウンロード（保存先フォルダが無ければ作る）</param>
        public void DownloadProcess(TreeView treeView, DateTime startTime, DateTime endTime, bool viewerCheck, bool audioCheck, bool reservedSdCheck,
            bool fileNameChange, int formatType, int n3rDlMethod, string path, bool quick)
        {
            // A tree source that is not an IEnumerable<CheckTreeViewModel> becomes null, and
            // GetCheckedCameras then returns an empty list, which leads to the no-camera message.
            List<DownloadDeviceInfo> devices = GetCheckedCameras(treeView.ItemsSource as IEnumerable<CheckTreeViewModel>);
            if (devices.Count == 0)
            {
                MessageBox.Show(MainAPResource.MF_MSG_DOWNLOAD_CAMERA_NONE, MainAPResource.MF_MSG_DOWNLOAD_CAMERA_NONE_TITLE, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Only a quick download creates the base folder up front.
            if (quick && !System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // Any formatType other than 1 falls back to N3R, so the -1 of an unselected combo box
            // also means N3R.
            EXTENSION extension = FORMAT_TYPES[formatType == 1 ? 1 : 0];
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_DOWNLOAD", 0, 0, false);
            // GroupBy keeps the cameras' first-seen order within each recorder; each group becomes
            // one queue entry and one line in the window.
            foreach (IGrouping<int, DownloadDeviceInfo> recorder in devices.GroupBy(d => d.EquipmentID))
            {
                List<DownloadDeviceInfo> cameras = recorder.ToList();
                // With fileNameChange, each recorder gets a subfolder named after its tree
                // parent's title, or after its equipment ID when the title is null, for example
                // path\12.
                string savePath = fileNameChange ? System.IO.Path.Combine(path, cameras[0].RecorderName ?? recorder.Key.ToString()) : path;
                // The line is added before enqueueing, so its index already exists when Finish
                // appends the result to it.
                int item = AddQueueItem(cameras[0].RecorderName + " " + startTime.ToString("G") + " - " + endTime.ToString("G"));
                Enqueue(() => StartRecorderDownload(recorder.Key, cameras, startTime, endTime, viewerCheck, audioCheck, reservedSdCheck, extension, savePath, item));
            }
        }

        /// <summary>
        /// ツリーでチェックされたカメラ（カメラ ID のある項目）を集める
        /// </summary>
        private static List<DownloadDeviceInfo> GetCheckedCameras(IEnumerable<CheckTreeViewModel> items)
        {
            // Walks the tree depth first. A checked item with a positive CameraID and a resolvable
            // camera key is added, then its children's results are merged in. Duplicates by
            // CameraID are dropped in both places, so the first occurrence wins.
            List<DownloadDeviceInfo> result = new List<DownloadDeviceInfo>();
            if (items == null)
            {
                return result;
            }
            foreach (CheckTreeViewModel item in items)
            {
                // A CameraID of 0 or less marks a node that is not a camera, such as a recorder;
                // it is never added, but its children are still searched.
                if (item.IsChecked && item.CameraID > 0 && result.All(d => d.CameraID != item.CameraID))
                {
                    CameraKey key = EquipmentManager.GetCameraKeyFromId(item.EquipmentID, item.CameraID);
                    // A camera whose key cannot be resolved is skipped without any message.
                    if (key != null)
                    {
                        result.Add(new DownloadDeviceInfo
                        {
                            Index = result.Count,
                            EquipmentID = item.EquipmentID,
                            RecorderName = item.Parent != null ? item.Parent.Title : null,
                            CameraID = item.CameraID,
                            CameraCH = key.ChannelNo,
                            CameraName = item.Title,
                        });
                    }
                }
                foreach (DownloadDeviceInfo child in GetCheckedCameras(item.Items))
                {
                    if (result.All(d => d.CameraID != child.CameraID))
                    {
                        // The child list numbered its entries from zero, so Index is reset to the
                        // position in this result.
                        child.Index = result.Count;
                        result.Add(child);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// キューに入れ、ダウンロード中でなければすぐ始める
        /// </summary>
        private static void Enqueue(Action start)
        {
            // Setting _running in the same lock as the enqueue means that, of two concurrent
            // callers, only one sees it false and calls Next; the other's action waits in the
            // queue.
            bool startNow;
            lock (_queue)
            {
                _queue.Enqueue(start);
                startNow = !_running;
                _running = true;
            }
            // Next runs after the lock is released, so the start action does not hold it.
            if (startNow)
            {
                Next();
            }
        }

        /// <summary>
        /// 次のダウンロードを始める（無ければ終わり）
        /// </summary>
        private static void Next()
        {
            Action start;
            lock (_queue)
            {
                // An empty queue clears _running, which lets the next Enqueue start the chain
                // again.
                if (_queue.Count == 0)
                {
                    _running = false;
                    return;
                }
                start = _queue.Dequeue();
            }
            // The action runs on the calling thread; the chain continues only when its Finish
            // calls Next.
            start();
        }

        /// <summary>
        /// 一台のレコーダーのダウンロードを始める。終わったら結果を表示して次へ進む。
        /// </summary>
        private static void StartRecorderDownload(int equipmentId, List<DownloadDeviceInfo> cameras, DateTime startTime, DateTime endTime,
            bool viewerCheck, bool audioCheck, bool sdCheck, EXTENSION extension, string path, int item)
        {
            try
            {
                IEquipment equipment;
                // Equipment that is not loaded becomes an exception, which the catch turns into an
                // NG result and a move to the next recorder.
                if (!EquipmentManager.Instance.Equipments.TryGetValue(equipmentId, out equipment))
                {
                    throw new InvalidOperationException("equipment " + equipmentId + " is not loaded");
                }
                // MP4 uses the MP4 component; any other extension uses the base component.
                DownloadComponent download = extension == EXTENSION.MP4 ? new Mp4DownloadComponent(equipment) : new DownloadComponent(equipment);
                int[] channels = cameras.Select(c => (int)c.CameraCH).ToArray();
                // Both local times are converted for this equipment before the file names are
                // requested.
                Collection<string> names = download.GetDownloadFileNames(channels,
                    EquipmentManager.ToAsDateTime(equipmentId, startTime), EquipmentManager.ToAsDateTime(equipmentId, endTime), audioCheck, extension);
                // A null or empty name list finishes as no data, without creating the folder or
                // starting a download.
                if (names == null || names.Count == 0)
                {
                    Finish(item, MainAPResource.MF_ETC_DOWNLOADSTATUS_NODATA);
                    return;
                }
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // ファイル名ごとに結果が一つ届く。失敗が届いたら（ダウンロードはそこで止まる）その時点で NG、
                // すべて届いたら、一つでもデータがあれば OK、すべてデータ無しならデータ無し。
                int remaining = names.Count;
                // For example, three names reporting OK, NoData and NoData finish as OK, while
                // three NoData results finish as no data.
                bool hasData = false;
                download.DownloadEvent += (s, e) =>
                {
                    DownloadStatus status = e.ResultDownloadFilesStatus;
                    // A remaining count of 0 or less means the result was already reported, so
                    // later events cannot call Finish a second time; Start and Running are
                    // progress reports and are ignored.
                    if (remaining <= 0 || status == DownloadStatus.Start || status == DownloadStatus.Running)
                    {
                        return;
                    }
                    // FileOver is counted like OK, as a result that has data.
                    if (status != DownloadStatus.OK && status != DownloadStatus.NoData && status != DownloadStatus.FileOver)
                    {
                        remaining = 0;
                        Finish(item, MainAPResource.MF_ETC_DOWNLOADSTATUS_NG);
                        return;
                    }
                    hasData |= status != DownloadStatus.NoData;
                    if (--remaining == 0)
                    {
                        Finish(item, hasData ? MainAPResource.MF_ETC_DOWNLOADSTATUS_OK : MainAPResource.MF_ETC_DOWNLOADSTATUS_NODATA);
                    }
                };
                // The handler is attached before the start, so no result event is missed.
                download.StartDownloadFiles(names, path, viewerCheck, sdCheck, audioCheck);
            }
            catch (Exception ex)
            {
                // Errors from the lookup, the file listing, folder creation or the start are
                // logged and reported as NG. Finish still advances the queue, so one failing
                // recorder does not halt the others.
                APLog.Print("DownloadCommonControl", APLog.LogLevel.ERROR, "StartRecorderDownload() " + ex);
                Finish(item, MainAPResource.MF_ETC_DOWNLOADSTATUS_NG);
            }
        }

        /// <summary>
        /// 一台分の終了：結果を表示し、次へ進む（ダウンロード部品は終了後もイベント用コントロールを使うので破棄しない）
        /// </summary>
        private static void Finish(int item, string result)
        {
            // If the window was closed, _queueListBox is null and only Next runs; the index is
            // also checked against the current list.
            if (_queueListBox != null && item < _queueListBox.Items.Count)
            {
                // The line keeps its text and gains the result, for example "name start - end : "
                // followed by the OK text.
                _queueListBox.Items[item] = _queueListBox.Items[item] + " : " + result;
            }
            Next();
        }

        /// <summary>
        /// ダウンロードキューウィンドウに一行足す（ウィンドウが無ければ開く）
        /// </summary>
        /// <returns>行の番号</returns>
        private static int AddQueueItem(string text)
        {
            // The window is created when first needed and then reused. Its Closed handler resets
            // both fields, so the next call opens a new window with the current _queueScale.
            if (_queueWindow == null)
            {
                _queueListBox = new ListBox { LayoutTransform = new ScaleTransform(_queueScale, _queueScale) };
                _queueWindow = new Window
                {
                    Title = MainAPResource.DL_MSG_TITLE,
                    Content = _queueListBox,
                    Width = 480,
                    Height = 240,
                    Owner = Application.Current != null ? Application.Current.MainWindow : null,
                };
                _queueWindow.Closed += (s, e) =>
                {
                    _queueWindow = null;
                    _queueListBox = null;
                };
                _queueWindow.Show();
            }
            // ListBox.Items.Add returns the new item's index, which Finish uses later to append
            // the result.
            return _queueListBox.Items.Add(text);
        }

        #endregion

        /// <summary>
        /// SDメモリカード録画ログ一覧(SDLogDisplayPortalCGIWindow)で選んだ1件の録画をダウンロードする
        /// </summary>
        /// <returns>0:開始 1:選択なし 2:2件以上選択 3:対応していない</returns>
        public int NewSDDownloadProcess(DataGrid grid, List<LogListInfo> logList, int slotMode, LiveMonitorIP.FromMain.ImageAreaUC.ImageInfo imageInfo, string channel)
        {
            // Only grid rows of type sdlogfile with check set are counted.
            int checkedCount = grid.Items.OfType<Dialogs.sdlogfile>().Count(x => x.check);
            if (checkedCount == 0)
            {
                return 1;
            }
            if (checkedCount > 1)
            {
                return 2;
            }
            // 録画はカメラのSD操作のCGI(コマンド"SDMemoryCardCgiOperation")で取得する。そのCGIはリポジトリに無く、提供する機器が無い
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "NewSDDownloadProcess() equipment " + imageInfo.equipmentID + " has no SD download command");
            return 3;
        }
    }
}
