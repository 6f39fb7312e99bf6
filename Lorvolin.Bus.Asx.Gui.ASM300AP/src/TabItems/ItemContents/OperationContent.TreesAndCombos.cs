/*
 * Builds and refreshes the operation tab's device, group, sequence and download trees, its
 * interval, time and format combo boxes, and some context-menu and label state. Each tree is
 * rebuilt the same way: its ItemsSource is cleared, new items come from TreeViewItemAssistant or
 * CheckTreeViewItemAssistant, and then the top-level nodes are restyled. The group and sequence
 * trees each pick a display limit from the max-monitor settings, using the login user's rights and
 * the tab group id held in _tabGrpId. Recursive helpers walk the sequence and check trees to find
 * a sequence by its number, to check leaves for one camera, or to collect leaves. The image-area
 * callbacks queue an update of the recorder/camera label on the dispatcher and then call
 * DisplayPartialHddPanel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Runtime.Remoting.Messaging;
using System.Data;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using System.CodeDom;
using System.Collections;
using Lorvolin.Bus.Asx.Logic.ASDBService;
using Lorvolin.Bus.Asx.Logic.ASMServicesManagerService;
using System.Windows.Documents;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Threading.Tasks;
using System.Drawing.Imaging;
using System.Windows.Threading;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Description;
using System.Security.Policy;
using System.Windows.Media.Media3D;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {
        /// <summary>
        /// 引数の SequenceSeqに一致するSequence情報を返す。
        /// </summary>
        /// <param name="sequences"></param>
        /// <param name="sequenceSeq"></param>
        /// <returns></returns>
        public AsmTreeViewModel GetSequenceTreeViewItem(IEnumerable<AsmTreeViewModel> sequences, int sequenceSeq)
        {
            // Stays null unless a match is found, so a null collection or a search with no match
            // returns null.
            AsmTreeViewModel item = null;

            if (sequences != null)
            {
                foreach (AsmTreeViewModel sequence in sequences)
                {
                    // A node without SequenceInfo is treated as a folder and searched depth-first.
                    // If nothing matches inside it, item is null again and the loop moves on to
                    // the next sibling. Example: [Folder[Seq 3, Seq 7], Seq 9] searched for 7
                    // enters the folder, skips 3, returns Seq 7, and the outer loop breaks.
                    if (sequence.SequenceInfo == null)
                    {
                        item = GetSequenceTreeViewItem(sequence.Items, sequenceSeq);
                        if (item != null)
                        {
                            break;
                        }
                    }
                    else if (sequenceSeq == sequence.SequenceInfo.SequenceSeq)
                    {
                        // A node with SequenceInfo is a leaf for this search. Its own Items are
                        // never examined, and the first match in tree order wins.
                        item = sequence;
                        break;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// 引数の SequenceSeqに一致するSequence情報を返す。
        /// </summary>
        /// <param name="sequenceSeq"></param>
        /// <returns></returns>
        public AsmTreeViewModel GetSequenceTreeViewItem(int sequenceSeq)
        {
            // Searches whatever the tree is bound to now. If ItemsSource is null or not an
            // IEnumerable<AsmTreeViewModel>, the `as` gives null and the result is null.
            return GetSequenceTreeViewItem(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, sequenceSeq);
        }

        /// <summary>
        /// Expanderのタグに対し、タブグループIDをセットして、Expandイベント時にGroupIDを解決できるようにする
        /// </summary>
        /// <param name="tabID"></param>
        private void SetExpanderGroupName(int tabID)
        {
            // All nine expanders get the same tab group id, stored as a string, so whatever reads
            // the Tag on expand must parse it back to an int.
            DeviceTreeExpander.Tag = tabID.ToString();
            GroupTreeExpander.Tag = tabID.ToString();
            SequenceTreeExpander.Tag = tabID.ToString();
            QuickPlayExpanader.Tag = tabID.ToString();
            SearchExpander.Tag = tabID.ToString();
            DownloadExpander.Tag = tabID.ToString();
            AlarmLogExpander.Tag = tabID.ToString();
            HardwareErrorExpander.Tag = tabID.ToString();
            NetworkErrorExpander.Tag = tabID.ToString();
        }

        /// <summary>
        /// DeviceTree設定
        /// </summary>
        private void SetDeviceTree(Collection<EquipmentModel> equipmentList = null)
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "Start");

            // Unbinds the old items before the new list is built.
            DeviceTreeView.ItemsSource = null;

            // Three equipment types are always listed; AXON_BODY is added only when either of the
            // two body-camera options is licensed.
            List<DBEquipmentType> equipmentTypeList = new List<DBEquipmentType>();
            equipmentTypeList.Add(DBEquipmentType.DIRECT_EQUIPMENT);
            equipmentTypeList.Add(DBEquipmentType.WAVE_RECORDER);
            equipmentTypeList.Add(DBEquipmentType.OVA);
            if (ConstantManager.OptionList.Contains(OptionFunction.BODYWORNCAMERA) || ConstantManager.OptionList.Contains(OptionFunction.BWC_BC)) equipmentTypeList.Add(DBEquipmentType.AXON_BODY);
            bool isGroup = true;
            // A flat list is used instead of the hierarchy when the registry hierarchy setting is
            // off or HSMode is 1, and the title text follows that choice.
            if (!RegistryAssistant.Instance.IsHierarchyTree || 1 == ConstantManager.Instance.GetAsInt("HSMode")) 
            {
                isGroup = false;
                DeviceTreeViewTitle.Text = Properties.Resources.TAB_OPE_0002_0001; //機器リスト
            } 
            else 
            {
                DeviceTreeViewTitle.Text = Properties.Resources.TAB_OPE_0002_0001_0001; //階層ツリー
            }
            var normalLsitFontSize = ResourceAssistant.GetSmallFontSize();
            var middleFontSize = ResourceAssistant.GetMiddleFontSize();
            // equipmentList is passed straight through, so the default null goes to the builder
            // unchanged; the small font size is what the builder receives.
            DeviceTreeView.ItemsSource = TreeViewItemAssistant.GetDeviceTreeViewItems(equipmentTypeList, isGroup, normalLsitFontSize, null, null, null, null, false, equipmentList, false);
            // Only the top-level entries are set to the middle size here; deeper nodes keep
            // whatever size the builder gave them.
            foreach (var item in DeviceTreeView.ItemsSource)
            {
                ((AsmTreeViewModel)item).FontSize = middleFontSize;
            }

            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "End");
            
        }

        /// <summary>
        /// GroupTree設定
        /// </summary>
        private void SetGroupTree()
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "Start");

            GroupTreeView.ItemsSource = null;
            MaxMonitorSettingModel maxMonitorInfo = new MaxMonitorSettingModel();

            // loginUser is filled through the ref argument. Admins (AdminFlag 1) use the
            // system-wide max-monitor setting. Other users use their own MaxMonitorInfo only when
            // the MAXMONITOR option is licensed, and the system-wide setting otherwise.
            UserDataModel loginUser = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginUser);
            if (loginUser.AdminFlag == 1)
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorInfo);
            }
            else
            {
                if (ConstantManager.OptionList.Contains(OptionFunction.MAXMONITOR))
                {
                    maxMonitorInfo = loginUser.MaxMonitorInfo;
                }
                else
                {
                    ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorInfo);
                }
            }

            // OpeMonitorMax is the default limit. The tab group id replaces it for Camera1, Live1,
            // Live2 and Live3; for example, a _tabGrpId equal to Live2 uses Live2MonitorMax. Any
            // other id keeps the default.
            int remain = maxMonitorInfo.OpeMonitorMax;
            switch (_tabGrpId)
            {
                case (int)FW.HttpCommandLib.MoniterId.Camera1:
                    remain = maxMonitorInfo.LiveMonitorMax;
                    break;
                case (int)FW.HttpCommandLib.MoniterId.Live1:
                    remain = maxMonitorInfo.Live1MonitorMax;
                    break;
                case (int)FW.HttpCommandLib.MoniterId.Live2:
                    remain = maxMonitorInfo.Live2MonitorMax;
                    break;
                case (int)FW.HttpCommandLib.MoniterId.Live3:
                    remain = maxMonitorInfo.Live3MonitorMax;
                    break;
                default:
                    break;
            }

            var normalLsitFontSize = ResourceAssistant.GetSmallFontSize();
            var middleFontSize = ResourceAssistant.GetMiddleFontSize();
            // The chosen limit goes to the builder, and the mouse-down handler is attached to the
            // group entries it creates.
            GroupTreeView.ItemsSource = TreeViewItemAssistant.GetGroupTreeViewItems(remain, normalLsitFontSize, GroupListBoxItem_PreviewMouseLeftButtonDown, false, true);
            // Items reflects the ItemsSource just assigned, so only top-level groups get the
            // middle size.
            foreach (var item in GroupTreeView.Items)
            {
                ((AsmTreeViewModel)item).FontSize = middleFontSize;
            }

            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "End");
        }

        /// <summary>
        /// SequenceTree設定
        /// </summary>
        private void SetSequenceTree()
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "Start");

            SequenceTreeView.ItemsSource = null;

            MaxMonitorSettingModel maxMonitorInfo = new MaxMonitorSettingModel();

            UserDataModel loginUser = null;
            // The limit selection here is the same as in SetGroupTree, so a change to the rules in
            // one method needs the same change in the other to keep the two trees consistent.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref loginUser);
            if (loginUser.AdminFlag == 1)
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorInfo);
            }
            else
            {
                if (ConstantManager.OptionList.Contains(OptionFunction.MAXMONITOR))
                {
                    maxMonitorInfo = loginUser.MaxMonitorInfo;
                }
                else
                {
                    ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorInfo);
                }
            }

            int remain = maxMonitorInfo.OpeMonitorMax;
            switch (_tabGrpId)
            {
                case (int)FW.HttpCommandLib.MoniterId.Camera1:
                    remain = maxMonitorInfo.LiveMonitorMax;
                    break;
                case (int)FW.HttpCommandLib.MoniterId.Live1:
                    remain = maxMonitorInfo.Live1MonitorMax;
                    break;
                case (int)FW.HttpCommandLib.MoniterId.Live2:
                    remain = maxMonitorInfo.Live2MonitorMax;
                    break;
                case (int)FW.HttpCommandLib.MoniterId.Live3:
                    remain = maxMonitorInfo.Live3MonitorMax;
                    break;
                default:
                    break;
            }

            var normalLsitFontSize = ResourceAssistant.GetSmallFontSize();
            var middleFontSize = ResourceAssistant.GetMiddleFontSize();
            // Built in Operation behavior mode, with the sequence mouse-down handler attached to
            // the entries.
            SequenceTreeView.ItemsSource = TreeViewItemAssistant.GetSequenceTreeViewItems(remain, normalLsitFontSize, 
                SequenceListBoxItem_PreviewMouseLeftButtonDown, false, TreeViewItemAssistant.BehaviorModes.Operation);
            // Top-level sequence entries are enlarged and made bold; nested entries are left as
            // built.
            foreach (var item in SequenceTreeView.Items)
            {
                ((AsmTreeViewModel)item).FontSize = middleFontSize;
                ((AsmTreeViewModel)item).FontWeight = System.Windows.FontWeights.Bold;
            }

            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "End");
        }

        /// <summary>
        /// DownloadTree設定
        /// </summary>
        private void SetDownloadTree(Collection<EquipmentModel> equipmentList = null)
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "Start");

            DownloadTreeView.ItemsSource = null;

            // The download tree lists direct equipment only, unlike the device tree.
            List<DBEquipmentType> equipmentTypeList = new List<DBEquipmentType>();
            equipmentTypeList.Add(DBEquipmentType.DIRECT_EQUIPMENT);
            bool isGroup = true;
            // Uses the same flat-or-hierarchy rule as the device tree, but leaves the title text
            // unchanged.
            if (!RegistryAssistant.Instance.IsHierarchyTree || 1 == ConstantManager.Instance.GetAsInt("HSMode")) 
            {
                isGroup = false;
            }

            var normalLsitFontSize = ResourceAssistant.GetSmallFontSize();
            var middleFontSize = ResourceAssistant.GetMiddleFontSize();

            // Builds check-box nodes (CheckTreeViewModel), and check changes are routed to
            // DownloadTreeViewItem_CheckChanged.
            DownloadTreeView.ItemsSource = CheckTreeViewItemAssistant.GetDeviceTreeViewItems(
                equipmentTypeList, isGroup, normalLsitFontSize, DownloadTreeViewItem_CheckChanged, null, false, true);
            foreach (var item in DownloadTreeView.ItemsSource)
            {
                ((CheckTreeViewModel)item).FontSize = middleFontSize;
                ((CheckTreeViewModel)item).FontWeight = System.Windows.FontWeights.Bold;
            }

            //ダウンロードボタンを無効にしてあることを保障する。
            DownloadBtn.IsEnabled = false;
            //ダウンロードファイル名を照会に表示/非表示切替チェックボックス
            DLFileNameChangeCheckBox.IsEnabled = false;

            APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "End");
        }

        /// <summary>
        /// TreeViewcheckstate設定
        /// </summary>
        /// <param name="items"></param>
        /// <param name="cameraID"></param>
        private void SetTreeViewCheckState(IEnumerable<CheckTreeViewModel> items, int cameraID)
        {
            if (items == null)
            {
                return;
            }

            // A node with children is only a container: it is recursed into and its own IsChecked
            // is not touched. Each leaf ends up checked exactly when its CameraID matches, so
            // earlier checks are cleared. Example: leaves with cameras 2, 4, 4 and cameraID 4
            // become false, true, true.
            foreach (CheckTreeViewModel item in items)
            {
                if (item.Items.Count > 0)
                {
                    SetTreeViewCheckState(item.Items, cameraID);
                }
                else if (item.CameraID == cameraID)
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// ブラウザ起動場所変更
        /// </summary>
        /// <param name="imageIndex"></param>
        /// <param name="iconType"></param>
        private void ChangeStartBrowserPlace(int imageIndex, string iconType)
        {
            // i counts every entry in the context menu, separators and other non-MenuItem entries
            // included, so it is the absolute index that RemoveAt and Insert need.
            int i = 0;

            // The equipment image index and icon type are resolved to a name through IconManager,
            // and the menu layout depends on whether that name equals "GXD300".
            if ("GXD300" == IconManager.SearchEquipmentImageIndex(imageIndex, iconType))
            {
                foreach (object item in TreeViewContextMenu.Items)
                {
                    //FindNameだとXamlにNameをつけてもItemへ反映されないのでここで見つける
                    MenuItem menuItem = item as MenuItem;
                    if (menuItem != null)
                    {
                        // The name is compared while walking the menu because the loop stops at
                        // the first MenuItem with that name.
                        if (menuItem.Name == "EquipmentStartBrowser")
                        {
                            break;
                        }
                    }
                    i++;
                }
                // Moves the browser entry to the end of the menu. Example: [A, separator,
                // EquipmentStartBrowser, B] gives i = 2 and becomes [A, separator, B,
                // EquipmentStartBrowser].
                MenuItem tmp = (MenuItem)TreeViewContextMenu.Items.GetItemAt(i);
                TreeViewContextMenu.Items.RemoveAt(i);
                TreeViewContextMenu.Items.Insert(TreeViewContextMenu.Items.Count, tmp);

                // For GXD300, the three GXD300 entries are shown and the mic browser and reset
                // entries are hidden; the else branch does the reverse.
                GroupGXD300.Visibility = System.Windows.Visibility.Visible;
                SequenceGXD300.Visibility = System.Windows.Visibility.Visible;
                StopSequenceGXD300.Visibility = System.Windows.Visibility.Visible;

                MicStartBrowser.Visibility = System.Windows.Visibility.Collapsed;
                EquipmentResetIcon.Visibility = System.Windows.Visibility.Collapsed; 
            }
            else
            {
                foreach (object item in TreeViewContextMenu.Items)
                {
                    //FindNameだとXamlにNameをつけてもItemへ反映されないのでここで見つける
                    MenuItem menuItem = item as MenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.Name == "EquipmentStartBrowser")
                        {
                            break;
                        }
                    }
                    i++;
                }
                MenuItem tmp = (MenuItem)TreeViewContextMenu.Items.GetItemAt(i);
                TreeViewContextMenu.Items.RemoveAt(i);
                // Here the browser entry moves to the top instead; the same example becomes
                // [EquipmentStartBrowser, A, separator, B].
                TreeViewContextMenu.Items.Insert(0, tmp);

                GroupGXD300.Visibility = System.Windows.Visibility.Collapsed;
                SequenceGXD300.Visibility = System.Windows.Visibility.Collapsed;
                StopSequenceGXD300.Visibility = System.Windows.Visibility.Collapsed;

                MicStartBrowser.Visibility = System.Windows.Visibility.Visible;
                EquipmentResetIcon.Visibility = System.Windows.Visibility.Visible; 
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. The loop runs on a
        /// thread-pool thread through Task.Run, not on the UI thread.
        /// </summary>
        private async void EscapeProcess(IntPtr escapeHandle)
        {
            await Task.Run(() =>
            {
                //Live用IPコントロールウィンドウのハンドル取得し、ESCで閉じるウィンドウハンドルにセット
                foreach (var process in _liveIP_Assist.LiveIP)
                {
                    // Each live IP process's main window is given escapeHandle as the window to
                    // close on ESC, and is then hidden.
                    _liveIP_Assist?.SetChildProcess(process.MainWindowHandle, escapeHandle);
                    _liveIP_Assist?.HideChildProcess(process.MainWindowHandle);
                }
            });
            return;
        }

        /// <summary>
        /// ツリーからチェックの入ったリストを取得する。
        /// </summary>
        /// <param name="items"></param>
        /// <param name="viewItems"></param>
        /// <returns></returns>
        private List<CheckTreeViewModel> GetTreeViewCheckBox(IEnumerable<CheckTreeViewModel> items, List<CheckTreeViewModel> viewItems)
        {
            // items is walked depth-first, and viewItems is the accumulator that each recursive
            // call appends to and returns, so callers must pass a non-null list.
            if (items != null)
            {
                foreach (var info in items)
                {
                    // An EquipmentID of 0 marks a grouping node, which is always descended into. A
                    // node with EquipmentID 0 and no children adds nothing.
                    if (info.EquipmentID == 0)
                    {
                        viewItems = GetTreeViewCheckBox(info.Items, viewItems);
                    }
                    else
                    {
                        // A node with an equipment id that still has children is also descended
                        // into. Only childless nodes with a nonzero EquipmentID are added, and
                        // IsChecked is not read at this point.
                        if (info.Items.Count > 0)
                        {
                            viewItems = GetTreeViewCheckBox(info.Items, viewItems);
                        }
                        else
                        {
                            // Example: [Group(0)[Recorder 5[cam a, cam b]], Recorder 6 with no
                            // children] collects cam a, cam b and Recorder 6, in that order.
                            viewItems.Add(info);
                        }
                    }
                }
            }
            return viewItems;
        }


        /// <summary>
        /// シーケンスのインターバル値などはDataBindingが難しいのでMemberPathに設定する値を代入してSelectedValuePathに設定してある値を戻り値とする
        /// </summary>
        /// <param name="inputInterval"></param>
        private void SetComboBoxItems(int inputInterval = 0)
        {
            //最小値　３秒
            DataTable dt = new DataTable();
            // Each row pairs a localized label (Text) with an interval in seconds (Value): 13 rows
            // from 3 to 60.
            dt.Columns.Add("Text", typeof(String));
            dt.Columns.Add("Value", typeof(int));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0002), (3));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0003), (5));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0004), (10));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0005), (15));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0006), (20));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0007), (25));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0008), (30));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0009), (35));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0010), (40));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0011), (45));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0012), (50));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0013), (55));
            dt.Rows.Add((Properties.Resources.TAB_OPE_0002_0003_0014), (60));
            this.SequenceIntervalComboBox.DisplayMemberPath = "Text";
            this.SequenceIntervalComboBox.SelectedValuePath = "Value";
            // The same DataTable is exposed through IListSource.GetList and bound to this box and
            // all four live boxes.
            this.SequenceIntervalComboBox.ItemsSource = ((IListSource)dt).GetList();
            // This box is selected by index, not value. A stored SequenceInterval of 2 selects the
            // third row, which is 10 seconds.
            this.SequenceIntervalComboBox.SelectedIndex = RegistryAssistant.Instance.OpeData.SequenceInterval;

            //ライブ用コンボボックス
            int interval = 0;
            // 0 means no caller value, so the interval is read from the database. That value is
            // divided by 1000 with integer division, so 15000 gives 15.
            if (inputInterval == 0)
            {
                LiveMonitorSettingModel settingInfo = new LiveMonitorSettingModel();
                ASDBRemoteObjectWrapper.GetLiveMonitorInfo(ref settingInfo);
                interval = settingInfo.SequenceInterval / 1000;
            }
            else
            {
                interval = inputInterval;
            }

            this.SequenceIntervalComboBoxLive1.DisplayMemberPath = "Text";
            this.SequenceIntervalComboBoxLive1.SelectedValuePath = "Value";
            this.SequenceIntervalComboBoxLive1.ItemsSource = ((IListSource)dt).GetList();
            // The live boxes select by Value. A value that has no row, such as 12 from 12500,
            // leaves a box with no selection. All four live boxes get the same interval.
            this.SequenceIntervalComboBoxLive1.SelectedValue = interval;

            this.SequenceIntervalComboBoxLive2.DisplayMemberPath = "Text";
            this.SequenceIntervalComboBoxLive2.SelectedValuePath = "Value";
            this.SequenceIntervalComboBoxLive2.ItemsSource = ((IListSource)dt).GetList();
            this.SequenceIntervalComboBoxLive2.SelectedValue = interval;

            this.SequenceIntervalComboBoxLive3.DisplayMemberPath = "Text";
            this.SequenceIntervalComboBoxLive3.SelectedValuePath = "Value";
            this.SequenceIntervalComboBoxLive3.ItemsSource = ((IListSource)dt).GetList();
            this.SequenceIntervalComboBoxLive3.SelectedValue = interval;

            this.SequenceIntervalComboBoxLive4.DisplayMemberPath = "Text";
            this.SequenceIntervalComboBoxLive4.SelectedValuePath = "Value";
            this.SequenceIntervalComboBoxLive4.ItemsSource = ((IListSource)dt).GetList();
            this.SequenceIntervalComboBoxLive4.SelectedValue = interval;

            // If reading the auto-mode settings or setting the index throws, the exception is only
            // logged at TRACE and the rest of the combo setup still runs.
            try
            {
                // 自動モード保持が 1（する）設定の場合は、自動モード設定情報を設定する。
                if (1 == ConstantManager.Instance.GetAsInt("AutoModeKeep"))
                {
                    // The saved AutoPan index is restored only when AutoModeKeep is 1 and the
                    // index is not negative; otherwise the first entry is used.
                    if (0 <= RegistryAssistant.Instance.OpeData.AutoPan)
                    {
                        cmbAutoMode.SelectedIndex = RegistryAssistant.Instance.OpeData.AutoPan;
                    }
                    else
                    {
                        cmbAutoMode.SelectedIndex = 0;
                    }
                }
                else
                {
                    cmbAutoMode.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.TRACE, "ex=" + ex.ToString());
            }

            // 表示切替コンボボックスをここで初期化
            var now = DateTime.Now;
            var hourSelectList = new List<KeyValuePair<int, string>>(); //hourのキー値ペアリストを作る
            // With TimeNotation set, the labels are 0 to 23. Otherwise each label is AM or PM
            // (chosen by i < 12) followed by the 12-hour number, where 0 and 12 map to 12.
            // Examples: i = 0 gives AM then 12, i = 12 gives PM then 12, and i = 13 gives PM then
            // 1.
            if (RegistryAssistant.Instance.TimeNotation)
            {
                for (int i = 0; i < 24; i++)
                {
                    hourSelectList.Add(new KeyValuePair<int, string> (i, i.ToString()));
                }
            }
            else
            {
                for (int i = 0; i < 24; i++)
                {
                    string timeStr = i < 12 ? AM : PM;
                    if (0 == i % 12)
                    {
                        timeStr += "12";
                    }
                    else
                    {
                        timeStr += (i % 12).ToString();
                    }

                    hourSelectList.Add(new KeyValuePair<int, string>(i, timeStr));
                }
            }
            // The items are ComboBoxItems whose Content is displayed, so no DisplayMemberPath is
            // needed. SelectedValuePath "Tag" makes SelectedValue the integer hour, whatever the
            // label format. Clearing first keeps a repeated call from adding duplicates.
            HourComboBox.DisplayMemberPath = "";
            HourComboBox.SelectedValuePath = "Tag";
            HourComboBox.Items.Clear();
            //ロード元画面のコンボボックスも同じ実装しておく
            DLStartHourComboBox.DisplayMemberPath = "";
            DLStartHourComboBox.SelectedValuePath = "Tag";
            DLStartHourComboBox.Items.Clear();
            DLEndHourComboBox.DisplayMemberPath = "";
            DLEndHourComboBox.SelectedValuePath = "Tag";
            DLEndHourComboBox.Items.Clear();
            // Each box gets its own ComboBoxItem instances, because one WPF element can only have
            // one parent container.
            hourSelectList.ForEach(pair =>
            {
                HourComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
                DLStartHourComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
                DLEndHourComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
            });
            var minuteSelectList = new List<KeyValuePair<int, string>>(); //minuteのキー値ペアリストを作る
            for (int i = 0; i < 60; i++)
            {
                // The "00" format pads to two digits, so 5 is shown as "05", while the Tag stays
                // the plain int 5.
                minuteSelectList.Add(new KeyValuePair<int, string>(i, i.ToString("00")));
            }
            MinuteComboBox.DisplayMemberPath = "";
            MinuteComboBox.SelectedValuePath = "Tag";
            MinuteComboBox.Items.Clear();
            //ロード元時刻検索も実装しておく
            DLStartMinComboBox.DisplayMemberPath = "";
            DLStartMinComboBox.SelectedValuePath = "Tag";
            DLStartMinComboBox.Items.Clear();
            DLEndMinComboBox.DisplayMemberPath = "";
            DLEndMinComboBox.SelectedValuePath = "Tag";
            DLEndMinComboBox.Items.Clear();

            minuteSelectList.ForEach(pair =>
            {
                MinuteComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
                DLStartMinComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
                DLEndMinComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
            });
            var secondSelectList = new List<KeyValuePair<int, string>>(); //secondのキー値ペアリストを作る
            for (int i = 0; i < 60; i++)
            {
                secondSelectList.Add(new KeyValuePair<int, string>(i, i.ToString("00")));
            }
            //ロード元時刻　秒
            DLStartSecComboBox.DisplayMemberPath = "";
            DLStartSecComboBox.SelectedValuePath = "Tag";
            DLStartSecComboBox.Items.Clear();

            DLEndSecComboBox.DisplayMemberPath = "";
            DLEndSecComboBox.SelectedValuePath = "Tag";
            DLEndSecComboBox.Items.Clear();

            secondSelectList.ForEach(pair =>
            {
                DLStartSecComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });

                DLEndSecComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = pair.Value,
                    Tag = pair.Key,
                });
            });

            // Selecting by index works because each list starts at 0 with no gaps, so index equals
            // Tag. For example, 14:07:30 selects 14, 07 and 30, and the download start and end
            // both begin at that time.
            HourComboBox.SelectedIndex = now.Hour;
            MinuteComboBox.SelectedIndex = now.Minute;
            DLStartHourComboBox.SelectedIndex = now.Hour;
            DLStartMinComboBox.SelectedIndex = now.Minute;
            DLStartSecComboBox.SelectedIndex = now.Second;
            DLEndHourComboBox.SelectedIndex = now.Hour;
            DLEndMinComboBox.SelectedIndex = now.Minute;
            DLEndSecComboBox.SelectedIndex = now.Second;

            // Two format choices with values 0 and 1; the first is preselected.
            DataTable fomatType = new DataTable();
            fomatType.Columns.Add("Text", typeof(String));
            fomatType.Columns.Add("Value", typeof(int));
            fomatType.Rows.Add((Properties.Resources.TAB_OPE_0002_0006_0003_0001), 0);
            fomatType.Rows.Add((Properties.Resources.TAB_OPE_0002_0006_0003_0002), 1);
            this.DLFormatTypeComboBox.DisplayMemberPath = "Text";
            this.DLFormatTypeComboBox.SelectedValuePath = "Value";
            this.DLFormatTypeComboBox.ItemsSource = ((IListSource)fomatType).GetList();

            DLFormatTypeComboBox.SelectedIndex = 0;
        }

        private void imageArea_AreaClick()
        {
            // The label update is queued on the dispatcher, so it runs later on the UI thread and
            // reads the selected area at that moment. Exceptions thrown there would not reach this
            // method's caller, which is why they are caught and logged inside the delegate.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                //非同期で例外が発生するのでTryCatchを付けておく
                try
                {
                    this.RecorderAndCamNameTextBlock.Text =
                        DisplayControl.GetEquipmentName(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID)
                        + " "
                        + DisplayControl.GetCameraName(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID);
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + e.ToString());
                }
            }));
            // Runs at once, so it may run before the queued label update has happened.
            DisplayPartialHddPanel();
        }

        private void imageArea_AreaModeChange(ImageAreaUC.AreaModeType areMode, ConstantManager.CallControls callControl, int relatedOperation = -1)
        {
            // The area layout is changed first, so the queued label update reads the selected area
            // after the change. relatedOperation is -1 when the caller does not pass one.
            _displayControl.ChangeRaiseNumberOfArea(areMode, _commonData._selectArea, callControl, relatedOperation);
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                //非同期で例外が発生するのでTryCatchを付けておく
                try
                {
                    this.RecorderAndCamNameTextBlock.Text =
                        DisplayControl.GetEquipmentName(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID)
                        + " "
                        + DisplayControl.GetCameraName(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID);
                }
                catch (Exception e)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + e.ToString());
                }
            }));
            DisplayPartialHddPanel();
        }

        private void StopImageAreaReportEntry()
        {
            // Each of the three possibly open views stops its own image area; a null reference
            // means that view is not open and is skipped.
            if (this._reportEntryForm != null)
            {
                this._reportEntryForm.StopImageArea();
            }

            if (this._reportingWindow != null)
            {
                _reportingWindow.StopImageArea();
            }

            // The POS control is only stopped while its grid is visible.
            if ((this._posControl != null) &&
                (this.PosGrid.IsVisible))
            {
                _posControl.StopImageArea();
            }
        }
    }
}
