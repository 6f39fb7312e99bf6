/*
 * Supplies two callbacks for a search-condition control. GetCondtion_Event fills the value choices
 * for a row by asking _sqlPos for the list that matches the selected condition label.
 * AjustSearchConditionListEvent trims the labels a row may offer, based on labels already used in
 * other rows. Both handlers find a label's meaning by looking up an entry in
 * _searchConditionComboBoxItemList by key and comparing that entry's Resource text with the label.
 * GetCondtion_Event also refreshes _deptList when department names are fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.POSTransaction;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary.SearchConditionControl;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// PosListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PosListControl : UserControl, IDisposable
    {
        /// <summary>
        /// Returns the value choices for the condition label in e.MainItem. It returns null when
        /// the label matches no known entry or when the lookup throws before a list is set.
        /// </summary>
        private List<string> GetCondtion_Event(object sender, SearchConditionControlEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.GetCondtion_Event()");
            List<string> itemList = null;
            try
            {
                // Each branch first checks that an entry with the key exists, so reading its
                // Resource cannot dereference null. The first entry with that key is the one
                // compared with e.MainItem.
                var resourceList = this._searchConditionComboBoxItemList;
                if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE") != null
                    && resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE").Resource == e.MainItem)
                {
                    // Tender and transaction types each come from a single query whose list is
                    // returned as it stands.
                    itemList = this._sqlPos.GetPOSTenderTypeInfo();
                    // Log
                    this.OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_TENDER", false, false, false, 0);
                }
                else if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE") != null
                    && resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE").Resource == e.MainItem)
                {
                    itemList = this._sqlPos.GetPOSTransactionTypeInfo();
                    // Log
                    this.OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_TRANSACTION", false, false, false, 0);
                }
                else if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null
                    && resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource == e.MainItem)
                {
                    // For department name, the first out list is returned. The second replaces
                    // _deptList, and only this branch writes that field.
                    this._sqlPos.GetPOSDeptIDInfo(out itemList, out this._deptList);
                    // Log
                    this.OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_DEPARTMENT_NAME", false, false, false, 0);
                }
                else if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null
                    && resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource == e.MainItem)
                {
                    List<string> tmpDeptName = new List<string>();
                    // For department ID the roles are swapped: the second out list is returned and
                    // the first is thrown away, so _deptList keeps whatever it held before.
                    this._sqlPos.GetPOSDeptIDInfo(out tmpDeptName, out itemList);
                    // Log
                    this.OperationLogWriterLap("POS Server,OPE_LOG_POS_SEARCH_CONDITION_DEPARTMENT_ID", false, false, false, 0);
                }
                else
                {
                    // The label is only logged here, no query is made, and itemList stays null.
                    APLog.Print("PosListControl", APLog.LogLevel.ERR, "GetCondtion_Event() Unknown = " + e.MainItem);
                }
                // This runs after every branch, including the unknown-label one. There it passes
                // along whatever _sqlPos.Result currently holds, since no query ran in this call.
                this.SqlExecuted(this._sqlPos.Result);
            }
            catch (Exception ec)
            {
                // The exception is swallowed. If it came after itemList was set, for example from
                // logging or SqlExecuted, the fetched list is still returned.
                APLog.Print("PosListControl", APLog.LogLevel.ERR, "GetCondtion_Event() Error = " + ec.Message + ", StackTrace = " + ec.StackTrace);
            }
            return itemList;
        }
        /// <summary>
        /// Returns the labels one row may offer, given the labels chosen in the other rows
        /// (e.OtherUsageList). Product code excludes both department entries, and either department
        /// entry excludes product code. The four type and department labels may be reused across
        /// rows, while any other used label is removed.
        /// </summary>
        private List<string> AjustSearchConditionListEvent(object sender, AjustSearchConditionListEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFO, "PosListControl.AjustSearchConditionListEvent()");
            // Works on a copy, so the removals below leave the caller's e.SearchConditionList
            // unchanged.
            List<string> list = new List<string>(e.SearchConditionList);
            var resourceList = this._searchConditionComboBoxItemList;
            // Empty entries stand for rows with no condition chosen and are skipped. If any of the
            // transaction type, tender type, department ID or department name keys is missing from
            // the resource list, that entry removes nothing beyond product code.
            foreach (string otherUsageItem in e.OtherUsageList)
            {
                if (!string.IsNullOrEmpty(otherUsageItem))
                {
                    // Department name or department ID chosen in another row removes product code.
                    if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE") != null
                        && resourceList.Any(x => (x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME" || x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") && x.Resource == otherUsageItem))
                    {
                        // List.Remove drops only the first matching label and does nothing if it
                        // is already absent. Several rows picking departments therefore cause no
                        // error.
                        list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE").Resource);
                    }
                    // The nested checks let an item through only if it is none of transaction
                    // type, tender type, department ID or department name. Those four labels are
                    // never removed just because another row uses them.
                    if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE") != null)
                    {
                        if (otherUsageItem != resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE").Resource)
                        {
                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE") != null)
                            {
                                if (otherUsageItem != resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE").Resource)
                                {
                                    if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null)
                                    {
                                        if (otherUsageItem != resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource)
                                        {
                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null)
                                            {
                                                if (otherUsageItem != resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource)
                                                {
                                                    if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE") != null)
                                                    {
                                                        // Product code chosen in another row removes both
                                                        // department labels. This is the reverse of the
                                                        // check above, so product code and the department
                                                        // conditions cannot be combined.
                                                        if (otherUsageItem == resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE").Resource)
                                                        {
                                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null)
                                                            {
                                                                list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource);
                                                            }
                                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null)
                                                            {
                                                                list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource);
                                                            }
                                                        }
                                                    }
                                                    else if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null)
                                                    {
                                                        if (otherUsageItem == resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource)
                                                        {
                                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE") != null)
                                                            {
                                                                list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE").Resource);
                                                            }
                                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null)
                                                            {
                                                                list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource);
                                                            }
                                                        }
                                                    }
                                                    else if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID") != null)
                                                    {
                                                        if (otherUsageItem == resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID").Resource)
                                                        {
                                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE") != null)
                                                            {
                                                                list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE").Resource);
                                                            }
                                                            if (resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME") != null)
                                                            {
                                                                list.Remove(resourceList.FirstOrDefault(x => x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME").Resource);
                                                            }
                                                        }
                                                    }
                                                    // Removes the used label itself, so a label outside
                                                    // the four reusable ones is offered in at most one
                                                    // row.
                                                    list.Remove(otherUsageItem);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Example: other rows hold an empty entry, the department-name label and the
            // product-code label. The empty entry is skipped. Department name removes product code
            // and then stops at the nested checks, so it stays offered. Product code removes
            // department name and department ID, and then itself. The returned list has none of
            // the three.
            return list;
        }
    }
}
