/*
 * Handles the search button of the POS list control. It turns the time range picker and each
 * user-built condition row into a list of POSSearchConditionItemModel entries, checks each entry
 * and marks bad rows red, and runs the query through a modal DialogControl only when nothing
 * failed. The list holds the start time, then the end time, then one entry per row in row order,
 * and the dialog receives it as ScItemList. A row is matched to a condition key by comparing its
 * chosen text with the Resource text of the items in _searchConditionComboBoxItemList, then
 * checked according to its value type. A successful search fills the list view, shows the row
 * range, stores the condition list and sets the paging buttons, and the wait cursor set at the
 * start is restored on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using MessageBox = System.Windows.Forms.MessageBox;
using Microsoft.VisualBasic;
using System.Windows.Interop;
using WF = System.Windows.Forms;
using static Lorvolin.Bus.Asx.Logic.Equipments.POS.SqlPOSInfo;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;
using System.Windows.Forms;
using static Lorvolin.Bus.Asx.Logic.Equipments.POS.POSSearchCondition.SearchCondition;
using System.Globalization;
using System.Windows.Documents.DocumentStructures;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PosListControl : System.Windows.Controls.UserControl, IDisposable
    {
        #region SearchButton_Click

        /// <summary>
        /// Runs on the search button click. All work sits in one try block, so an exception is only
        /// logged and the finally block can still restore the cursor. Validation failures end the
        /// method early without a message, and the red highlights are the only feedback the user
        /// gets.
        /// </summary>
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click()");
            try
            {
                //  検索条件タイトル行の背景色を戻す
                SearchTitleGrid.Background = new SolidColorBrush(DEFAULT_SEARCH_TITLE_COLOR);
                //  検索時間の入力チェック
                bool isInputError = false;
                // isInputError collects failures from any condition row, and isDateTimeError
                // covers only a reversed time range. Both are tested together after the loop, so
                // every row is still checked and coloured even after an earlier row has failed.
                bool isDateTimeError = false;

                //  検索条件を取得
                List<POSSearchConditionItemModel> com = new List<POSSearchConditionItemModel>();

                // The wait cursor is set inside the try so the finally block can return it to the
                // arrow on every exit, including the early returns after validation.
                this.Cursor = System.Windows.Input.Cursors.Wait;

                    // GetDateTimeOffset fills both ends of the range from the time picker. The two
                    // values are added to the condition list before they are compared, so the list
                    // always starts with the start and end entries, even when the range is
                    // rejected.
                    DateTimeOffset dateTimeOffsetFrom, dateTimeOffsetTo;
                    //  検索時間
                    dTime.GetDateTimeOffset(out dateTimeOffsetFrom, out dateTimeOffsetTo);

                    //  日時(開始)
                    POSSearchConditionItemModel pscStart = new POSSearchConditionItemModel();
                    // The start and end entries carry only MainItem and Value and get no SubItem
                    // comparison code.
                    pscStart.MainItem = "POS_SEARCH_CONDITION_START_TIME";
                    pscStart.Value = dateTimeOffsetFrom;
                    com.Add(pscStart);

                    //  日時(終了)
                    POSSearchConditionItemModel pscEnd = new POSSearchConditionItemModel();
                    pscEnd.MainItem = "POS_SEARCH_CONDITION_END_TIME";
                    pscEnd.Value = dateTimeOffsetTo;
                    com.Add(pscEnd);

                    // A range whose end is earlier than its start, for example 10:00 to 09:00 on
                    // the same day, turns the date fields red and blocks the search. Equal start
                    // and end pass. A valid range sets the fields back to the fixed input colour.
                    if (dateTimeOffsetTo < dateTimeOffsetFrom)
                    {
                        dTime.SetEventDateColor(System.Windows.Media.Colors.Red);
                        isDateTimeError = true;
                    }
                    else
                    {
                        //  検索条件を入力可能色に戻す
                        dTime.SetEventDateColor(System.Windows.Media.Color.FromArgb(255, 0x51, 0x51, 0x51));
                    }

                    //  予備条件を取得
                    List<ASMWpfLibrary.SearchConditionControl.SearchConditionControl.SearchConditionItem> ucSCList = SearchConditionItemList.GetSeachCondtion();
                    //  予備条件の選択可能アイテムを取得
                    List<FW.POSTransaction.SearchConditionComboBoxItem> scbList = _searchConditionComboBoxItemList;
                    //  検索条件毎に処理
                    foreach (ASMWpfLibrary.SearchConditionControl.SearchConditionControl.SearchConditionItem sc in ucSCList)
                    {
                        // isTargetValueError applies only to the current row and decides at the
                        // end of the loop body whether that row's colour goes back to the default.
                        // isInputError keeps any failure across all rows.
                        bool isTargetValueError = false;
                        // A new model is built for each row and added to com at the end of the
                        // loop body even when the row failed. The early return after the loop
                        // keeps such a list from reaching the search.
                        POSSearchConditionItemModel posscm = new POSSearchConditionItemModel();
                        APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Search Condition Item = " + posscm.MainItem);
                        //  条件選択有無をチェック
                        if (string.IsNullOrEmpty(sc.TargetValue))
                        {
                            //  検索条件未設定
                            //  検索条件の色を変更
                            isInputError = true;
                            isTargetValueError = true;
                            // An empty TargetValue means no condition was chosen for the row. The
                            // row is marked red and skips the key matching, but the type checks
                            // below still run with MainItem unset.
                            sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                        }
                        //  条件選択値の変換チェック
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS").Resource == sc.TargetValue)
                        {
                            // Each branch finds the combo box item with one key and compares its
                            // Resource, the text shown to the user, with the row's TargetValue;
                            // the first matching branch sets MainItem. A key missing from scbList
                            // makes its branch false, so the chain moves on to the next key. If
                            // two keys had the same Resource text, the earlier branch in this
                            // chain would win.
                            posscm.MainItem = "POS_SEARCH_CONDITION_ALL_TRANSACTIONS";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_AMOUNT") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_ALL_AMOUNT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_ALL_AMOUNT";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_PRODUCT_CODE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_ID") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_ID").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_OPERATOR_ID";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_NAME") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_OPERATOR_NAME").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_OPERATOR_NAME";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TERMINAL") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TERMINAL").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_TERMINAL";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_ID") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_ID").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_TRANSACTION_ID";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CUSTOMER_ID") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CUSTOMER_ID").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CUSTOMER_ID";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_DEPARTMENT_NAME";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_DEPARTMENT_ID";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AMOUNT") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AMOUNT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_AMOUNT";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_TENDER_TYPE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_TRANSACTION_TYPE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CASH";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CREDIT_CARD") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CREDIT_CARD").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CREDIT_CARD";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CHEQUE") != null
                            && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CHEQUE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CHEQUE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_EFTPOS") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_EFTPOS").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_EFTPOS";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_GIFT_CARD") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_GIFT_CARD").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_GIFT_CARD";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_INCOME_SUPPORT") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_INCOME_SUPPORT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_INCOME_SUPPORT";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CLUB_CARD") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CLUB_CARD").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CLUB_CARD";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SUSPEND") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SUSPEND").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_SUSPEND";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRICE_INQUIRY") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRICE_INQUIRY").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_PRICE_INQUIRY";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_VOID";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_STAFF_PURCHASE") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_STAFF_PURCHASE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_STAFF_PURCHASE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRAINING") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRAINING").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_TRAINING";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_REFUND";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_ON") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_ON").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_SIGN_ON";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_OFF") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_SIGN_OFF").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_SIGN_OFF";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CANCELED_ORDER") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CANCELED_ORDER").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CANCELED_ORDER";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PURCHASE") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PURCHASE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_PURCHASE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH_OUT") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_CASH_OUT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_CASH_OUT";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AGE_RESTRICTION") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_AGE_RESTRICTION").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_AGE_RESTRICTION";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_NOTE") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_NOTE").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_NOTE";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID_AMOUNT") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_VOID_AMOUNT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_VOID_AMOUNT";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND_AMOUNT") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_REFUND_AMOUNT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_REFUND_AMOUNT";
                        }
                        else if (scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT") != null
                         && scbList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT").Resource == sc.TargetValue)
                        {
                            posscm.MainItem = "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT";
                        }
                        else
                        {
                            //  変換値と一致しない場合
                            //  検索条件の色を変更
                            isInputError = true;
                            // No known key's Resource text equals TargetValue, so the row is
                            // marked as an error and MainItem stays unset. The type checks below
                            // still run with that unset MainItem.
                            isTargetValueError = true;
                            sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                        }
                        //  入力の型チェック
                        if (sc.NowType == null)
                        {
                            //  何もしない
                        }
                        else if (sc.NowType == typeof(string))
                        {
                            //  文字列
                            string strErrorString = sc.StringValue;

                            // CheckSearchConditionString checks the text against MainItem and
                            // returns 0 on success. It takes the text by ref, so the value stored
                            // on success is the string as it stands after the call, which may
                            // differ from sc.StringValue. A row whose NowType is null skipped all
                            // of this and gets no Value at all.
                            int iResult = CheckSearchConditionString(posscm.MainItem, ref strErrorString);

                            //  チェック結果の判定
                            if (iResult == 0)
                            {
                                //  結果に問題なし
                                posscm.Value = strErrorString;
                            }
                            else
                            {
                                // The log line shows the key and the raw text as typed, not the
                                // text returned through ref.
                                APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() String Err : " + posscm.MainItem + " : " + sc.StringValue);
                                isInputError = true;
                                isTargetValueError = true;

                                // Codes 1 to 6 turn the row red. Any other non-zero code still
                                // counts as an error but leaves the row's current colour
                                // unchanged, because the default-colour reset at the end of the
                                // loop is skipped when isTargetValueError is set.
                                switch (iResult)
                                {
                                    case 2:
                                    case 3:
                                    case 4:
                                        sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                        break;
                                    case 1:
                                    case 5:
                                    case 6:
                                        sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                        break;
                                    default:
                                        break;

                                }

                            }

                        }
                        else if (sc.NowType == typeof(long) || sc.NowType == typeof(decimal))
                        {
                            //  数値
                            //  条件指示文字列に対応する条件コードに変換
                            if (sc.ConditionValue == CONDITIONLABELS_JP.EQUAL)
                            {
                                // The row's condition label is compared with the labels in
                                // CONDITIONLABELS_JP to pick the comparison. If no label matches,
                                // SubItem keeps the value a new model has and no error is raised.
                                posscm.SubItem = SearchType.equals;
                            }
                            else if (sc.ConditionValue == CONDITIONLABELS_JP.GREATER)
                            {
                                posscm.SubItem = SearchType.GreaterThan;
                            }
                            else if (sc.ConditionValue == CONDITIONLABELS_JP.GREATER_EQUAL)
                            {
                                posscm.SubItem = SearchType.GreaterThanOrEqual;
                            }
                            else if (sc.ConditionValue == CONDITIONLABELS_JP.LESS)
                            {
                                posscm.SubItem = SearchType.LessThan;
                            }
                            else if (sc.ConditionValue == CONDITIONLABELS_JP.LESS_EQUAL)
                            {
                                posscm.SubItem = SearchType.LessThanOrEqual;
                            }
                            else if (sc.ConditionValue == CONDITIONLABELS_JP.NOT_EQUAL)
                            {
                                posscm.SubItem = SearchType.notEquals;
                            }
                            //  データ型に変換
                            if (sc.NowType == typeof(long))
                            {
                                long iPosValue;
                                // NumberStyles.Any with the invariant culture accepts signs,
                                // surrounding spaces and comma thousand separators, so "1,500"
                                // becomes 1500. Text that still fails to parse, including an empty
                                // string, marks the row as an error and leaves Value unset.
                                if (long.TryParse(sc.NumericValue,NumberStyles.Any, CultureInfo.InvariantCulture, out iPosValue))
                                {
                                    posscm.Value = iPosValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Int Parse Err : " + posscm.MainItem + " : " + sc.NumericValue);
                                    isInputError = true;
                                    isTargetValueError = true;
                                    //  データ型に変換できない場合は検索条件の色を変更
                                    sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                }
                            }
                            else if (sc.NowType == typeof(decimal))
                            {
                                decimal dPosValue;
                                // Middle dots and commas are all turned into a period before
                                // parsing, so "12,5" and "12・5" both give 12.5. Because of this
                                // rewrite a comma can never act as a thousand separator here:
                                // "1,000" becomes "1.000" and parses as 1, and "1,000.5" becomes
                                // "1.000.5" and fails.
                                string decimalStr = sc.NumericValue.Replace("·", ".")
                                    .Replace("・", ".")
                                    .Replace(",", ".");
                                if (decimal.TryParse(decimalStr, NumberStyles.Any, CultureInfo.InvariantCulture,out dPosValue))
                                {
                                    posscm.Value = dPosValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Decimal Parse Err : " + posscm.MainItem + " : " + sc.NumericValue);
                                    isInputError = true;
                                    isTargetValueError = true;
                                    //  データ型に変換できない場合は検索条件の色を変更
                                    sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                }
                            }

                        }
                        else if (sc.NowType == typeof(bool))
                        {
                            //  選択値を設定
                            posscm.Value = sc.TrueValue;

                        }
                        else if (sc.NowType == typeof(List<string>))
                        {
                            //  条件指示文字列に対応する条件コードに変換
                            if (sc.ConditionValue == CONDITIONLABELS_JP.NOT_EQUAL)
                            {
                                // For list rows only the not-equal label gives notEquals. Every
                                // other label, including one that matches no known label, falls
                                // back to equals.
                                posscm.SubItem = SearchType.notEquals;
                            }
                            else
                            {
                                posscm.SubItem = SearchType.equals;
                            }
                            //  選択値を設定
                            if ("POS_SEARCH_CONDITION_TENDER_TYPE" == posscm.MainItem)
                            {
                                // Tender type, transaction type and department ID store the
                                // selected text itself as Value. An empty or missing selection is
                                // an error.
                                if (!string.IsNullOrEmpty(sc.ListSelectedValue))
                                {
                                    posscm.Value = sc.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Item " + posscm.MainItem + " was not selected value");
                                    isInputError = true;
                                    isTargetValueError = true;
                                    //  選択値が未定義なら検索条件の色を変更
                                    sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                }
                            }
                            else if ("POS_SEARCH_CONDITION_TRANSACTION_TYPE" == posscm.MainItem)
                            {
                                if (!string.IsNullOrEmpty(sc.ListSelectedValue))
                                {
                                    posscm.Value = sc.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Item " + posscm.MainItem + " was not selected value");
                                    isInputError = true;
                                    isTargetValueError = true;
                                    //  選択値が未定義なら検索条件の色を変更
                                    sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                }
                            }
                            else if ("POS_SEARCH_CONDITION_DEPARTMENT_NAME" == posscm.MainItem)
                            {
                                // Department name stores the _deptList entry at the selected index
                                // rather than the shown text, so _deptList must line up with the
                                // list items. For example, selected index 2 with five entries
                                // stores _deptList[2]. An index equal to or above the count is
                                // treated as no selection.
                                if (!string.IsNullOrEmpty(sc.ListSelectedValue) &&
                                    _deptList.Count > sc.ListSelectedIndex)
                                {
                                    posscm.Value = _deptList[sc.ListSelectedIndex];
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Item " + posscm.MainItem + " was not selected value");
                                    isInputError = true;
                                    isTargetValueError = true;
                                    //  選択値が未定義なら検索条件の色を変更
                                    sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                }

                            }
                            else if ("POS_SEARCH_CONDITION_DEPARTMENT_ID" == posscm.MainItem)
                            {
                                if (!string.IsNullOrEmpty(sc.ListSelectedValue))
                                {
                                    posscm.Value = sc.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp",
                                        APLog.LogLevel.All,
                                        "PosListControl.SearchButton_Click() " +
                                        "Item " + posscm.MainItem +
                                        " was not selected value");
                                    isInputError = true;
                                    isTargetValueError = true;
                                    //  選択値が未定義なら検索条件の色を変更
                                    sc.SearchConditionColor =
                                        new SolidColorBrush(Colors.Red);
                                }
                            }
                            else
                            {
                                // Any other key reached with a list-type row, including an unset
                                // MainItem, is treated as an error.
                                APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() Unknown = " + posscm.MainItem);
                                isInputError = true;
                                isTargetValueError = true;
                                //  選択値が未定義なら検索条件の色を変更
                                sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                            }
                            //文字列の判定
                            string strErrorString = posscm.Value?.ToString();

                            // The value chosen above is checked again as text. When no value was
                            // stored, strErrorString is null because of the null-conditional call.
                            // Unlike the string branch, the text returned through ref is not
                            // written back to Value, so only the result code matters here.
                            int listResult = CheckSearchConditionString(posscm.MainItem, ref strErrorString);

                            //  チェック結果の判定
                            if (listResult != 0)
                            {
                                APLog.Print("MainAp", APLog.LogLevel.All, "PosListControl.SearchButton_Click() List String Err : " + posscm.MainItem + " : " + posscm.Value?.ToString());
                                isInputError = true;
                                isTargetValueError = true;

                                // Here only codes 1 to 4 turn the row red. Other non-zero codes
                                // set the error flags without changing the colour.
                                switch (listResult)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        sc.SearchConditionColor = new SolidColorBrush(Colors.Red);
                                        break;
                                    default:
                                        break;

                                }
                            }
                        }

                        //  異常なしの場合
                        //  検索条件の背景色を標準に戻す
                        if (isTargetValueError == false)
                        {
                            // Only a row that passed every check goes back to the default colour,
                            // and failed rows stay red. A row corrected since the last click loses
                            // its highlight on this click.
                            sc.SearchConditionColor = (SolidColorBrush)SearchConditionItemList.DEFAULT_SEARCH_CONDITION_COLOR;
                        }

                        //  取得した入力条件をログ
                        APLog.Print("MainAp", APLog.LogLevel.Info, "PosListControl.SearchButton_Click() : " + posscm.MainItem + " : " + posscm.Value?.ToString());

                        //  検索条件を追加
                        com.Add(posscm);
                    }
                    // 選択エラーが選択項目にある場合は終わる
                    if (isInputError == true || isDateTimeError == true)
                    {
                        // A failed row or a reversed time range stops the handler here, before the
                        // unsaved-note check and before anything is cleared, so the current
                        // results stay on screen. The finally block still restores the cursor.
                        return;
                    }
                    // If CheckNoteUnsaved returns false, the handler also ends here, before the
                    // image area, filter name or play state are touched.
                    if (!CheckNoteUnsaved()) return;

                    // These three calls reset the display before the query runs. They take effect
                    // even if the search then fails or returns no rows.
                    StopImageArea();
                    ClearFilterName();
                    InitializeForPlayState();
                    // The dialog is created with 3 and disposed by the using block after its
                    // result has been read. It is always asked for page 0, since this button
                    // starts a new search rather than moving between pages.
                    using (DialogControl ctrl = new DialogControl(3))
                    {
                        //検索条件の判定
                        _currentSearchPage = 0;
                        // The dialog gets the shared _sqlPos object, and that object's HasNext is
                        // read after the dialog closes to set the Next button.
                        ctrl.SqlPOS = _sqlPos;
                        ctrl.ScItemList = com;
                        ctrl.SearchPage = _currentSearchPage;
                        ctrl.MessageType = 0;
                        // ShowDialog blocks until the dialog closes, and Result and RetList are
                        // read only after that. SqlExecuted receives every result, whether or not
                        // it is success.
                        ctrl.ShowDialog();
                        SqlExecuted(ctrl.Result);
                        // Results are shown only on success with a non-null list. Otherwise the
                        // list view, row numbers, stored conditions and paging buttons are left as
                        // they were, apart from the display reset done above.
                        if (ctrl.Result == SqlResult.Success && ctrl.RetList != null)
                        {
                            //  ListViewへ表示
                            SetSearchResult(ctrl.RetList);
                            // The row range counts 1000 rows per page: page p with n rows shows
                            // p*1000+1 to p*1000+n, so 250 rows on page 0 show 1 to 250. With no
                            // rows the start is 0 instead of 1, and both boxes show 0.
                            txtStartNum.Text = ((ctrl.RetList.Count > 0 ? _currentSearchPage * 1000 + 1 : 0)).ToString();
                            txtEndNum.Text = (_currentSearchPage * 1000 + ctrl.RetList.Count).ToString();
                            if (ctrl.RetList.Count == 0)
                            {
                                // An empty result also shows an information box, after the empty
                                // list has been set and the range shows 0 to 0.
                                MessageBox.Show(MainAPResource.POS_POPUP_NO_RESULT, MainAPResource.POS_POPUP_COMMON_TITLE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            // The conditions of this search replace _lastSCList only after a
                            // successful query.
                            _lastSCList = com;
                            // _currentSearchPage was set to 0 above, so Prev is disabled after
                            // every new search. Next follows _sqlPos.HasNext as the query left it.
                            PrevSearchButton.IsEnabled = (_currentSearchPage > 0);
                            NextSearchButton.IsEnabled = (_sqlPos.HasNext == true);
                        }
                    }
                    // The operation log entry is written whenever the dialog step was reached,
                    // whatever its result, but not when validation or the unsaved-note check
                    // returned early.
                    OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH", false, false, false, 0);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with message and stack trace and are not rethrown. The
                // user sees no message, and anything set before the failure, such as red rows or a
                // cleared display, stays as it is.
                APLog.Print("MainAp", APLog.LogLevel.Error, "PosListControl.SearchButton_Click() Search Error Message = " + ex.Message + ", StackTrace = " + ex.StackTrace);
            }
            finally
            {

                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }
        #endregion
    }
}
