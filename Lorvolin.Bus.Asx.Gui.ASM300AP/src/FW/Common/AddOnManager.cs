/*
 * Singleton that scans the Plugin folder beside the executing assembly for plugin DLLs and keeps
 * their details in parallel lists. Index i of Name, DisplayName, PathData, Dll, SDKVersion,
 * NoSettings, ExternalCGIs and the private vendor, GUID and version lists all describe the same
 * plugin. Each DLL is loaded inside a separate AppDomain by PluginReader, and only a string array
 * comes back, which Load unpacks. The first Instance access runs Load. Later Load calls rebuild
 * every list, and UnLoadAppDomain unloads the sandbox so the DLL files are released. Lookups by
 * plugin name go through Name.IndexOf.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// アドオン（プラグイン）管理
    /// インストール先の Plugin フォルダにあるプラグインdllを別アプリケーションドメイン（サンドボックス）で読み、
    /// 名前（ベンダー名_プラグイン名）、表示名、アイコン、外部CGI等を同じ並びのリストで持つ。
    /// </summary>
    public class AddOnManager
    {
        /// <summary> プラグインフォルダ名（インストール先の下） </summary>
        private const string PLUGIN_FOLDER = "Plugin";

        /// <summary>
        /// Created lazily under _instanceLock in Instance.
        /// </summary>
        private static AddOnManager _instance;
        private static readonly object _instanceLock = new object();

        /// <summary> プラグイン情報を読むサンドボックス </summary>
        private AppDomain _sandbox;

        /// <summary>
        /// _vendor, _guid and _version stay index-aligned with Name. _subPlugin is not aligned: it
        /// holds vendor_subname entries from all plugins together.
        /// </summary>
        private List<string> _vendor = new List<string>();
        private List<string> _guid = new List<string>();
        private List<string> _version = new List<string>();
        private List<string> _subPlugin = new List<string>();

        /// <summary> プラグイン名（ベンダー名_プラグイン名） </summary>
        public List<string> Name { get; private set; } = new List<string>();

        /// <summary> 表示名 </summary>
        public List<string> DisplayName { get; private set; } = new List<string>();

        /// <summary> アイコンPathデータ </summary>
        public List<string> PathData { get; private set; } = new List<string>();

        /// <summary> プラグインdllのパス </summary>
        public List<string> Dll { get; private set; } = new List<string>();

        /// <summary> SDKバージョン（1:IASM300Plugin、2:IASM300Plugin2、3:IASM300Plugin3） </summary>
        public List<int> SDKVersion { get; private set; } = new List<int>();

        /// <summary> 設定メニューを持たないか </summary>
        public List<bool> NoSettings { get; private set; } = new List<bool>();

        /// <summary> 使用する外部CGI </summary>
        public List<string[]> ExternalCGIs { get; private set; } = new List<string[]>();

        /// <summary>
        /// インスタンス（初回にプラグイン情報を読む）
        /// </summary>
        public static AddOnManager Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new AddOnManager();
                        // Load runs inside the lock, so callers that arrive at the same time on
                        // first use wait for the scan and then get a filled instance.
                        _instance.Load();
                    }
                    return _instance;
                }
            }
        }

        private AddOnManager()
        {
        }

        /// <summary>
        /// プラグイン機能が使えるか（プラグインのライセンスがあるか）
        /// </summary>
        public static bool IsAvailablePluginFunction()
        {
            // Depends only on the licence option list, not on whether any plugin was found.
            return ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Plugin);
        }

        /// <summary>
        /// プラグイン情報を読み直す
        /// </summary>
        public void Load()
        {
            // New list objects replace the old ones instead of being cleared, so code that holds
            // an earlier list keeps its old contents.
            Name = new List<string>();
            DisplayName = new List<string>();
            PathData = new List<string>();
            Dll = new List<string>();
            SDKVersion = new List<int>();
            NoSettings = new List<bool>();
            ExternalCGIs = new List<string[]>();
            _vendor = new List<string>();
            _guid = new List<string>();
            _version = new List<string>();
            _subPlugin = new List<string>();

            // The folder is resolved from the executing assembly's location: D:\Tool\main.exe
            // gives D:\Tool\Plugin.
            string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), PLUGIN_FOLDER);
            if (!Directory.Exists(folder))
            {
                // With no folder, every list stays empty and no sandbox is created.
                return;
            }

            try
            {
                // The sandbox is created once and reused by later Load calls until UnLoadAppDomain
                // clears it.
                if (_sandbox == null)
                {
                    // Copying the current domain's setup gives the sandbox this application's base
                    // directory, so it can find the assembly that holds PluginReader.
                    _sandbox = AppDomain.CreateDomain("AddOnSandbox", null, AppDomain.CurrentDomain.SetupInformation);
                }
                // The reader lives in the sandbox and is reached through a proxy, so the
                // assemblies it loads stay in the sandbox and not in the main domain.
                PluginReader reader = (PluginReader)_sandbox.CreateInstanceAndUnwrap(typeof(PluginReader).Assembly.FullName, typeof(PluginReader).FullName);

                // Subfolders are searched too, so every DLL below Plugin, including libraries that
                // plugins use, is passed to the reader.
                foreach (string dll in Directory.GetFiles(folder, "*.dll", SearchOption.AllDirectories))
                {
                    string[] info = reader.Read(dll);
                    // Null means no plugin class was found or reading failed, and the DLL is
                    // skipped.
                    if (info == null)
                    {
                        continue;
                    }
                    // The key is vendor, underscore, plugin name: vendor VendorA and name Cam give
                    // VendorA_Cam.
                    string name = info[1] + "_" + info[0];
                    // A later DLL with the same key is skipped, so the first one enumerated keeps
                    // the slot.
                    if (Name.Contains(name))
                    {
                        continue;
                    }
                    Name.Add(name);
                    _vendor.Add(info[1]);
                    DisplayName.Add(info[2]);
                    PathData.Add(info[3]);
                    _guid.Add(info[4]);
                    // The reader returns an array only for versions 1, 2 or 3, so this text always
                    // parses.
                    SDKVersion.Add(int.Parse(info[5]));
                    // The reader writes the flag with bool.ToString, so comparing with TrueString
                    // turns it back into a bool.
                    NoSettings.Add(info[6] == bool.TrueString);
                    // CGI names come back joined by newlines. An empty string gives an empty
                    // array, not an array with one empty entry.
                    ExternalCGIs.Add(string.IsNullOrEmpty(info[7]) ? new string[0] : info[7].Split('\n'));
                    Dll.Add(dll);
                    // ProductVersion is read from the file's version resource in this domain,
                    // without loading the assembly here.
                    _version.Add(FileVersionInfo.GetVersionInfo(dll).ProductVersion);
                    if (!string.IsNullOrEmpty(info[8]))
                    {
                        // サブプラグインはベンダー名_プラグイン名で持つ
                        _subPlugin.AddRange(info[8].Split('\n').Select(sub => info[1] + "_" + sub));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the scan. Plugins already added stay in the lists, and the
                // remaining DLLs are not read.
                APLog.Print("AddOnManager", APLog.LogLevel.ERROR, "Load() ex=" + ex.Message);
            }
        }

        /// <summary>
        /// サンドボックスを解放する（プラグインdllを開放する）
        /// </summary>
        public void UnLoadAppDomain()
        {
            if (_sandbox != null)
            {
                // Unloading releases the DLLs held by the sandbox, and the next Load creates a new
                // one. The lists keep their current values.
                AppDomain.Unload(_sandbox);
                _sandbox = null;
            }
        }

        /// <summary>
        /// ベンダー名を取得
        /// </summary>
        public string GetVendor(string name)
        {
            // An unknown name gives an empty string instead of an exception; GetVersion and
            // GetGuid work the same way.
            int index = Name.IndexOf(name);
            return (index < 0) ? string.Empty : _vendor[index];
        }

        /// <summary>
        /// バージョンを取得
        /// </summary>
        public string GetVersion(string name)
        {
            int index = Name.IndexOf(name);
            return (index < 0) ? string.Empty : _version[index];
        }

        /// <summary>
        /// 製品コード（アンインストールに使うGUID）を取得
        /// </summary>
        public string GetGuid(string name)
        {
            int index = Name.IndexOf(name);
            return (index < 0) ? string.Empty : _guid[index];
        }

        /// <summary>
        /// 他のプラグインから起動されるサブプラグインか
        /// </summary>
        public bool isSubPlugin(string name)
        {
            if (_subPlugin.Contains(name))
            {
                return true;
            }
            // SDK3はサブプラグインを製品コードで持つ
            int index = Name.IndexOf(name);
            // Otherwise the plugin's vendor_GUID is checked. For example, a plugin from VendorA
            // with product code G1 counts as a sub plugin when another VendorA plugin listed G1.
            return (index >= 0) && _subPlugin.Contains(_vendor[index] + "_" + _guid[index]);
        }

        /// <summary>
        /// サンドボックスでプラグインdllを読み、プラグインのインターフェースの値を返す
        /// </summary>
        private class PluginReader : MarshalByRefObject
        {
            /// <summary>
            /// プラグイン情報を読む
            /// </summary>
            /// <returns>[名称, ベンダー名, 表示名, アイコン, 製品コード, SDKバージョン, 設定なし, 外部CGI, サブプラグイン]（プラグインでなければnull）</returns>
            public string[] Read(string dll)
            {
                try
                {
                    // LoadFrom runs inside the sandbox, so this assembly is released only when the
                    // sandbox is unloaded.
                    Assembly asm = Assembly.LoadFrom(dll);
                    foreach (Type t in asm.GetTypes())
                    {
                        // Only public, non-abstract classes are checked as plugin entry types.
                        if (!t.IsClass || !t.IsPublic || t.IsAbstract)
                        {
                            continue;
                        }
                        // Interfaces are matched by simple name only, without namespace.
                        string[] ifs = t.GetInterfaces().Select(i => i.Name).ToArray();
                        // The highest version wins: a class that implements both IASM300Plugin2
                        // and IASM300Plugin counts as version 2.
                        int sdkVersion = ifs.Contains("IASM300Plugin3") ? 3 : ifs.Contains("IASM300Plugin2") ? 2 : ifs.Contains("IASM300Plugin") ? 1 : 0;
                        if (sdkVersion == 0)
                        {
                            continue;
                        }
                        // The class is created with its parameterless constructor so its
                        // properties can be read, and the first matching class in the DLL is the
                        // one returned.
                        object plugin = Activator.CreateInstance(t);
                        // Properties are looked up by name through reflection, and a missing
                        // property gives null instead of an exception.
                        Func<string, object> get = (prop) => t.GetProperty(prop)?.GetValue(plugin);
                        // Version 2 lists sub plugins by name, version 3 by product code, and
                        // version 1 has none.
                        string[] subPlugins = (string[])((sdkVersion == 2) ? get("SubPlugins") : (sdkVersion == 3) ? get("SubProductCodes") : null);
                        string[] externalCGIs = (string[])get("ExternalCGIs");
                        // The field order must match the indexes Load reads: 0 name, 1 vendor, 2
                        // display name, 3 icon data, 4 product code, 5 version, 6 no settings, 7
                        // CGIs, 8 sub plugins. Only version 2 takes the icon from IconPathData and
                        // reads NoSettings; the others use Data and false.
                        return new string[]
                        {
                            (string)get("Name"),
                            (string)get("VendorName"),
                            (string)get("DisplayName"),
                            (string)get((sdkVersion == 2) ? "IconPathData" : "Data"),
                            (string)get("ProductCode"),
                            sdkVersion.ToString(),
                            (sdkVersion == 2 && (bool)get("NoSettings")).ToString(),
                            (externalCGIs == null) ? string.Empty : string.Join("\n", externalCGIs),
                            (subPlugins == null) ? string.Empty : string.Join("\n", subPlugins),
                        };
                    }
                }
                catch (Exception)
                {
                    // プラグインでないdll（プラグインが使うライブラリ等）
                }
                // Reached when no class implements a plugin interface or when any step threw.
                return null;
            }
        }
    }
}
