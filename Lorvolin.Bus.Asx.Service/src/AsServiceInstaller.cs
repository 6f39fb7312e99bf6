/*
 * Registers every service listed by ServiceManager with the Windows installer. Each service gets a
 * ServiceInstaller that starts it automatically, with the display name and dependency list read
 * from the service configuration. One ServiceProcessInstaller runs all of them under the
 * LocalSystem account. Because the list comes from ServiceManager.Instance, building this
 * installer loads the configuration file and creates each executor.
 */
using System.Collections.Generic;
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;
using System.Security.Principal;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Services;

namespace Lorvolin.Bus.Asx.Service
{
    /// <summary>
    /// サービスインストーラクラス
    /// </summary>
    [RunInstaller(true)]
    public class AsServiceInstaller : Installer
    {
        private ServiceInstaller[] _serviceInstallers;
        private ServiceProcessInstaller _serviceProcessInstaller;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AsServiceInstaller()
        {
            //複数サービスの初期化
            Dictionary<string, IServiceExecutor> dic = ServiceManager.Instance.ServiceExecutors;
            // The array holds one installer per configured service, filled in the dictionary's
            // enumeration order.
            _serviceInstallers = new ServiceInstaller[dic.Count];
            Dictionary<string, IServiceExecutor>.Enumerator enumerator = dic.GetEnumerator();
            int i = 0;
            while (enumerator.MoveNext())
            {
                //サービス情報
                string serviceName = enumerator.Current.Key;

                _serviceInstallers[i] = new ServiceInstaller();
                _serviceInstallers[i].StartType = ServiceStartMode.Automatic;
                _serviceInstallers[i].ServiceName = serviceName;
                //依存関係
                //service.xmlにコンフィグで設定した依存関係を
                //レジストリに反映
                string[] dependedOns = ServiceManager.Instance.GetDependedOn(serviceName);
                // ServicesDependedOn is set only when the configuration lists dependencies; with
                // none, the installer's default is kept.
                if (dependedOns.Length > 0)
                {
                    _serviceInstallers[i].ServicesDependedOn = dependedOns;
                }
                //表示名
                //service.xmlにコンフィグで設定した表示名を
                //レジストリに反映
                _serviceInstallers[i].DisplayName = ServiceManager.Instance.GetDisplayName(serviceName);
                this.Installers.Add(_serviceInstallers[i]);
                i++;
            }
            _serviceProcessInstaller = new ServiceProcessInstaller();
            // One process installer covers all services in this executable, so they share a single
            // account.
            _serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.Installers.Add(_serviceProcessInstaller);
        }

    }
}
