/*
 * Turns a saved tab description into a tab on the main window, picks the title logo for the
 * current edition and registry state, and rescales the window and its tabs. SetTabItems compares
 * the tab's type-name string with the known tab classes. When the matching content is not already
 * shown, and the license options and user rights allow it, it builds the tab, wires its events to
 * this window's handlers and keeps it in a field or list; the setting tab is the exception and is
 * not kept. Live, map, search and add-on tabs are handled only for lineup 300, while the setting
 * tab is checked for every lineup. SetLogo sets the logo area's child to a resource chosen from a
 * switch argument, the edition and an install registry flag, and ChangeScale pushes one scale
 * factor into every tab, the view model, the caption height and the window's minimum size.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using APLog = Lorvolin.Bus.Asx.FW.APLogLib.APLog;
using DOD = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
namespace Lorvolin.Bus.Asx.Gui.ASM300AP {
    public partial class MasterWindow : MahApps.Metro.Controls.MetroWindow, System.Windows.Forms.IWin32Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// タブを表示する
        /// </summary>
        /// <param name="items">追加場所</param>
        /// <param name="tab">タブ情報</param>
        /// <param name="isFull">活性化したかどうか.trueの場合、選択状態を設定しない</param>
        /// <param name="search">検索からのコールか</param>
        private void SetTabItems(System.Windows.Controls.ItemCollection items, Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.TabStateInfo tab,
            bool isFull, bool search = true) {
            // The method handle supplies the "Class.Method" prefix for both the start and the end
            // log lines.
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DETAIL2, "Start Tab=" + tab.Tab);

            // For any lineup other than 300 the live, map, search and add-on checks are skipped,
            // and the method goes straight to the setting tab check.
            if ((int)ConstantManager.Lineup == 300) // ASM300.NET
            {
                // Liveタブ
                if (typeof(LiveTabItem).ToString() == tab.Tab) {
                    // noSetting becomes true once a monitor slot is found that has a positive
                    // maximum and an unset live IP index, and only then is a live tab created.
                    // TabCounter is the 1-based number of that slot and decides which of the four
                    // live tab fields is filled.
                    bool noSetting = false;
                    // ラージモニタ枠数
                    int TabCounter = 0;
                    // When the system's live monitor maximum is zero or the large monitor option
                    // is absent, this block is skipped. TabCounter then stays 0 and noSetting
                    // stays false, so no live tab is added.
                    if (RegistryAssistant.Instance.SystemSettingData.LiveMonitorMax > 0 &&
                        ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.ButtonLargeMonitor)) {
                        // モニタマックス情報取得
                        MaxMonitorSettingModel maxMonitor = new MaxMonitorSettingModel();
                        DOD.UserDataModel user = null;
                        // The logged-on user's record is loaded by sequence number so the admin
                        // flag and the per-user monitor limits can be read.
                        ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref user);
                        // ユーザ権限がadmin（AdminFlag == 1）の場合は最大モニタ数のみ参照
                        if (user.AdminFlag == 1) {
                            // Admins use the global maximum monitor setting. Non-admins use their
                            // own limits only when the custom monitor option is licensed, and
                            // otherwise fall back to the same global setting.
                            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitor);
                        }
                        // ユーザ権限がadmin以外でカスタムモニタのオプション機能があるか判定
                        else if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.CustomMonitor)) {
                            // カスタムモニタ数
                            maxMonitor = user.MaxMonitorInfo;
                        }
                        // ユーザ権限がadmin以外でカスタムモニタのオプション機能がない場合
                        else {
                            ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitor);
                        }
                        
                        // When called from a search (the default), the slots are scanned in order
                        // to find the first one that needs a tab. Otherwise only the slot named by
                        // tab.TabId is examined.
                        if(search == true)
                        {
                            // ラージモニタ
                            for (int i = 0; i < 5; i++)
                            {
                                // TabCounter is raised before the check, so on break it holds the
                                // 1-based slot number. If no slot qualifies, the loop runs to the
                                // end with TabCounter at 5 and noSetting still false.
                                TabCounter++;
                                int max = 0;
                                // Slots 0 to 3 read LiveMonitorMax, Live1MonitorMax,
                                // Live2MonitorMax and Live3MonitorMax. Any other index leaves max
                                // at 0, so that slot can never qualify.
                                switch (i)
                                {
                                    case 0:
                                        max = maxMonitor.LiveMonitorMax;
                                        break;
                                    case 1:
                                        max = maxMonitor.Live1MonitorMax;
                                        break;
                                    case 2:
                                        max = maxMonitor.Live2MonitorMax;
                                        break;
                                    case 3:
                                        max = maxMonitor.Live3MonitorMax;
                                        break;
                                }
                                // Example: LiveMonitorMax 2 with LiveIpIndex.Get(0) true, then
                                // Live1MonitorMax 3 with Get(1) false. Slot 0 is passed over, slot
                                // 1 matches, and the loop breaks with TabCounter 2, so
                                // _live2TabItem is the field that gets built.
                                if (max > 0
                                    && OperationContent.LiveIpIndex.Get(i) == false)
                                {
                                    noSetting = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // tab.TabId is 1-based here. TabId 3 reads Live2MonitorMax and
                            // LiveIpIndex.Get(2), and if a tab is made it fills _live3TabItem.
                            TabCounter = tab.TabId;
                            int max = 0;
                            switch (tab.TabId - 1)
                            {
                                case 0:
                                    max = maxMonitor.LiveMonitorMax;
                                    break;
                                case 1:
                                    max = maxMonitor.Live1MonitorMax;
                                    break;
                                case 2:
                                    max = maxMonitor.Live2MonitorMax;
                                    break;
                                case 3:
                                    max = maxMonitor.Live3MonitorMax;
                                    break;
                            }
                            if (max <= 0)
                            {
                                // A slot with no monitors returns at once. This also skips the
                                // setting tab check, the dbSyncCheckTimerStartStop call and the
                                // end log line.
                                return;
                            }
                            else if (OperationContent.LiveIpIndex.Get(tab.TabId-1) == false)
                            {
                                // If the slot's live IP index is already set, noSetting stays
                                // false and no live tab is built, but the method carries on to the
                                // later checks.
                                noSetting = true;
                            }
                        }
                    }
                    // マルチモニタのオプションがない場合でタブ2があれば処理を抜けてタブ2を非表示
                    if (ConstantManager.OptionList.Contains(Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage.OptionFunction.MultiDisplay) == false) {
                        // Without the multi-display option, any TabCounter above 1 ends the method
                        // here, before the setting tab check and the timer call. That includes a
                        // search that found no slot and left TabCounter at 5.
                        if (TabCounter > 1) {
                            return;
                        }
                    }
                    // ラージモニタ数のフォルダと1画面分（デフォルトの１タブ分）のみ作る
                    if (noSetting)
                    {
                        // The four cases have the same shape and differ only in the field they
                        // fill. A search-driven tab uses the constructor without an index, and a
                        // restored tab passes the 0-based slot, TabId - 1.
                        switch (TabCounter)
                        {
                            case 1:
                                if (search == true)
                                {
                                    _live1TabItem = new LiveTabItem(_isTabWindowable);
                                }
                                else
                                {
                                    _live1TabItem = new LiveTabItem(_isTabWindowable, tab.TabId - 1);
                                }
                                // The slot number is appended to the header text that the
                                // constructor set, so slot 2 shows the base header followed by "
                                // 2".
                                _live1TabItem.TabHeaderText.Text += " " + TabCounter.ToString();
                                items.Add(_live1TabItem);
                                if (isFull == false)
                                {
                                    _live1TabItem.IsSelected = tab.IsSelected;
                                }
                                break;
                            case 2:
                                if (search == true)
                                {
                                    _live2TabItem = new LiveTabItem(_isTabWindowable);
                                }
                                else
                                {
                                    _live2TabItem = new LiveTabItem(_isTabWindowable, tab.TabId - 1);
                                }
                                _live2TabItem.TabHeaderText.Text += " " + TabCounter.ToString();
                                items.Add(_live2TabItem);
                                if (isFull == false)
                                {
                                    _live2TabItem.IsSelected = tab.IsSelected;
                                }
                                break;
                            case 3:
                                if (search == true)
                                {
                                    _live3TabItem = new LiveTabItem(_isTabWindowable);
                                }
                                else
                                {
                                    _live3TabItem = new LiveTabItem(_isTabWindowable, tab.TabId - 1);
                                }
                                _live3TabItem.TabHeaderText.Text += " " + TabCounter.ToString();
                                items.Add(_live3TabItem);
                                if (isFull == false)
                                {
                                    _live3TabItem.IsSelected = tab.IsSelected;
                                }
                                break;
                            case 4:
                                if (search == true)
                                {
                                    _live4TabItem = new LiveTabItem(_isTabWindowable);
                                }
                                else
                                {
                                    _live4TabItem = new LiveTabItem(_isTabWindowable, tab.TabId - 1);
                                }
                                _live4TabItem.TabHeaderText.Text += " " + TabCounter.ToString();
                                items.Add(_live4TabItem);
                                if (isFull == false)
                                {
                                    _live4TabItem.IsSelected = tab.IsSelected;
                                }
                                break;
                        }
                    }
                }
                // マップタブ
                if (typeof(MapTabItem).ToString() == tab.Tab) {
                    // A map tab is built only while no map content is shown. This check and the
                    // search and add-on branches form one else-if chain, while the live tab check
                    // above is a separate if.
                    if (!MapContent.IsMapShown) {
                        // Like the other tab types, the new map tab receives _isTabWindowable.
                        MapTabItem newMapTabItem = new MapTabItem(_isTabWindowable);
                        newMapTabItem.MapTabItemContent.Master = this;
                        // Mouse-down on camera icons in the map is routed to
                        // MapCamera_MouseDownEvent of this window.
                        newMapTabItem.MapTabItemContent.MapCameraMouseDown += new MapContent.MapCameraMouseUpEvent(MapCamera_MouseDownEvent);
                        // The map's device tree is merged with the operation tab's device tree, so
                        // opeItem must already hold its operation content before a map tab is
                        // built.
                        MergeTreeDeviceError(newMapTabItem.MapTabItemContent, newMapTabItem.MapTabItemContent.MapTreeView.ItemsSource as IEnumerable<ViewModel.AsmTreeViewModel>,
                            opeItem.OperationTabItemContent.DeviceTreeView.ItemsSource as IEnumerable<ViewModel.AsmTreeViewModel>);
                        items.Add(newMapTabItem);

                        if (!isFull) {
                            newMapTabItem.IsSelected = tab.IsSelected;
                        }

                        // The field is assigned before SetCameraIconDelegate and the two event
                        // hookups below, because all three read _mapTabItem rather than the local
                        // variable.
                        _mapTabItem = newMapTabItem;
                        // AlarmEventControlから操作可能なように設定します
                        _alarmEventControl.SetCameraIconDelegate(_mapTabItem);

                        // Aux operations and icon resets from the map's camera icons go to
                        // CameraIconOperateAuxEvent and CameraIconResetEvent.
                        _mapTabItem.MapTabItemContent.CameraIconOperateAux += new MainApEquipmentAuxEventHandler(CameraIconOperateAuxEvent);
                        _mapTabItem.MapTabItemContent.CameraIconReset += new MainApEquipmentIconResetEventHandler(CameraIconResetEvent);
                    }
                }
                // 検索タブ
                else if (typeof(SearchTabItem).ToString() == tab.Tab) {
                    // The search tab also needs the "play" command category for the logged-on
                    // user; without it, nothing is added.
                    if (!SearchContent.IsSearchShown && PermissionController.Instance.QueryCommandCategory("play")) {
                        SearchTabItem newSearchTabItem = new SearchTabItem(_isTabWindowable);

                        // All three search controls receive the one _researchInfo object, so they
                        // work from the same search information.
                        newSearchTabItem.SearchContent.RECEventSearch.recEventSearchControl.SearchInfo = _researchInfo;

                        newSearchTabItem.SearchContent.VMDSearch.vmdSearchControl.SearchInfo = _researchInfo;

                        newSearchTabItem.SearchContent.ThumbnailSearch.thumbnailSearchControl.SearchInfo = _researchInfo;

                        // The stored search kind picks the inner sub-tab: Event gives 0, Vmd gives
                        // 1 and Thum gives 2. Any other kind leaves the control's default
                        // selection.
                        if (_researchInfo.searchType == Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.KindOfSearch.Event) {
                            newSearchTabItem.SearchContent.SearchTabControl.SelectedIndex = 0;
                        }
                        else if (_researchInfo.searchType == Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.KindOfSearch.Vmd) {
                            newSearchTabItem.SearchContent.SearchTabControl.SelectedIndex = 1;
                        }
                        else if (_researchInfo.searchType == Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.KindOfSearch.Thum) {
                            newSearchTabItem.SearchContent.SearchTabControl.SelectedIndex = 2;
                        }
                        items.Add(newSearchTabItem);

                        // The event, VMD and thumbnail parts are wired to the same shared
                        // start-play, stop-play and stop-else-image-area handlers, and each gets
                        // its own TabView handler.
                        newSearchTabItem.SearchContent.RECEventSearch.StartPlay += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.StartPlayEvent(
                            Search_OneStrokePlayForSearchEvent);
                        newSearchTabItem.SearchContent.RECEventSearch.StopElseImageArea += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.StopElseImageAreaEvent(
                            Search_StopElseImageAreaEvent);
                        newSearchTabItem.SearchContent.RECEventSearch.StopPlay += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.RECEventSearchPart.StopPlayEvent(
                            Search_StopPlayEvent);
                        // Left-button release on the event and VMD result lists goes to
                        // SearchList_MouseLeftButtonDown. The thumbnail part gets no list click
                        // handler here.
                        newSearchTabItem.SearchContent.RECEventSearch.SearchListDataGrid.MouseLeftButtonUp += new MouseButtonEventHandler(SearchList_MouseLeftButtonDown);
                        newSearchTabItem.SearchContent.RECEventSearch.TabView += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.RECEventSearchPart.TabViewEvent(RECEventSearch_TabView);

                        newSearchTabItem.SearchContent.VMDSearch.SearchListDataGrid.MouseLeftButtonUp += new MouseButtonEventHandler(SearchList_MouseLeftButtonDown);
                        // The VMD and thumbnail parts, but not the event part, also report
                        // ClearOperationMonitorImageArea to Search_ClearImageAreaEvent.
                        newSearchTabItem.SearchContent.VMDSearch.ClearOperationMonitorImageArea += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.VMDSearchPart.ClearOperationMonitorImageAreaEvent(
                            Search_ClearImageAreaEvent);
                        newSearchTabItem.SearchContent.VMDSearch.StopElseImageArea += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.StopElseImageAreaEvent(
                            Search_StopElseImageAreaEvent);
                        newSearchTabItem.SearchContent.VMDSearch.StartPlay += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.StartPlayEvent(
                            Search_OneStrokePlayForSearchEvent);
                        newSearchTabItem.SearchContent.VMDSearch.StopPlay += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.VMDSearchPart.StopPlayEvent(
                            Search_StopPlayEvent);
                        newSearchTabItem.SearchContent.VMDSearch.TabView += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.VMDSearchPart.TabViewEvent(VMDSearch_TabView);

                        newSearchTabItem.SearchContent.ThumbnailSearch.ClearOperationMonitorImageArea += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.ThumbnailSearchPart.ClearOperationMonitorImageAreaEvent(
                            Search_ClearImageAreaEvent);
                        newSearchTabItem.SearchContent.ThumbnailSearch.StopElseImageArea += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.StopElseImageAreaEvent(
                            Search_StopElseImageAreaEvent);
                        newSearchTabItem.SearchContent.ThumbnailSearch.StartPlay += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.SearchCommonControl.StartPlayEvent(
                            Search_OneStrokePlayForSearchEvent);
                        newSearchTabItem.SearchContent.ThumbnailSearch.StopPlay += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.ThumbnailSearchPart.StopPlayEvent(
                            Search_StopPlayEvent);
                        newSearchTabItem.SearchContent.ThumbnailSearch.TabView += new Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SearchParts.ThumbnailSearchPart.TabViewEvent(ThumbnailSearch_TabView);

                        if (!isFull) {
                            newSearchTabItem.IsSelected = tab.IsSelected;
                        }

                        _searchTabItem = newSearchTabItem;
                    }
                }
                // any add on を動作させるために "if文" 内で必要なパラメータを追加
                else if (typeof(AnyAddOnTabItem).ToString() == tab.Tab && AddOnManager.Instance.Name != null && AddOnManager.Instance.Name.Count > 0 && tab.TabId >= 0) {
                    // tab.TabId indexes AddOnManager's Name, DisplayName and PathData lists in
                    // parallel. The earlier item with that name is looked up so that an add-on tab
                    // that is still shown is not built twice.
                    AnyAddOnTabItem backupItem = _anyAddOnTabItemList.FirstOrDefault(val => val.Name.Equals(AddOnManager.Instance.Name[tab.TabId]));
                    // A new tab is made when no earlier item exists, or when the earlier item's
                    // content is no longer shown.
                    if (backupItem == null || !backupItem.AnyAddOnTabItemContent.IsShown) {
                        AnyAddOnTabItem anyAddOnTabItem = new AnyAddOnTabItem(_isTabWindowable, tab.TabId);
                        anyAddOnTabItem.Name = AddOnManager.Instance.Name[tab.TabId];
                        // The header is the add-on's display name followed by the
                        // PLUGINMONITOR_TAB resource string.
                        anyAddOnTabItem.TabHeaderText.Text = AddOnManager.Instance.DisplayName[tab.TabId] + Properties.MainAPResource.PLUGINMONITOR_TAB;
                        anyAddOnTabItem.SetIconPathData(AddOnManager.Instance.PathData[tab.TabId]);

                        // Unlike the other tab types, selection is set here before the tab is
                        // added to items.
                        if (!isFull) {
                            anyAddOnTabItem.IsSelected = tab.IsSelected;
                        }
                        items.Add(anyAddOnTabItem);

                        // 再生成防止.
                        if (backupItem != null) {
                            // The stale item is removed before the new one is added, so the list
                            // holds the new item in place of the old one for that name.
                            _anyAddOnTabItemList.Remove(backupItem);
                        }

                        _anyAddOnTabItemList.Add(anyAddOnTabItem);
                    }
                }
            }

            // 設定タブ
            if (typeof(SettingTabItem).ToString() == tab.Tab && PermissionController.Instance.LogOnUserInfo.OperateLevelInfo.OperateLevel == 1 &&
                (int)ConstantManager.Lineup != 290 /*290ではASM30用設定アプリが起動するのでFalse*/&&
                SettingContent.IsSettingShown == false) {
                // The setting tab is checked outside the lineup 300 block. It needs operate level
                // 1, a lineup other than 290, and no setting content already shown.
                SettingTabItem newSettingTabItem = new SettingTabItem();
                items.Add(newSettingTabItem);

                // Selection is copied from tab even when isFull is true, unlike every other tab
                // type in this method.
                newSettingTabItem.IsSelected = tab.IsSelected;
            }

            // Reached after any tab has been added, and also when nothing matched, unless one of
            // the two early returns in the live branch fired.
            dbSyncCheckTimerStartStop();

            APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.DETAIL2, "End");
        }

        /// <summary>
        /// ロゴ初期化
        /// </summary>
        /// <param name="sw">switch</param>
        public void SetLogo(int sw = -1) {
            // resources stays null for sw values other than -1, 0 and 1, and for editions that no
            // case lists. Assigning that null to LogoArea.Child removes any logo shown before.
            System.Windows.FrameworkElement resources = null;
            switch (sw) {
                // In the default call, the Logo registry value chooses between two edition tables.
                case (-1):
                    {
                        // 通常
                        if (RegistryAssistant.Instance.Logo == (int)ConstantManager.LogoSwitch.Normal) {
                            // With the Normal logo setting, every listed edition gets a "_NONE"
                            // key. For View/CST/Database and ViewDemo, lineup 290 switches to the
                            // ASM30 key unless the install flag is true.
                            switch (ConstantManager.Edition) {
                                case ConstantManager.EditionType.View:
                                case ConstantManager.EditionType.CST:
                                case ConstantManager.EditionType.Database:
                                    {
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            // Example: edition View, lineup 290 and flag false
                                            // gives TITLE_ASM30_LOGO_NONE. The same edition with
                                            // the flag true gives TITLE_ASM300_LOGO_NONE.
                                            if ((int)ConstantManager.Lineup == 290)
                                                resources = ResourceAssistant.GetResources("TITLE_ASM30_LOGO_NONE") as System.Windows.FrameworkElement;
                                            else
                                                resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_NONE") as System.Windows.FrameworkElement;
                                        }
                                        else {
                                            // オフラインPC.
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                // ViewDemo follows the same pattern as View, using the DEMO_R
                                // keys.
                                case ConstantManager.EditionType.ViewDemo:
                                    {
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            if ((int)ConstantManager.Lineup == 290)
                                                resources = ResourceAssistant.GetResources("TITLE_ASM30_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                            else
                                                resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                        }
                                        else {
                                            // オフラインPC.
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                // Both branches load the same key here, so the install flag does
                                // not change the result for these editions; the Lite case below
                                // behaves the same way.
                                case ConstantManager.EditionType.CSTDemo:
                                case ConstantManager.EditionType.DatabaseDemo:
                                    {
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y_NONE") as System.Windows.FrameworkElement;
                                        }
                                        else {
                                            // オフラインPC.
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                case ConstantManager.EditionType.ViewLite:
                                case ConstantManager.EditionType.DatabaseLite:
                                    {
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE_NONE") as System.Windows.FrameworkElement;
                                        }
                                        else {
                                            // オフラインPC.
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                        // リモート無し
                        else {
                            // ロゴ表示
                            switch (ConstantManager.Edition) {
                                // In this table the plain logo is loaded first and then replaced
                                // by the "_NONE" key when the install flag is false. The plain
                                // logo therefore stays only when GetFileMoveInstallRegistry
                                // returns true.
                                case ConstantManager.EditionType.View:
                                case ConstantManager.EditionType.CST:
                                case ConstantManager.EditionType.Database:
                                    {
                                        resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO") as System.Windows.FrameworkElement;
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            // Example: edition Database, flag false and lineup 290
                                            // gives TITLE_ASM30_LOGO_NONE. With the flag true,
                                            // TITLE_ASM300_LOGO from the line above is kept.
                                            if ((int)ConstantManager.Lineup == 290)
                                                resources = ResourceAssistant.GetResources("TITLE_ASM30_LOGO_NONE") as System.Windows.FrameworkElement;
                                            else
                                                resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                case ConstantManager.EditionType.ViewDemo:
                                    {
                                        // ViewDemo repeats the pattern with the DEMO_R keys,
                                        // including the ASM30 choice for lineup 290.
                                        resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R") as System.Windows.FrameworkElement;

                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            if ((int)ConstantManager.Lineup == 290)
                                                resources = ResourceAssistant.GetResources("TITLE_ASM30_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                            else
                                                resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                case ConstantManager.EditionType.CSTDemo:
                                case ConstantManager.EditionType.DatabaseDemo:
                                    {
                                        // The demo Y and Lite editions have no lineup 290 choice
                                        // and always use ASM300 keys.
                                        resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y") as System.Windows.FrameworkElement;
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                case ConstantManager.EditionType.ViewLite:
                                case ConstantManager.EditionType.DatabaseLite:
                                    {
                                        resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE") as System.Windows.FrameworkElement;
                                        // ロゴ透過設定
                                        if (!RegistryMove.GetFileMoveInstallRegistry()) {
                                            resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE_NONE") as System.Windows.FrameworkElement;
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                        break;
                    }
                // sw 0 always picks the edition's "_NONE" key and ignores the Logo registry value,
                // the install flag and the lineup.
                case (0):
                    {
                        // ロゴ表示
                        switch (ConstantManager.Edition) {
                            case ConstantManager.EditionType.View:
                            case ConstantManager.EditionType.CST:
                            case ConstantManager.EditionType.Database:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            case ConstantManager.EditionType.ViewDemo:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            case ConstantManager.EditionType.CSTDemo:
                            case ConstantManager.EditionType.DatabaseDemo:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            case ConstantManager.EditionType.ViewLite:
                            case ConstantManager.EditionType.DatabaseLite:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            default:
                                break;
                        }
                        break;
                    }
                // sw 1 matches the second table of the default case except that it always uses
                // ASM300 keys: the plain logo when the install flag is true, otherwise the "_NONE"
                // key.
                case (1):
                    {
                        // ロゴ表示
                        switch (ConstantManager.Edition) {
                            case ConstantManager.EditionType.View:
                            case ConstantManager.EditionType.CST:
                            case ConstantManager.EditionType.Database:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO") as System.Windows.FrameworkElement;
                                    // This break leaves the inner switch and keeps the plain logo
                                    // already loaded.
                                    if (RegistryMove.GetFileMoveInstallRegistry()) {
                                        break;
                                    }
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            case ConstantManager.EditionType.ViewDemo:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R") as System.Windows.FrameworkElement;
                                    if (RegistryMove.GetFileMoveInstallRegistry()) {
                                        break;
                                    }
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_R_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            case ConstantManager.EditionType.CSTDemo:
                            case ConstantManager.EditionType.DatabaseDemo:
                                {
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y") as System.Windows.FrameworkElement;
                                    if (RegistryMove.GetFileMoveInstallRegistry()) {
                                        break;
                                    }
                                    resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_DEMO_Y_NONE") as System.Windows.FrameworkElement;
                                    break;
                                }
                            case ConstantManager.EditionType.ViewLite:
                            case ConstantManager.EditionType.DatabaseLite:
                                // This case has no braces but follows the same plain-then-"_NONE"
                                // pattern as the cases above.
                                resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE") as System.Windows.FrameworkElement;
                                if (RegistryMove.GetFileMoveInstallRegistry()) {
                                    break;
                                }
                                resources = ResourceAssistant.GetResources("TITLE_ASM300_LOGO_LITE_NONE") as System.Windows.FrameworkElement;
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                default:
                    break;
            }
            // ロゴ表示
            LogoArea.Child = resources;
        }

        /// <summary>
        /// 全体のスケールを変更
        /// </summary>
        /// <param name="scale">倍率</param>
        private void ChangeScale(double scale) {
            // Every AsmTabItem in the draggable tab control rescales itself. Items of any other
            // type are skipped.
            foreach (object o in Tab_Dragablez.Items) {
                AsmTabItem tabItem = o as AsmTabItem;
                if (tabItem == null) {
                    continue;
                }
                tabItem.ExecParentScaling(scale);
            }

            // ビューモデルにも変更を保存
            AsmWindowViewModel viewModel = DataContext as AsmWindowViewModel;
            // If DataContext is not an AsmWindowViewModel, only the tabs are rescaled. The title
            // bar height, minimum size, menu and alarm control keep their old values.
            if (viewModel != null) {
                viewModel.ScaleX = scale;
                viewModel.ScaleY = scale;
                // Math.Round uses banker's rounding by default. With CAPTION_HEIGHT at 30, scale
                // 1.25 gives 37.5, which rounds to 38, and scale 1.75 gives 52.5, which rounds to
                // 52.
                this.TitlebarHeight = (int)Math.Round(CAPTION_HEIGHT * scale);

                //最小サイズ変更
                if (Application.Current.Resources.Contains("WindowMinWidth") && Application.Current.Resources.Contains("WindowMinHeight")) {
                    // The minimum size is changed only when both resource keys exist. Each value
                    // is unboxed as a double, so the resources must hold double values.
                    double width = (double)Application.Current.Resources["WindowMinWidth"];
                    double height = (double)Application.Current.Resources["WindowMinHeight"];
                    // Each dimension is clamped to the virtual screen. For example, a minimum
                    // width of 1280 at scale 1.5 gives 1920, and on a virtual screen 1600 pixels
                    // wide MinWidth becomes 1600.
                    if (width * viewModel.ScaleX > SystemParameters.VirtualScreenWidth) {
                        this.MinWidth = SystemParameters.VirtualScreenWidth;
                    } else {
                        this.MinWidth = width * viewModel.ScaleX;
                    }
                    if (height * viewModel.ScaleY > SystemParameters.VirtualScreenHeight) {
                        this.MinHeight = SystemParameters.VirtualScreenHeight;
                    } else {
                        this.MinHeight = height * viewModel.ScaleY;
                    }
                }

                // メニュー開いているときは調整実施.
                if (_menuFlyout != null && _menuFlyout.IsVisible) {
                    // An open menu flyout is resized to the current window size with the new
                    // scale. A hidden flyout is left alone.
                    _menuFlyout.AdjustSize(ActualWidth, ActualHeight, scale);
                }

                // The alarm event control, when present, is repositioned with DisplayType.None
                // after each scale change.
                if (AlarmEventControl != null) {
                    AlarmEventControl.SetLocation(AlarmEventControl.DisplayType.None);
                }
            }
        }
    }
}
