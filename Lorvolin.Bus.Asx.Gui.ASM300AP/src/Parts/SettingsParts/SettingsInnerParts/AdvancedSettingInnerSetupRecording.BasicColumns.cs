/*
 * Keeps the rows of the advanced recording settings grid and the registration tree in step when
 * the user edits a camera's check box, title, rate, JPEG resolution, stream type or internet mode.
 * When one of these values is picked on the master row, it is copied to every checked, supported
 * child row whose option table offers it, and the master value is then reset to 0 on a later
 * dispatcher pass. When the value is picked on a child row whose IsAiPrivacyGuard is 1, the same
 * value is copied, also later on the dispatcher, to the row GetAiPrivacyGuardChInfo finds for that
 * row's parent IP address and IsAiPrivacyGuardCh. Most handlers also set the shared
 * _needChildReboot flag. Two helpers read the language settings from the registry.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW;
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerSetupRecording.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        /// <summary>
        /// 現在の設定言語を取得
        /// </summary>
        /// <returns></returns>
        private string GetLang()
        {
            // Returns the LanguageSetting registry value, with "zh-CN" shortened to "zh" and every
            // other value returned unchanged; the "ja" start value is always replaced by the
            // registry read.
            string localeid = "ja";
            localeid = RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageSetting");
            if (localeid.Equals("zh-CN"))
            {
                localeid = "zh";
            }
            return localeid;
        }
        /// <summary>
        /// Maps the LanguageDefault registry value, which is a different value from the one GetLang
        /// reads, to a destination code: "ja" gives "J", "zh-CN" gives "CH", and any other string
        /// gives "P" (for example "en-US" gives "P").
        /// </summary>
        private string GetDestination()
        {
            string destination = "J";
            switch (RegistryRemoteObjectWrapper.GetStringRegistry("ASM300_Setting", "LanguageDefault"))
            {
                case "ja":
                    destination = "J";
                    break;
                case "zh-CN":
                    destination = "CH";
                    break;
                default:
                    destination = "P";
                    break;
            }
            return destination;
        }
        /// <summary>
        /// Handler for the header check box: pushes its state to every non-master row of the grid.
        /// </summary>
        private void AllCheckBox_CheckChanged(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox =
                sender as CheckBox;
            ObservableCollection<AdvancedSettingViewModel> alist
                = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            // Any change to the check state marks _needChildReboot, even when the grid has no
            // items source.
            _needChildReboot = true;
            if (alist != null)
            {
                foreach (AdvancedSettingViewModel item in alist)
                {
                    // The master row is skipped, so only camera rows follow the header box.
                    if (item.IsMaster == false)	   	   
                    {
                        // Check_ValueChanged is cleared while IsChecked is written and set back to
                        // CheckBox_CheckChanged afterwards, so that callback does not run once per
                        // row during the bulk update and reset the header box part way through.
                        item.Check_ValueChanged = null;
                        // An indeterminate (null) header state is written as false.
                        item.IsChecked = checkBox.IsChecked.GetValueOrDefault();
                        item.Check_ValueChanged = CheckBox_CheckChanged;
                    }
                }
            }
        }
        /// <summary>
        /// detail setup画面上の各カメラのCheckBoxを連動表示にする
        /// </summary>
        /// <param name="sender"></param>
        private void CheckBox_CheckChanged(AdvancedSettingViewModel sender)
        {
            ObservableCollection<AdvancedSettingViewModel> alist
                = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;
            if (alist != null)
            {
                // Counts the checked non-master rows to decide the header box state.
                var cnt = alist.Where(data => data.IsMaster == false).Where(data => data.IsChecked == true).Count();
                // Checked and Unchecked are unhooked while the header box is set, so setting it
                // here does not run AllCheckBox_CheckChanged and overwrite every row.
                AllCheckBox.Checked -= AllCheckBox_CheckChanged;
                AllCheckBox.Unchecked -= AllCheckBox_CheckChanged;
                // The full count is compared with Count - 1, which means all rows except one
                // master row. Example: 5 rows with 1 master; 0 checked gives false, 4 checked
                // gives true, 2 checked gives null.
                if (cnt == 0)
                {
                    AllCheckBox.IsChecked = false;
                }
                else if (cnt == alist.Count - 1)
                {
                    AllCheckBox.IsChecked = true;
                }
                else
                {
                    // Null shows the header box as indeterminate when only some cameras are
                    // checked.
                    AllCheckBox.IsChecked = null;
                }
                AllCheckBox.Checked += AllCheckBox_CheckChanged;
                AllCheckBox.Unchecked += AllCheckBox_CheckChanged;
            }
            // The check state is mirrored only for a non-master row that has a parent device and
            // IsAiPrivacyGuard equal to 1.
            if (sender != null
                && sender.ParentDeviceInfo != null
                && sender.IsMaster != true
                && sender.IsAiPrivacyGuard == 1)
            {
                // Queued at Render priority, so the partner row is updated after the current
                // change has finished. Exceptions are caught and logged at Fatal inside the queued
                // action.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {

                        AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                        if (channel0 != null)
                        {
                            // The partner row takes the sender's check state as is, including
                            // false.
                            channel0.IsChecked = sender.IsChecked;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
        }
        /// <summary>
        /// ドロップダウンリストを選択した場合IPAddress情報を一括設定する
        /// </summary>
        /// <param name="sender"></param>
        private void IPAddress_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Copies the sender's IP address to its AI privacy guard partner row, under the same
            // conditions and deferred dispatch used for the check box.
            if (sender != null
                && sender.IsMaster != true
                && sender.ParentDeviceInfo != null
                && sender.IsAiPrivacyGuard == 1)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                        if (channel0 != null)
                        {
                            // The address is cleared first, so the final assignment is always a
                            // change from the current value, even when the partner already held
                            // the sender's address.
                            channel0.IPAddress = string.Empty;
                            channel0.IPAddress = sender.IPAddress;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
        }
        /// <summary>
        /// ドロップダウンリストを選択した場合PortNumber情報を一括設定する
        /// </summary>
        /// <param name="sender"></param>
        private void PortNumber_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Copies the sender's port number to its AI privacy guard partner row in the same
            // deferred way.
            if (sender != null
                && sender.IsMaster != true
                && sender.ParentDeviceInfo != null
                && sender.IsAiPrivacyGuard == 1)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                        if (channel0 != null)
                        {
                            // Reset to -1 first, so the final assignment always differs from the
                            // current value.
                            channel0.PortNumber = -1;
                            channel0.PortNumber = sender.PortNumber;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
        }
        /// <summary>
        /// Keeps the camera title typed in the grid in step with the tree node and its CamModel
        /// under the node currently selected in RegistTree.
        /// </summary>
        private void ASMCameraTitle_TextChanged(object sender, TextChangedEventArgs e)
        {
            _needChildReboot = true;
            TextBox cameraTitle = sender as TextBox;
            if (cameraTitle != null)
            {
                string newValue = cameraTitle.Text;
                AdvancedSettingViewModel advancedSettingViewModel = cameraTitle.DataContext as AdvancedSettingViewModel;
                AdvancedSettingTreeNodeViewModel rigistTreeNode = this.RegistTree.SelectedItem as AdvancedSettingTreeNodeViewModel;
                if (advancedSettingViewModel != null && rigistTreeNode != null)
                {
                    // If the selected node has children, the child whose AdvancedViewModel is this
                    // exact row object (reference equality) is updated, and the search stops at
                    // the first match. Otherwise only the selected node itself is tried.
                    if (rigistTreeNode.Nodes.Count != 0)
                    {
                        foreach (AdvancedSettingTreeNodeViewModel element in rigistTreeNode.Nodes)
                        {
                            if (element.AdvancedViewModel == advancedSettingViewModel)
                            {
                                advancedSettingViewModel.AsmCameraTitle = newValue;
                                element.CameraName = newValue;
                                if (element.CamModel != null)
                                { element.CamModel.CameraName = newValue; }
                                break;
                            }
                        }
                    }
                    else if (rigistTreeNode.AdvancedViewModel == advancedSettingViewModel)
                    {
                        // If neither case matches, no title is stored, but _needChildReboot has
                        // already been set.
                        advancedSettingViewModel.AsmCameraTitle = newValue;
                        rigistTreeNode.CameraName = newValue;
                        if (rigistTreeNode.CamModel != null)
                        { rigistTreeNode.CamModel.CameraName = newValue; }
                    }
                }
            }
        }
        /// <summary>
        /// ドロップダウンリストを選択した場合CameraType情報を一括設定する
        /// </summary>
        /// <param name="sender"></param>
        private void CameraType_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // Copies the sender's camera type to its AI privacy guard partner row in the same
            // deferred way.
            if (sender != null
                && sender.IsMaster != true
                && sender.ParentDeviceInfo != null
                   && sender.IsAiPrivacyGuard == 1)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                        if (channel0 != null)
                        {
                            // Reset to -1 first, so the final assignment always differs from the
                            // current value.
                            channel0.CameraType = -1;
                            channel0.CameraType = sender.CameraType;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
        }
        /// <summary>
        /// 帯域変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        private void RateComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // 表示済カメラの特殊処理
            AdvancedSettingViewModel ams = sender as AdvancedSettingViewModel;
            // For DLINK equipment, the new rate is shared with the other channels of the same
            // physical device.
            if (ams.ParentDeviceInfo != null)
            {
                if (ams.ParentDeviceInfo.EquipmentType == EquipmentSettingType.DLINK)
                {
                    foreach (AdvancedSettingTreeNodeViewModel nodeVm in this.RegistTree.ItemsSource)
                    {
                        if (nodeVm.AdvancedViewModel != null && nodeVm.AdvancedViewModel.ParentDeviceInfo != null)
                        {
                            // The device is identified by both IP address and HTTP port. Only the
                            // first matching top-level tree node is used, because the loop breaks
                            // after it.
                            if (ams.ParentDeviceInfo.IpAddress == nodeVm.AdvancedViewModel.ParentDeviceInfo.IpAddress
                            && ams.ParentDeviceInfo.HttpPort == nodeVm.AdvancedViewModel.ParentDeviceInfo.HttpPort)
                            {
                                nodeVm.AdvancedViewModel.Rate = ams.Rate;
                                foreach (AdvancedSettingTreeNodeViewModel childVm in nodeVm.Nodes)
                                {
                                    // A child channel takes the rate only if its RateItem table
                                    // has a row containing it. Children without a table keep their
                                    // rate.
                                    if (childVm.AdvancedViewModel.RateItem != null)
                                    {
                                        foreach (DataRow row in childVm.AdvancedViewModel.RateItem.Rows)
                                        {
                                            // ItemArray.Contains compares boxed values with Equals
                                            // and scans every column, so a cell matches only when
                                            // it has the same type and value as Rate.
                                            if (row.ItemArray.Contains(ams.Rate))
                                            {
                                                childVm.AdvancedViewModel.Rate = ams.Rate;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // The total bitrate is recalculated after any DLINK propagation, so it includes the
            // sibling channels' new rates.
            this.SetTotalBitrate();


            // The rate is then mirrored to the AI privacy guard partner row, queued after the
            // total has been recalculated.
            if (sender != null
                && sender.ParentDeviceInfo != null
                && sender.IsMaster != true
                    && sender.IsAiPrivacyGuard == 1)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                        if (channel0 != null)
                        {
                            // Reset to -1 first, so the final assignment always differs from the
                            // current value.
                            channel0.Rate = -1;
                            channel0.Rate = sender.Rate;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
                DispatcherPriority.Render);
            }
        }
        /// <summary>
        /// 全カメラのJPEG解像度を変更
        /// </summary>
        /// <param name="sender"></param>
        private void JpegResolutionComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {

            AdvancedSettingViewModel advancedSetting = sender as AdvancedSettingViewModel;
            ObservableCollection<AdvancedSettingViewModel> alist = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;
            // Only a selection on the master row is broadcast. Selections on camera rows leave the
            // other rows unchanged.
            if (advancedSetting.IsMaster == true)
            {
                if (alist != null)
                {
                    // A value of 0 is never broadcast. The deferred reset below writes 0, so if
                    // that write reaches this handler again, nothing is copied.
                    if (advancedSetting?.JpegResolution == 0) { return; }
                    foreach (AdvancedSettingViewModel item in alist)
                    {
                        // A target must be a checked, supported, non-master camera whose
                        // SearchModelName is not one that VSeriesLiveImageSourceModeManager
                        // reports as V series.
                        if (item.IsMaster == false
                            && item.IsChecked == true
                            && item.IsSupportedCamera
                            && !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(item.SearchModelName))
                        {
                            if (item.JpegResolutionItem != null)
                            {
                                foreach (DataRow row in item.JpegResolutionItem.Rows)
                                {
                                    // The value is applied only if some row of the camera's own
                                    // JPEG resolution table contains it. Cameras that do not offer
                                    // it keep their current value.
                                    if (row.ItemArray.Contains(advancedSetting.JpegResolution))
                                    {
                                        item.JpegResolution = advancedSetting.JpegResolution;
                                    }
                                }
                            }
                        }
                    }
                    // The master row is reset to 0 at Render priority, after the current selection
                    // change has completed.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            if (advancedSetting != null)
                            {
                                advancedSetting.JpegResolution = 0;
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }),
                  DispatcherPriority.Render);
                }
            }
        }
        /// <summary>
        /// 全カメラのBitrate/画質を変更
        /// </summary>
        /// <param name="sender"></param>
        private void StreamComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {

            AdvancedSettingViewModel advancedSetting = sender as AdvancedSettingViewModel;
            ObservableCollection<AdvancedSettingViewModel> alist = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;
            // The master row broadcasts the stream type only when the grid has items. Any other
            // call falls through to the per-row recalculation in the else branch.
            if (advancedSetting.IsMaster == true && alist != null)
            {
                // A value of 0 is never broadcast, which matches the deferred reset to 0 on the
                // master row below.
                if (advancedSetting?.StreamType == 0) { return; }
                foreach (AdvancedSettingViewModel item in alist)
                {
                    // Unlike the JPEG and internet mode broadcasts, V-series models are not
                    // excluded here.
                    if (item.IsMaster == false && item.IsChecked == true && item.IsSupportedCamera)
                    {
                        if (item.StreamTypeItem != null)
                        {
                            foreach (DataRow row in item.StreamTypeItem.Rows)
                            {
                                if (row.ItemArray.Contains(advancedSetting.StreamType))
                                {
                                    item.StreamType = advancedSetting.StreamType;
                                }
                            }
                        }
                    }
                }
                // The master row is reset to 0 at Render priority, once the broadcast has
                // finished.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (advancedSetting != null)
                        {
                            advancedSetting.StreamType = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
              DispatcherPriority.Render);
            }
            else
            {
                // For a single row, a stream type change rebuilds that row's resolution choices,
                // in order: main resolution, streams 2 to 4, then image rotation.
                APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "SearchModelName=" + advancedSetting?.SearchModelName); 
                string ImagePatternFlag = string.Empty;
                // ImagePatternFlag stays empty unless the parent device's SetDataList has an entry
                // for this channel's ChannelId.
                if (advancedSetting.ParentDeviceInfo != null && advancedSetting.ParentDeviceInfo.SetDataList != null
                    && advancedSetting.DeviceInfo != null)
                {
                    if (advancedSetting.ParentDeviceInfo.SetDataList.ContainsKey(advancedSetting.DeviceInfo.ChannelId))
                    {
                        ImagePatternFlag = DeviceSettingAssistant.GetSetDataImageMode(advancedSetting.DeviceInfo.DispCatalogName,
                        advancedSetting.ParentDeviceInfo.SetDataList[advancedSetting.DeviceInfo.ChannelId], advancedSetting.FourStreamMode, advancedSetting.FourStreamModeDefault);
                    }
                }
                // The current main resolution is passed by ref and may be replaced by a value
                // valid for the new stream type.
                int mainResoluton = advancedSetting.Stream1Resolution;
                if (advancedSetting.ParentDeviceInfo != null && advancedSetting.DeviceInfo != null)
                {
                    DeviceSettingAssistant.GetMpegH264Resolution(advancedSetting.DeviceInfo.DispCatalogName, (CompressType)(byte)advancedSetting.CompressionTechnology,
                         SceneType.Default, ProconType.PROCON_TYPE_NP_NONE, advancedSetting, advancedSetting.ParentDeviceInfo.Version, advancedSetting.ParentDeviceInfo.OffLineFlag, 0, ref mainResoluton, null,
                        advancedSetting.DeviceInfo.BaseCatalogName, ImagePatternFlag);
                    // Stream1Resolution must be updated before the stream 2 to 4 lists are built,
                    // because each of those lists is derived from it.
                    advancedSetting.Stream1Resolution = mainResoluton;
                }

                // recorderId stays 0 when the parent device has no recorder info.
                int recorderId = 0;
                if (advancedSetting.ParentDeviceInfo != null && advancedSetting.ParentDeviceInfo.RecorderInfo != null)
                {
                    recorderId = DeviceSettingAssistant.GetRecorderModelIDForSetBin(advancedSetting.ParentDeviceInfo.RecorderInfo.DispCatalogName);
                }
                // ID is shared by ref across streams 2, 3 and 4, so each call receives the value
                // left by the previous one.
                int ID = 0;
                if (advancedSetting.Stream2ResolutionItem != null)
                {
                    CameraSettingManager.ResolutionInfo stream2Data = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(advancedSetting.SearchModelName,
                          (CompressType)(byte)advancedSetting.CompressionTechnology, SceneType.Default, ProconType.PROCON_TYPE_NP_NONE,
                          advancedSetting, recorderId, advancedSetting.Stream1Resolution, ref ID, advancedSetting.BaseModelName, 2, ImagePatternFlag);

                    int stream2 = advancedSetting.Stream2Resolution;
                    // The defaults flag is true only while both the main resolution and
                    // FourStreamMode still equal their defaults. The current selection goes in by
                    // ref and the chosen value is written back.
                    advancedSetting.Stream2ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(stream2Data.resolutionlist,
                    (advancedSetting.Stream1Resolution == advancedSetting.Stream1ResolutionDefault && advancedSetting.FourStreamMode == advancedSetting.FourStreamModeDefault),
                                       advancedSetting.Stream2ResolutionDefault, ID, ref stream2);
                    advancedSetting.Stream2Resolution = stream2;
                }
                // A stream's list is rebuilt only if the row already has one. Rows without a table
                // for stream 3 or 4 are left untouched.
                if (advancedSetting.Stream3ResolutionItem != null)
                {
                    CameraSettingManager.ResolutionInfo stream3Data = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(advancedSetting.SearchModelName,
                         (CompressType)(byte)advancedSetting.CompressionTechnology, SceneType.Default, ProconType.PROCON_TYPE_NP_NONE,
                         advancedSetting, recorderId, advancedSetting.Stream1Resolution, ref ID, advancedSetting.BaseModelName, 3, ImagePatternFlag);
                    int stream3 = advancedSetting.Stream3Resolution;
                    advancedSetting.Stream3ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(stream3Data.resolutionlist,
                    (advancedSetting.Stream1Resolution == advancedSetting.Stream1ResolutionDefault && advancedSetting.FourStreamMode == advancedSetting.FourStreamModeDefault),
                                       advancedSetting.Stream3ResolutionDefault, ID, ref stream3);
                    advancedSetting.Stream3Resolution = stream3;
                }

                if (advancedSetting.Stream4ResolutionItem != null)
                {
                    CameraSettingManager.ResolutionInfo stream4Data = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(advancedSetting.SearchModelName,
                          (CompressType)(byte)advancedSetting.CompressionTechnology, SceneType.Default, ProconType.PROCON_TYPE_NP_NONE,
                          advancedSetting, recorderId, advancedSetting.Stream1Resolution, ref ID, advancedSetting.BaseModelName, 4, ImagePatternFlag);
                    int stream4 = advancedSetting.Stream4Resolution;
                    advancedSetting.Stream4ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(stream4Data.resolutionlist,
                    (advancedSetting.Stream1Resolution == advancedSetting.Stream1ResolutionDefault && advancedSetting.FourStreamMode == advancedSetting.FourStreamModeDefault),
                                       advancedSetting.Stream4ResolutionDefault, ID, ref stream4);
                    advancedSetting.Stream4Resolution = stream4;
                }

                // 映像回転を設定
                int imageRotationFocus = advancedSetting.ImageRotation;
                if (advancedSetting.ImageRotationItem != null)
                {
                    // Rotation is set to -1 before the item list is replaced, and then to the
                    // focus value that CreateImageRotationItems returns for the new main
                    // resolution.
                    advancedSetting.ImageRotation = -1;
                    advancedSetting.ImageRotationItem = DeviceSettingAssistant.CreateImageRotationItems(advancedSetting.Stream1Resolution, ref imageRotationFocus);
                    advancedSetting.ImageRotation = imageRotationFocus;
                }


                // The stream type is mirrored to the AI privacy guard partner row. This check does
                // not test IsMaster.
                if (sender != null
                    && sender.ParentDeviceInfo != null
                    && sender.IsAiPrivacyGuard == 1)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                            if (channel0 != null)
                            {
                                // Reset to -1 first, so the final assignment always differs from
                                // the current value.
                                channel0.StreamType = -1;
                                channel0.StreamType = sender.StreamType;
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }),
                        DispatcherPriority.Render);
                }
            }
        }
        /// <summary>
        /// 端末を考慮したモード
        /// </summary>
        /// <param name="sender"></param>
        private void InternetModeComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            AdvancedSettingViewModel advancedSetting = sender as AdvancedSettingViewModel;
            ObservableCollection<AdvancedSettingViewModel> alist = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;
            // Internet mode follows the same master broadcast and reset pattern as the JPEG and
            // stream handlers.
            if (advancedSetting.IsMaster == true && alist != null)
            {
                if (advancedSetting?.InterNetMode == 0) { return; }
                foreach (AdvancedSettingViewModel item in alist)
                {
                    // In addition to the usual filters, targets must have AiMultiSensorDisabled
                    // set and must not be V-series models.
                    if (item.IsMaster == false 
                        && item.IsChecked == true 
                        && item.IsSupportedCamera 
                        && item.AiMultiSensorDisabled 
                        && !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(item.SearchModelName))
                    {
                        if (item.InterNetModeItem != null)
                        {
                            foreach (DataRow row in item.InterNetModeItem.Rows)
                            {
                                if (row.ItemArray.Contains(advancedSetting.InterNetMode))
                                {
                                    item.InterNetMode = advancedSetting.InterNetMode;
                                }
                            }
                        }
                    }
                }
                // The master row is reset to 0 at Render priority, after the broadcast.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (advancedSetting != null)
                        {
                            advancedSetting.InterNetMode = 0;
                        }
                    }

                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                    }
                }),
              DispatcherPriority.Render);
            }
            else
            {
                // Otherwise the internet mode is mirrored to the AI privacy guard partner row,
                // with the same -1 reset before the final value.
                if (sender != null
                    && sender.ParentDeviceInfo != null
                    && sender.IsAiPrivacyGuard == 1)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AdvancedSettingViewModel channel0 = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                            if (channel0 != null)
                            {
                                channel0.InterNetMode = -1;
                                channel0.InterNetMode = sender.InterNetMode;
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Fatal, "非同期の例外発生 ex = " + ex.ToString());
                        }
                    }),
                        DispatcherPriority.Render);
                }
            }
        }
    }
}
