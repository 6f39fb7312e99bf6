/*
 * Provides the advanced-settings dialog for one or more camera channels. It binds the first target
 * view model to the form, then shows, hides and shrinks controls according to the model name, the
 * licence options and how many per-stream channels the caller passed. While open, the check box,
 * compression selection, stream combos and name boxes keep the shared view model and the caller's
 * CameraInfo dictionary in step. On OK it validates the channel names and, when four-stream mode
 * is off, asks for confirmation if the cameras are used elsewhere. It then copies the edited model
 * into every target, keeping each target's own channel number. FourStreamModeIsChecked, driven by
 * the multiSensor and aiMultiSensor flags, decides what "four-stream on" means for each device
 * family.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.FW;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    public partial class SetupSettingCameraAdvancedWindow : MahApps.Metro.Controls.MetroWindow
    {
        private const int MIN_INPUT_IPADDRESS = 0;

        private const int MAX_INPUT_IPADDRESS = 255;

        private readonly string EQUIPMENT_TYPE_RECORDER = SettingResource.EQUIPMENT_DIV_RECORDER;

        private readonly string EQUIPMENT_TYPE_CAMERA = SettingResource.EQUIPMENT_DIV_CAMERA;

        private readonly string EQUIPMENT_TYPE_MIC = SettingResource.EQUIPMENT_DIV_MIC;

        private readonly string EQUIPMENT_TYPE_ENCODER = SettingResource.EQUIPMENT_DIV_ENCODER;

        private readonly string EQUIPMENT_TYPE_DECODER = SettingResource.EQUIPMENT_DIV_DECODER;

        /// <summary>
        /// Holds no entries from any code in this class; nothing here adds to or reads it.
        /// </summary>
        private List<TextBox> _ipAddrTextBox = new List<TextBox>();

        /// <summary>
        /// The caller's collection; on OK every element is replaced in place by a copy of the
        /// edited model, so the caller sees the result through this same reference.
        /// </summary>
        private ObservableCollection<AdvancedSettingViewModel> _targets;

        /// <summary>
        /// Per-channel stream names and stream types keyed by channel 1 to 4, possibly with gaps;
        /// entries are changed in place, so the caller's dictionary carries the edits even when the
        /// dialog is cancelled.
        /// </summary>
        private Dictionary<int, CameraInfo> _fourStreamChNames;

        /// <summary>
        /// Background of txtStream1 captured before any validation, so CheckInputItem can undo the
        /// red error colour.
        /// </summary>
        private Brush _itemDefaultBackgroundColor;

        /// <summary>
        /// Set in the constructor only when channel entries exist; together with aiMultiSensor it
        /// selects how FourStreamModeIsChecked reads the check box.
        /// </summary>
        private bool multiSensor;

        private bool aiMultiSensor;

        /// <summary>
        /// Only targets[0] is shown and edited; the others take its values on OK. Every control
        /// height removed here is later multiplied by the window scale in Window_Loaded, because
        /// that runs after the constructor.
        /// </summary>
        public SetupSettingCameraAdvancedWindow(ObservableCollection<AdvancedSettingViewModel> targets, Dictionary<int, CameraInfo> fourStreamChNames)
        {
            InitializeComponent();
            // Must be read before CheckInputItem can paint any box red, otherwise the default
            // brush would be lost.
            _itemDefaultBackgroundColor = txtStream1.Background;
            // With no targets nothing is bound and _targets and _fourStreamChNames stay null, so
            // the dialog is left in its XAML default state.
            if (targets.Count <= 0)
            {
                return;
            }
            _targets = targets;
            _fourStreamChNames = fourStreamChNames;
            AdvancedSettingViewModel advancedSettingViewModel = targets[0];
            DeviceSettingArea.DataContext = advancedSettingViewModel;
            // Lets the view model call back into this window whenever its compression value
            // changes, passing itself as the argument.
            advancedSettingViewModel.Compression_ValueChanged = CompressionComboBox_SelectionChanged;
            // AutoTracking and Zentelix are shown as checked only for the value 1; OK writes back
            // 1 or 2.
            chkAutoTracking.IsChecked = advancedSettingViewModel.AutoTracking == 1;
            chkZentelix.IsChecked = advancedSettingViewModel.Zentelix == 1;
            // When the check box is hidden its state is set to AutoTracking == 0, and
            // OkButton_Click skips AutoTracking under the same two conditions, so that hidden
            // value is never saved. Removing this row shortens the window by 30.
            if (advancedSettingViewModel.AutoTrackingItem == null || (int)ConstantManager.Lineup == 290)
            {
                base.Height -= 30.0;
                chkAutoTracking.IsChecked = advancedSettingViewModel.AutoTracking == 0;
                chkAutoTracking.Visibility = Visibility.Collapsed;
            }
            // Channel entries decide the layout: with any entries the name boxes stay, and a box
            // whose key is missing is cleared and disabled.
            if (fourStreamChNames.Count > 0)
            {
                if (fourStreamChNames.ContainsKey(1))
                {
                    txtStream1.Text = fourStreamChNames[1].StreamChNames;
                }
                else
                {
                    txtStream1.Text = string.Empty;
                    txtStream1.IsEnabled = false;
                }
                if (fourStreamChNames.ContainsKey(2))
                {
                    txtStream2.Text = fourStreamChNames[2].StreamChNames;
                }
                else
                {
                    txtStream2.Text = string.Empty;
                    txtStream2.IsEnabled = false;
                }
                if (fourStreamChNames.ContainsKey(3))
                {
                    txtStream3.Text = fourStreamChNames[3].StreamChNames;
                }
                else
                {
                    txtStream3.Text = string.Empty;
                    txtStream3.IsEnabled = false;
                }
                if (fourStreamChNames.ContainsKey(4))
                {
                    txtStream4.Text = fourStreamChNames[4].StreamChNames;
                }
                else
                {
                    txtStream4.Text = string.Empty;
                    txtStream4.IsEnabled = false;
                }
                // Multi-sensor cameras and millimetre-wave radars keep the per-channel stream
                // combos but hide the single stream combo and the Zentelix option.
                if (MultiSensorCameraCommon.IsMultiSensorCamera(advancedSettingViewModel.SearchModelName) || RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
                {
                    cboStream.Visibility = Visibility.Collapsed;
                    chkZentelix.Visibility = Visibility.Collapsed;
                    textBlockStream1.Text = SettingResource.SETUP_SETTING_0012;
                    textBlockStream2.Text = SettingResource.SETUP_SETTING_0013;
                    textBlockStream3.Text = SettingResource.SETUP_SETTING_0014;
                    textBlockStream4.Text = SettingResource.SETUP_SETTING_0015;
                    // Stays 0 for cameras, so the num == 3 and num == 2 tests below only apply to
                    // radars.
                    int num = 0;
                    if (RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
                    {
                        // The radar channel count is clamped into 2..4: a count of 1 becomes 2 and
                        // a count of 6 becomes 4.
                        num = RadarCommon.GetChCount(advancedSettingViewModel.SearchModelName);
                        if (num < 2)
                        {
                            num = 2;
                        }
                        else if (num > 4)
                        {
                            num = 4;
                        }
                    }
                    // The fourth row is hidden for three channels. For example, a radar with num 2
                    // passes only the next test, loses rows 3 and 4 (120), and then loses 20 more
                    // in the radar branch, 140 in all.
                    if (MultiSensorCameraCommon.IsMultiSensorCamera3Eyes(advancedSettingViewModel.SearchModelName) || num == 3)
                    {
                        txtStream4.Visibility = Visibility.Collapsed;
                        cboStream4.Visibility = Visibility.Collapsed;
                        base.Height -= 40.0;
                    }
                    if (MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(advancedSettingViewModel.SearchModelName) || num == 2)
                    {
                        txtStream3.Visibility = Visibility.Collapsed;
                        cboStream3.Visibility = Visibility.Collapsed;
                        txtStream4.Visibility = Visibility.Collapsed;
                        cboStream4.Visibility = Visibility.Collapsed;
                        base.Height -= 120.0;
                    }
                    // For this family the check box is shown inverted: a FourStreamMode of 9 or 13
                    // leaves it unchecked, and FourStreamModeIsChecked then reports true because
                    // aiMultiSensor is set.
                    if (MultiSensorCameraCommon.IsNextMultiSensorCamera(advancedSettingViewModel.SearchModelName))
                    {
                        multiSensor = true;
                        aiMultiSensor = true;
                        if (advancedSettingViewModel.FourStreamMode == 9 || advancedSettingViewModel.FourStreamMode == 13)
                        {
                            chkFourStreamMode.IsChecked = false;
                        }
                        else
                        {
                            chkFourStreamMode.IsChecked = true;
                        }
                        chkFourStreamMode.Visibility = Visibility.Visible;
                        if (MultiSensorCameraCommon.IsMultiPtzCameraLongName(advancedSettingViewModel.SearchModelName))
                        {
                            txtFourStreamMode.Text = SettingResource.SETUP_SETTING_0017;
                        }
                        else if (MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(advancedSettingViewModel.SearchModelName))
                        {
                            txtFourStreamMode.Text = SettingResource.SETUP_SETTING_0018;
                        }
                        else
                        {
                            txtFourStreamMode.Text = SettingResource.SETUP_SETTING_0016;
                        }
                    }
                    else if (RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
                    {
                        // Radars and the other multi-sensor cameras fix four-stream mode on: the
                        // flags make FourStreamModeIsChecked true whatever the hidden check box
                        // holds.
                        multiSensor = true;
                        aiMultiSensor = false;
                        chkFourStreamMode.IsChecked = true;
                        chkFourStreamMode.Visibility = Visibility.Collapsed;
                        base.Height -= 20.0;
                    }
                    else
                    {
                        multiSensor = true;
                        aiMultiSensor = false;
                        chkFourStreamMode.IsChecked = true;
                        chkFourStreamMode.Visibility = Visibility.Collapsed;
                        base.Height -= 20.0;
                    }
                }
                else
                {
                    // Both flags false makes FourStreamModeIsChecked follow the check box
                    // directly.
                    multiSensor = false;
                    aiMultiSensor = false;
                    if (advancedSettingViewModel.FourStreamMode == 9 || advancedSettingViewModel.FourStreamMode == 13)
                    {
                        // For ordinary cameras the switch maps directly: 9 or 13 turns it on. Here
                        // only the name boxes of channels present in the dictionary are enabled.
                        chkFourStreamMode.IsChecked = true;
                        txtStream1.IsEnabled = fourStreamChNames.ContainsKey(1);
                        txtStream2.IsEnabled = fourStreamChNames.ContainsKey(2);
                        txtStream3.IsEnabled = fourStreamChNames.ContainsKey(3);
                        txtStream4.IsEnabled = fourStreamChNames.ContainsKey(4);
                    }
                    else
                    {
                        chkFourStreamMode.IsChecked = false;
                        txtStream1.IsEnabled = false;
                        txtStream2.IsEnabled = false;
                        txtStream3.IsEnabled = false;
                        txtStream4.IsEnabled = false;
                    }
                    chkFourStreamMode.Visibility = Visibility.Visible;
                    chkZentelix.Visibility = Visibility.Collapsed;
                    cboStream1.Visibility = Visibility.Collapsed;
                    cboStream2.Visibility = Visibility.Collapsed;
                    cboStream3.Visibility = Visibility.Collapsed;
                    cboStream4.Visibility = Visibility.Collapsed;
                    // Removes the four per-channel stream combo rows, which this branch hides.
                    base.Height -= 80.0;
                }
                // Puts default names "1" to "4" into empty channel boxes, or clears them, without
                // writing back into the dictionary.
                if (MultiSensorCameraCommon.IsNextMultiSensorCamera(advancedSettingViewModel.SearchModelName) || RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
                {
                    ChangeStreamName();
                }
            }
            else
            {
                // With no channel entries every name box and per-channel combo is hidden, and the
                // window shrinks by 260.
                base.Height -= 260.0;
                chkFourStreamMode.Visibility = Visibility.Collapsed;
                chkZentelix.Visibility = Visibility.Visible;
                txtStream1.Visibility = Visibility.Collapsed;
                txtStream2.Visibility = Visibility.Collapsed;
                txtStream3.Visibility = Visibility.Collapsed;
                txtStream4.Visibility = Visibility.Collapsed;
                cboStream1.Visibility = Visibility.Collapsed;
                cboStream2.Visibility = Visibility.Collapsed;
                cboStream3.Visibility = Visibility.Collapsed;
                cboStream4.Visibility = Visibility.Collapsed;
            }
            // Zentelix is hidden when the model has no Zentelix item or the NEXT licence option is
            // missing. OK then skips Zentelix under the same conditions.
            if (advancedSettingViewModel.ZentelixItem == null || !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.NEXT))
            {
                base.Height -= 30.0;
                chkZentelix.IsChecked = advancedSettingViewModel.Zentelix == 0;
                chkZentelix.Visibility = Visibility.Collapsed;
            }
            // V-series models never offer JPEG resolution or refresh: both combos are disabled and
            // their lists cleared. Otherwise they are enabled only when CompressionTechnology is
            // 1.
            if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(advancedSettingViewModel.Model) || VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(advancedSettingViewModel.BaseModelName))
            {
                JpegResolutionComboBox.IsEnabled = false;
                advancedSettingViewModel.JpegResolutionItem = null;
                GetJpegImageUpdateSpeedComboBox.IsEnabled = false;
                advancedSettingViewModel.GetJpegImageUpdateSpeedItem = null;
            }
            else if (advancedSettingViewModel.CompressionTechnology == 1)
            {
                JpegResolutionComboBox.IsEnabled = true;
                GetJpegImageUpdateSpeedComboBox.IsEnabled = true;
            }
            else
            {
                JpegResolutionComboBox.IsEnabled = false;
                GetJpegImageUpdateSpeedComboBox.IsEnabled = false;
            }
            // CompressionTechnology 1 disables the single stream combo, as
            // CompressionComboBox_SelectionChanged does when the value changes later.
            if (advancedSettingViewModel.CompressionTechnology == 1)
            {
                cboStream.IsEnabled = false;
            }
            else
            {
                cboStream.IsEnabled = true;
            }
        }

        /// <summary>
        /// Writes the switch state into ProxyFlag of the area's data context, read as an
        /// EquipmentSettingDataModel.
        /// </summary>
        private void SwProxyFlag_CheckChanged(object sender, RoutedEventArgs e)
        {
            SwitchButton switchButton = sender as SwitchButton;
            (DeviceSettingArea.DataContext as EquipmentSettingDataModel).ProxyFlag = (bool)switchButton.IsChecked;
        }

        /// <summary>
        /// Reacts to the user toggling four-stream mode. It sets FourStreamMode, enables or
        /// disables the name boxes and rebuilds the compression list for a model name with a
        /// suffix. For an AI multi-sensor camera, checking the box turns four-stream mode off,
        /// because FourStreamModeIsChecked inverts it.
        /// </summary>
        private void chkFourStreamMode_CheckChanged(object sender, RoutedEventArgs e)
        {
            AdvancedSettingViewModel advancedSettingViewModel = DeviceSettingArea.DataContext as AdvancedSettingViewModel;
            string text = advancedSettingViewModel.SearchModelName;
            if (FourStreamModeIsChecked())
            {
                // On: the suffix "-1" is added, FourStreamMode becomes 9, StreamType is forced to
                // 2, and the single stream combo stops taking clicks while still looking enabled.
                text += "-1";
                advancedSettingViewModel.FourStreamMode = 9;
                if (_fourStreamChNames.ContainsKey(1))
                {
                    txtStream1.IsEnabled = true;
                }
                if (_fourStreamChNames.ContainsKey(2))
                {
                    txtStream2.IsEnabled = true;
                }
                if (_fourStreamChNames.ContainsKey(3))
                {
                    txtStream3.IsEnabled = true;
                }
                if (_fourStreamChNames.ContainsKey(4))
                {
                    txtStream4.IsEnabled = true;
                }
                cboStream.IsHitTestVisible = false;
                advancedSettingViewModel.StreamType = 2;
            }
            else
            {
                // Off: the suffix "(FE)" is added, FourStreamMode becomes 1 and every name box is
                // disabled. StreamType is left as it was.
                text += "(FE)";
                advancedSettingViewModel.FourStreamMode = 1;
                txtStream1.IsEnabled = false;
                txtStream2.IsEnabled = false;
                txtStream3.IsEnabled = false;
                txtStream4.IsEnabled = false;
                cboStream.IsHitTestVisible = true;
            }
            if (MultiSensorCameraCommon.IsNextMultiSensorCamera(advancedSettingViewModel.SearchModelName) || RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
            {
                // Only these families have default names and per-channel combos to refresh.
                // ChangeCboStreamIsEnabled must run after FourStreamMode is updated, because it
                // reads FourStreamModeIsChecked again.
                ChangeStreamName();
                ChangeCboStreamIsEnabled(advancedSettingViewModel.CompressionTechnology);
            }
            int compressionTechnology = advancedSettingViewModel.CompressionTechnology;
            // The current CompressionTechnology is passed by ref, so GetCompressType can replace
            // it with a value valid for the new list, and that value is stored back.
            advancedSettingViewModel.CompressionTechnologyItem = DeviceSettingAssistant.GetCompressType(text, 0, "", "", false, ref compressionTechnology, advancedSettingViewModel.DeviceInfo);
            advancedSettingViewModel.CompressionTechnology = compressionTechnology;
            // A list with one row leaves nothing to choose, so the compression combo is locked
            // against clicks.
            if (advancedSettingViewModel.CompressionTechnologyItem.Rows.Count > 1)
            {
                cboCompress.IsHitTestVisible = true;
            }
            else
            {
                cboCompress.IsHitTestVisible = false;
            }
        }

        /// <summary>
        /// Called from the view model when compression changes. It rebuilds the JPEG resolution,
        /// JPEG refresh and stream type lists for the new compression. Each builder gets the
        /// current value by ref and may correct it, and the corrected value is written back. It
        /// then enables the matching controls and reselects each per-channel combo from the
        /// dictionary.
        /// </summary>
        private void CompressionComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            AdvancedSettingViewModel advancedSettingViewModel = sender;
            int streamType = 0;
            if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(advancedSettingViewModel.Model) || VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(advancedSettingViewModel.BaseModelName))
            {
                JpegResolutionComboBox.IsEnabled = false;
                advancedSettingViewModel.JpegResolutionItem = null;
                GetJpegImageUpdateSpeedComboBox.IsEnabled = false;
                advancedSettingViewModel.GetJpegImageUpdateSpeedItem = null;
            }
            else
            {
                streamType = advancedSettingViewModel.JpegResolution;
                advancedSettingViewModel.JpegResolutionItem = DeviceSettingAssistant.GetJpegResolution(advancedSettingViewModel.DeviceInfo.CatalogName, advancedSettingViewModel.DeviceInfo.DispCatalogName, advancedSettingViewModel.DeviceInfo.VersionNo, advancedSettingViewModel.ParentDeviceInfo.EquipmentType, (CompressType)(byte)advancedSettingViewModel.CompressionTechnology, (AdvancedSettingViewModel.LiveTargetType)advancedSettingViewModel.Live, ref streamType);
                advancedSettingViewModel.JpegResolution = streamType;
                float getJpegImageUpdateSpeed = advancedSettingViewModel.GetJpegImageUpdateSpeed;
                advancedSettingViewModel.GetJpegImageUpdateSpeedItem = DeviceSettingAssistant.GetJpegRefresh(advancedSettingViewModel.DeviceInfo.CatalogName, advancedSettingViewModel.DeviceInfo.DispCatalogName, advancedSettingViewModel.DeviceInfo.VersionNo, advancedSettingViewModel.ParentDeviceInfo.EquipmentType, (CompressType)(byte)advancedSettingViewModel.CompressionTechnology, (AdvancedSettingViewModel.LiveTargetType)advancedSettingViewModel.Live, ref getJpegImageUpdateSpeed);
                advancedSettingViewModel.GetJpegImageUpdateSpeed = getJpegImageUpdateSpeed;
                if (advancedSettingViewModel.CompressionTechnology == 1)
                {
                    JpegResolutionComboBox.IsEnabled = true;
                    GetJpegImageUpdateSpeedComboBox.IsEnabled = true;
                }
                else
                {
                    JpegResolutionComboBox.IsEnabled = false;
                    GetJpegImageUpdateSpeedComboBox.IsEnabled = false;
                }
            }
            streamType = advancedSettingViewModel.StreamType;
            advancedSettingViewModel.StreamTypeItem = DeviceSettingAssistant.GetStreamType(advancedSettingViewModel.DeviceInfo, advancedSettingViewModel.ParentDeviceInfo.EquipmentType, (CompressType)(byte)advancedSettingViewModel.CompressionTechnology, (AdvancedSettingViewModel.LiveTargetType)advancedSettingViewModel.Live, ref streamType);
            advancedSettingViewModel.StreamType = streamType;
            // With CompressionTechnology 1 every stream combo is disabled and the per-channel
            // selections are cleared to -1. The per-channel SelectionChanged handlers ignore -1,
            // so the stored StreamType values survive.
            if (advancedSettingViewModel.CompressionTechnology == 1)
            {
                cboStream.IsEnabled = false;
                cboStream1.IsEnabled = false;
                cboStream2.IsEnabled = false;
                cboStream3.IsEnabled = false;
                cboStream4.IsEnabled = false;
                cboStream1.SelectedIndex = -1;
                cboStream2.SelectedIndex = -1;
                cboStream3.SelectedIndex = -1;
                cboStream4.SelectedIndex = -1;
            }
            else
            {
                cboStream.IsEnabled = true;
                cboStream1.IsEnabled = true;
                // With four-stream mode off only the first channel combo is enabled, matching
                // ChangeCboStreamIsEnabled.
                if (FourStreamModeIsChecked())
                {
                    cboStream2.IsEnabled = true;
                    cboStream3.IsEnabled = true;
                    cboStream4.IsEnabled = true;
                }
                // Per-channel combos share the single stream combo's item list, so a rebuilt
                // StreamTypeItem reaches all of them.
                cboStream1.ItemsSource = cboStream.ItemsSource;
                cboStream2.ItemsSource = cboStream.ItemsSource;
                cboStream3.ItemsSource = cboStream.ItemsSource;
                cboStream4.ItemsSource = cboStream.ItemsSource;
                if (_fourStreamChNames.Count > 0)
                {
                    if (_fourStreamChNames.ContainsKey(1))
                    {
                        // StreamType is 1-based: index = StreamType - 1. A stored 0 selects index
                        // 1 and stores 2; a stored 3 selects index 2.
                        if (_fourStreamChNames[1].StreamType == 0)
                        {
                            cboStream1.SelectedIndex = _fourStreamChNames[1].StreamType + 1;
                            _fourStreamChNames[1].StreamType = cboStream1.SelectedIndex + 1;
                        }
                        else
                        {
                            cboStream1.SelectedIndex = _fourStreamChNames[1].StreamType - 1;
                        }
                    }
                    if (_fourStreamChNames.ContainsKey(2))
                    {
                        if (_fourStreamChNames[2].StreamType == 0)
                        {
                            cboStream2.SelectedIndex = _fourStreamChNames[2].StreamType + 1;
                            _fourStreamChNames[2].StreamType = cboStream2.SelectedIndex + 1;
                        }
                        else
                        {
                            cboStream2.SelectedIndex = _fourStreamChNames[2].StreamType - 1;
                        }
                    }
                    if (_fourStreamChNames.ContainsKey(3))
                    {
                        if (_fourStreamChNames[3].StreamType == 0)
                        {
                            cboStream3.SelectedIndex = _fourStreamChNames[3].StreamType + 1;
                            _fourStreamChNames[3].StreamType = cboStream3.SelectedIndex + 1;
                        }
                        else
                        {
                            cboStream3.SelectedIndex = _fourStreamChNames[3].StreamType - 1;
                        }
                    }
                    if (_fourStreamChNames.ContainsKey(4))
                    {
                        if (_fourStreamChNames[4].StreamType == 0)
                        {
                            cboStream4.SelectedIndex = _fourStreamChNames[4].StreamType + 1;
                            _fourStreamChNames[4].StreamType = cboStream4.SelectedIndex + 1;
                        }
                        else
                        {
                            cboStream4.SelectedIndex = _fourStreamChNames[4].StreamType - 1;
                        }
                    }
                }
            }
            // Keeps the single stream combo click-locked in four-stream mode after the list was
            // rebuilt.
            if (FourStreamModeIsChecked())
            {
                cboStream.IsHitTestVisible = false;
            }
        }

        /// <summary>
        /// Validates, optionally confirms, then commits. Invalid names show a message and keep the
        /// dialog open. A cancelled confirmation also keeps it open with nothing copied.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckInputItem())
            {
                new ASMMessageBox(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, this).ShowDialog();
                return;
            }
            // Leaving four-stream mode is checked for the cameras in use. Non-channel-1 cameras
            // are checked by the remote usage call and individual groups; channel-1 cameras by the
            // groups with ScreenCount 406. The first positive result ends the checks.
            if (!FourStreamModeIsChecked())
            {
                bool flag = false;
                Collection<int> cameraIdList = new Collection<int>();
                Collection<int> cameraIdList2 = new Collection<int>();
                Get4StreamModeOffCameraId(ref cameraIdList, ref cameraIdList2);
                if (cameraIdList.Count > 0 && ASDBRemoteObjectWrapper.ConfirmCameraIdListUsage(cameraIdList) != 0)
                {
                    flag = true;
                }
                if (!flag && cameraIdList2.Count > 0)
                {
                    flag = CheckGroup4M(cameraIdList2);
                }
                if (!flag && cameraIdList.Count > 0)
                {
                    flag = CheckindividualGroup(cameraIdList);
                }
                if (flag)
                {
                    ASMMessageBox aSMMessageBox = new ASMMessageBox(SettingMessageResource.SETUP_SETTING_INNER_ADD_DEVICE_0003, "", MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel, this);
                    aSMMessageBox.ShowDialog();
                    if (aSMMessageBox.Result == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
            }
            // Each target gets its own copy of the edited model, so targets do not share one
            // instance. The original Ch is saved first and restored afterwards, because the copy
            // carries channel 1's number.
            for (int i = 0; i < _targets.Count; i++)
            {
                int ch = _targets[i].Ch;
                _targets[i] = (DeviceSettingArea.DataContext as AdvancedSettingViewModel).GetCopy();
                // Same conditions as in the constructor, so a value hidden there is not
                // overwritten with the hidden check box state.
                if (_targets[i].AutoTrackingItem != null && (int)ConstantManager.Lineup != 290)
                {
                    _targets[i].AutoTracking = (((bool)chkAutoTracking.IsChecked) ? 1 : 2);
                }
                if (_targets[i].ZentelixItem != null && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.NEXT))
                {
                    _targets[i].Zentelix = (((bool)chkZentelix.IsChecked) ? 1 : 2);
                }
                _targets[i].Ch = ch;
            }
            // The names are written again from the boxes, because ChangeStreamName sets some texts
            // with the TextChanged handlers detached.
            if (_fourStreamChNames.Count > 0)
            {
                if (_fourStreamChNames.ContainsKey(1))
                {
                    _fourStreamChNames[1].StreamChNames = txtStream1.Text;
                }
                if (_fourStreamChNames.ContainsKey(2))
                {
                    _fourStreamChNames[2].StreamChNames = txtStream2.Text;
                }
                if (_fourStreamChNames.ContainsKey(3))
                {
                    _fourStreamChNames[3].StreamChNames = txtStream3.Text;
                }
                if (_fourStreamChNames.ContainsKey(4))
                {
                    _fourStreamChNames[4].StreamChNames = txtStream4.Text;
                }
                AdvancedSettingViewModel advancedSettingViewModel = DeviceSettingArea.DataContext as AdvancedSettingViewModel;
                // The stream types come from the per-channel combos; SelectedIndex -1 stores 0.
                if (MultiSensorCameraCommon.IsMultiSensorCamera(advancedSettingViewModel.SearchModelName) || RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
                {
                    if (_fourStreamChNames.ContainsKey(1))
                    {
                        _fourStreamChNames[1].StreamType = cboStream1.SelectedIndex + 1;
                    }
                    if (_fourStreamChNames.ContainsKey(2))
                    {
                        _fourStreamChNames[2].StreamType = cboStream2.SelectedIndex + 1;
                    }
                    if (_fourStreamChNames.ContainsKey(3))
                    {
                        _fourStreamChNames[3].StreamType = cboStream3.SelectedIndex + 1;
                    }
                    if (_fourStreamChNames.ContainsKey(4))
                    {
                        _fourStreamChNames[4].StreamType = cboStream4.SelectedIndex + 1;
                    }
                }
            }
            base.DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            base.DialogResult = false;
            Close();
        }

        /// <summary>
        /// After layout it forces software rendering on the window's HWND target and scales the
        /// size by the view model's ScaleX and ScaleY. It then fills the per-channel stream combos
        /// for multi-sensor and radar devices.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is Window window)
            {
                HwndTarget compositionTarget = (PresentationSource.FromVisual(window) as HwndSource).CompositionTarget;
                if (compositionTarget.RenderMode != RenderMode.SoftwareOnly)
                {
                    compositionTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            }
            if (base.DataContext is AsmWindowViewModel asmWindowViewModel)
            {
                // Scales the height that the constructor has already reduced; for example 400
                // after the reductions with ScaleY 1.5 becomes 600.
                base.Width *= asmWindowViewModel.ScaleX;
                base.Height *= asmWindowViewModel.ScaleY;
            }
            if (_fourStreamChNames.Count <= 0)
            {
                return;
            }
            AdvancedSettingViewModel advancedSettingViewModel = DeviceSettingArea.DataContext as AdvancedSettingViewModel;
            if (MultiSensorCameraCommon.IsMultiSensorCamera(advancedSettingViewModel.SearchModelName) || RadarCommon.IsMillimeterWaveRadar(advancedSettingViewModel.SearchModelName))
            {
                // Without a stream list there is nothing to select, so all four per-channel combos
                // are disabled.
                if (cboStream.ItemsSource != null)
                {
                    if (_fourStreamChNames.ContainsKey(1))
                    {
                        cboStream1.ItemsSource = cboStream.ItemsSource;
                        // StreamType 1 selects the first item. A stored 0 gives -1, which means no
                        // selection.
                        cboStream1.SelectedIndex = _fourStreamChNames[1].StreamType - 1;
                    }
                    else
                    {
                        cboStream1.IsEnabled = false;
                    }
                    if (_fourStreamChNames.ContainsKey(2))
                    {
                        cboStream2.ItemsSource = cboStream.ItemsSource;
                        cboStream2.SelectedIndex = _fourStreamChNames[2].StreamType - 1;
                    }
                    else
                    {
                        cboStream2.IsEnabled = false;
                    }
                    if (_fourStreamChNames.ContainsKey(3))
                    {
                        cboStream3.ItemsSource = cboStream.ItemsSource;
                        cboStream3.SelectedIndex = _fourStreamChNames[3].StreamType - 1;
                    }
                    else
                    {
                        cboStream3.IsEnabled = false;
                    }
                    if (_fourStreamChNames.ContainsKey(4))
                    {
                        cboStream4.ItemsSource = cboStream.ItemsSource;
                        cboStream4.SelectedIndex = _fourStreamChNames[4].StreamType - 1;
                    }
                    else
                    {
                        cboStream4.IsEnabled = false;
                    }
                }
                else
                {
                    cboStream1.IsEnabled = false;
                    cboStream2.IsEnabled = false;
                    cboStream3.IsEnabled = false;
                    cboStream4.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Stores the selection back as a 1-based StreamType. -1, from cleared selections, is
        /// ignored. The key 1 must exist in the dictionary.
        /// </summary>
        private void cboStream1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboStream1.SelectedIndex >= 0)
            {
                _fourStreamChNames[1].StreamType = cboStream1.SelectedIndex + 1;
            }
        }

        private void cboStream2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboStream2.SelectedIndex >= 0)
            {
                _fourStreamChNames[2].StreamType = cboStream2.SelectedIndex + 1;
            }
        }

        private void cboStream3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboStream3.SelectedIndex >= 0)
            {
                _fourStreamChNames[3].StreamType = cboStream3.SelectedIndex + 1;
            }
        }

        private void cboStream4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboStream4.SelectedIndex >= 0)
            {
                _fourStreamChNames[4].StreamType = cboStream4.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// Copies every edit straight into the dictionary entry for channel 1, which must exist.
        /// ChangeStreamName detaches this handler while it writes its own texts.
        /// </summary>
        private void txtStream1_TextChanged(object sender, TextChangedEventArgs e)
        {
            _fourStreamChNames[1].StreamChNames = txtStream1.Text;
        }

        private void txtStream2_TextChanged(object sender, TextChangedEventArgs e)
        {
            _fourStreamChNames[2].StreamChNames = txtStream2.Text;
        }

        private void txtStream3_TextChanged(object sender, TextChangedEventArgs e)
        {
            _fourStreamChNames[3].StreamChNames = txtStream3.Text;
        }

        private void txtStream4_TextChanged(object sender, TextChangedEventArgs e)
        {
            _fourStreamChNames[4].StreamChNames = txtStream4.Text;
        }

        /// <summary>
        /// Runs only in four-stream mode and checks each present channel name for a length of 1 to
        /// 60. Every box is checked, so all bad boxes turn red at once, and a passing box gets its
        /// saved default background back. Returns false if any box fails.
        /// </summary>
        private bool CheckInputItem()
        {
            bool result = true;
            if (FourStreamModeIsChecked())
            {
                if (_fourStreamChNames.ContainsKey(1))
                {
                    if (!new CheckInputStringLength(txtStream1.Text, 1, 60).CheckInputData())
                    {
                        txtStream1.Background = Brushes.Red;
                        result = false;
                    }
                    else
                    {
                        txtStream1.Background = _itemDefaultBackgroundColor;
                    }
                }
                if (_fourStreamChNames.ContainsKey(2))
                {
                    if (!new CheckInputStringLength(txtStream2.Text, 1, 60).CheckInputData())
                    {
                        txtStream2.Background = Brushes.Red;
                        result = false;
                    }
                    else
                    {
                        txtStream2.Background = _itemDefaultBackgroundColor;
                    }
                }
                if (_fourStreamChNames.ContainsKey(3))
                {
                    if (!new CheckInputStringLength(txtStream3.Text, 1, 60).CheckInputData())
                    {
                        txtStream3.Background = Brushes.Red;
                        result = false;
                    }
                    else
                    {
                        txtStream3.Background = _itemDefaultBackgroundColor;
                    }
                }
                if (_fourStreamChNames.ContainsKey(4))
                {
                    if (!new CheckInputStringLength(txtStream4.Text, 1, 60).CheckInputData())
                    {
                        txtStream4.Background = Brushes.Red;
                        result = false;
                    }
                    else
                    {
                        txtStream4.Background = _itemDefaultBackgroundColor;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Refreshes the four name boxes from the dictionary with the TextChanged handlers removed,
        /// so neither the default texts nor the cleared texts are written back into the dictionary.
        /// The handlers are reattached at the end.
        /// </summary>
        private void ChangeStreamName()
        {
            txtStream1.TextChanged -= txtStream1_TextChanged;
            txtStream2.TextChanged -= txtStream2_TextChanged;
            txtStream3.TextChanged -= txtStream3_TextChanged;
            txtStream4.TextChanged -= txtStream4_TextChanged;
            if (FourStreamModeIsChecked())
            {
                if (_fourStreamChNames.ContainsKey(1))
                {
                    // An empty or null stored name shows the channel number as a default, for
                    // example "2" for channel 2. The dictionary keeps its empty value until the
                    // user edits the box or OK copies the texts.
                    if (string.IsNullOrEmpty(_fourStreamChNames[1].StreamChNames))
                    {
                        txtStream1.Text = "1";
                    }
                    else
                    {
                        txtStream1.Text = _fourStreamChNames[1].StreamChNames;
                    }
                }
                if (_fourStreamChNames.ContainsKey(2))
                {
                    if (string.IsNullOrEmpty(_fourStreamChNames[2].StreamChNames))
                    {
                        txtStream2.Text = "2";
                    }
                    else
                    {
                        txtStream2.Text = _fourStreamChNames[2].StreamChNames;
                    }
                }
                if (_fourStreamChNames.ContainsKey(3))
                {
                    if (string.IsNullOrEmpty(_fourStreamChNames[3].StreamChNames))
                    {
                        txtStream3.Text = "3";
                    }
                    else
                    {
                        txtStream3.Text = _fourStreamChNames[3].StreamChNames;
                    }
                }
                if (_fourStreamChNames.ContainsKey(4))
                {
                    if (string.IsNullOrEmpty(_fourStreamChNames[4].StreamChNames))
                    {
                        txtStream4.Text = "4";
                    }
                    else
                    {
                        txtStream4.Text = _fourStreamChNames[4].StreamChNames;
                    }
                }
            }
            else
            {
                // With four-stream mode off the boxes are emptied, but the stored names remain for
                // when the mode is turned on again.
                txtStream1.Text = string.Empty;
                txtStream2.Text = string.Empty;
                txtStream3.Text = string.Empty;
                txtStream4.Text = string.Empty;
            }
            txtStream1.TextChanged += txtStream1_TextChanged;
            txtStream2.TextChanged += txtStream2_TextChanged;
            txtStream3.TextChanged += txtStream3_TextChanged;
            txtStream4.TextChanged += txtStream4_TextChanged;
        }

        /// <summary>
        /// Compression 1 disables all four per-channel combos. Otherwise four-stream mode enables
        /// all four, and with the mode off only the first is enabled.
        /// </summary>
        private void ChangeCboStreamIsEnabled(int compressionTechnology)
        {
            if (FourStreamModeIsChecked())
            {
                if (compressionTechnology == 1)
                {
                    cboStream1.IsEnabled = false;
                    cboStream2.IsEnabled = false;
                    cboStream3.IsEnabled = false;
                    cboStream4.IsEnabled = false;
                }
                else
                {
                    cboStream1.IsEnabled = true;
                    cboStream2.IsEnabled = true;
                    cboStream3.IsEnabled = true;
                    cboStream4.IsEnabled = true;
                }
            }
            else if (compressionTechnology == 1)
            {
                cboStream1.IsEnabled = false;
                cboStream2.IsEnabled = false;
                cboStream3.IsEnabled = false;
                cboStream4.IsEnabled = false;
            }
            else
            {
                cboStream1.IsEnabled = true;
                cboStream2.IsEnabled = false;
                cboStream3.IsEnabled = false;
                cboStream4.IsEnabled = false;
            }
        }

        /// <summary>
        /// Non-multi-sensor devices follow the check box. AI multi-sensor cameras read the box
        /// inverted. Other multi-sensor devices and radars always return true. Casting IsChecked to
        /// bool requires a non-null value.
        /// </summary>
        private bool FourStreamModeIsChecked()
        {
            if (multiSensor)
            {
                return !aiMultiSensor || !(bool)chkFourStreamMode.IsChecked;
            }
            return (bool)chkFourStreamMode.IsChecked;
        }

        /// <summary>
        /// Splits the targets' non-zero camera ids into channel-1 ids and all other ids; id 0 is
        /// skipped. For example, Ch1 id 10, Ch2 id 11 and Ch3 id 0 give {11} and {10}. If either
        /// list is null nothing is added; an exception is logged and leaves whatever was added so
        /// far.
        /// </summary>
        private void Get4StreamModeOffCameraId(ref Collection<int> colCameraId, ref Collection<int> colCameraId1chOnly)
        {
            try
            {
                if (colCameraId == null || colCameraId1chOnly == null)
                {
                    return;
                }
                for (int i = 0; i < _targets.Count; i++)
                {
                    if (_targets[i].Ch != 1 && _targets[i].CameraId != 0)
                    {
                        colCameraId.Add(_targets[i].CameraId);
                    }
                    else if (_targets[i].Ch == 1 && _targets[i].CameraId != 0)
                    {
                        colCameraId1chOnly.Add(_targets[i].CameraId);
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
            }
        }

        /// <summary>
        /// Returns true as soon as any group with ScreenCount 406 contains one of the given camera
        /// ids. A null result or an exception counts as not in use, and the exception is logged.
        /// </summary>
        private bool CheckGroup4M(Collection<int> colCameraId1chOnly)
        {
            try
            {
                Collection<GroupSettingModel> groupSettingData = new Collection<GroupSettingModel>();
                ASDBRemoteObjectWrapper.GetGroupSetting(ref groupSettingData);
                if (groupSettingData != null)
                {
                    foreach (GroupSettingModel item in groupSettingData)
                    {
                        if (item.ScreenCount != 406)
                        {
                            continue;
                        }
                        foreach (GroupSettingInfoModel settingInfo in item.SettingInfoCollection)
                        {
                            if (colCameraId1chOnly.Contains(settingInfo.CameraId))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
                return false;
            }
        }

        /// <summary>
        /// Reads up to the configured MaxUser users, then each user's individual groups, and
        /// returns true at the first camera id in any camera group data. Users or groups with null
        /// lists are skipped, and an exception is logged and gives false.
        /// </summary>
        private bool CheckindividualGroup(Collection<int> colCameraId)
        {
            try
            {
                Collection<UserDataModel> userList = null;
                Collection<int> collection = new Collection<int>();
                ASDBRemoteObjectWrapper.GetUserList(ref userList, ConstantManager.Instance.GetAsInt("MaxUser"));
                if (userList != null)
                {
                    foreach (UserDataModel item in userList)
                    {
                        collection.Add(item.UserSeq);
                    }
                    foreach (int userSeq in collection)
                    {
                        Collection<IndividualGroupModel> individualGroupList = null;
                        ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(userSeq, ref individualGroupList);
                        if (individualGroupList == null)
                        {
                            continue;
                        }
                        foreach (IndividualGroupModel item2 in individualGroupList)
                        {
                            if (item2.CameraGroupData == null)
                            {
                                continue;
                            }
                            foreach (CameraGroupDataModel item3 in item2.CameraGroupData)
                            {
                                if (colCameraId.Contains(item3.CameraId))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
                return false;
            }
        }

        /// <summary>
        /// One per-channel entry shared with the caller: StreamChNames is the channel's display
        /// name, limited to 1 to 60 characters when validated. StreamType is the 1-based position
        /// in the stream type list, where 0 means no selection in Window_Loaded.
        /// </summary>
        public class CameraInfo
        {
            public string StreamChNames { get; set; }

            public int StreamType { get; set; }
        }
    }
}
