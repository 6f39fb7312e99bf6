/*
 * Manages .NET Remoting objects listed in remoteobjects.xml and waits for Windows services listed
 * in services.xml. A lazily created singleton loads each remote_object entry into a table keyed by
 * name. GetRemoteObjectClient builds and caches a TCP proxy to localhost on the configured port.
 * RegisterRemoteObject publishes the configured class as a singleton well-known service on its own
 * TCP channel in the server process. The static wait methods read services.xml and poll each
 * service with ServiceController until it is running, or for SQL services until a test query
 * succeeds, or until a configured timeout. Most per-name lookups go through GetRemoteObjectData,
 * which throws for null or unknown names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Collections.ObjectModel;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;


using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.APLogLib;

using System.ServiceProcess;
using System.Diagnostics;
using System.Threading;

namespace Lorvolin.Bus.Asx.FW.RemoteObjects
{
    /// <summary>
    /// リモートオブジェクトクラス
    /// </summary>
    public class RemoteObjectManager
    {
        /// <summary>
        /// The path is built once, when the type is first initialized.
        /// </summary>
        private static string _fileName = ConstantManager.GetApplicationXmlPath() + @"\remoteobjects.xml";

        /// <summary>
        /// Lock object used only by Instance to guard creation of the singleton.
        /// </summary>
        private static object _syncRoot = new Object();

        /// <summary>
        /// Names already published as servers in this process. It stops a second call from
        /// registering the same channel and service type again.
        /// </summary>
        private List<String> _remoteObjectServerNames = new List<string>();

        /// <summary>
        /// Holds the last loaded document. Load reads elements from a clone of it.
        /// </summary>
        private XmlDocument _reader;

        /// <summary>
        /// Keyed by each element's name attribute. This is the same name used as the URI path in
        /// client URLs and as the server object URI.
        /// </summary>
        private Dictionary<String, RemoteObjectData> _remoteObjectData;

        /// <summary>
        /// Per-name proxy cache. It is not locked and is not cleared by Load.
        /// </summary>
        private Dictionary<String, Object> _remoteObjectClient = new Dictionary<string, object>();

        private static RemoteObjectManager _remoteObjectManager;


        /// <summary>
        /// Immutable record of one remote_object element's attributes.
        /// </summary>
        class RemoteObjectData
        {
            private String _assemblyName;
            private String _className;
            private int _portNo;
            private String _processName;
            private String _mutexName;

            public RemoteObjectData(String assemblyName,
                                    String className,
                                    int portNo,
                                    String processName,
                                    String mutexName)
            {
                this._assemblyName = assemblyName;
                this._className = className;
                this._portNo = portNo;
                this._processName = processName;
                this._mutexName = mutexName;
            }

            public String AssemblyName
            {
                get { return this._assemblyName; }
            }

            public String ClassName
            {
                get { return this._className; }
            }

            public int PortNo
            {
                get { return this._portNo; }
            }

            public String ProcessName
            {
                get { return this._processName; }
            }

            public String MutexName
            {
                get { return this._mutexName; }
            }
        }


        // コンストラクタ
        private RemoteObjectManager()
        {
            // The configuration is loaded immediately, so a missing or malformed file makes the
            // first Instance access throw.
            this.Load();
        }


        // ロード
        public void Load()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "RemoteObjectManager.Load()");

            // Load rebuilds the table from scratch. Calling it again replaces the entries, but
            // proxies cached in _remoteObjectClient are kept.
            this._remoteObjectData = new Dictionary<string, RemoteObjectData>();
            this._reader = new XmlDocument();
            this._reader.Load(_fileName);
            // GetElementsByTagName returns every remote_object element at any depth, in document
            // order.
            XmlNodeList targetList = ((XmlDocument)this._reader.Clone()).GetElementsByTagName("remote_object");
            for (int i = 0; i < targetList.Count; i++)
            {
                XmlElement targetElement = (XmlElement)targetList.Item(i);
                String name = targetElement.GetAttribute("name");
                String assembly = targetElement.GetAttribute("assembly");
                String className = targetElement.GetAttribute("class");
                // GetAttribute returns an empty string for a missing attribute, so a missing or
                // non-numeric port makes int.Parse throw. Load then stops with the table only
                // partly filled.
                int port = int.Parse(targetElement.GetAttribute("port"));
                String processName = targetElement.GetAttribute("process_name");
                String mutexName = targetElement.GetAttribute("mutex_name");

                // Dictionary.Add throws on a duplicate name, which also stops the load part way.
                this._remoteObjectData.Add(name, new RemoteObjectData(assembly, className, port, processName, mutexName));
            }
        }


        // インスタンス取得
        public static RemoteObjectManager Instance
        {
            get
            {
                // Double-checked locking: the common path returns without taking the lock, and the
                // second check stops two threads that both saw null from creating two instances.
                if (_remoteObjectManager == null)
                {
                    lock (_syncRoot)
                    {
                        if (_remoteObjectManager == null)
                        {
                            _remoteObjectManager = new RemoteObjectManager();
                        }
                    }
                }
                return _remoteObjectManager;
            }
        }


        // リモートオブジェクトクライアント取得
        public Object GetRemoteObjectClient(String remoteObjectName)
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "RemoteObjectManager.GetRemoteObjectClient()");

            // 既に生成されているかチェック
            if (this._remoteObjectClient.ContainsKey(remoteObjectName))
            {
                return (this._remoteObjectClient[remoteObjectName]);
            }

            // Throws for an unknown name before any channel or assembly work is done.
            RemoteObjectData remoteObjectData = this.GetRemoteObjectData(remoteObjectName);

            // .NetRemotingにチャネルを登録
            bool channelIsRegistered = false;
            // Any registered TcpChannel counts, including server channels added by
            // RegisterRemoteObject. The parameterless client channel is therefore added at most
            // once per process; a second channel with the default name would be rejected by
            // ChannelServices.
            for (int i = 0; i < ChannelServices.RegisteredChannels.Length; i++)
            {
                if (ChannelServices.RegisteredChannels[i].GetType() == typeof(TcpChannel))
                {
                    channelIsRegistered = true;
                    break;
                }
            }
            if (!channelIsRegistered)
                ChannelServices.RegisterChannel(new TcpChannel(), false);


            // Loads the configured assembly from the assembly folder and resolves the class from
            // its first module. Because throwOnError is true, a missing class throws
            // TypeLoadException instead of returning null.
            Type type = Assembly.LoadFrom(ConstantManager.GetAssemblyPath() + @"\" + remoteObjectData.AssemblyName).GetModules()[0].GetType(remoteObjectData.ClassName, true);
            String url = string.Format("tcp://localhost:{0}/{1}", remoteObjectData.PortNo, remoteObjectName);
            // Activator.GetObject only builds a proxy. Connection failures appear on the first
            // call through it, not here.
            object client = Activator.GetObject(type, url);
            // Add throws if two threads race to create the same name, because the cache is not
            // locked.
            this._remoteObjectClient.Add(remoteObjectName, client);
            return (client);
        }


        // Mutex取得
        public String GetRemoteMutexName(String remoteObjectName)
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "RemoteObjectManager.GetRemoteMutexName()");
            // An unknown name yields an empty string instead of the exception that
            // GetRemoteObjectData would raise.
            if (this._remoteObjectData.ContainsKey(remoteObjectName))
            {
                return (this.GetRemoteObjectData(remoteObjectName).MutexName);
            }
            return ("");
        }


        // リモートクライアントオブジェクトの有効性チェック
        public Boolean CheckRemoteObjectClient(String remoteObjectName)
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "RemoteObjectManager.CheckRemoteObjectClient()");

            // そもそもオブジェクトが生きているかチェック
            RemoteObjectData remoteObjectData = this.GetRemoteObjectData(remoteObjectName);

            // プロセス名が定義されていなければチェックしない 未定義の場合はnull
            if (String.IsNullOrEmpty(remoteObjectData.ProcessName))
            {
                // A missing process_name attribute reads as an empty string, so the object is
                // treated as always available.
                return (true); // 一律使用可能となる
            }

            // プロセス名をベースにチェック リモートオブジェクトのコンフィグにプロセス名を定義
            Process[] processbyname = Process.GetProcessesByName(remoteObjectData.ProcessName);
            return (processbyname.Length != 0);
        }


        // リモートオブジェクトサーバ登録
        public void RegisterRemoteObject(String remoteObjectName)
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "RemoteObjectManager.RegisterRemoteObject()");
            // Validates the name first, so an unknown name throws even when it was already
            // registered.
            RemoteObjectData remoteObjectData = this.GetRemoteObjectData(remoteObjectName);

            // まだ登録されていないリモートオブジェクトの場合
            if (!this._remoteObjectServerNames.Contains(remoteObjectName))
            {
                // .NetRemotingにチャネルを登録
                Type type = InstanceCreator.GetTypeFromName(ConstantManager.GetAssemblyPath() + @"\" + remoteObjectData.AssemblyName, remoteObjectData.ClassName);
                IDictionary channelProperties = new Hashtable();
                channelProperties["port"] = remoteObjectData.PortNo;
                channelProperties["name"] = remoteObjectName;
                // With rejectRemoteRequests set, the channel accepts only connections from the
                // local machine, which matches the localhost URL clients build.
                channelProperties["rejectRemoteRequests"] = true;
                // The channel is named after the remote object, so each object gets its own
                // channel and port.
                ChannelServices.RegisterChannel(new TcpChannel(channelProperties, null, null), false);
        
                // オブジェクトの登録
                RemotingConfiguration.RegisterWellKnownServiceType(type, remoteObjectName, WellKnownObjectMode.Singleton);

                // 使用済みリモートオブジェクトサーバ名一覧に登録
                this._remoteObjectServerNames.Add(remoteObjectName);
            }
        }


        // MI_デーモンサービス起動待機
        public static void WaitUntilStartingService()
        {
            APLog.Print("TRACE", APLog.LogLevel.PRGFLOW, "RemoteObjectManager.WaitUntilStartingService()");
            // Waits for every service and every depended_on entry in services.xml, with
            // dependencies first.
            WaitServices(MakeServiceNameList());
        }


        // サービス起動待機
        public static void WaitUntilStartingDependedOnService(String name)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), "Start");
            
            // Only the dependencies of the named service are collected and waited on, not the
            // service itself.
            Collection<string> dependedOns = new Collection<string>();
            String fileName = ConstantManager.GetApplicationXmlPath() + @"\services.xml";
            XmlDocument reader = new XmlDocument();
            reader.Load(fileName);
            XmlNodeList targetList = reader.GetElementsByTagName("service");
            for(int i=0; i<targetList.Count; i++){
                XmlElement targetElement = (XmlElement)targetList.Item(i);
                String serviceName = targetElement.GetAttribute("name");

                // The comparison is case-sensitive. If no service matches, the list stays empty
                // and WaitServices returns at once. A null name throws here, outside any catch.
                if (name.Equals(serviceName))
                {
                    XmlNodeList dependedList = targetElement.GetElementsByTagName("depended_on");
                    for (int j = 0; j < dependedList.Count; j++)
                    {
                        String dependedOnName = ((XmlElement)(XmlElement)dependedList.Item(j)).GetAttribute("value");
                        if (!dependedOns.Contains(dependedOnName))
                        {
                            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), "dependedOns.Add(" + dependedOnName + ")");
                            dependedOns.Add(dependedOnName);
                        }
                    }
                }
            }
            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), "call WaitServices");
            WaitServices(dependedOns);
            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), "End");
        }


        // サービス起動チェック処理
        private static void WaitServices(Collection<string> serviceNames)
        {

            // 設定情報取得
            Int32 sleepTime = ConstantManager.Instance.GetAsInt("ServiceStartCheck_Interval");
            Int32 timeOut = ConstantManager.Instance.GetAsInt("ServiceStartCheck_TimeOut");

            MethodBase method = MethodBase.GetCurrentMethod();
            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), string.Format("Start sleeptime:{0}, timeOut:{1}", sleepTime, timeOut));

            try
            {

                // Once any service times out or reports an unexpected status, this flag ends both
                // loops. The remaining services are skipped, and the method returns normally.
                Boolean isNotstarted = false;
                for (int i = 0; i < serviceNames.Count && !isNotstarted; i++)
                {

                    string serviceName = serviceNames[i];

                    Boolean isStarted = false;
                    // The timeout budget is per service and restarts at zero for each one. For
                    // example, with interval 500 and timeout 2000, a service stuck in StartPending
                    // is checked five times with four sleeps before the wait gives up.
                    Int32 timeCount = 0;
                    while (!isStarted && !isNotstarted)
                    {

                        // A new controller on each pass makes Status read the current state. An
                        // unknown service name makes Status throw, which the outer catch logs as
                        // FATAL, ending all waiting.
                        using (ServiceController mi_service = new ServiceController(serviceName))
                        {

                            ServiceControllerStatus status = mi_service.Status;
                            APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), string.Format("起動待ちサービス名:{0},ステータス:{1}", serviceName, status));

                            // Stopped is treated like StartPending, so a stopped service is waited
                            // on until the timeout instead of failing at once.
                            if (status == ServiceControllerStatus.Stopped ||		// 停止中
                                status == ServiceControllerStatus.StartPending)
                            {							// 起動処理中

                                // タイムアウトしてなければスリープして再チェック
                                if (timeCount >= timeOut)
                                {
                                    isNotstarted = true;
                                }
                                else
                                {
                                    Thread.Sleep(sleepTime);
                                    timeCount += sleepTime;
                                }
                            }
                            else if (status == ServiceControllerStatus.Running)
                            {
                                // RUN状態  作業続行

                                if (serviceName.IndexOf("MSSQL") >= 0)
                                {
                                    try
                                    {
                                        DBConnection conn = new DBConnection();
                                        conn.SqlConnection();
                                        conn.ExecCommand("SELECT 'START'");
                                        conn.Disconnect();
                                        conn.Dispose();

                                        isStarted = true;
                                    }
                                    catch (System.Data.SqlClient.SqlException exSql)
                                    {
                                        // CPU負荷が一定に達するとAPサーバ起動時にSockExceptionが出力される不具合があるのでチェック処理追加
                                        // 不具合自体は WinSql2000 SP3 でパッチが提供されており、パッチ提供当時は当社製品では未サポートでした。
                                        // SQLServerError10061 を検知したらSPを適用してください。
                                        APLog.Print("WaitServices", APLog.LogLevel.PRGFLOW, exSql.ToString());

                                        // タイムアウトしてなければスリープ後に再確認
                                        if (timeCount >= timeOut)
                                        {
                                            isNotstarted = true;
                                        }
                                        else
                                        {
                                            Thread.Sleep(sleepTime);
                                            timeCount += sleepTime;
                                        }
                                        // Goes straight to the next status check, drawing on the
                                        // same timeout budget as the status polling.
                                        continue;
                                    }
                                }
                                else
                                {
                                    //pass
                                    isStarted = true;
                                }
                            }
                            else
                            { // ステータスがへんぴょー
                                // Paused and pending-pause, pending-continue or pending-stop
                                // states end the wait at once.
                                isNotstarted = true;
                            }
                        }
                    }
                }

                APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)(-1), "End");

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers continue as if the wait had
                // finished.
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.FATAL, e.Message);
            }

        }


        // サービス名称リストの生成
        private static Collection<string> MakeServiceNameList()
        {
            // Dependencies are gathered first and the services themselves are appended afterwards,
            // so WaitServices checks dependencies before dependents. For example, if A depends on
            // B and B lists nothing, the result is [B, A].
            Collection<string> serviceList = new Collection<string>();
            Collection<string> dependedOnList = new Collection<string>();

            // サービスXMLファイル読み込み
            String fileName = ConstantManager.GetApplicationXmlPath() + @"\services.xml";
            XmlDocument reader = new XmlDocument();
            reader.Load(fileName);
            XmlNodeList targetList = reader.GetElementsByTagName("service");

            // サービスXML定義からのサービス名リスト取得
            for (int i = 0; i < targetList.Count; i++)
            {
                XmlElement targetElement = (XmlElement)targetList.Item(i);
                String serviceName = targetElement.GetAttribute("name");
                if (!serviceList.Contains(serviceName))
                {
                    serviceList.Add(serviceName);
                }

                // 依存先のサービスリスト取得
                XmlNodeList dependedList = targetElement.GetElementsByTagName("depended_on");
                for (int j = 0; j < dependedList.Count; j++)
                {
                    String dependedOnName = ((XmlElement)(XmlElement)dependedList.Item(j)).GetAttribute("value");
                    if (!dependedOnList.Contains(dependedOnName))
                    {
                        dependedOnList.Add(dependedOnName);
                    }
                }
            }

            // サービスXML定義内に依存先の定義がもし無ければ追加
            for (int i = 0; i < serviceList.Count; i++)
            {
                if (!dependedOnList.Contains(serviceList[i]))
                {
                    dependedOnList.Add(serviceList[i]);
                }
            }

            return (dependedOnList);
        }


        // リモートオブジェクトクライアントデータ取得
        private RemoteObjectData GetRemoteObjectData(String remoteObjectName)
        {
            // Throws instead of returning null, so callers can use the result without a null
            // check.
            if (remoteObjectName == null)
            {
                throw new ArgumentNullException("remoteObjectName");
            }
            if (!this._remoteObjectData.ContainsKey(remoteObjectName))
            {
                throw new ArgumentException("リモートオブジェクト名:" + remoteObjectName + "はリモートオブジェクト設定xmlに登録されていない");
            }
            return (this._remoteObjectData[remoteObjectName]);
        }


    }
}
