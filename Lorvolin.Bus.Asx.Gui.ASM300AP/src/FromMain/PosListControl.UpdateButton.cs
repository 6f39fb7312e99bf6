/*
 * Validates the edited saved POS search condition when Update is clicked and, if every check
 * passes, hands it to a modal DialogControl that performs the insert or update. The selected list
 * entry's POSSearchConditionModel decides between a new condition (ID 0) and an existing one. The
 * title is checked through _sqlPos, and the per-user count limit is checked for new conditions.
 * Each row of SearchConditionItemList becomes a POSSearchConditionItemModel, with failing rows
 * painted red. Any failure restores the list selection and returns; otherwise the dialog runs, an
 * operation log line is written and the list is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.POS;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    public partial class PosListControl
    {
        /// <summary>
        /// Update Button
        /// </summary>
        private void UpdateButton_Click(
            object sender,
            System.Windows.RoutedEventArgs e)
        {
            // Entry trace only; it is written before any check, so it appears for every click,
            // including clicks that end in a validation failure or an exception.
            APLog.Print("MainAp", APLog.LogLevel.Debug,
                "PosListControl.UpdateButton_Click()");

            // Built before the try block so the finally clause can dispose it on every exit path,
            // including the early returns after a failed SQL check or failed validation, where the
            // dialog is never shown.
            DialogControl dialog =
                new DialogControl(3);
            // Every exception thrown below lands in the catch, which only logs it, so a failure
            // part-way leaves the UI in whatever state it had reached at that point.
            try
            {
                // Zero stands for "no saved condition selected" and drives every later
                // insert-versus-update choice: the count limit, the dialog message type, the
                // operation log text and the selection restored after a successful save.
                int searchConditionInternalID = 0;
                // The as-cast yields null when nothing is selected or the item is of another type;
                // the ID then stays 0 and the click is treated as adding a new condition.
                SearchConditionListBoxItem item =
                    SearchConditionList.SelectedItem
                        as SearchConditionListBoxItem;
                if (item != null)
                {
                    // Tag is cast the same way, so a list item without a POSSearchConditionModel
                    // also leaves the ID at 0 instead of throwing.
                    POSSearchConditionModel posSearchConditionModel =
                        item.Tag as POSSearchConditionModel;
                    if (posSearchConditionModel != null)
                    {
                        searchConditionInternalID =
                            posSearchConditionModel.InternalSearchConditionID;
                    }
                }

                // Set by any failed check below and never cleared in this method; the checks keep
                // running after a failure so that every bad field is marked in one pass before the
                // single early return.
                bool isInvalidInputExists = false;

                // Check SearchTitle
                if (!String.IsNullOrEmpty(SearchConditionName.Text))
                {
                    // Called with the logged-on user's ID, the current condition ID and the typed
                    // title. A true result is treated as a duplicate title: it is logged as
                    // already existing, the input is marked invalid and the title area turns red.
                    if (_sqlPos.CheckSearchConditionTitle(
                        PermissionController.Instance.LogOnUserInfo.UserId,
                        searchConditionInternalID,
                        SearchConditionName.Text))
                    {
                        APLog.Print("MainAp", APLog.LogLevel.Debug,
                            "PosListControl.UpdateButton_Click() Title " +
                            SearchConditionName.Text +
                            " is already exists");
                        // The duplicate title does not stop the method here; the row checks still
                        // run so the user sees every error at once.
                        isInvalidInputExists = true;

                        // Red marks the title area as the field at fault; it is set back to
                        // DEFAULT_SEARCH_TITLE_COLOR further down only when no error has been
                        // found by then.
                        SearchTitleGrid.Background =
                            new System.Windows.Media.SolidColorBrush(
                                System.Windows.Media.Colors.Red);
                    }
                    // check EqipmentResult status
                    SqlExecuted(_sqlPos.Result);
                    // SqlExecuted receives the result of the title query first. Any result other
                    // than Ok ends the click here, because the later steps would rely on a
                    // database that just failed.
                    if (_sqlPos.Result !=
                        SqlPOSInfo.SqlResult.Ok)
                    {
                        // Leaving from inside the try still runs the finally clause, so the unused
                        // dialog is disposed.
                        return;
                    }
                }
                else
                {
                    APLog.Print("MainAp", APLog.LogLevel.Debug,
                        "PosListControl.UpdateButton_Click() Title is NULL or Empty");
                    // An empty or null title is rejected without a database query, so
                    // _sqlPos.Result is not consulted on this path.
                    isInvalidInputExists = true;

                    SearchTitleGrid.Background =
                        new System.Windows.Media.SolidColorBrush(
                            System.Windows.Media.Colors.Red);
                }

                // At this point only the title checks can have set the flag, so this resets the
                // title colour left over from an earlier failed click once the title is
                // acceptable.
                if (!isInvalidInputExists)
                {
                    SearchTitleGrid.Background =
                        new System.Windows.Media.SolidColorBrush(
                            DEFAULT_SEARCH_TITLE_COLOR);
                }

                // Check MAX search condition count
                if (searchConditionInternalID == 0)
                {
                    // Only new conditions (ID 0) are counted, because updating an existing one
                    // does not add a row. With MAX_SEARCH_CONDITION at, say, 10, a user who
                    // already owns 10 conditions is refused at the 11th.
                    if (_sqlPos.CheckSearchConditionCount(
                        PermissionController.Instance.LogOnUserInfo.UserId)
                            >= MAX_SEARCH_CONDITION)
                    {
                        // The box is modal and its button choice is not read; either button leads
                        // to the same outcome, the flag below.
                        System.Windows.Forms.MessageBox.Show(
                            Properties.
                            MainAPResource.
                            NW_LOG_POPUP_POS_SEARCH_CONDITION_MAXIMUN_ERROR,
                            "NW_LOG_POS_SEARCH_CONDITION_MAXIMUN_ERROR",
                            System.Windows.Forms.MessageBoxButtons.OKCancel,
                            System.Windows.Forms.MessageBoxIcon.Warning);

                        // Unlike the title errors, this failure colours nothing; the message box
                        // is the only feedback before the early return further down.
                        isInvalidInputExists = true;
                    }
                }

                // Check search condition
                List<POSSearchConditionItemModel> _posSearchConditionList =
                    new List<POSSearchConditionItemModel>();

                // One entry per condition row currently on screen; the loop below turns each entry
                // into exactly one POSSearchConditionItemModel, whether or not that row is valid.
                List<ASMWpfLibrary.SearchConditionControl.SearchConditionControl.SearchConditionItem>
                        scItemList = SearchConditionItemList.GetSeachCondtion();
                // Maps internal keys to their displayed Resource text. The rows hold only the
                // displayed text, so this list is the only way back from what the user picked to
                // the stored key.
                List<FW.POSTransaction.SearchConditionComboBoxItem> _conditionItemList =
                    this._searchConditionComboBoxItemList;

                // Each pass builds one item model, marks the row red on any failure and resets its
                // colour otherwise, so a row fixed since the last click loses its red mark.
                foreach (ASMWpfLibrary.SearchConditionControl.SearchConditionControl.SearchConditionItem item2
                    in
                        scItemList)
                {
                    // Despite the name, true means this row has already been painted red; only
                    // rows still false at the end get the default colour back.
                    bool isOK = false;
                    // MainItem, SubItem and Value are filled in step by step below; a field no
                    // branch reaches keeps whatever the model's constructor gave it.
                    POSSearchConditionItemModel posSearchConditionItemModel =
                        new POSSearchConditionItemModel();
                    // MainItem is read here before any branch below assigns it, so the logged
                    // value is the model's initial MainItem.
                    APLog.Print("MainAp", APLog.LogLevel.Debug,
                        "PosListControl.UpdateButton_Click() Search Condition Item = " +
                        posSearchConditionItemModel.MainItem);

                    // An empty TargetValue means no item was chosen for the row; it falls to the
                    // else branch further down and is marked red.
                    if (!String.IsNullOrEmpty(item2.TargetValue))
                    {
                        // Each branch looks up one fixed key and compares its Resource text with
                        // the row's TargetValue; the null check keeps a key missing from the list
                        // from throwing. The first match in this order wins, so two keys sharing
                        // one Resource text always resolve to the earlier key.
                        if (_conditionItemList.FirstOrDefault(
                                x => (x.Key == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_ALL_TRANSACTIONS"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            // From here on the internal key, not the display text, drives the
                            // value checks and is what the dialog and the log receive.
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_ALL_TRANSACTIONS";
                        }
                        // in case of POS_SEARCH_CONDITION_ALL_AMOUNT
                        else if (_conditionItemList.FirstOrDefault(
                                x => (x.Key == "POS_SEARCH_CONDITION_ALL_AMOUNT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_ALL_AMOUNT"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_ALL_AMOUNT";
                        }
                        // in case of POS_SEARCH_CONDITION_PRODUCT_CODE
                        else if (_conditionItemList.FirstOrDefault(
                                x => (x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_PRODUCT_CODE"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_PRODUCT_CODE";
                        }
                        // in case of POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION
                        else if (_conditionItemList.FirstOrDefault(
                                x => (x.Key == "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_PRODUCT_DESCRIPTION";
                        }
                        // in case of POS_SEARCH_CONDITION_OPERATOR_ID
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_OPERATOR_ID"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_OPERATOR_ID"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_OPERATOR_ID";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_OPERATOR_NAME"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_OPERATOR_NAME"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_OPERATOR_NAME";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TERMINAL"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TERMINAL")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_TERMINAL";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TRANSACTION_ID"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TRANSACTION_ID"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_TRANSACTION_ID";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CUSTOMER_ID"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CUSTOMER_ID"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CUSTOMER_ID";
                        }
                        else if (_conditionItemList.FirstOrDefault(
                                x => (x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_NAME"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_DEPARTMENT_NAME";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_DEPARTMENT_ID"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_DEPARTMENT_ID";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_AMOUNT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_AMOUNT")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_AMOUNT";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TENDER_TYPE"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_TENDER_TYPE";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TRANSACTION_TYPE"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_TRANSACTION_TYPE";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CASH"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CASH")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CASH";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CREDIT_CARD"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CREDIT_CARD")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CREDIT_CARD";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CHEQUE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CHEQUE")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CHEQUE";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_EFTPOS"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_EFTPOS")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_EFTPOS";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_GIFT_CARD"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_GIFT_CARD")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_GIFT_CARD";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_INCOME_SUPPORT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_INCOME_SUPPORT"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_INCOME_SUPPORT";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CLUB_CARD"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CLUB_CARD"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CLUB_CARD";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_SUSPEND"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_SUSPEND")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_SUSPEND";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_PRICE_INQUIRY"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_PRICE_INQUIRY"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_PRICE_INQUIRY";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_VOID"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_VOID")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_VOID";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_STAFF_PURCHASE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_STAFF_PURCHASE"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_STAFF_PURCHASE";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TRAINING"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_TRAINING")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_TRAINING";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_REFUND"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_REFUND")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_REFUND";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_SIGN_ON"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_SIGN_ON"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_SIGN_ON";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_SIGN_OFF"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_SIGN_OFF"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_SIGN_OFF";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CANCELED_ORDER"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CANCELED_ORDER"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CANCELED_ORDER";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_PURCHASE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_PURCHASE"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_PURCHASE";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CASH_OUT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_CASH_OUT")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_CASH_OUT";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_AGE_RESTRICTION"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_AGE_RESTRICTION"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_AGE_RESTRICTION";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_NOTE"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_NOTE")).Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_NOTE";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_VOID_AMOUNT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_VOID_AMOUNT"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_VOID_AMOUNT";
                        }
                        else if (_conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_REFUND_AMOUNT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_REFUND_AMOUNT"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_REFUND_AMOUNT";
                        }
                        else if (_conditionItemList.FirstOrDefault(
                                x => (x.Key == "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT"))
                            != null
                            && _conditionItemList.FirstOrDefault(x => (x.Key == "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT"))
                                .Resource
                                    == item2.TargetValue)
                        {
                            // Last key tried; if none of the keys matches, the row falls through
                            // to the else below.
                            posSearchConditionItemModel.MainItem = "POS_SEARCH_CONDITION_RECEIPT_DATA_TEXT";
                        }
                        else
                        {
                            // Process abnormal
                            isInvalidInputExists = true;
                            // The unmatched row is marked but still carries on into the type
                            // checks below, with MainItem left unassigned.
                            isOK = true;
                            // Red shows which row failed; the flag set just before ensures the
                            // save is skipped for the whole condition.
                            item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                                System.Windows.Media.Colors.Red);
                        }
                    }
                    else
                    {
                        // Same handling as an unmatched text: invalid, painted red, and still
                        // passed on to the value checks.
                        isInvalidInputExists = true;
                        isOK = true;
                        item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                            System.Windows.Media.Colors.Red);
                    }

                    // NowType is the value type of the row's editor; a null type skips all value
                    // checks, so such a row adds only its MainItem to the list.
                    if (item2.NowType != null)
                    {
                        // String rows are normalised and checked by CheckSearchConditionString,
                        // which may rewrite the text through the ref argument.
                        if (item2.NowType == typeof(String))
                        {
                            string str = item2.StringValue;
                            // str is passed by ref so that an accepted value is stored in the form
                            // CheckSearchConditionString leaves it, not necessarily the raw
                            // StringValue.
                            int errNo = CheckSearchConditionString(posSearchConditionItemModel.MainItem, ref str);
                            // Return codes 0 and 1 are both accepted here; the list-type check
                            // further down accepts only 0.
                            if (errNo == 0 || errNo == 1)
                            {
                                // OK
                                posSearchConditionItemModel.Value =
                                    str;
                            }
                            else
                            {
                                APLog.Print("MainAp",
                                    APLog.LogLevel.Debug,
                                    "PosListControl.UpdateButton_Click() String Err : " +
                                    posSearchConditionItemModel.MainItem +
                                    " : " + item2.StringValue);
                                isInvalidInputExists =
                                    true;
                                isOK = true;
                                // Every code outside 0 and 1 has already set the flags above;
                                // codes 2 to 6 also paint the row red, and any other code leaves
                                // the colour untouched.
                                switch (errNo)
                                {
                                    case 2:
                                    case 3:
                                    case 4:
                                        item2.SearchConditionColor =
                                            new System.Windows.Media.SolidColorBrush(
                                                System.Windows.Media.Colors.Red);
                                        break;
                                    case 5:
                                    case 6:
                                        item2.SearchConditionColor =
                                            new System.Windows.Media.SolidColorBrush(
                                                System.Windows.Media.Colors.Red);
                                        break;
                                }
                            }
                        }
                        else if (item2.NowType ==
                                typeof(long)
                            ||
                            item2.NowType == typeof(decimal))
                        {
                            // The comparison chosen in the UI maps to a SearchType operator; if
                            // ConditionValue matches none of the six constants, SubItem keeps its
                            // initial value.
                            if (item2.ConditionValue == EQUAL)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.EQ;
                            }
                            else if (item2.ConditionValue ==
                                    GREATER)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.GT;
                            }
                            else if (item2.ConditionValue ==
                                    GREATER_EQUAL)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.GE;
                            }
                            else if (item2.ConditionValue ==
                                    LESS)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.LT;
                            }
                            else if (item2.ConditionValue ==
                                    LESS_EQUAL)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.LE;
                            }
                            else if (item2.ConditionValue ==
                                    NOT_EQUAL)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.NE;
                            }

                            // Both numeric types store the user's text unchanged in Value; parsing
                            // only decides whether that text is acceptable.
                            if (item2.NowType == typeof(long))
                            {
                                long intResult;
                                // An empty field is accepted alongside any text long.TryParse can
                                // read. For example "120" passes, "" passes and is stored as
                                // empty, while "12a" or a value beyond the long range fails and
                                // turns the row red.
                                if (long.TryParse(item2.NumericValue, out intResult)
                                    ||
                                    String.IsNullOrEmpty(item2.NumericValue)) // input OK 
                                {
                                    // The raw text is stored, not intResult, so any later handling
                                    // receives the same string the user typed.
                                    posSearchConditionItemModel.Value =
                                        item2.NumericValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp",
                                        APLog.LogLevel.Debug,
                                        "PosListControl.UpdateButton_Click() Int Parse Err : " +
                                        posSearchConditionItemModel.MainItem +
                                        " : " +
                                        item2.NumericValue);
                                    isInvalidInputExists =
                                        true;
                                    isOK = true;
                                    item2.SearchConditionColor =
                                        new System.Windows.Media.SolidColorBrush(
                                            System.Windows.Media.Colors.Red);
                                }
                            }
                            else if (item2.NowType == typeof(decimal))
                            {
                                decimal decResult;
                                // Middle dots and commas are first turned into periods, then
                                // parsed with NumberStyles.Any and the invariant culture. For
                                // example "12,50" becomes "12.50" and parses as 12.50; "1,000"
                                // becomes "1.000" and parses as 1. An empty field is accepted
                                // without parsing.
                                if (decimal.TryParse(item2.NumericValue.
                                            Replace("·", ".").
                                            Replace("・", ".").
                                            Replace(",", "."),
                                        System.Globalization.
                                        NumberStyles.Any,
                                        System.Globalization.
                                        CultureInfo.InvariantCulture,
                                        out decResult) ||
                                    String.IsNullOrEmpty(item2.NumericValue)) // input OK 
                                {
                                    // As with long, the stored Value is the original NumericValue,
                                    // before the separator replacement, not the parsed decimal.
                                    posSearchConditionItemModel.Value =
                                        item2.NumericValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp",
                                        APLog.LogLevel.Debug,
                                        "PosListControl.UpdateButton_Click() Decimal Parse Err : " +
                                        posSearchConditionItemModel.MainItem +
                                        " : " +
                                        item2.NumericValue);
                                    isInvalidInputExists =
                                        true;
                                    isOK = true;
                                    item2.SearchConditionColor =
                                        new System.Windows.Media.SolidColorBrush(
                                            System.Windows.Media.Colors.Red);
                                }
                            }
                        }
                        else if (item2.NowType == typeof(bool))
                        {
                            // Boolean rows carry no comparison operator or parse check; TrueValue
                            // from the row is stored as is.
                            posSearchConditionItemModel.Value =
                                item2.TrueValue;
                        }
                        else if (item2.NowType ==
                            typeof(List<string>))
                        {
                            // List rows offer only "not equal" or "equal"; any ConditionValue
                            // other than NOT_EQUAL, including one that matches no constant,
                            // becomes EQ.
                            if (item2.ConditionValue == NOT_EQUAL)
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.NE;
                            }
                            else
                            {
                                posSearchConditionItemModel.SubItem =
                                    SearchType.EQ;
                            }

                            // Only four keys accept a list value: tender type, transaction type,
                            // department name and department ID. Each requires a non-empty
                            // selection, and any other key ends in the "Unknown" branch.
                            if ("POS_SEARCH_CONDITION_TENDER_TYPE"
                                ==
                                posSearchConditionItemModel.
                                MainItem)
                            {
                                if (!String.IsNullOrEmpty(item2.ListSelectedValue))
                                {
                                    posSearchConditionItemModel.Value =
                                        item2.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp",
                                        APLog.LogLevel.Debug,
                                        "PosListControl.UpdateButton_Click() Item " +
                                        posSearchConditionItemModel.
                                        MainItem
                                        +
                                        " was not selected value");
                                    isInvalidInputExists =
                                        true;
                                    isOK = true;
                                    item2.SearchConditionColor =
                                        new System.Windows.Media.SolidColorBrush(
                                            System.Windows.Media.Colors.Red);
                                }
                            }
                            else if
                                (
                                "POS_SEARCH_CONDITION_TRANSACTION_TYPE" ==
                                    posSearchConditionItemModel.MainItem)
                            {
                                if (!String.IsNullOrEmpty(item2.ListSelectedValue))
                                {
                                    posSearchConditionItemModel.Value = item2.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.Debug,
                                        "PosListControl.UpdateButton_Click() Item " +
                                        posSearchConditionItemModel.MainItem
                                        +
                                        " was not selected value");
                                    isInvalidInputExists = true;
                                    isOK = true;
                                    item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                                        System.Windows.Media.Colors.Red);
                                }
                            }
                            else if
                                (
                                "POS_SEARCH_CONDITION_DEPARTMENT_NAME" ==
                                    posSearchConditionItemModel.MainItem)
                            {
                                // Department name also needs the selected index to fall inside
                                // _deptList. With 5 departments, index 4 passes and index 5 is
                                // rejected.
                                if (!String.IsNullOrEmpty(item2.ListSelectedValue)
                                    &&
                                    this._deptList.Count >
                                    item2.ListSelectedIndex)
                                {
                                    posSearchConditionItemModel.Value = item2.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.Debug,
                                        "PosListControl.UpdateButton_Click() Item " +
                                        posSearchConditionItemModel.MainItem
                                        +
                                        " was not selected value");
                                    isInvalidInputExists = true;
                                    isOK = true;
                                    item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                                        System.Windows.Media.Colors.Red);
                                }
                            }
                            else if
                                (
                                "POS_SEARCH_CONDITION_DEPARTMENT_ID" ==
                                    posSearchConditionItemModel.
                                    MainItem)
                            {
                                if (!String.IsNullOrEmpty(item2.ListSelectedValue))
                                {
                                    posSearchConditionItemModel.Value = item2.ListSelectedValue;
                                }
                                else
                                {
                                    APLog.Print("MainAp", APLog.LogLevel.Debug,
                                        "PosListControl.UpdateButton_Click() Item " +
                                        posSearchConditionItemModel.MainItem
                                        +
                                        " was not selected value");
                                    isInvalidInputExists = true;
                                    isOK = true;
                                    item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                                        System.Windows.Media.Colors.Red);
                                }
                            }

                            else
                            {
                                // A list editor on any other key is treated as invalid, so a new
                                // list-type key must be added here as well as in the text matching
                                // above.
                                APLog.Print("MainAp", APLog.LogLevel.Debug,
                                    "PosListControl.UpdateButton_Click() Unknown = " +
                                    posSearchConditionItemModel.MainItem);
                                isInvalidInputExists = true;
                                isOK = true;
                                item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                                    System.Windows.Media.Colors.Red);
                            }

                            // The null-conditional yields null when no branch set Value, so
                            // CheckSearchConditionString can receive null here.
                            string str2 = posSearchConditionItemModel.Value?.ToString();
                            int errNo2 = CheckSearchConditionString(posSearchConditionItemModel.MainItem, ref str2);
                            // Here only code 0 passes; code 1, accepted for free text above, is an
                            // error for list values.
                            if (errNo2 != 0)
                            {
                                APLog.Print("MainAp", APLog.LogLevel.Debug,
                                    "PosListControl.UpdateButton_Click() List String Err : " +
                                    posSearchConditionItemModel.MainItem
                                    +
                                    " : " +
                                    posSearchConditionItemModel.Value);
                                isInvalidInputExists = true;
                                isOK = true;
                                // Codes 1 to 4 paint the row red; other non-zero codes still block
                                // the save through the flags above, without recolouring.
                                switch (errNo2)
                                {
                                    case 1: // error ITEM
                                    case 2:
                                    case 3:
                                    case 4:
                                        item2.SearchConditionColor = new System.Windows.Media.SolidColorBrush(
                                            System.Windows.Media.Colors.Red);
                                        break;
                                }
                            }
                        }
                    }

                    // Only rows that passed every check get their colour reset, clearing a red
                    // mark left from an earlier click.
                    if (!isOK)
                    {
                        // The cast fixes the type of DEFAULT_SEARCH_CONDITION_COLOR to Brush; if
                        // the value is not a Brush it throws into the catch below.
                        item2.SearchConditionColor = (System.Windows.Media.Brush)SearchConditionItemList.DEFAULT_SEARCH_CONDITION_COLOR;
                    }

                    APLog.Print("MainAp",
                        APLog.LogLevel.Verbose,
                        "PosListControl.UpdateButton_Click() : " +
                        posSearchConditionItemModel.MainItem +
                        " : " + posSearchConditionItemModel.Value);
                    // Invalid rows are added too, but the list is only used after the error check
                    // below, which returns before any save.
                    _posSearchConditionList.Add(
                        posSearchConditionItemModel);
                }

                // エラー
                if (isInvalidInputExists)
                {
                    // Runs before the selection is rebuilt; the loop below then looks in
                    // SearchConditionList.ItemsSource for the condition being edited, so the user
                    // stays on it.
                    SetSearchConditionList();

                    // idx counts every item, including ones without a model, so it stays aligned
                    // with the list's indices.
                    bool exist = false;
                    int idx = 0;
                    // Stops at the first item whose InternalSearchConditionID equals the edited
                    // ID. If none matches, _prevSelectedIndex keeps its earlier value.
                    foreach (var searchCondition
                        in
                            SearchConditionList.ItemsSource)
                    {
                        // A direct cast, unlike the as-casts above: an item that is not a
                        // SearchConditionListBoxItem throws and is only logged by the catch.
                        POSSearchConditionModel posSearchConditionModel2 = ((SearchConditionListBoxItem)searchCondition).Tag
                            as POSSearchConditionModel;
                        if (posSearchConditionModel2 != null)
                        {
                            if (searchConditionInternalID ==
                            posSearchConditionModel2
                                .InternalSearchConditionID)
                            {
                                exist = true;
                                break;
                            }
                        }
                        idx++;
                    }
                    // When no item matches, _prevSelectedIndex keeps its earlier value and the
                    // next lines select that entry.
                    if (exist)
                    {
                        // update select index
                        _prevSelectedIndex = idx;
                    }

                    // Detached so that setting SelectedIndex below does not run
                    // SearchConditionList_SelectionChanged, which would react as if the user had
                    // picked an entry.
                    SearchConditionList.
                        SelectionChanged -=
                        SearchConditionList_SelectionChanged;
                    // An index of -1 clears the selection; the buttons are then left in whatever
                    // enabled state they already had.
                    SearchConditionList.SelectedIndex = _prevSelectedIndex;
                    // With a real entry selected, both buttons are enabled, since Update and
                    // Delete apply to that entry.
                    if (_prevSelectedIndex !=
                        -1)
                    {
                        UpdateButton.
                            IsEnabled = true;
                        DeleteButton.IsEnabled = true;
                    }
                    // Re-attached only after the selection is set, keeping one subscription; it
                    // must match the removal above or the handler would run twice.
                    SearchConditionList.
                        SelectionChanged +=
                        SearchConditionList_SelectionChanged;
                    // Brings the restored entry into view; with no selection, SelectedItem is
                    // null.
                    SearchConditionList.
                        ScrollIntoView(
                            SearchConditionList.
                            SelectedItem);
                    // Ends the click without opening the dialog; the finally clause still disposes
                    // it.
                    return;
                }

                // INSERT ・ UPDATE
                if (searchConditionInternalID ==
                    0)
                {
                    // ADD POPUP 
                    dialog.MessageType = 2;
                }
                else
                {
                    // UPDATE
                    dialog.MessageType = 3;
                }

                // The dialog gets the same _sqlPos instance and performs the database write
                // itself; the ID passed next is 0 for an insert.
                dialog.SqlPOS = _sqlPos;
                // Zero tells the dialog there is no existing row, matching the insert message type
                // chosen just above.
                dialog.TransactionID =
                    searchConditionInternalID;
                // The current number of list items is handed over together with the name and the
                // validated item models.
                dialog.ScItemCount =
                    SearchConditionList.Items.
                    Count;
                dialog.ScName =
                    SearchConditionName.Text;
                dialog.ScItemList =
                    _posSearchConditionList;
                // Blocks until the dialog closes; the write outcome is only known through
                // dialog.Result afterwards.
                dialog.ShowDialog();

                // SqlExecuted is given the dialog's result before the operation log is written.
                SqlExecuted(dialog.Result);

                // add search condition operation log
                if (searchConditionInternalID == 0)
                {
                    // The operation log line is written before dialog.Result is checked, so it is
                    // recorded whether the database write succeeded or not; only its key differs
                    // between adding and updating.
                    OperationLogWriterLap(
                        "POS Server,OPE_LOG_POS_ADD_SEARCH_CONDITION," +
                        SearchConditionLogCreate(
                            ",OPE_LOG_POS_ADD_SEARCH_CONDITION,",
                            _posSearchConditionList),
                        false, false, false, 0);
                }
                else
                {
                    // Same call as the add branch, with the update key in both the prefix and the
                    // argument passed to SearchConditionLogCreate.
                    OperationLogWriterLap(
                        "POS Server,OPE_LOG_POS_UPDATE_SEARCH_CONDITION," +
                        SearchConditionLogCreate(
                            ",OPE_LOG_POS_UPDATE_SEARCH_CONDITION,",
                            _posSearchConditionList),
                        false, false, false, 0);
                }

                // DBAccess OK
                if (dialog.Result ==
                    SqlPOSInfo.SqlResult.Ok)
                {
                    // The list is refreshed only on success. The handler is detached first so the
                    // changes to ItemsSource and SelectedIndex below do not run
                    // SearchConditionList_SelectionChanged.
                    SearchConditionList.
                        SelectionChanged -=
                        SearchConditionList_SelectionChanged;
                    // Taken before the refresh, because after it the list may no longer report the
                    // user's selection.
                    int selectedIndex =
                        SearchConditionList.
                        SelectedIndex;

                    // update search condition tabl
                    SetSearchConditionList();

                    // A new condition is taken to be the last entry after the refresh. For
                    // example, 4 entries now gives index 3; an update reselects the index captured
                    // earlier.
                    if (searchConditionInternalID == 0)
                    {
                        // The direct cast needs ItemsSource to be a
                        // List<SearchConditionListBoxItem>; any other source type throws into the
                        // catch, with the handler still detached.
                        SearchConditionList.SelectedIndex =
                            ((List<SearchConditionListBoxItem>
                               )SearchConditionList.ItemsSource).Count
                                    - 1;
                    }
                    else
                    {
                        SearchConditionList.SelectedIndex =
                            selectedIndex;
                    }

                    // After a save something is selected, so Update and Delete are enabled without
                    // checking the index.
                    UpdateButton.IsEnabled = true;
                    DeleteButton.IsEnabled = true;
                    SearchConditionList.ScrollIntoView(
                        SearchConditionList.SelectedItem);
                    // Re-attached last so the programmatic selection above never reaches the
                    // handler.
                    SearchConditionList.SelectionChanged +=
                        SearchConditionList_SelectionChanged;
                }
            }
            catch (Exception exception)
            {
                // The exception is logged at Debug level and not rethrown; the user gets no
                // message, and any UI changes made before the failure remain.
                APLog.Print("MainAp", APLog.LogLevel.Debug,
                    "PosListControl.UpdateButton_Click() Error = " + exception.Message
                    + ", StackTrace = " + exception.StackTrace);
            }
            finally
            {
                // Runs on every exit: normal completion, each early return and the catch path, so
                // the dialog is always released.
                if (dialog != null)
                {
                    // Dispose is called whether or not ShowDialog was ever reached; nulling the
                    // local afterwards has no effect outside this method.
                    dialog.Dispose();
                    dialog = null;
                }
            }
        }
    }
}
