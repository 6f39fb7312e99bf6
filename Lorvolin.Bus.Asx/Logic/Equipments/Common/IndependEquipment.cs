/*
 * Abstract base for networked equipment. It holds the ID, type, version, connection, credential
 * and health-check fields that callers or derived classes fill in. ConvertHostNameToIpAddress
 * fills ConvertedHostName from a literal IP address or the first DNS answer. Commands are resolved
 * through reflection: the type's "Command.<name>" info names a class in this assembly,
 * GetTypeCommand builds it once and caches it per name, and both QueryCommand and IsQueryCommand
 * go through it. AfterLogOn stores the overall frame rate.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 独立機器(ネットワーク上に自身のアドレスを持つ機器: レコーダー、カメラ)の基底クラス
    /// </summary>
    /// <remarks>
    /// 機器ID、機種、バージョンと接続先(ホスト、ポート、プロキシ、SSL)、認証情報、ヘルスチェック状態を持つ。
    /// コマンドは機種の情報"Command.名前"のクラスを、機器を引数に作る(派生クラスが独自に返すものは上書きする)。
    /// </remarks>
    public abstract class IndependEquipment : IEquipment
    {
        /// <summary>
        /// The fields are protected so that derived classes can set values whose properties have no
        /// setter, such as Cipher, FourStreamMode and Zentelix.
        /// </summary>
        protected int _equipmentId;
        protected EquipmentType _equipmentType;
        protected string _version;
        protected string _hostName;
        protected int _httpPort;
        protected bool _proxySetting;
        protected string _proxyName;
        protected int _proxyPort;
        protected bool _sslFlag;
        protected string _convertedHostName;
        protected string _convertedProxyName;
        protected string _userName;
        protected SecureString _password;
        protected bool _ssl;
        protected HttpConnection.AuthenticationType _authentication;
        /// <summary>
        /// New equipment starts as OK, so logon and live view are allowed until a health check says
        /// otherwise.
        /// </summary>
        protected HealthCheckStatus _healthCheckStatus = HealthCheckStatus.OK;
        protected bool _internetModeSetting;
        protected int _fourStreamMode;
        protected bool _cipher;
        protected string _cipherKey;
        protected string _dispCatalogName;
        protected int _autoTracking;
        protected ZentelixType _zentelix;
        protected int _allFrameRate;

        // 作成したコマンド(キー:コマンド名)
        private readonly Dictionary<string, ICommand> _typeCommands = new Dictionary<string, ICommand>();

        public int EquipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }

        public EquipmentType EquipmentType
        {
            get { return _equipmentType; }
            set { _equipmentType = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        public int HttpPort
        {
            get { return _httpPort; }
            set { _httpPort = value; }
        }

        public bool ProxySetting
        {
            get { return _proxySetting; }
            set { _proxySetting = value; }
        }

        public string ProxyName
        {
            get { return _proxyName; }
            set { _proxyName = value; }
        }

        public int ProxyPort
        {
            get { return _proxyPort; }
            set { _proxyPort = value; }
        }

        public bool SslFlag
        {
            get { return _sslFlag; }
            set { _sslFlag = value; }
        }

        /// <summary>
        /// 名前解決後の接続先
        /// </summary>
        public string ConvertedHostName
        {
            get { return _convertedHostName; }
            set { _convertedHostName = value; }
        }

        /// <summary>
        /// 名前解決後のプロキシ
        /// </summary>
        public string ConvertedProxyName
        {
            // There is no setter, so only a derived class can change this value, through
            // _convertedProxyName.
            get { return _convertedProxyName; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public SecureString Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// カメラとの通信にSSLを使うか
        /// </summary>
        public bool Ssl
        {
            get { return _ssl; }
            set { _ssl = value; }
        }

        public HttpConnection.AuthenticationType Authentication
        {
            get { return _authentication; }
            set { _authentication = value; }
        }

        /// <summary>
        /// ヘルスチェック結果(Stopの間はログオン・ライブを行わない)
        /// </summary>
        public HealthCheckStatus HealthCheckResult
        {
            get { return _healthCheckStatus; }
            set { _healthCheckStatus = value; }
        }

        public bool InternetModeSetting
        {
            get { return _internetModeSetting; }
        }

        public int FourStreamMode
        {
            get { return _fourStreamMode; }
        }

        public bool Cipher
        {
            get { return _cipher; }
        }

        public string CipherKey
        {
            get { return _cipherKey; }
        }

        /// <summary>
        /// 表示用カタログ名(ケーパビリティ情報の検索に使う)
        /// </summary>
        public string DispCatalogName
        {
            get { return _dispCatalogName; }
        }

        public ZentelixType Zentelix
        {
            get { return _zentelix; }
        }

        /// <summary>
        /// 全体の受信フレームレート(AfterLogOnで設定)
        /// </summary>
        public int AllFrameRate
        {
            get { return _allFrameRate; }
        }

        /// <summary>
        /// ホスト名をIPアドレスに変換する(ConvertedHostName)。名前解決できなければfalse。
        /// </summary>
        public bool ConvertHostNameToIpAddress()
        {
            IPAddress address;
            // A literal IPv4 or IPv6 address is copied as it is, with no DNS lookup.
            if (IPAddress.TryParse(_hostName, out address))
            {
                _convertedHostName = _hostName;
                return true;
            }
            try
            {
                // Only the first resolved address is used, and its family depends on the order the
                // resolver returns.
                IPAddress[] addresses = Dns.GetHostAddresses(_hostName);
                // An empty answer returns false and leaves the earlier ConvertedHostName
                // unchanged.
                if (addresses.Length > 0)
                {
                    _convertedHostName = addresses[0].ToString();
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any resolution failure, including a null host name, is logged at debug level and
                // ends as false.
                APLog.Print("ASM300", APLog.LogLevel.DEBUG, "IndependEquipment.ConvertHostNameToIpAddress() ★Exception ex=" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// 機器ID、機種、バージョンを設定する
        /// </summary>
        public virtual void Load(int id, EquipmentType equipmentType, string version)
        {
            _equipmentId = id;
            _equipmentType = equipmentType;
            _version = version;
        }

        public virtual void Load(int id, EquipmentType equipmentType, string version, string connection)
        {
            Load(id, equipmentType, version);
        }

        /// <summary>
        /// レコーダー配下の機器として、機器ID(レコーダー)、機種、バージョンを設定する
        /// </summary>
        /// <param name="connection">接続種別("Camera": レコーダー配下のカメラ)</param>
        /// <param name="cameraId">カメラID</param>
        public virtual void Load(int id, EquipmentType equipmentType, string version, string connection, int cameraId)
        {
            _equipmentId = id;
            _equipmentType = equipmentType;
            _version = version;
        }

        public virtual void AfterLogOn(int allFrameRate)
        {
            // Until this is called, AllFrameRate reads 0.
            _allFrameRate = allFrameRate;
        }

        public abstract IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult);

        public abstract void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId);

        public abstract void AddActiveXEvent(IVideoActiveX activeX, int cameraId);

        public virtual CommandInfo QueryCommand(string name, IQueryParameter queryParameter)
        {
            ICommand command = GetTypeCommand(name);
            // A missing command is reported as NotImplemented, with a null command inside the
            // CommandInfo.
            return new CommandInfo(command, command == null ? CommandStatus.NotImplemented : CommandStatus.Ok);
        }

        public virtual string GetInfo(string name, object additionalInfo)
        {
            // Without an equipment type every lookup returns null.
            return _equipmentType == null ? null : _equipmentType.GetInfo(name);
        }

        public virtual bool IsQueryCommand(string name, IQueryParameter queryParameter)
        {
            // This check builds and caches the command as a side effect, just as QueryCommand
            // does.
            return GetTypeCommand(name) != null;
        }

        /// <summary>
        /// 機種のコマンド(機種の情報"Command.名前"のクラス、機器を引数に作る)。初回に作成し、以降は同じものを返す。
        /// </summary>
        private ICommand GetTypeCommand(string name)
        {
            // The name must be listed by the equipment type before any reflection is tried, so
            // unknown names return null cheaply.
            if (name == null || _equipmentType == null || !_equipmentType.ContainsTypeCommandName(name))
            {
                return null;
            }
            // Locking the cache means two threads asking for the same name get one shared
            // instance.
            lock (_typeCommands)
            {
                ICommand command;
                if (!_typeCommands.TryGetValue(name, out command))
                {
                    // The info value is taken as a full type name and looked up only in this
                    // assembly.
                    Type type = typeof(IndependEquipment).Assembly.GetType(_equipmentType.GetInfo("Command." + name));
                    if (type == null)
                    {
                        // A failed lookup is not cached, so it is retried on every call.
                        return null;
                    }
                    // A constructor taking exactly one IEquipment parameter gets this equipment.
                    // Otherwise the parameterless constructor is used. If the class has neither,
                    // Activator throws, and a class that is not an ICommand fails the cast.
                    command = (ICommand)(type.GetConstructor(new Type[] { typeof(IEquipment) }) != null
                        ? Activator.CreateInstance(type, new object[] { this })
                        : Activator.CreateInstance(type));
                    // The cache lives as long as the equipment and is not cleared when the
                    // EquipmentType setter changes the type.
                    _typeCommands[name] = command;
                }
                return command;
            }
        }
    }
}
