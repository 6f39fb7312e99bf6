//******************************************************
//<CLASS>
// Name		 :AdvancedSettingInnerSetupRecording
//
//<BASECLASS> System.Windows.Controls.UserControl
//
//<DESCRIPTION>
// (NON)
//******************************************************

#region using
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW;

#endregion

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts {
    /// <summary>
    /// 全ページ態様共通部Partsの系（カメラ）部
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl {

        #region V4.00拡張カメラのSSL CI連動
        /// <summary>
        /// SSLのドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void SslComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            // ItemsSource is read as the grid's row collection. If it is not an
            // ObservableCollection of AdvancedSettingViewModel, the cast gives null, the master
            // branch is skipped and only the single-row handling in the else branch runs.
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            // The flag is set before any early return, so a master selection that copies nothing,
            // or that holds the UnSelected placeholder, still leaves _needChildReboot true. No
            // handler in this class clears it.
            _needChildReboot = true;

            // A master row works as a broadcast control: its SSL value is pushed to every eligible
            // non-master row, a warning may be shown, and the master is then reset to the
            // placeholder. Any other row, or a master whose collection cast failed, takes the else
            // branch.
            if (vm.IsMaster && collection != null)
            {
                // アイテムの変更中は何もしません。
                if (vm?.SSL == GeneralComboboxViewModel.UnSelected)
                {
                    // The deferred reset at the end of this branch writes UnSelected into the
                    // master. If that write reaches this handler again, returning here keeps the
                    // placeholder from being copied to the other rows.
                    return;
                }

                // The flag is raised only while the copy loop runs. The else branch reads it, so a
                // slave changed here does not raise its own SSL-off warning if its assignment
                // re-enters this handler; one summary scan follows the loop instead.
                _isMasterChanging = true;

                // Every row is visited, and master rows are skipped, so the master's value is
                // never copied onto itself or onto another master.
                foreach (var sel in collection)
                {
                    if (!sel.IsMaster)
                    {
                        // Only checked, supported cameras take the master's SSL. Models that
                        // VSeriesLiveImageSourceModeManager reports as V series are excluded even
                        // when checked.
                        if (sel.IsChecked == true && sel.IsSupportedCamera &&
                            !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(sel.SearchModelName)
                            )
                        {
                            if (sel.SSLItem != null)
                            {
                                // SSLItem is the row's own option table. A DataRow matches when
                                // any of its column values equals the master's SSL, and that match
                                // is the test for whether this camera can accept the value.
                                foreach (DataRow row in sel.SSLItem.Rows)
                                {
                                    if (row.ItemArray.Contains(vm.SSL))
                                    {
                                        // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                        if (sel.SSL != vm.SSL)
                                        {
                                            // A differing value is simply assigned, and the port
                                            // number is not touched on this path.
                                            sel.SSL = vm.SSL;
                                        }
                                        else
                                        {
                                            // When the slave already holds the master's value, the
                                            // port is set here directly from the literals 0 and 1,
                                            // and any other SSL value leaves PortNumber as it was.
                                            // For example, master SSL 1 with a slave already on 1
                                            // gives that slave SslOnPortNumber.
                                            if (sel.SSL == 0)
                                            {
                                                sel.PortNumber = SslOffPortNumber;
                                            }
                                            else if (sel.SSL == 1)
                                            {
                                                sel.PortNumber = SslOnPortNumber;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The flag is cleared before the warning scan, so the else-branch checks behave
                // normally again.
                _isMasterChanging = false;

                #region エラーメッセージ表示
                // The SSL-off warning is skipped entirely when ConstantManager.Foreign equals that
                // ForeignType value. In the else branch, the port update is skipped as well.
                if (ConstantManager.Foreign != ConstantManager.ForeignType.DYNACOLOR)
                {
                    // After the copy, all rows are scanned and at most one warning is shown. The
                    // first checked slave with no live option table or with Live set to DISABLE,
                    // whose SSL is OffCode and whose IsAiPrivacyGuard is 0 or 1, triggers the
                    // dialog, and break ends the scan.
                    foreach (var vmLinkCamera in collection)
                    {
                        // 被リンクカメラ
                        if (vmLinkCamera?.IsMaster == false && vmLinkCamera?.IsChecked == true)
                        {
                            // 連携カメラなしの場合
                            if (vmLinkCamera?.LiveItem == null ||
                                vmLinkCamera?.Live == RegistrationViewModel.LiveSettingCode.DISABLE)
                            {
                                if (vmLinkCamera?.SSL == GeneralComboboxViewModel.OffCode)
                                {
                                    if (vmLinkCamera?.IsAiPrivacyGuard == 0 ||
                                        vmLinkCamera?.IsAiPrivacyGuard == 1)
                                    {
                                        // The dialog is modal and owned by the window hosting this
                                        // control, so ShowDialog blocks until the user dismisses
                                        // it; only after that is the master reset below queued.
                                        ASMMessageBox _win = new ASMMessageBox(Properties.Resources.SSL_OFF_MESSAGE, "",
                                            MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK,
                                            Window.GetWindow(this), false);
                                        _win.ShowDialog();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion エラーメッセージ表示

                // マスターのアイテムはSSLコンボボックスを未選択に戻します
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // This runs at Render priority after the handler has returned, writing
                    // UnSelected so the master's SSL combo goes back to its placeholder.
                    // Exceptions are only logged at DEBUG level, because no caller is left on the
                    // stack to catch them.
                    try
                    {
                        if (vm != null)
                        {
                            vm.SSL = GeneralComboboxViewModel.UnSelected;
                        }
                    }
                    catch (Exception reset_ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                    }
                }), DispatcherPriority.Render, new object[] { });
            }
            else
            {
                // Reached for non-master rows, and for a master whose grid collection could not be
                // read.
                if (ConstantManager.Foreign != ConstantManager.ForeignType.DYNACOLOR)
                {
                    // This is false except while the master copy loop above is running, so a slave
                    // changed by that loop is not warned about here.
                    if (_isMasterChanging == false)
                    {
                        // 対象が被リンクカメラの場合
                        if (sender?.IsMaster == false)
                        {
                            // 連携カメラなしの場合
                            if (sender?.LiveItem == null || sender?.Live == RegistrationViewModel.LiveSettingCode.DISABLE)
                            {
                                // The warning rule from the master scan is applied to this row
                                // alone: no linked live source, SSL set to OffCode, and
                                // IsAiPrivacyGuard 0 or 1.
                                if (sender?.SSL == GeneralComboboxViewModel.OffCode)
                                {
                                    if (sender?.IsAiPrivacyGuard == 0 ||
                                        sender?.IsAiPrivacyGuard == 1)
                                    {
                                        ASMMessageBox _win = new ASMMessageBox(Properties.Resources.SSL_OFF_MESSAGE, "",
                                            MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, Window.GetWindow(this), false);
                                        _win?.ShowDialog();
                                    }
                                }
                            }
                        }
                    }

                    // The port follows the chosen SSL: OffCode selects SslOffPortNumber, OnCode
                    // selects SslOnPortNumber, and any other value, such as the UnSelected
                    // placeholder, leaves the port unchanged. This runs under the same
                    // foreign-type condition as the warning.
                    if (sender?.SSL == GeneralComboboxViewModel.OffCode)
                    {
                        if (sender != null)
                        {
                            sender.PortNumber = SslOffPortNumber;
                        }
                    }
                    else if (sender?.SSL == GeneralComboboxViewModel.OnCode)
                    {
                        if (sender != null)
                        {
                            sender.PortNumber = SslOnPortNumber;
                        }
                    }
                }

                #region AiPrivacyGuard対応
                // A row with IsAiPrivacyGuard 1 has a paired channel on the same parent device,
                // and its SSL is mirrored there later. This block sits outside the foreign-type
                // check, so it runs for every foreign type.
                if (sender != null && sender.ParentDeviceInfo != null && sender.IsAiPrivacyGuard == 1)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // The pair is found by parent IP address and IsAiPrivacyGuardCh when
                            // the queued action runs, and sender.SSL is read then too, so the
                            // copied value is the one current at dispatch time. A null lookup
                            // copies nothing.
                            AdvancedSettingViewModel target = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                            if (target != null)
                            {
                                // Writing UnSelected first makes the final assignment a change
                                // away from the placeholder even when the target already held
                                // sender's value, as long as that value is not itself UnSelected.
                                target.SSL = GeneralComboboxViewModel.UnSelected;
                                target.SSL = sender.SSL;
                            }
                        }
                        catch (Exception reset_ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                        }
                    }), DispatcherPriority.Render, new object[] { });
                }
                #endregion AiPrivacyGuard対応
            }
        }
        #endregion V4.00拡張カメラのSSL CI連動

        #region V4.00拡張カメラの暗号モード CI連動
        /// <summary>
        /// 暗号モードのドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void CipherComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            // The lookup matches the SSL handler, but there is no placeholder guard, no deferred
            // reset and no V series exclusion, so the master keeps the chosen cipher.
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // Only a master selection copies anything; a change on a slave row only sets the
            // reboot flag above.
            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    if(sel.IsMaster == false)
                    {
                        if (sel.IsChecked == true && sel.IsSupportedCamera && sel.CipherItem != null)
                        {
                            foreach (DataRow row in sel.CipherItem.Rows)
                            {
                                // Each DataRow whose ItemArray contains the master's cipher
                                // assigns the same value again, so duplicate rows give repeated
                                // but identical assignments. A slave whose table lacks the value
                                // keeps its own cipher.
                                if (row.ItemArray.Contains(vm.Cipher))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.Cipher = vm.Cipher;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion V4.00拡張カメラの暗号モード CI連動

        #region V4.00拡張カメラのスマートトラッキング CI連動
        /// <summary>
        /// スマートトラッキングのドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void AutoTrackingComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // This is a master-only broadcast with the cipher handler's rules: no placeholder
            // guard, no reset of the master, and V series models are not excluded.
            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    if(sel.IsMaster == false)
                    {
                        // A null AutoTrackingItem means the row offers no choices for this column,
                        // so that row is skipped rather than given the master's value.
                        if (sel.IsChecked == true && sel.IsSupportedCamera && sel.AutoTrackingItem != null)
                        {
                            foreach (DataRow row in sel.AutoTrackingItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.AutoTracking))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.AutoTracking = vm.AutoTracking;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion V4.00拡張カメラのスマートトラッキング CI連動

        #region V4.00拡張カメラの見守り検知 CI連動
        /// <summary>
        /// 見守り検知のドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void ZentelixComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // This is a master-only broadcast with no placeholder guard and no reset, as in the
            // cipher handler.
            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    if(sel.IsMaster == false)
                    {
                        // Unlike cipher and smart tracking, V series models are excluded here in
                        // addition to the checked, supported and option-table tests.
                        if (sel.IsChecked == true &&
                            sel.IsSupportedCamera &&
                            !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(sel.SearchModelName) &&
                            sel.ZentelixItem != null)
                        {
                            foreach (DataRow row in sel.ZentelixItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.Zentelix))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.Zentelix = vm.Zentelix;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion V4.00拡張カメラの見守り検知 CI連動

        #region V4.00拡張カメラの画質 CI連動
        /// <summary>
        /// 画質のドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void ImageQualityComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // A master row has its value copied and is then reset to the placeholder, as in the
            // SSL handler.
            if (vm.IsMaster && collection != null)
            {
                // アイテムの変更中は何もしません。
                if (vm?.ImageQuality == GeneralComboboxViewModel.UnSelected)
                {
                    // Returning here also skips SetTotalBitrate and the AiPrivacyGuard mirror
                    // below, so a placeholder value on the master has no further effect.
                    return;
                }

                foreach (var sel in collection)
                {
                    if (sel.IsMaster == false)
                    {
                        // Image quality goes only to checked, supported cameras that are not V
                        // series, not multi-sensor and not millimeter-wave radar, and whose option
                        // table contains the master's value.
                        if (sel.IsChecked == true &&
                            sel.IsSupportedCamera &&
                            !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(sel.SearchModelName) &&
                            !MultiSensorCameraCommon.IsMultiSensorCamera(sel.SearchModelName) &&
                            !RadarCommon.IsMillimeterWaveRadar(sel.SearchModelName) &&
                            sel.ImageQualityItem != null)
                        {
                            foreach (DataRow row in sel.ImageQualityItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.ImageQuality))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.ImageQuality = vm.ImageQuality;
                                }
                            }
                        }
                    }
                }

                // マスターのアイテムはコンボボックスを未選択に戻します
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // This deferred reset puts the master's image quality back to the placeholder
                    // after the handler has returned; any exception is only logged.
                    try
                    {
                        if (vm != null)
                        {
                            vm.ImageQuality = GeneralComboboxViewModel.UnSelected;
                        }
                    }
                    catch (Exception reset_ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                    }
                }), DispatcherPriority.Render, new object[] { });
            }

            // This runs after any copy, for master and slave rows and when the collection cast
            // failed, so the total reflects the rows changed above. It is not reached after the
            // placeholder early return.
            SetTotalBitrate();

            #region AiPrivacyGuard対応
            if (sender != null && sender.ParentDeviceInfo != null)
            {
                // Only a non-master row with IsAiPrivacyGuard 1 mirrors its image quality to the
                // paired channel; masters are excluded explicitly by this test.
                if (!sender.IsMaster && sender.IsAiPrivacyGuard == 1)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // The placeholder-then-value write matches the SSL handler, and
                            // sender.ImageQuality is read when the queued action runs.
                            AdvancedSettingViewModel target = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                            if (target != null)
                            {
                                target.ImageQuality = GeneralComboboxViewModel.UnSelected;
                                target.ImageQuality = sender.ImageQuality;
                            }
                        }
                        catch (Exception reset_ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                        }
                    }), DispatcherPriority.Render, new object[] { });
                }
            }
            #endregion AiPrivacyGuard対応
        }
        #endregion V4.00拡張カメラの画質 CI連動

        #region V4.00拡張カメラの音声収録 CI連動
        /// <summary>
        /// 音声収録のドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void AudioRecordingComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // Master rows broadcast and then reset, as for image quality. The microphone
            // rate-limit logic in the else branch applies only to other rows.
            if (vm.IsMaster && collection != null)
            {
                // アイテムの変更中は何もしません。
                if (vm?.AudioRecording == GeneralComboboxViewModel.UnSelected)
                {
                    return;
                }
                foreach (var sel in collection)
                {
                    if (sel.IsMaster == false)
                    {
                        // There is no V series exclusion here: any checked, supported camera whose
                        // option table contains the master's value receives it.
                        if (sel.IsChecked == true && sel.IsSupportedCamera && sel.AudioRecordingItem != null)
                        {
                            foreach (DataRow row in sel.AudioRecordingItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.AudioRecording))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.AudioRecording = vm.AudioRecording;
                                }
                            }
                        }
                    }
                }

                // マスターのアイテムはコンボボックスを未選択に戻します
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (vm != null)
                        {
                            vm.AudioRecording = GeneralComboboxViewModel.UnSelected;
                        }
                    }
                    catch (Exception reset_ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                    }
                }), DispatcherPriority.Render, new object[] { });
            }
            else
            {
                // The rate limit applies only to rows whose parent equipment type is CAMERA and
                // whose model passes CameraCatalogNameManager.IsMiddleLowCameraWithMic; other rows
                // keep their RateLimit.
                if (vm != null &&
                    vm.ParentDeviceInfo?.EquipmentType == EquipmentSettingType.CAMERA &&
                    CameraCatalogNameManager.IsMiddleLowCameraWithMic(vm.SearchModelName))
                {
                    // The previous limit is kept so the frame-rate list is rebuilt only on a real
                    // change. Example: limit 0 and AudioRecording 3 gives 1500, which differs, so
                    // RebuildRateComboBox runs; choosing 3 again leaves 1500 and skips the
                    // rebuild.
                    int preRateLimit = vm.RateLimit;
                    // マイク付き
                    if (vm.AudioRecording == 3)
                    {
                        vm.RateLimit = 1500;
                    }
                    else
                    {
                        vm.RateLimit = 0;
                    }
                    if (preRateLimit != vm.RateLimit)
                    {
                        RebuildRateComboBox(vm);
                    }
                }
            }

            #region AiPrivacyGuard対応
            // This block also runs for a master once its copy is done, provided its
            // ParentDeviceInfo is set and IsAiPrivacyGuard is 1.
            if (sender != null && sender.ParentDeviceInfo != null && sender.IsAiPrivacyGuard == 1)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The pair is looked up and sender.AudioRecording is read when the queued
                        // action runs; a missing pair is skipped.
                        AdvancedSettingViewModel target = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                        if (target != null)
                        {
                            target.AudioRecording = GeneralComboboxViewModel.UnSelected;
                            target.AudioRecording = sender.AudioRecording;
                        }
                    }
                    catch (Exception reset_ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                    }
                }), DispatcherPriority.Render, new object[] { });
            }
            #endregion AiPrivacyGuard対応
        }
        #endregion V4.00拡張カメラの音声収録 CI連動

        #region V4.00拡張カメラの連携カメラ CI連動
        /// <summary>
        /// 連携カメラのドロップダウンリストプレビュー変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void LinkedCameraComboBox_PreviewSelectionChange(AdvancedSettingViewModel sender)
        {
            // The camera node whose NodeID equals vm.LinkedCamera at the time of this call is
            // marked Linked and has its live choice disabled. Only CAMERA equipment nodes are
            // searched, and the reboot flag is not touched.
            AdvancedSettingViewModel vm = sender;

            // The whole of _registEquipmentList is walked with no early exit, so every node with a
            // matching NodeID is marked.
            foreach (var eq in _registEquipmentList)
            {
                if (eq.EquipmentType == EquipmentSettingType.CAMERA)
                {
                    foreach (var camera in eq.Nodes)
                    {
                        if (vm.LinkedCamera == camera.NodeID)
                        {
                            camera.AdvancedViewModel.CameraType = CameraTypeValue.Linked;
                            camera.AdvancedViewModel.LiveIsEnabled = RegistrationViewModel.IsEnabledLive.DISABLE;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 連携カメラのドロップダウンリスト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元のインスタンス</param>
        private void LinkedCameraComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // LINKED equipment is matched on its own NodeID, while CAMERA equipment is matched
            // through each of its child Nodes.
            foreach (var eq in _registEquipmentList)
            {
                if (eq.EquipmentType == EquipmentSettingType.LINKED)
                {
                    if (vm.LinkedCamera == eq.NodeID)
                    {
                        // The literal 201 is written to CameraType; only the type changes for
                        // LINKED equipment, and its live settings are left alone.
                        eq.AdvancedViewModel.CameraType = 201;
                    }
                }
                else if (eq.EquipmentType == EquipmentSettingType.CAMERA)
                {
                    foreach (var camera in eq.Nodes)
                    {
                        if (vm.LinkedCamera == camera.NodeID)
                        {
                            // A matching camera node gets the literal 201 as its type, has Live
                            // set to ALL and has its live choice enabled again.
                            camera.AdvancedViewModel.CameraType = 201;
                            camera.AdvancedViewModel.Live = RegistrationViewModel.LiveSettingCode.ALL;
                            camera.AdvancedViewModel.LiveIsEnabled = RegistrationViewModel.IsEnabledLive.ENABLE;
                        }
                    }
                }
            }
        }
        #endregion V4.00拡張カメラの連携カメラ CI連動

        #region AV Timing  Correction
        /// <summary>
        /// Advanced Setting AV Timing Correction Dialog
        /// </summary>
        /// <param name="sender"></param>
        private void AVTimingCorrectionComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // The master broadcast works as for SSL, except that 0 serves as the no-selection
            // marker for both the guard and the deferred reset.
            if (vm.IsMaster && collection != null)
            {
                // アイテムの変更中は何もしません。
                if (vm?.AVTimingCorrection == 0)
                {
                    // Returning on 0 keeps the reset value from being copied to the other rows
                    // when the master is cleared.
                    return;
                }

                foreach (var sel in collection)
                {
                    if (sel.IsMaster == false)
                    {
                        // V series cameras are excluded, as for the Zentelix handler.
                        if (sel.IsChecked == true && sel.IsSupportedCamera &&
                            !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(sel.SearchModelName) &&
                            sel.AVTimingCorrectionItem != null)
                        {
                            foreach (DataRow row in sel.AVTimingCorrectionItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.AVTimingCorrection))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.AVTimingCorrection = vm.AVTimingCorrection;
                                }
                            }
                        }
                    }
                }

                // マスターのアイテムはコンボボックスを未選択に戻します
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // This deferred write of 0 returns the master's AV timing combo to its
                    // no-selection state after the handler finishes.
                    try
                    {
                        if (vm != null)
                        {
                            vm.AVTimingCorrection = 0;
                        }
                    }
                    catch (Exception reset_ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                    }
                }), DispatcherPriority.Render, new object[] { });
            }
            else
            {
                #region AiPrivacyGuard対応
                // Non-master rows, and a master whose collection could not be read, get here; a
                // row with IsAiPrivacyGuard 1 mirrors its value to the paired channel.
                if (sender != null && sender.ParentDeviceInfo != null && sender.IsAiPrivacyGuard == 1)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AdvancedSettingViewModel target = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                            if (target != null)
                            {
                                // Here the target is cleared with UnSelected, not with the 0 used
                                // for the master, before sender's value is written.
                                target.AVTimingCorrection = GeneralComboboxViewModel.UnSelected;
                                target.AVTimingCorrection = sender.AVTimingCorrection;
                            }
                        }
                        catch (Exception reset_ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                        }
                    }), DispatcherPriority.Render, new object[] { });
                }
                #endregion AiPrivacyGuard対応
            }
        }
        #endregion
        #region Smart Coding
        /// <summary>
        /// Advanced Setting Smart Coding Dialog
        /// </summary>
        /// <param name="sender"></param>
        private void SmartCodingComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;
            // The broadcast, guard and reset follow the SSL pattern, with V series cameras
            // excluded and UnSelected as the marker.
            if (vm.IsMaster && collection != null)
            {
                // アイテムの変更中は何もしません。
                if (vm?.SmartCoding == GeneralComboboxViewModel.UnSelected)
                {
                    return;
                }

                foreach (var sel in collection)
                {
                    if (sel.IsMaster == false)
                    {
                        if (sel.IsChecked == true && sel.IsSupportedCamera &&
                            !VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(sel.SearchModelName) &&
                            sel.SmartCodingItem != null)
                        {
                            foreach (DataRow row in sel.SmartCodingItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.SmartCoding))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.SmartCoding = vm.SmartCoding;
                                }
                            }
                        }
                    }
                }
                // マスターのアイテムはコンボボックスを未選択に戻します
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The deferred reset sets the master back to UnSelected, and a failure is only
                    // logged.
                    try
                    {
                        if (vm != null)
                        {
                            vm.SmartCoding = GeneralComboboxViewModel.UnSelected;
                        }
                    }
                    catch (Exception reset_ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                    }
                }), DispatcherPriority.Render, new object[] { });
            }
            else
            {
                #region AiPrivacyGuard対応
                // A non-master AiPrivacyGuard row mirrors its smart-coding value to the paired
                // channel after the handler returns.
                if (sender != null && sender.ParentDeviceInfo != null && sender.IsAiPrivacyGuard == 1)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            AdvancedSettingViewModel target = GetAiPrivacyGuardChInfo(sender.ParentDeviceInfo.IpAddress, sender.IsAiPrivacyGuardCh);
                            if (target != null)
                            {
                                target.SmartCoding = GeneralComboboxViewModel.UnSelected;
                                target.SmartCoding = sender.SmartCoding;
                            }
                        }
                        catch (Exception reset_ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "非同期の例外発生 ex = " + reset_ex.ToString());
                        }
                    }), DispatcherPriority.Render, new object[] { });
                }
                #endregion AiPrivacyGuard対応
            }
        }
        #endregion
        #region MOR Time
        /// <summary>
        /// Advanced Setting MOR Time Dialog
        /// </summary>
        /// <param name="sender"></param>
        private void MORComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            // This is a master-only broadcast with no guard and no reset, like the cipher handler,
            // so the master keeps its value.
            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    if(sel.IsMaster == false)
                    {
                        if (sel.IsChecked == true && sel.IsSupportedCamera && sel.MORItem != null)
                        {
                            foreach (DataRow row in sel.MORItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.MOR))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.MOR = vm.MOR;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The master's MORInit is copied to checked, supported cameras whose MORInitItem table
        /// contains it. There is no placeholder guard and no reset, and a slave selection only sets
        /// the reboot flag.
        /// </summary>
        private void MORInitComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    if(sel.IsMaster == false)
                    {
                        if (sel.IsChecked == true && sel.IsSupportedCamera && sel.MORInitItem != null)
                        {
                            foreach (DataRow row in sel.MORInitItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.MORInit))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.MORInit = vm.MORInit;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The master's MORNormal is copied to checked, supported cameras whose MORNormalItem table
        /// contains it, using the same rules as the other MOR handlers.
        /// </summary>
        private void MORNormalComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // クリックされたリストアイテムのデータ項目を取得する  
            AdvancedSettingViewModel vm = sender;
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;

            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    if(sel.IsMaster == false)
                    {
                        if (sel.IsChecked == true && sel.IsSupportedCamera && sel.MORNormalItem != null)
                        {
                            foreach (DataRow row in sel.MORNormalItem.Rows)
                            {
                                if (row.ItemArray.Contains(vm.MORNormal))
                                {
                                    // マスターと同じ項目が選択可能（対応している）場合には切り替える
                                    sel.MORNormal = vm.MORNormal;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 認証のドロップダウンリスト変更イベント。
        /// マスターの値を、認証を選べる(AuthenticationIsEnabled 1)チェック済みの対応カメラのうち、その値を選べるものへ写す。
        /// </summary>
        private void Authentication_SelectionChanged(AdvancedSettingViewModel sender)
        {
            AdvancedSettingViewModel vm = sender;
            // Unlike the other selection handlers in this class, this one does not set
            // _needChildReboot.
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    // Any() stops at the first matching row, so the value is assigned at most once
                    // per camera. Cameras whose AuthenticationIsEnabled is not 1 keep their own
                    // value.
                    if (sel.IsMaster == false && sel.IsChecked == true && sel.IsSupportedCamera && sel.AuthenticationIsEnabled == 1
                        && sel.AuthenticationItem != null && sel.AuthenticationItem.Rows.Cast<DataRow>().Any(row => row.ItemArray.Contains(vm.Authentication)))
                    {
                        sel.Authentication = vm.Authentication;
                    }
                }
            }
        }

        /// <summary>
        /// 圧縮方式のドロップダウンリスト変更イベント。
        /// マスターの値を選べるチェック済みの対応カメラへ写し、変わった行の JPEG 解像度・JPEG 更新速度・配信方式の一覧を作り直す
        /// (SetupSettingCameraAdvancedWindow と同じ作り直し)。
        /// </summary>
        private void CompressionComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The first lambda picks the row's CompressionTechnologyItem table and the other two
            // read and write CompressionTechnology, so CopyMasterLiveItem can test and copy the
            // value without knowing which column it is.
            CopyMasterLiveItem(sender, sel => sel.CompressionTechnologyItem, sel => sel.CompressionTechnology, (sel, value) => sel.CompressionTechnology = value);
        }

        /// <summary>
        /// ライブ取得対象のドロップダウンリスト変更イベント。
        /// マスターの値を選べるチェック済みの対応カメラへ写し、変わった行の JPEG・配信方式の一覧を作り直す。
        /// </summary>
        private void LiveTargetComboBox_SelectionChanged(AdvancedSettingViewModel sender)
        {
            // The same helper is used as for compression, keyed on Live and its LiveItem table.
            CopyMasterLiveItem(sender, sel => sel.LiveItem, sel => sel.Live, (sel, value) => sel.Live = value);
        }

        /// <summary>
        /// 変わった行の一覧を作り直し、マスターなら値を選べるチェック済みの対応カメラへ写して作り直す
        /// </summary>
        private void CopyMasterLiveItem<T>(AdvancedSettingViewModel vm, Func<AdvancedSettingViewModel, DataTable> items,
            Func<AdvancedSettingViewModel, T> get, Action<AdvancedSettingViewModel, T> set)
        {
            // T is the type of the copied property. ItemArray.Contains compares through object
            // equality, so the boxed value must have the same type as the table column to match.
            ObservableCollection<AdvancedSettingViewModel> collection = DataGridEquipmentList.ItemsSource as ObservableCollection<AdvancedSettingViewModel>;
            _needChildReboot = true;
            // The sender's own lists are rebuilt first, for master and slave alike;
            // RebuildLiveItems returns at once for a row without DeviceInfo or ParentDeviceInfo.
            RebuildLiveItems(vm);
            if (vm.IsMaster && collection != null)
            {
                foreach (var sel in collection)
                {
                    // items(sel) is called twice and get(vm) once per option row; the value is
                    // copied only when some row of the slave's table contains it.
                    if (sel.IsMaster == false && sel.IsChecked == true && sel.IsSupportedCamera && items(sel) != null
                        && items(sel).Rows.Cast<DataRow>().Any(row => row.ItemArray.Contains(get(vm))))
                    {
                        set(sel, get(vm));
                        // Each updated slave has its JPEG and stream lists rebuilt to match the
                        // new value. Unlike SSL or image quality, the master is not reset to a
                        // placeholder afterwards.
                        RebuildLiveItems(sel);
                    }
                }
            }
        }

        /// <summary>
        /// 圧縮方式・ライブ取得対象に合わせて JPEG 解像度・JPEG 更新速度・配信方式の一覧を作り直す(選択中の値は一覧にあるものへ置き換わる)。
        /// Vシリーズの機種と親機器情報のない行(マスター)は JPEG の一覧を持たない。
        /// </summary>
        private static void RebuildLiveItems(AdvancedSettingViewModel vm)
        {
            // The DeviceSettingAssistant calls below need both device records; if either is
            // missing, the row's lists are left as they are.
            if (vm.DeviceInfo == null || vm.ParentDeviceInfo == null)
            {
                return;
            }
            // CompressionTechnology is narrowed to byte before the cast to CompressType, and Live
            // is cast straight to LiveTargetType. Both are computed once and shared by every list
            // built below.
            Logic.Equipments.CompressType compress = (Logic.Equipments.CompressType)(byte)vm.CompressionTechnology;
            AdvancedSettingViewModel.LiveTargetType live = (AdvancedSettingViewModel.LiveTargetType)vm.Live;
            // A row counts as V series if either Model or BaseModelName is known to
            // VSeriesLiveImageSourceModeManager. Such rows get no JPEG lists, and their
            // JpegResolution and GetJpegImageUpdateSpeed values stay unchanged.
            if (VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(vm.Model) || VSeriesLiveImageSourceModeManager.Instance.ContainsVSeries(vm.BaseModelName))
            {
                vm.JpegResolutionItem = null;
                vm.GetJpegImageUpdateSpeedItem = null;
            }
            else
            {
                // Each list follows the same pattern: the current selection goes in by ref, the
                // helper builds the list from catalog name, version, parent equipment type,
                // compression and live target, and the possibly changed selection is written back
                // after the list.
                int jpegResolution = vm.JpegResolution;
                vm.JpegResolutionItem = Assistants.DeviceSettingAssistant.GetJpegResolution(vm.DeviceInfo.CatalogName, vm.DeviceInfo.DispCatalogName, vm.DeviceInfo.VersionNo, vm.ParentDeviceInfo.EquipmentType, compress, live, ref jpegResolution);
                vm.JpegResolution = jpegResolution;
                float jpegImageUpdateSpeed = vm.GetJpegImageUpdateSpeed;
                vm.GetJpegImageUpdateSpeedItem = Assistants.DeviceSettingAssistant.GetJpegRefresh(vm.DeviceInfo.CatalogName, vm.DeviceInfo.DispCatalogName, vm.DeviceInfo.VersionNo, vm.ParentDeviceInfo.EquipmentType, compress, live, ref jpegImageUpdateSpeed);
                vm.GetJpegImageUpdateSpeed = jpegImageUpdateSpeed;
            }
            // The stream-type list is rebuilt for every row that passed the device check, V series
            // rows included.
            int streamType = vm.StreamType;
            vm.StreamTypeItem = Assistants.DeviceSettingAssistant.GetStreamType(vm.DeviceInfo, vm.ParentDeviceInfo.EquipmentType, compress, live, ref streamType);
            vm.StreamType = streamType;
        }
        /// <summary>
        /// フレームレートの一覧を上限(RateLimit)に合わせて作り直す(DeviceSettingAssistant.GetDeviceViewModelInfo と同じ GetRate。
        /// 選択中の値は一覧にあるものへ置き換わる)。
        /// </summary>
        private static void RebuildRateComboBox(AdvancedSettingViewModel vm)
        {
            // The current rate goes in by ref together with the model names, compression and
            // RateLimit, and whatever GetRate leaves in it is written back after RateItem is
            // replaced.
            int rate = vm.Rate;
            vm.RateItem = Assistants.DeviceSettingAssistant.GetRate(vm.SearchModelName, (Logic.Equipments.CompressType)(byte)vm.CompressionTechnology, 0, 0,
                ref rate, null, false, vm.BaseModelName, vm.RateLimit, vm);
            vm.Rate = rate;
        }

        #endregion
    }
}
