/*
 * Keeps in memory one window snapshot per BackupTabType, taken from a MasterWindow or ChildWindow,
 * with its position, size, state, scale, Tag and ordered tab types. BackupWindowStateInfo builds
 * the snapshot and replaces any earlier entry for the same key; ReadWindowStateBackupInfo returns
 * that entry or null. Nothing is written to disk, and the static dictionary is not locked.
 * WindowStateBackupInfo adds to WindowStateInfo the nullable Tag copied from Window.Tag.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.Common;
    using Lorvolin.Bus.Asx.FW.RegistryLib;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
    using System.Windows;
    using Dragablz;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;

    /// <summary>
    /// Window state information
    /// </summary>
    public class WindowStateBackupInfo : WindowStateInfo
    {
        /// <summary>
        /// Tag
        /// </summary>
        public uint? Tag { get; set; }
    }

    /// <summary>
    /// Backup window class
    /// </summary>
    public static class WindowStateBackupAssistant
    {
        /// <summary>
        /// Dictionary list for confirming tab operation status
        /// </summary>
        private static Dictionary<BackupTabType, WindowStateBackupInfo> _windowStateInfo = new Dictionary<BackupTabType, WindowStateBackupInfo>();

        /// <summary>
        ///   backup screen satate
        /// </summary>
        /// <param name="tabType">tab type</param>
        /// <param name="window">Screen information</param>
        public static void BackupWindowStateInfo(BackupTabType tabType, Window window)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            WindowStateBackupInfo backupInfo = new WindowStateBackupInfo();
            backupInfo.Tabs = new List<TabStateInfo>();
            // Width and Height are taken as they are, even for a maximized window, unlike
            // WriteWindowStateInfo, which uses the size kept in BeforeWidth and BeforeHeight.
            backupInfo.Top = window.Top;
            backupInfo.Left = window.Left;
            backupInfo.Width = window.Width;
            backupInfo.Height = window.Height;

            // A null Tag gives null and a boxed uint unboxes. A Tag of any other type throws
            // InvalidCastException here, before anything is stored.
            uint? tag = (uint?)window.Tag;
            if (tag.HasValue)
            {
                backupInfo.Tag = tag;
            }

            // For a window that is neither a MasterWindow nor a ChildWindow, the entry still gets
            // stored with only position, size, Tag and an empty tab list.
            MasterWindow? win = window as MasterWindow;
            if (win != null)
            {
                // Only fullscreen is mapped to Normal; a minimized window keeps Minimized here,
                // unlike the persisted snapshot.
                if (win.IsFullscreenMode)
                {
                    backupInfo.WindowStatus = (int)WindowState.Normal;
                }
                else
                {
                    backupInfo.WindowStatus = (int)window.WindowState;
                }

                // Fullscreen ASM Module 2023/05/09 add start
                backupInfo.FullscreenMode = win.IsFullscreenMode;
                AsmWindowViewModel? asmWindowViewModelMaster = win.DataContext as AsmWindowViewModel;
                if (asmWindowViewModelMaster != null)
                {
                    backupInfo.Scale = asmWindowViewModelMaster.ScaleX;
                }
                // Fullscreen ASM Module 2023/05/09 add end

                foreach (DragablzItem item in win.Tab_Dragablez.GetOrderedHeaders())
                {
                    AsmTabItem? tab = ((System.Windows.Controls.ContentControl)item).Content as AsmTabItem;
                    if (tab != null)
                    {
                        int uniqueId = 0;
                        // Live monitor types map to 1 to 4; every other type leaves 0, which
                        // disables the header filter below.
                        switch (tabType)
                        {
                            case BackupTabType.LiveMonitor1:
                                uniqueId = 1;
                                break;
                            case BackupTabType.LiveMonitor2:
                                uniqueId = 2;
                                break;
                            case BackupTabType.LiveMonitor3:
                                uniqueId = 3;
                                break;
                            case BackupTabType.LiveMonitor4:
                                uniqueId = 4;
                                break;
                            case BackupTabType.MapMonitor:
                                break;
                            case BackupTabType.SearchScreen:
                                break;
                            default:
                                break;
                        }

                        // When backing up a live monitor, a live tab is kept only if its header
                        // text contains the digit. For LiveMonitor2, "Live 1" is skipped and "Live
                        // 2" is kept, as would be any header containing 2, such as "Live 12".
                        // Non-live tabs are always kept.
                        if (uniqueId != 0)
                        {
                            LiveTabItem? liveTabItem = tab as LiveTabItem;
                            if (liveTabItem != null)
                            {
                                if (!liveTabItem.TabHeaderText.Text.Contains(uniqueId.ToString()))
                                {
                                    continue;
                                }
                            }
                        }

                        // Only the tab type and selection are recorded; TabId, Plugin and Vendor
                        // stay unset.
                        TabStateInfo tabStateInfo = new TabStateInfo()
                        {
                            Tab = tab.GetType().ToString(),
                            IsSelected = tab.IsSelected,
                        };

                        backupInfo.Tabs.Add(tabStateInfo);
                    }
                }
            }

            // Handled in the same way as the master branch.
            ChildWindow? cw = window as ChildWindow;
            if (cw != null)
            {
                if (cw.IsFullscreenMode)
                {
                    backupInfo.WindowStatus = (int)WindowState.Normal;
                }
                else
                {
                    backupInfo.WindowStatus = (int)window.WindowState;
                }

                // Fullscreen ASM Module 2023/05/09 add start
                backupInfo.FullscreenMode = cw.IsFullscreenMode;
                AsmWindowViewModel? asmWindowViewModelChild = cw.DataContext as AsmWindowViewModel;
                if (asmWindowViewModelChild != null)
                {
                    backupInfo.Scale = asmWindowViewModelChild.ScaleX;
                }
                // Fullscreen ASM Module 2023/05/09 add end

                foreach (DragablzItem item in cw.Tab_Dragablez.GetOrderedHeaders())
                {
                    AsmTabItem? tab = ((System.Windows.Controls.ContentControl)item).Content as AsmTabItem;
                    if (tab != null)
                    {
                        int uniqueId = 0;
                        switch (tabType)
                        {
                            case BackupTabType.LiveMonitor1:
                                uniqueId = 1;
                                break;
                            case BackupTabType.LiveMonitor2:
                                uniqueId = 2;
                                break;
                            case BackupTabType.LiveMonitor3:
                                uniqueId = 3;
                                break;
                            case BackupTabType.LiveMonitor4:
                                uniqueId = 4;
                                break;
                            case BackupTabType.MapMonitor:
                                break;
                            case BackupTabType.SearchScreen:
                                break;
                            default:
                                break;
                        }

                        if (uniqueId != 0)
                        {
                            LiveTabItem? liveTabItem = tab as LiveTabItem;
                            if (liveTabItem != null)
                            {
                                if (!liveTabItem.TabHeaderText.Text.Contains(uniqueId.ToString()))
                                {
                                    continue;
                                }
                            }
                        }

                        TabStateInfo tabStateInfo = new TabStateInfo()
                        {
                            Tab = tab.GetType().ToString(),
                            IsSelected = tab.IsSelected,
                        };

                        backupInfo.Tabs.Add(tabStateInfo);
                    }
                }
            }

            // A later backup for the same tab type replaces the earlier one, so only the most
            // recent snapshot per key is kept.
            if (_windowStateInfo.ContainsKey(tabType))
            {
                _windowStateInfo[tabType] = backupInfo;
            }
            else
            {
                _windowStateInfo.Add(tabType, backupInfo);
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
        }

        /// <summary>
        /// Information reading screen state
        /// </summary>
        /// <param name="tabType">タブ種別</param>
        public static WindowStateBackupInfo? ReadWindowStateBackupInfo(BackupTabType tabType)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            WindowStateBackupInfo? retWindowStateInfo = null;

            // Returns the stored instance itself, so changes made by the caller show up in later
            // reads; returns null when that tab type was never backed up.
            if (_windowStateInfo.ContainsKey(tabType))
            {
                retWindowStateInfo = _windowStateInfo[tabType];
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
            return retWindowStateInfo;
        }
    }
}
