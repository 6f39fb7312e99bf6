using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 独立機器(ネットワーク上に自身のアドレスを持つ機器: レコーダー、カメラ)の基底クラス
    /// </summary>
    /// <remarks>
    /// 機器ID、機種、バージョンと接続先(ホスト、ポート、プロキシ、SSL)を持つ。
    /// </remarks>
    public abstract class IndependEquipment : IEquipment
    {
        protected int _equipmentId;
        protected EquipmentType _equipmentType;
        protected string _version;
        protected string _hostName;
        protected int _httpPort;
        protected bool _proxySetting;
        protected string _proxyName;
        protected int _proxyPort;
        protected bool _sslFlag;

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

        public abstract void AfterLogOn(int allFrameRate);

        public abstract IVideoActiveX NewVideoActiveX(int cameraId, string type, bool dewarpCheckResult);

        public abstract void DeleteActiveXEvent(IVideoActiveX activeX, int cameraId);

        public abstract void AddActiveXEvent(IVideoActiveX activeX, int cameraId);

        public abstract CommandInfo QueryCommand(string name, IQueryParameter queryParameter);

        public abstract string GetInfo(string name, object additionalInfo);

        public abstract bool IsQueryCommand(string name, IQueryParameter queryParameter);
    }
}
