/*
 * Backs a camera's audio-file management screen. It reads the camera's audio-file list through
 * AudioFileCgiSender and turns each entry into an AudioFileItemViewModel row. Register, play,
 * stop, delete and bulk name/comment/volume updates go back through the same sender. InitSource
 * must run first: it creates the sender, fills m_CgiAudioFilesInfo keyed from 1 and builds one row
 * per slot up to the configured maximum. After a register or delete the background timer is
 * restarted, and its tick refetches the list on a worker thread and copies file details into the
 * existing rows on the UI thread, while the static workStatus flag lets StopBackgroundTimer wait
 * for a running tick.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Commands;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using MediaState = System.Windows.Controls.MediaState;
using System.Net;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// Exposes the row collection, the volume choices, the scale and the save-button state to the
    /// view through INotifyPropertyChanged; row buttons, brushes and enabled states are set from
    /// here.
    /// </summary>
    public class AiCameraInnerAudioFileViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing value of IsSaveBtnEnabled; it is changed only through the property so that a
        /// notification is raised.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// Created anew by each InitSource call and used for every request this class sends to the
        /// camera; the register dialog also receives it.
        /// </summary>
        private AudioFileCgiSender m_CgiSender;
        /// <summary>
        /// Latest list entries keyed by slot number starting at 1, so list index 0 becomes key 1.
        /// Each fetch replaces it with a new dictionary, including a fetch that fails.
        /// </summary>
        private Dictionary<int, dynamic> m_CgiAudioFilesInfo;
        /// <summary>
        /// Created stopped, once rows exist, and reused afterwards; it fires only after
        /// Change(dueTime, period) is called, and each tick stops it again on entry.
        /// </summary>
        private System.Threading.Timer m_BackgroundTimer;
        /// <summary>
        /// Number of rows InitSource builds, read once from the MaxAudiofile constant in the
        /// constructor.
        /// </summary>
        private int maxAudioFileCount;
        /// <summary>
        /// Delay in milliseconds before the first tick after a restart; period is the repeat
        /// interval, but because the tick stops the timer on entry, a restart normally yields a
        /// single refresh.
        /// </summary>
        private int dueTime = 100;
        private int period = 1000;
        /// <summary>
        /// Backing value of ScaleX; the default of 1.0 means no scaling.
        /// </summary>
        private double _scaleX = 1.0;
        /// <summary>
        /// Static, so every instance of this view model shares one flag. The timer receives it as
        /// its state object, and IsWorking is true while a tick is refreshing the rows.
        /// </summary>
        private static WorkStatus workStatus = new WorkStatus();

        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Property
        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public double ScaleX
        {
            get { return _scaleX; }
            set
            {
                this._scaleX = value;
                this.OnPropertyChanged("ScaleX");
            }
        }

        /// <summary>
        /// Volume choices shown in each row. Positions 1, 6 and 10 use resource names, matching the
        /// codes GetSelectedVolumeValue and SelectedVolumeNameToValue translate; every other
        /// position is the code itself.
        /// </summary>
        public List<string> ComboBoxItems { get; set; } = new List<string>
        {
            SettingResource.AUDIOMANAGE_SETTING_PART_0012,
            "2",
            "3",
            "4",
            "5",
            SettingResource.AUDIOMANAGE_SETTING_PART_0013,
            "7",
            "8",
            "9",
            SettingResource.AUDIOMANAGE_SETTING_PART_0014
        };
        /// <summary>
        /// Cleared and refilled in place by InitSource, and updated item by item by the tick and
        /// the commands.
        /// </summary>
        private ObservableCollection<AudioFileItemViewModel> _AudioFileItemsSource = new ObservableCollection<AudioFileItemViewModel>();

        /// <summary>
        /// Skips the notification when the value is unchanged, so repeated recalculation does not
        /// flood the view.
        /// </summary>
        public bool IsSaveBtnEnabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                this.OnPropertyChanged("IsSaveBtnEnabled");
            }
        }
        public ObservableCollection<AudioFileItemViewModel> AudioFileItemsSource
        {
            get { return _AudioFileItemsSource; }
            set
            {
                this._AudioFileItemsSource = value;
                this.OnPropertyChanged("AudioFileItemsSource");
            }
        }


        #endregion

        #region Public Event

        /// <summary>
        /// 画面
        /// </summary>
        public AiCameraInnerAudioFileViewModel()
        {
            // Read once here, so the row count of this instance is fixed for its lifetime.
            maxAudioFileCount = ConstantManager.Instance.GetAsInt("MaxAudiofile");

            // Hooks each added row's PropertyChanged so that edits re-evaluate the save button,
            // and unhooks removed rows. It recalculates after every collection change, including
            // the Clear and Add calls in InitSource.
            this.AudioFileItemsSource.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (AudioFileItemViewModel item in e.NewItems)
                    {
                        item.PropertyChanged += Item_PropertyChanged;
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (AudioFileItemViewModel item in e.OldItems)
                    {
                        item.PropertyChanged -= Item_PropertyChanged;
                    }
                }
                this.UpdateHasAnyItemModified();
            };
        }

        #endregion

        #region PrivateEvent
        /// <summary>
        /// Only the three modification flags are watched; other row properties, such as file
        /// details and button states the tick rewrites, do not trigger a recalculation.
        /// </summary>
        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is AudioFileItemViewModel)
            {
                if (e.PropertyName == "IsModyName"
                    || e.PropertyName == "IsModyComment"
                    || e.PropertyName == "IsModyVolume")
                {
                    this.UpdateHasAnyItemModified();
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// CallerMemberName fills propertyName when the method is called from a property without an
        /// argument; the setters here pass names explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Save is enabled only when the user has some admin level and at least one row reports a
        /// change; with ADMIN_FLAG_NONE it is forced off. An empty collection also gives false,
        /// because Any returns false.
        /// </summary>
        private void UpdateHasAnyItemModified()
        {
            if (Utils.AdminFlag != AdminFlag.ADMIN_FLAG_NONE)
            {
                this.IsSaveBtnEnabled = this.AudioFileItemsSource.Any(item => item.IsAnyModified());
            }
            else
            {
                this.IsSaveBtnEnabled = false;
            }
        }

        /// <summary>
        /// Returns whether the list fetch succeeded and reports through infoCount how many entries
        /// the camera returned. Rows are rebuilt only on success. On failure the existing rows
        /// stay, and infoCount is 0 because the fetch has already replaced the dictionary with an
        /// empty one.
        /// </summary>
        public bool InitSource(CameraModel cameraModel, EquipmentModel equipmentModel, out int infoCount)
        {
            // ステータス管理解除
            workStatus.IsWorking = false;
            // Clears the shared flag and unschedules the timer before the sender and rows are
            // replaced, so no new tick is scheduled during the rebuild.
            m_BackgroundTimer?.Change(Timeout.Infinite, Timeout.Infinite);

            // 音声ファイル管理CGI送信オブジェクト生成
            this.m_CgiSender = new AudioFileCgiSender(cameraModel, equipmentModel);

            bool IsUpdateCgiInfo = UpdateCgiAudioFilesInfo();
            if (IsUpdateCgiInfo)
            {
                int cnt = maxAudioFileCount;
                this.AudioFileItemsSource.Clear();
                // Slot numbers run from 1 to cnt to match the dictionary keys; a count of 0 gives
                // no rows and no timer.
                foreach (var no in Enumerable.Range(1, cnt))
                {
                    this.AudioFileItemsSource.Add(CloneAudioFileItemFromCgi(no));
                }

                // The timer is created only once and starts stopped with an infinite due time;
                // later InitSource calls reuse it, and it then works with the new sender.
                if (AudioFileItemsSource.Count > 0 && m_BackgroundTimer == null)
                {
                    this.m_BackgroundTimer = new System.Threading.Timer(AudioFileTimer_Tick, workStatus, Timeout.Infinite, Timeout.Infinite);
                }
            }

            // Example: MaxAudiofile 10 and four entries from the camera give ten rows, with rows 5
            // to 10 blank, and infoCount 4.
            infoCount = this.m_CgiAudioFilesInfo.Count;
            return IsUpdateCgiInfo;
        }

        /// <summary>
        /// Runs on a thread-pool thread. It stops the timer first, so each restart gives one
        /// refresh unless Change is called again. It then refetches the list and pushes the new
        /// details into the rows on the UI thread.
        /// </summary>
        private void AudioFileTimer_Tick(object state)
        {
            // Without a sender there is nothing to fetch, and the flag is left as it is.
            if (this.m_CgiSender == null) { return; }

            m_BackgroundTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            // The state is the shared static flag passed when the timer was created; setting
            // IsWorking lets StopBackgroundTimer wait for this refresh to finish.
            WorkStatus workStatus = state as WorkStatus;
            workStatus.IsWorking = true;

            // CGIから音声ファイルの情報を取得する
            int playFileNo = 0;

            // A failed fetch leaves the rows as they are; only the flag is cleared at the end.
            if (UpdateCgiAudioFilesInfo())
            {
                // With no entries there is nothing to copy, so the flag is cleared and the tick
                // ends early.
                if (m_CgiAudioFilesInfo?.Count == 0)
                {
                    workStatus.IsWorking = false;
                    return;
                }
                // Invoke blocks this thread until the UI thread has run the update at Render
                // priority, so IsWorking stays true until the rows are written. The null checks
                // skip the update when no application or dispatcher is available.
                Application.Current?.Dispatcher?.Invoke(() =>
                {
                    // index follows the row position, and ++index makes it 1-based, so row k
                    // receives dictionary entry k. This relies on the rows being in slot order, as
                    // InitSource builds them.
                    var index = 0;
                    foreach (var item in this.AudioFileItemsSource)
                    {
                        // isPlaying is true only for the row whose No equals playFileNo; it
                        // decides the combo-box, stop and play states set next.
                        var isPlaying = (item.No == playFileNo);

                        item.CmbBoxIsEnabled = !isPlaying;
                        item.BtnStopIsEnabled = isPlaying;
                        item.BtnPlayIsEnabled = !(isPlaying) && item.BtnDeleteIsEnabled;

                        item.BtnStopForeground = this.GetBtnForegroundBrush(isPlaying);
                        item.BtnPlayForeground = this.GetBtnForegroundBrush(!(isPlaying) && item.BtnDeleteIsEnabled);

                        // A fresh row is built only to reuse the conversion helpers; its commands
                        // and brushes are discarded. Name, Comment and Volume are not copied, so
                        // values the user is editing stay as they are.
                        var clone = CloneAudioFileItemFromCgi(++index);
                        item.FileName = clone.FileName;
                        item.PlayTime = clone.PlayTime;
                        item.AudioDuration = clone.AudioDuration;
                        item.DisplayFileSize = clone.DisplayFileSize;
                        item.FileSize = clone.FileSize;
                        // When the camera's flag for the slot changes, play and delete follow it
                        // together, and the stop text is set to the disabled colour.
                        if (item.BtnDeleteIsEnabled != clone.BtnDeleteIsEnabled)
                        {
                            item.BtnPlayIsEnabled = item.BtnDeleteIsEnabled = clone.BtnDeleteIsEnabled;
                            item.BtnPlayForeground = this.GetBtnForegroundBrush(item.BtnDeleteIsEnabled);
                            item.BtnStopForeground = this.GetBtnForegroundBrush(false);
                        }
                        item.BtnRegisterIsEnabled = clone.BtnRegisterIsEnabled;
                    }
                }, DispatcherPriority.Render);
            }
            workStatus.IsWorking = false;
        }

        /// <summary>
        /// CGIから音声ファイルの情報を取得し、情報を更新する
        /// </summary>
        /// <returns></returns>
        private bool UpdateCgiAudioFilesInfo()
        {
            // The dictionary is replaced before the request, so a missing sender or a null list
            // leaves it empty rather than holding the previous list. False is returned only in
            // those two cases.
            this.m_CgiAudioFilesInfo = new Dictionary<int, dynamic>();
            var cgiList = this.m_CgiSender?.GetAudioFileList();
            if (cgiList == null)
            {
                return false;
            }
            for (int i = 0; i < cgiList.Count; i++)
            {
                // List index i becomes key i + 1; for example, the third entry is slot 3, which is
                // the No that every row and request uses.
                this.m_CgiAudioFilesInfo.Add(i + 1, cgiList[i]);
            }
            return true;
        }

        /// <summary>
        /// 音量コードから表示名に変換する
        /// </summary>
        /// <param name="value">音量コード</param>
        /// <returns>表示名</returns>
        private string GetSelectedVolumeValue(string value)
        {
            // Codes 1, 6 and 10 become display names, and an empty code counts as 6. Any other
            // code, such as "3", is shown as is, matching the plain entries in ComboBoxItems.
            if (value == "1")
            {
                return SettingResource.AUDIOMANAGE_SETTING_PART_0012;
            }
            else if (value == "6" || value == "")
            {
                return SettingResource.AUDIOMANAGE_SETTING_PART_0013;
            }
            else if (value == "10")
            {
                return SettingResource.AUDIOMANAGE_SETTING_PART_0014;
            }
            return value;
        }

        /// <summary>
        /// 略称から音量コードに変換する
        /// </summary>
        /// <param name="value">表示名</param>
        /// <returns>対応した音量コード</returns>
        private string SelectedVolumeNameToValue(string value)
        {
            // Reverse of GetSelectedVolumeValue: a display name becomes 1, 6 or 10, and any other
            // text, e.g. "3", is returned unchanged. An empty code read from the camera therefore
            // comes back as "6" after a round trip.
            if (value == SettingResource.AUDIOMANAGE_SETTING_PART_0012)
            {
                return "1";
            }
            else if (value == SettingResource.AUDIOMANAGE_SETTING_PART_0013)
            {
                return "6";
            }
            else if (value == SettingResource.AUDIOMANAGE_SETTING_PART_0014)
            {
                return "10";
            }
            return value;
        }

        /// <summary>
        /// 音声ファイル名取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>音声ファイル名</returns>
        private string GetItemName(int fileNo)
        {
            // Each Get helper below follows this pattern: a missing entry for the slot, or a
            // dictionary that is null, gives an empty, zero or false value. Slots beyond the
            // camera's list therefore show blank.
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                // The entry is dynamic, so Name and the other members read by these helpers are
                // resolved at run time against whatever object the sender returned.
                return m_CgiAudioFilesInfo[fileNo].Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// コメント取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>コメント</returns>
        private string GetItemComment(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                return m_CgiAudioFilesInfo[fileNo].Comment;
            }
            return string.Empty;
        }

        /// <summary>
        /// 音声ファイル名取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>音声ファイル名</returns>
        private string GetItemFileName(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                return m_CgiAudioFilesInfo[fileNo].FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 再生時間取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>文字列に変換した再生時間</returns>
        private string GetItemPlayTime(int fileNo, out TimeSpan time)
        {
            // time stays zero unless a valid length is found; PlayCommand later uses it as the
            // delay before resetting the buttons.
            time = TimeSpan.Zero;
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                // Lengths are in seconds. 65535 or more shows "--:--"; 0 to 65534 with a file name
                // shows minutes and seconds; a negative value or an empty FileName gives an empty
                // string. Example: 125 gives "02:05", and 3605 gives "60:05" because total minutes
                // are used, not wrapped at the hour.
                var playTime = (int)m_CgiAudioFilesInfo[fileNo].PlayTime;
                if (playTime < 65535)
                {
                    if (playTime >= 0 && !string.IsNullOrEmpty(m_CgiAudioFilesInfo[fileNo].FileName))
                    {
                        var second = TimeSpan.FromSeconds(playTime);
                        time = second;
                        return $"{((int)second.TotalMinutes).ToString("D2")}:{second.Seconds.ToString("D2")}";
                    }
                }
                else
                {
                    return "--:--";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 容量表示文字列
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>容量表示文字列</returns>
        private string GetItemDisplayFileSize(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                // FileSize from the camera is read as kilobytes. A value of 0 or less shows
                // nothing; otherwise, e.g., 512 shows "512KB".
                int size = m_CgiAudioFilesInfo[fileNo].FileSize;
                if (size <= 0)
                {
                    return String.Empty;
                }
                return string.Format("{0}KB", size);
            }
            return string.Empty;
        }

        /// <summary>
        /// 音声ファイルサイズ取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>音声ファイルサイズ</returns>
        private long GetItemFileSize(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                // Converts the kilobyte figure to bytes, e.g. 3 gives 3072, the same unit as
                // fileInfo.Length used after a local upload.
                return m_CgiAudioFilesInfo[fileNo].FileSize * 1024;
            }
            return 0L;
        }

        /// <summary>
        /// IPアドレス取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>IPアドレス</returns>
        private string GetIpAddress(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                var ip = this.m_CgiAudioFilesInfo[fileNo].IpAddress;
                return ip;
            }
            return string.Empty;
        }

        /// <summary>
        /// 音量値取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>音量値</returns>
        private string GetVolume(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                // This is the raw volume code; CloneAudioFileItemFromCgi converts it to a display
                // name.
                return m_CgiAudioFilesInfo[fileNo].Volume;
            }
            return string.Empty;
        }

        /// <summary>
        /// 再生/削除ボタンが有効か取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>ボタンの有効状態</returns>
        private bool GetBtnPlayDeleteIsEnabled(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                // One flag from the camera drives both the play button and the delete button.
                var isEnabled = m_CgiAudioFilesInfo[fileNo].BtnPlayDeleteIsEnabled;
                return isEnabled;
            }
            return false;
        }

        /// <summary>
        /// レジスタボタンが有効か取得
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns>ボタンの有効状態</returns>
        private bool GetBtnRegisterIsEnabled(int fileNo)
        {
            if (this.m_CgiAudioFilesInfo?.ContainsKey(fileNo) ?? false)
            {
                var isEnabled = m_CgiAudioFilesInfo[fileNo].BtnRegisterIsEnabled;
                return isEnabled;
            }
            return false;
        }

        /// <summary>
        /// CGI API通信から取得した音声ファイルの情報を画面表示用のオブジェクトに変換する
        /// </summary>
        /// <param name="fileNo">No.</param>
        /// <returns></returns>
        private AudioFileItemViewModel CloneAudioFileItemFromCgi(int fileNo)
        {
            // Builds a detached row for slot fileNo from the current dictionary. InitSource keeps
            // the whole row; the tick copies only file details from it.
            var newItem = new AudioFileItemViewModel();

            newItem.No = fileNo;
            newItem.Name = GetItemName(fileNo);
            newItem.Comment = GetItemComment(fileNo);
            newItem.FileName = GetItemFileName(fileNo);
            TimeSpan duration = TimeSpan.Zero;
            newItem.PlayTime = GetItemPlayTime(fileNo, out duration);
            newItem.AudioDuration = duration;
            newItem.DisplayFileSize = GetItemDisplayFileSize(fileNo);
            newItem.FileSize = GetItemFileSize(fileNo);
            newItem.Volume = GetSelectedVolumeValue(GetVolume(fileNo));
            // Users with any admin level get play, delete and register from the camera's flags.
            // Without admin, play still follows the camera but delete and register stay off. Stop
            // starts off in both cases.
            if (Utils.AdminFlag != AdminFlag.ADMIN_FLAG_NONE)
            {
                newItem.BtnDeleteIsEnabled = GetBtnPlayDeleteIsEnabled(fileNo);
                newItem.BtnPlayIsEnabled = (newItem.BtnDeleteIsEnabled);
                newItem.BtnStopIsEnabled = ((newItem.BtnDeleteIsEnabled) ? false : false);
                newItem.BtnRegisterIsEnabled = GetBtnRegisterIsEnabled(fileNo);
            }
            else
            {
                newItem.BtnDeleteIsEnabled = false;
                newItem.BtnRegisterIsEnabled = false;
                newItem.BtnStopIsEnabled = false;
                newItem.BtnPlayIsEnabled = GetBtnPlayDeleteIsEnabled(fileNo);
            }
            newItem.IpAddress = GetIpAddress(fileNo);
            newItem.CmbBoxIsEnabled = true;
            // Cleared so that a freshly built row counts as unmodified, and rebuilding the list
            // does not enable Save by itself.
            newItem.IsModyName = false;
            newItem.IsModyComment = false;
            newItem.IsModyVolume = false;
            newItem.BtnPlayForeground = this.GetBtnForegroundBrush(newItem.BtnPlayIsEnabled);
            newItem.BtnPlayBackground = this.GetBtnBackgroundBrush(false);
            newItem.BtnStopForeground = this.GetBtnForegroundBrush(false);
            newItem.BtnStopBackground = this.GetBtnBackgroundBrush(false);
            // Each command captures this row object, so the handlers act on it directly rather
            // than looking up a row by slot.
            newItem.RegisterCommand = new AudioFileCommand(btn => this.RegisterCommand(newItem), null);
            newItem.PlayCommand = new AudioFileCommand(btn => this.PlayCommand(newItem), null);
            newItem.StopCommand = new AudioFileCommand(btn => this.StopCommand(newItem), null);
            newItem.DeleteCommand = new AudioFileCommand(btn => this.DeleteCommand(newItem), null);

            return newItem;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 文字ボタンの有効状態に応じたカラーブラシを取得する
        /// </summary>
        /// <param name="isEnabled">有効/無効</param>
        /// <returns>カラーブラシ</returns>
        private SolidColorBrush GetBtnForegroundBrush(bool isEnabled)
        {
            // Returns a new brush on each call, in the enabled or the disabled text colour.
            if (isEnabled)
            {
                return new SolidColorBrush(Color.FromArgb(255, 172, 178, 199));
            }
            return new SolidColorBrush(Color.FromArgb(255, 86, 89, 101));
        }

        /// <summary>
        /// 文字ボタンの押下状態に応じたカラーブラシを取得する
        /// </summary>
        /// <param name="isActive">押下状態</param>
        /// <returns>カラーブラシ</returns>
        private SolidColorBrush GetBtnBackgroundBrush(bool isActive)
        {
            // Pressed or normal background colour; every caller in this class passes false.
            if (isActive)
            {
                return new SolidColorBrush(Color.FromArgb(255, 18, 58, 84));
            }
            return new SolidColorBrush(Color.FromArgb(255, 32, 34, 41));
        }

        /// <summary>
        /// Shows an agreement dialog unless Utils.EULANextNoShow is set, then the register dialog,
        /// whose register button asks for confirmation and uploads on a worker thread. Cancelling
        /// at either dialog, or finishing the upload, restarts the background timer so the list is
        /// refetched. The operation log is written whatever the outcome.
        /// </summary>
        private void RegisterCommand(AudioFileItemViewModel audioFileItem)
        {
            // These defaults stand for consent when the agreement dialog is skipped: proceed,
            // agreed, and keep skipping.
            bool? dialogResult = true;
            bool isAgreement = true;
            bool? isNextNoShow = true;
            if (!Utils.EULANextNoShow)
            {
                var audioFileAgreementDialog = new AudioFileAgreementDialog();
                audioFileAgreementDialog.Owner = Application.Current.MainWindow;
                dialogResult = audioFileAgreementDialog.ShowDialog();
                isAgreement = audioFileAgreementDialog.IsAgreement;
                isNextNoShow = audioFileAgreementDialog.IsNextNoShow;
            }
            if (dialogResult == true)
            {
                if (isNextNoShow == true)
                {
                    // This code only sets the flag and never clears it, so once chosen, the
                    // agreement dialog is skipped for later registrations.
                    Utils.EULANextNoShow = true;
                }
                var audioFileRegisterDialog = new AudioFileRegisterDialog(audioFileItem, this.m_CgiSender);
                audioFileRegisterDialog.Owner = Application.Current.MainWindow;
                // Runs when the dialog's register button is pressed, while the dialog is still
                // open. It asks for confirmation and, if confirmed, closes the dialog and starts
                // the upload.
                audioFileRegisterDialog.BtnRegisterClick += (s, e) =>
                {
                    Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.AudioFileMessageBox messageBox = new Dialogs.AudioFileMessageBox();
                    messageBox.Owner = Application.Current.MainWindow;
                    string errorMsg = string.Empty;
                    // The confirmation text depends on which of name and comment were entered:
                    // only a comment, only a name, both, or neither each pick a different
                    // resource.
                    if (string.IsNullOrEmpty(audioFileRegisterDialog.RegName) && !string.IsNullOrEmpty(audioFileRegisterDialog.Comment))
                    {

                        errorMsg = SettingResource.AUDIOMANAGE_SETTING_PART_0023;
                    }
                    else if (!string.IsNullOrEmpty(audioFileRegisterDialog.RegName) && string.IsNullOrEmpty(audioFileRegisterDialog.Comment))
                    {

                        errorMsg = SettingResource.AUDIOMANAGE_SETTING_PART_0024;
                    }
                    else if (!string.IsNullOrEmpty(audioFileRegisterDialog.RegName) && !string.IsNullOrEmpty(audioFileRegisterDialog.Comment))
                    {

                        errorMsg = SettingResource.AUDIOMANAGE_SETTING_PART_0026;
                    }
                    else
                    {
                        errorMsg = SettingResource.AUDIOMANAGE_SETTING_PART_0025;
                    }
                    // Format arguments are, in order, the row's IP address, the slot number, the
                    // entered name, and the chosen file name without its folder.
                    messageBox.Msg.Text = string.Format(errorMsg, audioFileItem.IpAddress, audioFileRegisterDialog.AudioFileItem.No, audioFileRegisterDialog.RegName, Path.GetFileName(audioFileRegisterDialog.FileName));
                    dialogResult = messageBox.ShowDialog();
                    if (dialogResult == true)
                    {
                        // Setting DialogResult closes the register dialog, so its ShowDialog below
                        // returns true, and restarting the timer is left to the upload task.
                        audioFileRegisterDialog.DialogResult = true;
                        FileInfo fileInfo = new FileInfo(audioFileRegisterDialog.FileName);
                        ProgressSetting setting = new ProgressSetting();
                        setting.ShowProgressBar(Application.Current.MainWindow, SettingResource.AUDIOMANAGE_SETTING_PART_0015, SettingResource.AUDIOMANAGE_SETTING_PART_0016, true);
                        // The upload runs off the UI thread, and row and dialog changes go back
                        // through Dispatcher.Invoke. The progress bar is set straight to 100
                        // before the request, so it does not track the upload.
                        Task.Run(() =>
                        {
                            setting.ProgressChange(100);
                            var result = this.m_CgiSender.UploadAudioFile(audioFileItem.No, isAgreement, fileInfo);
                            setting.CloseProgressBar();

                            if (result)
                            {
                                // On success the row is updated locally instead of waiting for a
                                // refetch. Play time stays empty and duration zero until a tick
                                // copies them; volume shows the code 6 name; size uses the local
                                // file, e.g. 1536 bytes rounds to "2KB".
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    audioFileItem.Name = audioFileRegisterDialog.RegName;
                                    audioFileItem.Comment = audioFileRegisterDialog.Comment;
                                    audioFileItem.FileName = fileInfo.Name;
                                    audioFileItem.PlayTime = string.Empty;
                                    audioFileItem.AudioDuration = TimeSpan.Zero;
                                    audioFileItem.Volume = GetSelectedVolumeValue("6");
                                    audioFileItem.FileSize = fileInfo.Length;
                                    audioFileItem.DisplayFileSize = string.Format("{0}KB", (int)Math.Round((double)fileInfo.Length / 1024, 0));
                                    audioFileItem.BtnPlayIsEnabled = true;
                                    audioFileItem.BtnDeleteIsEnabled = true;
                                    audioFileItem.BtnStopIsEnabled = false;
                                    audioFileItem.BtnPlayForeground = this.GetBtnForegroundBrush(true);
                                    audioFileItem.BtnPlayBackground = this.GetBtnBackgroundBrush(false);
                                    audioFileItem.BtnStopForeground = this.GetBtnForegroundBrush(false);
                                    audioFileItem.BtnStopBackground = this.GetBtnBackgroundBrush(false);
                                    audioFileItem.CmbBoxIsEnabled = true;
                                    audioFileItem.ChangeLastValue();
                                });

                                // Sent after the row update, as a separate request; name and
                                // comment are URL-encoded first.
                                this.m_CgiSender.SetAudioFile(audioFileItem.No, WebUtility.UrlEncode(audioFileRegisterDialog.RegName), WebUtility.UrlEncode(audioFileRegisterDialog.Comment));
                            }
                            else
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    var errorMessage = new Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMMessageBox(SettingResource.AUDIOMANAGE_SETTING_PART_0018, SettingResource.AUDIOMANAGE_SETTING_PART_0017,
                                       MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, Application.Current.MainWindow, false);
                                    errorMessage.ShowDialog();
                                });
                            }
                            // Restarted after either success or failure, giving one refresh after
                            // dueTime.
                            m_BackgroundTimer?.Change(dueTime, period);
                        });
                    }
                };
                // Blocks until the dialog closes. False means it was cancelled, so the timer is
                // restarted here because no upload task will do it.
                dialogResult = audioFileRegisterDialog.ShowDialog();
                if (dialogResult == false)
                {
                    m_BackgroundTimer?.Change(dueTime, period);
                }
            }
            else
            {
                m_BackgroundTimer?.Change(dueTime, period);
            }

            OperationLogWriter.Write("OPE_LOG_AUDIOFILE_REGISTER", 0, 0, "OPE_LOG_FORMNAME_SETTING", Utils.AdminFlag.ToString());
        }

        /// <summary>
        /// Asks the camera to play the slot. On success the row switches to playing, and
        /// AudioDuration later the buttons are reset without sending a stop request. A zero
        /// duration, as GetItemPlayTime gives when no valid length was found, resets them almost at
        /// once.
        /// </summary>
        private void PlayCommand(AudioFileItemViewModel audioFileItem)
        {
            if (!m_CgiSender.PlayAudioFile(audioFileItem.No, MediaState.Play))
            {
                // Two resources are joined with blank lines, and the row's IP address fills the
                // format argument.
                var errorMessage = new Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMMessageBox(string.Format(SettingResource.AUDIOMANAGE_SETTING_PART_0052 + "\r\n" + "\r\n" + " " + SettingResource.AUDIOMANAGE_SETTING_PART_0051, audioFileItem.IpAddress), "",
                MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, Application.Current.MainWindow, false);
                errorMessage.ShowDialog();
            }
            else
            {
                StartPlay(audioFileItem);
                // The delay runs off the UI thread and the reset is marshalled back, passing false
                // so that StopCommand changes only the buttons.
                System.Threading.Tasks.Task.Factory.StartNew(async () =>
                {
                    await System.Threading.Tasks.Task.Delay(audioFileItem.AudioDuration);
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                   {
                       this.StopCommand(audioFileItem, false);
                   });
                });
            }

            OperationLogWriter.Write("OPE_LOG_AUDIOFILE_PLAY", 0, 0, "OPE_LOG_FORMNAME_SETTING", Utils.AdminFlag.ToString());
        }

        /// <summary>
        /// Playing state: play is off, stop is on, and the volume combo box is disabled.
        /// </summary>
        private void StartPlay(AudioFileItemViewModel audioFileItem)
        {
            audioFileItem.BtnPlayIsEnabled = false;
            audioFileItem.BtnPlayForeground = this.GetBtnForegroundBrush(false);
            audioFileItem.BtnStopIsEnabled = true;
            audioFileItem.BtnStopForeground = this.GetBtnForegroundBrush(true);
            audioFileItem.CmbBoxIsEnabled = false;
        }

        /// <summary>
        /// IsStop true, the default used by the Stop button's command, also sends MediaState.Stop
        /// and writes the log. False, used when the play duration has elapsed, only resets the
        /// buttons.
        /// </summary>
        private void StopCommand(AudioFileItemViewModel audioFileItem, bool IsStop = true)
        {
            StopPlay(audioFileItem);
            if (IsStop)
            {
                m_CgiSender.PlayAudioFile(audioFileItem.No, MediaState.Stop);

                OperationLogWriter.Write("OPE_LOG_AUDIOFILE_STOP", 0, 0, "OPE_LOG_FORMNAME_SETTING", Utils.AdminFlag.ToString());

            }
        }

        /// <summary>
        /// Idle state, the reverse of StartPlay.
        /// </summary>
        private void StopPlay(AudioFileItemViewModel audioFileItem)
        {
            audioFileItem.BtnStopIsEnabled = false;
            audioFileItem.BtnStopForeground = this.GetBtnForegroundBrush(false);
            audioFileItem.BtnPlayIsEnabled = true;
            audioFileItem.BtnPlayForeground = this.GetBtnForegroundBrush(true);
            audioFileItem.CmbBoxIsEnabled = true;
        }

        /// <summary>
        /// Confirms with the slot's IP address, number and name, then deletes on a worker thread.
        /// On success the row is cleared locally; otherwise an error is shown. Both confirmation
        /// outcomes restart the background timer.
        /// </summary>
        private void DeleteCommand(AudioFileItemViewModel audioFileItem)
        {
            AudioFileMessageBox messageBox = new AudioFileMessageBox()
            {
                Msg = { Text = string.Format(SettingResource.AUDIOMANAGE_SETTING_PART_0027, audioFileItem.IpAddress, audioFileItem.No, audioFileItem.Name) }
            };
            messageBox.Owner = Application.Current.MainWindow;
            bool? result = messageBox.ShowDialog();
            if (result == true)
            {
                ProgressSetting setting = new ProgressSetting();
                setting.ShowProgressBar(Application.Current.MainWindow, SettingResource.AUDIOMANAGE_SETTING_PART_0019, SettingResource.AUDIOMANAGE_SETTING_PART_0020, true);
                bool isSuccess = false;
                Task.Run(() =>
                {
                    // As in the upload, the progress bar jumps to 100 before the request is sent.
                    setting.ProgressChange(100);
                    // 音声ファイル削除
                    isSuccess = this.m_CgiSender.DeleteAudioFile(audioFileItem.No);
                    setting.CloseProgressBar();
                    if (isSuccess)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Resets the row to blank text, zero size, the code 6 volume name, and
                            // play, delete and stop off, without waiting for the tick.
                            audioFileItem.Name = string.Empty;
                            audioFileItem.Comment = string.Empty;
                            audioFileItem.FileName = string.Empty;
                            audioFileItem.PlayTime = string.Empty;
                            audioFileItem.AudioDuration = TimeSpan.Zero;
                            audioFileItem.FileSize = 0;
                            audioFileItem.Volume = GetSelectedVolumeValue("6");
                            audioFileItem.DisplayFileSize = string.Empty;
                            audioFileItem.BtnPlayIsEnabled = false;
                            audioFileItem.BtnDeleteIsEnabled = false;
                            audioFileItem.BtnStopIsEnabled = false;
                            audioFileItem.BtnPlayForeground = this.GetBtnForegroundBrush(false);
                            audioFileItem.BtnPlayBackground = this.GetBtnBackgroundBrush(false);
                            audioFileItem.BtnStopForeground = this.GetBtnForegroundBrush(false);
                            audioFileItem.BtnStopBackground = this.GetBtnBackgroundBrush(false);
                            audioFileItem.CmbBoxIsEnabled = true;
                            audioFileItem.ChangeLastValue();
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            var errorMessage = new Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMMessageBox(SettingResource.AUDIOMANAGE_SETTING_PART_0022, SettingResource.AUDIOMANAGE_SETTING_PART_0021,
                               MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, Application.Current.MainWindow, false);
                            errorMessage.ShowDialog();
                        });
                    }
                    // Restarted after either result, so the tick refetches the list.
                    m_BackgroundTimer?.Change(dueTime, period);
                });
            }
            else
            {
                m_BackgroundTimer?.Change(dueTime, period);
            }

            OperationLogWriter.Write("OPE_LOG_AUDIOFILE_DELETE", 0, 0, "OPE_LOG_FORMNAME_SETTING", Utils.AdminFlag.ToString());
        }

        /// <summary>
        /// Sends only changed fields, in one request, and returns the sender's result. Keys use the
        /// slot number: slot 3 gives name3 and comment3, and vol03 because the volume key is padded
        /// to two digits. Name and comment are URL-encoded, and the volume is converted from its
        /// display name back to a code.
        /// </summary>
        public int UpdateAudioFileInfo()
        {
            int result = 1;
            var updateList = new Dictionary<string, string>();
            foreach (var item in this.AudioFileItemsSource)
            {
                if (item.IsModyName)
                {
                    updateList.Add($"name{item.No}", WebUtility.UrlEncode(item.Name));
                }
                if (item.IsModyComment)
                {
                    updateList.Add($"comment{item.No}", WebUtility.UrlEncode(item.Comment));
                }
                if (item.IsModyVolume)
                {
                    updateList.Add($"vol{item.No.ToString("00")}", SelectedVolumeNameToValue(item.Volume));
                }
            }
            result = this.m_CgiSender.UpdateAudioFileInfo(updateList);
            // 0 is success: a confirmation is shown, the save is logged, and Save is turned off
            // directly rather than through UpdateHasAnyItemModified.
            if (result == 0)
            {
                var saveSuccess = new Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMMessageBox(SettingMessageResource.SETUP_SETTING_INNER_GETINFO_0002, SettingResource.USER_SETTING_PART_0005,
                    MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, Application.Current.MainWindow, false);
                saveSuccess.ShowDialog();

                OperationLogWriter.Write("OPE_LOG_AUDIOFILE_UPDATE", 0, 0, "OPE_LOG_FORMNAME_SETTING", Utils.AdminFlag.ToString());
                this.IsSaveBtnEnabled = false;
                foreach (var item in this.AudioFileItemsSource)
                {
                    item.ChangeLastValue();
                }
            }
            else if (result == -1)
            {
                // -1 gets its own message, formatted with the first row's IP address, so this
                // branch needs at least one row to exist.
                var errorMessage = new Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMMessageBox(string.Format(SettingResource.AUDIOMANAGE_SETTING_PART_0053 + "\r\n" + "\r\n" + " " + SettingResource.AUDIOMANAGE_SETTING_PART_0051, this.AudioFileItemsSource[0].IpAddress), "",
                MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, Application.Current.MainWindow, false);
                errorMessage.ShowDialog();
            }
            else
            {
                // Any other result shows a generic save error, and the rows keep their
                // modification state.
                var saveError = new Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs.ASMMessageBox(SettingMessageResource.COM_MSG_CAPTION_SAVE_ERROR, SettingResource.USER_SETTING_PART_0005,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, Application.Current.MainWindow, false);
                saveError.ShowDialog();
            }
            updateList.Clear();
            return result;
        }

        /// <summary>
        /// With bFalse true, the default, it waits on the UI thread until a running tick clears
        /// IsWorking, then stops the timer. With false it clears the flag without waiting. Either
        /// way the timer is only paused, so a later Change restarts it.
        /// </summary>
        public void StopBackgroundTimer(bool bFalse = true)
        {
            if (bFalse)
            {
                // Each empty Invoke at Background priority from the UI thread lets queued work of
                // higher priority run, including the tick's Render-priority update it is blocked
                // on. Without this the tick could not finish while the UI thread loops here.
                while (workStatus.IsWorking)
                {
                    Application.Current.Dispatcher.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.Background);
                }
            }
            else
            {
                workStatus.IsWorking = false;
            }
            m_BackgroundTimer?.Change(Timeout.Infinite, Timeout.Infinite);
        }
        #endregion
    }
}
