/*
 * Fills the alarm log list of an operation screen and keeps it current. Expanding the panel
 * reloads everything through GetAlarmLogInfo(false), which clears the list and appends each
 * fetched log. GetAlarmLogInfo(true) fetches only logs between _latestLogDate and now, and
 * AddAlarmLogInfo pushes one received alarm; both insert at the top through SetAlarmLogInfo.
 * SetAlarmLogInfo skips logs already shown, trims the list to the display limit and moves
 * _latestLogDate forward. Every fetch first checks the alarm-log command permission.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラームログ欄コントロールクラス
    /// </summary>
    public class AlarmLogControl : LogCommonControl
    {
        #region メンバ変数

        /// <summary>最新ログ検索時刻</summary>
        private DateTime _latestLogDate = DateTime.Now;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="operationContent">所属する運用画面</param>
        public AlarmLogControl(OperationContent operationContent)
            : base(operationContent)
        {
            // Both handlers are attached once per instance; the Expanded event triggers a full
            // reload each time the panel opens.
            _operationContent.AlarmLogExpander.Expanded += new RoutedEventHandler(AlarmLogExpander_Expanded);
            _operationContent.AlarmLogListView.SelectionChanged += new SelectionChangedEventHandler(AlarmLogListView_SelectionChanged);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 最後に選択されたアラームログ（一覧の更新で選択が外れても残る）
        /// </summary>
        public ErrorListViewItemViewModel SelectedItem { get; set; }

        #endregion

        #region イベント

        /// <summary>
        /// アラームログ欄展開時
        /// </summary>
        private void AlarmLogExpander_Expanded(object sender, RoutedEventArgs e)
        {
            GetAlarmLogInfo(false);
        }

        /// <summary>
        /// アラームログ選択時
        /// </summary>
        private void AlarmLogListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing or refilling the list raises this event with no selection; the null check
            // keeps the last real selection in SelectedItem.
            ErrorListViewItemViewModel item = _operationContent.AlarmLogListView.SelectedItem as ErrorListViewItemViewModel;
            if (item != null)
            {
                SelectedItem = item;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// アラームログ情報取得
        /// </summary>
        /// <param name="alarmUpdateFlg">true:前回以降の差分取得 false:全件取得し直し</param>
        public void GetAlarmLogInfo(bool alarmUpdateFlg)
        {
            CommandInfo info;
            // Without a Permissible status nothing is fetched, and the current list stays as it
            // is.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_ALARMLOG, null, out info);
            if (info == null || info.CommandStatus != CommandStatus.Permissible)
            {
                return;
            }
            Collection<LogInfoModel> logInfoModels = new Collection<LogInfoModel>();
            try
            {
                if (alarmUpdateFlg)
                {
                    // Only a return value of 0 adds anything. The range starts at _latestLogDate,
                    // which is the construction time until a fetched log carries a later
                    // SearchDateTime.
                    if (ASDBRemoteObjectWrapper.GetAlarmLog(false, _latestLogDate, DateTime.Now, ref logInfoModels) == 0)
                    {
                        SetAlarmLogInfo(logInfoModels, true);
                    }
                }
                else
                {
                    // Cleared before the fetch, so a failed or non-zero fetch leaves the list
                    // empty.
                    _operationContent.AlarmLogListView.Items.Clear();
                    if (ASDBRemoteObjectWrapper.GetAlarmLog(false, ref logInfoModels) == 0)
                    {
                        SetAlarmLogInfo(logInfoModels, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the database wrapper or the display are logged and not passed
                // on.
                APLog.Print("AlarmLogControl.cs", APLog.LogLevel.Error, "アラームログ取得中にエラーが発生しました。");
                APLog.Print("AlarmLogControl.cs", APLog.LogLevel.Error, "ex:" + ex.ToString());
            }
        }

        /// <summary>
        /// 受信したアラームを先頭に追加する（データベースへの登録はサービス側）
        /// </summary>
        /// <param name="logInfoModel">アラームログ情報</param>
        public void AddAlarmLogInfo(LogInfoModel logInfoModel)
        {
            // Goes through the differential path: the alarm lands at the top, is skipped if its
            // LogSeq is already shown, and may advance _latestLogDate.
            Collection<LogInfoModel> models = new Collection<LogInfoModel>();
            models.Add(logInfoModel);
            SetAlarmLogInfo(models, true);
        }

        /// <summary>
        /// アラームログ情報設定
        /// </summary>
        /// <param name="logInfoModels">アラームログ情報（新しい順）</param>
        /// <param name="alarmUpdateFlg">true:先頭へ差分追加 false:末尾へ追加</param>
        private void SetAlarmLogInfo(Collection<LogInfoModel> logInfoModels, bool alarmUpdateFlg)
        {
            // Insert position for this batch. Each new item goes below the ones inserted before
            // it, so a newest-first batch keeps its order at the top, e.g. batch C, B, A onto list
            // X gives C, B, A, X.
            int itemCount = 0;
            foreach (LogInfoModel model in logInfoModels)
            {
                // _latestLogDate only moves forward and ignores default SearchDateTime values, so
                // the next differential fetch starts from the newest log seen.
                if (model.SearchDateTime != default(DateTime) && model.SearchDateTime > _latestLogDate)
                {
                    _latestLogDate = model.SearchDateTime;
                }
                // The outbreak time is formatted with its own time zone and summer-time flag.
                AsDateTime outbreakAsDateTime = new AsDateTime(model.OutbreakTime, model.TimeZone, model.SummerTimeFlag);
                string outbreakTime = _asDateformatter.FormatDateTime(outbreakAsDateTime, "/", ":");
                // カメラのあるアラームはクリックでライブ表示できる
                ErrorListViewItemViewModel itemModel = new ErrorListViewItemViewModel(outbreakAsDateTime, model.OutbreakTime, outbreakTime, model.LogContents,
                    model.DispEquipmentName, model.DispCameraName, model.EquipmentId, model.CameraId, model.LogSeq, model.CameraId > 0);
                if (alarmUpdateFlg)
                {
                    // 一覧に表示済みのログ（同じ LogSeq、受信分は 0 以外）は追加しない
                    bool beSet = true;
                    // LogSeq 0 skips the duplicate check, so such entries are always added.
                    if (model.LogSeq != 0)
                    {
                        // Linear scan of the shown items for each incoming log.
                        foreach (ErrorListViewItemViewModel item in _operationContent.AlarmLogListView.Items)
                        {
                            if (item.LogSeq == model.LogSeq)
                            {
                                beSet = false;
                                break;
                            }
                        }
                    }
                    if (beSet)
                    {
                        _operationContent.AlarmLogListView.Items.Insert(itemCount, itemModel);
                        itemCount++;
                        // The oldest entries are dropped from the bottom until the count is within
                        // _maxDispAlarmLog, e.g. with a limit of 100 and 100 shown, one insert
                        // causes one removal.
                        while (_operationContent.AlarmLogListView.Items.Count > _maxDispAlarmLog)
                        {
                            _operationContent.AlarmLogListView.Items.RemoveAt(_operationContent.AlarmLogListView.Items.Count - 1);
                        }
                    }
                }
                else
                {
                    // The full reload appends in received order, with no duplicate check and no
                    // trimming.
                    _operationContent.AlarmLogListView.Items.Add(itemModel);
                }
            }
        }

        #endregion
    }
}
