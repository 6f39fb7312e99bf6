/*
 * Reads the service list from services.xml, builds one executor per service and runs them as
 * Windows services. The single instance is created on first access to Instance and loads the file
 * in its constructor. It keeps three dictionaries keyed by service name: executors, display names
 * and dependency lists. Main registers logging handlers for unhandled exceptions, registers a
 * remote object, links that object's initialization request to the SyteTix executor, then hands
 * ServiceBase.Run one AsServiceBase per executor. AsServiceInstaller reads the same dictionaries
 * at install time, so both see the same names and dependencies.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Services;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Logic.AsServices;

namespace Lorvolin.Bus.Asx.Service
{

    /// <summary>
    /// サービス管理
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// Built once, when the type is first used, from the application XML folder plus the fixed
        /// file name.
        /// </summary>
        private static string _fileName = ConstantManager.GetApplicationXmlPath() + "\\services.xml";//services.xmlへのフルパス

        private XmlDocument _reader;

        //サービス情報
        private Dictionary<string, IServiceExecutor> _serviceExecutors;
        /// <summary>
        /// Display names and dependency lists share the executor dictionary's keys; Load fills all
        /// three in the same loop.
        /// </summary>
        private Dictionary<string, String> _displayNames;
        private Dictionary<string, String[]> _dependedOns;

        private static ServiceManager _serviceManager;
        private static object _syncRoot = new Object();

        /// <summary>
        /// サービスを実行します。
        /// </summary>
        private static void Main()
        {
            MethodBase thisMethod = MethodBase.GetCurrentMethod();
            APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Trace, "Start");
            try
            {
                // メインメッセージスレッドで発生した未処理例外の追加ハンドラを登録する
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // Registered before any other work so that an exception escaping on any thread of
                // the domain is still written to the application log; the handler only logs, and
                // the runtime still ends the process.
                Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

                // NotifyServer.exeからも使用するリモートオブジェクトを登録
                RemoteObjectManager.Instance.RegisterRemoteObject("ServiceRemoteObject");
                // 運用クライアントからの警報受信サービス初期化依頼をSyteTixへ渡す
                ServiceRemoteObject.InitializeSyteTixRemote += () => Instance.GetServiceExecutor("SyteTix").Initialize(null);

                // Blocks while the services run. The SyteTix initialization request registered
                // above looks up the executor by name at the time it fires, and throws
                // ArgumentException if no service of that name was configured.
                ServiceBase.Run(Instance.GetServicesToRun());
            }
            catch (Exception ex)
            {
                APLog.Print(thisMethod.ReflectedType.Name + "." + thisMethod.Name, APLog.LogLevel.Error, "e=" + ex.Message);
            }
        }

        /// <summary>
        /// メインメッセージスレッドで発生した未処理例外の追加ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // アプリケーションログへ出力(ASMServiceManager)
            Exception ex = e.Exception as Exception;
            // Logs the full exception text, or an empty message when no exception object is
            // present.
            if (ex != null)
            {
                APLog.Print("ServiceManager.Main() Application_ThreadException", APLog.LogLevel.Error, ex.ToString());
            }
            else
            {
                APLog.Print("ServiceManager.Main() Application_ThreadException", APLog.LogLevel.Error, "");
            }
        }

        /// <summary>
        /// メインスレッドで発生した未処理例外の追加ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // アプリケーションログへ出力(ASMServiceManager)
            Exception ex = e.ExceptionObject as Exception;
            // ExceptionObject is typed as object and need not be an Exception; in that case an
            // empty message is logged.
            if (ex != null)
            {
                APLog.Print("ServiceManager.Main() Application_UnhandledException", APLog.LogLevel.Error, ex.ToString());
            }
            else
            {
                APLog.Print("ServiceManager.Main() Application_UnhandledException", APLog.LogLevel.Error, "");
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ServiceManager()
        {
            // Because loading happens in the constructor, any error reading services.xml or
            // creating an executor propagates out of the Instance getter.
            Load();
        }

        /// <summary>
        /// 設定ファイルのcofigを読み込みます。
        /// </summary>
        public void Load()
        {
            // Fresh dictionaries are created on every call, so calling Load again replaces all
            // service data and builds new executor instances; AsServiceBase objects already
            // created keep the executors they were given.
            _serviceExecutors = new Dictionary<string, IServiceExecutor>();
            _displayNames = new Dictionary<string, string>();
            _dependedOns = new Dictionary<string, string[]>();

            _reader = new XmlDocument();
            _reader.Load(_fileName);
            // GetElementsByTagName matches service elements at any depth in the document.
            XmlNodeList list = ((XmlDocument)(_reader.Clone())).GetElementsByTagName("service");

            for (int i = 0; i < list.Count; i++)
            {
                XmlElement serviceElement = (XmlElement)list.Item(i);
                // サービス情報を初期化
                //（サービス名、アセンブリー、クラス、表示名）
                string serviceName = serviceElement.GetAttribute("name");
                string assembly = serviceElement.GetAttribute("assembly");
                string className = serviceElement.GetAttribute("class");
                string displayName = serviceElement.GetAttribute("display_name");

                // The executor class is loaded from the named assembly in the assembly folder and
                // constructed with the service name as its only argument, so each class needs a
                // constructor taking one string.
                IServiceExecutor executor =
                    (IServiceExecutor)InstanceCreator.FromName(
                    ConstantManager.GetAssemblyPath() + "\\" + assembly, className, new Type[] { typeof(String) }, new object[] { serviceName });

                // Add throws on a duplicate service name, which aborts Load and leaves the
                // dictionaries partly filled.
                _serviceExecutors.Add(serviceName, executor);
                _displayNames.Add(serviceName, displayName);
                // Collects depended_on elements anywhere under this service element; each
                // contributes its value attribute in document order.
                XmlNodeList dependedOnList = serviceElement.GetElementsByTagName("depended_on");
                List<string> dependedOns = new List<string>();
                for (int j = 0; j < dependedOnList.Count; j++)
                {
                    XmlElement dependedOnElement = (XmlElement)dependedOnList.Item(j);
                    //依存サービスを依存関係にブラスして
                    dependedOns.Add(dependedOnElement.GetAttribute("value"));
                }
                //新規ディクショナリーにマップさせて格納
                _dependedOns.Add(serviceName, dependedOns.ToArray());
            }
        }

        /// <summary>
        /// サービスエグゼキュータを取得します。
        /// </summary>
        /// <returns>サービスエグゼキュータの配列</returns>
        public ServiceBase[] GetServicesToRun()
        {
            // Builds one AsServiceBase per executor, in dictionary enumeration order; with no
            // services configured, the array is empty.
            ServiceBase[] ret = new ServiceBase[_serviceExecutors.Count];
            Dictionary<string, IServiceExecutor>.Enumerator it = _serviceExecutors.GetEnumerator();
            int i = 0;
            while (it.MoveNext())
            {
                AsServiceBase service = new AsServiceBase(it.Current.Key);
                service.ServiceExecutor = it.Current.Value;
                ret[i] = service;

                i++;
            }
            return ret;
        }

        /// <summary>
        /// サービスエグゼキュータを取得します。
        /// </summary>
        public Dictionary<string, IServiceExecutor> ServiceExecutors
        {
            get { return _serviceExecutors; }
        }

        /// <summary>
        /// サービスの表示名を取得します。
        /// </summary>
        /// <param name="serviceName">サービス名</param>
        /// <returns>表示名</returns>
        public string GetDisplayName(string serviceName)
        {
            if (serviceName == null)
            {
                throw new ArgumentNullException("serviceName");
            }
            // Rejects names that Load did not read from services.xml, so callers can only ask
            // about configured services.
            if (!_displayNames.ContainsKey(serviceName))
            {
                throw new ArgumentException("サービス名:" + serviceName + "は登録されていない");
            }
            return _displayNames[serviceName];
        }

        /// <summary>
        /// サービスに依存しているサービスリストを取得します。
        /// </summary>
        /// <param name="serviceName">サービス名</param>
        /// <returns>依存サービスリスト</returns>
        public string[] GetDependedOn(string serviceName)
        {
            if (serviceName == null)
            {
                throw new ArgumentNullException("serviceName");
            }
            // For a configured service with no depended_on elements this returns an empty array,
            // not null, which AsServiceInstaller relies on when it checks Length.
            if (!_dependedOns.ContainsKey(serviceName))
            {
                throw new ArgumentException("サービス名:" + serviceName + "は登録されていない");
            }
            return _dependedOns[serviceName];
        }

        /// <summary>
        /// サービスマネージャを取得します。
        /// </summary>
        public static ServiceManager Instance
        {
            get
            {
                // The second null check inside the lock keeps two threads that both saw null from
                // each building an instance and loading the file twice.
                if (_serviceManager == null)
                {
                    lock (_syncRoot)
                    {
                        if (_serviceManager == null)
                        {
                            _serviceManager = new ServiceManager();
                        }
                    }
                }
                return _serviceManager;
            }
        }

        /// <summary>
        /// サービス名に対応したサービスエグゼキュータを取得します。
        /// </summary>
        /// <param name="serviceName">サービス名</param>
        /// <returns>サービスエグゼキュータ</returns>
        public IServiceExecutor GetServiceExecutor(string serviceName)
        {
            if (serviceName == null)
            {
                throw new ArgumentNullException("serviceName");
            }
            // An unknown name is reported as an ArgumentException carrying the name, not as the
            // dictionary's own missing-key exception.
            if (_serviceExecutors.ContainsKey(serviceName))
            {
                return _serviceExecutors[serviceName];
            }
            else
            {
                throw new ArgumentException("サービス名:" + serviceName + "はサービス管理に登録されていない。");
            }
        }
    }
}
