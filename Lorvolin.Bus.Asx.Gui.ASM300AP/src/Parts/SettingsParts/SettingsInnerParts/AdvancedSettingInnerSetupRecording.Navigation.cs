/*
 * Handles the navigation buttons of the advanced recording setup step and the per-channel MOR
 * settings dialog. Next and Back first validate the schedule area, and either stops there on
 * failure. Next then warns if any camera's smart coding was switched on, compared with the values
 * saved in _smartCodingDic. It calls ChangeStreamType, rebuilds the equipment list in the order of
 * _registEquipmentList, and attaches CGI lists to each camera or to each camera under a recorder.
 * Finally it hands that list and _recorderPropertieDic to the go-to-send-config delegate. The MOR
 * button builds an HttpConnection that suits the equipment type, opens MORSettingWindow, and
 * stores the accepted result in the parent's PcMORInfoList under the channel ID.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
	/// <summary>
	/// AdvancedSettingInnerSetupRecording.xaml の相互作用ロジック
	/// </summary>
	public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        #region 定義

        /// <summary>
        /// 次の画面表示を通知するデリゲートを定義します。
        /// </summary>
        public delegate void GoToSendConfig(List<AdvancedSettingTreeNodeViewModel> list, Dictionary<string, RecorderBinModel> recorderPropertieDic);

        /// <summary>
        /// 前の画面表示を通知するデリゲートを定義します。
        /// </summary>
        public delegate void BackToCameraRegistDisplay();

        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 送出設定ボタンクリックイベントハンドラ
        /// </summary>
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            // The schedule check comes first: on failure only the error box is shown, so no
            // warning appears, no CGI lists are built and the next-screen delegate is not called.
            if (!DeviceSettingAssistant.CheckSchedule(ScheduleArea.DataContext as ScheduleViewModel))
            {
                MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE,
                    SettingMessageResource.COM_MSG_CAPTION_SETTING_ERROR,
                    MessageBoxButton.OK);
                return;
            }

            // スマートコーディングをオンにした場合にポップアップを表示する
            bool isChangedSmarCodingOnFlag = false;
            // A top-level item with child nodes is treated as a recorder and its children are
            // checked; an item without children is treated as a camera. Each NodeID with an
            // AdvancedViewModel must be a key in _smartCodingDic, or the indexer throws
            // KeyNotFoundException.
            foreach (AdvancedSettingTreeNodeViewModel advancedSettingTreeNodeViewModel in RegistTree.ItemsSource)
            {
                // The inner break only leaves the child loop, so this check is what stops the
                // outer scan once a match has been found.
                if (isChangedSmarCodingOnFlag)
                {
                    break;
                }
                // 録画装置の場合
                if (advancedSettingTreeNodeViewModel.Nodes.Count > 0)
                {
                    foreach (AdvancedSettingTreeNodeViewModel advancedSettingTreeNodeViewModelInNodes in advancedSettingTreeNodeViewModel.Nodes)
                    {
                        // Only a change to the value 1 counts. For example, saved 0 and now 1
                        // shows the warning, but saved 1 and now 1, or saved 1 and now 0, does
                        // not.
                        if (advancedSettingTreeNodeViewModelInNodes.AdvancedViewModel != null &&
                            _smartCodingDic[advancedSettingTreeNodeViewModelInNodes.NodeID] != advancedSettingTreeNodeViewModelInNodes.AdvancedViewModel.SmartCoding &&
                            advancedSettingTreeNodeViewModelInNodes.AdvancedViewModel.SmartCoding == 1)
                        {
                            isChangedSmarCodingOnFlag = true;
                            break;
                        }
                    }
                }
                // カメラの場合
                else
                {
                    if (advancedSettingTreeNodeViewModel.AdvancedViewModel != null &&
                        _smartCodingDic[advancedSettingTreeNodeViewModel.NodeID] != advancedSettingTreeNodeViewModel.AdvancedViewModel.SmartCoding &&
                        advancedSettingTreeNodeViewModel.AdvancedViewModel.SmartCoding == 1)
                    {
                        isChangedSmarCodingOnFlag = true;
                        break;
                    }
                }
            }

            // スマートコーディングをオンにした場合の警告表示
            if (isChangedSmarCodingOnFlag)
            {
                // The warning is an OK-only dialog owned by the hosting window, and processing
                // continues after it is closed whatever the user does.
                Window window = Window.GetWindow(this);
                ASMMessageBox box = new ASMMessageBox(
                    SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0056,
                    SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0057,
                     MessageBoxButton.OK,
                    MessageBoxImage.Asterisk,
                    MessageBoxResult.OK,
                    window,
                    false);
                box.ShowDialog();
            }

            // ChangeStreamType runs before the lists and CGI commands are built, so any changes it
            // makes to the view models are seen by GetCameraCgiList below.
            ChangeStreamType();

            #region 画面表示
            // 画面表示時のインスタンスとユーザが編集をした後のインスタンスは異なるため、
            // 画面表示時（CameraRegist.xaml.cs内）機器の配置情報を保存する。
            Dictionary<int, AdvancedSettingTreeNodeViewModel> registEquipmentDict = new Dictionary<int, AdvancedSettingTreeNodeViewModel>();
            // For each NodeID only the first entry in _registEquipmentList is kept; later
            // duplicates are dropped.
            foreach (AdvancedSettingTreeNodeViewModel registEquipment in _registEquipmentList)
            {
                if (!registEquipmentDict.ContainsKey(registEquipment.NodeID))
                {
                    registEquipmentDict.Add(registEquipment.NodeID, registEquipment);
                }
            }
            // ユーザが編集をした機器情報をDictionary型で持つ。
            Dictionary<int, AdvancedSettingTreeNodeViewModel> displayEquipmentDict = new Dictionary<int, AdvancedSettingTreeNodeViewModel>();
            // The same first-wins rule applies to the edited tree items, keyed by NodeID.
            foreach (AdvancedSettingTreeNodeViewModel displayEquipment in RegistTree.ItemsSource)
            {
                if (!displayEquipmentDict.ContainsKey(displayEquipment.NodeID))
                {
                    displayEquipmentDict.Add(displayEquipment.NodeID, displayEquipment);
                }
            }

            // 画面表示時（CameraRegist.xaml.cs内）機器の配置情報を保存したものと、
            // ユーザが編集をした機器情報を同じ順番のリストにする(次の設定画面に引数として渡すリスト)。
            List<AdvancedSettingTreeNodeViewModel> list = new List<AdvancedSettingTreeNodeViewModel>();
            // Each originally registered NodeID takes the edited instance if the tree has one, or
            // the original otherwise. Tree items whose NodeID was never registered are left out.
            // For example, registered IDs 3 and 5 with tree IDs 5 and 7 give the original 3, the
            // edited 5, and no 7.
            foreach (var registEquipment in registEquipmentDict)
            {
                if (displayEquipmentDict.ContainsKey(registEquipment.Key))
                {
                    list.Add(displayEquipmentDict[registEquipment.Key]);
                }
                else
                {
                    list.Add(registEquipment.Value);
                }
            }
            #endregion

            // The local host addresses are resolved once and reused for every camera to pick a
            // same-segment source address.
            IPAddress[] hostIP = Dns.GetHostAddresses(Dns.GetHostName());

            // 各録画装置・カメラ一覧を設定する
            foreach (AdvancedSettingTreeNodeViewModel advancedSettingTreeNodeViewModel in list)
            {

                // カメラの場合
                if (advancedSettingTreeNodeViewModel.EquipmentType != EquipmentSettingType.Recorder)
                {
                    // Cameras without an AdvancedViewModel get no CGI list.
                    if (advancedSettingTreeNodeViewModel.AdvancedViewModel != null)
                    {
                        string sameSegment = string.Empty;
                        string tempIpAddress;

                        string srcAddr;
                        srcAddr = advancedSettingTreeNodeViewModel.IpAddress;
                        tempIpAddress = srcAddr.Remove(srcAddr.IndexOf(".") + 1);

                        // The first local IPv4 address with the same prefix is used. If none
                        // matches, sameSegment stays empty.
                        foreach (IPAddress address in hostIP)
                        {
                            if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                string host = address.ToString();
                                if (host.StartsWith(tempIpAddress))
                                {
                                    sameSegment = host;
                                    break;
                                }
                            }
                        }

                        // A directly registered camera uses its own SetDataDic and the chosen
                        // local address, with -1 passed as the channel.
                        advancedSettingTreeNodeViewModel.Cgis = DeviceSettingAssistant.GetCameraCgiList(advancedSettingTreeNodeViewModel.AdvancedViewModel, advancedSettingTreeNodeViewModel.SetDataDic, sameSegment, -1);

                        // 配下に機器がある場合はチャンネルごとのCGIリストを作成する
                        if (advancedSettingTreeNodeViewModel.Nodes.Count >= 1)
                        {
                            // A camera with child nodes also gets per-channel CGI lists built from
                            // the parent's list just assigned, so this must follow the assignment
                            // of Cgis.
                            DeviceSettingAssistant.CreateCgiListForEachChannel(advancedSettingTreeNodeViewModel.EquipmentType, advancedSettingTreeNodeViewModel.Nodes, advancedSettingTreeNodeViewModel.Cgis);
                        }
                    }
                }
                // 録画装置の場合
                else
                {
                    // 下位のカメラ全てにCGI設定して送出設定へ渡す
                    foreach (AdvancedSettingTreeNodeViewModel advancedSettingTreeNodeViewModelInList in advancedSettingTreeNodeViewModel.Nodes)
                    {
                        // Recorder children without an AdvancedViewModel are skipped. The others
                        // get CGI built from the recorder's SetDataDic and IP address and their
                        // own EncChannelId.
                        if (advancedSettingTreeNodeViewModelInList.AdvancedViewModel != null)
                        {
                            // The model-name adjustment below is applied only when the parent
                            // recorder belongs to one of these three series.
                            if (NxSeriesCommon.IsNxSeries(advancedSettingTreeNodeViewModel.ModelName) ||
                                NxSeriesCommon.IsNuSeries(advancedSettingTreeNodeViewModel.ModelName) ||
                                NxSeriesCommon.IsNxHighendSeries(advancedSettingTreeNodeViewModel.ModelName))
                            {
                                string model;

                                if (DeviceSettingCommon.IsRegistrableCamera(advancedSettingTreeNodeViewModelInList.AdvancedViewModel.Model) &&
                                    !DeviceSettingCommon.IsI_PRO_Old(advancedSettingTreeNodeViewModelInList.AdvancedViewModel.Model))
                                {
                                    // NX-HE 対応　外地向け機種対応としてこれ以前に付加されていた 'XX-:' を除外して判定する
                                    model = Regex.Replace(advancedSettingTreeNodeViewModelInList.AdvancedViewModel.Model, "^..-|^\\*", "");
                                }
                                else
                                {
                                    // Cameras that are not registrable, or that count as old
                                    // models, keep their model text as it is.
                                    model = advancedSettingTreeNodeViewModelInList.AdvancedViewModel.Model;
                                }

                                // RS-720 対応 以下リビジョンの新生産機対応
                                if (model.StartsWith("U") && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(advancedSettingTreeNodeViewModelInList.AdvancedViewModel.BaseModelName))
                                {
                                    // Any exception while reading or comparing the version is
                                    // swallowed, and CameraModelName is then left unchanged.
                                    try
                                    {
                                        double recVersion = 0;
                                        // The recorder version is normalised and parsed with the
                                        // invariant culture. If parsing fails, no suffix is added.
                                        if (double.TryParse(EquipmentManager.AdjustVersion(advancedSettingTreeNodeViewModel.Version), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out recVersion))
                                        {
                                            // The suffix is added when the recorder version is at
                                            // or above the Vxx_00450 threshold, or for the Nu and
                                            // high-end Nx series whatever the version. For
                                            // example, model "UX" becomes CameraModelName "UXA".
                                            if (recVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Vxx_00450) || NxSeriesCommon.IsNuSeries(advancedSettingTreeNodeViewModel.ModelName) || NxSeriesCommon.IsNxHighendSeries(advancedSettingTreeNodeViewModel.ModelName))
                                            {
                                                advancedSettingTreeNodeViewModelInList.AdvancedViewModel.CameraModelName = model + "A";
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            // This call sits outside the series check, so every child with an
                            // AdvancedViewModel gets a CGI list, whether or not its name was
                            // adjusted.
                            advancedSettingTreeNodeViewModelInList.Cgis = DeviceSettingAssistant.GetCameraCgiList(advancedSettingTreeNodeViewModelInList.AdvancedViewModel, advancedSettingTreeNodeViewModel.SetDataDic, advancedSettingTreeNodeViewModel.IpAddress, advancedSettingTreeNodeViewModelInList.CamModel.EncChannelId);
                        }
                    }
                }
            }

            // 次画面表示通知
            if (null != _delegateGoToSendConfigDisplay)
            {
                // If no handler is set, the merged list is not passed on, although the Cgis values
                // already written stay on the view models.
                _delegateGoToSendConfigDisplay(list, _recorderPropertieDic);
            }
        }

        /// <summary>
        /// 戻るボタンクリックイベントハンドラ
        /// </summary>
        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            // Back uses the same schedule check as Next and blocks navigation on failure.
            if (!DeviceSettingAssistant.CheckSchedule(ScheduleArea.DataContext as ScheduleViewModel))
            {
                MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_OUTOFUSE,
                    SettingMessageResource.COM_MSG_CAPTION_SETTING_ERROR,
                    MessageBoxButton.OK);

                return;
            }

            // 前画面表示通知
            if (null != _delegateBackToCameraRegistDisplay)
            {
                // Nothing is collected or rebuilt before going back; only the delegate, if set, is
                // called.
                _delegateBackToCameraRegistDisplay();
            }
        }

        /// <summary>
        /// MOR設定ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMorSetting_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext must be an AdvancedSettingViewModel. Otherwise
            // viewModel is null and the next line throws.
            AdvancedSettingViewModel viewModel = (sender as FrameworkElement).DataContext as AdvancedSettingViewModel;

            List<PCMORSettingModel> info = new List<PCMORSettingModel>();
            // Existing MOR settings for this channel are passed to the dialog. Otherwise it starts
            // from an empty list.
            if (viewModel.ParentDeviceInfo.PcMORInfoList.ContainsKey(viewModel.DeviceInfo.ChannelId))
            {
                info = viewModel.ParentDeviceInfo.PcMORInfoList[viewModel.DeviceInfo.ChannelId];
            }

            // 各カメラ初期化（未検出の場合は動作しない）
            HttpConnection camera = new HttpConnection("", 0, false, HttpConnection.AuthenticationType.Ntlm, false);
            // If no branch below replaces them, the placeholder connection (empty host, port 0)
            // and these empty defaults reach the dialog unchanged. This happens for NonRecorder,
            // and for WithRecorder catalogs that contain neither GXE name.
            string equipmentType = string.Empty;
            int channelId = 0;
            string catalogName = string.Empty;
            string settingDeviceName = string.Empty;

            // ASM共通設定取得
            SystemSettingModel systemSettingModel = null;
            // On failure this is logged. If systemSettingModel is still null, no dialog is opened,
            // since the connection branches below need its proxy fields.
            if (ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSettingModel) != 0)
            {
                APLog.Print("EquipmentCatalogSetting.GetEquipmentCatalogSetting()", APLog.LogLevel.CAT_ERR, "設定取得失敗");
                if (systemSettingModel == null)
                {
                    return;
                }
            }
            // Only the three listed equipment types open the dialog; any other value returns
            // without showing it.
            switch (viewModel.ParentDeviceInfo.EquipmentType)
            {
                case EquipmentSettingType.Recorder:
                    // With Live equal to 1, the connection goes through the parent recorder's
                    // address on port 60000 plus the channel ID, so channel 3 gives port 60003.
                    // The type is "Recorder" and the recorder's catalog name is used.
                    if (viewModel.Live == 1)
                    {
                        // 録画装置の場合
                        equipmentType = "Recorder";
                        channelId = viewModel.DeviceInfo.ChannelId;
                        catalogName = viewModel.ParentDeviceInfo.RecorderInfo.CatalogName;

                        // Both recorder-type branches use the camera's login ID, its password
                        // encoded through SecureStringConverter, the parent's proxy and SSL flags
                        // and the camera's authentication setting.
                        camera = new HttpConnection(viewModel.ParentDeviceInfo.IpAddress,
                            60000 + viewModel.DeviceInfo.ChannelId,
                            systemSettingModel.HttpProxyAddress,
                            systemSettingModel.HttpProxyPortNo, 
                            viewModel.ParentDeviceInfo.ProxyFlag,
                            viewModel.DeviceInfo.CameraLogId,
                            SecureStringConverter.Encode(viewModel.DeviceInfo.CameraLogPass),
                            viewModel.ParentDeviceInfo.SslFlag,
                            viewModel.DeviceInfo.Authentication,
                            false);
                    }
                    else
                    {
                        // カメラの場合
                        equipmentType = "Camera";
                        channelId = viewModel.DeviceInfo.ChannelId;
                        catalogName = viewModel.DeviceInfo.CatalogName;

                        // Without Live, the camera is reached directly at its own IP address and
                        // HTTP port, and its own catalog name is used.
                        camera = new HttpConnection(viewModel.DeviceInfo.IPAddress,
                            viewModel.DeviceInfo.HttpPortNo,
                            systemSettingModel.HttpProxyAddress,
                            systemSettingModel.HttpProxyPortNo, 
                            viewModel.ParentDeviceInfo.ProxyFlag,
                            viewModel.DeviceInfo.CameraLogId,
                            SecureStringConverter.Encode(viewModel.DeviceInfo.CameraLogPass),
                            viewModel.ParentDeviceInfo.SslFlag,
                            viewModel.DeviceInfo.Authentication,
                            false);
                    }
                    break;

                case EquipmentSettingType.WithRecorder:
                    // 機種鑑別
                    if (viewModel.DeviceInfo.CatalogName.Contains("GXE500") || viewModel.DeviceInfo.CatalogName.Contains("GXE100"))
                    {
                        // エンコーダの場合
                        equipmentType = "Encoder";
                        channelId = viewModel.DeviceInfo.EncChannelId;
                        catalogName = viewModel.ParentDeviceInfo.RecorderInfo.CatalogName;

                        camera = new HttpConnection(viewModel.ParentDeviceInfo.IpAddress,
                            viewModel.ParentDeviceInfo.HttpPort,
                            systemSettingModel.HttpProxyAddress,
                            systemSettingModel.HttpProxyPortNo, 
                            viewModel.ParentDeviceInfo.ProxyFlag,
                            viewModel.ParentDeviceInfo.RecorderInfo.EquipmentLoginId,
                            SecureStringConverter.Encode(viewModel.ParentDeviceInfo.RecorderInfo.EquipmentLoginPass),
                            viewModel.ParentDeviceInfo.SslFlag,
                            (HttpConnection.AuthenticationType)viewModel.ParentDeviceInfo.Authentication,
                            false);
                    }
                    break;

                // NonRecorder keeps the placeholder connection and the empty type, channel and
                // catalog values.
                case EquipmentSettingType.NonRecorder:
                    break;

                default:
                    return;
            }

            // The camera name is set for every type that reaches this point and is shown as the
            // target in the dialog.
            settingDeviceName = viewModel.DeviceInfo.CameraName;

            MORSettingWindow popup = new MORSettingWindow(info, equipmentType, channelId, catalogName, camera, settingDeviceName);
            // The dialog is modal, owned by _window and centred on it, so the code below runs only
            // after it closes.
            popup.Owner = _window;
            popup.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            popup.ShowDialog();

            // Only an accepted dialog changes data. The list is stored under DeviceInfo.ChannelId,
            // even for encoders whose connection used EncChannelId, and an existing entry is
            // replaced rather than merged.
            if (popup.DialogResult == true)
            {
                if (!viewModel.ParentDeviceInfo.PcMORInfoList.ContainsKey(viewModel.DeviceInfo.ChannelId))
                {
                    viewModel.ParentDeviceInfo.PcMORInfoList.Add(viewModel.DeviceInfo.ChannelId, popup.PCMORInfoList);
                }
                else
                {
                    viewModel.ParentDeviceInfo.PcMORInfoList[viewModel.DeviceInfo.ChannelId] = popup.PCMORInfoList;
                }
            }
        }
        #endregion
    }
}
