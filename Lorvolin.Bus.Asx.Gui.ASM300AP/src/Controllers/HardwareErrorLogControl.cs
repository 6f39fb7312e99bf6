/*
 * Fills the hardware error notice list on the operation screen from
 * ASDBRemoteObjectWrapper.GetHardwareErrorLog, in one of two modes. Expanding the hardware error
 * panel triggers a full reload, which clears the list and appends every fetched entry. Passing
 * true instead adds only entries newer than those already shown, places them at the top and trims
 * the list from the bottom to _maxDispHardwareErrorLog. Both modes first require the hardware
 * error log command to be permissible. The list view, date formatter and display limit come from
 * LogCommonControl.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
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
    /// ハードウェアエラー通知欄コントロールクラス
    /// </summary>
    public class HardwareErrorLogControl : LogCommonControl
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="operationContent">所属する運用画面</param>
        public HardwareErrorLogControl(OperationContent operationContent)
            : base(operationContent)
        {
            // Each expand of the panel re-reads the whole log, so the list matches the database at
            // the moment the panel is opened.
            _operationContent.HardwareErrorExpander.Expanded += new RoutedEventHandler(HardwareErrorExpander_Expanded);
        }

        /// <summary>
        /// ハードウェアエラー通知欄展開時
        /// </summary>
        private void HardwareErrorExpander_Expanded(object sender, RoutedEventArgs e)
        {
            GetTroubleNoticeInfo(false);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ハードウェアエラー通知情報取得
        /// </summary>
        /// <param name="alarmUpdateFlg">true:未表示のログを先頭へ追加 false:全件取得し直し</param>
        public void GetTroubleNoticeInfo(bool alarmUpdateFlg)
        {
            CommandInfo info;
            // A null CommandInfo or any status other than Permissible ends the call before the
            // list is touched.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_HARDWAREERRORLOG, null, out info);
            if (info == null || info.CommandStatus != CommandStatus.Permissible)
            {
                return;
            }
            Collection<LogInfoModel> logInfoModels = new Collection<LogInfoModel>();
            try
            {
                if (!alarmUpdateFlg)
                {
                    // The list is cleared before the fetch, so a full reload whose fetch returns
                    // non-zero or throws leaves the list empty.
                    _operationContent.HardwareErrorLogListView.Items.Clear();
                }
                // Only a zero return fills the list; an exception is logged here and not rethrown.
                if (ASDBRemoteObjectWrapper.GetHardwareErrorLog(false, ref logInfoModels) == 0)
                {
                    SetTroubleNoticeInfo(logInfoModels, alarmUpdateFlg);
                }
            }
            catch (Exception ex)
            {
                APLog.Print("HardwareErrorLogControl.cs", APLog.LogLevel.Error, "ハードウェアエラーログ取得中にエラーが発生しました。");
                APLog.Print("HardwareErrorLogControl.cs", APLog.LogLevel.Error, "ex:" + ex.ToString());
            }
        }

        /// <summary>
        /// ハードウェアエラー通知情報設定
        /// </summary>
        /// <param name="logInfoModels">ハードウェアエラー情報（新しい順）</param>
        /// <param name="alarmUpdateFlg">true:未表示のログを先頭へ追加 false:末尾へ追加</param>
        private void SetTroubleNoticeInfo(Collection<LogInfoModel> logInfoModels, bool alarmUpdateFlg)
        {
            int itemCount = 0;
            foreach (LogInfoModel model in logInfoModels)
            {
                // Each entry's time is read with its own time zone and summer-time flag before it
                // is formatted with / and : separators.
                AsDateTime outbreakAsDateTime = new AsDateTime(model.OutbreakTime, model.TimeZone, model.SummerTimeFlag);
                string outbreakTime = _asDateformatter.FormatDateTime(outbreakAsDateTime, "/", ":");
                ErrorListViewItemViewModel itemModel = new ErrorListViewItemViewModel(outbreakAsDateTime, model.OutbreakTime, outbreakTime, model.LogContents,
                    model.DispEquipmentName, model.DispCameraName, model.EquipmentId, model.CameraId, model.LogSeq, false);
                if (alarmUpdateFlg)
                {
                    // 表示済みのログ（同じ LogSeq）が来たら、それ以降は表示済み
                    bool shown = false;
                    foreach (ErrorListViewItemViewModel item in _operationContent.HardwareErrorLogListView.Items)
                    {
                        if (item.LogSeq == model.LogSeq)
                        {
                            shown = true;
                            break;
                        }
                    }
                    if (shown)
                    {
                        break;
                    }
                    // itemCount keeps new entries in their fetched newest-first order at the top:
                    // with 10, 9, 8 shown and 12, 11, 10 fetched, 12 goes to index 0, 11 to index
                    // 1, and the scan stops at 10, giving 12, 11, 10, 9, 8.
                    _operationContent.HardwareErrorLogListView.Items.Insert(itemCount, itemModel);
                    itemCount++;
                    // Trimming runs after every insertion and drops the oldest entries at the
                    // bottom; a full reload appends without trimming here.
                    while (_operationContent.HardwareErrorLogListView.Items.Count > _maxDispHardwareErrorLog)
                    {
                        _operationContent.HardwareErrorLogListView.Items.RemoveAt(_operationContent.HardwareErrorLogListView.Items.Count - 1);
                    }
                }
                else
                {
                    _operationContent.HardwareErrorLogListView.Items.Add(itemModel);
                }
            }
        }

        #endregion
    }
}
