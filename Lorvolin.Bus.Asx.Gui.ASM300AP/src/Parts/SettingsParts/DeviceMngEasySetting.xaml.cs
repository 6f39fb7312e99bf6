/*
 * Runs a three-step device setup wizard inside a Grid whose tabs are Step1 (detect devices), Step2
 * (register cameras and recorders) and SendResult (send the configuration). The three step views
 * are created once, and this class wires their buttons and callbacks. When Next is pressed on step
 * 1, the devices still at factory settings are collected into _defaultEquipmentList and the user
 * is offered an automatic IP and account setup. That setup is driven by SDK events in a fixed
 * order: ping-send completion, send completion, a 60 second wait and a new detection on a worker
 * thread, then account CGI sends, and only after that GoToStep2. State shared across these calls
 * includes _defaultEquipmentList, _ipDialog and _progress, plus the handler delegates kept in
 * static fields of EquipmentDetection.
 */
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using PSSSDK = Lorvolin.Bus.AdminConsole.PSSSDK;
using RegLib = Lorvolin.Bus.Asx.FW.RegistryLib;
using Setting = Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using static Lorvolin.Bus.Asx.Logic.Setting.EquipmentDetection;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Configuration;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents.SettingContent;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts
{
    /// <summary>
    /// DeviceMngEasySetting.xaml の相互作用ロジック
    /// </summary>
    public partial class DeviceMngEasySetting : Grid
    {
        #region [Field]
        private const string GXE100 = "GXE100";
        private const string GXE500 = "GXE500";
        /// <summary>
        /// A non-master camera whose current address equals this value counts as still at factory
        /// settings in CreateDefaultEquipmentList. It gets DefaultIPFlg only if the SDK also
        /// reports an automatic address-change status.
        /// </summary>
        private const string CAMERA_INIT_IPADDRESS = "192.168.0.10";
        /// <summary>
        /// Same role as the camera address, but for recorders that pass one of the three series
        /// checks in CreateDefaultEquipmentList.
        /// </summary>
        private const string RECORDER_INIT_IPADDRESS = "192.168.0.250";
        private const int LICENCE_RECORDER_COUNT = 100;
        /// <summary>
        /// The three step views live for the life of this control. Their content is placed into and
        /// cleared from the tab items as the user moves between steps, so the state they hold
        /// survives going back and forth.
        /// </summary>
        private EasySettingInnerDeviceDetection _deviceDetection = new EasySettingInnerDeviceDetection();
        private AdvancedSettingInnerCameraRegister _cameraRegister = new AdvancedSettingInnerCameraRegister(true);
        private AdvancedSettingInnerSendConfig _sendResult = new AdvancedSettingInnerSendConfig();

        /// <summary>
        /// Kept after the dialog closes because later handlers read its Param and its user name and
        /// password fields. IPAddressSetupCompletedEvent and DeviceDetection_CompletedEvent both
        /// depend on it being set by Step1NextBtn_Click.
        /// </summary>
        private Dialogs.IPEasySettingDialog _ipDialog = null;
        /// <summary>
        /// Null until the first Next click. After that it is the same set of objects as the
        /// matching detection entries, so changes made here to IP, credentials and results also
        /// appear in the detection grid.
        /// </summary>
        private ObservableCollection<EquipmentSettingDataModel> _defaultEquipmentList = null;
        /// <summary>
        /// Replaced by each ShowProgressBar call. ProgressChange, ProgressStringChange and Close
        /// always act on the most recent window, so every handler that touches it assumes
        /// ShowProgressBar has already run.
        /// </summary>
        private EquipmentProgressView _progress;
        private Window _window;
        /// <summary>
        /// Finish callback. It is handed to the send step and also invoked by
        /// SendResultCompleteBtn_Click.
        /// </summary>
        private FinishEquipmentSetting _delegate;
        private FinishEquipmentSetting _delegateBack;
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceMngEasySetting(Window window, FinishEquipmentSetting delegateBackEquipmentSetting, FinishEquipmentSetting delegateFinishEquipmentSetting)
        {
            // Must come first, because the named tab items Step1, Step2 and SendResult used below
            // are created by the XAML initialisation.
            InitializeComponent();

            _delegate = delegateFinishEquipmentSetting;
            _delegateBack = delegateBackEquipmentSetting;
            this._deviceDetection.NextBtn.Click += Step1NextBtn_Click;
            this._deviceDetection.DetectionBtn.Click += Step1DetectionBtn_Click;
            this._deviceDetection.DeviceDataGrid.CurrentCellChanged += DeviceDataGrid_CurrentCellChanged;
            // Added to the detection view's multicast delegate, so the back request on step 1 is
            // forwarded straight to the caller's callback.
            this._deviceDetection.DelegateBackEquipmentSetting += _delegateBack;
            // The register and send views call back through delegate properties. Plain assignment
            // replaces any handler set earlier, so only this wizard receives those calls.
            this._cameraRegister.DelegateGoToSetUpRecordingDisplay = Step2SendBtn_Click;
            this._cameraRegister.DelegateGoToAddDeviceDisplay = Step2BackBtn_Click;
            this._sendResult.DelegateBack = Step3BackBtn_Click;
            this._window = window;
            // ShowProgressBar uses this as the progress window owner. When it is null, it falls
            // back to the window that hosts this control.
            this._deviceDetection.TargetWindow = window;

            //初回位置へ
            this.Step1.Content = this._deviceDetection;
        }
        #region [Method : Operation step1]
        /// <summary>
        /// 次へボタン押下時の動作
        /// </summary>
        private void Step1NextBtn_Click(object sender, RoutedEventArgs e)
        {
            // At least one non-master recorder other than NV200 is needed before continuing.
            bool connect = false;
            // Scans the current detection list and stops at the first recorder that is not master
            // and is not the model excluded by name.
            foreach (var device in _deviceDetection.EqSettingDataModelList)
            {
                if (device.EquipmentType == EquipmentSettingType.Recorder && device.ModelName != "NV200"
                    && !device.IsMaster)
                {
                    connect = true;
                    break;
                }
            }
            // With no qualifying recorder, a warning is shown and the wizard stays on step 1.
            // Nothing else runs, and _defaultEquipmentList is not rebuilt.
            if(!connect)
            {
                var parentWindow = Window.GetWindow(this);
                var messageBox = new ASMMessageBox(Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0013
                    , ""
                    , MessageBoxButton.OK
                    , MessageBoxImage.Exclamation
                    , MessageBoxResult.Cancel
                    , parentWindow, false);
                messageBox.ShowDialog();
                return;
            }

            // Rebuilt on every Next click from the current grid list. DefaultIPFlg is set on the
            // shared device objects as a side effect.
            this._defaultEquipmentList = CreateDefaultEquipmentList(this._deviceDetection.EqSettingDataModelList);
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Step1: Clicked [Next] button. Default device count = " + this._defaultEquipmentList.Count.ToString());

            // An empty list means every device already has a non-default address and an account,
            // so the setup dialog is skipped.
            if (this._defaultEquipmentList.Count > 0)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, string.Format("Step1: Exist the default device(s). Count:{0}", this._defaultEquipmentList.Count));
                bool existIpAuto = false;
                foreach (var data in this._defaultEquipmentList)
                {
                    // Any one flagged device is enough to enable the IP section of the dialog.
                    if (data.DefaultIPFlg == true)
                    {
                        existIpAuto = true;
                        break;
                    }
                }
                // The IP part of the dialog is offered only if some default device can take an
                // automatic address. Otherwise only the account part is shown.
                var displayMode = Dialogs.IPEasySettingDialog.DisplayMode.ALL;
                if (!existIpAuto)
                {
                    displayMode = Dialogs.IPEasySettingDialog.DisplayMode.OnlyUser;
                }
                // The dialog receives the SDK setting object owned by the detection view. The same
                // object later raises the IP setup and detection events used by AutoIPSetting.
                this._ipDialog = new Dialogs.IPEasySettingDialog(this._deviceDetection.EqDetection.EasyIpSettingInfo, displayMode);
                this._ipDialog.Owner = Window.GetWindow(this);
                this._ipDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                this._ipDialog.ShowActivated = true;
                this._ipDialog.ShowDialog();
                // On OK, step 2 is not entered here. AutoIPSetting or the detection completion
                // handler calls GoToStep2 later. Cancel or closing the window (DialogResult false
                // or null) goes straight to step 2 without any setup.
                if (this._ipDialog.DialogResult == true)
                {
                    AutoIPSetting(this._ipDialog, this._defaultEquipmentList);
                }
                else
                {
                    this.GoToStep2();
                }
            }
            else
            {
                this.GoToStep2();
            }
        }

        /// <summary>
        /// ステップ1処理開始
        /// </summary>
        public void startDeviceDetection ()
        {
            // Public entry point used to start step 1. It simply delegates to the detection view.
            _deviceDetection.startDeviceDetection ();
        }

        /// <summary>
        /// 再探索ボタン押下
        /// </summary>
        private void Step1DetectionBtn_Click(object sender, RoutedEventArgs e)
        {
            //再探索の為、「登録済の機器を除いて検索」の設定をONにしておく。
            this._deviceDetection.IsReDetection = true;

            // Runs the same detection as the initial start, now with IsReDetection set to true.
            this.startDeviceDetection ();
        }

        /// <summary>
        /// デバイスDataGridのアイテム選択変更時の動作
        /// </summary>
        private void DeviceDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // Deferred so the selection has settled before it is read. The snapshot is fetched off
            // the UI thread and then the preview is updated back on it.
            this.Dispatcher.BeginInvoke((Action)(async () =>
            {
                // SelectedItem is null when nothing is selected, for example after the item source
                // is replaced, and then the preview is left unchanged.
                if (this._deviceDetection.DeviceDataGrid.SelectedItem != null)
                {
                    var targetData = this._deviceDetection.DeviceDataGrid.SelectedItem as EquipmentSettingDataModel;
                    // Master entries have no preview.
                    if(targetData.IsMaster)
                    {
                        return;
                    }
                    this._deviceDetection.txtImageIPAddress.Text = targetData.IpAddress + ":" + targetData.HttpPort.ToString();
                    this._deviceDetection.txtImageEquipmentTitle.Text = targetData.CameraName;

                    // Cleared before the slow fetch, so the image of the previously selected
                    // device is not shown while the new one loads.
                    this._deviceDetection.PreviewCanvas.Source = null;
                    System.Drawing.Bitmap bmp = null;
                    await Task.Run(() =>
                    {
                        // The snapshot request uses the device's own credentials, SSL flag,
                        // authentication type, recorder info and registration flag. A device
                        // without valid credentials can therefore return null here.
                        bmp = ImageAssistant.GetSnapshotForEquipmentSetting(targetData.IpAddress, targetData.HttpPort, targetData.EquipmentType, targetData.ModelName, targetData.UserName, targetData.Password, targetData.SslFlag, (HttpConnection.AuthenticationType)targetData.Authentication, targetData.RecorderInfo, targetData.IsRegistered);
                    });
                    // A null bitmap means no snapshot could be taken. The no-preview text is shown
                    // instead and the image source stays empty.
                    if (bmp != null)
                    {
                        try
                        {
                            // The no-preview text is hidden before the conversion. If the
                            // conversion throws, the finally block still disposes the bitmap.
                            this._deviceDetection.NoPreviewText.Visibility = Visibility.Hidden;
                            // The bitmap is disposed after conversion, so the image source must
                            // not depend on it afterwards.
                            this._deviceDetection.PreviewCanvas.Source = ImageAssistant.ConvertBitmapToBitmapImage(bmp, ImageAssistant.ConvertImageFormat.JPG);
                        }
                        finally
                        {
                            if (bmp != null)
                            {
                                bmp.Dispose();
                                bmp = null;
                            }
                        }
                    }
                    else
                    {
                        this._deviceDetection.NoPreviewText.Visibility = Visibility.Visible;
                        this._deviceDetection.PreviewCanvas.Source = null;
                    }
                }
            }));
        }
        #endregion

        #region [Method : Operation step3]
        /// <summary>
        ///STEP2レコーダー登録設定の送信ボタンハンドラ
        /// </summary>
        private void Step2SendBtn_Click(List<AdvancedSettingTreeNodeViewModel> treeInfoList
                                                , Dictionary<string, RecorderBinModel> binInfo
                                                , List<AdvancedSettingTreeNodeViewModel> eqList)
        {
            // Selecting the SendResult tab and filling it moves the wizard to its third step. This
            // runs when the register view asks to go on to recording setup.
            SendResult.IsSelected = true;
            SendResult.Content = this._sendResult;
            // The grid's source collection is passed so the send step sees every detected device,
            // including master entries.
            _sendResult.SetEquipmentInfo(this._window, treeInfoList, this._delegate, binInfo, _deviceDetection.DeviceDataGrid.Items.SourceCollection);
            // The send view's save button is hidden in this wizard, so the flow ends through the
            // finish delegate instead.
            _sendResult.SaveBtn.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// STEP2からSTEP1への戻るボタンハンドラ
        /// </summary>
        private void Step2BackBtn_Click()
        {
            // Step2 content is cleared on the way back. GoToStep2 sets it again and passes the
            // register view a fresh list.
            Step1.IsSelected = true;
            this.Step2.Content = null;
        }

        /// <summary>
        /// STEP3からSTEP2への戻るボタンハンドラ
        /// </summary>
        private void Step3BackBtn_Click()
        {
            // The send view is detached from its tab. Step2SendBtn_Click re-attaches it and
            // supplies new data on the next send.
            this.Step2.IsSelected = true;
            this.SendResult.Content = null;
        }

        /// <summary>
        /// Invokes the finish callback when one was supplied. A null callback makes this a no-op.
        /// </summary>
        private void SendResultCompleteBtn_Click()
        {
            if (_delegate != null)
            {
                _delegate();
            }
        }
        #endregion

        #region [Method : private method]
        /// <summary>
        /// Collects the non-master devices that still have factory settings: a camera at the
        /// default camera IP, a listed recorder series at the default recorder IP, or a recorder
        /// with no user account. DefaultIPFlg is set only when the SDK also reports an automatic
        /// address-change status.
        /// </summary>
        private ObservableCollection<EquipmentSettingDataModel> CreateDefaultEquipmentList(ObservableCollection<EquipmentSettingDataModel> equipmentList)
        {
            // Logged before filtering. The second count logged at the end of this method shows how
            // many devices were selected.
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Device count = " + equipmentList.Count.ToString());

            // A new collection is created, but the device objects in it are the same instances as
            // in the input list, not copies.
            ObservableCollection<EquipmentSettingDataModel> defaultEquipmentList = new ObservableCollection<EquipmentSettingDataModel>();
            foreach (EquipmentSettingDataModel device in equipmentList)
            {
                // Master entries are never default devices, so later loops over this list never
                // actually meet a master entry.
                if (device.IsMaster)
                {
                    continue;
                }
                APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Device Type = " + device.EquipmentType.ToString() + ", IpAddr = " + device.IpAddress + ", No User = " + device.NoUserRegist.ToString());
                // Because && binds tighter than ||, NoUserRegist alone is enough to include a
                // device of any type. The address tests apply only to cameras at the camera
                // default and to recorders in the three series at the recorder default.
                if ((device.EquipmentType == EquipmentSettingType.Camera && device.IpAddress == CAMERA_INIT_IPADDRESS)
                    || (device.EquipmentType == EquipmentSettingType.Recorder && ((NxSeriesCommon.IsNxSeries(device.ModelName)
                                                                                    || NxSeriesCommon.IsNuSeries(device.ModelName)
                                                                                    || NxSeriesCommon.IsNxHighendSeries(device.ModelName)) && device.IpAddress == RECORDER_INIT_IPADDRESS)
                                                                                    || device.NoUserRegist))
                {
                    // A device without SDK data is still listed. Its DefaultIPFlg is simply not
                    // set here, so it keeps whatever value it already had.
                    if (device.DeviceData != null)
                    {
                        // Same address tests as above, now with an AUTO address-change status also
                        // required. A device included only because of NoUserRegist never gets the
                        // flag here.
                        if ((device.EquipmentType == EquipmentSettingType.Camera 
                                && device.IpAddress == CAMERA_INIT_IPADDRESS 
                                && device.DeviceData.IPAddressChangeStatus == PSSSDK.IPAddressChangeStatus.IPAddressChangeStatus_AUTO)
                            || (device.EquipmentType == EquipmentSettingType.Recorder 
                                && (NxSeriesCommon.IsNxSeries(device.ModelName) || NxSeriesCommon.IsNuSeries(device.ModelName) || NxSeriesCommon.IsNxHighendSeries(device.ModelName)) 
                                && (device.IpAddress == RECORDER_INIT_IPADDRESS
                                        && device.DeviceData.IPAddressChangeStatus == PSSSDK.IPAddressChangeStatus.IPAddressChangeStatus_AUTO)))
                        {
                            device.DefaultIPFlg = true;
                        }
                    }
                    defaultEquipmentList.Add(device);
                }
            }

            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Device count = " + defaultEquipmentList.Count.ToString());

            return defaultEquipmentList;
        }

        /// <summary>
        /// Rebuilds the detection list so that each default device appears once, as its entry in
        /// _defaultEquipmentList, which carries the updated IP and credentials. Those entries are
        /// moved to the end. Passwords typed in the grid are copied into Password first.
        /// </summary>
        private void ChangeDeviceMatchList()
        {
            // A copy is edited while the live list is enumerated. Removing from the list being
            // iterated would throw.
            ObservableCollection<EquipmentSettingDataModel> devices = new ObservableCollection<EquipmentSettingDataModel>(_deviceDetection.EqSettingDataModelList);
            foreach (var data in _deviceDetection.EqSettingDataModelList)
            {
                if (data.IsMaster)
                {
                    continue;
                }
                // PassBox holds the grid's PasswordBox for that row. If it is not a PasswordBox,
                // the model's Password is left as it was.
                var passwordBox = data.PassBox as PasswordBox;
                if (passwordBox != null)
                {
                    // Typed passwords exist only in the PasswordBox until this copy. Without it,
                    // the credential check in GoToStep2 would see empty passwords.
                    data.Password = passwordBox.Password;
                }
                foreach (var defaultData in _defaultEquipmentList)
                {
                    if (defaultData.IsMaster)
                    {
                        continue;
                    }
                    // Entries are matched by the string form of their MAC. A default entry that
                    // matches several rows is removed once, and later Remove calls return false
                    // without effect.
                    if(data.MacAddress.ToString() == defaultData.MacAddress.ToString())
                    {
                        // Removal is by reference, so only the default entry object itself is
                        // dropped, even though matching is done by MAC.
                        devices.Remove(defaultData);
                    }
                }
            }
            // The default entries are added back at the end. For example, a list A, B, C where B
            // is a default device becomes A, C, B.
            foreach (var defaultData in _defaultEquipmentList)
            {
                if (defaultData.IsMaster)
                {
                    continue;
                }
                devices.Add(defaultData);
            }
            // Assign a new collection instead of editing in place, because the list above is being
            // enumerated.
            _deviceDetection.EqSettingDataModelList = devices;
        }

        /// <summary>
        /// Moves the wizard to step 2. It warns about devices missing credentials, applies the
        /// recorder licence cap, removes duplicates and excludes registered recorders in failover
        /// modes 3 or 4.
        /// </summary>
        private void GoToStep2()
        {
            // Must run before the checks below, so that the credential count and the step 2 lists
            // see the merged list and the copied passwords.
            this.ChangeDeviceMatchList();

            // Counts non-master entries with an empty user name or password. For example, three
            // cameras, one of them with no password, give a count of 1 and trigger the warning.
            int mismatchCount = this._deviceDetection.EqSettingDataModelList.Where((data) =>
            {
                return data.IsMaster == false && (string.IsNullOrEmpty(data.UserName) || string.IsNullOrEmpty(data.Password));
            }).ToList().Count;
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Invalid count = " + mismatchCount.ToString());

            bool existNextStep = true;
            if (mismatchCount > 0)
            {
                var msgDialog = new ASMMessageBox(Properties.SettingMessageResource.EASY_SETTING_INNER_DEVICE_DETECTION_0004
                    , ""
                    , MessageBoxButton.OKCancel
                    , MessageBoxImage.Asterisk
                    , MessageBoxResult.Cancel);
                // The Loaded handler switches the dialog to software rendering once its window
                // handle exists.
                msgDialog.Loaded += this.MsgDialog_Loaded;
                var parentWindow = Window.GetWindow(this);
                msgDialog.DataContext = parentWindow.DataContext;
                var model = parentWindow.DataContext as AsmWindowViewModel;
                if (model != null)
                {
                    // The width is set to 950 scaled by the window's horizontal factor. The height
                    // scales the dialog's own height by the vertical factor. Without an
                    // AsmWindowViewModel the size is left unchanged.
                    msgDialog.Width = 950 * model.ScaleX;
                    msgDialog.Height = msgDialog.Height * model.ScaleY;
                }
                msgDialog.Owner = parentWindow;
                msgDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                msgDialog.ShowActivated = true;
                // Closing the dialog or choosing Cancel keeps the wizard on step 1.
                if ((msgDialog.ShowDialog() == false) || (msgDialog.Result == MessageBoxResult.Cancel))
                {
                    existNextStep = false;
                }
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Go to Step2 = " + existNextStep.ToString());

            if (existNextStep)
            {
                // deviceList keeps every non-master entry. It is later handed to the register view
                // beside the filtered list.
                var deviceList = this._deviceDetection.EqSettingDataModelList.Where((data) =>
                {
                    return data.IsMaster == false;
                }).ToList();
                int recCount = 0;
                // Start from the configured limits, which the licence key options can then change
                // through the ref arguments.
                int MaxRecorder = ConstantManager.Instance.GetAsInt("MaxRecorder");
                int MaxIndependenceCamera = ConstantManager.Instance.GetAsInt("MaxIndependenceCamera");
                int MaxIndependenceEncoder = ConstantManager.Instance.GetAsInt("MaxIndependenceEncoder");
                int MaxIndependenceNetworkMic = ConstantManager.Instance.GetAsInt("MaxIndependenceNetworkMic");
                // The four limits start from configured constants and are passed by ref, so the
                // licence options can replace them. Only MaxRecorder is used below.
                LicenceKeyManage.Instance.GetOptionInfoCountFromRegistKeyInfoOptionList(
                    ref MaxRecorder, ref MaxIndependenceCamera, ref MaxIndependenceEncoder, ref MaxIndependenceNetworkMic);
                List<EquipmentSettingDataModel> checkDevices = new List<EquipmentSettingDataModel>();
                // Example: MaxRecorder 2 and the list R1, C1, R2, R3 give checkDevices R1, C1, R2.
                // recCount ends at 3, which triggers the warning below.
                foreach (var device in deviceList)
                {
                    if (device.EquipmentType == EquipmentSettingType.Recorder)
                    {
                        recCount = recCount + 1;
                        // Recorders beyond the limit are dropped in list order. Other device types
                        // are never capped here.
                        if (recCount <= MaxRecorder)
                        {
                            checkDevices.Add(device);
                        }
                    }
                    else
                    {
                        checkDevices.Add(device);
                    }
                }

                // OK continues with the capped list. Cancel or closing returns and stays on step
                // 1, even though ChangeDeviceMatchList has already reordered the grid list.
                if (recCount > MaxRecorder)
                {
                    var msgDialog = new ASMMessageBox(Properties.SettingMessageResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0002
                        , ""
                        , MessageBoxButton.OKCancel
                        , MessageBoxImage.Exclamation
                        , MessageBoxResult.Cancel);
                    msgDialog.Loaded += this.MsgDialog_Loaded;
                    var parentWindow = Window.GetWindow(this);
                    msgDialog.DataContext = parentWindow.DataContext;
                    var model = parentWindow.DataContext as AsmWindowViewModel;
                    if (model != null)
                    {
                        msgDialog.Width = 950 * model.ScaleX;
                        msgDialog.Height = msgDialog.Height * model.ScaleY;
                    }
                    msgDialog.Owner = parentWindow;
                    msgDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    msgDialog.ShowActivated = true;
                    if ((msgDialog.ShowDialog() == false) || (msgDialog.Result == MessageBoxResult.Cancel))
                    {
                        return;
                    }
                }

                // Keys are address:port strings and raw MAC strings. Example: two entries with the
                // same address and port but different MACs keep only the first.
                List<string> ipList = new List<string>();
                List<string> macList = new List<string>();
                List<EquipmentSettingDataModel> distinctList = new List<EquipmentSettingDataModel>();
                foreach (var device in checkDevices)
                {
                    // A device is skipped if either its IP:port or its MAC was already seen. The
                    // first occurrence wins.
                    if(!ipList.Contains(device.IpAddress + ":" + device.HttpPort.ToString()) && !macList.Contains(device.MacAddress))
                    {
                        ipList.Add(device.IpAddress + ":" + device.HttpPort.ToString());
                        macList.Add(device.MacAddress);
                        distinctList.Add(device);
                    }
                }

                // The tab switches to step 2 before the failover filter, so the notice below
                // appears with step 2 already on screen.
                Step2.IsSelected = true;
                this.Step2.Content = this._cameraRegister;

                bool exist_1300 = false;
                List<EquipmentSettingDataModel> devicesFilter1300 = new List<EquipmentSettingDataModel>();
                foreach (var device in distinctList)
                {
                    // RecorderInfo is read only for registered recorders, so unregistered
                    // recorders never need it.
                    if (device.EquipmentType == EquipmentSettingType.Recorder
                        && device.IsRegistered)
                    {
                        // Registered recorders in failover mode 3 or 4 are left out of
                        // registration, and the user is told once.
                        if (device.RecorderInfo.FailoverMode == 3
                            || device.RecorderInfo.FailoverMode == 4)
                        {
                            exist_1300 = true;
                            continue;
                        }
                    }
                    devicesFilter1300.Add(device);
                }

                if (exist_1300)
                {
                    var msgDialog = new ASMMessageBox(Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0014
                        , ""
                        , MessageBoxButton.OK
                        , MessageBoxImage.Asterisk
                        , MessageBoxResult.OK
                        , Window.GetWindow(this)
                        , false);
                    // Informational only, with just an OK button. The filtered devices are left
                    // out and the flow goes on either way.
                    msgDialog.ShowDialog();
                }

                // The filtered list is what gets registered, while the full non-master list goes
                // along as a second argument.
                this._cameraRegister.SetEquipmentInfo(devicesFilter1300, deviceList, this._window);
            }
        }
        /// <summary>
        /// Forces software rendering on the message box window once it has loaded, because a window
        /// handle exists only after load.
        /// </summary>
        private void MsgDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // The sender is the message box window that raised Loaded. Any other sender is
            // ignored.
            Window window = sender as Window;

            if (window != null)
            {
                // For a loaded top-level window, FromVisual returns its HwndSource, whose
                // CompositionTarget controls the rendering mode.
                System.Windows.Interop.HwndSource hwndSource = (System.Windows.Interop.HwndSource)PresentationSource.FromVisual(window);
                System.Windows.Interop.HwndTarget hwndTarget = hwndSource.CompositionTarget;

                // The mode is set only when it differs, so repeated loads do not reassign it.
                if (hwndTarget.RenderMode != System.Windows.Interop.RenderMode.SoftwareOnly)
                {
                    hwndTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                }
            }
        }

        private void AutoIPSetting(IPEasySettingDialog ipDialog, ObservableCollection<EquipmentSettingDataModel> defaultEquipmentList)
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Default device count = " + defaultEquipmentList.Count.ToString());

            // The dialog's Param carries the address settings the user chose. The same Param is
            // used again to build IPSetting in the ping-send completion handler.
            IPSetting ipSetting = new IPSetting(ipDialog.Param);
            // The array holds the devices that will receive an automatic address. Its length alone
            // decides which of the two paths below is taken.
            PSSSDK.DeviceData[] deviceArray = ipSetting.CreateDeviceDataByIPAuto(defaultEquipmentList, ipDialog.Param);

            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Default IPAddress device count = " + deviceArray.Length.ToString());

            // A non-empty array means some devices get automatic IPs. Account setup then follows
            // after re-detection, in DeviceDetection_CompletedEvent.
            if (deviceArray.Length != 0)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Start the device detection.");
                // Handlers are kept in static fields so that the same delegate instances can be
                // removed later.
                EquipmentDetection.CompEventIPAddrSet = new PSSSDK.IPAddressSetupCompletedEventHandler(IPAddressSetupCompletedEvent);
                EquipmentDetection.ChangeEventIPAddrSet = new PSSSDK.IPAddressSetupProgressChangedEventHandler(IPAddressSetupProgressChangedEvent);
                //イベントの登録
                this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupCompleted += EquipmentDetection.CompEventIPAddrSet;
                this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupProgressChanged += EquipmentDetection.ChangeEventIPAddrSet;

                //進捗状況
                this.ShowProgressBar(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0007, false);

                //自動IPアドレス採番送信要求
                PSSSDK.ErrorCode ret = ipSetting.SearchNetWorkIPAutoSetting(defaultEquipmentList, this._deviceDetection.EqDetection.EasyIpSettingInfo);
                if (ret != PSSSDK.ErrorCode.SUCCESS)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, string.Format("[ERROR] The device detection was error terminated. ret:{0}", ret));
                    // Remove the handlers on failure so that a later attempt does not fire them
                    // twice.
                    this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupCompleted -= EquipmentDetection.CompEventIPAddrSet;
                    this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupProgressChanged -= EquipmentDetection.ChangeEventIPAddrSet;
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0002
                        , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SET);
                    // Every default device is marked with the same failure text in error colour,
                    // because the request failed for the whole batch.
                    foreach (EquipmentSettingDataModel copy in defaultEquipmentList)
                    {
                        copy.Result = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0002;
                        copy.ErrorColor = true;
                    }
                    // The wizard stays on step 1 after this failure. Step 2 is not entered.
                    this.CloseProgressBar();
                }
            }
            else if (defaultEquipmentList.Where((data) =>
            {
                return data.NoUserRegist == true;
            }).ToList() != null)
            {
                // Only devices without an account are sent credentials on this path. Devices
                // listed only for their default address are left alone.
                List<EquipmentSettingDataModel> authList = new List<EquipmentSettingDataModel>();
                foreach (var device in defaultEquipmentList)
                {
                    if (device.NoUserRegist)
                    {
                        authList.Add(device);
                    }
                }

                // If no device lacks an account, nothing is sent and the method ends without
                // moving to step 2.
                if (authList.Count > 0)
                {
                    this.ShowProgressBar(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0008, false);

                    // Even share of 100 per device, truncated. For example, 3 devices step by 33,
                    // so progress ends at 99 and not 100.
                    int increment = (int)(100.0f / authList.Count);

                    // The values are read from the closed dialog object, which still holds what
                    // the user typed.
                    string username = ipDialog.txtUserName.Text;
                    string pass = ipDialog.txtPassword.Password;
                    // The re-entered password is passed to the sender together with the user name
                    // and password.
                    SendCgiForEquipmentSetting sender = new SendCgiForEquipmentSetting(username, pass, ipDialog.txtRePassword.Password);
                    var dataList = new ObservableCollection<EquipmentSettingDataModel>();
                    int progress = 0;
                    foreach (EquipmentSettingDataModel data in authList)
                    {
                        // One collection is reused for each device, so every CGI call handles
                        // exactly one device.
                        dataList.Clear();
                        dataList.Add(data);
                        // Send one device at a time so progress can advance after each device.
                        dataList = sender.SendCgiUserAuthSetting(dataList);
                        // Normal status means the account was accepted. The model then takes the
                        // new credentials and loses its no-user flag, so it no longer counts as a
                        // default device on a later Next click.
                        if (data.DeviceStatus == DeviceStatus.Normal)
                        {
                            data.Result = string.Empty;
                            data.ErrorColor = false;
                            data.UserName = username;
                            data.Password = pass;
                            var passBox = data.PassBox as PasswordBox;
                            // Keep the grid's PasswordBox in step with the new password, because
                            // ChangeDeviceMatchList reads Password back from it.
                            passBox.Password = pass;
                            // ViewPassword is a display string built from the new password and the
                            // box's mask character.
                            data.ViewPassword = SetupSettingInnerAddDevice.ConvertPasswordChar(pass, passBox.PasswordChar);
                            data.NoUserRegist = false;
                            data.Icon = ResourceAssistant.GetResources("states_normal") as Brush;
                        }
                        else
                        {
                            // On failure, the old credentials stay in place. The error text shows
                            // in the grid, and GoToStep2 will warn if user or password is still
                            // empty.
                            data.Result = Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0010;
                            data.ErrorColor = true;
                        }
                        progress = progress + increment;
                        // Progress rises by the same step after each device, whether it succeeded
                        // or failed.
                        this._progress.ProgressChange(progress);
                    }

                    CloseProgressBar();

                    // Only this path moves on to step 2 itself. The auto-IP path moves on from the
                    // detection completion handler.
                    this.GoToStep2();
                }

            }
        }

        /// <summary>
        /// With showModal true, ShowDialog would block the caller until the window closes. Both
        /// calls in this class pass false.
        /// </summary>
        private void ShowProgressBar(string message, bool showModal = true)
        {
            // Owner falls back to the hosting window when no target window was set. In non-modal
            // mode the main window is disabled, and CloseProgressBar enables it again.
            this._progress = new EquipmentProgressView(Visibility.Collapsed);
            this._progress.Owner = this._deviceDetection.TargetWindow != null ? this._deviceDetection.TargetWindow : Window.GetWindow(this);
            this._progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Reset to 0 and given the caption before showing, so the window never appears with
            // stale values.
            this._progress.ProgressChange(0);
            this._progress.ProgressStringChange(message);
            if (showModal)
            {
                this._progress.ShowDialog();
            }
            else
            {
                App.MasterWindow.IsEnabled = false;
                this._progress.Show();
            }
        }

        /// <summary>
        /// IPAddress登録進捗ハンドラ
        /// </summary>
        private void IPAddressSetupProgressChangedEvent(object sender, PSSSDK.IPAddressSetupProgressChangedEventArgs e)
        {
            // Both kinds show the same text. Only the log differs: the send phase logs one count,
            // and the ping phase logs a ping-send count and an assigned count.
            string message = string.Empty;
            if (e.Kind == PSSSDK.IPAddressSetupKind.KIND_SEND)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Send Count = " + e.Count[0].ToString());
                message = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.ADVANCED_SETTING_INNER_ADD_DEVICE_0030;
            }
            else
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "PingSend Count = " + e.Count[0].ToString() + ", Assigned Count = " + e.Count[1].ToString());
                message = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.ADVANCED_SETTING_INNER_ADD_DEVICE_0030;
            }
            this._progress.ProgressStringChange(message);
            // The SDK supplies the percentage directly, so no scaling is done here.
            this._progress.ProgressChange(e.ProgressPercentage);
        }

        private void CloseProgressBar()
        {
            // Can be called from worker threads, so closing is marshalled to the progress window's
            // dispatcher.
            this._progress.Dispatcher.Invoke(new Action(() =>
            {
                this._progress.Close();
                // The main window is re-enabled only if ShowProgressBar's non-modal path disabled
                // it. It is then focused and activated so input returns to it.
                if (App.MasterWindow.IsEnabled == false)
                {
                    App.MasterWindow.IsEnabled = true;
                    App.MasterWindow.Focus();
                    App.MasterWindow.Activate();
                }
            }));
        }

        /// <summary>
        /// IPAddress登録関連 IPAddress設定送信 完了ハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">IPAddress設定送信 完了情報</param>
        private void IPAddressSetupCompletedEvent(object sender, PSSSDK.IPAddressSetupCompletedEventArgs e)
        {
            //イベントの解除
            this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupCompleted -= EquipmentDetection.CompEventIPAddrSet;
            this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupProgressChanged -= EquipmentDetection.ChangeEventIPAddrSet;
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, string.Format("AssignIPAddressAuto callback. kind:{0} result:{1}", e.Kind, e.Result));

            IPSetting ipSetting;
            PSSSDK.ErrorCode ret;

            // The auto-IP flow has two phases. A ping-send phase finds free addresses, then a send
            // phase writes them. This handler sees both phases, so events are removed at the top
            // and added again only when another phase follows.
            if (e.Kind == PSSSDK.IPAddressSetupKind.KIND_PING_SEND)
            {
                switch (e.Result)
                {
                    case PSSSDK.ErrorCode.SUCCESS:
                        // A fresh IPSetting is built from the same dialog Param for the send
                        // phase.
                        ipSetting = new IPSetting(this._ipDialog.Param);

                        //イベントの登録
                        this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupCompleted += EquipmentDetection.CompEventIPAddrSet;
                        this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupProgressChanged += EquipmentDetection.ChangeEventIPAddrSet;

                        //進捗状況
                        this._progress.ProgressChange(0);
                        this._progress.ProgressStringChange(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0009);

                        //IPアドレスを機器探索の戻り値へ反映
                        foreach (var copy in e.Devices)
                        {
                            foreach (var target in _defaultEquipmentList)
                            {
                                if (target.IsMaster)
                                {
                                    continue;
                                }
                                if (DeviceSettingAssistant.ConvertMacAddr(copy.MACAddress.ToString()) == target.MacAddress)
                                {
                                    // Both the display address and the SDK record are updated
                                    // before the list is passed to SetNetWorkIPAutoSetting.
                                    target.IpAddress = copy.IPAddress.ToString();
                                    target.DeviceData.IPAddress = copy.IPAddress;
                                    break;
                                }
                            }
                        }

                        //自動IPアドレス再採番送信要求
                        ret = ipSetting.SetNetWorkIPAutoSetting(this._defaultEquipmentList, this._deviceDetection.EqDetection.EasyIpSettingInfo);
                        if (ret == PSSSDK.ErrorCode.SUCCESS)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Assign new IPAddress was started. Please wait...");
                            return;
                        }

                        APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, string.Format("[ERROR] Assign new IPAddress was error terminated. result:{0}", ret));
                        // Removed again on failure, so a later attempt starts with no handlers
                        // attached.
                        this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupCompleted -= EquipmentDetection.CompEventIPAddrSet;
                        this._deviceDetection.EqDetection.EasyIpSettingInfo.IPAddressSetupProgressChanged -= EquipmentDetection.ChangeEventIPAddrSet;
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0003
                            , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SET);
                        this.CloseProgressBar();
                        return;
                    // A cancelled ping phase closes the progress window and leaves the wizard on
                    // step 1.
                    case PSSSDK.ErrorCode.ERROR_CANCELED:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0004
                            , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_WARNING_TITLE);
                        this.CloseProgressBar();
                        return;
                    case PSSSDK.ErrorCode.ERROR_NET_OPEN_FAILED:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0005
                            , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SET);
                        this.CloseProgressBar();
                        return;
                }
            }

            // Reached only for KIND_SEND, because every ping-phase case returns before this point.
            if (e.Kind == PSSSDK.IPAddressSetupKind.KIND_SEND)
            {
                switch (e.Result)
                {
                    // Handlers are not re-added here. The worker thread subscribes to the
                    // detection events instead of the IP setup events.
                    case PSSSDK.ErrorCode.SUCCESS:
                        APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Assign new IPAddress was normal completed. Waiting for reboot devices...");
                        this._progress.ProgressStringChange(Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0012);
                        // The wait and the new detection run on a separate thread so the 60 second
                        // sleep does not freeze the progress window.
                        System.Threading.Thread thread = new System.Threading.Thread(ThreadDeviceDetectionAfterAutoAssignIPAddresses)
                        {
                            Name = "Thread device detection after auto assign IPAddresses."
                        };
                        // Threads created this way are foreground by default, so this one keeps
                        // running for its full wait even if the window closes.
                        thread.Start();
                        break;
                    case PSSSDK.ErrorCode.ERROR_CANCELED:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0005
                            , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_CAPTION_SET);
                        this.CloseProgressBar();
                        break;
                    case PSSSDK.ErrorCode.ERROR_NET_OPEN_FAILED:
                        MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0006
                            , Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.COM_MSG_WARNING_TITLE);
                        this.CloseProgressBar();
                        break;
                }
            }
        }

        private void ThreadDeviceDetectionAfterAutoAssignIPAddresses()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, "Start the device detection. Please wait...");
            // Wait 60 seconds so the devices can reboot with their new addresses before detection
            // runs again. This runs on a worker thread, so the UI is not blocked.
            System.Threading.Thread.Sleep(60000);
            // The static detection handler fields are replaced with delegates bound to this
            // instance. The += and -= calls below use these same instances.
            EquipmentDetection.ChangeEvent = new PSSSDK.DeviceDetectionProgressChangedEventHandler(DeviceDetectionProgress_ChangedEvent);
            EquipmentDetection.CompEvent = new PSSSDK.DeviceDetectionCompletedEventHandler(DeviceDetection_CompletedEvent);
            //イベントの登録
            this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionCompleted += EquipmentDetection.CompEvent;
            this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionProgressChanged += EquipmentDetection.ChangeEvent;

            //進捗状況
            this._progress.ProgressChange(0);
            this._progress.ProgressStringChange(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.EASY_SETTING_INNER_DEVICE_DETECTION_0002);

            //探索中制御を初期化
            do
            {
                Thread.Sleep(10);
            } while (this._deviceDetection.EqDetection.EasyIpSettingInfo.IsBusy);
            // Detection results arrive in DeviceDetection_CompletedEvent, which goes on to the
            // account setup and then to step 2.
            PSSSDK.ErrorCode Result = this._deviceDetection.EqDetection.EasyIpSettingInfo.StartDeviceDetection();
            if (Result != PSSSDK.ErrorCode.SUCCESS)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.mcInfo, string.Format("[ERROR] The device detection was error terminated for after auto assign IPAddresses. Result:{0}", Result));
                string message = Properties.SettingMessageResource.EASY_SETTING_INNER_DEVICE_DETECTION_0001;
                // The registry flag chooses which of the two failure texts is shown.
                if (!RegistryMove.GetFileMoveInstallRegistry())
                {
                    message = Properties.SettingMessageResource.EASY_SETTING_INNER_DEVICE_DETECTION_0001_GARSAVIK;
                }
                // Removed before the message is shown, so a later detection does not reach these
                // handlers.
                this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionCompleted -= EquipmentDetection.CompEvent;
                this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionProgressChanged -= EquipmentDetection.ChangeEvent;
                // This runs on the worker thread, so the message window is made on the UI thread.
                this.Dispatcher.Invoke(() =>
                {
                    var messageBox = new ASMMessageBox(message
                        , ""
                        , MessageBoxButton.OK
                        , MessageBoxImage.Exclamation
                        , MessageBoxResult.OK
                        , Window.GetWindow(this)
                        , false);
                    messageBox.ShowDialog();
                });
                // Called from the worker thread. CloseProgressBar marshals the close onto the
                // progress window's dispatcher.
                this.CloseProgressBar();
            }
        }

        private void DeviceDetectionProgress_ChangedEvent(object sender, PSSSDK.DeviceDetectionProgressChangedEventArgs e)
        {
            // Forwards the SDK percentage to the progress window.
            this._progress.ProgressChange(e.ProgressPercentage);
        }

        private void DeviceDetection_CompletedEvent(object sender, PSSSDK.DeviceDetectionCompletedEventArgs e)
        {
            // The method name, obtained by reflection, becomes the log tag for the trace entry.
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            APLog.Print(methodBase.ReflectedType.Name + "." + methodBase.Name, APLog.LogLevel.mcTrace, "Start");

            if (e.Result == PSSSDK.ErrorCode.SUCCESS)
            {
                // The devices are copied into a List so they can be enumerated repeatedly and
                // filtered with Where below.
                List<PSSSDK.DeviceData> dataList = new List<PSSSDK.DeviceData>();
                int detectCount = 0;
                foreach (PSSSDK.DeviceData copy in e.Devices)
                {
                    dataList.Add(copy);
                }

                // Every detected device is compared with every default entry. Example: two default
                // entries, each matched by one detected device, give a detectCount of 2.
                foreach (var device in dataList)
                {
                    foreach (var defaultData in _defaultEquipmentList)
                    {
                        if (defaultData.IsMaster)
                        {
                            continue;
                        }
                        // Work on a clone so the MAC adjustment for two-port recorders never
                        // alters the device data from the detection result.
                        PSSSDK.DeviceData cloneDevice = device.Clone();
                        if (NxSeriesCommon.IsTwoPortRecoder(device.ModelName))
                        {
                            // Two-port recorders report one MAC, but the list entry holds that MAC
                            // plus one, so the value is bumped before comparing. Example:
                            // 0012AB00000F becomes 000012AB000010 padded to 12 hex digits as
                            // 0012AB000010.
                            string macStr = Convert.ToString(Convert.ToInt64(device.MACAddress.ToString(), 16) + 1, 16).ToUpper().PadLeft(12, '0');
                            // PhysicalAddress.Parse accepts 12 hex digits without separators. Only
                            // the clone gets the changed MAC; the detected record keeps the
                            // original value.
                            cloneDevice.MACAddress = PhysicalAddress.Parse(macStr);
                        }
                        // ConvertMacAddr turns the SDK MAC string into the format stored in the
                        // list, so the two can be compared as strings.
                        if (DeviceSettingAssistant.ConvertMacAddr(cloneDevice.MACAddress.ToString()) == defaultData.MacAddress.ToString())
                        {
                            detectCount = detectCount + 1;
                        }
                        // The clone is only a local comparison value and is dropped after each
                        // pass.
                        cloneDevice = null;
                    }
                }
                // Per-device results are rewritten only when the match count differs from the list
                // size. Because a device is counted once per matching entry, duplicate MACs can
                // inflate the count.
                if (detectCount != _defaultEquipmentList.Count)
                {
                    foreach (EquipmentSettingDataModel data in _defaultEquipmentList)
                    {
                        // DefaultIfEmpty(null).First() gives null when no detected device matches.
                        // That marks the entry as not found again after its address changed.
                        if (dataList.Where(parm =>
                        {
                            // Contains, not equality, is used here, so a list MAC that is a
                            // substring of a detected MAC also counts as found.
                            return DeviceSettingAssistant.ConvertMacAddr(parm.MACAddress.ToString()).Contains(data.MacAddress);
                        }).DefaultIfEmpty(null).First() == null)
                        {
                            // The entry is flagged in error colour, but it is still sent the
                            // account settings below.
                            data.Result = Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0011;
                            data.ErrorColor = true;
                        }
                        else
                        {
                            data.Result = string.Empty;
                            data.ErrorColor = false;
                        }
                    }
                }
                // The caption changes to the account-setup text while the credentials are sent.
                this._progress.ProgressStringChange(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0008);
                // Removed before the long CGI work, so these handlers do not run again for this
                // detection.
                this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionCompleted -= EquipmentDetection.CompEvent;
                this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionProgressChanged -= EquipmentDetection.ChangeEvent;

                SendCgiForEquipmentSetting cgiSender = null;
                string userName = string.Empty;
                string password = string.Empty;
                string rePassword = string.Empty;
                // This handler can run off the UI thread, so the dialog controls are read through
                // the dispatcher.
                this.Dispatcher.Invoke(() =>
                {
                    userName = this._ipDialog.txtUserName.Text;
                    password = this._ipDialog.txtPassword.Password;
                    rePassword = this._ipDialog.txtRePassword.Password;
                });
                // One sender handles the whole default list in a single call, unlike the
                // per-device loop in AutoIPSetting.
                cgiSender = new SendCgiForEquipmentSetting(userName, password, rePassword);
                // The returned collection replaces the field, so later steps, including
                // ChangeDeviceMatchList, see what the sender returned.
                this._defaultEquipmentList = cgiSender.SendCgiUserAuthSetting(this._defaultEquipmentList);
                foreach (EquipmentSettingDataModel dataModel in this._defaultEquipmentList)
                {
                    if (dataModel.DeviceStatus == DeviceStatus.Normal)
                    {
                        dataModel.Result = string.Empty;
                        dataModel.ErrorColor = false;
                        dataModel.UserName = userName;
                        dataModel.Password = password;
                        // PasswordBox and the brush resource are UI objects and must be touched on
                        // the dispatcher thread.
                        this.Dispatcher.Invoke(() =>
                        {
                            var passBox = dataModel.PassBox as PasswordBox;
                            passBox.Password = password;
                            dataModel.ViewPassword = SetupSettingInnerAddDevice.ConvertPasswordChar(password, passBox.PasswordChar);
                            dataModel.Icon = ResourceAssistant.GetResources("states_normal") as Brush;
                        });
                        // Clearing the flag keeps the device from being treated as lacking an
                        // account on a later Next click.
                        dataModel.NoUserRegist = false;
                    }
                    else
                    {
                        // Devices whose account setup failed stay in the list, shown with the
                        // failure text in error colour.
                        dataModel.Result = Properties.SettingMessageResource.DEVICE_MNG_EASY_SETTING_0010;
                        dataModel.ErrorColor = true;
                    }
                }

                // Close the progress window and move to step 2 asynchronously on the UI thread.
                // Exceptions are only logged because nothing on this thread would catch them.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        CloseProgressBar();

                        this.GoToStep2();
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.mcErr, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }));
            }
            else
            {
                // On a failed detection, the handlers are removed and the progress window closes.
                // No message is shown, and the wizard stays on step 1.
                this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionCompleted -= EquipmentDetection.CompEvent;
                this._deviceDetection.EqDetection.EasyIpSettingInfo.DeviceDetectionProgressChanged -= EquipmentDetection.ChangeEvent;
                this.CloseProgressBar();
            }
        }
        #endregion
    }
}
