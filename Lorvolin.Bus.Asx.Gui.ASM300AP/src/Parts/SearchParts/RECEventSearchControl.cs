/*
 * Runs the recording-event search panel of a RECEventSearchPart. Init stores the owner, builds
 * user-defined iVMD checkboxes from the database and wires control events. The handlers share one
 * _isExec guard and defer their work to the dispatcher, where they decide which controls are
 * enabled from the recorder types found in the tree. The OK click turns the panel's inputs into a
 * SearchCondition and a per-recorder target collection on the owner. It then hands the run to a
 * CustomSearchDialog whose worker polls searchManager each second and moves new results into the
 * grid.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.RECEventSearchPart;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts
{
    /// <summary>
    /// RECイベント検索部分のコントロール
    /// </summary>
    public class RECEventSearchControl
    {
        #region メンバ変数

        /// <summary>
        /// Set by Init through a cast of its object argument, so Init must run before any handler
        /// here. A non-RECEventSearchPart argument makes that cast throw. Most methods dereference
        /// this field without a null check.
        /// </summary>
        private RECEventSearchPart _owner;

        /// <summary>
        /// 進捗状況を表示するプログレスダイアログ
        /// </summary>
        private CustomSearchDialog _progress;

        /// <summary>
        /// 処理実行中かどうかのフラグ
        /// </summary>
        private bool _isExec = false;

        #region イベント検索のタグ

        /// <summary>
        /// 手動録画のタグ
        /// </summary>
        private const string EVENT_MANUAL_TAGNO = "ManualChkBox";

        /// <summary>
        /// スケジュール録画のタグ
        /// </summary>
        private const string EVENT_SCHEDULE_TAGNO = "ScheduleChkBox";

        /// <summary>
        /// 緊急録画のタグ
        /// </summary>
        private const string EVENT_EMERGENCY_TAGNO = "EmergencyChkBox";

        /// <summary>
        /// サイトアラームのタグ
        /// </summary>
        private const string EVENT_SITEALARM_TAGNO = "SiteAlarmChkBox";

        /// <summary>
        /// 端子アラームのタグ
        /// </summary>
        private const string EVENT_TERMINALALARM_TAGNO = "PinAlarmChkBox";

        /// <summary>
        /// コマンドアラームのタグ
        /// </summary>
        private const string EVENT_COMMANDALARM_TAGNO = "CommandAlarmChkBox";

        /// <summary>
        /// VMD録画のタグ
        /// </summary>
        private const string EVENT_VMD_TAGNO = "VMDChkBox";

        /// <summary>
        /// ビデオロストのタグ
        /// </summary>
        private const string EVENT_LOSS_TAGNO = "VideoLosChkBox";

        /// <summary>
        /// SDメモリバックアップのタグ
        /// </summary>
        private const string EVENT_SDMEMORY_TAGNO = "SDMemoryBkChkBox";

        #endregion

        #region 専用イベント検索のタグ

        /// <summary>
        /// 人物侵入のタグ
        /// </summary>
        public const string MID_INTRUDER_ALARM = "50";

        /// <summary>
        /// 放置検知のタグ
        /// </summary>
        public const string MID_LOITERING_ALARM = "51";

        /// <summary>
        /// 方向検知のタグ
        /// </summary>
        public const string MID_DIRECTION_ALARM = "52";

        /// <summary>
        /// ライン通過のタグ
        /// </summary>
        public const string MID_CROSS_LINE_ALARM = "56";

        #endregion

        /// <summary>
        /// 検索条件
        /// </summary>
        private SearchCommonControl.ResearchInfomation _researchInfo;

        /// <summary>
        /// 検索結果リストの一覧
        /// </summary>
        private DataGrid _SearchListDataGrid;

        /// <summary>
        /// 監視カメライベント時刻取得 データベース検索用サーバー一覧
        /// </summary>
        public SearchCommonControl.ResearchInfomation SearchInfo
        {
            // SetMaintainsEventSearchData fills this snapshot from the owner, and the SetDisplay
            // methods read it back. Whatever is assigned here before calling them decides what
            // those methods restore.
            get { return _researchInfo; }
            set { _researchInfo = value; }
        }

        /// <summary>
        /// Helper for fetching results, resolving equipment and camera names, turning text and
        /// stream flags into display values, showing hours and starting one-push playback. It is
        /// created with each instance and used both on the UI thread and on the search worker
        /// thread.
        /// </summary>
        public SearchCommonControl _commonCtrl = new SearchCommonControl();

        #endregion

        /// <summary>
        /// RECイベント検索部分のコントロールのコンストラクタ
        /// </summary>
        public RECEventSearchControl()
        {
        }

        /// <summary>
        /// RECイベント検索部分のコントロール初期化
        /// </summary>
        /// <param name="owner">オーナー</param>
        public void Init(object owner)
        {
            //------------------------------------------------
            // ログ出力：関数開始
            //------------------------------------------------
            APLog.Print("TRACE", APLog.LogLevel.Information, "RECEventSearchControl.Init");

            //------------------------------------------------
            // オーナーを保存
            //------------------------------------------------
            _owner = (RECEventSearchPart)owner;
            
            // イベント検索画面のivmdenableが有効時のユーザー定義チェックボックスを配置
            CreateIvmdUSerDefinedCheckBox();

            //------------------------------------------------
            // イベントハンドラ
            //------------------------------------------------
            _owner.StartDatePicker.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(ChangedSearchDateTime);
            // All six date and time selectors share ChangedSearchDateTime, which only re-evaluates
            // the OK button. The date pickers raise SelectedDateChanged and the hour and minute
            // combos raise SelectionChanged, and both carry SelectionChangedEventArgs, so one
            // handler signature fits all six.
            _owner.StartHourCmbBox.SelectionChanged += new SelectionChangedEventHandler(ChangedSearchDateTime);
            _owner.StartTimeCmbBox.SelectionChanged += new SelectionChangedEventHandler(ChangedSearchDateTime);
            _owner.EndDatePicker.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(ChangedSearchDateTime);
            _owner.EndHourCmbBox.SelectionChanged += new SelectionChangedEventHandler(ChangedSearchDateTime);
            _owner.EndTimeCmbBox.SelectionChanged += new SelectionChangedEventHandler(ChangedSearchDateTime);

            // Each event-type checkbox is told apart by its control Name, which must match one of
            // the EVENT_*_TAGNO constants for the switch in chkEvent_CheckedChanged to act on it.
            _owner.ManualChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.ScheduleChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.EmergencyChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.SiteAlarmChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.PinAlarmChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.CommandAlarmChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.VMDChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.VideoLosChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            _owner.SDMemoryBkChkBox.Click += new RoutedEventHandler(chkEvent_CheckedChanged);
            // The six fixed iVMD boxes use a separate handler that only recomputes the OK button.
            // Unlike the event-type boxes above, they take no part in the exclusion rule around
            // SDMemoryBkChkBox.
            _owner.SiteAlarmChkBox2.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
            _owner.LeftDetectionChkBox.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
            _owner.DirectionDetectionChkBox.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
            _owner.PrejudiceDetectionChkBox.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
            _owner.MovementDetectionChkBox.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
            _owner.StrandedDetectionChkBox.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
            // The user-defined iVMD checkboxes are built by CreateIvmdUSerDefinedCheckBox, which
            // is called earlier in Init, so they already exist here and get their Click handler.
            // Any checkbox added to the area later gets no handler.
            foreach (var el in _owner.IVMDUserDefinedCheckBoxArea.Children)
            {
                // The pattern match skips any child that is not a CheckBox.
                // CreateIvmdUSerDefinedCheckBox adds only CheckBoxes, visible ones and collapsed
                // placeholders alike, so every child gets the handler.
                if (el is CheckBox cel)
                {
                    cel.Click += new RoutedEventHandler(chkiVMDEvent_CheckedChanged);
                }
            }
            // Only Checked is wired for the three search-unit boxes. A box becoming checked, by
            // click or by code, therefore rebuilds the tree, while a box becoming unchecked runs
            // nothing.
            _owner.Recorder.Checked += new RoutedEventHandler(chkSearchObject_CheckedChanged);
            _owner.Group.Checked += new RoutedEventHandler(chkSearchObject_CheckedChanged);
            _owner.Map.Checked += new RoutedEventHandler(chkSearchObject_CheckedChanged);
            // The OK button starts the whole search flow: building the condition and targets,
            // writing operation logs, stopping playback and opening the progress dialog.
            _owner.OkButton.Click += new RoutedEventHandler(SearchButton_MouseLeftButtonDown);
            // Mouse-up is used on the grid, so the selection made on mouse-down is already in
            // SelectedItem when the handler decides whether to start playback.
            _owner.SearchListDataGrid.MouseLeftButtonUp += new MouseButtonEventHandler(lvwEventSearchResult_MouseClick);
            // This handler removes itself after the first Loaded, so InitializeSetting runs only
            // once even when the control is loaded again.
            _owner.Loaded += new RoutedEventHandler(EventSearchLoaded);
        }

        /// <summary>
        /// ツリービューのチェック変更
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        public void recEventTreeViewItem_CheckChanged(object sender, RoutedEventArgs e)
        {
            // _isExec is set here and cleared when the dispatched action ends or throws. Clicks
            // that arrive while an update is queued are dropped rather than queued twice. If the
            // action throws, the catch logs and clears _isExec.
            if (!_isExec)
            {
                _isExec = true;
                // BeginInvoke defers the work until the tree's IsChecked changes from this click
                // have been applied, so the checks below see the new selection.
                _owner.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        // The four recorder-family checks below each walk the checked tree
                        // separately. With noCheck false they look only at checked items, so each
                        // result follows the user's current selection rather than the whole tree.
                        try
                        {
                            //HD600のレコーダーが存在するかどうか
                            bool existsHd600 = CheckFindHD600();
                            //NX400のレコーダーが存在するかどうか
                            bool existsNx400 = CheckFindNX400();
                            //NUのレコーダーが存在するかどうか
                            bool existsNu = CheckFindNU();
                            //NXXXXのレコーダーが存在するかどうか
                            bool existsNxHigh = CheckFindNXHighend();

                            // If any family is present, the panel is enabled and each detail
                            // control is then set per family. For example, a selection holding
                            // only HD600 recorders enables the six fixed boxes and disables every
                            // user-defined one.
                            if (existsHd600 || existsNx400 || existsNu || existsNxHigh)
                            {
                                _owner.IVMDPanel.IsEnabled = true;
                                // The fixed iVMD checkboxes are enabled only for HD600 recorders.
                                // The user-defined ones depend on the other recorder families.
                                _owner.SiteAlarmChkBox2.IsEnabled = existsHd600;
                                _owner.LeftDetectionChkBox.IsEnabled = existsHd600;
                                _owner.DirectionDetectionChkBox.IsEnabled = existsHd600;
                                _owner.PrejudiceDetectionChkBox.IsEnabled  =existsHd600;
                                _owner.MovementDetectionChkBox.IsEnabled = existsHd600;
                                _owner.StrandedDetectionChkBox.IsEnabled = existsHd600;

                                // idx counts every child of the area, including the collapsed
                                // placeholders, so the first 8 slots follow creation order and not
                                // visible order.
                                var idx = 0;
                                foreach (var el in _owner.IVMDUserDefinedCheckBoxArea.Children)
                                {
                                    idx++;
                                    if (el is CheckBox cel)
                                    {
                                        // The first 8 user-defined items are enabled for
                                        // NX400-family, NU or high-end NX recorders. Items from
                                        // the 9th on are enabled only for NU or high-end NX.
                                        if (idx <= 8)
                                        {
                                            // For example, a selection holding only an NX200
                                            // recorder gives existsNx400 true, so boxes in slots 1
                                            // to 8 are enabled and slot 9 onward stays disabled.
                                            // Adding an NU301 to the selection enables them all.
                                            cel.IsEnabled = (existsNx400 || existsNu || existsNxHigh);
                                        }
                                        else
                                        {
                                            cel.IsEnabled = (existsNu || existsNxHigh);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no family present, only the panel is disabled. The child
                                // boxes keep their own IsEnabled values, which apply again once a
                                // later pass enables the panel.
                                _owner.IVMDPanel.IsEnabled = false;
                            }

                            // The stream combo box is enabled only when an NX400-family recorder
                            // is in the checked selection.
                            if (CheckFindNX400())
                            {
                                _owner.StreamCmbBox.IsEnabled = true;
                            }
                            else
                            {
                                _owner.StreamCmbBox.IsEnabled = false;
                            }

                            // CheckEventSearchCondition on the owner judges whether the current
                            // tree, event boxes and dates make a searchable request. Every handler
                            // here ends with this same gate on OkButton.
                            if (_owner.CheckEventSearchCondition())
                            {
                                _owner.OkButton.IsEnabled = true;
                            }
                            else
                            {
                                _owner.OkButton.IsEnabled = false;
                            }
                            _isExec = false;
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged with its full text and not rethrown. The
                            // dispatched action therefore ends normally and, with _isExec cleared,
                            // later clicks are handled again.
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                            _isExec = false;
                        }
                    }
                    )
                    );
            }
        }

        /// <summary>
        /// イベント検索コンボボックスの変更を行います。
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void chkEvent_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // This uses the same re-entry guard as recEventTreeViewItem_CheckChanged. Checkbox
            // changes made inside the action, such as clearing SDMemoryBkChkBox, are programmatic,
            // so Click does not fire for them and they do not re-enter.
            if (!_isExec)
            {
                _isExec = true;
                // The sender's Name and the box states are read inside the deferred action, after
                // the click's IsChecked change is already in place.
                _owner.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        try
                        {
                            //------------------------------------------------
                            // イベント検索条件チェックボックスのチェック変化
                            //------------------------------------------------
                            switch (((Control)sender).Name)
                            {
                                // Each of the eight ordinary event boxes, when it becomes checked,
                                // clears SD memory backup. Unchecking one of them leaves
                                // SDMemoryBkChkBox as it is.
                                case EVENT_MANUAL_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.ManualChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_SCHEDULE_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.ScheduleChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_EMERGENCY_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.EmergencyChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_SITEALARM_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.SiteAlarmChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_TERMINALALARM_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.PinAlarmChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_COMMANDALARM_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.CommandAlarmChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_VMD_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.VMDChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_LOSS_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.VideoLosChkBox.IsChecked))
                                    {
                                        _owner.SDMemoryBkChkBox.IsChecked = false;
                                    }
                                    break;
                                case EVENT_SDMEMORY_TAGNO:
                                    if (_owner.checkBoxChgbool(_owner.SDMemoryBkChkBox.IsChecked))
                                    {
                                        // Checking SD memory backup clears all eight ordinary
                                        // event boxes at once. After this click, SD backup is the
                                        // only one of these nine event types that is checked.
                                        _owner.CommandAlarmChkBox.IsChecked = false;
                                        _owner.EmergencyChkBox.IsChecked = false;
                                        _owner.ManualChkBox.IsChecked = false;
                                        _owner.ScheduleChkBox.IsChecked = false;
                                        _owner.SiteAlarmChkBox.IsChecked = false;
                                        _owner.PinAlarmChkBox.IsChecked = false;
                                        _owner.VMDChkBox.IsChecked = false;
                                        _owner.VideoLosChkBox.IsChecked = false;
                                    }
                                    break;
                            }

                            //------------------------------------------------
                            // OKボタンの活性制御
                            //------------------------------------------------
                            if (_owner.OkButton != null)
                            {
                                if (_owner.CheckEventSearchCondition())
                                {
                                    _owner.OkButton.IsEnabled = true;
                                }
                                else
                                {
                                    _owner.OkButton.IsEnabled = false;
                                }
                            }
                            _isExec = false;
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                            _isExec = false;
                        }
                    }
                    )
                );
            }
        }

        /// <summary>
        /// iVMD設定が変更されたら
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void chkiVMDEvent_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // This is the same guard as the other handlers, written as an early return.
            if (_isExec)
            {
                return;
            }

            _isExec = true;
            // The deferred action only re-evaluates the OK button, since the iVMD boxes impose no
            // rule on each other or on the event-type boxes.
            _owner.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        //------------------------------------------------
                        // OKボタンの活性制御
                        //------------------------------------------------
                        if (_owner.CheckEventSearchCondition())
                        {
                            _owner.OkButton.IsEnabled = true;
                        }
                        else
                        {
                            _owner.OkButton.IsEnabled = false;
                        }
                        _isExec = false;
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                        _isExec = false;
                    }
                }
                )
            );
        }

        /// <summary>
        /// 検索日時の変更
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void ChangedSearchDateTime(object sender, SelectionChangedEventArgs e)
        {
            // Code such as SetDisplaySearchTime sets several selectors one after another, and each
            // one raises this handler. The guard folds every event raised while a check is queued
            // into that single check, which then runs after the code has finished and sees the
            // final values.
            if (!_isExec)
            {
                _isExec = true;
                _owner.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        try
                        {
                            //------------------------------------------------
                            // OKボタンの活性制御
                            //------------------------------------------------
                            if (_owner.CheckEventSearchCondition())
                            {
                                _owner.OkButton.IsEnabled = true;
                            }
                            else
                            {
                                _owner.OkButton.IsEnabled = false;
                            }
                            _isExec = false;
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                            _isExec = false;
                        }
                    }
                    )
                );
            }
        }

        /// <summary>
        /// チェックボックスのチェック変更
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント</param>
        private void chkSearchObject_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // The three unit boxes are read after the deferral. The tree is therefore rebuilt for
            // whichever box is checked when the queued action runs, which need not be the box that
            // raised the event.
            if (!_isExec)
            {
                _isExec = true;
                _owner.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        // Recorder is tested before Group, so if both read as checked, the tree is
                        // rebuilt with recorder roots. Map is the fallback for every other state,
                        // including none of the three being checked.
                        try
                        {
                            // Recorder, Group and Map are treated as mutually exclusive. When
                            // neither Recorder nor Group is checked, Map is assumed.
                            if (_owner.checkBoxChgbool(_owner.Recorder.IsChecked))
                            {
                                //--------------------------------------------
                                // オブジェクトからレコーダを選択時はツリービューの
                                // チェックボックスの全チェックを外す
                                //--------------------------------------------
                                ClearTreeViewItemCheck(EventSearchUnit.Recorder);

                            }
                            else if (_owner.checkBoxChgbool(_owner.Group.IsChecked))
                            {
                                //--------------------------------------------
                                // オブジェクトからグループを選択時はツリービューの
                                // チェックボックスの全チェックを外す
                                //--------------------------------------------
                                ClearTreeViewItemCheck(EventSearchUnit.Group);
                            }
                            else
                            {
                                //--------------------------------------------
                                // オブジェクトからマップを選択時はツリービューの
                                // チェックボックスの全チェックを外す
                                //--------------------------------------------
                                ClearTreeViewItemCheck(EventSearchUnit.Map);
                            }

                            //------------------------------------------------
                            // OKボタン、iVMDの活性制御
                            //------------------------------------------------
                            if (_owner.OkButton != null)
                            {
                                // After switching the search unit, the tree is rebuilt with
                                // nothing checked. The OK button and the iVMD panel therefore stay
                                // disabled until a tree item is checked again.
                                _owner.OkButton.IsEnabled = false;
                            }

                            // Re-enabling the iVMD panel is left to
                            // recEventTreeViewItem_CheckChanged, the only method here that sets
                            // IVMDPanel.IsEnabled back to true.
                            if (_owner.IVMDPanel != null)
                            {
                                _owner.IVMDPanel.IsEnabled = false;
                            }

                            // DisplayIvmdHd600 passes noCheck=true, so HD600 visibility depends on
                            // what the new tree contains, not on what is checked.
                            DisplayIvmdHd600();
                            _isExec = false;
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                            _isExec = false;
                        }
                    }
                    )
                );
            }
        }

        /// <summary>
        /// 検索ボタンをクリック
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void SearchButton_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            //------------------------------------------------
            // 検索結果リスト初期化
            //------------------------------------------------
            _owner.SearchListDataGrid.Items.Clear();
            // After Clear this always shows "0".
            _owner.ResultCount.Text = _owner.SearchListDataGrid.Items.Count.ToString();

            // The grid and the count were cleared before this try. Old results are therefore gone
            // even when no target is checked and no search starts, and an exception from the
            // clearing itself reaches the caller with the cursor unchanged.
            try
            {
                //------------------------------------------------
                // カーソル変更：砂時計
                //------------------------------------------------
                _owner.Cursor = Cursors.Wait;

                //------------------------------------------------
                // イベント検索条件をプロパティにセット
                //------------------------------------------------
                SetEventSearchCondition();

                //------------------------------------------------
                // イベント検索対象情報をプロパティにセット
                //------------------------------------------------
                if (SetEventSearchTargetCollection())
                {
                    // One operation-log line is written for each camera of each target recorder.
                    // For example, 2 recorders with 3 cameras each give 6 lines.
                    for (int i = 0; i < _owner.EventSearchTargetInfoCollection.Count; i++)
                    {
                        for (int j = 0; j < _owner.EventSearchTargetInfoCollection[i].TargetCameraIdList.Count; j++)
                        {
                            // Each line carries the recorder's EquipmentId and one camera ID. A
                            // recorder entry with an empty camera list writes none.
                            CommonControlEvent.OperationLogWriterLap(
                                "OPE_LOG_EVENT_SEARCH_START",                           // ログ出力メッセージキー
                                _owner.EventSearchTargetInfoCollection[i].EquipmentId,  // SEQNO
                                _owner.EventSearchTargetInfoCollection[i].TargetCameraIdList[j], // SPLITSEQNO
                                false,                                                  // App判断
                                false,                                                  // ユーザ情報を出力するか判定
                                true                                                    // 無操作ログか判定
                                );
                        }
                    }

                    //------------------------------------------------
                    // ワンプッシュ再生時の再生を止める
                    //------------------------------------------------
                    if (_owner.StopElseImageArea != null)
                    {
                        // StopElseImageArea and StopPlay are owner delegates that may be unset.
                        // Both are null-checked, so a search still starts without them.
                        _owner.StopElseImageArea.Invoke();
                    }

                    // Any running playback is stopped before the search so that the list and the
                    // player do not show stale results.
                    _owner.StopPlay?.Invoke();

                    //------------------------------------------------
                    // イベント検索の検索処理
                    //------------------------------------------------
                    _progress = new CustomSearchDialog();
                    // The dialog's DoWork, Canceled and Completed callbacks must be wired before
                    // startCustomSearch, or the search thread starts with no work to run.
                    _progress._targetWindow = Window.GetWindow(_owner);
                    // Canceled forwards a cancel to searchManager while it is busy, and DoWorkRun
                    // starts the search and polls it. Completed waits for the manager to stop,
                    // flushes the last items, closes the dialog and shows the summary.
                    _progress.DoWorkCanceled += new CustomSearchDialog.CanceledEvent(progress_Canceled);
                    _progress.DoWorkRun += new CustomSearchDialog.DoWorkEvent(workProgressEventDialog_DoWork);
                    _progress.DoWorkRunWorkerCompleted += new CustomSearchDialog.RunWorkerCompletedEvent(progress_Completed);
                    // _progress is kept in a field because the worker's progress updates and the
                    // close call in progress_Completed reach the dialog through it. Each OK click
                    // replaces it with a new dialog.
                    _progress.startCustomSearch();                    
                }

                // startCustomSearch is not awaited, so the cursor goes back to Arrow while the
                // search is still running in the dialog.
                return;
            }
            catch
            {
                //------------------------------------------------
                // カーソル変更：矢印
                //------------------------------------------------
                _owner.Cursor = Cursors.Arrow;
                // Failures while building the condition end the click here without a log line.
                // Examples are a date picker with no date, which throws at SelectedDate.Value, or
                // minute text that is not a number. The finally block also resets the cursor.
                return;
            }
            finally
            {
                //------------------------------------------------
                // カーソル変更：矢印
                //------------------------------------------------
                _owner.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 検索結果ダイアログを開く
        /// </summary>
        private void ResultDialogOpen()
        {
            // Builds one summary row per target entry from the manager's final status.
            // progress_Completed calls this only after IsBusy has turned false, so the counts it
            // shows no longer change.
            SearchResultDialog searchResultDialog = new SearchResultDialog();
            ObservableCollection<SearchResultDataGridViewModel> VMlist = new ObservableCollection<SearchResultDataGridViewModel>();
            // This dereferences resultStatus and equipmentInfo without null checks. Every target
            // equipment must therefore have both a search status and a DB record.
            foreach (SearchTargetEquipmentInfo info in _owner?.EventSearchTargetInfoCollection)
            {
                // Statuses are looked up by EquipmentId, the key the target collection was grouped
                // by, so each target entry yields one row.
                SearchResultStatus resultStatus = _owner?.searchManager?.GetSearchStatus(info.EquipmentId);
                
                EquipmentModel equipmentInfo = null;
                // The display name comes from a database read per row, not from the owner's
                // EquipmentNameDictionary that the result grid uses.
                ASDBRemoteObjectWrapper.GetEquipmentInfo(info.EquipmentId, ref equipmentInfo);


                // 検索
                string resultMessage = "";
                // For any status not listed here, including one that is still running, the message
                // stays empty.
                switch (resultStatus.Status)
                {
                    case SearchProcessStatus.Complete:
                        resultMessage = Properties.Resources.STATUS_COMPLETE;
                        break;
                    case SearchProcessStatus.Canceled:
                        resultMessage = Properties.Resources.STATUS_CANCELED;
                        break;
                    case SearchProcessStatus.Truncation:
                        resultMessage = Properties.Resources.STATUS_TRUNCATION;
                        break;
                    // A missing camera and an unreachable recorder both show the same abort
                    // message.
                    case SearchProcessStatus.NotFindCamera:
                    case SearchProcessStatus.NotConnectRecorder:
                        resultMessage = Properties.Resources.STATUS_ABORT;
                        break;
                    default:
                        break;
                }

                // A negative match count from the search manager is shown as 0. For example, 12
                // retrieved against -1 gives "12 / 0".
                string strMatchCount = string.Format("{0} / {1}",
                                                    resultStatus.SearchResultGetCount,
                                                    resultStatus.SearchMatchCount < 0 ? 0 : resultStatus.SearchMatchCount);
                // Each row holds the equipment name, the status text and the "retrieved / matched"
                // string built above.
                SearchResultDataGridViewModel dataGridViewModel = new SearchResultDataGridViewModel(equipmentInfo.EquipmentName
                                                                                , resultMessage, strMatchCount);

                VMlist.Add(dataGridViewModel);
            }

            searchResultDialog.SearchResultDataGrid.ItemsSource = VMlist;

            // ShowDialog returns only after the summary is closed, so progress_Completed, which
            // calls this last, finishes only then.
            searchResultDialog.ShowDialog();
        }

        /// <summary>
        /// 「プログレス」ダイアログが開いた(検索中)時のキャンセル操作
        /// </summary>
        private void progress_Canceled()
        {
            // 検索処理がビジー状態であれば検索キャンセル要求を発行
            if (_owner.searchManager.IsBusy)
            {
                // A cancel is requested only while the manager reports busy. A cancel that arrives
                // after the worker has finished does nothing here.
                _owner?.searchManager.CancelSearch();
            }
        }

        /// <summary>
        /// 非同期が完了したら
        /// </summary>
        private void progress_Completed()
        {
            // This polls in 10 ms steps until the worker has really stopped. The final flush below
            // then sees every item the last poll added.
            while (_owner.searchManager.IsBusy)
            {
                // At 10 ms per step, a worker that needs another half second to stop costs about
                // 50 iterations before the flush below.
                Thread.Sleep(10);
            }

            // 検索結果を進捗状況ダイアログに通知
            workProgressEventDialog_ProgressChanged();

            // プログレスダイアログを閉じる
            _progress?.stopCustomSearch();

            // 検索結果ダイアログを開く
            ResultDialogOpen();
        }

        /// <summary>
        /// ConsoleProgress非同期処理
        /// </summary>
        private void workProgressEventDialog_DoWork()
        {
            // カウントの初期化
            int count = 0;

            // This runs on the dialog's worker thread. UI elements are touched only through
            // updateListViewItem, which marshals to the dispatcher.
            if (_owner == null)
            {
                // BeginSearch and the polling loop need the owner's searchManager and target list.
                // Without an owner, the worker therefore logs and returns before starting
                // anything.
                APLog.Print("workProgressEventDialog_DoWork", APLog.LogLevel.Error, "null == _owner");
                return;
            }
            
            //------------------------------------------------
            // 検索開始
            //------------------------------------------------
            _owner?.searchManager?.BeginSearch(
                _owner?.EventSearchTargetInfoCollection,
                _owner?.EventSearchCondition);

            //------------------------------------------------
            // 処理中はループ
            // 1秒ごとに中途結果を取得する
            // ただし、すぐ検索結果取得を行っても装置側で検索を完了していない場合があるので、カウントを持っている
            //------------------------------------------------
            while (_owner.searchManager.IsBusy)
            {
                // count is incremented but never read in this method.
                count++;

                // The 1 s sleep comes before the first fetch, so a recorder has time to start
                // producing results before it is polled.
                Thread.Sleep(1000);

                // 検索結果取得
                _commonCtrl?.GetSearchResult(
                    _owner?.searchManager,
                    _owner?.TempSearchResultItems);


                //------------------------------------------------
                // 進捗状況ダイアログを更新
                //------------------------------------------------
                // 件数表示
                int totalMatchCount = _owner.searchManager.GetTotalSearchMatchCounts();
                // The grid already holds the earlier results, and the temp list holds only this
                // poll's new ones. Their sum is the running total. For example, 40 shown plus 15
                // new gives 55.
                int totalResultCount =
                    _owner.SearchListDataGrid.Items.Count + _owner.TempSearchResultItems.Count;
                // The text shows the running result count, and the bar gets both figures, for
                // example 55 results against a total match count of 200. After that,
                // updateListViewItem moves this poll's items into the grid on the UI thread, so
                // the next poll's sum starts from the larger grid.
                _progress?.ProgressStringChange(totalResultCount.ToString());

                //プログレスバーの表示
                _progress?.ProgressValueChange(totalResultCount, totalMatchCount);

                //------------------------------------------------
                // リストビューの更新
                // 1秒に１回ループするので、つど更新をかけに行く
                //------------------------------------------------
                updateListViewItem();
            }
        }

        /// <summary>
        ///  リスト検索結果のビューを更新
        /// </summary>
        private void updateListViewItem()
        {
            // Invoke is synchronous, so the worker waits until the temp items have been moved into
            // the grid and cleared. Without that wait, the next GetSearchResult could add to a
            // list the UI is still reading.
            _owner?.Dispatcher.Invoke(new Action(() =>
            {
                //------------------------------------------------
                // 検索結果リストビューにアイテムを追加
                //------------------------------------------------
                workProgressEventDialog_ProgressChanged();
            }
            ));
        }

        /// <summary>
        /// 進捗状況ダイアログの更新
        /// </summary>
        private void workProgressEventDialog_ProgressChanged()
        {
            // Called through updateListViewItem on the UI thread during polling, and directly from
            // progress_Completed once the worker stops. Each call moves everything in
            // TempSearchResultItems into the grid and then empties it.
            if (_owner == null)
            {
                APLog.Print("workProgressEventDialog_ProgressChanged", APLog.LogLevel.Error, "null == _owner");
                return;
            }

            // 表示日時指定フォーマット取得
            var formatter = new AsDateFormatter(
                RegistryAssistant.Instance.DateFormat,
                RegistryAssistant.Instance.TimeNotation
                );

            //------------------------------------------------
            // 検索結果リストビューにアイテムを追加
            //------------------------------------------------
            foreach (SearchResultItem s in _owner?.TempSearchResultItems)
            {
                // The formatter is built once per call from the registry date format and time
                // notation, so every row is formatted the same way. Each row keeps the raw local
                // time, GMT, time zone and summer-time flag beside the formatted text, plus the
                // equipment, camera and channel IDs beside the names resolved through the owner's
                // dictionaries.
                var searchResultData = new SearchListViewItemViewModel(
                    s.RecordDateTime.LocalTime,
                    s.RecordDateTime.Gmt,
                    formatter.FormatDateTime(s.RecordDateTime),
                    s.RecordDateTime.TimeZone,
                    s.RecordDateTime.Summertime,
                    _commonCtrl?.GetEquipmentName(
                        s.EquipmentId,
                        _owner?.EquipmentNameDictionary),
                    _commonCtrl?.GetCameraName(
                        s.CameraId,
                        _owner?.CameraNameDictionary),
                    s.RecordTrigger,
                    s.EquipmentId,
                    s.CameraId,
                    s.ChannelId,
                    _commonCtrl?.GetSearchTextExistence(s.TextExistence),
                    _commonCtrl?.GetSearchStreamType(s.StreamType)
                    );

                // Rows are added straight to the grid's Items collection. WPF allows that only
                // while the grid has no ItemsSource, so the grid must stay unbound.
                _owner?.SearchListDataGrid.Items.Add(searchResultData);
            }

            //------------------------------------------------
            // ビューに描画したので次のビューデータ入れ替え前に
            // テンポラリの中身を削除
            //------------------------------------------------
            _owner?.TempSearchResultItems?.Clear();

            //------------------------------------------------
            // 件数表示
            //------------------------------------------------
            _owner.ResultCount.Text = _owner?.SearchListDataGrid.Items.Count.ToString();
        }

        /// <summary>
        /// リスト検索結果をクリック
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void lvwEventSearchResult_MouseClick(object sender, MouseButtonEventArgs e)
        {
            // 早期離脱判定用フラグ
            bool earlyRelease = false;

            // The finally block releases the SearchDialogs exclusion only when this click took it
            // and found no selected row. A refused request has nothing to release, and a click
            // that starts playback keeps the exclusion held.
            try
            {
                //------------------------------------------------
                // 検索結果リスト操作排他判定
                //------------------------------------------------
                if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.SearchDialogs,
                    ((MasterWindow)System.Windows.Application.Current.MainWindow).OpeItem.OperationTabItemContent))
                {
                    // 早期離脱判定用フラグの更新
                    earlyRelease = true;

                    // 処理なしで終了
                    return;
                }

                //------------------------------------------------
                // X秒無操作ログ作成
                //------------------------------------------------
                APLog.RnoteOverUSER("検索結果リストクリック");

                // SetMaintainsEventSearchData runs before playback starts, so _researchInfo holds
                // the condition and targets of the search that produced the clicked row.
                if (_owner.SearchListDataGrid.SelectedItem != null)
                {
                    // 早期離脱判定用フラグの更新
                    earlyRelease = true;

                    //------------------------------------------------
                    // カーソル変更：砂時計
                    //------------------------------------------------
                    _owner.Cursor = Cursors.Wait;

                    //------------------------------------------------
                    // グリッドの情報を保持する
                    //------------------------------------------------
                    SetMaintainsEventSearchData();

                    //------------------------------------------------
                    // 選択された行の内容で通信相手のサーバー情報を作成
                    //------------------------------------------------
                    _commonCtrl.SetOneStrokePlayImageInfo(
                        _owner.SearchListDataGrid,
                        _owner.StartPlay,
                        _owner.EquipmentNameDictionary,
                        _owner.CameraNameDictionary);
                }
            }
            catch
            {
                // The exception goes on to the caller unchanged. The finally block still resets
                // the cursor and releases the exclusion when this click holds it without playback.
                throw;
            }
            finally
            {
                //------------------------------------------------
                // カーソル変更：矢印
                //------------------------------------------------
                _owner.Cursor = Cursors.Arrow;

                //------------------------------------------------
                // 早期離脱のパス
                //------------------------------------------------
                if(!earlyRelease)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.SearchDialogs,
                    ((MasterWindow)System.Windows.Application.Current.MainWindow).OpeItem.OperationTabItemContent);
                }
            }
        }

        /// <summary>
        /// イベント検索部分の初回のみ行う表示
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void EventSearchLoaded(object sender, System.EventArgs e)
        {
            // InitializeSetting on the owner runs on the first Loaded, after Init has wired every
            // handler above.
            _owner.InitializeSetting();

            // A new delegate for the same method and instance compares equal to the one added in
            // Init. This therefore removes that handler, and later Loaded events skip
            // InitializeSetting.
            _owner.Loaded -= new RoutedEventHandler(EventSearchLoaded);
        }

        /// <summary>
        /// HD600の型番のレコーダがあるかどうかをチェック
        /// </summary>
        /// <returns>HD600があればtrue、なければfalse</returns>
        private bool CheckFindHD600()
        {
            // false limits the scan to checked tree items, so the answer follows the current
            // selection. DisplayIvmdHd600 asks the same HD600 question with true instead.
            return CheckFindRecorderEventSearch(
                new string[]
                {
                    "HD600"
                },
                false);
        }

        /// <summary>
        /// NX400の型番のレコーダがあるかどうかをチェック
        /// </summary>
        /// <returns>NX400があればtrue、なければfalse</returns>
        private bool CheckFindNX400()
        {
            // Any of these four model strings counts as the NX400 family. The first item whose
            // IconType matches one of them ends the scan with true.
            return CheckFindRecorderEventSearch(
                new string[]
                {
                    "NX400",
                    "NX200",
                    "NX300",
                    "NX100"
                },
                false);
        }

        /// <summary>
        /// NUの型番のレコーダがあるかどうかをチェック
        /// </summary>
        /// <returns>NUがあればtrue、なければfalse</returns>
        private bool CheckFindNU()
        {
            // The NU models and the high-end NX group below are the only families that enable
            // user-defined iVMD boxes from the ninth slot on.
            return CheckFindRecorderEventSearch(
                new string[]
                {
                    "NU101",
                    "NU201",
                    "NU300",
                    "NU301"
                },
                false);
        }

        /// <summary>
        /// NXXXXの型番のレコーダがあるかどうかをチェック
        /// </summary>
        /// <returns>NXXXXがあればtrue、なければfalse</returns>
        private bool CheckFindNXHighend()
        {
            // These four high-end models are treated like NU for the user-defined iVMD slots, and
            // they do not enable the stream combo.
            return CheckFindRecorderEventSearch(
                new string[]
                {
                    "NX210",
                    "NX310",
                    "NX410",
                    "NX510"
                },
                false);
        }

        /// <summary>
        /// iVMDの表示を更新する
        /// </summary>
        public void DisplayIvmdHd600()
        {
            // Before Init has stored the owner, this does nothing.
            if (_owner != null)
            {
                // Passing true ignores check states, so an HD600 anywhere in the current tree
                // shows the fixed iVMD boxes, even when none of its items is checked.
                if (!CheckFindRecorderEventSearch(
                    new string[]
                    {
                        "HD600"
                    },
                    true))
                {
                    // Collapsed removes the title and boxes from layout. Their IsChecked values
                    // are kept, and SetEventSearchCondition still reads them into the condition.
                    _owner.IVMDHdTitle.Visibility = Visibility.Collapsed;
                    _owner.SiteAlarmChkBox2.Visibility = Visibility.Collapsed;
                    _owner.LeftDetectionChkBox.Visibility = Visibility.Collapsed;
                    _owner.DirectionDetectionChkBox.Visibility = Visibility.Collapsed;
                    _owner.PrejudiceDetectionChkBox.Visibility = Visibility.Collapsed;
                    _owner.MovementDetectionChkBox.Visibility = Visibility.Collapsed;
                    _owner.StrandedDetectionChkBox.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _owner.IVMDHdTitle.Visibility = Visibility.Visible;
                    _owner.SiteAlarmChkBox2.Visibility = Visibility.Visible;
                    _owner.LeftDetectionChkBox.Visibility = Visibility.Visible;
                    _owner.DirectionDetectionChkBox.Visibility = Visibility.Visible;
                    _owner.PrejudiceDetectionChkBox.Visibility = Visibility.Visible;
                    _owner.MovementDetectionChkBox.Visibility = Visibility.Visible;
                    _owner.StrandedDetectionChkBox.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 対象が持つレコーダのタイプをチェックする
        /// </summary>
        /// <param name="recorderTypes">チェックしたいレコーダタイプ一覧</param>
        /// <param name="noCheck">選択状況を無視するかどうか</param>
        /// <returns>レコーダがあればtrue、なければfalse</returns>
        public bool CheckFindRecorderEventSearch(string[] recorderTypes, bool noCheck)
        {
            // The tree's shape depends on the search unit. Recorder trees carry IDs on their
            // nodes, while Group and Map roots carry GroupInfo or MapInfo models.
            if (_owner.checkBoxChgbool(_owner.Recorder.IsChecked))
            {
                // This walks Items while the other branches walk ItemsSource. Both see the same
                // roots because ClearTreeViewItemCheck sets ItemsSource.
                foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.Items)
                {
                    // レコーダのチェックは最上位のみ
                    if (rootTreeView.IsChecked || noCheck)
                    {
                        // The type loop sits outside the child walks, so a root is scanned again
                        // for each type string. For the four NX400 strings and a folder root, that
                        // means up to four full hierarchy walks.
                        foreach (string recTyp in recorderTypes)
                        {
                            // A root with EquipmentID 0 is a folder node, and its type is found by
                            // searching its descendants.
                            if (rootTreeView.EquipmentID != 0)
                            {
                                // 装置IDがあってもレコーダアイコンじゃなかったらこの時点でもう飛ばす
                                if (recTyp.Equals(
                                    EquipmentManager.Instance.GetInfo(
                                        rootTreeView.EquipmentID,
                                        "IconType",
                                        null)))
                                {
                                    // A root carrying a CameraID is a standalone camera, so a type
                                    // match alone is enough.
                                    if (rootTreeView.CameraID != 0)
                                    {
                                        //起動用カメラが選択されてれば速攻で返す
                                        return true;
                                    }

                                    // For a recorder root, a type match is not enough. At least
                                    // one child, checked unless noCheck is set, must carry both an
                                    // EquipmentID and a CameraID.
                                    foreach (CheckTreeViewModel srecorderTreeView in rootTreeView.Items)
                                    {
                                        if (srecorderTreeView.IsChecked || noCheck)
                                        {
                                            if (srecorderTreeView.EquipmentID != 0
                                                && srecorderTreeView.CameraID != 0
                                                )
                                            {
                                                //起動用カメラが選択されてれば速攻で返す
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // なんか装置ID0の変なツリー混じってるけどスルー
                                if (CheckRecoderTypeForHierarchyItem(
                                    rootTreeView,
                                    recTyp,
                                    noCheck))
                                {
                                    //何かあればtrueを返す
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            else if (_owner.checkBoxChgbool(_owner.Group.IsChecked))
            {
                // Group roots carry their cameras in GroupInfo. When GroupInfo is set, types are
                // checked per camera entry and the root's tree children are not looked at.
                foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.ItemsSource)
                {
                    // レコーダのチェックは最上位のみ
                    if (rootTreeView.IsChecked || noCheck)
                    {
                        CameraGroupModel groupInfo = rootTreeView.GroupInfo;
                        if (groupInfo != null)
                        {
                            foreach (CameraGroupDataModel model in groupInfo.CameraGroupData)
                            {
                                // Entries with EquipmentId 0 are skipped before the IconType
                                // lookup.
                                if (model.EquipmentId != 0)
                                {
                                    foreach (string recTyp in recorderTypes)
                                    {
                                        // Equals is called on the type string, so a null IconType
                                        // from GetInfo fails the match instead of throwing.
                                        if (recTyp.Equals(
                                            EquipmentManager.Instance.GetInfo(
                                                model.EquipmentId,
                                                "IconType",
                                                null)))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A Group root with no GroupInfo is a folder, and the helper searches
                            // its descendants for group nodes.
                            if (CheckRecoderTypeForHierarchyGroupItem(
                                rootTreeView,
                                recorderTypes,
                                noCheck))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Map roots are read from MapInfo.MapCameraData. As with Group roots that have
                // GroupInfo, their tree children are not used.
                foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.ItemsSource)
                {
                    // レコーダのチェックは最上位のみ
                    if (rootTreeView.IsChecked || noCheck)
                    {
                        // This assumes every Map root has a non-null MapInfo.
                        foreach (MapMonitorInfoCameraModel model in rootTreeView.MapInfo.MapCameraData)
                        {
                            // A map camera entry counts only when it has both a camera ID and an
                            // equipment ID.
                            if ((model.CameraId != 0) && (model.EquipmentId != 0))
                            {
                                foreach (string recTyp in recorderTypes)
                                {
                                    if (recTyp.Equals(
                                        EquipmentManager.Instance.GetInfo(
                                            model.EquipmentId,
                                            "IconType",
                                            null)))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when nothing matched. That includes an empty tree, or nothing checked while
            // noCheck is false.
            return false;
        }

        /// <summary>
        /// 階層ツリーの一つのアイテム(レコーダを選択している場合)のレコーダタイプをチェックする
        /// </summary>
        /// <param name="checkTreeViewItems">階層ツリーの一つのアイテム</param>
        /// <param name="recorderType">チェックしたい対象のレコーダタイプ</param>
        /// <param name="noCheck">選択状況を無視するかどうか</param>
        /// <returns>レコーダが見つかればtrue、見つからなければfalse</returns>
        private bool CheckRecoderTypeForHierarchyItem(
            CheckTreeViewModel checkTreeViewItems,
            string recorderType,
            bool noCheck)
        {
            // Only the children of the given node are tested. The node's own check state and IDs
            // are left to the caller.
            bool retFlg = false;

            foreach (CheckTreeViewModel eachRoopCheckItems in checkTreeViewItems.Items)
            {
                // An unchecked child, unless noCheck is set, excludes its whole subtree from the
                // search.
                if (eachRoopCheckItems.IsChecked || noCheck)
                {
                    // This recurses into children that have children. Their own children are
                    // checked inside the recursive call, and leaf children are checked here.
                    if (eachRoopCheckItems.Items.Count > 0)
                    {
                        if (CheckRecoderTypeForHierarchyItem(
                            eachRoopCheckItems,
                            recorderType,
                            noCheck))
                        {
                            // The search continues after a match instead of returning at once.
                            // The result is the same, only slower.
                            retFlg = true;
                        }
                    }
                    else
                    {
                        // A leaf with an EquipmentID but CameraID 0 is never matched, whatever its
                        // IconType.
                        if (eachRoopCheckItems.EquipmentID != 0
                            && eachRoopCheckItems.CameraID != 0)
                        {
                            //装置IDがあってカメラがあればレコーダをチェックしていい
                            if (recorderType.Equals(
                                EquipmentManager.Instance.GetInfo(
                                    eachRoopCheckItems.EquipmentID,
                                    "IconType",
                                    null)))
                            {
                                retFlg = true;
                            }
                        }
                    }
                }
            }

            return retFlg;
        }

        /// <summary>
        /// 階層ツリーの一つのアイテム(カメラグループを選択している場合)のレコーダタイプをチェックする
        /// </summary>
        /// <param name="checkTreeViewItems">階層ツリーの一つのアイテム</param>
        /// <param name="recorderTypes">チェックしたい対象のレコーダタイプ</param>
        /// <param name="noCheck">選択状況を無視するかどうか</param>
        /// <returns>レコーダが見つかればtrue、見つからなければfalse</returns>
        private bool CheckRecoderTypeForHierarchyGroupItem(
            CheckTreeViewModel checkTreeViewItems,
            string[] recorderTypes,
            bool noCheck)
        {
            // Follows the same walk as CheckRecoderTypeForHierarchyItem, but the leaves are group
            // nodes whose GroupInfo lists cameras, and every type string is tried for each camera.
            bool retFlg = false;

            foreach (CheckTreeViewModel eachRoopCheckItems in checkTreeViewItems.Items)
            {
                if (eachRoopCheckItems.IsChecked || noCheck)
                {
                    if (eachRoopCheckItems.Items.Count > 0)
                    {
                        if (CheckRecoderTypeForHierarchyGroupItem(
                            eachRoopCheckItems,
                            recorderTypes,
                            noCheck))
                        {
                            retFlg = true;
                        }
                    }
                    else
                    {
                        // A leaf without GroupInfo contributes nothing.
                        var groupInfo = eachRoopCheckItems.GroupInfo;
                        if (groupInfo != null)
                        {
                            foreach (CameraGroupDataModel model in groupInfo.CameraGroupData)
                            {
                                if (model.EquipmentId != 0)
                                {
                                    foreach (string recTyp in recorderTypes)
                                    {
                                        if (recTyp.Equals(
                                            EquipmentManager.Instance.GetInfo(
                                                model.EquipmentId,
                                                "IconType",
                                                null)))
                                        {
                                            retFlg = true;
                                            break;
                                        }
                                    }
                                    // The inner break only leaves the type loop, and this one
                                    // leaves the camera loop. Sibling tree items are still
                                    // visited, but retFlg stays true from here on.
                                    if (retFlg)
                                    {
                                        //一個でもトゥルーならもういい
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retFlg;
        }

        /// <summary>
        /// 階層ツリーのチェック状態をクリアする
        /// </summary>
        /// <param name="type">検索単位</param>
        private void ClearTreeViewItemCheck(EventSearchUnit type)
        {
            // Before the tree control exists there is nothing to rebuild.
            if (_owner.recEventTreeView == null)
            {
                return;
            }

            // A new collection is assigned as ItemsSource so that the tree rebinds to the chosen
            // unit's roots. The roots themselves are shared with DeviceItems, GroupItems or
            // MapItems, so unchecking them here also clears those lists.
            ObservableCollection<CheckTreeViewModel> newItemsSource = new ObservableCollection<CheckTreeViewModel>();

            // A value outside these three cases leaves the new collection empty, so the tree is
            // bound to no roots.
            switch (type)
            {
                case EventSearchUnit.Recorder:

                    foreach (CheckTreeViewModel rootTreeView in _owner.DeviceItems)
                    {
                        // Roots are unchecked as they are copied, so the rebuilt tree starts with
                        // no root selected.
                        rootTreeView.IsChecked = false;
                        newItemsSource.Add(rootTreeView);
                    }

                    break;

                case EventSearchUnit.Group:

                    foreach (CheckTreeViewModel rootTreeView in _owner.GroupItems)
                    {
                        rootTreeView.IsChecked = false;
                        newItemsSource.Add(rootTreeView);
                    }

                    break;

                case EventSearchUnit.Map:

                    foreach (CheckTreeViewModel rootTreeView in _owner.MapItems)
                    {
                        rootTreeView.IsChecked = false;
                        newItemsSource.Add(rootTreeView);
                    }

                    break;
            }

            // This must run before the merge below, which reads the new ItemsSource.
            _owner.recEventTreeView.ItemsSource = newItemsSource;

            //検索で取得機器のレコーダツリーは、SDKで取得できた情報を使っているのでここで置き換える
            if (type == EventSearchUnit.Recorder)
            {
                ((MasterWindow)System.Windows.Application.Current.MainWindow).MergeSearchDeviceTreeError(_owner.recEventTreeView.ItemsSource as IEnumerable<CheckTreeViewModel>);
            }
        }

        /// <summary>
        /// イベント検索条件の設定
        /// </summary>
        private void SetEventSearchCondition()
        {
            // Each call builds a fresh condition. A box that is not checked leaves its field at
            // whatever SearchCondition sets by default.
            SearchCondition searchCondition = new SearchCondition();

            // 検索タイプ：イベント検索
            searchCondition.SearchType = SearchCondition.KindOfSearch.RecordSearch;

            // Without an owner, the condition is built but never stored, and EventSearchCondition
            // keeps its previous value.
            if (_owner != null)
            {
                //------------------------------------------------
                // 検索条件：録画指示種別
                //------------------------------------------------
                if (_owner.checkBoxChgbool(_owner.ManualChkBox.IsChecked))
                {
                    // 手動
                    searchCondition.ManualSearch = SearchEventExistence.Target;
                }
                // Each checked box sets its own field to Target, and unchecked boxes are not
                // written. Several event types can therefore be searched together.
                if (_owner.checkBoxChgbool(_owner.ScheduleChkBox.IsChecked))
                {
                    // スケジュール
                    searchCondition.ScheduleSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.EmergencyChkBox.IsChecked))
                {
                    // 緊急
                    searchCondition.EmergencySearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.SiteAlarmChkBox.IsChecked))
                {
                    // サイトアラーム
                    searchCondition.CamAlmSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.PinAlarmChkBox.IsChecked))
                {
                    // 端子アラーム
                    searchCondition.TrmSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.CommandAlarmChkBox.IsChecked))
                {
                    // 指令信号
                    searchCondition.ComSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.VMDChkBox.IsChecked))
                {
                        // VMD
                        searchCondition.VmdSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.VideoLosChkBox.IsChecked))
                {
                    // ビデオロス
                    searchCondition.LossSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.SDMemoryBkChkBox.IsChecked))
                {
                    // SDメモリーバックアップ
                    searchCondition.SdBackupSearch = SearchEventExistence.Target;
                }

                //------------------------------------------------
                // 検索条件：テキスト有無
                //------------------------------------------------
                if (_owner.TextCmbBox.SelectedIndex == 0)
                {
                    // 関係なし
                    searchCondition.TextSearch = SearchEventExistence.No;
                }
                // The three index checks are separate ifs. An index outside 0 to 2, such as -1
                // with nothing selected, leaves TextSearch at its default.
                if (_owner.TextCmbBox.SelectedIndex == 1)
                {
                    // テキストあり
                    searchCondition.TextSearch = SearchEventExistence.Target;
                }
                if (_owner.TextCmbBox.SelectedIndex == 2)
                {
                    // テキストなしのみ
                    searchCondition.TextSearch = SearchEventExistence.Exclusion;
                }

                //------------------------------------------------
                // 検索条件：ストリーム
                //------------------------------------------------
                if (_owner.StreamCmbBox.SelectedIndex == 0)
                {
                    // 関係なし
                    searchCondition.StreamSearch = SearchEventExistence.No;
                }
                // The stream combo uses the same 0, 1, 2 mapping. It is read here even while it is
                // disabled because no NX400-family recorder is checked.
                if (_owner.StreamCmbBox.SelectedIndex == 1)
                {
                    // ストリームあり
                    searchCondition.StreamSearch = SearchEventExistence.Target;
                }
                if (_owner.StreamCmbBox.SelectedIndex == 2)
                {
                    // ストリームなし
                    searchCondition.StreamSearch = SearchEventExistence.Exclusion;
                }

                //------------------------------------------------
                // 複数カメラ対象イベント
                //------------------------------------------------
                if (_owner.checkBoxChgbool(_owner.SiteAlarmChkBox2.IsChecked))
                {
                    // iVMDサイトアラーム
                    searchCondition.iVMDtrmSearch = SearchEventExistence.Target;
                }

                //------------------------------------------------
                // 単一カメラ対象イベント
                //------------------------------------------------
                if (_owner.checkBoxChgbool(_owner.LeftDetectionChkBox.IsChecked))
                {
                    // iVMD検索条件：置去り物検知
                    searchCondition.LeftDetectSearch = SearchEventExistence.Target;
                }
                // The null-conditional passes null to checkBoxChgbool when
                // DirectionDetectionChkBox is missing, instead of throwing.
                // StrandedDetectionChkBox below is read the same way.
                if (_owner.checkBoxChgbool(_owner.DirectionDetectionChkBox?.IsChecked))
                {
                    // iVMD検索条件：進入方向検知
                    searchCondition.DirectionDetectSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.PrejudiceDetectionChkBox.IsChecked))
                {
                    // iVMD検索条件：妨害物検知
                    searchCondition.InterferenceDetectSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.MovementDetectionChkBox.IsChecked))
                {
                    // iVMD検索条件：動体検知
                    searchCondition.MotionDetectSearch = SearchEventExistence.Target;
                }
                if (_owner.checkBoxChgbool(_owner.StrandedDetectionChkBox?.IsChecked))
                {
                    // iVMD検索条件：滞留検知
                    searchCondition.RetentionDetectSearch = SearchEventExistence.Target;
                }
                // The dictionary keys are 1-based positions among the CheckBox children,
                // placeholders included. SetDisplayEventSearchEvent maps key k back to
                // Children[k-1], so the area must hold only CheckBoxes in the same order.
                var count = 1;
                foreach (var el in _owner.IVMDUserDefinedCheckBoxArea.Children)
                {
                    if (el is CheckBox ceel)
                    {
                        // Every CheckBox in the area gets a key, whether it is checked or not. The
                        // null-conditionals mean nothing is recorded if IvmdUserDefinedDic is
                        // null.
                        searchCondition?.IvmdUserDefinedDic?.Add(count, _owner.checkBoxChgbool(ceel.IsChecked));
                        count++;
                    }
                }

                //------------------------------------------------
                // 検索条件：日付
                //------------------------------------------------
                searchCondition.StartTime = new AsDateTime(
                        new DateTime(_owner.StartDatePicker.SelectedDate.Value.Year, _owner.StartDatePicker.SelectedDate.Value.Month,
                                                _owner.StartDatePicker.SelectedDate.Value.Day,
                                                Convert.ToInt32(_owner.StartHourCmbBox.SelectedIndex),
                                                Convert.ToInt32(_owner.StartTimeCmbBox.Text), Convert.ToInt32("0")
                                     ));

                // Both times take the hour from the hour combo's selected index and the minutes
                // from the minute combo's text, with seconds fixed at 0. For example, index 14
                // with text "05" on a picked date gives 14:05:00 on that date. A picker with no
                // date throws at SelectedDate.Value, and minute text that is not a number throws
                // in Convert.ToInt32.
                searchCondition.EndTime = new AsDateTime(
                        new DateTime(_owner.EndDatePicker.SelectedDate.Value.Year, _owner.EndDatePicker.SelectedDate.Value.Month,
                                                _owner.EndDatePicker.SelectedDate.Value.Day,
                                                Convert.ToInt32(_owner.EndHourCmbBox.SelectedIndex),
                                                Convert.ToInt32(_owner.EndTimeCmbBox.Text), Convert.ToInt32("0")
                                     ));

                //------------------------------------------------
                // 検索条件を設定
                //------------------------------------------------
                _owner.EventSearchCondition = searchCondition;
            }
        }

        /// <summary>
        /// イベント検索対象情報の設定
        /// </summary>
        /// <returns>条件を1つでも満たしていればtrue</returns>
        private bool SetEventSearchTargetCollection()
        {
            // Builds recorder entries from the checked tree for the current unit, each entry being
            // one EquipmentId with its camera IDs. It also records the unit and the group or map
            // numbers in _researchInfo. It returns false when nothing was collected, so that no
            // search starts.
            SearchTargetEquipmentInfoCollection searchTargetCollection = new SearchTargetEquipmentInfoCollection();


            //------------------------------------------------
            // 対象：レコーダ
            //------------------------------------------------
            if (_owner.checkBoxChgbool(_owner.Recorder.IsChecked))
            {
                // The unit is recorded before any targets are gathered, so it changes even when
                // this method returns false.
                _researchInfo.eventSearchUnit = EventSearchUnit.Recorder;

                // ※OK、ガードボタンが活性制御になっているので
                //　選択しているツリー項目は必ず1つ以上あることは保障されている
                foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.ItemsSource)
                {
                    if (rootTreeView != null)
                    {
                        // A root without children is a standalone camera and is merged by
                        // EquipmentID. A root with children is a recorder, or a folder when its
                        // EquipmentID is 0.
                        if (rootTreeView.Items.Count == 0)
                        {
                            // 子無し最下層
                            if (rootTreeView.IsChecked)
                            {
                                if ((rootTreeView.EquipmentID != 0) && (rootTreeView.CameraID != 0))
                                {

                                    // Leaf cameras are grouped by EquipmentID, so cameras from the
                                    // same recorder end up in one target entry.
                                    if (searchTargetCollection.Count() == 0)
                                    {
                                        //------------------------------------------------
                                        // コレクションが空だったので、子要素を新規の値を入れて追加
                                        //------------------------------------------------
                                        var equip = new SearchTargetEquipmentInfo();
                                        equip.EquipmentId = rootTreeView.EquipmentID;
                                        equip.TargetCameraIdList.Add(rootTreeView.CameraID);
                                        searchTargetCollection.Add(equip);
                                    }
                                    else
                                    {
                                        //------------------------------------------------
                                        // コレクションに値があるので、IDに一致する箇所を探して、追加
                                        //------------------------------------------------
                                        var countIdx = 0;
                                        // For example, with entries for equipment 5 and 7, a
                                        // camera on 7 is appended to the second entry and the loop
                                        // breaks. A camera on 9 runs the loop to the end, leaving
                                        // countIdx equal to maxCnt, so it gets a new entry.
                                        var maxCnt = searchTargetCollection.Count();
                                        for (countIdx = 0; countIdx < maxCnt; countIdx++)
                                        {
                                            if (searchTargetCollection[countIdx].EquipmentId == rootTreeView.EquipmentID)
                                            {
                                                searchTargetCollection[countIdx].TargetCameraIdList.Add(rootTreeView.CameraID);
                                                break;
                                            }
                                        }

                                        //------------------------------------------------
                                        // 該当がなかったら、新規に追加
                                        //------------------------------------------------
                                        if (countIdx == maxCnt)
                                        {
                                            var equip = new SearchTargetEquipmentInfo();
                                            equip.EquipmentId = rootTreeView.EquipmentID;
                                            equip.TargetCameraIdList.Add(rootTreeView.CameraID);
                                            searchTargetCollection.Add(equip);
                                        }

                                   }
                               }
                            }
                        }
                        else
                        {
                            // レコーダチェックボックスは一つだけ表示されている状態
                            if (rootTreeView.IsChecked)
                            {
                                // For a recorder root, every checked child's CameraID is added
                                // without checking for duplicates.
                                var equip = new SearchTargetEquipmentInfo();
                                if (rootTreeView.EquipmentID != 0)
                                {
                                    // 子要素でチェックされているカメラを追加
                                    equip.EquipmentId = rootTreeView.EquipmentID;
                                    foreach (CheckTreeViewModel childTreeView in rootTreeView.Items)
                                    {
                                        if (childTreeView.IsChecked)
                                        {
                                            equip.TargetCameraIdList.Add(childTreeView.CameraID);
                                        }
                                    }
                                    // The entry is added even when no child is checked, which
                                    // gives an empty camera list. The operation-log loop then
                                    // writes nothing for that recorder.
                                    searchTargetCollection.Add(equip);
                                }
                                else
                                {
                                    // A checked root with EquipmentID 0 is a folder. The helper
                                    // gathers the checked camera leaves below it and merges them
                                    // by EquipmentID.
                                    GetSearchTargetForHierarchy(rootTreeView, ref searchTargetCollection);
                                }
                            }
                        }
                    }
                }

            }
            //------------------------------------------------
            // 対象：グループ
            //------------------------------------------------
            else if (_owner.checkBoxChgbool(_owner.Group.IsChecked))
            {
                // Group targets are merged by equipment across all checked groups. Each group's
                // GroupSeq is kept in _researchInfo.groupSeqNo so the selection can be restored
                // later.
                _researchInfo.eventSearchUnit = EventSearchUnit.Group;

                // 初回設定有無
                bool IsFirst = false;

                // EquipmentIdが同じレコーダがあるか
                bool IsSameEquipmentId = false;

                // カメラグループ情報は最下層
                _researchInfo.groupSeqNo = new Collection<int>();
                // IsFirst and IsSameEquipmentId are shared across all checked groups, so entries
                // are merged by equipment across groups.
                foreach (CheckTreeViewModel prtv in _owner.recEventTreeView.ItemsSource)
                {
                    if (prtv.IsChecked)
                    {
                        CameraGroupModel groupInfo = prtv.GroupInfo;
                        if (groupInfo != null)
                        {
                            //------------------------------------------------
                            // カメラグループ検索
                            //------------------------------------------------
                            _researchInfo.groupSeqNo.Add(groupInfo.GroupSeq);
                            // For example, group A with (equipment 2, camera 1) and group B with
                            // (2, 1) and (4, 3) give equipment 2 with [1] and equipment 4 with
                            // [3]. The repeated camera is dropped by the duplicate check below.
                            foreach (var info in groupInfo.CameraGroupData)
                            {
                                var equip = new SearchTargetEquipmentInfo();

                                // Until the first non-zero equipment is added, entries with
                                // EquipmentId 0 are skipped.
                                if (IsFirst == false)
                                {
                                    if (info.EquipmentId != 0)
                                    {
                                        // 装置ID
                                        equip.EquipmentId = info.EquipmentId;

                                        // カメラID
                                        equip.TargetCameraIdList.Add(info.CameraId);
                                        searchTargetCollection.Add(equip);
                                        IsFirst = true;
                                    }
                                }
                                else
                                {
                                    var cnt = 0;
                                    // If several entries shared the same equipment, the last one
                                    // found would win. The merge logic keeps only one entry per
                                    // equipment anyway.
                                    for (int i = 0; i < searchTargetCollection.Count; i++)
                                    {
                                        if (searchTargetCollection[i].EquipmentId == info.EquipmentId)
                                        {
                                            IsSameEquipmentId = true;
                                            cnt = i;
                                        }
                                    }
                                    if (IsSameEquipmentId)
                                    {
                                        //------------------------------------------------
                                        // 重複チェック
                                        //------------------------------------------------
                                        bool equalChk = false;
                                        // The duplicate check compares camera IDs only within the
                                        // matched entry, so the same camera ID under another
                                        // recorder is kept.
                                        foreach (var searchCameraId
                                            in searchTargetCollection[cnt].TargetCameraIdList)
                                        {
                                            if (searchCameraId == info.CameraId)
                                            {
                                                equalChk = true;
                                            }
                                        }

                                        if (equalChk == false)
                                        {
                                            searchTargetCollection[cnt].TargetCameraIdList.Add(info.CameraId);
                                        }
                                        // This flag is reset so the next camera is matched fresh.
                                        IsSameEquipmentId = false;
                                    }
                                    else
                                    {
                                        // An entry with EquipmentId 0 that arrives after the first
                                        // target matches no existing entry and is not added
                                        // either, so it is dropped.
                                        if (info.EquipmentId != 0)
                                        {
                                            equip.EquipmentId = info.EquipmentId;
                                            equip.TargetCameraIdList.Add(info.CameraId);
                                            searchTargetCollection.Add(equip);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Folder roots without GroupInfo pass the same flags and collection by
                            // ref, so merging carries on across nested groups.
                            GetSearchTargetForHierarchyGroup(prtv, ref IsFirst, ref IsSameEquipmentId, ref searchTargetCollection);
                        }
                    }
                }
            }
            //------------------------------------------------
            // 対象：マップ
            //------------------------------------------------
            else
            {
                // Map targets use the same first-entry and merge rules as groups, keyed by each
                // map camera's EquipmentId.
                _researchInfo.eventSearchUnit = EventSearchUnit.Map;

                // 初回設定有無
                bool IsFirst = false;

                // EquipmentIdが同じレコーダがあるか
                bool IsSameEquipmentId = false;

                // マップ情報は最下層
                _researchInfo.mapSeqNo = new Collection<int>();
                foreach (CheckTreeViewModel prtv in _owner.recEventTreeView.ItemsSource)
                {
                    if (prtv.IsChecked)
                    {
                        //------------------------------------------------
                        // マップ記憶
                        //------------------------------------------------
                        MapMonitorInfoModel mapMonitorInfo = prtv.MapInfo;
                        // This assumes every checked Map root has MapInfo.
                        _researchInfo.mapSeqNo.Add(mapMonitorInfo.MapSequence);

                        // A checked map with no cameras still has its MapSequence recorded above,
                        // but it adds no targets.
                        if (mapMonitorInfo.MapCameraData.Count != 0)
                        {
                            //------------------------------------------------
                            // マップ検索
                            //------------------------------------------------
                            for (int i = 0; i < mapMonitorInfo.MapCameraData.Count; i++)
                            {
                                var equip = new SearchTargetEquipmentInfo();

                                if (IsFirst == false)
                                {
                                    if (mapMonitorInfo.MapCameraData[i].EquipmentId != 0)
                                    {
                                        // 装置ID
                                        equip.EquipmentId
                                            = mapMonitorInfo.MapCameraData[i].EquipmentId;

                                        // カメラID
                                        equip.TargetCameraIdList.Add(mapMonitorInfo.MapCameraData[i].CameraId);
                                        searchTargetCollection.Add(equip);
                                        IsFirst = true;
                                    }
                                }
                                else
                                {
                                    var cnt = 0;
                                    for (int k = 0; k < searchTargetCollection.Count; k++)
                                    {
                                        if (searchTargetCollection[k].EquipmentId == mapMonitorInfo.MapCameraData[i].EquipmentId)
                                        {
                                            IsSameEquipmentId = true;
                                            cnt = k;
                                        }
                                    }
                                    if (IsSameEquipmentId)
                                    {
                                        //------------------------------------------------
                                        // 重複チェック
                                        //------------------------------------------------
                                        bool equalChk = false;
                                        foreach (var searchCameraId
                                            in searchTargetCollection[cnt].TargetCameraIdList)
                                        {
                                            if (searchCameraId == mapMonitorInfo.MapCameraData[i].CameraId)
                                            {
                                                equalChk = true;
                                            }
                                        }

                                        if (equalChk == false)
                                        {
                                            searchTargetCollection[cnt].TargetCameraIdList.Add(mapMonitorInfo.MapCameraData[i].CameraId);
                                        }
                                        IsSameEquipmentId = false;
                                    }
                                    else
                                    {
                                        if (mapMonitorInfo.MapCameraData[i].EquipmentId != 0)
                                        {
                                            equip.EquipmentId = mapMonitorInfo.MapCameraData[i].EquipmentId;
                                            equip.TargetCameraIdList.Add(mapMonitorInfo.MapCameraData[i].CameraId);
                                            searchTargetCollection.Add(equip);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //------------------------------------------------
            // イベント検索保持情報に設定
            //------------------------------------------------
            if (searchTargetCollection.Count != 0)
            {
                // The owner's target collection is replaced only on success. When this returns
                // false, it still holds the previous search's targets.
                _owner.EventSearchTargetInfoCollection = searchTargetCollection;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 階層の一番下のツリーまで潜り、昇順役の装置かつカメラIDがあるものを見つけて格納
        /// </summary>
        /// <param name="prtv">対象のツリー</param>
        /// <param name="searchTargetCollection">格納先</param>
        private void GetSearchTargetForHierarchy(CheckTreeViewModel prtv, ref SearchTargetEquipmentInfoCollection searchTargetCollection)
        {
            // An unchecked node stops the descent, so cameras under an unchecked folder are not
            // collected even if they are checked themselves.
            if (prtv.IsChecked)
            {
                // A node with both IDs is a camera leaf. Any other checked node is descended into.
                // Unchecked subtrees are skipped entirely.
                if ((prtv.EquipmentID != 0) && (prtv.CameraID != 0))
                {
                    if (prtv.EquipmentID != 0)
                    {
                        if (searchTargetCollection.Count() == 0)
                        {
                            //------------------------------------------------
                            // コレクションが空だったので、子要素を新規の値を入れて追加
                            //------------------------------------------------
                            var equip = new SearchTargetEquipmentInfo();
                            equip.EquipmentId = prtv.EquipmentID;
                            equip.TargetCameraIdList.Add(prtv.CameraID);
                            searchTargetCollection.Add(equip);
                            return;
                        }
                        else
                        {
                            //------------------------------------------------
                            // コレクションに値があるので、IDに一致する箇所を探して、追加
                            //------------------------------------------------
                            var countIdx = 0;
                            // Uses the same search-then-append merge as the childless roots in
                            // SetEventSearchTargetCollection.
                            var maxCnt = searchTargetCollection.Count();
                            for (countIdx = 0; countIdx < maxCnt; countIdx++)
                            {
                                if (searchTargetCollection[countIdx].EquipmentId == prtv.EquipmentID)
                                {
                                    searchTargetCollection[countIdx].TargetCameraIdList.Add(prtv.CameraID);
                                    break;
                                }
                            }

                            //------------------------------------------------
                            // 該当がなかったら、新規に追加
                            //------------------------------------------------
                            if (countIdx == maxCnt)
                            {
                                var equip = new SearchTargetEquipmentInfo();
                                equip.EquipmentId = prtv.EquipmentID;
                                equip.TargetCameraIdList.Add(prtv.CameraID);
                                searchTargetCollection.Add(equip);
                                return;
                            }
                        }
                    }
                }
                // 子供がいる場合、再帰する
                else
                {
                    // Children are visited in tree order, so the camera IDs within one entry
                    // follow that order.
                    foreach (var chitem in prtv.Items)
                    {
                        GetSearchTargetForHierarchy(chitem, ref searchTargetCollection);
                    }
                }
            }
        }

        /// <summary>
        /// 階層の一番下のツリーまで潜り、昇順役の装置かつカメラIDがあるものを見つけて格納
        /// </summary>
        /// <param name="prtv">対象のツリー</param>
        /// <param name="flgFirst">何番目か</param>
        /// <param name="flgSameEquipmentId">同装置フラグ</param>
        /// <param name="searchTargetCollection">格納先</param>
        private void GetSearchTargetForHierarchyGroup(CheckTreeViewModel prtv, ref bool flgFirst, ref bool flgSameEquipmentId, ref SearchTargetEquipmentInfoCollection searchTargetCollection)
        {
            // Folders have no GroupInfo, so the walk descends until it reaches group nodes and
            // merges their cameras with the same rules as checked Group roots. Check states below
            // the checked root are not tested, so every group under it contributes.
            var carmeraGr = prtv.GroupInfo;

            if (carmeraGr != null)
            {
                // groupSeqNo must already have been created by SetEventSearchTargetCollection
                // before this is called.
                _researchInfo.groupSeqNo.Add(carmeraGr.GroupSeq);
                foreach (var info in carmeraGr.CameraGroupData)
                {
                    var equip = new SearchTargetEquipmentInfo();

                    if (flgFirst == false)
                    {
                        if (info.EquipmentId != 0)
                        {
                            // 装置ID
                            equip.EquipmentId = info.EquipmentId;

                            // カメラID
                            equip.TargetCameraIdList.Add(info.CameraId);
                            searchTargetCollection.Add(equip);
                            flgFirst = true;
                        }
                    }
                    else
                    {
                        var cnt = 0;
                        for (int i = 0; i < searchTargetCollection.Count; i++)
                        {
                            if (searchTargetCollection[i].EquipmentId == info.EquipmentId)
                            {
                                flgSameEquipmentId = true;
                                cnt = i;
                            }
                        }
                        if (flgSameEquipmentId)
                        {
                            //------------------------------------------------
                            // 重複チェック
                            //------------------------------------------------
                            bool equalChk = false;
                            foreach (var searchCameraId
                                in searchTargetCollection[cnt].TargetCameraIdList)
                            {
                                if (searchCameraId == info.CameraId)
                                {
                                    equalChk = true;
                                }
                            }

                            if (equalChk == false)
                            {
                                searchTargetCollection[cnt].TargetCameraIdList.Add(info.CameraId);
                            }

                            flgSameEquipmentId = false;
                        }
                        else
                        {
                            if (info.EquipmentId != 0)
                            {
                                equip.EquipmentId = info.EquipmentId;
                                equip.TargetCameraIdList.Add(info.CameraId);
                                searchTargetCollection.Add(equip);
                            }
                        }
                    }
                }
            }
            else
            {
                //Groupは階層の２つ目に存在なので、ConfigModelは無しで１つ掘る
                foreach (var chitem in prtv.Items)
                {
                    GetSearchTargetForHierarchyGroup(chitem, ref flgFirst, ref flgSameEquipmentId, ref searchTargetCollection);
                }
            }
        }

        /// <summary>
        /// イベント検索条件に従って日付を表示する
        /// </summary>
        public void SetDisplaySearchTime()
        {
            // With a saved condition, the selectors are set from its local start and end times.
            // Each assignment can raise ChangedSearchDateTime, and the guard folds those events
            // into one OK check.
            if (_researchInfo.eventSearchCondition != null)
            {
                //------------------------------------------------
                // 時刻コンボボックスの値を時刻にする
                // パフォーマンス向上のため、画面構築中はこの処理は行ってはならない
                //------------------------------------------------
                _commonCtrl.SetDisplaySearchHour(_owner.StartHourCmbBox, _researchInfo.eventSearchCondition.StartTime.LocalTime);
                _commonCtrl.SetDisplaySearchHour(_owner.EndHourCmbBox, _researchInfo.eventSearchCondition.EndTime.LocalTime);

                //------------------------------------------------
                // カレンダー・時刻・分指定
                //------------------------------------------------
                if (_researchInfo.eventSearchCondition.StartTime.LocalTime.Minute < 10)
                {
                    // Minutes under 10 get a leading zero, so 5 is shown as "05". Convert.ToInt32
                    // in SetEventSearchCondition reads that back as 5.
                    _owner.StartTimeCmbBox.Text = Convert.ToString(
                        "0" + _researchInfo.eventSearchCondition.StartTime.LocalTime.Minute);
                }
                else
                {
                    _owner.StartTimeCmbBox.Text = Convert.ToString(_researchInfo.eventSearchCondition.StartTime.LocalTime.Minute);
                }

                if (_researchInfo.eventSearchCondition.EndTime.LocalTime.Minute < 10)
                {
                    _owner.EndTimeCmbBox.Text = Convert.ToString(
                        "0" + _researchInfo.eventSearchCondition.EndTime.LocalTime.Minute);
                }
                else
                {
                    _owner.EndTimeCmbBox.Text = Convert.ToString(_researchInfo.eventSearchCondition.EndTime.LocalTime.Minute);
                }

                //------------------------------------------------
                // カレンダーの値がないので、値は明示的に入れておく
                //------------------------------------------------
                _owner.StartDatePicker.Text = _researchInfo.eventSearchCondition.StartTime.LocalTime.ToString();
                // Text is set to the full date and time first. The SelectedDate assignments that
                // follow set each picker to the date part only.
                _owner.EndDatePicker.Text = _researchInfo.eventSearchCondition.EndTime.LocalTime.ToString();
                _owner.StartDatePicker.SelectedDate = _researchInfo.eventSearchCondition.StartTime.LocalTime.Date;
                _owner.EndDatePicker.SelectedDate = _researchInfo.eventSearchCondition.EndTime.LocalTime.Date;
            }
            else
            {
                //------------------------------------------------
                // 検索条件が無かったら、現在日時を設定する
                // 通知情報なしでの検索画面を開いた時、
                // カレンダー・時刻・分がすべて空となるため
                //------------------------------------------------
                _owner.SetDisplayDateTimeNow();
            }
        }

        /// <summary>
        /// イベント検索対象の種別情報を表示する
        /// </summary>
        public void SetDisplayEventSearchUnit()
        {
            //------------------------------------------------
            // 検索対象
            //------------------------------------------------
            switch (_researchInfo.eventSearchUnit)
            {
                // The saved targets are matched back onto the recorder tree by EquipmentID and
                // CameraID, one saved entry at a time.
                case EventSearchUnit.Recorder:
                    _owner.Recorder.IsChecked = true;

                    // レコーダの場合はコレクションが分かれている
                    foreach (var eachTargetCollection in _researchInfo.eventSearchTargetCollection)
                    {
                        // Every saved entry is compared against every root, so the work grows with
                        // both counts.
                        foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.ItemsSource)
                        {
                            if (rootTreeView != null)
                            {
                                if (rootTreeView.EquipmentID != 0)
                                {
                                    // A root with an EquipmentID and no CameraID is a recorder
                                    // whose children are its cameras. A root with both IDs is a
                                    // standalone camera.
                                    if ((rootTreeView.EquipmentID != 0) && (rootTreeView.CameraID == 0))
                                    {
                                        //レコーダ(単体)
                                        if (rootTreeView.EquipmentID == eachTargetCollection.EquipmentId)
                                        {
                                            //------------------------------------------------
                                            // レコーダ名が一致したら、チェック対象のコレクションをループ
                                            //------------------------------------------------
                                            foreach (var cameraId in eachTargetCollection.TargetCameraIdList)
                                            {
                                                //------------------------------------------------
                                                // カメラIDの一致したらツリービューにチェックを入れる
                                                //------------------------------------------------
                                                foreach (CheckTreeViewModel checkTreeItem in rootTreeView.Items)
                                                {
                                                    // Inside a matched recorder, cameras are checked by
                                                    // CameraID. A saved ID with no matching child is
                                                    // skipped.
                                                    if (checkTreeItem.CameraID == cameraId)
                                                    {
                                                        checkTreeItem.IsChecked = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //カメラ(単体)
                                        foreach (var cameraId in eachTargetCollection.TargetCameraIdList)
                                        {
                                            // A standalone camera root is matched by CameraID
                                            // alone. Its EquipmentID is not compared with the
                                            // saved entry's.
                                            if (rootTreeView.CameraID == cameraId)
                                            {
                                                rootTreeView.IsChecked = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //親がいるチェック
                                    SetHierarchyNodeCheckFromIdList(rootTreeView,
                                                                    eachTargetCollection.TargetCameraIdList);
                                }
                            }
                        }
                    }
                    break;
                case EventSearchUnit.Group:
                    _owner.Group.IsChecked = true;

                    // Groups are restored from _researchInfo.groupSeqNo, not from the saved camera
                    // lists.
                    foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.ItemsSource)
                    {
                        //ツリービューにボタンオンで描画したタイミングでGroupモデルもキャッシュしてあるので、
                        //それを見てGroupが何か判断する
                        CameraGroupModel groupInfo = rootTreeView.GroupInfo;
                        if (groupInfo != null)
                        {
                            foreach (int groupSeq in _researchInfo.groupSeqNo)
                            {
                                if (groupInfo.GroupSeq == groupSeq)
                                {
                                    rootTreeView.IsChecked = true;
                                }
                            }
                        }
                    }
                    break;
                case EventSearchUnit.Map:
                    _owner.Map.IsChecked = true;

                    // Maps are restored from _researchInfo.mapSeqNo in the same way.
                    foreach (CheckTreeViewModel rootTreeView in _owner.recEventTreeView.ItemsSource)
                    {
                        //ツリービューにボタンオンで描画したタイミングでMAPモデルもキャッシュしてあるので、それを見てMAPを判断する
                        MapMonitorInfoModel mapInfo = rootTreeView.MapInfo;
                        foreach (var mapSeq in _researchInfo.mapSeqNo)
                        {
                            // This assumes every Map root has MapInfo.
                            if (mapInfo.MapSequence == mapSeq)
                            {
                                rootTreeView.IsChecked = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 階層の一番下のツリーまで潜り、装置IDとカメラIDがあるものがリストにカメラIDにあるならばチェックを入れる
        /// </summary>
        /// <param name="prtv">対象のツリー</param>
        /// <param name="cameraIDList">検索したいカメラIDリスト</param>
        public void SetHierarchyNodeCheckFromIdList(CheckTreeViewModel prtv, Collection<int> cameraIDList)
        {
            // Leaves are nodes with both IDs and are matched by CameraID alone. A match sets
            // IsChecked and nothing here clears it, so cameras that are already checked stay
            // checked.
            if ((prtv.EquipmentID != 0) && (prtv.CameraID != 0))
            {
                foreach (var cameraId in cameraIDList)
                {
                    if (prtv.CameraID == cameraId)
                    {
                        prtv.IsChecked = true;
                    }
                }
            }
            else
            {
                // 子供がいる場合、再帰する
                foreach (var chitem in prtv.Items)
                {
                    SetHierarchyNodeCheckFromIdList(chitem, cameraIDList);
                }
            }
        }

        /// <summary>
        /// イベント検索条件に従ってチェックボックスにチェックを表示する
        /// </summary>
        public void SetDisplayEventSearchEvent()
        {
            //------------------------------------------------
            // 検索条件：録画指示種別
            //------------------------------------------------
            if (_researchInfo.eventSearchCondition.ManualSearch == SearchEventExistence.Exclusion)
            {
                // 手動
                _owner.ManualChkBox.IsChecked = false;
            }
            // These event boxes are only ever cleared, and only when the saved state is Exclusion.
            // For any other saved state, the box keeps what it shows now.
            if (_researchInfo.eventSearchCondition.ScheduleSearch == SearchEventExistence.Exclusion)
            {
                // スケジュール
                _owner.ScheduleChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.EmergencySearch == SearchEventExistence.Exclusion)
            {
                // 緊急
                _owner.EmergencyChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.CamAlmSearch == SearchEventExistence.Exclusion)
            {
                // サイトアラーム
                _owner.SiteAlarmChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.TrmSearch == SearchEventExistence.Exclusion)
            {
                // 端子アラーム
                _owner.PinAlarmChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.ComSearch == SearchEventExistence.Exclusion)
            {
                // 指令信号
                _owner.CommandAlarmChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.VmdSearch == SearchEventExistence.Exclusion)
            {
                // VMD
                _owner.VMDChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.LossSearch == SearchEventExistence.Exclusion)
            {
                // ビデオロス
                _owner.VideoLosChkBox.IsChecked = false;
            }
            // SD backup works the other way: it is checked when the saved state is Target and left
            // alone otherwise.
            if (_researchInfo.eventSearchCondition.SdBackupSearch == SearchEventExistence.Target)
            {
                // SDメモリーバックアップ
                _owner.SDMemoryBkChkBox.IsChecked = true;
            }
            if (_researchInfo.eventSearchCondition.iVMDtrmSearch == SearchEventExistence.Exclusion)
            {
                // iVMDサイトアラーム
                _owner.SiteAlarmChkBox2.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.LeftDetectSearch == SearchEventExistence.Exclusion)
            {
                // iVMD検索条件：置去り物検知
                _owner.LeftDetectionChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition?.DirectionDetectSearch == SearchEventExistence.Exclusion)
            {
                // iVMD検索条件：進入方向検知
                _owner.DirectionDetectionChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.InterferenceDetectSearch == SearchEventExistence.Exclusion)
            {
                // iVMD検索条件：妨害物検知
                _owner.PrejudiceDetectionChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition.MotionDetectSearch == SearchEventExistence.Exclusion)
            {
                // iVMD検索条件：動体検知
                _owner.MovementDetectionChkBox.IsChecked = false;
            }
            if (_researchInfo.eventSearchCondition?.RetentionDetectSearch == SearchEventExistence.Exclusion)
            {
                // iVMD検索条件：滞留検知
                _owner.StrandedDetectionChkBox.IsChecked = false;
            }
            // User-defined boxes are set to the saved value either way. Key k goes to Children[k -
            // 1], so key 1 restores the first child.
            foreach (var el in _researchInfo.eventSearchCondition.IvmdUserDefinedDic)
            {
                ((CheckBox)_owner.IVMDUserDefinedCheckBoxArea.Children[el.Key - 1]).IsChecked = el.Value;
            }
        }

        /// <summary>
        /// イベント検索条件に従ってコンボボックスの値を表示する
        /// </summary>
        public void SetDisplayEventSearchText()
        {
            //------------------------------------------------
            // 検索条件：テキスト有無
            //------------------------------------------------
            switch (_researchInfo.eventSearchCondition.TextSearch)
            {
                // The indexes mirror the ones SetEventSearchCondition reads: 0 for No, 1 for
                // Target and 2 for Exclusion. Any other state leaves the selection unchanged.
                case SearchEventExistence.No:
                    _owner.TextCmbBox.SelectedIndex = 0;
                    break;
                case SearchEventExistence.Target:
                    _owner.TextCmbBox.SelectedIndex = 1;
                    break;
                case SearchEventExistence.Exclusion:
                    _owner.TextCmbBox.SelectedIndex = 2;
                    break;
            }

            //------------------------------------------------
            // 検索条件：ストリーム
            //------------------------------------------------
            switch (_researchInfo.eventSearchCondition.StreamSearch)
            {
                case SearchEventExistence.No:
                    _owner.StreamCmbBox.SelectedIndex = 0;
                    break;
                case SearchEventExistence.Target:
                    _owner.StreamCmbBox.SelectedIndex = 1;
                    break;
                case SearchEventExistence.Exclusion:
                    _owner.StreamCmbBox.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// グリッドの情報を保持する
        /// </summary>
        private void SetMaintainsEventSearchData()
        {
            // Saves what produced the current grid: the search type, the grid, and the owner's
            // condition and target collection. The SetDisplay methods read these back later.
            _researchInfo.searchType = SearchCommonControl.KindOfSearch.Event;
            // Only the grid reference is stored; the rows are not copied.
            _SearchListDataGrid = _owner.SearchListDataGrid;
            _researchInfo.eventSearchCondition = _owner.EventSearchCondition;
            _researchInfo.eventSearchTargetCollection = _owner.EventSearchTargetInfoCollection;

        }

        /// <summary>
        /// ivmd・ユーザー定義　チェックボックスの作成
        /// </summary>
        private void CreateIvmdUSerDefinedCheckBox()
        {
            var userList = new List<IvmdUserDefinedModel>();
            // The DB read is capped at the configured iVmdUserDefined count.
            var maxCnt = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("iVmdUserDefined");
            ASDBRemoteObjectWrapper.GetIvmdUserDefined(ref userList, maxCnt);
            _owner.IVMDUserDefinedCheckBoxArea.Children.Clear();
            // One Thickness value, 10 left and 5 bottom, is used for every box. Thickness is a
            // struct, so each assignment copies it.
            var threeness = new Thickness(10, 0, 0, 5);

            // When the DB returns no items, the area stays empty. The earlier Clear removed any
            // stale boxes.
            if (userList.Count <= 0)
            {
                APLog.Print("ErrorEventManager.AlarmNameChange", APLog.LogLevel.Information, "DBからivmdアラームユーザー定義情報を取得できませんでした。");
                return;
            }

            foreach (var ud in userList)
            {
                // IsNullOrWhiteSpace treats null, empty and blank Ids alike, so all three become
                // hidden placeholders.
                if (!String.IsNullOrWhiteSpace(ud.Id))
                {
                    var cb = new CheckBox();
                    cb.Margin = threeness;
                    cb.Content = ud.ItemName;
                    // Visible items start checked, so every defined item is part of the search
                    // until the user clears it.
                    cb.IsChecked = true;
                    // Tag holds the item's Id, while the displayed text comes from ItemName.
                    cb.Tag = ud.Id;
                    _owner.IVMDUserDefinedCheckBoxArea.Children.Add(cb);
                }
                else
                {
                    // Entries with a blank Id still get a hidden, unchecked placeholder, so the
                    // positions used by the 8-slot rule and the dictionary keys match the DB
                    // order.
                    var cb = new CheckBox();
                    cb.Margin = threeness;
                    cb.Visibility = Visibility.Collapsed;
                    cb.Content = ud.ItemName;
                    cb.IsChecked = false;
                    cb.Tag = "";
                    _owner.IVMDUserDefinedCheckBoxArea.Children.Add(cb);
                }
            }
        }
    }
}
