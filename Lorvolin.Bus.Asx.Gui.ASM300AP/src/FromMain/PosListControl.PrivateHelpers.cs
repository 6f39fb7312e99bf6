/*
 * Private helpers for the POS list screen: they set the localized titles, reset the screen before
 * playback, turn saved POS search conditions into display items and check the wildcard rules for
 * string conditions. They also load the saved-condition list through a modal dialog that runs SQL,
 * start single-frame camera playback at a given time, build log text for a set of conditions and
 * turn SQL result codes into popup messages. The remaining helpers update the filter labels and
 * the play-state icons, and read equipment type or time zone once a permission query succeeds. The
 * class members they share include _timer, which SingleStrokePlay starts and
 * InitializeForPlayState stops. _uc2 is the playback area that SingleStrokePlay drives, and
 * _sqlPos is handed to the dialog that runs the SQL.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;
using Lorvolin.Bus.Asx.Logic.Equipments;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using LogLevel = Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel;
using System.Windows.Input;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using System.Management;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic;
using System.Security.Cryptography;
using System.Web.Hosting;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PosListControl : UserControl
    {
        #region メソッド

        /// <summary>
        /// コントロール名表示の切り替え
        /// </summary>
        private void SetControlTitle()
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.SetControlTitle()");
            ReturnButtonTitle.Text = MainAPResource.POS_RETURN_BUTTON_TITLE;
            SearchTitle.Text = MainAPResource.POS_SEARCH_TITLE;
            dTime.ControlTitle = MainAPResource.POS_TIME_DATE_TITLE;
            SearchConditionListTitleText.Text = MainAPResource.POS_SEARCH_LIST_TITLE;
            SearchConditionItemList.ConditionTitle = MainAPResource.POS_SEARCH_CONDITION_TITLE;
            SavedSearchTitle.Text = MainAPResource.POS_SAVED_SEARCH_CONDITION_TITLE;
            CameraListTitle.Text = MainAPResource.POS_CAMERA_LIST_TITLE;
            LinkageCameraButtonTitle.Text = MainAPResource.POS_LIKAGE_CAMERA_BUTTON_TITLE;
            // Column headers 0 to 11 come from the header-info dictionary. A missing key gives an
            // empty title instead of a KeyNotFoundException, so a column with no entry shows a
            // blank header.
            EventList.HeaderName00 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(0) ? _srHeaderInfoMng.SrHeaderInfoDic[0].HeaderTitle : "";
            EventList.HeaderName01 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(1) ? _srHeaderInfoMng.SrHeaderInfoDic[1].HeaderTitle : "";
            EventList.HeaderName02 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(2) ? _srHeaderInfoMng.SrHeaderInfoDic[2].HeaderTitle : "";
            EventList.HeaderName03 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(3) ? _srHeaderInfoMng.SrHeaderInfoDic[3].HeaderTitle : "";
            EventList.HeaderName04 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(4) ? _srHeaderInfoMng.SrHeaderInfoDic[4].HeaderTitle : "";
            EventList.HeaderName05 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(5) ? _srHeaderInfoMng.SrHeaderInfoDic[5].HeaderTitle : "";
            EventList.HeaderName06 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(6) ? _srHeaderInfoMng.SrHeaderInfoDic[6].HeaderTitle : "";
            EventList.HeaderName07 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(7) ? _srHeaderInfoMng.SrHeaderInfoDic[7].HeaderTitle : "";
            EventList.HeaderName08 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(8) ? _srHeaderInfoMng.SrHeaderInfoDic[8].HeaderTitle : "";
            EventList.HeaderName09 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(9) ? _srHeaderInfoMng.SrHeaderInfoDic[9].HeaderTitle : "";
            EventList.HeaderName10 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(10) ? _srHeaderInfoMng.SrHeaderInfoDic[10].HeaderTitle : "";
            EventList.HeaderName11 = _srHeaderInfoMng.SrHeaderInfoDic.ContainsKey(11) ? _srHeaderInfoMng.SrHeaderInfoDic[11].HeaderTitle : "";
            // The zoom menu labels come from resources, as the other titles do, so they follow the
            // resource culture.
            _cmnElZoom.Text = MainAPResource.ELE_ZOOM;
            _cmnElZoom1.Text = MainAPResource.ELE_ZOOM_X1;
            _cmnElZoom2.Text = MainAPResource.ELE_ZOOM_X2;
            _cmnElZoom4.Text = MainAPResource.ELE_ZOOM_X4;
            _cmnElZoom8.Text = MainAPResource.ELE_ZOOM_X8;
            iWindow.InfoMemoSpaceTitle = MainAPResource.POS_NOTES_UPDATE;
            PrintTitle.Text = MainAPResource.POS_PRINT;
            OutputTitle.Text = MainAPResource.POS_EXPORT;
        }

        /// <summary>
        /// 画面表示項目の初期化処理を行う
        /// </summary>
        private void InitializeForPlayState()
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.InitializeForPlayState()");
            // Empties the info panel, hides the memo title and disables save, print and export.
            // These stay disabled until a new selection enables them again.
            iWindow.InfoTextSpace = "";
            iWindow.InfoMemoSpace = "";
            iWindow.SaveButtonEnable = false;
            iWindow.InfoMemoSpaceTitleVisibility = Visibility.Hidden;
            PrintButton.IsEnabled = false;
            OutputButton.IsEnabled = false;
            EventList.ClearSelectedData();
            // The cached selected item is dropped along with the list's selection, so the field
            // never points to a row that is no longer selected.
            _selectSearchResultItem = null;
            SearchPanelHeader.IsEnabled = false;
            CameraTreeHeader.IsEnabled = false;
            // Runs the search title's click handler with a null sender and null arguments. That
            // handler must therefore not depend on either of them; this runs the same path as a
            // user click on the search title.
            SearchTitle_Click(null, null);
            // Stops the timer that SingleStrokePlay starts, so GetFrameDateTimer_Tick stops firing
            // once the screen is reset.
            _timer.Stop();
        }

        /// <summary>
        /// 検索条件
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private List<SearchConditionControl.SearchConditionItem> GetSearchConditionItems(POSSearchConditionModel item)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.GetSearchConditionItems()");

            // The result holds one display item for each model item, in the same order. Unknown
            // and all-transactions items are added too, carrying only their TargetValue.
            var retList = new List<SearchConditionControl.SearchConditionItem>();

            foreach (var scItem in item.Items)
            {
                APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.GetSearchConditionItems() MainItem = {scItem.MainItem}");
                var SCItem = new SearchConditionControl.SearchConditionItem();

                // TargetValue is the resource text of the combo-box entry whose Key matches
                // MainItem. If there is no match it is an empty string rather than a null
                // dereference.
                SCItem.TargetValue = _searchConditionComboBoxItemList.FirstOrDefault(x => x.Key == scItem.MainItem) != null ?
                 _searchConditionComboBoxItemList.FirstOrDefault(x => x.Key == scItem.MainItem).Resource : "";

                switch (scItem.MainItem)
                {
                    // 数値
                    case CONDITION_ALL_AMOUNT:
                    case CONDITION_AMOUNT:
                    case CONDITION_OPERATOR_ID:
                    case CONDITION_CUSTOMER_ID:
                    case CONDITION_VOID_AMOUNT:
                    case CONDITION_TERMINAL:
                    case CONDITION_TRANSACTION_ID:
                    case CONDITION_REFUND_AMOUNT:
                        // Numeric conditions turn SubItem into an operator: GTH gives GREATER, GE
                        // gives GREATER_EQUAL, LTH gives LESS, LE gives LESS_EQUAL and NO gives
                        // NOT_EQUAL. Every other SubItem, EQL and NON included, falls through to
                        // EQUAL.
                        switch (scItem.SubItem)
                        {
                            case SearchType.GTH:
                                SCItem.ConditionValue = GREATER;
                                break;
                            case SearchType.GE:
                                SCItem.ConditionValue = GREATER_EQUAL;
                                break;
                            case SearchType.LTH:
                                SCItem.ConditionValue = LESS;
                                break;
                            case SearchType.LE:
                                SCItem.ConditionValue = LESS_EQUAL;
                                break;
                            case SearchType.NO:
                                SCItem.ConditionValue = NOT_EQUAL;
                                break;
                            default:
                                SCItem.ConditionValue = EQUAL;
                                break;
                        }
                        // The numeric value is kept as text. Value must hold a string or null
                        // here, because the direct cast throws InvalidCastException for any other
                        // type.
                        SCItem.NumericValue = (string)scItem.Value;
                        break;

                    // 文字列
                    case CONDITION_OPERATOR_NAME:
                    case CONDITION_PRODUCT_CODE:
                    case CONDITION_PRODUCT_DESCRIPTION:
                    case CONDITION_NOTE:
                    case CONDITION_RECEIPT_DATA_TEXT:

                        // String conditions carry no operator; only the text is copied. Value must
                        // be a string or null, as above.
                        SCItem.StringValue = (string)scItem.Value;
                        break;

                    // リストから選択
                    case CONDITION_TENDER_TYPE:
                    case CONDITION_DEPARTMENT_ID:
                    case CONDITION_DEPARTMENT_NAME:
                    case CONDITION_TRANSACTION_TYPE:

                        // List conditions allow only equal or not equal. Any SubItem other than NO
                        // gives EQUAL.
                        if (scItem.SubItem == SearchType.NO)
                        {
                            SCItem.ConditionValue = NOT_EQUAL;
                        }
                        else
                        {
                            SCItem.ConditionValue = EQUAL;
                        }

                        // A null or empty value leaves ListSelectedValue unset, so the control
                        // keeps its own default selection.
                        if (!string.IsNullOrEmpty((string)scItem.Value))
                        {
                            SCItem.ListSelectedValue = (string)scItem.Value;
                        }
                        break;

                    // on/off
                    case CONDITION_CHEQUE:
                    case CONDITION_EFTPOS:
                    case CONDITION_REFUND:
                    case CONDITION_CREDIT_CARD:
                    case CONDITION_TRAINING:
                    case CONDITION_SIGN_OFF:
                    case CONDITION_PURCHASE:
                    case CONDITION_CASH_OUT:
                    case CONDITION_INCOME_SUPPORT:
                    case CONDITION_STAFF_PURCHASE:
                    case CONDITION_CANCELED_ORDER:
                    case CONDITION_PRICE_INQUIRY:
                    case CONDITION_CASH:
                    case CONDITION_VOID:
                    case CONDITION_AGE_RESTRICTION:
                    case CONDITION_GIFT_CARD:
                    case CONDITION_CLUB_CARD:
                    case CONDITION_SUSPEND:
                    case CONDITION_SIGN_ON:
                        // On/off conditions unbox Value as a bool. A null or non-bool Value throws
                        // at this cast.
                        SCItem.TrueValue = (bool)scItem.Value;
                        break;

                    // 未設定
                    case CONDITION_ALL_TRANSACTIONS:
                        break;

                    default:
                        // Unknown keys are only logged at trace level. The item is still added to
                        // the list below with just its TargetValue.
                        APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.GetSearchConditionItems() Unknown Item = {scItem.MainItem}");
                        break;
                }

                retList.Add(SCItem);
            }
            return retList;
        }

        /// <summary>
        /// 文字データの条件チェック
        /// </summary>
        /// <param name="mainItem"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int CheckSearchConditionString(string mainItem, ref string value)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.CheckSearchConditionString()");

            // Validation starts from "complete", and each failing check below overwrites retCode.
            // The last check to fail decides the code that is returned.
            int retCode = (int)IniValue.SEARCH_CONDITION_COMPLETE;

            // An empty or null value is reported for every mainItem, including keys that the
            // switch below does not validate.
            if (string.IsNullOrEmpty(value))
            {
                retCode = (int)IniValue.SEARCH_CONDITION_VALUE_EMPTY;
            }
            else
            {
                switch (mainItem)
                {
                    case CONDITION_PRODUCT_CODE:
                    case CONDITION_PRODUCT_DESCRIPTION:
                    case CONDITION_OPERATOR_NAME:
                    case CONDITION_DEPARTMENT_ID:
                    case CONDITION_NOTE:
                    case CONDITION_TENDER_TYPE:
                    case CONDITION_TRANSACTION_TYPE:
                    case CONDITION_DEPARTMENT_NAME:
                    case CONDITION_RECEIPT_DATA_TEXT:

                        //「?」が制限数を超えた場合
                        if (value.Contains("?"))
                        {
                            // Splitting on '?' gives one more piece than there are question marks.
                            // The value therefore passes only with exactly MAX_WILD_CARD of them,
                            // so fewer are rejected as well as more. For example, "a?b" splits
                            // into 2 pieces and passes only when MAX_WILD_CARD is 1.
                            string[] valueArray = value.Split('?');

                            if (valueArray.Length != ConstString.MAX_WILD_CARD + 1)
                            {
                                //エラーを返す
                                retCode = (int)IniValue.SEARCH_CONDITION_LIMIT_WILD_CARD;
                            }
                        }

                        //「*」が制限数を超えた場合
                        string[] valueArray2 = value.Split('*');

                        switch (valueArray2.Length)
                        {
                            case 2:
                                // 先頭、もしくは末尾一文字の場合は、OK
                                if (value.StartsWith("*") || value.EndsWith("*"))
                                {
                                    break;
                                }

                                //エラーを返す
                                retCode = (int)IniValue.SEARCH_CONDITION_LIMIT_ANASTA;
                                break;

                            case 3:
                                // 先頭・末尾一文字の場合は、OK
                                if (value.StartsWith("*") && value.EndsWith("*"))
                                {
                                    break;
                                }

                                //エラーを返す
                                retCode = (int)IniValue.SEARCH_CONDITION_LIMIT_ANASTA;
                                break;

                            case 1:
                                break;
                            default:

                                //エラーを返す
                                retCode = (int)IniValue.SEARCH_CONDITION_LIMIT_ANASTA;
                                break;
                        }

                        // 「?」と「*」を含んだ場合
                        if (value.Contains("?") && value.Contains("*"))
                        {
                            //エラーを返す
                            retCode = (int)IniValue.SEARCH_CONDITION_MIXING_WILD_CARD;
                        }

                        break;

                    default:
                        break;
                }
            }

            return retCode;
        }

        /// <summary>
        /// 条件チェックの結果、リスト表示を行う
        /// </summary>
        private void SetSearchConditionList()
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.SetSearchConditionList()");

            // The dialog is created outside the try block so that the finally block can always
            // dispose it.
            var cDialog = new DialogControl(3);
            try
            {
                // The list is emptied first, so it stays empty if anything below throws before the
                // new items are assigned.
                SearchConditionList.ItemsSource = null;

                cDialog.MessageType = 4;
                cDialog.SqlPOS = _sqlPos;
                // ShowDialog blocks until the dialog closes. Result and ScList are read only after
                // that, once the SQL run inside the dialog has finished.
                cDialog.ShowDialog();

                // Any error popup is shown here, but the return value is ignored. The list below
                // is still built from whatever ScList holds.
                SqlExecuted(cDialog.Result);

                var retItem = new List<SearchConditionListBoxItem>();
                // A null ScList throws in the loop. The catch below logs it and the list stays
                // empty.
                var scItemList = cDialog.ScList;

                foreach (var item in scItemList)
                {
                    var SCListItem = new SearchConditionListBoxItem(item.Title, item);
                    retItem.Add(SCListItem);
                }

                SearchConditionList.ItemsSource = retItem;

                // Once the number of saved conditions reaches MAX_SEARCH_CONDITION, the add button
                // is disabled, so no more can be added until one is removed and the list reloaded.
                if (scItemList.Count >= MAX_SEARCH_CONDITION)
                {
                    AddButton.IsEnabled = false;
                }
                else
                {
                    AddButton.IsEnabled = true;
                }

                // The count is shown only on a complete result; for example, 12 items give
                // "12/50". Any other result shows "-".
                if (cDialog.Result == SqlPOSInfo.SqlResult.Complete)
                {
                    SearchConditionListTitleCount.Text = scItemList.Count.ToString() + @"/50";
                }
                else
                {
                    SearchConditionListTitleCount.Text = "-";
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The user sees no message from this catch, only any popup
                // that SqlExecuted already showed.
                APLog.Print(LOG_ID, LogLevel.Error, $"PosListControl.SetSearchConditionList() Error = {ex.Message}, StackTrace = {ex.StackTrace}");
            }
            finally
            {
                if (cDialog != null)
                {
                    cDialog.Dispose();
                    cDialog = null;
                }
            }
        }

        /// <summary>
        /// 単コマ再生を行う
        /// </summary>
        /// <param name="imageInfo"></param>
        /// <param name="playTime"></param>
        private void SingleStrokePlay(ImageAreaUC2.ImageInfo imageInfo, AsDateTime playTime)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.SingleStrokePlay() Camera = {imageInfo.cameraName}, StartTime(Local) = {playTime.LocalTime.ToString()}, Timezone = {playTime.TimeZone.ToString()}, Dst = {playTime.Summertime.ToString()}");

            //「再生」操作をＦＷ権限チェックする
            if (!PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_PLAY))
            {
                return;
            }

            // An equipment or camera ID of 0 counts as no camera, and the method returns before
            // any state is touched.
            if (imageInfo.equipmentID == 0 || imageInfo.cameraID == 0)
            {
                return;
            }

            // The played image info is kept and playback position 0 is selected. The
            // InitPosVideoSetting call below reads the same position.
            _areaInfo = imageInfo;
            _uc2.SelectPositon = 0;

            //時系列チェックモードへ移行
            _playStartFlg = true;
            _recordNotFoundErrFlg = true;
            _lastCommandDateTime = playTime;

            _uc2.StartPlaySingularImage(imageInfo, playTime, SdSearchStatus.Nosel, 0);

            // Sound is set up first, then the stored volume is applied to the playback area and
            // the volume check state is refreshed.
            SetSound();
            _uc2.Volume = _volume;
            SetVolumeCheckState();

            //---------------------------------
            //ポジション毎の画質/音声情報取得
            //---------------------------------
            _uc2.InitPosVideoSetting(_uc2.SelectPositon);   //First position 0.

            // PlayStarted is raised only when something has subscribed, which avoids a
            // NullReferenceException.
            if (PlayStarted != null)
            {
                PlayStarted();
            }

            // The return button takes its playback-mode title, which SetControlTitle otherwise
            // sets to the normal one.
            ReturnButtonTitle.Text = MainAPResource.POS_RETURN_BUTTON_TITLE_PLAY;

            // A running timer is stopped first, so the new interval and handler apply from a clean
            // start.
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
            // Interval is in milliseconds, so GetFrameDateTimer_Tick runs about once a second
            // until the timer is stopped, for example by InitializeForPlayState.
            _timer.Interval = 1000;
            _timer.Tick += GetFrameDateTimer_Tick;
            _timer.Start();
        }

        /// <summary>
        /// ログの作成
        /// </summary>
        /// <param name="rscStr"></param>
        /// <param name="scList"></param>
        /// <returns></returns>
        private StringBuilder SearchConditionLogCreate(string rscStr, List<POSSearchConditionItemModel> scList)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.SearchConditionLogCreate()");
            // Each condition adds "MainItem/", an operator, the value and " \n". For example,
            // MainItem "Amount", SubItem GE and Value 100 give "Amount/ ≥ 100 \n".
            var logAdd = new StringBuilder();
            foreach (POSSearchConditionItemModel item in scList)
            {
                if (item.MainItem != null)
                {
                    // Before each MainItem is appended, the prefix, rscStr, the text so far and
                    // the new MainItem with its slash are measured together. The loop stops at the
                    // first item that would reach MAX_LOG_CONTENTS. The operator and value
                    // appended afterwards are not part of this measure.
                    if ((POS_OPERATIONG_LOG + rscStr + logAdd + item.MainItem + @"/").Length >= MAX_LOG_CONTENTS)
                    {
                        break;
                    }
                    logAdd.Append(item.MainItem + @"/");
                }
                // This runs even when MainItem is null, so such items still add an operator and
                // value. A SubItem not listed here appends nothing.
                switch (item.SubItem)
                {
                    // NON adds a single space, so the value follows the slash with no operator.
                    case SearchType.NON:
                        logAdd.Append(" ");
                        break;
                    case SearchType.EQL:
                        logAdd.Append(" = ");
                        break;
                    case SearchType.GTH:
                        logAdd.Append(" > ");
                        break;
                    case SearchType.GE:
                        logAdd.Append(" ≥ ");
                        break;
                    case SearchType.LTH:
                        logAdd.Append(" < ");
                        break;
                    case SearchType.LE:
                        logAdd.Append(" ≤ ");
                        break;
                    case SearchType.NO:
                        logAdd.Append(" ≠ ");
                        break;
                }
                // A null Value adds nothing, but the line ending is still written.
                if (item.Value != null)
                {
                    logAdd.Append(item.Value.ToString());
                }
                logAdd.Append(" \n");
            }

            return logAdd;
        }

        /// <summary>
        /// SQLの実行結果からポップアップメッセージを表示する
        /// SQL中以外の場合、trueを返す
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool SqlExecuted(SqlPOSInfo.SqlResult result)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"PosListControl.SqlExecuted() Result = {result.ToString()}");
            // The result is true only for Complete and LIST_OPEN_COMPLETE. Every other result
            // returns false, and only the listed error codes also show a popup.
            var retval = false;
            string msg = null;

            switch (result)
            {
                case SqlPOSInfo.SqlResult.Complete:  // 処理完了
                case SqlPOSInfo.SqlResult.LIST_OPEN_COMPLETE:  // 検索結果リスト取得終了
                    retval = true;
                    break;
                case SqlPOSInfo.SqlResult.GET_USER_SETTING_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_GET_USER_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.SET_USER_SETTING_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_SET_USER_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.SEARCH_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_SEARCH_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.GET_SEARCH_CONDITION_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_GET_SEARCH_CONDITION_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.SET_SEARCH_CONDITION_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_SET_SEARCH_CONDITION_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.NOTE_LOAD_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_NOTE_LOAD_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.NOTE_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_NOTE_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.NOTE_3MONTH_OVER_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_NOTE_3MONTH_OVER_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.NOTE_3MONTH_OVER_READ_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_NOTE_3MONTH_OVER_READ_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.DEPARTMENT_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_DEPARTMENT_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.TENDER_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_TENDER_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.TRANSACTION_TYPE_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_TRANSACTION_TYPE_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.TIMEOUT:
                    msg = MainAPResource.NW_LOG_POPUP_POS_TIMEOUT_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.RECEIPT_LOAD_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_RECEIPT_LOAD_ERROR;
                    break;
                case SqlPOSInfo.SqlResult.RECEIPT_3MONTH_OVER_READ_ERROR:
                    msg = MainAPResource.NW_LOG_POPUP_POS_RECEIPT_3MONTH_OVER_READ_ERROR;
                    break;
                // Results with no case here return false and show no message.
                default:
                    break;
            }

            if (msg != null)
            {
                // This is a modal Windows Forms message box with an OK button and an exclamation
                // icon, and it blocks until the user closes it.
                System.Windows.Forms.MessageBox.Show(msg, MainAPResource.NW_LOG_POS_SQL_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return retval;
        }

        /// <summary>
        /// 検索条件の中身を表示する
        /// </summary>
        /// <param name="filterName"></param>
        private void AddFilterName(string filterName)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"ReturnButtonControl.AddFilterName()");
            // The first filter fills the before and after wrapper texts and Filter1. While either
            // wrapper has text, later names go into Filter2, and each later call overwrites it.
            // ClearFilterName empties all four, so the next name starts again at Filter1.
            if (string.IsNullOrEmpty(BeforeFilterText.Text)
                && string.IsNullOrEmpty(AfterFilterText.Text))
            {
                BeforeFilterText.Text = MainAPResource.NW_LOG_POPUP_POS_FILTER_BEFORE;
                Filter1Text.Text = filterName;
                AfterFilterText.Text = MainAPResource.NW_LOG_POPUP_POS_FILTER_AFTER;
            }
            else
            {
                Filter2Text.Text = filterName;
            }
        }

        /// <summary>
        /// 検索条件の中身を消去する
        /// </summary>
        private void ClearFilterName()
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"ReturnButtonControl.ClearFilterName()");
            // All four texts are emptied, which makes the next AddFilterName call treat its name
            // as the first filter.
            BeforeFilterText.Text = "";
            Filter1Text.Text = "";
            Filter2Text.Text = "";
            AfterFilterText.Text = "";
        }

        /// <summary>
        /// 状態アイコンを表示する
        /// </summary>
        /// <param name="state"></param>
        /// <param name="speed"></param>
        private void SetPlayStateIcon(int state, int speed)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, $"ReturnButtonControl.SetPlayStateIcon()");
            // A state outside the six listed values leaves the state icon as it was.
            switch (state)
            {
                case (int)PlayState.STOP:
                    PlayStatePicBox.Source = img3Sta;
                    break;
                case (int)PlayState.FF_F1:
                    PlayStatePicBox.Source = img3StaPlay;
                    break;
                case (int)PlayState.FF_F2:
                    PlayStatePicBox.Source = img3StaPlay2;
                    break;
                case (int)PlayState.FR_F1:
                    PlayStatePicBox.Source = img3StaFf;
                    break;
                case (int)PlayState.FR_F2:
                    PlayStatePicBox.Source = img3StaFf2;
                    break;
                case (int)PlayState.PAUSE:
                    PlayStatePicBox.Source = img3StaPause;
                    break;
            }

            // Speeds 0 to 7 each have their own image. Any other speed leaves the speed icon
            // unchanged.
            switch (speed)
            {
                case 0:
                    PlaySpeedPicBox.Source = img3StaStep0;
                    break;
                case 1:
                    PlaySpeedPicBox.Source = img3StaStep1;
                    break;
                case 2:
                    PlaySpeedPicBox.Source = img3StaStep2;
                    break;
                case 3:
                    PlaySpeedPicBox.Source = img3StaStep3;
                    break;
                case 4:
                    PlaySpeedPicBox.Source = img3StaStep4;
                    break;
                case 5:
                    PlaySpeedPicBox.Source = img3StaStep5;
                    break;
                case 6:
                    PlaySpeedPicBox.Source = img3StaStep6;
                    break;
                case 7:
                    PlaySpeedPicBox.Source = img3StaStep7;
                    break;
            }
        }

        /// <summary>
        /// 装置情報から種別コードを取得します。
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <returns></returns>
        private int GetEquipmentType(int equipmentId)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, "PosListControl.GetEquipmentType()");

            // The equipment-info command is queried first. The equipment record is read only when
            // that query returns a CommandInfo with Succeed status.
            CommandInfo comInfo;
            PermissionController.Instance.QueryCommand(
                                            COMMAND_TYPE_EQUIPMENTINFO,
                                            null,
                                            out comInfo);

            if ((comInfo != null) &&
                (comInfo.CommandStatus == CommandStatus.Succeed))
            {
                EquipmentModel pParam = null;

                // An ID of 0 short-circuits, so the remote call is skipped. A return of 0 from
                // GetEquipmentInfo counts as success, and pParam is then read.
                if ((equipmentId != 0) &&
                    (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref pParam) == 0))
                {
                    return pParam.EquipmentType;
                }
            }

            // -1 stands for "unknown": the command failed, the ID was 0 or the lookup failed.
            return -1;
        }

        /// <summary>
        /// 装置情報から画像タイムゾーンを取得します。
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <returns></returns>
        private int GetEquipmentTimeZone(int equipmentId)
        {
            APLog.Print(LOG_ID, LogLevel.Trace, "PosListControl.GetEquipmentType()");

            // Follows the same permission query and lookup path as GetEquipmentType, but returns
            // the time zone.
            CommandInfo comInfo;
            PermissionController.Instance.QueryCommand(
                                            COMMAND_TYPE_EQUIPMENTINFO,
                                            null,
                                            out comInfo);

            if ((comInfo != null) &&
                (comInfo.CommandStatus == CommandStatus.Succeed))
            {
                EquipmentModel pParam = null;

                if ((equipmentId != 0) &&
                    (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref pParam) == 0))
                {
                    return pParam.TimeZone;
                }
            }

            // Failure returns 0, which cannot be told apart from a real time-zone value of 0.
            return 0;
        }
        #endregion メソッド
    }
}
