/*
 * Shows network-error notices in the operation screen's list, either by rebuilding the whole list
 * or by merging in newer entries. Expanding the notice expander triggers a full rebuild, and
 * callers request an incremental update by passing true. Both paths need the network-error-log
 * command to be permissible, fetch through ASDBRemoteObjectWrapper, and hand a successful batch to
 * SetNwAlarmNoticeInfo. The shared _latestLogDate is reset from the first entry of each non-empty
 * batch and sets where the next incremental fetch starts.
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
    /// ネットワーク障害通知欄コントロールクラス
    /// </summary>
    public class NetworkErrorLogControl : LogCommonControl
    {
        #region メンバ変数

        /// <summary>最新ログ検索時刻</summary>
        private DateTime _latestLogDate = DateTime.Now;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private NetworkErrorLogControl()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="operationContent"></param>
        public NetworkErrorLogControl(OperationContent operationContent)
            : base(operationContent)
        {
            // Each expansion of the notice area reloads the list from scratch.
            _operationContent.NetworkErrorExpander.Expanded += new RoutedEventHandler(NetworkErrorExpander_Expanded);
        }

        /// <summary>
        /// ネットワーク障害通知欄展開時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetworkErrorExpander_Expanded(object sender, RoutedEventArgs e)
        {
            GetNwAlarmNoticeInfo(false);
        }

        #endregion
        #region メソッド

        /// <summary>
        /// ネットワーク障害通知情報取得
        /// </summary>
        /// <param name="alarmUpdateFlg">
        /// 警報欄情報取得フラグ
        /// true:警報欄情報取得
        /// false:ネットワーク障害警報欄情報取得
        /// </param>
        public void GetNwAlarmNoticeInfo(bool alarmUpdateFlg)
        {
            CommandInfo info;
            // If the query yields no info or the status is not Permissible, the method returns
            // without touching the list.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_NETWORKERRORLOG, null, out info);
            if(info != null && info.CommandStatus == CommandStatus.Permissible)
            {              
                Collection<LogInfoModel> nwAlarmNoticeInfoModels = new Collection<LogInfoModel>();
                try
                {
                    if (alarmUpdateFlg)
                    {
                        // Fetches only the entries between the last stored search time and now; a
                        // nonzero return leaves the list unchanged.
                        if (ASDBRemoteObjectWrapper.GetNetworkErrorLog(false, _latestLogDate, DateTime.Now, ref nwAlarmNoticeInfoModels) == 0)
                        {
                            SetNwAlarmNoticeInfo(nwAlarmNoticeInfoModels, alarmUpdateFlg);
                        }
                    }
                    else
                    {
                        // The list is cleared before fetching, so a nonzero return or an exception
                        // leaves it empty.
                        _operationContent.NetworkErrorLogListView.Items.Clear();
                        if (ASDBRemoteObjectWrapper.GetNetworkErrorLog(false, ref nwAlarmNoticeInfoModels) == 0)
                        {
                            SetNwAlarmNoticeInfo(nwAlarmNoticeInfoModels, alarmUpdateFlg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown; if one is raised while rows are being
                    // added, the rows already added stay.
                    APLog.Print("NetworkErrorLogControl.cs", APLog.LogLevel.Error, "ネットワーク障害ログ取得中にエラーが発生しました。");
                    APLog.Print("NetworkErrorLogControl.cs", APLog.LogLevel.Error, "ex:" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// ネットワーク障害通知情報設定
        /// </summary>
        /// <param name="nwAlarmNoticeInfoModels">ネットワーク障害通知情報</param>
        /// <param name="alarmUpdateFlg">
        /// 警報欄情報取得フラグ
        /// true:警報欄情報取得
        /// false:ネットワーク障害警報欄情報取得
        /// </param>
        private void SetNwAlarmNoticeInfo(Collection<LogInfoModel> nwAlarmNoticeInfoModels, bool alarmUpdateFlg)
        {
            // itemCount is the next insert position, so an incremental batch keeps its own order
            // at the top: with rows [A, B] and batch [X, Y], the list becomes [X, Y, A, B].
            int itemCount = 0;
            bool init = true;
            ErrorListViewItemViewModel itemModel;
            foreach (LogInfoModel model in nwAlarmNoticeInfoModels)
            {
                if (init)
                {
                    // Only the first model sets _latestLogDate, so an empty batch keeps the
                    // previous value.
                    _latestLogDate = model.SearchDateTime;
                    init = false;
                }
                // The outbreak time is combined with its time zone and summer-time flag before it
                // is formatted with '/' and ':' separators.
                AsDateTime outbreakAsDateTime = new AsDateTime(model.OutbreakTime, model.TimeZone, model.SummerTimeFlag);
                string outbreakTime = _asDateformatter.FormatDateTime(outbreakAsDateTime, "/", ":");
                itemModel = new ErrorListViewItemViewModel(outbreakAsDateTime, model.OutbreakTime, outbreakTime, this.GetString(model.LogContents, 1), model.DispEquipmentName, model.DispCameraName, model.EquipmentId, model.CameraId, model.LogSeq, false);
                   
                if (alarmUpdateFlg)
                {
                    // Once itemCount passes the current row count, the rest of the batch is
                    // dropped. With a cap of 100, the list settles at 99 rows after each trim
                    // while itemCount keeps growing, so the batch stops after 100 insertions.
                    if (itemCount <= _operationContent.NetworkErrorLogListView.Items.Count)
                    {
                        bool beSet = true;
                        // Models whose LogSeq is already listed are skipped and do not advance
                        // itemCount; the check is a linear scan of every row.
                        foreach (ErrorListViewItemViewModel item in _operationContent.NetworkErrorLogListView.Items)
                        {
                            if (item.LogSeq == model.LogSeq)
                            {
                                beSet = false;
                                break;
                            }
                        }
                        if (beSet)
                        {
                            _operationContent.NetworkErrorLogListView.Items.Insert(itemCount,itemModel);                            
                            itemCount++;
                            // Once the list holds as many rows as the display cap, the oldest row
                            // at the bottom is dropped and the rest of the batch is still processed.
                            // For example, with a cap of 100 and 99 rows before the insert, the
                            // insert makes 100 rows and the oldest is removed.
                            if (_maxDispNetworkErrorLog < (_operationContent.NetworkErrorLogListView.Items.Count + 1))
                            {
                                _operationContent.NetworkErrorLogListView.Items.RemoveAt(_operationContent.NetworkErrorLogListView.Items.Count - 1);
                                continue;
                            }
                            else
                            {
                                //処理なし
                            }
                        }
                        else
                        {
                            //処理なし
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    // A full reload appends rows in batch order with no duplicate check and no
                    // display cap.
                    _operationContent.NetworkErrorLogListView.Items.Add(itemModel);
                }
            }
        }

        #endregion
    }

}
