/*
 * Cycles an operation tab's live display through a list of camera groups, one group per tick. The
 * first tick comes 1 ms after Start, after which the interval switches to the configured seconds.
 * Each tick shows the group at _groupIndex through OperationContent.displayControl, sends sequence
 * and layout notifications, and advances the index with wraparound. Intervals at or below
 * SequenceNewModeInterval turn the timer off after a single tick. Start, Stop and IsEnabled are
 * hidden with new so that _isEnabled and _isPause follow the base timer.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.SystemManagementLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Timer
{
    /// <summary>
    /// シーケンス表示更新用タイマ（２画面モニタ）
    /// </summary>
    public class SequenceTimer : System.Windows.Threading.DispatcherTimer
    {
        /// <summary>参照用フォームメインフォームクラス</summary>
        private OperationContent _operationContent = null;
        /// <summary>設定されたカメラグループ情報</summary>
        private Collection<CameraGroupModel> _seqCameraGroupData;
        /// <summary>カメラグループインデックス</summary>
        private int _groupIndex;
        /// <summary>カメラグループ表示間隔</summary>
        private int _interval;
        /// <summary>一時停止中フラグ</summary>
        private bool _isPause;
        /// <summary>
        /// Holds the last value set through the new IsEnabled, Start or Stop; direct writes to
        /// base.IsEnabled do not update it.
        /// </summary>
        private bool _isEnabled;
        private bool _firstSequenceStart = true;

        #region プロパティ

        /// <summary>一時停止中フラグ</summary>
        public bool IsPause
        {
            get { return _isPause; }
            // Pausing and resuming call the base Stop and Start directly, so _isEnabled keeps its
            // previous value.
            set
            {
                _isPause = value;
                // 一時停止ならシーケンスを停止
                if (_isPause)
                {
                    base.Stop();
                }
                else
                {
                    // 一時停止解除なら再開
                    base.Start();
                }
            }
        }

        /// <summary>設定されたカメラグループ情報</summary>
        public Collection<CameraGroupModel> SeqCameraGroupData
        {
            set { _seqCameraGroupData = value; }
        }

        /// <summary>カメラグループインデックス</summary>
        public int GroupIndex
        {
            // Selects the group the next tick or ShowNextGroup shows; it must be below the group
            // count, since both index _seqCameraGroupData with it directly.
            set { _groupIndex = value; }
        }

        /// <summary>カメラグループ表示間隔</summary>
        public int LocalInterval
        {
            // Takes effect on the next tick, which copies it into Interval as seconds.
            set { _interval = value; }
        }

        /// <summary>起動時シーケンス用フラグ</summary>
        public bool FirstSequenceStart
        {
            get { return _firstSequenceStart; }
            set { _firstSequenceStart = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="interval">起動間隔（秒単位）</param>
        /// <param name="operationContent">親画面のVO</param>
        /// <param name="seqCameraGroupData">設定されたカメラグループ情報</param>
        public SequenceTimer(int interval, OperationContent operationContent, Collection<CameraGroupModel> seqCameraGroupData)
        {
            _interval = interval;
            // A 1 ms first interval makes the first group appear almost immediately after Start;
            // the tick then switches to _interval seconds.
            this.Interval = new TimeSpan(0, 0, 0, 0, 1);
            _seqCameraGroupData = seqCameraGroupData;
            _operationContent = operationContent;
            // Removing before adding keeps exactly one subscription of the handler.
            Tick -= SequenceTimer_Tick;
            Tick += SequenceTimer_Tick;
        }

        /// <summary>
        /// すぐにカメラグループ表示を行う
        /// </summary>
        public void ShowNextGroup(bool speedUp)
        {
            // Shows the current group without advancing _groupIndex, then disables the timer
            // through the new IsEnabled so both the field and the base flag turn off.
            _operationContent.displayControl.StartGroupLive(_seqCameraGroupData[_groupIndex], speedUp, ConstantManager.CallControls.None, "", false, 0);
            this.IsEnabled = false;
        }

        /// <summary>
        /// タイマー イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SequenceTimer_Tick(object sender, EventArgs e)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            try
            {

                // 秒単位で動いているため、５秒以下の時は、0でなければ、３秒
                int newModeInterval = ConstantManager.Instance.GetAsInt("SequenceNewModeInterval");
                // Values outside 0 to 60 fall back to 3, e.g. -1 or 90 becomes 3.
                if (newModeInterval < 0 || newModeInterval > 60)
                {
                    newModeInterval = 3;
                }

                // With an interval at or below the threshold, e.g. 2 seconds against 3, the timer
                // turns itself off after this tick and the group is started with the fifth
                // argument true; longer intervals keep ticking with it false.
                if (_interval <= newModeInterval)
                {
                    base.IsEnabled = false;
                }
                _isPause = false;
                this.Interval = new TimeSpan(0, 0, _interval);

                // グループへ該当するセットする
                var item = _operationContent.GetGroupTreeViewItem(_operationContent.GroupTreeView.ItemsSource as System.Collections.Generic.IEnumerable<ViewModel.AsmTreeViewModel>
                                                                    , _seqCameraGroupData[_groupIndex].GroupSeq);

                // The group counts as having a camera if any entry has an EquipmentId above 0,
                // which selects layout 1 instead of 0 below.
                Boolean haveCamera = false;
                foreach (var cameraData in _seqCameraGroupData[_groupIndex].CameraGroupData)
                {
                    if (cameraData.EquipmentId > 0)
                    {
                        haveCamera = true;
                    }
                }

                _operationContent.displayControl.LiveIP_Assist?.WcfCtl?.SequenceStateNty(true);

                if (haveCamera)
                {
                    _operationContent.displayControl.LiveIP_Assist?.WcfCtl?.CamLayoutNty(1);
                }
                else
                {
                    _operationContent.displayControl.LiveIP_Assist?.WcfCtl?.CamLayoutNty(0);
                }

                // If no tree item matches the group's GroupSeq nothing is started, but the
                // notifications above were still sent and the index still advances.
                if (item != null)
                {
                    if (_interval <= newModeInterval)
                    {
                        _operationContent.displayControl.StartGroupLive(item.GroupInfo, true, ConstantManager.CallControls.None, "", true, 0);
                    }
                    else
                    {
                        _operationContent.displayControl.StartGroupLive(item.GroupInfo, true, ConstantManager.CallControls.None, "", false, 0);
                    }
                }

                // カメラグループインデックスをインクリメント
                if (_groupIndex + 1 < _seqCameraGroupData.Count)
                {
                    // Wraps to 0 after the last group, e.g. with 3 groups the index runs 0, 1, 2,
                    // 0.
                    _groupIndex++;
                }
                else
                {
                    _groupIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the index is not advanced on that tick.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "ex=" + ex?.ToString());
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
        }

        /// <summary>
        /// Hides the base property, so only callers holding a SequenceTimer reference update
        /// _isEnabled; calls through a DispatcherTimer reference reach the base member.
        /// </summary>
        public new bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                base.IsEnabled = value;
            }
        }
        /// <summary>
        /// Also clears the pause flag, so Start after a pause resumes normal cycling.
        /// </summary>
        public new void Start()
        {
            _isEnabled = true;
            _isPause = false;
            base.Start();
        }

        public new void Stop()
        {
            // Stop also clears the pause flag, leaving the timer simply stopped rather than
            // paused.
            _isEnabled = false;
            _isPause = false;
            base.Stop();
        }
    }
}
