/*
 * Shows live resource usage while this grid is visible: whole-machine totals, the main process,
 * the live IP helper processes combined, and each add-on plug-in process. A visibility change
 * creates or disposes a ResourceWatcher, and the grid binds to that watcher's models. The watcher
 * keeps the set of child processes found in the main window's tabs. It builds performance counters
 * for them on a background task that passes UI work to the dispatcher, and then refreshes the
 * bound models on each timer tick. When a tick finds that the process set has changed, the watcher
 * tears down its counters and rows and builds them again, with one lock guarding the handoff of
 * counters and timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    public partial class PluginRegisterInnerResource : System.Windows.Controls.Grid
    {
        /// <summary>
        /// Non-null only while the grid is visible; each time the grid becomes visible a new
        /// watcher is created, and hiding the grid unbinds and disposes the current one.
        /// </summary>
        private ResourceWatcher watcher { get; set; }

        public PluginRegisterInnerResource()
        {
            InitializeComponent();
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue arrives boxed, and anything that is not a true bool is treated as
                // hidden.
                if (e.NewValue as bool? ?? false)
                {
                    // Constructing the watcher starts detection and counter setup at once; totals
                    // show placeholders and the list holds one blank row until the background
                    // setup finishes.
                    watcher = new ResourceWatcher();
                    Total_CPU.DataContext = watcher.Total;
                    Total_Memory.DataContext = watcher.Total;
                    Total_Disk.DataContext = watcher.Total;
                    ResourceDataList.ItemsSource = watcher.ResourceDataList;
                }
                else
                {
                    if (watcher != null)
                    {
                        // The controls are unbound before disposal, so they no longer observe the
                        // models while Clear resets them.
                        Total_CPU.DataContext = null;
                        Total_Memory.DataContext = null;
                        Total_Disk.DataContext = null;
                        ResourceDataList.ItemsSource = null;
                        watcher.Dispose();
                        watcher = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a visibility change does not throw back into
                // WPF.
                APLog.Print("PluginRegisterInnerResource", APLog.LogLevel.ERROR,
                    $"Grid_IsVisibleChanged() Exception: {ex}");
            }
        }

        /// <summary>
        /// Row and total model for the display; each setter raises PropertyChanged with its own
        /// name, so bound cells update whenever Refresh writes new preformatted strings.
        /// </summary>
        private class ResourceDataModel : INotifyPropertyChanged
        {
            /*
             * Public
             */
            public int Id { get { return _id; } set { _id = value; OnPropertyChanged("Id"); } }
            public string Name { get { return _name; } set { _name = value; OnPropertyChanged("Name"); } }
            public string CPU { get { return _cpu; } set { _cpu = value; OnPropertyChanged("CPU"); } }
            public string Memory { get { return _memory; } set { _memory = value; OnPropertyChanged("Memory"); } }
            public string Disk { get { return _disk; } set { _disk = value; OnPropertyChanged("Disk"); } }

            /*
             * Public Event
             */
            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(String propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /*
             * Private
             */
            private int _id;
            private string _name = "";
            /// <summary>
            /// Placeholders shown until the first Refresh writes a measured value.
            /// </summary>
            private string _cpu = "-.--%";
            private string _memory = "-.--%";
            private string _disk = "-.--MB/s";
        }

        /// <summary>
        /// Owns the performance counters and timer behind the display; disposing it stops the timer
        /// and releases the counters.
        /// </summary>
        private class ResourceWatcher : IDisposable
        {
            /*
             * Public
             */
            public ResourceDataModel Total { get; set; } = new ResourceDataModel();
            public ObservableCollection<ResourceDataModel> ResourceDataList { get; set; } = new ObservableCollection<ResourceDataModel>();

            public ResourceWatcher()
            {
                // If the main window is not a MasterWindow, master is null, and each Detect call
                // then logs an exception and leaves children unchanged.
                master = System.Windows.Application.Current.MainWindow as MasterWindow;
                // Detect runs first so that children is filled before Initialize builds the
                // per-plug-in rows from it.
                Detect();
                Initialize();
            }

            /*
             * Privete
             */
            private class ProcessInfo
            {
                public int Id { get; set; }
                /// <summary>
                /// Set only for processes of add-on tabs, and only entries with a Name get their
                /// own row.
                /// </summary>
                public string Name { get; set; }
            }

            /// <summary>
            /// Process set from the last Detect; each tick compares against it, and Initialize
            /// builds the plug-in rows from it.
            /// </summary>
            private List<ProcessInfo> children = new List<ProcessInfo>();
            /// <summary>
            /// Guards counter, timer and disposed between the setup task, Refresh on the timer, and
            /// Clear or Dispose.
            /// </summary>
            private object _lock = new object();
            /// <summary>
            /// Keys have the form "instance:metric", for example "asm300liveIP#1:Memory"; Refresh
            /// finds counters by exact key and by regex over the keys.
            /// </summary>
            private Dictionary<string, PerformanceCounter> counter { get; set; }
            private System.Windows.Forms.Timer timer { get; set; }
            private MasterWindow master { get; set; }
            private bool disposed { get; set; }

            /// <summary>
            /// Clear drops old counters and rows, and one blank row is shown. A background task
            /// then creates the counters on the dispatcher thread, waits, publishes them under the
            /// lock, rebuilds the rows and starts the timer. Tick also calls this, and in that case
            /// Clear stops the old timer before a new one is prepared.
            /// </summary>
            private void Initialize()
            {
                APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Initialize() Start");
                Clear();
                ResourceDataList.Add(new ResourceDataModel()
                {
                    Name = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.PLUGIN_REGISTER_PART_023,
                    CPU = "", Memory = "", Disk = ""
                });
                System.Threading.Tasks.Task.Run(async () =>
                {
                    await Task.Delay(200);  // ResourceWatcherの描画後にCPU負荷のかかる処理を作用させる
                    // Built locally and assigned to the fields only under the lock, so a Dispose
                    // during setup can be detected and the new objects released.
                    Dictionary<string, PerformanceCounter> _counter = new Dictionary<string, PerformanceCounter>();
                    System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
                    // The timer is created and later started on the dispatcher thread, so its
                    // Tick, and with it Detect and Refresh, run on the UI thread where the bound
                    // models live.
                    System.Windows.Application.Current.Dispatcher.Invoke(() => {
                        try
                        {
                            _counter.Add("_Total:CPU", new PerformanceCounter("Processor", "% Processor Time", "_Total"));
                            _counter.Add("_Total:CPU(P)", new PerformanceCounter("Process", "% Processor Time", "_Total"));
                            _counter.Add("_Total:Memory(P)", new PerformanceCounter("Process", "Working Set - Private", "_Total"));
                            _counter.Add("_Total:Disk", new PerformanceCounter("PhysicalDisk", "% Disk Time", "_Total"));
                            _counter.Add("asm300ope:CPU", new PerformanceCounter("Process", "% Processor Time", "asm300ope"));
                            _counter.Add("asm300ope:Memory", new PerformanceCounter("Process", "Working Set - Private", "asm300ope"));
                            _counter.Add("asm300ope:Disk", new PerformanceCounter("Process", "IO Data Bytes/Sec", "asm300ope"));
                            // Instance names repeat as name, name#1, name#2 and so on, so the loop
                            // probes them in order and stops at the first missing one; at most 15
                            // live IP and 30 plug-in instances are watched.
                            for (int i = 0; i < 15; i++)
                            {
                                string _instance = "asm300liveIP" + (i > 0 ? $"#{i}" : "");
                                if (!PerformanceCounterCategory.InstanceExists(_instance, "Process")) { break; }
                                _counter.Add($"{_instance}:CPU", new PerformanceCounter("Process", "% Processor Time", _instance));
                                _counter.Add($"{_instance}:Memory", new PerformanceCounter("Process", "Working Set - Private", _instance));
                                _counter.Add($"{_instance}:Disk", new PerformanceCounter("Process", "IO Data Bytes/Sec", _instance));
                            }
                            for (int i = 0; i < 30; i++)
                            {
                                string _instance = "ASM300RunPlugin" + (i > 0 ? $"#{i}" : "");
                                if (!PerformanceCounterCategory.InstanceExists(_instance, "Process")) { break; }
                                _counter.Add($"{_instance}:CPU", new PerformanceCounter("Process", "% Processor Time", _instance));
                                _counter.Add($"{_instance}:Memory", new PerformanceCounter("Process", "Working Set - Private", _instance));
                                _counter.Add($"{_instance}:Disk", new PerformanceCounter("Process", "IO Data Bytes/Sec", _instance));
                                // The ID Process counter ties each numbered instance to a process
                                // ID, which Refresh uses to find that instance's row.
                                _counter.Add($"{_instance}:ID", new PerformanceCounter("Process", "ID Process", _instance));
                            }
                            // Primes every counter, because rate counters return 0 on their first
                            // NextValue; this gives the first Refresh a baseline.
                            foreach (KeyValuePair<string, PerformanceCounter> item in _counter) { item.Value.NextValue(); }
                            _timer = new System.Windows.Forms.Timer();
                            // The setting is in seconds; for example, 2 gives a 2000 ms tick.
                            _timer.Interval = ConstantManager.Instance.GetAsInt("ResourceWatchingInterval") * 1000;
                            _timer.Tick += new EventHandler(Tick);
                        }
                        catch (Exception ex)
                        {
                            APLog.Print("ResourceWather", APLog.LogLevel.ERROR,
                                $"Initialize() Exception: {ex}");
                        }
                    });
                    // Leaves time between the priming read and the first Refresh, so the rate
                    // counters have a real interval to measure.
                    await Task.Delay(1000);
                    lock (_lock)
                    {
                        // Dispose ran while setup was in progress, so the counters and timer
                        // created here are released instead of published.
                        if (disposed)
                        {
                            foreach (KeyValuePair<string, PerformanceCounter> item in _counter) { item.Value.Dispose(); }
                            _timer.Dispose();
                            return;
                        }
                        counter = _counter;
                        timer = _timer;
                    }
                    System.Windows.Application.Current.Dispatcher.Invoke(() => {
                        // Row order matters: Refresh writes index 0 as the main process and index
                        // 1 as the sum of the live IP processes, and the plug-in rows follow, one
                        // per named child.
                        ResourceDataList.Clear();
                        ResourceDataList.Add(new ResourceDataModel() { Name = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.PLUGIN_REGISTER_PART_021 });
                        ResourceDataList.Add(new ResourceDataModel() { Name = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.PLUGIN_REGISTER_PART_022 });
                        foreach (ProcessInfo child in children)
                        {
                            if (!string.IsNullOrEmpty(child.Name))
                            {
                                ResourceDataList.Add(new ResourceDataModel() { Id = child.Id, Name = child.Name });
                            }
                        }
                        // Fills the rows once right away instead of waiting a full interval.
                        Refresh();
                        timer.Start();
                    });
                    APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Initialize() End");
                });
            }

            /// <summary>
            /// Each tick either rebuilds everything, when the set of child processes changed, or
            /// only reads the counters again.
            /// </summary>
            private void Tick(object sender, EventArgs e)
            {
                if (Detect()) { Initialize(); }
                else { Refresh(); }
            }

            /// <summary>
            /// Gathers running processes from the operation tab, from each live tab and from the
            /// first process of each add-on tab, and returns true when that set differs from
            /// children. On an exception it logs and leaves children as it was.
            /// </summary>
            private bool Detect()
            {
                APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Detect() Start");
                bool _isReceate = false;
                List<ProcessInfo> _children = new List<ProcessInfo>();
                try
                {
                    foreach (Process child in master.OpeItem.OperationTabItemContent.LiveIPAssist.LiveIP)
                    {
                        if (!child.HasExited)
                        {
                            _children.Add(new ProcessInfo() { Id = child.Id });
                        }
                    }
                    foreach (var tabItem in master.LiveTabItemList)
                    {
                        if (tabItem != null)
                        {
                            foreach (Process child in tabItem.LiveTabItemContent.LiveIPAssist.LiveIP)
                            {
                                if (!child.HasExited)
                                {
                                    _children.Add(new ProcessInfo() { Id = child.Id });
                                }
                            }
                        }
                    }
                    foreach (var tabItem in master.AnyAddOnTabItemList)
                    {
                        if (tabItem != null)
                        {
                            Process child = tabItem.AnyAddOnTabItemContent.LiveIPAssist.LiveIP[0];
                            if (child != null && !child.HasExited)
                            {
                                // The header text's end is stripped using the resource text as a
                                // regex pattern anchored with "$", so only a trailing occurrence
                                // is removed.
                                _children.Add(new ProcessInfo() {
                                    Id = child.Id,
                                    Name =  System.Text.RegularExpressions.Regex.Replace(
                                            tabItem.TabHeaderText.Text,
                                            Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.MainAPResource.PLUGINMONITOR_TAB + "$", "")
                                });
                            }
                        }
                    }
                    // Example: old IDs {10, 20} and new IDs {10, 30}. The counts match; if process
                    // 20 has exited, HasExited flags it, and otherwise 30 is not among the old
                    // IDs. Either way the watcher is rebuilt.
                    if (_children.Count != children.Count)
                    {
                        _isReceate = true;
                    }
                    else
                    {
                        foreach (ProcessInfo child in children)
                        {
                            if (HasExited(child.Id)) { _isReceate = true; break; }
                        }
                        if (!_isReceate)
                        {
                            IEnumerable<int> _children_Ids = from c in children select c.Id;
                            foreach (ProcessInfo child in _children)
                            {
                                if (!_children_Ids.Contains(child.Id)) { _isReceate = true; break; }
                            }
                        }
                    }
                    // Stored after every completed scan, changed or not, so the next tick compares
                    // against the latest set.
                    children = _children;
                }
                catch (Exception ex)
                {
                    APLog.Print("ResourceWather", APLog.LogLevel.ERROR,
                        $"Detect() Exception: {ex}");
                }
                APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Detect() End");
                return _isReceate;
            }

            /// <summary>
            /// Reads all counters under the lock and writes formatted strings into Total and the
            /// rows. Per-process CPU and memory are percentages of the Process "_Total" instance,
            /// that is, of the sum over all processes. Per-process disk is I/O bytes per second
            /// shown as MB/s.
            /// </summary>
            private void Refresh()
            {
                lock (_lock)
                {
                    // Null until setup has published the counters, and again after Clear.
                    if (counter == null) { return; }
                    APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Refresh() Start");
                    try
                    {
                        /*
                         * Total
                         */
                        Total.CPU = $"{Math.Round(counter["_Total:CPU"].NextValue(), 2, MidpointRounding.AwayFromZero)}%";
                        // Total memory use comes from ComputerInfo instead of a counter: for
                        // example, 16 GB total with 4 GB available gives 75%. Totals have no fixed
                        // decimal format, unlike the rows' 0.00.
                        var _computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
                        Total.Memory = $"{Math.Round((double)(_computerInfo.TotalPhysicalMemory - _computerInfo.AvailablePhysicalMemory) / _computerInfo.TotalPhysicalMemory * 100, 2, MidpointRounding.AwayFromZero)}%";
                        Total.Disk = $"{Math.Round(counter["_Total:Disk"].NextValue(), 2, MidpointRounding.AwayFromZero)}%";
                        // Read once per refresh and used as the divisor for every row; for
                        // example, a process reading 50 against a total of 400 shows 12.50%.
                        float _total_CPU = counter["_Total:CPU(P)"].NextValue();
                        float _total_Memory = counter["_Total:Memory(P)"].NextValue(); ;
                        /*
                         * asm300ope
                         */
                        ResourceDataList[0].CPU = $"{Math.Round(counter["asm300ope:CPU"].NextValue() / _total_CPU * 100, 2, MidpointRounding.AwayFromZero):0.00}%";
                        ResourceDataList[0].Memory = $"{Math.Round((counter["asm300ope:Memory"].NextValue() / _total_Memory * 100), 2, MidpointRounding.AwayFromZero):0.00}%";
                        // Converts bytes per second to MB/s: 3,145,728 becomes 3.00MB/s.
                        ResourceDataList[0].Disk = $"{Math.Round(counter["asm300ope:Disk"].NextValue() / 1024 / 1024, 2, MidpointRounding.AwayFromZero):0.00}MB/s";
                        /*
                         * liveIP
                         */
                        ResourceDataList[1].CPU = $"{Math.Round(counter.Where(c => Regex.IsMatch(c.Key, @"asm300liveIP.*:CPU")).Sum(c => c.Value.NextValue()) / _total_CPU * 100, 2, MidpointRounding.AwayFromZero):0.00}%";
                        ResourceDataList[1].Memory = $"{Math.Round(counter.Where(c => Regex.IsMatch(c.Key, @"asm300liveIP.*:Memory")).Sum(c => c.Value.NextValue()) / _total_Memory * 100, 2, MidpointRounding.AwayFromZero):0.00}%";
                        ResourceDataList[1].Disk = $"{Math.Round(counter.Where(c => Regex.IsMatch(c.Key, @"asm300liveIP.*:Disk")).Sum(c => c.Value.NextValue()) / 1024 / 1024, 2, MidpointRounding.AwayFromZero):0.00}MB/s";
                        /*
                         * others
                         */
                        foreach (var item in counter.Where(c => Regex.IsMatch(c.Key, @"ASM300RunPlugin.*:ID")))
                        {
                            // Finds the row whose Id equals the instance's current process ID;
                            // plug-in instances without a row (no named tab) are skipped.
                            var model = ResourceDataList.FirstOrDefault(d => (d.Id == item.Value.NextValue()));
                            if (model != null)
                            {
                                // Cuts the key at ":" to get the instance name, so
                                // "ASM300RunPlugin#2:ID" gives "ASM300RunPlugin#2".
                                string instance = Regex.Replace(item.Key, @":.*", "");
                                model.CPU = $"{Math.Round(counter[$"{instance}:CPU"].NextValue() / _total_CPU * 100, 2, MidpointRounding.AwayFromZero):0.00}%";
                                model.Memory = $"{Math.Round(counter[$"{instance}:Memory"].NextValue() / _total_Memory * 100, 2, MidpointRounding.AwayFromZero):0.00}%";
                                model.Disk = $"{Math.Round(counter[$"{instance}:Disk"].NextValue() / 1024 / 1024, 2, MidpointRounding.AwayFromZero):0.00}MB/s";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("ResourceWather", APLog.LogLevel.ERROR, $"Refresh() Exception: {ex}");
                    }
                    APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Refresh() End");
                }
            }

            private void Clear()
            {
                // Disposeの重複を避けるためlockで排他を取る
                APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Clear() Start");
                // The lock covers only the release of timer and counters; the model resets after
                // it run outside the lock.
                lock (_lock)
                {
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Dispose();
                        timer = null;
                    }
                    if (counter != null)
                    {
                        foreach (KeyValuePair<string, PerformanceCounter> item in counter)
                        {
                            item.Value.Dispose();
                        }
                        counter.Clear();
                        counter = null;
                    }
                }
                Total.CPU = "-.--%";
                Total.Memory = "-.--%";
                // Total disk is a percentage of disk time, so its placeholder uses % rather than
                // MB/s.
                Total.Disk = "-.--%";
                ResourceDataList.Clear();
                APLog.Print("ResourceWather", APLog.LogLevel.INFO, "Clear() End");
            }

            /// <summary>
            /// Process.GetProcessById throws ArgumentException when no process with that ID is
            /// running, and that is read as exited.
            /// </summary>
            private bool HasExited(int Id)
            {
                try
                {
                    Process.GetProcessById(Id);
                }
                catch (ArgumentException)
                {
                    return true;
                }
                return false;
            }

            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// disposed is set before Clear, so the setup task, which checks it under the lock,
            /// discards any counters it creates later; repeated calls do nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    disposed = true;
                    Clear();
                }
            }
        }
    }
}
