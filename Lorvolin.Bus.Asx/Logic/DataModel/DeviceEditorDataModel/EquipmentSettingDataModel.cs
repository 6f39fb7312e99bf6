/*
 * Holds one device's row on the equipment setting screen: connection details, credentials, status,
 * display hints and the per-channel collections it shares with EquipmentSettingDataInfo. A static
 * helper maps a model name to an EquipmentSettingType through the equipment definitions. The class
 * implements INotifyPropertyChanged, but setting its auto-properties raises nothing. A change is
 * announced only when OnPropertyChanged is called, and only this class or a derived one can call
 * it.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 装置設定画面のデータモデルクラス
    /// </summary>
    public class EquipmentSettingDataModel : INotifyPropertyChanged
    {
        public int Authentication { get; set; }
        public int AuthenticationIsEnabled { get; set; }
        public System.Data.DataTable AuthenticationItem { get; set; }
        public object BtnSyncSetting { get; set; }
        public string CameraName { get; set; }
        public object ChkSyncTime { get; set; }
        public int Cipher { get; set; }
        public CipherInfoData CipherInfoData { get; set; }
        public bool DefaultIPFlg { get; set; }
        /// <summary>
        /// A new object holds DeviceStatus 0, AUTHORIZATION_FAILURE, not NoError, until a status is
        /// assigned.
        /// </summary>
        public DeviceStatus DeviceStatus { get; set; }
        /// <summary>
        /// The SortedLists start empty and keep int keys in ascending order; Add with an existing
        /// key throws ArgumentException, while the indexer replaces the entry.
        /// </summary>
        public SortedList<int, NetworkMicModel> DicChMicModel { get; set; } = new SortedList<int, NetworkMicModel>();
        public SortedList<int, int> DicMicChannelCh { get; set; } = new SortedList<int, int>();
        public EquipmentSettingType EquipmentType { get; set; }
        public bool ErrorColor { get; set; }
        /// <summary>
        /// Unset dates are DateTime.MinValue.
        /// </summary>
        public DateTime ExpiredDateEnd { get; set; }
        public DateTime ExpiredDateStart { get; set; }
        public object FailoverIcon { get; set; }
        public int FtpPort { get; set; }
        public int HttpPort { get; set; }
        public bool HttpsState { get; set; }
        public object Icon { get; set; }
        /// <summary>
        /// This is a bool here, while AdvancedSettingViewModel stores InterNetMode as an int.
        /// </summary>
        public bool InterNetMode { get; set; }
        public string IpAddress { get; set; }
        public bool IsBold { get; set; }
        public bool IsChangeEquipment { get; set; }
        public bool IsChecked { get; set; }
        public bool IsMaster { get; set; }
        /// <summary>
        /// IsPasswordEmpty and IsUserNameEmpty are stored flags, not computed ones: assigning
        /// Password or UserName does not update them.
        /// </summary>
        public bool IsPasswordEmpty { get; set; }
        public bool IsRecorderSecMode { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsUserNameEmpty { get; set; }
        public string MacAddress { get; set; }
        public int MaxCh { get; set; }
        public string ModelName { get; set; }
        public bool NoUserRegist { get; set; }
        public int OffLineEquipmentId { get; set; }
        public bool OffLineFlag { get; set; }
        public int OnLineEquipmentId { get; set; }
        public object PassBox { get; set; }
        public string Password { get; set; }
        public SortedList<int, List<PCMORSettingModel>> PcMORInfoList { get; set; } = new SortedList<int, List<PCMORSettingModel>>();
        public bool ProxyFlag { get; set; }
        public EquipmentModel RecorderInfo { get; set; }
        public string Result { get; set; }
        public SecureInfoData SecureInfoData { get; set; }
        public string SecureModelName { get; set; }
        public string SerialNo { get; set; }
        public SortedList<int, Dictionary<string, string>> SetDataList { get; set; } = new SortedList<int, Dictionary<string, string>>();
        /// <summary>
        /// Ssl is an int and SslFlag a separate bool, and neither follows the other.
        /// </summary>
        public int Ssl { get; set; }
        public bool SslFlag { get; set; }
        public bool TimeSync { get; set; }
        public string UserName { get; set; }
        public string Version { get; set; }
        public string ViewPassword { get; set; }
        public Lorvolin.Bus.AdminConsole.PSSSDK.DeviceData DeviceData { get; set; }
        public EquipmentModel EquipmentInfo { get; set; }
        public NetworkMicInfoItemData NetworkMicInfoItemData { get; set; }
        public int No { get; set; }
        public ScheduleViewModel SchView { get; set; }
        public EquipmentSettingDataModel Source { get; set; }
        public TimeSyncSettingDataModel TimeSyncSettingInfo { get; set; }
        /// <summary>
        /// This is null until assigned; it takes a model as its argument, so one delegate can serve
        /// many rows.
        /// </summary>
        public Action<EquipmentSettingDataModel> Authentication_ValueChanged { get; set; }

        /// <summary>
        /// 機種名から機器種別を求める(機種定義の Type、定義にない機種はカメラ)
        /// </summary>
        /// <param name="catalogName">機種名</param>
        public static EquipmentSettingType AnalyzeEquipmentTypeFromCatalogName(string catalogName)
        {
            // The text from GetInfo("Type") is compared case-sensitively with four names, and any
            // other text, including null, falls to the default and gives Camera. For example,
            // "Decoder" gives Decoder, but "decoder" gives Camera.
            switch (FW.Equipments.EquipmentManager.Instance.GetEquipmentType(catalogName).GetInfo("Type"))
            {
                case "Recorder": return EquipmentSettingType.Recorder;
                case "NetworkMic": return EquipmentSettingType.NetworkMic;
                case "Decoder": return EquipmentSettingType.Decoder;
                case "Encoder": return EquipmentSettingType.Encoder;
                default: return EquipmentSettingType.Camera;
            }
        }

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更を通知します
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                // Handlers receive this object as sender along with the given name, which is not
                // checked against the class's properties.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
