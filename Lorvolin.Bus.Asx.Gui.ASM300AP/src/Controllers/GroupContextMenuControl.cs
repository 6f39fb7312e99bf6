/*
 * Drives the right-click menu of the group tree for individual groups: it decides which menu items
 * show and carries out edit, delete and sort-by-name actions on the logged-on user's individual
 * groups. The constructor wires the tree's ContextMenuOpening event and four item Click handlers.
 * The opening handler stores the tree item under the mouse in _treeViewModel, and each click
 * handler reads it afterwards. Editing opens a modal setting window built from a freshly loaded
 * group list. Delete and sort write to the database while holding the shared database-access
 * semaphore, then raise a settings-changed notification and set MasterWindow._dbUnsyncFlg.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;




namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// Class for Group Context Menu Control
    /// </summary>
    public class GroupContextMenuControl
    {
        #region Private variable
        /// <summary>
        /// The _operation context
        /// </summary>
        private OperationContent _operationContext;
        /// <summary>
        /// The _tree view model
        /// </summary>
        private AsmTreeViewModel _treeViewModel;
        #endregion Private variable

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupContextMenuControl"/> class.
        /// </summary>
        /// <param name="operationContent">Content of the operation.</param>
        public GroupContextMenuControl(OperationContent operationContent)
        {
            // Kept so the handlers can later reach the tab id, the tree and the menu items.
            _operationContext = operationContent;
            operationContent.GroupTreeView.ContextMenuOpening += new ContextMenuEventHandler(GroupTreeView_ContextMenuOpening);
            operationContent.GroupUpdate.Click += new RoutedEventHandler(GroupUpdate_Click);
            operationContent.GroupDelete.Click += new RoutedEventHandler(GroupDelete_Click);
            // Both sort items run IndividualGroupSortFunc and differ only in the SortType they
            // pass.
            operationContent.GroupOrderBy.Click += new RoutedEventHandler(GroupOrderBy_Click);
            operationContent.GroupOrderByDescending.Click += new RoutedEventHandler(GroupOrderByDescending_Click);        
        }

        #endregion Constructor

        #region Event

        /// <summary>
        /// Handles the ContextMenuOpening event of the GroupTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.ContextMenuEventArgs"/> instance containing the event data.</param>
        private void GroupTreeView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Starts false, so the menu is suppressed unless an individual-group item is found
            // under the mouse.
            bool openFlag = false;

            // Cleared on every opening so a click can never act on an item picked during an
            // earlier opening.
            _treeViewModel = null;

            // Only tab 0 gets this menu; on other tabs openFlag stays false and the menu is
            // cancelled.
            if (_operationContext.TabId == 0)
            {
                // The position is taken relative to the tree so the hit test works in the tree's
                // own coordinates.
                var mousePosition = Mouse.GetPosition(_operationContext.GroupTreeView);
                var item = TreeViewItemAssistant.GetTreeViewItemFromPoint(_operationContext.GroupTreeView, mousePosition);

                // Stored even when the item is not an individual group, but the menu is then
                // cancelled, so no click handler sees it.
                _treeViewModel = item;

                if (item != null && item.IndividualGroupFlag)
                {
                    openFlag = true;
                    // Folders show only the two sort items, and single groups show only Update and
                    // Delete. Right-clicking a folder therefore offers sorting but never deletion.
                    if (item.IsFolder)
                    {
                        _operationContext.GroupUpdate.Visibility = Visibility.Collapsed;
                        _operationContext.GroupDelete.Visibility = Visibility.Collapsed;
                        _operationContext.GroupOrderBy.Visibility = Visibility.Visible;
                        _operationContext.GroupOrderByDescending.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        _operationContext.GroupUpdate.Visibility = Visibility.Visible;
                        _operationContext.GroupDelete.Visibility = Visibility.Visible;
                        _operationContext.GroupOrderBy.Visibility = Visibility.Collapsed;
                        _operationContext.GroupOrderByDescending.Visibility = Visibility.Collapsed;
                    }
                }
            }             
            // Marking the event handled stops WPF from opening the context menu.
            e.Handled = !openFlag;
        }

        /// <summary>
        /// Handles the Click event of the GroupUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void GroupUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Null when the menu was opened over empty space or on another tab.
            if (_treeViewModel != null)
            {
                Collection<Logic.DataModel.OperationDataModel.IndividualGroupModel> individualGrp = null;
                // The group list is reloaded from the database for the logged-on user instead of
                // taken from the tree, and it is returned through the ref argument.
                ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref individualGrp);
                // Matched by GroupSeq; if the group no longer exists in the reloaded list, nothing
                // is shown.
                var individualGrpModel = individualGrp.FirstOrDefault(x => x.GroupSeq == _treeViewModel.GroupInfo.GroupSeq);
                if (individualGrpModel != null)
                {
                    var settingModel = CreateIndividualGroupSettingModel(individualGrpModel);
                    var win = Window.GetWindow(_operationContext);
                    // The dialog also receives how many individual groups the user owns.
                    var individualGroupSettingWindow = new IndividualGroupSettingWindow(win, settingModel, individualGrp.Count, IndividualGroupSettingWindow.EditType.UPDATE);
                    var masterWindow = win.DataContext as AsmWindowViewModel;
                    if (masterWindow != null)
                    {
                        // While the dialog is open, the master window is marked as not in control
                        // and the dialog is tracked in ShowWindowList; both are undone once
                        // ShowDialog returns.
                        masterWindow.IsMasterWindowControl = false;
                        masterWindow.ShowWindowList.Add(individualGroupSettingWindow);
                    }
                    individualGroupSettingWindow.ShowDialog();
                    if (masterWindow != null)
                    {
                        masterWindow.IsMasterWindowControl = true;
                        masterWindow.ShowWindowList.Remove(individualGroupSettingWindow);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the GroupDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private async void GroupDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_treeViewModel != null)
            {
                // Asks for confirmation first; the default result is Cancel.
                var msgBox = new ASMMessageBox(Properties.Resources.TAB_SET_0005_0003, "", MessageBoxButton.OKCancel,
                                                MessageBoxImage.Question, MessageBoxResult.Cancel, Window.GetWindow(_operationContext));
                msgBox.ShowDialog();
                // Only Cancel aborts; any other result goes on to delete.
                if (msgBox.Result == MessageBoxResult.Cancel)
                {
                    return;
                }
                // Waiting asynchronously on the shared semaphore serialises this write with other
                // database access without blocking the UI thread.
                await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
                try
                {
                    // Deletes just this one group, passed as a single-element collection of its
                    // GroupSeq.
                    ASDBRemoteObjectWrapper.DeleteIndividualGroupSetting(new Collection<int>() { _treeViewModel.GroupInfo.GroupSeq });
                    // Listeners are notified and the unsync flag is set only after the delete call
                    // returns; if it throws, neither happens.
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.IndividualGroup);
                    MasterWindow._dbUnsyncFlg = true;
                }
                finally
                {
                    // Released in finally so a failing database call cannot leave the semaphore
                    // held.
                    NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the GroupOrderBy control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GroupOrderBy_Click(object sender, RoutedEventArgs e)
        {
            IndividualGroupSortFunc(SortType.ORDER_BY);
        }

        /// <summary>
        /// Handles the Click event of the GroupOrderByDescending control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GroupOrderByDescending_Click(object sender, RoutedEventArgs e)
        {
            IndividualGroupSortFunc(SortType.ORDER_BY_DESCENDING);
        }

        #endregion Event

        #region Functions

        /// <summary>
        /// Copies a loaded group into a setting model. Camera entries with CameraId of zero or less
        /// are skipped. For example, CameraGroupData with CameraIds 3, 0 and 7 yields two
        /// SettingInfoCollection entries.
        /// </summary>
        public static Logic.DataModel.SettingDataModel.IndividualGroupSettingModel CreateIndividualGroupSettingModel(Logic.DataModel.OperationDataModel.IndividualGroupModel individualGrpModel)
        {
            var model = new Logic.DataModel.SettingDataModel.IndividualGroupSettingModel();
            model.CameraGroupSeq = individualGrpModel.GroupSeq;
            model.GroupName = individualGrpModel.GroupName;
            model.ScreenCount = individualGrpModel.ScreenCount;
            model.GroupDetail = individualGrpModel.GroupDetail;
            model.UserSeq = individualGrpModel.UserSeq;
            // The stored order is copied as is; IndividualGroupSortFunc overwrites it afterwards.
            model.Order = individualGrpModel.Order;
            foreach (var item in individualGrpModel.CameraGroupData)
            {
                if (item.CameraId > 0)
                {
                    var info = new Logic.DataModel.SettingDataModel.GroupSettingInfoModel();
                    info.CameraId = item.CameraId;
                    info.AreaNo = item.AreaNo;
                    info.EquipmentId = item.EquipmentId;
                    model.SettingInfoCollection.Add(info);
                }
            }
            return model;
        }

        /// <summary>
        /// Function Individuals the group sort function.
        /// </summary>
        /// <param name="sortType">Type of the sort.</param>
        private async void IndividualGroupSortFunc(SortType sortType)
        {
            if (_treeViewModel != null)
            {
                Collection<Logic.DataModel.OperationDataModel.IndividualGroupModel> individual = null;
                // Every individual group of the user is loaded, not only the children of the
                // clicked folder, so the whole list is renumbered.
                ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref individual);                
                // With no groups there is nothing to reorder, and no prompt is shown.
                if (individual.Count > 0)
                {
                    var msgBox = new ASMMessageBox(MainAPResource.INDIVIDUAL_GROUP_MSG_0002, "", MessageBoxButton.OKCancel,
                                                    MessageBoxImage.Question, MessageBoxResult.Cancel, Window.GetWindow(_operationContext));
                    msgBox.ShowDialog();
                    if (msgBox.Result == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                    await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
                    try
                    {
                        var individualGroupSettings = new List<Logic.DataModel.SettingDataModel.IndividualGroupSettingModel>();
                        // New orders are consecutive and start at 1.
                        int count = 1;
                        // OrderBy and OrderByDescending are stable, so groups with equal names
                        // keep their loaded order. For example, names B, A, C become A=1, B=2, C=3
                        // ascending, or C=1, B=2, A=3 descending.
                        foreach (var item in sortType == SortType.ORDER_BY ? individual.OrderBy(x => x.GroupName) : individual.OrderByDescending(x => x.GroupName))
                        {
                            var settingModel = CreateIndividualGroupSettingModel(item);
                            settingModel.Order = count;
                            individualGroupSettings.Add(settingModel);
                            count++;
                        }
                        // The whole renumbered list is written in a single call while the
                        // semaphore is held.
                        ASDBRemoteObjectWrapper.UpdateIndividualGroupSettingOfListOfOrder(individualGroupSettings);
                        NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.IndividualGroup);
                        MasterWindow._dbUnsyncFlg = true;
                    }
                    finally
                    {
                        NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
                    }
                }
            }
        }

        /// <summary>
        /// Enum SortType
        /// </summary>
        private enum SortType
        {
            /// <summary>
            /// Ascending order by group name.
            /// </summary>
            ORDER_BY,
            /// <summary>
            /// Descending order by group name.
            /// </summary>
            ORDER_BY_DESCENDING
        }

        #endregion Functions
    }
}
