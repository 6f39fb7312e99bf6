/*
 * Hosts a three-step wizard in tab items: camera registration, recording setup and configuration
 * sending, each step being a child control created once and kept in a readonly field. The
 * constructor wires the steps through delegates, so the children never reference one another.
 * Forward callbacks fill and select the next tab, back callbacks select the previous one, and back
 * from the first step leaves through the caller's delegate. SetRegisteredDevice loads every
 * equipment record from the database into the first step. The device list passed forward by the
 * registration step is kept so the send step can receive it later.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.SettingContent;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// DeviceMngAdvancedSetting.xaml の相互作用ロジック
    /// デバイス管理の通常設定: 登録済機器のカメラ登録 → 録画設定 → 設定送信
    /// </summary>
    public partial class DeviceMngAdvancedSetting : Grid
    {
        /// <summary>
        /// The steps are reused, so the state each holds survives moving back and forth; only the
        /// first is placed in its tab here, and the others are placed when first reached.
        /// </summary>
        private readonly AdvancedSettingInnerCameraRegister _cameraRegister = new AdvancedSettingInnerCameraRegister(false);
        private readonly AdvancedSettingInnerSetupRecording _setupRecording = new AdvancedSettingInnerSetupRecording();
        private readonly AdvancedSettingInnerSendConfig _sendConfig = new AdvancedSettingInnerSendConfig();
        private Window _window;
        private FinishEquipmentSetting _delegateBackEquipmentSetting;
        private FinishEquipmentSetting _delegateFinishedEquipmentSetting;
        /// <summary>
        /// Set from the eqList argument when the recording step is reached and handed to the send
        /// step by GoToSendConfig; empty before that.
        /// </summary>
        private List<AdvancedSettingTreeNodeViewModel> _eqList = new List<AdvancedSettingTreeNodeViewModel>();

        public DeviceMngAdvancedSetting(Window window, FinishEquipmentSetting delegateBackEquipmentSetting, FinishEquipmentSetting delegateFinishEquipmentSetting)
        {
            InitializeComponent();

            _window = window;
            _delegateBackEquipmentSetting = delegateBackEquipmentSetting;
            _delegateFinishedEquipmentSetting = delegateFinishEquipmentSetting;

            // Back from the first step exits the wizard through the caller's back delegate; a null
            // delegate makes it do nothing.
            _cameraRegister.DelegateGoToAddDeviceDisplay = () => _delegateBackEquipmentSetting?.Invoke();
            _cameraRegister.DelegateGoToSetUpRecordingDisplay = GoToSetUpRecording;
            _setupRecording.DelegateBackToCameraRegistDisplay = () => CameraRegister.IsSelected = true;
            _setupRecording.DetegateGoToSendConfigDisplay = GoToSendConfig;
            // The recording step's SetBin goes straight to the send step, so configuration data
            // chosen there replaces the send step's dictionary before GoToSendConfig passes one
            // again.
            _setupRecording.SetBin = _sendConfig.SetBin;
            // Back callbacks only select the earlier tab; they do not reload its content.
            _sendConfig.DelegateBack = () => SetupRecording.IsSelected = true;

            CameraRegister.Content = _cameraRegister;
        }

        /// <summary>
        /// 登録済の機器をカメラ登録画面に表示する
        /// </summary>
        public void SetRegisteredDevice()
        {
            Collection<EquipmentModel> eqModels = new Collection<EquipmentModel>();
            // The collection must exist before the call because the wrapper fills it by ref.
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref eqModels);

            // Each record becomes a checked, registered row whose type comes from the catalog
            // name. A recorder keeps the record in RecorderInfo with EquipmentInfo null, and any
            // other type the reverse, so exactly one of the two is set.
            List<EquipmentSettingDataModel> eqList = eqModels.Select(model =>
            {
                EquipmentSettingType type = EquipmentSettingDataModel.AnalyzeEquipmentTypeFromCatalogName(model.CatalogName);
                return new EquipmentSettingDataModel
                {
                    EquipmentType = type,
                    ModelName = model.CatalogName,
                    CameraName = model.EquipmentName,
                    IpAddress = model.IPAddress,
                    HttpPort = model.HttpPortNo,
                    FtpPort = model.FtpPortNo,
                    MacAddress = model.MacAddress,
                    UserName = model.EquipmentLoginId,
                    Password = model.EquipmentLoginPass,
                    SslFlag = model.SslFlag,
                    IsRegistered = true,
                    IsChecked = true,
                    RecorderInfo = type == EquipmentSettingType.Recorder ? model : null,
                    EquipmentInfo = type == EquipmentSettingType.Recorder ? null : model,
                };
            }).ToList();

            // The first tab is selected before loading, and the same list is passed as both
            // arguments to SetEquipmentInfo.
            CameraRegister.IsSelected = true;
            _cameraRegister.SetEquipmentInfo(eqList, eqList, _window);
        }

        private void GoToSetUpRecording(List<AdvancedSettingTreeNodeViewModel> treeInfoList, Dictionary<string, RecorderBinModel> binInfo, List<AdvancedSettingTreeNodeViewModel> eqList)
        {
            // Stored before switching tabs so that the send step gets this list later.
            _eqList = eqList;
            // Content is assigned before the tab is selected, and SetTreeView then reloads the
            // step with the new tree on every visit.
            SetupRecording.Content = _setupRecording;
            SetupRecording.IsSelected = true;
            _setupRecording.SetTreeView(treeInfoList, binInfo, eqList, _window);
        }

        private void GoToSendConfig(List<AdvancedSettingTreeNodeViewModel> list, Dictionary<string, RecorderBinModel> recorderPropertieDic)
        {
            SendConfig.Content = _sendConfig;
            SendConfig.IsSelected = true;
            // The send step gets the finish delegate and the stored eqList; the dictionary is the
            // one the recording step passed in.
            _sendConfig.SetEquipmentInfo(_window, list, _delegateFinishedEquipmentSetting, recorderPropertieDic, _eqList);
        }
    }
}
