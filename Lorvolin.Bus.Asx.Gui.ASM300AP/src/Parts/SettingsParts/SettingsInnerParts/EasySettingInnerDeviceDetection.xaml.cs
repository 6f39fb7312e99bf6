/*
 * Runs a timed device search and shows each device found as a checked row in a grid.
 * startDeviceDetection hooks this control's handlers onto EquipmentDetection and starts the
 * search. The completion handler reads the registered equipment from the database and turns each
 * found device into a row. It then swaps in a new list, whose setter rebinds the grid. When
 * IsReDetection is set, devices whose MAC address is already registered are left out.
 */
using Lorvolin.Bus.AdminConsole.PSSSDK;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.SettingContent;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// EasySettingInnerDeviceDetection.xaml の相互作用ロジック
    /// かんたん設定 STEP1: 機器探索の結果一覧
    /// </summary>
    public partial class EasySettingInnerDeviceDetection : Grid
    {
        /// <summary>探索時間(秒)</summary>
        private const int DETECTION_TIME = 5;

        /// <summary>
        /// Bound to the grid in the constructor. Replacing the list through EqSettingDataModelList
        /// rebinds the grid; assigning this field directly would not.
        /// </summary>
        private ObservableCollection<EquipmentSettingDataModel> _eqSettingDataModelList = new ObservableCollection<EquipmentSettingDataModel>();

        /// <summary>
        /// 戻るボタンで呼ぶ処理(デバイス管理の選択へ戻る)
        /// </summary>
        public event FinishEquipmentSetting DelegateBackEquipmentSetting;

        /// <summary>
        /// 機器探索
        /// </summary>
        public EquipmentDetection EqDetection { get; } = EquipmentDetection.Instance;

        /// <summary>
        /// 表示先ウィンドウ
        /// </summary>
        public Window TargetWindow { get; set; }

        /// <summary>
        /// 再探索(登録済の機器を除いて表示する)
        /// </summary>
        public bool IsReDetection { get; set; }

        /// <summary>
        /// 探索された機器一覧
        /// </summary>
        public ObservableCollection<EquipmentSettingDataModel> EqSettingDataModelList
        {
            get { return _eqSettingDataModelList; }
            set
            {
                _eqSettingDataModelList = value;
                DeviceDataGrid.ItemsSource = _eqSettingDataModelList;
            }
        }

        public EasySettingInnerDeviceDetection()
        {
            InitializeComponent();
            DeviceDataGrid.ItemsSource = _eqSettingDataModelList;
        }

        /// <summary>
        /// 機器探索を開始する。結果は完了イベントで一覧に入る。
        /// </summary>
        public void startDeviceDetection()
        {
            // The handlers are set on the EquipmentDetection type before the search starts, so
            // this search's completion reaches this control.
            EquipmentDetection.ChangeEvent = DeviceDetectionProgress_ChangedEvent;
            EquipmentDetection.CompEvent = DeviceDetection_CompletedEvent;
            ErrorCode ret = EqDetection.startDeviceDetection(DETECTION_TIME);
            if (ret != ErrorCode.NoError)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "startDeviceDetection ret=" + ret);
                // A failed start logs the code and then makes the same DeviceDetectionCompleted
                // call that the completion handler makes.
                EqDetection.DeviceDetectionCompleted();
            }
        }

        private void DeviceDetectionProgress_ChangedEvent(object sender, DeviceDetectionProgressChangedEventArgs e)
        {
        }

        private void DeviceDetection_CompletedEvent(object sender, DeviceDetectionCompletedEventArgs e)
        {
            // Called before the result is checked, so it also runs for a failed search; on failure
            // the previous list stays on screen.
            EqDetection.DeviceDetectionCompleted();
            if (e.Result != ErrorCode.Success)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Error, "DeviceDetection result=" + e.Result);
                return;
            }

            Collection<EquipmentModel> eqList = new Collection<EquipmentModel>();
            // Fetched even when IsReDetection is false, although only the re-detection filter
            // reads it.
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref eqList);

            // Dispatcher.Invoke runs the rebuild on the control's UI thread, whichever thread
            // raised the event. The rebuild creates a PasswordBox for each row and rebinds the
            // grid.
            Dispatcher.Invoke(() =>
            {
                ObservableCollection<EquipmentSettingDataModel> list = new ObservableCollection<EquipmentSettingDataModel>();
                foreach (DeviceData device in e.Devices)
                {
                    string mac = DeviceSettingAssistant.ConvertMacAddr(device.MACAddress.ToString());
                    // Example: with IsReDetection set, a found device whose converted MAC address
                    // equals a registered MacAddress gets no row. The converted form is also what
                    // the row stores.
                    if (IsReDetection && eqList.Any(m => m.MacAddress == mac))
                    {
                        continue;
                    }
                    list.Add(CreateEquipmentData(device, mac));
                }
                EqSettingDataModelList = list;
            });
        }

        /// <summary>
        /// 探索結果1件から一覧の行を作る
        /// </summary>
        private static EquipmentSettingDataModel CreateEquipmentData(DeviceData device, string mac)
        {
            // Rows start checked, with empty credentials and their own PasswordBox. CameraName
            // falls back to the model name when the device reports none. Any nonzero HttpsState
            // counts as HTTPS on, and an Invalid user auth state marks the device as having no
            // registered user.
            return new EquipmentSettingDataModel
            {
                EquipmentType = EquipmentSettingDataModel.AnalyzeEquipmentTypeFromCatalogName(device.ModelName),
                ModelName = device.ModelName,
                CameraName = string.IsNullOrEmpty(device.CameraName) ? device.ModelName : device.CameraName,
                IpAddress = device.IPAddress.ToString(),
                HttpPort = device.HTTPPort,
                HttpsState = device.HttpsState != 0,
                MacAddress = mac,
                NoUserRegist = device.UserAuthState == UserAuthState.Invalid,
                UserName = string.Empty,
                Password = string.Empty,
                PassBox = new PasswordBox(),
                IsChecked = true,
                DeviceData = device,
            };
        }

        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, the click does nothing.
            DelegateBackEquipmentSetting?.Invoke();
        }
    }
}
