using System.Net.NetworkInformation;

using Lorvolin.Bus.AdminConsole.PSSSDK;

using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;



namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// IP設定_自動検索概要
    /// </summary>
    public class EquipmentDetection
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public EquipmentDetection()
        {
            _easyIpSetting = EasyIpSetting.GetInstance();
        }
        /// <summary>
        /// IP取得
        /// </summary>
        public EasyIpSetting EasyIpSettingInfo
        {
            get { return _easyIpSetting; }
        }

        #region プロパティ
        /// <summary>
        /// DetectionCompleteイベント
        /// </summary>
        public static DeviceDetectionCompletedEventHandler CompEvent
        {
            get { return EquipmentDetection._compEvent; }
            set { EquipmentDetection._compEvent = value; }
        }
        /// <summary>
        /// ProgressChangedイベント
        /// </summary>
        public static DeviceDetectionProgressChangedEventHandler ChangeEvent
        {
            get { return EquipmentDetection._changeEvent; }
            set { EquipmentDetection._changeEvent = value; }
        }
        /// <summary>
        /// PSS IP設定完了イベント
        /// </summary>
        public static IPAddressSetupCompletedEventHandler CompEventIPAddrSet
        {
            get { return EquipmentDetection._compEventIPAddrSet; }
            set { EquipmentDetection._compEventIPAddrSet = value; }
        }
        /// <summary>
        /// PSS IP設定進捗イベント
        /// </summary>
        public static IPAddressSetupProgressChangedEventHandler ChangeEventIPAddrSet
        {
            get { return EquipmentDetection._changeEventIPAddrSet; }
            set { EquipmentDetection._changeEventIPAddrSet = value; }
        }
        #endregion
        #region メソッド
        #region スタートメソッド
        /// <summary>
        /// DeviceDetectionを開始する
        /// </summary>
        public ErrorCode startDeviceDetection(int detectionTime)
        {
            //ネットワークカード取得
            System.Net.NetworkInformation.NetworkInterface networkInterface = GetNetWork();
            // No matching adapter means detection cannot start, so ParamError is returned before
            // anything is subscribed.
            if(networkInterface == null)
            {
                return ErrorCode.ParamError;
            }

            //NIC保持先マルチトン情報設定
            ASDBRemoteObjectWrapper.SetMacAddrToRegister(NetworkAdapterSettingManager.Instance.MacAddr);

            // Handlers wrap the static delegates' Invoke, so CompEvent and ChangeEvent must be set
            // before starting; a null delegate throws here.
            _easyIpSetting.DeviceDetectionCompleted += new DeviceDetectionCompletedEventHandler(_compEvent.Invoke);
            _easyIpSetting.DeviceDetectionProgressChanged += new DeviceDetectionProgressChangedEventHandler(_changeEvent.Invoke);
            _easyIpSetting.NetworkInterface = networkInterface;
            _easyIpSetting.CanDetectMNOSwitch = false;
            _easyIpSetting.DetectionTime = detectionTime;
            // Any SDK failure is reported as ParamError, so the caller does not see the SDK's own
            // error code.
            if(_easyIpSetting.StartDeviceDetection() != ErrorCode.NoError)
            {
                return ErrorCode.ParamError;
            }
            return ErrorCode.NoError;
        }
        #endregion
        /// <summary>
        /// DeviceDetectionイベントの解除
        /// </summary>
        public void DeviceDetectionCompleted()
        {
            // Removal only works because delegates compare equal when they have the same target
            // and method. The static fields must still hold the same delegates that were used when
            // subscribing.
            _easyIpSetting.DeviceDetectionCompleted -= new DeviceDetectionCompletedEventHandler(_compEvent.Invoke);
            _easyIpSetting.DeviceDetectionProgressChanged -= new DeviceDetectionProgressChangedEventHandler(_changeEvent.Invoke);
        }
        #region プライベートメソッド
        /// <summary>
        /// ネットワークカード情報取得
        /// </summary>
        /// <returns>ネットワークカード情報</returns>
        private NetworkInterface GetNetWork()
        {            
            System.Net.NetworkInformation.NetworkInterface networkInterface = null;

            //DBから取得したネットワークカード
            NetworkAdapterCustomItem networkNw = NetworkAdapterSettingManager.Instance.SelectedValue;

            if(networkNw == null)
            {
                return networkInterface;
            }

            // The stored adapter is matched by Description against the Ethernet adapters present
            // now; an unplugged or renamed adapter gives null.
            foreach(NetworkInterface nw in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nw.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    if(networkNw.nic.Description == nw.Description)
                    {
                        // Returns the stored NIC object itself, not the object freshly found in
                        // the enumeration.
                        networkInterface = networkNw.nic;
                        break;
                    }
                }
            }
            return networkInterface;
        }
        #endregion
    #endregion
    //DeviceDetection用変数
    #region メンバ
        /// <summary>
        /// PSSDKより機器認識情報の変更
        /// </summary>
        private EasyIpSetting _easyIpSetting;
        /// <summary>
        /// EquipmentDetectionのシングルトン
        /// </summary>
        private static EquipmentDetection _equipmentDetection;
        /// <summary>
        /// eventの参照先
        /// </summary>
        private static DeviceDetectionCompletedEventHandler _compEvent;
        private static DeviceDetectionProgressChangedEventHandler _changeEvent;
        /// <summary>
        /// eventの参照先
        /// </summary>
        private static IPAddressSetupCompletedEventHandler _compEventIPAddrSet;
        private static IPAddressSetupProgressChangedEventHandler _changeEventIPAddrSet;
    #endregion
    #region シングルトン
        private static object _syncRoot = new object();
        /// <summary>
        /// EquipmentDetectionのインスタンス取得を行う
        /// </summary>
        public static EquipmentDetection Instance
        {
            get
            {
                // Double-checked locking so only one instance is created when threads first ask
                // for it at the same time.
                if (EquipmentDetection._equipmentDetection == null)
                {
                    lock (_syncRoot)
                    {
                        if (EquipmentDetection._equipmentDetection == null)
                            EquipmentDetection._equipmentDetection = new EquipmentDetection();
                    }
                }

                return EquipmentDetection._equipmentDetection;
            }
        }
        #endregion
    }
}
