/*
 * Fills a grid of up to 16 still frames from recorders. The user checks cameras in a device tree
 * and picks a start date, hour, minute, stream and interval. Init wires the owner part's pickers,
 * buttons and Loaded event to the handlers here. SearchButton_Click collects the checked visible
 * cameras with GetThumbnailCamera, builds the grid and calls StartInsertThumbnail. That method
 * fills the shared per-slot arrays CameraCnt and chackDateTime, creates one video control per slot
 * and starts a progress dialog whose worker runs bw_DoWork and GetVideoImageData. When the dialog
 * ends or is cancelled, StopInsertThumbnail hosts the fetched frames in the cells, sets the paging
 * buttons and logs off each recorder; the page, camera and interval controls shift _goToDateTime
 * or _cameraIdx and run StartInsertThumbnail again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using AxWEBMEDIALib;
using DateLib = Lorvolin.Bus.Asx.FW.DateLib;
using MessageBox = System.Windows.MessageBox;
using Cursors = System.Windows.Input.Cursors;
using Application = System.Windows.Application;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using Control = System.Windows.Forms.Control;
using CommandManager = Lorvolin.Bus.Asx.FW.Commands.CommandManager;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    public class ThumbnailSearchControl
    {
        #region Value
        /// <summary>
        /// Slot count for one page: it sizes _activeX, _thumItemList and CameraCnt and bounds the
        /// loops in StartInsertThumbnail, bw_DoWork and ThumbnailList_SizeChanged. The literal 16
        /// in the chackDateTime initializer, ClearVideoImageData and ReThumDisplay stands for the
        /// same count, so a change here has to be carried there too.
        /// </summary>
        private const int THUMBNAIL_MAX = 16;
        /// <summary>
        /// Initial host size in pixels for a placed frame, 192 wide by 108 high;
        /// ThumbnailList_SizeChanged later replaces it with the cell's ThumbnailImage size.
        /// </summary>
        private const int THUMBNAIL_HEIGHT = 108;
        private const int THUMBNAIL_WIDTH = 192;
        /// <summary>
        /// Tolerance in seconds between a requested time and the frame returned for it. A frame
        /// counts as too old when the request is more than 16 s after it: a 10:00:00 request with a
        /// 09:59:40 frame fails, since 10:00:00 &gt; 09:59:56, while a 09:59:50 frame passes.
        /// </summary>
        private const int MAXGOPTIME = 16;
        /// <summary>
        /// Single-layout paging moves the start by the interval times this value, e.g. a 10 min
        /// interval pages by 40 min.
        /// </summary>
        private const int CAMNUMPERLINE = 4;
        /// <summary>
        /// Upper bound on checked visible cameras; SearchButton_Click warns and stops when
        /// GetThumbnailCamera returns more, e.g. 129.
        /// </summary>
        private const int CAM_SEARCH_MAX_COUNT = 128;
        /// <summary>
        /// The search part whose controls this class reads and writes; it is assigned in Init and
        /// the handlers dereference it, so Init has to run first.
        /// </summary>
        private ThumbnailSearchPart _owner = null;   // オーナー

        /// <summary>
        /// Formats the time label of a placed frame, using the date format and time notation read
        /// from RegistryAssistant when this object is created.
        /// </summary>
        private DateLib.AsDateFormatter _asDateformatter
        = new DateLib.AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);

        /// <summary>
        /// Receives the interval submenu built by CreateContextMenu.
        /// </summary>
        private ContextMenu menuList = new ContextMenu();
        /// <summary>
        /// Video control for slot i, in the same slot numbering as CameraCnt and chackDateTime.
        /// StartInsertThumbnail creates all 16, bw_DoWork fills them with frames,
        /// StopInsertThumbnail hosts them in the grid, and ClearVideoImageData disposes them and
        /// sets the entries to null.
        /// </summary>
        private IVideoActiveX[] _activeX = new IVideoActiveX[THUMBNAIL_MAX];     // WebMedia
        /// <summary>
        /// View model bound to the cell of slot i; StopInsertThumbnail creates one for a slot when
        /// its frame is placed and also stores it in that control's Tag.
        /// </summary>
        private ThumbnailListPartViewModel[] _thumItemList = new ThumbnailListPartViewModel[THUMBNAIL_MAX];    // WebMedia
        /// <summary>
        /// Reset by StartInsertThumbnail and raised by progress_Canceled; bw_DoWork checks it
        /// before fetching a slot, and StopInsertThumbnail reads it when deciding the Next page
        /// button.
        /// </summary>
        private bool OperationCancel = false;
        /// <summary>
        /// Start time of the page on screen. SearchButton_Click sets it from the pickers, the page
        /// buttons shift it, ReThumDisplay re-anchors it, the camera buttons reuse it, and
        /// StopInsertThumbnail compares it with the earliest placed frame.
        /// </summary>
        private DateLib.AsDateTime _goToDateTime;
        /// <summary>
        /// Index in _treeItemList of the camera in the first grid row in multi layout;
        /// SearchButton_Click resets it to 0 and the camera buttons step it by one.
        /// </summary>
        private int _cameraIdx;
        /// <summary>
        /// Checked visible cameras in tree order, rebuilt by GetThumbnailCamera; CameraCnt values
        /// index into it and the recorder log-off walks it.
        /// </summary>
        private List<TreeItemInfomation> _treeItemList = new List<TreeItemInfomation>();
        /// <summary>
        /// Visible cameras in tree order, checked or not, rebuilt by GetThumbnailCamera;
        /// single-layout camera stepping looks up neighbours here.
        /// </summary>
        private List<TreeItemInfomation> _treeCameraList = new List<TreeItemInfomation>();

        /// <summary>
        /// A new dialog is made for each StartInsertThumbnail run; its events call bw_DoWork,
        /// progress_Canceled and progress_Completed.
        /// </summary>
        private CustomSearchDialog _progress = null;

        /// <summary>
        /// Per slot, the index into _treeItemList of the camera to fetch. In single layout all
        /// entries are 0; in multi layout the four slots of a row share one value. Slots the grid
        /// walk does not fill stay 0.
        /// </summary>
        private int[] CameraCnt = new int[THUMBNAIL_MAX];
        /// <summary>
        /// Per slot, the time to request. Entries past the last filled slot stay null, which tells
        /// bw_DoWork to stop. After a successful fetch, bw_DoWork may overwrite the next entry.
        /// </summary>
        private DateLib.AsDateTime[] chackDateTime = new DateLib.AsDateTime[16];
        /// <summary>
        /// Interval in minutes copied from IntervalList while the slots are filled; bw_DoWork uses
        /// it for the acceptance window and for next-slot times.
        /// </summary>
        private int interval = 0;

        private int stream = 0;

        /// <summary>
        /// Outcome of the most recent GetVideoImageData call in bw_DoWork. It is overwritten on
        /// every fetch, and progress_Completed shows a warning when it is false.
        /// </summary>
        private bool _acquisitionResult = true;
        /// <summary>
        /// Remembered search state exposed through SearchInfo; SetMaintainsThumbnailSearchInfo
        /// writes it, and SetDisplaySearchTime and SetDisplayThumbnailSearchEquipmentTree restore
        /// the screen from it.
        /// </summary>
        private SearchCommonControl.ResearchInfomation _researchInfo;
        /// <summary>
        /// Helper for camera name, equipment name and equipment type lookups.
        /// </summary>
        public SearchCommonControl _commonCtrl = new SearchCommonControl();
        #endregion
        #region Method

        /// <summary>
        /// True from just before the progress dialog starts until progress_Canceled or
        /// progress_Completed runs; read through IsSearching.
        /// </summary>
        private bool _isSearching = false;
        public SearchCommonControl.ResearchInfomation SearchInfo
        {
            get { return _researchInfo; }
            set { _researchInfo = value; }
        }

        public bool IsSearching
        {
            get
            {
                return _isSearching;
            }
        }

        /// <summary>
        /// Does no setup; Init must be called with the owning part before any handler runs.
        /// </summary>
        public ThumbnailSearchControl()
        {

        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="owner">アイテムのオーナー</param>
        public void Init(object owner)
        {
            // The cast throws InvalidCastException when owner is not a ThumbnailSearchPart.
            // Calling Init twice would subscribe every handler here twice, so each click would run
            // its handler twice.
            APLog.Print("TRACE", APLog.LogLevel.INFO, "ThumbnailSearchControl.Init");
            // アイテムのオーナーを保持する
            _owner = (ThumbnailSearchPart)owner;

            // 抽出日時指定 売れ単変更時イベント
            _owner.SearchDatePicer.SelectedDateChanged
            += new EventHandler<System.Windows.Controls.SelectionChangedEventArgs>(ChangedSearchDateTime);

            // 抽出日時指定 時刻コンボボックス変更時イベント
            _owner.SearchHourCmbBox.SelectionChanged
            += new System.Windows.Controls.SelectionChangedEventHandler(ChangedSearchDateTime);

            // 抽出日時指定 分コンボボックス変更時イベント
            _owner.SearchTimeCmbBox.SelectionChanged
            += new System.Windows.Controls.SelectionChangedEventHandler(ChangedSearchDateTime);

            // 検索ボタンイベント
            _owner.SearchButton.Click += new RoutedEventHandler(SearchButton_Click);

            // 検索結果リンクイベント
            _owner.ThumbnailList.PrevButton.Click += new RoutedEventHandler(PrevPageButton_Click);
            _owner.ThumbnailList.NextButton.Click += new RoutedEventHandler(NextPageButton_Click);

            _owner.PrevCameraButton.Click += new RoutedEventHandler(PrevCameraButton_Click);
            _owner.NextCameraButton.Click += new RoutedEventHandler(NextCameraButton_Click);

            // ThumbnailSearchLoaded unsubscribes itself, so the owner's InitializeSetting runs on
            // the first Loaded event only, even if the part is loaded again.
            _owner.Loaded += new RoutedEventHandler(ThumbnailSearchLoaded);
        }

        /// <summary>
        /// カメラにチェックを入れたとき
        /// </summary>
        /// <param name="sender">ツリー図</param>
        /// <param name="e">ルーティングイベント引数</param>
        public void CheckTreeViewItem_CheckChanged(object sender, RoutedEventArgs e)
        {

            // Group and recorder nodes (CameraID 0) leave the count unchanged but still refresh
            // the stream list and Search button. For a camera node the label moves by one, e.g.
            // from 3 to 4 on check or from 3 to 2 on uncheck.
            CheckTreeViewModel ctvm = sender as CheckTreeViewModel;
            if (ctvm.CameraID != 0)
            {
                // The count label is the running total of checked cameras and is parsed as an
                // integer.
                int judgeCheckCount = int.Parse(_owner.CameraCount.Text);
                if (ctvm.IsChecked)
                {
                    judgeCheckCount += 1;
                }
                else
                {
                    judgeCheckCount -= 1;
                }

                _owner.CameraCount.Text = judgeCheckCount.ToString();
            }
            // The stream list is enabled from the owner's CheckFindNX400 result, and the Search
            // button from CheckThumSearchCondition.
            _owner.StreamList.IsEnabled = _owner.CheckFindNX400() ? true : false;
            if (_owner.CheckThumSearchCondition())
            {
                _owner.SearchButton.IsEnabled = true;
            }
            else
            {
                _owner.SearchButton.IsEnabled = false;
            }
        }


        /// <summary>
        /// 検索条件入力項目値変更時に発生するイベント
        /// </summary>
        /// <param name="sender">抽出日時指定部</param>
        /// <param name="e">変更時イベント引数</param>
        private void ChangedSearchDateTime(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Shared by the date picker and the hour and minute combos, so a change to any part of
            // the search time re-evaluates whether searching is allowed.
            if (_owner.CheckThumSearchCondition())
            {
                _owner.SearchButton.IsEnabled = true;
            }
            else
            {
                _owner.SearchButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// 抽出ボタンの処理
        /// </summary>
        /// <param name="sender">抽出ボタン</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Flow: stop playback through the owner's StopPlay delegate when one is set,
                // collect the checked cameras, build a grid for that count, parse the start time,
                // set the page and camera buttons, then start fetching frames.
                _owner.Cursor = Cursors.Wait;
                if (_owner.StopPlay != null)
                {
                    _owner.StopPlay();
                }
                //サムネイル用カメラ抽出
                int camCnt = GetThumbnailCamera();
                // More than 128 chosen cameras is refused before any grid is built.
                if (CAM_SEARCH_MAX_COUNT < camCnt)
                {
                    MessageBox.Show(MainAPResource.THUMBNAIL_SEARCH_PART_0012,
                                    MainAPResource.THUMBNAIL_SEARCH_PART_0011,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
                    // Returning here still runs the finally block, so the cursor is restored and
                    // the search-start operation log entry is written although nothing was
                    // searched.
                    return;
                }
                //循環表示のカメラ位置情報初期化
                _cameraIdx = 0;
                //サムネイルグリッド作成
                _owner.ThumbnailList.CreateThumbnailList(camCnt);

                // The date is built as y/M/d plus the combo text and parsed with the invariant
                // culture, so the result does not depend on the user's locale.
                AsDateTime dt = new AsDateTime(DateTime.Parse(
                                                   _owner.SearchDatePicer.SelectedDate.Value.Year.ToString("d") + "/"
                                                   + _owner.SearchDatePicer.SelectedDate.Value.Month.ToString("d") + "/"
                                                   + _owner.SearchDatePicer.SelectedDate.Value.Day.ToString("d")
                                                   + " " + _owner.SearchHourCmbBox.Text + ":" + _owner.SearchTimeCmbBox.Text,
                                                   System.Globalization.CultureInfo.InvariantCulture));

                // SelectedDate must be set, since .Value throws InvalidOperationException on a
                // null Nullable. The parsed time becomes the page start; e.g. hour 9 and minute 05
                // give 09:05 on the picked day.
                _goToDateTime = dt;
                //ページ戻るボタンを活性化
                _owner.ThumbnailList.PrevButton.IsEnabled = true;
                //ページ進むボタンを活性化
                _owner.ThumbnailList.NextButton.IsEnabled = true;
                //カメラ戻るボタン使用不可
                _owner.PrevCameraButton.IsEnabled = false;
                //カメラ進むボタン使用不可
                _owner.NextCameraButton.IsEnabled = false;
                //サムネイル詳細画像挿入
                if (0 == _owner.ThumbnailList.CameraCount)
                {
                    // With no camera counted nothing is fetched; the page buttons enabled just
                    // above stay enabled.
                    _owner.Cursor = Cursors.Arrow;
                    return;
                }
                else if (1 == _owner.ThumbnailList.CameraCount)
                {
                    // In single layout the camera buttons step through the whole visible camera
                    // list, not only the chosen ones.
                    if (1 == _treeItemList.Count)
                    {
                        TreeItemInfomation info = _treeItemList[0];
                        // Prev and Next camera are enabled only when the tree has a visible camera
                        // before or after the searched one, whether checked or not.
                        if (HasPreviousCamera(info))
                        {
                            _owner.PrevCameraButton.IsEnabled = true;
                        }
                        if (HasNextCamera(info))
                        {
                            _owner.NextCameraButton.IsEnabled = true;
                        }
                    }
                }
                else if (4 < _owner.ThumbnailList.CameraCount)
                {
                    // The grid shows four camera rows at a time, as the check in
                    // NextCameraButton_Click assumes. So more than four cameras enable Next camera
                    // at the start, and Prev camera stays off because _cameraIdx is 0.
                    _owner.NextCameraButton.IsEnabled = true;
                }

                // Reached for one camera and for several; for one camera the grid shows 16 times
                // of that camera.
                StartInsertThumbnail(dt);

            }
            catch
            {
                throw;
            }
            finally
            {
                // The finally block writes the search-start log entry whether the search ran, was
                // refused, ended early or threw.
                _owner.Cursor = Cursors.Arrow;
                //operationlog
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_THUMBNAIL_SEARCH_START"
                                                       , 0, 0, false, false, true);
            }
        }

        /// <summary>
        /// Backボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">Backボタン</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void PrevPageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _owner.Cursor = Cursors.Wait;
                if (_owner.StopPlay != null)
                {
                    _owner.StopPlay();
                }
                DateTime goTo = _goToDateTime.LocalTime;
                // SelectedValue must hold a boxed int; any other type makes the cast throw
                // InvalidCastException.
                int IntervalVal = (int)_owner.IntervalList.SelectedValue;
                // In single layout one page shows 16 cells, but paging moves by interval × 4. For
                // example, with a 5 min interval, Prev moves back 20 min. In multi layout it moves
                // by one interval.
                if (1 == _owner.ThumbnailList.CameraCount)
                {
                    goTo = goTo.AddMinutes(
                        IntervalVal
                        * CAMNUMPERLINE
                        * -1);
                }
                else
                {
                    // Multi layout moves back by one column, e.g. a 10:00 start with a 5 min
                    // interval becomes 09:55.
                    goTo = goTo.AddMinutes(IntervalVal * -1);
                }
                // The new start is kept so later paging and the camera buttons continue from it.
                _goToDateTime = new AsDateTime(goTo);
                AsDateTime dt = _goToDateTime;
                StartInsertThumbnail(dt);
            }
            catch
            {
                throw;
            }
            finally
            {
                _owner.Cursor = Cursors.Arrow;
            }

        }

        /// <summary>
        /// 進むボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">進むボタン</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void NextPageButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _owner.Cursor = Cursors.Wait;
                DateTime goTo = _goToDateTime.LocalTime;
                int IntervalVal = (int)_owner.IntervalList.SelectedValue;
                if (1 == _owner.ThumbnailList.CameraCount)
                {
                    // Single layout moves forward by four intervals, e.g. 10:00 with 5 min becomes
                    // 10:20; multi layout moves by one column, to 10:05.
                    goTo = goTo.AddMinutes(IntervalVal
                                           * CAMNUMPERLINE);
                }
                else
                {
                    goTo = goTo.AddMinutes(IntervalVal);
                }
                _goToDateTime = new AsDateTime(goTo);   // 保持Date取得
                AsDateTime dt = _goToDateTime;
                StartInsertThumbnail(dt);
            }
            catch
            {
                throw;
            }
            finally
            {
                _owner.Cursor = Cursors.Arrow;
            }

        }
        /// <summary>
        /// 前のカメラボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">前のカメラボタン</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void PrevCameraButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _owner.Cursor = Cursors.Wait;
                if (_owner.StopPlay != null)
                {
                    _owner.StopPlay();
                }
                //シングル画面にいる場合
                if (_owner.ThumbnailList.CameraCount == 1)
                {
                    // Single layout reads _treeItemList[0], which SearchButton_Click filled. A
                    // zero ID on either side means there is nothing to step to, and the click does
                    // nothing.
                    TreeItemInfomation info = _treeItemList[0];
                    if (info.EquipmentID != 0 && info.CameraID != 0)
                    {
                        TreeItemInfomation prevInfo = GetPreviousCamera(info);
                        if (prevInfo.EquipmentID != 0 && prevInfo.CameraID != 0)
                        {
                            // The current camera is unchecked before its neighbour is checked,
                            // which keeps the checked count at one. The rerun of
                            // SearchButton_Click then normally finds a single camera again.
                            UncheckDeviceTree(info);
                            CheckDeviceTree(prevInfo);
                            // A new search runs with the neighbouring camera checked. It finds the
                            // camera in _treeCameraList, which keeps the order of the visible
                            // tree.
                            SearchButton_Click(sender, e);
                        }
                    }

                }
                else
                {
                    // Multi layout moves the first row up one camera and fetches the whole page
                    // again at the same start time. E.g. with 6 cameras at index 2, Prev shows
                    // cameras 1 to 4 (0-based).
                    _cameraIdx -= 1;

                    StartInsertThumbnail(_goToDateTime);
                    _owner.NextCameraButton.IsEnabled = true;
                    if (0 == _cameraIdx)
                    {
                        _owner.PrevCameraButton.IsEnabled = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                _owner.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 次のカメラボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">次のカメラボタン</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void NextCameraButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _owner.Cursor = Cursors.Wait;
                if (_owner.StopPlay != null)
                {
                    _owner.StopPlay();
                }
                //シングル画面にいる場合
                if (_owner.ThumbnailList.CameraCount == 1)
                {
                    // Mirror of PrevCameraButton_Click that uses the following visible camera in
                    // tree order.
                    TreeItemInfomation info = _treeItemList[0];
                    if (info.EquipmentID != 0 && info.CameraID != 0)
                    {
                        TreeItemInfomation nextInfo = GetNextCamera(info);
                        if (nextInfo.EquipmentID != 0 && nextInfo.CameraID != 0)
                        {
                            UncheckDeviceTree(info);
                            CheckDeviceTree(nextInfo);
                            SearchButton_Click(sender, e);
                        }
                    }

                }
                else
                {
                    // Moves the first row down one camera, e.g. with 6 cameras from index 0 the
                    // rows change from cameras 0–3 to 1–4.
                    _cameraIdx += 1;
                    StartInsertThumbnail(_goToDateTime);

                    _owner.PrevCameraButton.IsEnabled = true;
                    // Next is disabled once four or fewer cameras remain from _cameraIdx. For
                    // example, with 6 cameras, Next is disabled at index 2.
                    if (_owner.ThumbnailList.CameraCount - _cameraIdx <= 4)
                    {
                        _owner.NextCameraButton.IsEnabled = false;
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                _owner.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// サムネイル検索画面が初期化されるときの処理
        /// </summary>
        /// <param name="sender">サムネイル検索画面画面インスタンス</param>
        /// <param name="e">イベント引数</param>
        private void ThumbnailSearchLoaded(object sender, EventArgs e)
        {
            _owner.InitializeSetting();

            // Loadedイベント解除
            _owner.Loaded -= ThumbnailSearchLoaded;
        }

        /// <summary>
        /// サムネイル画像表示開始
        /// </summary>
        /// <param name="goToDateTime">サムネイル取得日時</param>
        public void StartInsertThumbnail(DateLib.AsDateTime goToDateTime)
        {
            // Old controls are disposed before new ones are made. Each search builds all 16
            // ActiveX controls again from scratch.
            ClearVideoImageData();  // サムネイル画面クリア

            // Fresh arrays per run: slots that the grid walk below does not fill keep camera index
            // 0 and a null time, and bw_DoWork stops at the first null time.
            CameraCnt = new int[THUMBNAIL_MAX];
            chackDateTime = new DateLib.AsDateTime[THUMBNAIL_MAX];
            interval = 0;

            // Clears a cancel left over from a previous run so the new worker does not stop at
            // once.
            OperationCancel = false;
            //サプログレスバー初期化・開始
            _progress = new CustomSearchDialog();
            _progress._targetWindow = Window.GetWindow(_owner);
            // The dialog is new for this run, so handlers attached to an earlier run stay on that
            // earlier dialog object.
            _progress.DoWorkCanceled += new CustomSearchDialog.CanceledEvent(progress_Canceled);
            _progress.DoWorkRun += new CustomSearchDialog.DoWorkEvent(bw_DoWork);
            _progress.DoWorkRunWorkerCompleted += new CustomSearchDialog.RunWorkerCompletedEvent(progress_Completed);
            //次へボタン有効化
            _owner.ThumbnailList.NextButton.IsEnabled = true;
            //前へボタン有効化
            _owner.ThumbnailList.PrevButton.IsEnabled = true;
            // Single camera: the inner grid in column 2 holds 16 cells on one camera. Each cell is
            // one interval later than the last. For example, a 10:00 start with a 5 min interval
            // gives 10:00, 10:05, … 11:15.
            if (_owner.ThumbnailList.CameraCount == 1)
            {
                ThumbnailList thumbanilListGrid = _owner.ThumbnailList.ThumbanilListGrid;
                int cnt = 0;
                foreach (System.Windows.UIElement parent in thumbanilListGrid.Children)
                {
                    int col = Grid.GetColumn(parent);
                    int row = Grid.GetRow(parent);
                    if (col == 2)
                    {
                        // cnt indexes the slot arrays, so the inner grid may hold at most
                        // THUMBNAIL_MAX children.
                        foreach (System.Windows.UIElement element in ((Grid)parent).Children)
                        {
                            int c = Grid.GetColumn(element);
                            int r = Grid.GetRow(element);
                            //カメラ番号初期化
                            CameraCnt[cnt] = 0;
                            chackDateTime[cnt] = goToDateTime;
                            DateTime dt = goToDateTime.LocalTime;
                            // The interval is read again for every cell, but the value is the same
                            // throughout, so cell n gets start + n × interval.
                            interval = (int)_owner.IntervalList.SelectedValue;
                            dt = dt.AddMinutes(interval);
                            goToDateTime = new AsDateTime(dt);
                            cnt++;
                        }
                    }
                }
            }
            else
            {

                // Multi camera: column 0 is a camera-name header that starts a row. The thumbnail
                // columns after it get consecutive times, starting again at the top time for each
                // row. _cameraIdx is the first row's camera.
                ThumbnailList thumbanilListGrid = _owner.ThumbnailList.ThumbanilListGrid;
                int cnt = 0;
                // camCnt starts at _cameraIdx and goes up at each header before that row's cells,
                // so the row's slots store camCnt − 1. E.g. with _cameraIdx 2, the first header
                // makes camCnt 3 and that row's slots get 2. This relies on a row's header coming
                // before its cells in Children order.
                int camCnt = _cameraIdx;
                bool noDrawCamera = true;
                // Every drawn row starts again from this top time, so a given column shows the
                // same time for all cameras.
                AsDateTime thumbnailTopTime = goToDateTime;
                foreach (System.Windows.UIElement element in thumbanilListGrid.Children)
                {
                    int col = Grid.GetColumn(element);
                    int row = Grid.GetRow(element);
                    // Columns 1 and ColumnCount+2 are not thumbnails, so they are skipped. Every
                    // other column except 0 is a thumbnail cell.
                    if (col != 0 && col != 1 && col != _owner.ThumbnailList.ColumnCount + 2)
                    {
                        if (noDrawCamera)
                        {
                            //カメラ番号格納
                            CameraCnt[cnt] = camCnt - 1;
                            chackDateTime[cnt] = goToDateTime;
                            DateTime dt = goToDateTime.LocalTime;
                            interval = (int)_owner.IntervalList.SelectedValue;
                            dt = dt.AddMinutes(interval);
                            goToDateTime = new AsDateTime(dt);
                            cnt++;
                        }
                    }
                    else if (col == 0)
                    {
                        camCnt++;
                        // Rows past the last chosen camera get no slot, so their CameraCnt stays
                        // 0.
                        if (camCnt > _owner.ThumbnailList.CameraCount)
                        {
                            noDrawCamera = false;
                        }
                        if (noDrawCamera)
                        {
                            // E.g. a top time of 10:00 with 5 min gives row 1 the times 10:00,
                            // 10:05, 10:10, 10:15, and row 2 the same four.
                            goToDateTime = thumbnailTopTime;
                        }
                    }
                }
            }
            // Saved here because bw_DoWork and playback read it later. Index 1 asks the recorder
            // for the sub stream.
            stream = _owner.StreamList.SelectedIndex;
            for (int i = 0; i < THUMBNAIL_MAX; i++)
            {
                // A control is made for all 16 slots, including unused ones, which all map to
                // camera index 0. This needs a non-empty _treeItemList.
                _activeX[i] = EquipmentManager.Instance.NewVideoActiveX(_treeItemList[CameraCnt[i]].EquipmentID, _treeItemList[CameraCnt[i]].CameraID, "NW", false);
            }

            //検索情報開始
            _isSearching = true;
            // Flagged as searching before the worker starts, and cleared in progress_Canceled or
            // progress_Completed.
            _progress.startCustomSearch();

        }

        /// <summary>
        /// Runs on the progress dialog's worker, so every touch of a UI control goes through
        /// Dispatcher.Invoke or BeginInvoke. It walks the 16 slots in grid order and fetches one
        /// frame per slot.
        /// </summary>
        private void bw_DoWork()
        {
            // cnt walks the slots in the order StartInsertThumbnail filled them.
            int cnt = 0;
            // True while the remaining slots of a camera are being passed over after a miss.
            bool existImageFlg = false;
            // Built anew for each run, so a recorder passed over here is asked again on the next
            // search or page.
            List<int> doSearchCompletedEquipmentIdList = new List<int>();
            for (cnt = 0; cnt < THUMBNAIL_MAX; cnt++)
            {
                // Checked before each slot, so a cancel takes effect between fetches, not during
                // one.
                if (OperationCancel)
                {
                    break;
                }
                // The dialog shows the slot number and a progress of cnt out of 16; the first
                // update reads 0.
                _progress.ProgressStringChange(cnt.ToString());
                _progress.ProgressValueChange(cnt, THUMBNAIL_MAX);
                // After a miss, the remaining slots of the same camera are skipped, since later
                // frames of that camera would also be missing. The flag clears once the next slot
                // belongs to a different camera.
                if (existImageFlg)
                {
                    // On the last slot (cnt 15) there is no next slot to compare, so the flag
                    // stays set.
                    if (cnt < THUMBNAIL_MAX - 1 && CameraCnt[cnt] != CameraCnt[cnt + 1])
                    {
                        existImageFlg = false;
                    }
                    continue;
                }
                // When a recorder has answered noRetry, every later slot on that recorder is
                // skipped, even for its other cameras.
                if (doSearchCompletedEquipmentIdList.Contains(_treeItemList[CameraCnt[cnt]].EquipmentID))
                {
                    continue;
                }
                // A null time means StartInsertThumbnail filled no more slots than this one, so
                // the loop stops here.
                if (chackDateTime[cnt] == null)
                {
                    break;
                }
                bool noRetry = false;
                // The fetched frame lands in _activeX[cnt]; the return value and noRetry decide
                // what follows.
                _acquisitionResult = GetVideoImageData(_treeItemList[CameraCnt[cnt]].EquipmentID, _treeItemList[CameraCnt[cnt]].CameraID, chackDateTime[cnt], cnt, out noRetry);
                if (noRetry)
                {
                    doSearchCompletedEquipmentIdList.Add(_treeItemList[CameraCnt[cnt]].EquipmentID);
                }
                if (!_acquisitionResult)
                {
                    // CameraCnt[3] equal to CameraCnt[4] means slots 3 and 4 show the same camera.
                    // That only holds in single-camera layout, where all 16 slots are zero. There
                    // one miss ends the whole search, because every later slot is a later time on
                    // that camera.
                    if (CameraCnt[3] == CameraCnt[4])
                    {
                        break;
                    }
                    // In the multi-camera grid each camera owns four slots in a row. A miss on the
                    // fourth slot (cnt+1 divisible by 4) starts no skip, because the next slot
                    // already belongs to the next camera.
                    if (0 != (cnt + 1) % 4)
                    {
                        existImageFlg = true;
                    }
                    continue;
                }

                // 取得できたFrameDateが、自動検索の対象時刻を経過している場合
                if (chackDateTime[cnt].LocalTime > _activeX[cnt].FrameDate.LocalTime.AddSeconds(MAXGOPTIME))
                {
                    // The requested and received times are logged. The slot is then handled like a
                    // failed fetch: the run stops in single layout, otherwise the rest of the row
                    // is passed over unless this was its fourth slot.
                    APLog.Print("ThumbnailSaerchControl:", APLog.LogLevel.INFO, "chekDateTime:" + chackDateTime[cnt].LocalTime.ToString() + " FrameDate:" + _activeX[cnt].FrameDate.LocalTime.ToString());
                    if (CameraCnt[3] == CameraCnt[4])
                    {
                        break;
                    }
                    if (0 != (cnt + 1) % 4)
                    {
                        existImageFlg = true;
                    }
                    continue;
                }

                //映像の画像取得成功
                if (cnt <= THUMBNAIL_MAX - 1)
                {
                    // beforeTime is the frame's own time, setTime the requested time, and
                    // afterTime one interval after the request.
                    DateTime beforeTime = _activeX[cnt].FrameDate.LocalTime;
                    DateTime setTime = chackDateTime[cnt].LocalTime;
                    DateTime afterTime = chackDateTime[cnt].LocalTime;
                    afterTime = setTime.AddMinutes(interval);
                    // The frame is kept if it lies in [requested − 1 s, requested + interval − 1
                    // s]. For example, with a 5 min interval and a request at 10:00, the range is
                    // 09:59:59 to 10:04:59. In single-camera layout every frame is kept.
                    if (CameraCnt[3] == CameraCnt[4]
                        || (setTime.AddSeconds(-1) <= beforeTime && beforeTime <= afterTime.AddSeconds(-1)))
                    {
                        //リトライした映像の時刻が範囲内の場合
                        if (beforeTime >= afterTime)
                        {
                            //リトライした映像がGOP長タイム以上の場合
                            setTime = beforeTime.AddMinutes(interval);
                            // Writes slot cnt+1 when a later slot exists.
                            if (cnt < THUMBNAIL_MAX - 1)
                            {
                                // Only single layout reaches this, because the window test keeps
                                // multi-layout frames below afterTime. The next request then
                                // follows the frame: a 10:00 request with 5 min and a frame at
                                // 10:07 gives 10:12 for the next slot instead of 10:05.
                                chackDateTime[cnt + 1] = new AsDateTime(setTime);
                            }
                            continue;
                        }
                        // The next slot on the same camera is set from the requested time, not the
                        // frame time, so the grid stays on regular steps.
                        if (cnt < THUMBNAIL_MAX - 1 && CameraCnt[cnt] == CameraCnt[cnt + 1])
                        {
                            setTime = setTime.AddMinutes(interval);
                            chackDateTime[cnt + 1] = new AsDateTime(setTime);
                        }
                        else if (cnt < THUMBNAIL_MAX - 1 && CameraCnt[cnt + 1] == 0)
                        {
                            // A different next slot with camera index 0 is an unfilled slot, since
                            // camera 0 can only head the first row. So a success at the end of the
                            // last drawn row ends the worker here, e.g. at slot 7 with two cameras
                            // from index 0.
                            return;
                        }
                    }
                    else
                    {
                        //範囲外の映像はクリアする
                        AxWebMedia webActiveX = (AxWebMedia)(Control)_activeX[cnt].AxHost;
                        // ClearImage is sent through BeginInvoke because the ActiveX control
                        // belongs to the UI thread and this code runs on the worker.
                        webActiveX.BeginInvoke(new Action(() => webActiveX.ClearImage()));
                    }
                }
                // A short pause between fetches keeps the worker from sending requests to the
                // recorders back to back.
                System.Threading.Thread.Sleep(10);
            }

        }
        #endregion



        /// <summary>
        /// プログレス中断イベント
        /// </summary>
        void progress_Canceled()
        {
            // 検索中止
            StopInsertThumbnail();

            // Raised after StopInsertThumbnail has placed the frames fetched so far; bw_DoWork
            // reads it before its next slot.
            OperationCancel = true;
            _progress.stopCustomSearch();

            // 検索情報中止
            _isSearching = false;
        }

        /// <summary>
        /// プログレス完了イベント
        /// </summary>
        void progress_Completed()
        {
            // 検索中止
            StopInsertThumbnail();

            // The dialog is stopped after the frames are placed and the recorders are logged off.
            _progress.stopCustomSearch();

            //検索情報中止
            _isSearching = false;
            // _acquisitionResult holds the outcome of the last slot bw_DoWork fetched; e.g. a run
            // whose final fetch succeeds shows no warning.
            if (!_acquisitionResult)
            {
                MessageBox.Show(MainAPResource.THUMBNAIL_SEARCH_PART_0014, MainAPResource.SF_MSG_TITLE,
                                     MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// サムネイル画像表示停止
        /// </summary>
        public void StopInsertThumbnail()
        {
            // lastday starts at the clock time. If no frame is placed it stays there, so any past
            // page start disables Prev below.
            DateTime lastday = DateTime.Now;
            if (1 == _owner.ThumbnailList.CameraCount)
            {
                ThumbnailList thumbanilListGrid = _owner.ThumbnailList.ThumbanilListGrid;
                int cnt = 0;
                foreach (System.Windows.UIElement parent in thumbanilListGrid.Children)
                {

                    int col = Grid.GetColumn(parent);
                    int row = Grid.GetRow(parent);
                    if (col == 2)
                    {
                        foreach (System.Windows.UIElement element in ((Grid)parent).Children)
                        {
                            int c = Grid.GetColumn(element);
                            int r = Grid.GetRow(element);
                            // A missing or too-old frame in single layout ends the fill. Next
                            // paging is disabled because no later frames exist. A cancelled search
                            // keeps Next enabled.
                            if (_activeX[cnt].FrameDate == null)
                            {
                                // The break leaves the inner cell loop only; the outer loop still
                                // goes on to the camera name column.
                                if (OperationCancel || cnt > 15)
                                {
                                    break;
                                }
                                _owner.ThumbnailList.NextButton.IsEnabled = false;
                                break;
                            }

                            DateTime dt = chackDateTime[cnt].LocalTime;
                            if (dt > _activeX[cnt].FrameDate.LocalTime.AddSeconds(MAXGOPTIME))
                            {
                                APLog.Print("ThumbnailSaerchControl:", APLog.LogLevel.INFO, "chekDateTime:" + chackDateTime[cnt].LocalTime.ToString() + " FrameDate:" + _activeX[cnt].FrameDate.LocalTime.ToString());
                                if (OperationCancel || cnt > 15)
                                {
                                    break;
                                }
                                _owner.ThumbnailList.NextButton.IsEnabled = false;
                                break;
                            }
                            ((System.Windows.Forms.Control)(_activeX[cnt].AxHost)).Dock = DockStyle.Fill;
                            ((System.Windows.Forms.Control)(_activeX[cnt].AxHost)).TabStop = false;
                            _activeX[cnt].DoubleClick += new System.EventHandler(ImageArea_DoubleClick);
                            _activeX[cnt].MouseDown += new System.Windows.Forms.MouseEventHandler(ThumbnailSearchControl_MouseDown);
                            _activeX[cnt].ImageFitToControl = 1;    // fit水平
                            WindowsFormsHost wh = new WindowsFormsHost();
                            wh.Height = THUMBNAIL_HEIGHT;
                            wh.Width = THUMBNAIL_WIDTH;
                            wh.Child = (Control)(_activeX[cnt].AxHost);
                            // Hit testing is off on the host, so clicks reach the ActiveX
                            // DoubleClick and MouseDown handlers wired above.
                            wh.IsHitTestVisible = false;

                            ThumbnailListPart tlp = element as ThumbnailListPart;
                            _thumItemList[cnt] = new ThumbnailListPartViewModel();
                            // The label shows the frame's actual time, not the requested one,
                            // formatted with '/' and ':' separators.
                            _thumItemList[cnt].ThumbnailTime = _asDateformatter.FormatDateTime(_activeX[cnt].FrameDate, "/", ":");
                            _thumItemList[cnt].ActiveXForThumbNailImage = wh;
                            _thumItemList[cnt].View = tlp;
                            // The Tag links the control back to its view model. MouseDown,
                            // ReThumDisplay and the size handler read it.
                            _activeX[cnt].Tag = _thumItemList[cnt];
                            tlp.DataContext = _thumItemList[cnt];

                            // In single layout the first cell's frame is the earliest shown, and
                            // it is used below to limit paging back.
                            if (cnt == 0)
                            {

                                lastday = _activeX[cnt].FrameDate.LocalTime;
                            }
                            cnt++;
                        }
                    }
                    else if (col == 1 || col == 3)
                    {

                    }
                    else
                    {
                        // Columns other than 1, 2 and 3 are taken to be a Border with a TextBlock
                        // for the camera name.
                        TextBlock cameraNameTextBlock = ((Border)parent).Child as TextBlock;
                        // CameraCnt holds 0 throughout in single layout, so this names
                        // _treeItemList[0] whatever cnt is. The cast needs this column to be a
                        // Border.
                        cameraNameTextBlock.Text = _commonCtrl.GetCameraName(_treeItemList[CameraCnt[cnt]].CameraID, _owner.CameraNameDictionary);
                        cameraNameTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        cameraNameTextBlock.VerticalAlignment = VerticalAlignment.Center;
                    }
                }
            }
            else
            {
                ThumbnailList thumbanilListGrid = _owner.ThumbnailList.ThumbanilListGrid;
                int cnt = 0;
                // Repeats the row counting of StartInsertThumbnail so that cnt and the header
                // names line up with the slots that were filled.
                int nowCameraCount = _cameraIdx; //カメラ台数
                bool noDrawCamera = true;  //カメラ非表示フラグ
                //サムネイル画像挿入
                int noPictureCount = 0;
                foreach (System.Windows.UIElement parent in thumbanilListGrid.Children)
                {
                    int col = Grid.GetColumn(parent);
                    int row = Grid.GetRow(parent);
                    // Same column test as StartInsertThumbnail; both walks must agree, or cnt
                    // drifts away from the filled slots.
                    if (col != 0 && col != 1 && col != _owner.ThumbnailList.ColumnCount + 2)
                    {
                        //サムネイル画像の描画
                        if (noDrawCamera)
                        {
                            // An empty cell still uses up its slot index, so cnt stays in step
                            // with the fill order used by StartInsertThumbnail.
                            if (_activeX[cnt].FrameDate == null)
                            {
                                cnt++;
                                // Counts empty cells in the last thumbnail column, which is one
                                // per row.
                                if (col == _owner.ThumbnailList.ColumnCount + 1)
                                {
                                    noPictureCount++;
                                }
                                continue;
                            }

                            DateTime dt = chackDateTime[cnt].LocalTime;
                            // A frame more than MAXGOPTIME seconds older than its request is left
                            // out like an empty cell.
                            if (dt > _activeX[cnt].FrameDate.LocalTime.AddSeconds(MAXGOPTIME))
                            {
                                APLog.Print("ThumbnailSaerchControl:", APLog.LogLevel.INFO, "chekDateTime:" + chackDateTime[cnt].LocalTime.ToString() + " FrameDate:" + _activeX[cnt].FrameDate.LocalTime.ToString());
                                cnt++;
                                if (col == _owner.ThumbnailList.ColumnCount + 1)
                                {
                                    noPictureCount++;
                                }
                                continue;
                            }
                            ((System.Windows.Forms.Control)(_activeX[cnt].AxHost)).Dock = DockStyle.Fill;
                            ((System.Windows.Forms.Control)(_activeX[cnt].AxHost)).TabStop = false;
                            _activeX[cnt].DoubleClick += new System.EventHandler(ImageArea_DoubleClick);
                            _activeX[cnt].MouseDown += new System.Windows.Forms.MouseEventHandler(ThumbnailSearchControl_MouseDown);
                            _activeX[cnt].ImageFitToControl = 1;    // fit水平
                            WindowsFormsHost wh = new WindowsFormsHost();

                            wh.Height = THUMBNAIL_HEIGHT;
                            wh.Width = THUMBNAIL_WIDTH;
                            wh.IsHitTestVisible = false;
                            wh.Child = (Control)(_activeX[cnt].AxHost);
                            // In multi layout the thumbnail cells are direct grid children, unlike
                            // the nested grid of single layout.
                            ThumbnailListPart tlp = parent as ThumbnailListPart;
                            _thumItemList[cnt] = new ThumbnailListPartViewModel();
                            _thumItemList[cnt].ThumbnailTime = _asDateformatter.FormatDateTime(_activeX[cnt].FrameDate, "/", ":");
                            _thumItemList[cnt].ActiveXForThumbNailImage = wh;
                            _thumItemList[cnt].View = tlp;
                            tlp.DataContext = _thumItemList[cnt];
                            _activeX[cnt].Tag = _thumItemList[cnt];

                            // Keeps the earliest first-column frame across rows for the
                            // paging-back check below.
                            if (col == 2 && lastday > _activeX[cnt].FrameDate.LocalTime)
                            {

                                lastday = _activeX[cnt].FrameDate.LocalTime;
                            }
                            cnt++;
                        }
                        else
                        {
                            // Undrawn rows also add to noPictureCount. With two cameras in a
                            // four-row grid the two empty rows count 2, so Next is disabled only
                            // when both drawn rows also lack a last-column frame.
                            if (col == _owner.ThumbnailList.ColumnCount + 1)
                            {
                                noPictureCount++;
                            }
                        }
                    }
                    else if (col == 0)
                    {
                        //カウントアップ
                        nowCameraCount++;
                        if (nowCameraCount > _owner.ThumbnailList.CameraCount)
                        {
                            noDrawCamera = false;
                        }
                        if (noDrawCamera)
                        {
                            //カメラ名描画
                            TextBlock cameraNameTextBlock = ((Border)parent).Child as TextBlock;
                            // Because the header precedes its cells, cnt points at the row's first
                            // slot here, so CameraCnt[cnt] is that row's camera.
                            cameraNameTextBlock.Text = _commonCtrl.GetCameraName(_treeItemList[CameraCnt[cnt]].CameraID, _owner.CameraNameDictionary);
                            cameraNameTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                            cameraNameTextBlock.VerticalAlignment = VerticalAlignment.Center;
                        }
                        else
                        {
                            // Headers of rows past the last camera are blanked so that no name
                            // from an earlier page remains.
                            TextBlock cameraNameTextBlock = ((Border)parent).Child as TextBlock;
                            cameraNameTextBlock.Text = "";
                            cameraNameTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                            cameraNameTextBlock.VerticalAlignment = VerticalAlignment.Center;
                        }
                    }
                }
                // Next paging is disabled once four or more rows have nothing in their last
                // column. A cancelled search keeps it enabled.
                if (!(OperationCancel || noPictureCount < 4))
                {
                    _owner.ThumbnailList.NextButton.IsEnabled = false;
                }
            }
            // When the earliest frame shown is later than the requested time, nothing older was
            // recorded, so Prev paging is disabled.
            if (_goToDateTime.LocalTime < lastday)
            {
                _owner.ThumbnailList.PrevButton.IsEnabled = false;
            }
            // Each recorder is logged off once, even when several chosen cameras share it.
            List<int> equipmentIdList = new List<int>();
            for(int i = 0; i < _treeItemList.Count; i++)
            {
                if (!equipmentIdList.Contains(_treeItemList[i].EquipmentID))
                {
                    equipmentIdList.Add(_treeItemList[i].EquipmentID);
                }
            }
            for (int i = 0; i < equipmentIdList.Count; i++)
            {
                Lorvolin.Bus.Asx.FW.Common.QueryCommandParameter parameter = new Lorvolin.Bus.Asx.FW.Common.QueryCommandParameter();
                parameter.EquipmentId = equipmentIdList[i];
              // Recorders whose VmdSearch command is not Enabled are not logged off.
              Lorvolin.Bus.Asx.FW.Equipments.CommandInfo commandInfo = Lorvolin.Bus.Asx.FW.Commands.CommandManager.Instance.QueryCommand("VmdSearch", parameter);
              if (commandInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.Enabled)
              {
                  ((IVmdSearch)commandInfo.Command).RecorderLogOff();
              }
            }
        }

        /// <summary>
        /// サムネイル映像の取得
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラ番号</param>
        /// <param name="goToDateTime">目的日時</param>
        /// <param name="index">対象のActiveX番号</param>
        private bool GetVideoImageData(int equipmentId,
                                       int cameraId,
                                       DateLib.AsDateTime goToDateTime,
                                       int index,
                                       out bool noRetry)
        {
            // Returns true when the recorder's VmdSearch command is Enabled, the main window's
            // view model is found, and a GetImageData attempt succeeds with a non-null FrameDate.
            // It runs on the worker, so UI access goes through the owner's Dispatcher.
            noRetry = false;
            _owner.ClearOperationMonitorImageArea();
            if (_owner.StopElseImageArea != null)
            {
                _owner.StopElseImageArea();
            }

            // Dispatcher.Invoke blocks the worker until the UI thread has set the host's docking
            // and fit.
            _owner.Dispatcher.Invoke((Action)(() =>
            {
                ((Control)(_activeX[index].AxHost)).Dock = DockStyle.Fill;
                ((Control)(_activeX[index].AxHost)).TabStop = false;
                _activeX[index].ImageFitToControl = 1;    // fit水平
            }));

            QueryCommandParameter param = new QueryCommandParameter();
            param.EquipmentId = equipmentId;
            CommandInfo commandInfo = CommandManager.Instance.QueryCommand("VmdSearch", param);
            if (commandInfo.CommandStatus == CommandStatus.Enabled)
            {
                AsmWindowViewModel vm = null;
                // The window lookup and its DataContext are read on the UI thread, and vm is
                // passed back through the closure.
                _owner.Dispatcher.Invoke((Action)(() =>
                {
                    var window = Window.GetWindow(_owner);
                    vm = window.DataContext as AsmWindowViewModel;
                }));

                // ScaleX comes from the main window's view model. Without it no frame is asked for
                // and the slot counts as failed.
                if (vm == null)
                {
                    return false;
                }

                IVmdSearch vmdSearch = (IVmdSearch)commandInfo.Command;
                // Up to three attempts with 100 ms pauses between them, e.g. two failures then a
                // success cost about 200 ms of sleep. A noRetry answer from the recorder ends the
                // attempts early.
                for (var i = 0; i < 3; i++)
                {
                    // Stream index 1 selects the sub stream.
                    bool isSub = stream == 1;
                    // The request time is converted for this recorder by
                    // EquipmentManager.ToAsDateTime. Success also needs the control to report a
                    // FrameDate.
                    if (vmdSearch.GetImageData(_activeX[index], EquipmentManager.ToAsDateTime(equipmentId, goToDateTime.LocalTime), out noRetry, vm.ScaleX, false, isSub) && _activeX[index].FrameDate != null)
                    {
                        return true;
                    }
                    else if (noRetry)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                }

            }

            return false;
        }
        /// <summary>
        /// サムネイル画像のクリア
        /// </summary>
        public void ClearVideoImageData()
        {
            // Called at the start of StartInsertThumbnail; slots that are already null are passed
            // over.
            for (int l = 0; l < 16; l++)
            {
                if (_activeX[l] != null)
                {
                    // Only the DoubleClick handler is removed here. The host is disposed and the
                    // slot is nulled, so a new control is needed before the next fetch.
                    _activeX[l].DoubleClick -= new System.EventHandler(ImageArea_DoubleClick);
                    ((System.Windows.Forms.Control)(_activeX[l].AxHost)).Dispose();
                    _activeX[l] = null;
                }
                // The view models stay in _thumItemList. Clearing their time and host empties what
                // the cells bind to until StopInsertThumbnail assigns new view models.
                if (_thumItemList[l] != null)
                {
                    _thumItemList[l].ThumbnailTime = null;
                    _thumItemList[l].ActiveXForThumbNailImage = null;
                }
            }
        }

        /// <summary>
        /// 映像領域ダブルクリック
        /// </summary>
        /// <param name="sender">映像領域</param>
        /// <param name="e">イベント引数</param>
        private void ImageArea_DoubleClick(object sender, EventArgs e)
        {
            // Set to true on every path where the exclusion lock is not taken or is kept. The
            // finally block releases the lock only when this stays false, which happens when an
            // exception is thrown.
            bool exclusionControlReleased = false;
            try
            {
                // Playback needs the SEARCH exclusion control of the current operation tab;
                // without it the double-click does nothing.
                if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.SEARCH,
                                                                         ((MasterWindow)Application.Current.MainWindow).OpeItem.OperationTabItemContent))
                {
                    exclusionControlReleased = true;
                    return;
                }

                APLog.RnoteOverUSER("サムネイル検索結果リストクリック");
                // A double-click with the right button held opens no playback.
                if ((Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right)
                {
                    exclusionControlReleased = true;
                    return;
                }
                exclusionControlReleased = true;
                // The Wait cursor is reset in the finally block on every path.
                _owner.Cursor = Cursors.Wait;
                //抽出条件記憶
                //ワンストローク再生ビューアを開く前に、最新の情報を記憶しておく。
                SetThumbnailSearchCondition();
                // Both setters write to the owner before SetOneStrokePlayImageInfo starts the
                // viewer. SetMaintainsThumbnailSearchInfo copies the owner's values into
                // _researchInfo, so it must come after them.
                SetThumbnailSearchTargetCollection();
                // The sender must be a WebMediaActiveX; its recorder, camera, channel and frame
                // time choose what the viewer plays.
                var activeX = sender as WebMediaActiveX;

                // 機器IDから、ビュアーに表示する画像の情報を設定する
                SetOneStrokePlayImageInfo(activeX.EquipmentId, activeX.CameraId, activeX.ChannelNo, activeX.FrameDate, _owner.StartPlay, _owner.EquipmentNameDictionary, _owner.CameraNameDictionary);
                //再生状態と選択した映像の情報を保持する。
                SetMaintainsThumbnailSearchInfo();
            }
            catch
            {
                throw;
            }
            finally
            {
                _owner.Cursor = Cursors.Arrow;
                if (!exclusionControlReleased)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.SEARCH,
                                                                            ((MasterWindow)Application.Current.MainWindow).OpeItem.OperationTabItemContent);
                }
            }
        }
        private void ThumbnailSearchControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right clicks are ignored here; a right double-click is also refused in
            // ImageArea_DoubleClick.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
            // A left click marks this thumbnail as the selected one and copies its frame time into
            // the date, hour and minute pickers. The combo indexes are taken to equal hours 0–23
            // and minutes 0–59.
            var activeX = sender as IVideoActiveX;
            // This handler is attached only to placed thumbnails, whose Tag StopInsertThumbnail
            // set to the view model. Setting the picker and combos raises their change events, so
            // ChangedSearchDateTime then re-evaluates the Search button.
            var model = activeX.Tag as ThumbnailListPartViewModel;
            model.IsChecked = true;
            activeX.VmdEnable = 0;
            _owner.SearchDatePicer.SelectedDate = activeX.FrameDate.LocalTime;
            _owner.SearchHourCmbBox.SelectedIndex = activeX.FrameDate.LocalTime.Hour;
            _owner.SearchTimeCmbBox.SelectedIndex = activeX.FrameDate.LocalTime.Minute;

        }
        /// <summary>
        /// Makes the interval menu items behave like radio buttons: only the clicked item stays
        /// checked.
        /// </summary>
        private void CheckedContext(object sender, RoutedEventArgs e)
        {
            // Setting the other items to false raises Unchecked rather than Checked, so neither
            // this handler nor the minute handlers run for them.
            foreach (MenuItem item in ((e.Source as MenuItem).Parent as ItemsControl).Items)
            {
                if (item == sender)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Builds one parent item holding six checkable minute items. Each item gets two Checked
        /// handlers: its own, which sets IntervalList and redraws through ReThumDisplay, and
        /// CheckedContext, which unchecks its siblings.
        /// </summary>
        private void CreateContextMenu()
        {
            MenuItem item = new MenuItem();

            MenuItem menu1min = new MenuItem();
            MenuItem menu5min = new MenuItem();
            MenuItem menu10min = new MenuItem();
            MenuItem menu15min = new MenuItem();
            MenuItem menu30min = new MenuItem();
            MenuItem menu60min = new MenuItem();

            menu1min.Header = "1min";
            menu5min.Header = "5min";
            menu10min.Header = "10min";
            menu15min.Header = "15min";
            menu30min.Header = "30min";
            menu60min.Header = "60min";

            menu1min.Checked += ContextMenu1_Checked;
            menu5min.Checked += ContextMenu5_Checked;
            menu10min.Checked += ContextMenu10_Checked;
            menu15min.Checked += ContextMenu15_Checked;
            menu30min.Checked += ContextMenu30_Checked;
            menu60min.Checked += ContextMenu60_Checked;

            menu1min.IsCheckable = true;
            menu5min.IsCheckable = true;
            menu10min.IsCheckable = true;
            menu15min.IsCheckable = true;
            menu30min.IsCheckable = true;
            menu60min.IsCheckable = true;

            menu1min.Checked += CheckedContext;
            menu5min.Checked += CheckedContext;
            menu10min.Checked += CheckedContext;
            menu15min.Checked += CheckedContext;
            menu30min.Checked += CheckedContext;
            menu60min.Checked += CheckedContext;

            item.Header = "抽出時間選択";
            item.Items.Add(menu1min);
            item.Items.Add(menu5min);
            item.Items.Add(menu10min);
            item.Items.Add(menu15min);
            item.Items.Add(menu30min);
            item.Items.Add(menu60min);

            menuList.Items.Add(item);
        }
        /// <summary>
        /// The six minute handlers differ only in the value. IntervalList is written first because
        /// StartInsertThumbnail, called from ReThumDisplay, reads the interval from it.
        /// </summary>
        private void ContextMenu1_Checked(object sender, RoutedEventArgs e)
        {
            int checkedNs = 1;
            _owner.IntervalList.SelectedValue = checkedNs;
            ReThumDisplay(checkedNs);
        }
        private void ContextMenu5_Checked(object sender, RoutedEventArgs e)
        {
            int checkedNs = 5;
            _owner.IntervalList.SelectedValue = checkedNs;
            ReThumDisplay(checkedNs);
        }
        private void ContextMenu10_Checked(object sender, RoutedEventArgs e)
        {
            int checkedNs = 10;
            _owner.IntervalList.SelectedValue = checkedNs;
            ReThumDisplay(checkedNs);
        }
        private void ContextMenu15_Checked(object sender, RoutedEventArgs e)
        {
            int checkedNs = 15;
            _owner.IntervalList.SelectedValue = checkedNs;
            ReThumDisplay(checkedNs);
        }
        private void ContextMenu30_Checked(object sender, RoutedEventArgs e)
        {
            int checkedNs = 30;
            _owner.IntervalList.SelectedValue = checkedNs;
            ReThumDisplay(checkedNs);
        }
        private void ContextMenu60_Checked(object sender, RoutedEventArgs e)
        {
            int checkedNs = 60;
            _owner.IntervalList.SelectedValue = checkedNs;
            ReThumDisplay(checkedNs);
        }
        /// <summary>
        /// Re-centres the grid so the selected thumbnail keeps its place under the new interval.
        /// For example, in single layout with slot 6 at 10:30 and a 5 min interval, the start
        /// becomes 10:30 − 30 min = 10:00. In multi layout only the column matters: slot 6 gives 6
        /// % 4 = 2, so the start becomes 10:30 − 10 min.
        /// </summary>
        private void ReThumDisplay(int minutes)
        {
            try
            {
                _owner.Cursor = Cursors.Wait;
                if (_owner.StopPlay != null)
                {
                    _owner.StopPlay();
                }
                int selectIndex = 0;
                for (int i = 0; i < 16; i++)
                {
                    // Needs every slot to have a control with a view model Tag, or the cast fails.
                    // When no slot is checked, slot 0 is used.
                    if (((ThumbnailListPartViewModel)_activeX[i].Tag).IsChecked)
                    {
                        selectIndex = i;
                        break;
                    }
                }
                // The anchor is the selected slot's frame time, not its requested time, and that
                // slot's FrameDate must be non-null.
                DateTime goTo = _activeX[selectIndex].FrameDate.LocalTime;
                int menuMinutes = minutes;
                if (_owner.ThumbnailList.CameraCount == 1)
                {
                    goTo = goTo.AddMinutes(
                        menuMinutes
                        * selectIndex
                        * -1);
                }
                else
                {
                    goTo = goTo.AddMinutes(
                        menuMinutes
                        * (selectIndex % 4)
                        * -1);
                }
                // Stored so that later paging and camera stepping continue from the new start.
                _goToDateTime = new AsDateTime(goTo);
                StartInsertThumbnail(_goToDateTime);  // サムネイル画像挿入
            }
            catch
            {
                throw;
            }
            finally
            {
                _owner.Cursor = Cursors.Arrow;
            }
        }

        #region サムネイル　→　ワンストローク
        /// <summary>
        /// 機器ID、カメラIDから、ビュアーに表示する画像の情報を設定する
        /// </summary>
        /// <param name="EquipmentId">Equipment Id</param>
        /// <param name="CameraId">Camera Id</param>
        /// <param name="ChannelNo">channel Mo</param>
        /// <param name="FrameDate">動画ビュアーに表示する時間</param>
        /// <param name="StartPlay">動画ビュアーに表示させるイベント</param>
        /// <param name="EquipmentNameDictionary">機器名称辞書</param>
        /// <param name="CameraNameDictionary">カメラ名称辞書</param>
		public void SetOneStrokePlayImageInfo(int EquipmentId, int CameraId, short ChannelNo, DateLib.AsDateTime FrameDate, SearchCommonControl.StartPlayEvent StartPlay, Dictionary<int, string> EquipmentNameDictionary, Dictionary<int, string> CameraNameDictionary)
        {
            // Builds the viewer's ImageInfo from the name and type lookups, writes the playback
            // log entry, then asks the StartPlay delegate to play from FrameDate; StartPlay must
            // not be null.
            ImageInfo info = new ImageInfo();
            info.equipmentID = EquipmentId;
            info.equipmentName = _commonCtrl.GetEquipmentName(EquipmentId, EquipmentNameDictionary);
            info.equipmentType = _commonCtrl.GetEquipmentType(EquipmentId);
            info.cameraCH = ChannelNo;
            info.cameraID = CameraId;
            info.cameraName = _commonCtrl.GetCameraName(CameraId, CameraNameDictionary);
            info.type = "NW";
            info.iconType = EquipmentManager.Instance.GetInfo(EquipmentId, "IconType");
            info.additionImageInfo.alarmMessage = "";
            info.getTarget = 0;
            // The slot index is 0 for main stream and 1 for sub stream, but the viewer expects
            // these values one higher.
            info.streamType = stream + 1; // 0：Main stream  1：Sub stream
            info.isLive = false;

            CommonControlEvent.OperationLogWriterLap("OPE_LOG_THUMBNAIL_SEARCH_PLAY"
                                                   , info.equipmentID, info.cameraID, false, false, true);

            //動画ビュアー起動要求
            DateLib.AsDateTime currentDateTime = FrameDate;
            StartPlay(info, currentDateTime, SdSearchStatus.AdaptiveSearching, false, ConstantManager.CallControls.SEARCH, false);
        }
        #endregion

        /// <summary>
        /// サムネイル画面抽出カメラ判定
        /// </summary>
        /// <returns>カメラ数</returns>
        public int GetThumbnailCamera()
        {
            // Both lists are cleared and rebuilt in tree order. E.g. a group with camera A
            // checked, B unchecked, and C collapsed but checked gives _treeCameraList A, B,
            // _treeItemList A and a result of 1.
            _treeItemList.Clear();
            _treeCameraList.Clear();
            int cnt = 0;

            foreach (CheckTreeViewModel ctvm in _owner.DeviceTreeView.ItemsSource)
            {
                // A node with CameraID 0 is a group or recorder. Only its visible children are
                // searched. Collapsed camera nodes are left out of both the chosen list and the
                // neighbour list.
                if (ctvm.CameraID == 0 && ctvm.Visibility != Visibility.Collapsed)
                {
                    cnt += GetThumbnailCamera(ref _treeItemList, ref _treeCameraList, ctvm);
                }
                else
                {
                    if (ctvm.EquipmentID != 0 && ctvm.CameraID != 0 && ctvm.Visibility != Visibility.Collapsed)
                    {
                        _treeCameraList.Add(new TreeItemInfomation(ctvm.EquipmentID, ctvm.CameraID));
                        if (ctvm.IsChecked)
                        {
                            _treeItemList.Add(new TreeItemInfomation(ctvm.EquipmentID, ctvm.CameraID));
                            cnt++;
                        }
                    }
                }
            }
            return cnt;
        }
        /// <summary>
        /// サムネイル画面抽出カメラ判定
        /// </summary>
        /// <returns>カメラ数</returns>
        private int GetThumbnailCamera(ref List<TreeItemInfomation> itemList, ref List<TreeItemInfomation> cameraList, CheckTreeViewModel prtv)
        {
            int cnt = 0;

            foreach (CheckTreeViewModel prtvItem in prtv.Items)
            {
                // Nested group nodes are entered whatever their Visibility; in this helper only
                // camera nodes are filtered by it.
                if (prtvItem.CameraID == 0)
                {
                    //階層項目の場合
                    cnt += GetThumbnailCamera(ref itemList, ref cameraList, prtvItem);
                }
                else
                {
                    //カメラ項目の場合
                    if (prtvItem.EquipmentID != 0 && prtvItem.CameraID != 0 && prtvItem.Visibility != Visibility.Collapsed)
                    {
                        cameraList.Add(new TreeItemInfomation(prtvItem.EquipmentID, prtvItem.CameraID));
                        if (prtvItem.IsChecked)
                        {
                            itemList.Add(new TreeItemInfomation(prtvItem.EquipmentID, prtvItem.CameraID));
                            cnt++;
                        }
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// 前回サムネイル検索日時表示
        /// </summary>
        public void SetDisplaySearchTime()
        {
            // Restores the pickers from the remembered condition when there is one; otherwise the
            // owner sets the current date and time.
            if (_researchInfo.thumbnailSearchCondition != null)
            {
                _commonCtrl.SetDisplaySearchHour(_owner.SearchHourCmbBox, _researchInfo.thumbnailSearchCondition.StartTime.LocalTime);

                // Minutes below 10 are padded to two digits to match the combo text.
                if (10 > _researchInfo.thumbnailSearchCondition.StartTime.LocalTime.Minute)
                {
                    // E.g. minute 5 becomes "05", while minute 35 stays "35".
                    _owner.SearchTimeCmbBox.Text = Convert.ToString("0" + _researchInfo.thumbnailSearchCondition.StartTime.LocalTime.Minute.ToString());
                }
                else
                {
                    _owner.SearchTimeCmbBox.Text = Convert.ToString(_researchInfo.thumbnailSearchCondition.StartTime.LocalTime.Minute);
                }
                _owner.SearchDatePicer.Text = _researchInfo.thumbnailSearchCondition.StartTime.LocalTime.ToString();
                _owner.SearchDatePicer.SelectedDate = _researchInfo.thumbnailSearchCondition.StartTime.LocalTime.Date;

                //画質表示
                if (_researchInfo.thumbnailSearchCondition.StreamSearch == SearchEventExistence.SubStream)
                {
                    // SubStream maps to index 0 and anything else to index 1. This is the inverse
                    // of SetThumbnailSearchCondition's mapping, so a stored condition comes back
                    // to the same selection.
                    _owner.StreamList.SelectedIndex = 0;
                }
                else
                {
                    _owner.StreamList.SelectedIndex = 1;
                }
                _owner.IntervalList.SelectedValue = _researchInfo.thumbnailSearchCondition.DisplayInterval;
            }
            else
            {
                _owner.SetDisplayDateTimeNow();
            }
        }

        /// <summary>
        /// 前回選択状態機器ツリー反映
        /// </summary>
        /// <returns></returns>
        public bool SetDisplayThumbnailSearchEquipmentTree()
        {

            // Checks the remembered cameras in the tree again. Under group nodes matching is by
            // camera ID alone. Recorder nodes must match the equipment ID before their child
            // cameras are checked, and top-level camera nodes match by camera ID alone. Nothing is
            // unchecked, and the result is false on both paths.
            if (_researchInfo.thumbnailSearchTargetCollection == null)
            {
                return false;
            }

            foreach (SearchTargetEquipmentInfo ret in _researchInfo.thumbnailSearchTargetCollection)
            {

                foreach (CheckTreeViewModel ctv in _owner.DeviceTreeView.ItemsSource)
                {
                    if (ctv == null)
                    {
                        continue;
                    }
                    if (ctv.EquipmentID == 0)
                    {
                        SetHierarchyNodeCheckFromIdList(ctv, ret.TargetCameraIdList);
                    }
                    else
                    {
                        //ツリーの項目がシステム機器の場合
                        if (ctv.EquipmentID != 0 && ctv.CameraID == 0)
                        {
                            //システム機器の場合
                            if (ctv.EquipmentID == ret.EquipmentId)
                            {
                                // Only direct children of the matching recorder node are looked
                                // at.
                                foreach (int cameraid in ret.TargetCameraIdList)
                                {
                                    foreach (CheckTreeViewModel itm in ctv.Items)
                                    {
                                        if (itm.CameraID == cameraid)
                                        {
                                            itm.IsChecked = true;
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            //機器の場合
                            foreach (int cameraid in ret.TargetCameraIdList)
                            {
                                if (ctv.CameraID == cameraid)
                                {
                                    ctv.IsChecked = true;
                                }
                            }

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 抽出値から機器ツリーを設定（階層向け）
        /// </summary>
        /// <param name="prtv">機器ツリー</param>
        /// <param name="cameraIDList">抽出値</param>
        private void SetHierarchyNodeCheckFromIdList(CheckTreeViewModel prtv,
                                                     System.Collections.ObjectModel.Collection<int> cameraIDList)
        {
            // Checks a camera node whose ID is in the list; any other node, group or recorder, is
            // searched recursively.
            if (prtv.EquipmentID != 0 && prtv.CameraID != 0)
            {
                foreach (int cid in cameraIDList)
                {
                    //機器と抽出値が一致した場合
                    if (prtv.CameraID == cid)
                    {
                        prtv.IsChecked = true;
                    }
                }
            }
            else
            {
                foreach (CheckTreeViewModel treeItem in prtv.Items)
                {
                    SetHierarchyNodeCheckFromIdList(treeItem, cameraIDList);
                }
            }
        }

        /// <summary>
        /// サムネイル検索条件情報設定
        /// </summary>
        private void SetThumbnailSearchCondition()
        {
            // The hour comes from the combo's SelectedIndex and the minute from its text, with
            // seconds 0; e.g. index 9 and text "05" give 09:05:00. The minute text must parse as
            // an integer.
            SearchCondition thumbnailSearchCondition = new SearchCondition();
            //検索方法
            thumbnailSearchCondition.SearchType = SearchCondition.KindOfSearch.Thum;
            //抽出開始日時
            thumbnailSearchCondition.StartTime = new AsDateTime(new DateTime(
                                                          _owner.SearchDatePicer.SelectedDate.Value.Year,
                                                          _owner.SearchDatePicer.SelectedDate.Value.Month,
                                                          _owner.SearchDatePicer.SelectedDate.Value.Day,
                                                          Convert.ToInt32(_owner.SearchHourCmbBox.SelectedIndex),
                                                          Convert.ToInt32(_owner.SearchTimeCmbBox.Text),
                                                          Convert.ToInt32("0")
                                                      ));
            //ストリーム格
            if (_owner.StreamList.SelectedIndex == 0)
            {
                thumbnailSearchCondition.StreamSearch = SearchEventExistence.SubStream;
            }
            else
            {
                thumbnailSearchCondition.StreamSearch = SearchEventExistence.MainStream;
            }
            //抽出時間間隔
            thumbnailSearchCondition.DisplayInterval = (int)_owner.IntervalList.SelectedValue;
            // Stored on the owner for SetMaintainsThumbnailSearchInfo to copy.
            _owner.ThumbnailSearchCondition = thumbnailSearchCondition;
        }

        /// <summary>
        /// サムネイル検索対象機器情報一覧設定
        /// </summary>
        /// <returns></returns>
        private bool SetThumbnailSearchTargetCollection()
        {
            // Collects the checked cameras grouped by recorder. Top-level recorder nodes add their
            // checked children directly, group nodes go through GetSearchTargetForHierarchy, and
            // top-level nodes without children are not collected. When nothing is collected, the
            // owner's ThumbnailSearchTargetCollection is left as it was and false is returned.
            SearchTargetEquipmentInfoCollection searchTargetCollection
              = new SearchTargetEquipmentInfoCollection();

            foreach (CheckTreeViewModel prtv in _owner.DeviceTreeView.ItemsSource)
            {
                //nullの場合　又はチェックの数が0の場合は行わない
                if (prtv != null && prtv.Items.Count != 0)
                {
                    //ツリーにチェックが入っている場合
                    if (prtv.IsChecked)
                    {
                        SearchTargetEquipmentInfo searchTarget = new SearchTargetEquipmentInfo();
                        if (prtv.EquipmentID != 0)
                        {
                            //システム機器のとき
                            searchTarget.EquipmentId = prtv.EquipmentID;
                            foreach (CheckTreeViewModel camera in prtv.Items)
                            {

                                if (camera.IsChecked)
                                {
                                    searchTarget.TargetCameraIdList.Add(camera.CameraID);
                                }
                            }
                            // The entry is added even when none of the recorder's children is
                            // checked, leaving an empty camera list.
                            searchTargetCollection.Add(searchTarget);
                        }
                        else
                        {
                            //機器、又は階層のとき
                            GetSearchTargetForHierarchy(prtv, ref searchTargetCollection);
                        }
                    }
                }
            }

            //抽出対象が1つでも入っていれば処理を行う
            if (searchTargetCollection.Count != 0)
            {
                _owner.ThumbnailSearchTargetCollection = searchTargetCollection;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 機器ツリー情報から検索対象設定（階層向け）
        /// </summary>
        /// <param name="prtv">機器ツリー</param>
        /// <param name="searchTargetCollection">抽出対象格納先</param>
        private void GetSearchTargetForHierarchy(CheckTreeViewModel prtv,
                                                             ref SearchTargetEquipmentInfoCollection searchTargetCollection)
        {
            // Walks checked nodes only and merges camera IDs by recorder; e.g. cameras (E1,C1),
            // (E2,C3), (E1,C2) give E1:{C1, C2} and E2:{C3}. Unchecked branches are not entered.
            if (prtv.IsChecked)
            {
                //カメラの場合
                if (prtv.EquipmentID != 0 && prtv.CameraID != 0)
                {
                    //システム機器の場合
                    if (prtv.EquipmentID != 0)
                    {
                        //初回
                        if (searchTargetCollection.Count() == 0)
                        {
                            SearchTargetEquipmentInfo target = new SearchTargetEquipmentInfo();
                            target.EquipmentId = prtv.EquipmentID;
                            target.TargetCameraIdList.Add(prtv.CameraID);
                            searchTargetCollection.Add(target);
                        }
                        else
                        {
                            //該当システム機器の要素が入っているか検索
                            int i = 0;
                            int cnt = searchTargetCollection.Count();
                            for (i = 0; i < cnt; i++)
                            {
                                if (searchTargetCollection[i].EquipmentId == prtv.EquipmentID)
                                {
                                    searchTargetCollection[i].TargetCameraIdList.Add(prtv.CameraID);
                                    break;
                                }
                            }
                            //要素が無かった場合
                            if (i == cnt)
                            {
                                // i equals cnt only when the loop ran to the end without a match,
                                // so a new recorder entry is added.
                                SearchTargetEquipmentInfo target = new SearchTargetEquipmentInfo();
                                target.EquipmentId = prtv.EquipmentID;
                                target.TargetCameraIdList.Add(prtv.CameraID);
                                searchTargetCollection.Add(target);
                            }
                        }
                    }
                }
                else
                {
                    //機器か階層の場合
                    foreach (CheckTreeViewModel item in prtv.Items)
                    {
                        GetSearchTargetForHierarchy(item, ref searchTargetCollection);
                    }
                }
            }
        }

        /// <summary>
        /// サムネイル検索情報記憶域設定
        /// </summary>
        private void SetMaintainsThumbnailSearchInfo()
        {
            // Copies the owner's condition and target list into _researchInfo, then tells the main
            // window, which must be a MasterWindow, that the thumbnail state was saved.
            _researchInfo.searchType = SearchCommonControl.KindOfSearch.Thum;
            _researchInfo.thumbnailSearchCondition = _owner.ThumbnailSearchCondition;
            _researchInfo.thumbnailSearchTargetCollection
                = _owner.ThumbnailSearchTargetCollection;
            //サムネイル検索情報記憶域を設定した旨を、サムネイルタブ制御オブジェクトに通知する
            ((MasterWindow)Application.Current.MainWindow).SaveResearchInfoForThumbnail();
        }
        /// <summary>
        /// True only if a visible camera comes before current in tree order. A current camera not
        /// in the list gives false.
        /// </summary>
        private bool HasPreviousCamera(TreeItemInfomation current)
        {
            TreeItemInfomation prevInfo = new TreeItemInfomation(0, 0);
            foreach (TreeItemInfomation info in _treeCameraList)
            {
                if (info.EquipmentID == current.EquipmentID && info.CameraID == current.CameraID)
                {
                    if (prevInfo.EquipmentID != 0 && prevInfo.CameraID != 0)
                    {
                        return true;
                    }
                    return false;
                }
                // E.g. with the list A, B, C and current B, prevInfo is A when B matches, so the
                // result is true.
                prevInfo = info;
            }
            return false;
        }
        /// <summary>
        /// Returns (0,0) when current is first. Callers treat a zero ID as "none".
        /// </summary>
        private TreeItemInfomation GetPreviousCamera(TreeItemInfomation current)
        {
            // If current is absent, the loop ends with the last listed camera rather than (0,0).
            // PrevCameraButton_Click passes _treeItemList[0], which GetThumbnailCamera also put in
            // this list.
            TreeItemInfomation prevInfo = new TreeItemInfomation(0, 0);
            foreach (TreeItemInfomation info in _treeCameraList)
            {
                if (info.EquipmentID == current.EquipmentID && info.CameraID == current.CameraID)
                {
                    return prevInfo;
                }
                prevInfo = info;
            }
            return prevInfo;
        }
        private bool HasNextCamera(TreeItemInfomation current)
        {
            // True when any entry follows the first match of current; e.g. the list A, B, C gives
            // true for B and false for C or for a camera not in the list.
            bool found = false;
            foreach (TreeItemInfomation info in _treeCameraList)
            {
                if (found)
                {
                    return true;
                }
                if (info.EquipmentID == current.EquipmentID && info.CameraID == current.CameraID)
                {
                    found = true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns (0,0) when current is last or not found.
        /// </summary>
        private TreeItemInfomation GetNextCamera(TreeItemInfomation current)
        {
            // E.g. with the list A, B, C, current A gives B and current C gives (0,0).
            bool found = false;
            foreach (TreeItemInfomation info in _treeCameraList)
            {
                if (found)
                {
                    return info;
                }
                if (info.EquipmentID == current.EquipmentID && info.CameraID == current.CameraID)
                {
                    found = true;
                }
            }
            return new TreeItemInfomation(0, 0);
        }
        /// <summary>
        /// Finds the first tree node with this recorder and camera and stops there, so a duplicate
        /// further on stays unchanged.
        /// </summary>
        private bool UncheckDeviceTree(TreeItemInfomation info)
        {
            // Top-level group nodes are searched recursively, and Visibility is not checked here,
            // unlike in GetThumbnailCamera.
            foreach (CheckTreeViewModel ctvm in _owner.DeviceTreeView.ItemsSource)
            {
                if (ctvm.CameraID == 0)
                {
                    //階層項目
                    if (UncheckDeviceTree(ctvm, info))
                    {
                        return true;
                    }
                }
                else
                {
                    if (ctvm.EquipmentID == info.EquipmentID && ctvm.CameraID == info.CameraID)
                    {
                        ctvm.IsChecked = false;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Depth-first search under a group; a true result stops the callers' loops at the first
        /// match.
        /// </summary>
        private bool UncheckDeviceTree(CheckTreeViewModel prtv, TreeItemInfomation info)
        {
            foreach (CheckTreeViewModel prtvItem in prtv.Items)
            {
                if (prtvItem.CameraID == 0)
                {
                    //階層項目の場合
                    if (UncheckDeviceTree(prtvItem, info))
                    {
                        return true;
                    }
                }
                else
                {
                    if (prtvItem.EquipmentID == info.EquipmentID && prtvItem.CameraID == info.CameraID)
                    {
                        prtvItem.IsChecked = false;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Mirror of UncheckDeviceTree that sets IsChecked to true at the first matching camera
        /// node.
        /// </summary>
        private bool CheckDeviceTree(TreeItemInfomation info)
        {
            foreach (CheckTreeViewModel ctvm in _owner.DeviceTreeView.ItemsSource)
            {
                if (ctvm.CameraID == 0)
                {
                    //階層項目
                    if (CheckDeviceTree(ctvm, info))
                    {
                        return true;
                    }
                }
                else
                {
                    if (ctvm.EquipmentID == info.EquipmentID && ctvm.CameraID == info.CameraID)
                    {
                        ctvm.IsChecked = true;
                        return true;
                    }
                }
            }
            return false;
        }
        private bool CheckDeviceTree(CheckTreeViewModel prtv, TreeItemInfomation info)
        {
            foreach (CheckTreeViewModel prtvItem in prtv.Items)
            {
                if (prtvItem.CameraID == 0)
                {
                    //階層項目の場合
                    if (CheckDeviceTree(prtvItem, info))
                    {
                        return true;
                    }
                }
                else
                {
                    if (prtvItem.EquipmentID == info.EquipmentID && prtvItem.CameraID == info.CameraID)
                    {
                        prtvItem.IsChecked = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resizes each live host to the current size of its cell. Slots with no view model are
        /// skipped.
        /// </summary>
        public void ThumbnailList_SizeChanged()
        {
            // Each host takes its cell's ThumbnailImage size, replacing the initial 192 × 108.
            for (int i = 0; i < THUMBNAIL_MAX; i++)
            {
                if (_activeX[i] != null)
                {
                    ThumbnailListPartViewModel vm = _activeX[i].Tag as ThumbnailListPartViewModel;
                    if (vm != null)
                    {
                        ThumbnailListPart part = vm.View as ThumbnailListPart;
                        WindowsFormsHost host = vm.ActiveXForThumbNailImage as WindowsFormsHost;
                        if (host != null)
                        {
                            host.Width = part.ThumbnailImage.Width;
                            host.Height = part.ThumbnailImage.Height;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Identifies a camera by recorder ID and camera ID. (0,0) means "no camera".
        /// </summary>
        public struct TreeItemInfomation
        {
            /// <summary>
            /// Compared field by field in the neighbour lookups and the tree searches.
            /// </summary>
            public int EquipmentID;
            public int CameraID;
            public TreeItemInfomation(int equipmentID, int cameraID)
            {
                this.EquipmentID = equipmentID;
                this.CameraID = cameraID;
            }

        }
    }
}
