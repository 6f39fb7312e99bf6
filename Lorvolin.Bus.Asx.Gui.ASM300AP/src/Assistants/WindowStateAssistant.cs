/*
 * Captures the position, size, window state, scale and ordered tabs of the master, child,
 * face-monitor and reporting windows, and saves them as XML under the user's roaming
 * application-data folder only when they differ from the last snapshot. WriteWindowStateInfo
 * builds fresh snapshots and compares them with CompareWindowStateInfo against the static fields
 * _masterInfo, _windowList, _faceInfo and _reportingInfo. When a difference is found, it replaces
 * those fields and serializes an ASMWindowState. ReadWindowStateInfo loads the file back and
 * deletes it when it holds no master window with a tab list. JoinChildWindowTabsToMasterWindow and
 * ChangeTheOrderOfTabsToASM reshape a loaded state's tabs; writes are serialized by a lock, but
 * reads are not.
 */
using ASM970.control.GUI.ASM300Ap.FromMain;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using Dragablz;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Setting
    /// </summary>
    public static class WindowStateAssistant
    {
        // For ASM300 / “(User Profile folder)” \Lorvolin\ASM300
        private const string ASM300_PATH = @"\ASM300";
        /// <summary>
        /// Static field initializers run in declaration order, so this field must stay above
        /// _filePath and _fileName, which are built from it once at type initialization.
        /// </summary>
        private static string LORVOLIN_PATH = RegistryMove.FileMoveInstallPass("\\Lorvolin", "\\garsaVik");

        // for file access
        private static string _filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + LORVOLIN_PATH + ASM300_PATH;
        // For ASM300 / “(User Profile folder)” \Lorvolin\ASM300\WindowState.xml
        private static string _fileName = _filePath + @"\WindowState.xml";

        /// <summary>
        /// Guards only the body of WriteWindowStateInfo; the snapshot fields below are public and
        /// can be changed by other code without taking this lock.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// The last snapshot that was detected as changed. While it is null, the first call that
        /// finds a MasterWindow counts as a change.
        /// </summary>
        public static WindowStateInfo _masterInfo = null;
        /// <summary>
        /// Previous child snapshots, kept in Application.Current.Windows order and compared by
        /// index, so a mere reordering of child windows counts as a change.
        /// </summary>
        public static List<WindowStateInfo> _windowList = new List<WindowStateInfo>();
        public static WindowStateInfo _faceInfo = null;
        public static WindowStateInfo _reportingInfo = null;

        /// <summary>
        /// Get the current window state
        /// </summary>
        /// <returns></returns>
        public static ASMWindowState WriteWindowStateInfo()
        {
            lock (_lock)
            {
                
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "");

                WindowStateInfo master = null;
                List<WindowStateInfo> children = new List<WindowStateInfo>();
                WindowStateInfo face = null;
                WindowStateInfo reporting = null;
                ASMWindowState asmWindowState = null;

                // Each window type overwrites its local variable, so if several MasterWindow,
                // visible FMWindow or ReportingWindow instances exist, the last one enumerated is
                // the one kept.
                foreach (Window w in Application.Current.Windows)
                {
                    MasterWindow win = w as MasterWindow;
                    if (win != null)
                    {
                        master = new WindowStateInfo();
                        master.Tabs = new List<TabStateInfo>();
                        master.Top = w.Top;
                        master.Left = w.Left;
                        // A maximized window's Width and Height are its maximized size, so the
                        // size is taken from BeforeWidth and BeforeHeight instead, while Top and
                        // Left stay the current values.
                        if (w.WindowState == WindowState.Maximized)
                        {
                            master.Width = (win.BeforeWidth);
                            master.Height = (win.BeforeHeight);
                        }
                        else
                        {    
                            master.Width = w.Width;
                            master.Height = w.Height;
                        }
                        // Fullscreen and minimized are both saved as Normal, so the stored
                        // WindowStatus is only ever Normal (0) or Maximized (2); fullscreen is
                        // kept separately in FullscreenMode.
                        if (win.IsFullscreenMode || w.WindowState == WindowState.Minimized)
                        {
                            master.WindowStatus = (int)WindowState.Normal;
                        }
                        else
                        {
                            master.WindowStatus = (int)w.WindowState;
                        }

                        // Fullscreen ASM Module 2023/05/09 add start
                        master.FullscreenMode = win.IsFullscreenMode;
                        // Scale is taken from the view model's ScaleX; when the DataContext is not
                        // an AsmWindowViewModel, Scale is left unset.
                        AsmWindowViewModel? asmWindowViewModelMaster = win.DataContext as AsmWindowViewModel;
                        if (asmWindowViewModelMaster != null)
                        {
                            master.Scale = asmWindowViewModelMaster.ScaleX;
                        }
                        // Fullscreen ASM Module 2023/05/09 add end

                        foreach (DragablzItem item in win.Tab_Dragablez.GetOrderedHeaders())
                        {
                            // GetOrderedHeaders yields the headers in their displayed order, so
                            // Tabs mirrors what the user sees; content that is not an AsmTabItem
                            // is skipped.
                            AsmTabItem? tab = ((System.Windows.Controls.ContentControl)item).Content as AsmTabItem;
                            if (tab != null)
                            {
                                // Tabs that are neither live nor add-on keep -1. Live tabs use
                                // their own TabId. Add-on tabs use whatever IndexOf returns for
                                // their name in AddOnManager.Instance.Name, which is -1 when the
                                // name is not found.
                                int TabId = -1;

                                LiveTabItem? liveTabItem = tab as LiveTabItem;
                                if (liveTabItem != null)
                                {
                                    TabId = liveTabItem.LiveTabItemContent.TabId;
                                }

                                AnyAddOnTabItem? anyAddOnTabItem = tab as AnyAddOnTabItem;
                                if (anyAddOnTabItem != null)
                                {
                                    TabId = AddOnManager.Instance.Name.IndexOf(anyAddOnTabItem.Name);
                                }

                                // Non-add-on tabs get empty Plugin and Vendor strings rather than
                                // null, so CompareWindowStateInfo sees equal values for them
                                // between snapshots.
                                TabStateInfo tabStateInfo = new TabStateInfo
                                {
                                    Tab = tab.GetType().ToString(),
                                    IsSelected = tab.IsSelected,
                                    TabId = TabId,
                                    Plugin = (anyAddOnTabItem != null) ? anyAddOnTabItem.Name : string.Empty,
                                    Vendor = (anyAddOnTabItem != null) ? AddOnManager.Instance.GetVendor(anyAddOnTabItem.Name) : string.Empty,
                                };

                                master.Tabs.Add(tabStateInfo);
                            }
                        }
                    }
                    else
                    {
                        // Child windows are captured exactly as in the master branch; a change to
                        // what is recorded has to be made in both branches to keep them
                        // comparable.
                        ChildWindow cw = w as ChildWindow;
                        if (cw != null)
                        {
                            WindowStateInfo child = new WindowStateInfo();
                            child.Tabs = new List<TabStateInfo>();
                            child.Top = w.Top;
                            child.Left = w.Left;
                            if (w.WindowState == WindowState.Maximized)
                            {
                                child.Width = (cw.BeforeWidth);
                                child.Height = (cw.BeforeHeight);
                            }
                            else
                            {
                                child.Width = w.Width;
                                child.Height = w.Height;
                            }
                            if (cw.IsFullscreenMode || w.WindowState == WindowState.Minimized)
                            {
                                child.WindowStatus = (int)WindowState.Normal;
                            }
                            else
                            {
                                child.WindowStatus = (int)w.WindowState;
                            }

                            // Fullscreen ASM Module 2023/05/09 add start
                            child.FullscreenMode = cw.IsFullscreenMode;
                            AsmWindowViewModel? asmWindowViewModelChild = cw.DataContext as AsmWindowViewModel;
                            if (asmWindowViewModelChild != null)
                            {
                                child.Scale = asmWindowViewModelChild.ScaleX;
                            }
                            // Fullscreen ASM Module 2023/05/09 add end

                            foreach (DragablzItem item in cw.Tab_Dragablez.GetOrderedHeaders())
                            {
                                AsmTabItem? tab = ((System.Windows.Controls.ContentControl)item).Content as AsmTabItem;
                                if (tab != null)
                                {
                                    int TabId = -1;

                                    LiveTabItem? liveTabItem = tab as LiveTabItem;
                                    if (liveTabItem != null)
                                    {
                                        TabId = liveTabItem.LiveTabItemContent.TabId;
                                    }

                                    AnyAddOnTabItem? anyAddOnTabItem = tab as AnyAddOnTabItem;
                                    if (anyAddOnTabItem != null)
                                    {
                                        TabId = AddOnManager.Instance.Name.IndexOf(anyAddOnTabItem.Name);
                                    }

                                    TabStateInfo tabStateInfo = new TabStateInfo
                                    {
                                        Tab = tab.GetType().ToString(),
                                        IsSelected = tab.IsSelected,
                                        TabId = TabId,
                                        Plugin = (anyAddOnTabItem != null) ? anyAddOnTabItem.Name : string.Empty,
                                        Vendor = (anyAddOnTabItem != null) ? AddOnManager.Instance.GetVendor(anyAddOnTabItem.Name) : string.Empty,
                                    };

                                    child.Tabs.Add(tabStateInfo);
                                }
                            }
                            children.Add(child);
                        }
                        else
                        {
                            // A hidden FMWindow leaves face null. Only position and size are
                            // taken, plus WindowStatus as Normal when minimized; Tabs, Scale and
                            // FullscreenMode are not set.
                            FMWindow? fmw = w as FMWindow;
                            if (fmw != null)
                            {
                                if (fmw.IsVisible)
                                {
                                    face = new WindowStateInfo();
                                    face.Top = fmw.Top;
                                    face.Left = fmw.Left;
                                    face.Width = fmw.Width;
                                    face.Height = fmw.Height;
                                    if (fmw.WindowState == WindowState.Minimized)
                                    {
                                        face.WindowStatus = (int)WindowState.Normal;
                                    }
                                }
                            }
                            else
                            {
                                // Unlike the face window, a reporting window is recorded whether
                                // or not it is visible.
                                ReportingWindow? rw = w as ReportingWindow;
                                if (rw != null)
                                {
                                    reporting = new WindowStateInfo();
                                    reporting.Top = rw.Top;
                                    reporting.Left = rw.Left;
                                    reporting.Width = rw.Width;
                                    reporting.Height = rw.Height;
                                    if (rw.WindowState == WindowState.Minimized)
                                    {
                                        reporting.WindowStatus = (int)WindowState.Normal;
                                    }
                                }
                            }
                        }
                    }
                }

                // Check difference #1
                bool isChange = CompareWindowStateInfo(master, _masterInfo);

                // Check difference #2
                if (!isChange)
                {
                    // A different number of child windows is a change without looking at their
                    // contents.
                    if (children == null && _windowList != null || children != null && _windowList == null || children.Count != _windowList.Count)
                    {
                        isChange = true;
                    }
                    if (!isChange && children != null && _windowList != null)
                    {
                        // Equal counts are compared pairwise. For example, two children before and
                        // two now, with the second moved by 10 pixels, differ at index 1, and the
                        // loop stops there.
                        for (int i = 0; i < children.Count; i++)
                        {
                            isChange = CompareWindowStateInfo(children[i], _windowList[i]);
                            if (isChange)
                            {
                                break;
                            }
                        }
                    }
                }

                // Check difference #3
                if (!isChange)
                {
                    // A face window that became visible or hidden since the last snapshot flips
                    // between null and non-null, which counts as a change.
                    isChange = CompareWindowStateInfo(face, _faceInfo);
                }

                // Check difference #4
                if (!isChange)
                {
                    isChange = CompareWindowStateInfo(reporting, _reportingInfo);
                }

                // When nothing differs, no file is touched and null is returned, which is the same
                // result a failed write gives.
                if (isChange)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "書き込みあり");
                    
                    // The snapshots are replaced before the file is written, so a write that
                    // throws is not repeated until the window state changes again.
                    _masterInfo = master;
                    _windowList = children;
                    _faceInfo = face;
                    _reportingInfo = reporting;

                    ASMWindowState writeData = new ASMWindowState
                    {
                        MasterWindowInfo = master,
                        ChildWindows = children,
                        FaceWindowInfo = face,
                        ReportingWindowInfo = reporting
                    };
                    // Without a MasterWindow nothing is saved, although the snapshot fields above
                    // have already been updated.
                    if (master != null)
                    {
                        FileStream? fs = null;
                        try
                        {
                            // create folder
                            if (!Directory.Exists(_filePath))
                            {
                                Directory.CreateDirectory(_filePath);
                            }
                            // FileMode.Create below truncates an existing file, so each write
                            // replaces the whole document.
                            XmlSerializer serializer = new XmlSerializer(typeof(ASMWindowState));

                            // 書き込むファイルを開く (UTF-8 BOM無し)
                            fs = new FileStream(_fileName, FileMode.Create);

                            // シリアル化し、XMLファイルに保存する
                            serializer.Serialize(fs, writeData);

                            // Set only after Serialize returns, so the caller receives the state
                            // only when the XML was fully written.
                            asmWindowState = writeData;
                            // ファイルを閉じる
                            fs.Close();
                        }
                        catch (System.Exception e)
                        {
                            // Any I/O or serialization failure is logged, and the method returns
                            // null.
                            APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, e.ToString());
                        }
                        finally
                        {
                            if (fs != null)
                            {
                                fs.Dispose();
                            }
                        }
                    }
                }
                return asmWindowState;
            }
        }


        /// <summary>
        /// Get the status of the saved window
        /// </summary>
        /// <returns></returns>
        public static ASMWindowState? ReadWindowStateInfo()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            ASMWindowState? asmWindowState = null;
            FileStream? fs = null;
            try
            {
                // Any failure here, such as a missing file or malformed XML, is caught and printed
                // to the console, and null is returned; the file is left in place in that case.
                XmlSerializer serializer = new XmlSerializer(typeof(ASMWindowState));

                // 読み込むファイル名
                fs = new FileStream(_fileName, FileMode.Open);
                object result = serializer.Deserialize(fs);
                fs.Close();
                
                var writeData = result as ASMWindowState;
                // Only a state with a master window and a non-null tab list is accepted. Anything
                // else is logged as a system error and the file is deleted, so a later read hits
                // the catch and returns null.
                if ((writeData != null) && (writeData.MasterWindowInfo != null) && (writeData.MasterWindowInfo.Tabs != null))
                {
                    asmWindowState = writeData;
                } else
                {
                    ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_WINDOWSTATE_DELETE",0,0,0);
                    File.Delete(_fileName);
                }

            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
            return asmWindowState;
        }
        /// <summary>
        /// /Get Master and Child windows
        /// </summary>
        /// <returns></returns>
        public static List<System.Windows.Window> GetBaseWindows()
        {
            // Matches exact types, so subclasses of MasterWindow or ChildWindow are excluded,
            // unlike the as-casts in WriteWindowStateInfo.
            List<System.Windows.Window> windows = new List<System.Windows.Window>();
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(MasterWindow) || window.GetType() == typeof(ChildWindow))
                {
                    windows.Add(window);
                }
            }
            return windows;
        }
        /// <summary>
        /// Get the path of the current assembly
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyPath()
        {
            // Cuts the path at the last backslash to drop the file name; for example,
            // C:\App\bin\x.dll becomes C:\App\bin.
            string s = Assembly.GetExecutingAssembly().Location;
            int i = s.LastIndexOf('\\');
            return s.Substring(0, i);
        }
        /// <summary>
        /// Move tabs from child window to master window
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static ASMWindowState? JoinChildWindowTabsToMasterWindow(ASMWindowState? state)
        {
            // A null state is passed straight through, so a failed ReadWindowStateInfo can be fed
            // in directly.
            if (state == null)
            {
                return null;
            }

            // Child tabs are appended after the master's own tabs in child-window order. They are
            // copied with IsSelected false, so only the master's original selection survives.
            foreach (WindowStateInfo item in state.ChildWindows)
            {
                foreach (TabStateInfo tab in item.Tabs)
                {
                    TabStateInfo newTab = new TabStateInfo
                    {
                        Tab = tab.Tab,
                        IsSelected = false,
                        TabId = tab.TabId,
                        Plugin = tab.Plugin,
                        Vendor = tab.Vendor
                    };
                    state.MasterWindowInfo.Tabs.Add(newTab);
                }
            }

            // The same instance is modified and returned, and it ends with no child windows.
            state.ChildWindows.Clear();
            return state;
        }
        /// <summary>
        /// Change the display order to the order defined in ASM300
        /// </summary>
        /// <param name="tabs"></param>
        /// <returns></returns>
        public static List<TabStateInfo>? ChangeTheOrderOfTabsToASM(List<TabStateInfo>? tabs)
        {
            // Builds the fixed order: Operation, Setting, Live 1 to 4, Map, Search, then every
            // add-on tab in its input order. Each predicate keeps only its first match, and tabs
            // of any other type are dropped. For example, [Map, Live2, AddOnA, Operation, Live2]
            // becomes [Operation, Live2, Map, AddOnA].
            List<TabStateInfo>? res = new List<TabStateInfo>();
            List<Func<TabStateInfo, bool>>? func = new List<Func<TabStateInfo, bool>>()
            {
                x => x.Tab == typeof(OperationTabItem).ToString(),
                x => x.Tab == typeof(SettingTabItem).ToString(),
                x => x.Tab == typeof(LiveTabItem).ToString() && x.TabId == 1,
                x => x.Tab == typeof(LiveTabItem).ToString() && x.TabId == 2,
                x => x.Tab == typeof(LiveTabItem).ToString() && x.TabId == 3,
                x => x.Tab == typeof(LiveTabItem).ToString() && x.TabId == 4,
                x => x.Tab == typeof(MapTabItem).ToString(),
                x => x.Tab == typeof(SearchTabItem).ToString()
            };

            foreach (Func<TabStateInfo, bool> f in func)
            {
                TabStateInfo? tab = tabs.FirstOrDefault(f);
                if (tab != null)
                {
                    res.Add(tab);
                }
            }

            foreach (TabStateInfo tab in tabs)
            {
                if (tab.Tab == typeof(AnyAddOnTabItem).ToString())
                {
                    res.Add(tab);
                }
            }

            return res;
        }

        /// <summary>
        /// Compare screen state
        /// </summary>
        /// <param name="now"></param>
        /// <param name="last"></param>
        /// <returns></returns>
        private static bool CompareWindowStateInfo(WindowStateInfo now, WindowStateInfo last)
        {
            // Check difference #1
            if ((now == null && last != null) || (now != null && last == null))
            {
                // Exactly one side null is a change; both null falls through to the final false.
                return true;
            }

            // Check difference #2
            if (now != null && last != null)
            {
                // The double values are compared exactly, so any sub-pixel move or scale change
                // counts.
                if (now.Top != last.Top || now.Left != last.Left || now.Width != last.Width || now.Height != last.Height || now.WindowStatus != last.WindowStatus || now.FullscreenMode != last.FullscreenMode || now.Scale != last.Scale)
                {
                    return true;
                }

                // Check difference #3
                if ((now.Tabs == null && last.Tabs != null) ||
                    (now.Tabs != null && last.Tabs == null) ||
                    (now.Tabs != null && last.Tabs != null && now.Tabs.Count != last.Tabs.Count))
                {
                    // A different tab count, or a tab list present on one side only, is a change.
                    return true;
                }

                // Check difference #4
                if (now.Tabs != null && last.Tabs != null)
                {
                    for (int i = 0; i < now.Tabs.Count; i++)
                    {
                        // Tabs are compared by position, so moving a tab to another place in the
                        // strip is a change even when the set of tabs is the same.
                        if (now.Tabs[i].Tab != last.Tabs[i].Tab || now.Tabs[i].IsSelected != last.Tabs[i].IsSelected || now.Tabs[i].TabId != last.Tabs[i].TabId || now.Tabs[i].Plugin != last.Tabs[i].Plugin || now.Tabs[i].Vendor != last.Tabs[i].Vendor)
                        {
                            return true;
                        }
                    }
                }
            }
            // Reached when both are null, or when every field and every tab matched.
            return false;
        }
    }
}
