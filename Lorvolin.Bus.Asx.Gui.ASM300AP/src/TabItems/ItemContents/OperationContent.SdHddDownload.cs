/*
 * Handles the Operation tab's SD card log window, decides which camera, HDD and SD control tabs to
 * show, sets microphone setup visibility, sends motion-detection overlay toggles, and enables the
 * video download button. Most methods read the selected area through
 * _commonData._areaInfo[_commonData._selectArea] and ask PermissionController for command
 * categories. DisplayPartialHddPanel works out three panel flags from the permissions, the area's
 * equipment and CheckSdOperation, and then passes them to ChangeOperationPanelVisible. For the SD
 * log button, checkSDPlayCurrentArea must pass first, then checkSDLogForm picks which dialog
 * opens. SDLogListDisp_Closed clears the stored dialog fields so that the next click opens a new
 * dialog.
 */
using System;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent
    {
        #region SD detection, SD log
        /// <summary>
        /// Check the SD playback feature of the current area
        /// </summary>
        /// <returns></returns>
        bool checkSDPlayCurrentArea()
        {
            // Only the first camera returned for the area's equipment is examined, because the
            // loop breaks after one pass. If the CameraInfo command is unavailable, the list call
            // does not return 0, or the list is empty, result stays false and the name and version
            // stay empty.
            CommandInfo commandInfo;
            bool result = false;
            string dispCatalogName = "";
            string versionNo = "";

            // The query fills commandInfo through its out parameter; the camera list is read only
            // when a command is returned and its status is normal.
            PermissionController.Instance.QueryCommand("CameraInfo", null, out commandInfo);
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.normal)
            {
                Collection<CameraModel> cameraList = new Collection<CameraModel>();
                // A return of 0 is the only value treated as a readable list; any other value
                // skips to the logging step with result still false.
                if (ASDBRemoteObjectWrapper.GetCameraList(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, ref cameraList) == 0)
                {
                    foreach (CameraModel cameraModel in cameraList)
                    {
                        dispCatalogName = cameraModel.DispCatalogName;
                        versionNo = cameraModel.VersionNo;
                        if (CapabilityInfoCommon.CheckSDPlay(dispCatalogName, versionNo))
                        {
                            result = true;
                        }
                        // The break sits outside the if, so a first camera without SD playback
                        // ends the search even when later cameras would pass.
                        break;
                    }
                }
            }

            if (!result)
            {
                // The log shows the name and version of the camera that was checked, or empty
                // strings when no camera was read.
                APLog.Print("MainForm", APLog.LogLevel.W_TRACE, "checkSDPlayCurrentArea() Didn't SD Play. " + dispCatalogName + ", Version = " + versionNo);
            }
            return result;
        }

        /// <summary>
        /// Get the form of the SD log of the current area
        /// </summary>
        /// <returns></returns>
        int checkSDLogForm()
        {
            // Follows the same first-camera rule as checkSDPlayCurrentArea but returns the form
            // number from CapabilityInfoCommon.CheckSDLogForm. A result of 0, which is also what a
            // failed query or an empty list gives, makes SdLogButton_Click open SDLogDisplayWindow
            // instead of the portal dialog.
            CommandInfo commandInfo;
            int SDLogForm = 0;
            string dispCatalogName = "";
            string versionNo = "";

            PermissionController.Instance.QueryCommand("CameraInfo", null, out commandInfo);
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.normal)
            {
                Collection<CameraModel> cameraList = new Collection<CameraModel>();
                if (ASDBRemoteObjectWrapper.GetCameraList(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, ref cameraList) == 0)
                {
                    foreach (CameraModel cameraModel in cameraList)
                    {
                        dispCatalogName = cameraModel.DispCatalogName;
                        versionNo = cameraModel.VersionNo;
                        SDLogForm = CapabilityInfoCommon.CheckSDLogForm(dispCatalogName, versionNo);
                        break;
                    }
                }
            }

            // Zero is logged as a trace entry; callers still receive 0 and treat it as the
            // non-portal case.
            if (SDLogForm == 0)
            {
                APLog.Print("MainForm", APLog.LogLevel.W_TRACE, "checkSDPlayCurrentArea() Didn't SD Play. " + dispCatalogName + ", Version = " + versionNo);
            }
            return SDLogForm;
        }

        /// <summary>
        /// frmSDLogListDisp closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SDLogListDisp_Closed(object sender, EventArgs e)
        {
            // Handles Closed for both SD log dialogs and clears both stored references, whichever
            // dialog raised the event, so the next button click builds a new dialog.
            APLog.Print("MainForm", APLog.LogLevel.W_TRACE, "frmSDLogListDisp_Closed()");
            if (_sdLogDisplayPortalCGIWindow != null)
            {
                _sdLogDisplayPortalCGIWindow = null;
            }
            if (_sdLogDisplayEWindow != null)
            {
                _sdLogDisplayEWindow = null;
            }
        }

        /// <summary>
        /// picListで右クリック。ピクチャリストダウンロードを表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SdLogButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks the SD playback capability first; without it a warning box appears and no
            // operation log entry is written.
            APLog.Print("MainForm", APLog.LogLevel.W_TRACE, "picList_MouseClick()");
            if (!checkSDPlayCurrentArea())
            {
                MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_LIST_ERR, MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            try
            {
                // The operation log entry is written only after the capability check has passed.
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_SD_DOWNLOAD_LIST_CLICK", true, true, false, _commonData);

                // A nonzero form selects SDLogDisplayPortalCGIWindow, which receives the form
                // number; zero selects SDLogDisplayWindow.
                int SDLogForm = checkSDLogForm();
                // The owner window's view model provides the scale factors for the dialog size and
                // becomes the dialog's DataContext.
                AsmWindowViewModel parentWindowVM = Window.GetWindow(this).DataContext as AsmWindowViewModel;

                if (SDLogForm != 0)
                {
                    // The field holds the open dialog, so only one exists at a time: a first click
                    // creates and shows it, and a second click while it is open only calls
                    // Activate.
                    if (null == _sdLogDisplayPortalCGIWindow)
                    {
                        _sdLogDisplayPortalCGIWindow = new Dialogs.SDLogDisplayPortalCGIWindow(_commonData, _downloadCommonControl, SDLogForm);
                        // Width and Height are multiplied by the parent's scale, for example a
                        // width of 800 with ScaleX 1.25 becomes 1000.
                        _sdLogDisplayPortalCGIWindow.Width *= parentWindowVM.ScaleX;
                        _sdLogDisplayPortalCGIWindow.Height *= parentWindowVM.ScaleY;
                        _sdLogDisplayPortalCGIWindow.DataContext = parentWindowVM;
                        // Subscribing to Closed lets SDLogListDisp_Closed reset the field; without
                        // it the next click would call Activate on a closed window.
                        _sdLogDisplayPortalCGIWindow.Closed += SDLogListDisp_Closed;
                        // Owner must be set before Show so that CenterOwner places the dialog over
                        // the main window.
                        _sdLogDisplayPortalCGIWindow.Owner = Window.GetWindow(this);
                        _sdLogDisplayPortalCGIWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        _sdLogDisplayPortalCGIWindow.Show();
                    }
                    else
                    {
                        _sdLogDisplayPortalCGIWindow.Activate();
                    }
                }
                else
                {
                    if (null == _sdLogDisplayEWindow)
                    {
                        // Same single-instance pattern as the portal dialog, using the
                        // _sdLogDisplayEWindow field.
                        _sdLogDisplayEWindow = new SDLogDisplayWindow(_commonData, _downloadCommonControl);
                        _sdLogDisplayEWindow.Width *= parentWindowVM.ScaleX;
                        _sdLogDisplayEWindow.Height *= parentWindowVM.ScaleY;
                        _sdLogDisplayEWindow.DataContext = parentWindowVM;
                        _sdLogDisplayEWindow.Closed += SDLogListDisp_Closed;
                        _sdLogDisplayEWindow.Owner = Window.GetWindow(this);
                        _sdLogDisplayEWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        _sdLogDisplayEWindow.Show();
                    }
                    else
                    {
                        _sdLogDisplayEWindow.Activate();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
        private bool CheckSdOperation()
        {
            // Returns true only for areas whose equipment type is CAMERA; any other type returns
            // false without further queries.
            bool ret = false;
            // Camera
            if (DisplayControl.GetEquipmentType(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID) == EquipmentType.CAMERA)
            {
                // GetInfo returns a string that must equal "True" exactly; any other value,
                // including null, falls through to the SDMemoryCardDownload check.
                if ("True" == EquipmentManager.Instance.GetInfo(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, "CapabilityInfo", null))
                {
                    CommandInfo commandinfo;
                    PermissionController.Instance.QueryCommand("CameraInfo", null, out commandinfo);
                    if (commandinfo != null && commandinfo.CommandStatus == CommandStatus.normal)
                    {
                        CameraModel cameraInfo = null;
                        // The camera is looked up by the area's cameraID; ret stays false when the
                        // call does not return 0.
                        if (ASDBRemoteObjectWrapper.GetCameraInfo(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID, ref cameraInfo) == 0)
                        { 
                            // Both catalog name and version must be present before the capability
                            // table is consulted.
                            if (cameraInfo.DispCatalogName != null && cameraInfo.VersionNo != null)
                            {
                                ret = CapabilityInfoCommon.CheckSDInfomation(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                            }
                        }
                    }
                }
                else
                {
                    // Without capability info, the SDMemoryCardDownload setting alone decides,
                    // again only on an exact "True".
                    if ("True" == EquipmentManager.Instance.GetInfo(_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID, "SDMemoryCardDownload", null))
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }
        public void DisplayPartialHddPanel()
        {
            // The work is queued on the UI dispatcher, so the caller returns before any control
            // changes. Exceptions raised inside the callback are caught and logged and never reach
            // the caller.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The HDD panel visibility is set for the current camera before the
                    // permission-based changes below.
                    SetHddPanelVisibility(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID);

                    // The return value of GetCameraInfo is not checked; m_modelCamera is read only
                    // through the null-guarded AIPrivacyGuard test in the non-camera branch.
                    CameraModel m_modelCamera = new CameraModel();
                    ASDBRemoteObjectWrapper.GetCameraInfo(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID, ref m_modelCamera);

                    // The play-related controls change only when the user has the play category;
                    // without it they keep their current state.
                    if (PermissionController.Instance.QueryCommandCategory("play"))
                    {
                        // Easy solution play is limited to one screen only
                        if (_commonData._areaMode != ImageAreaUC.AreaModeType.ONE_SCREEN_AREA)
                        {
                            // Outside one-screen mode the SD play checkbox is both disabled and
                            // unchecked. In one-screen mode it is only enabled, and its checked
                            // state is kept.
                            SdPlayCheckBox.IsEnabled = false;
                            SdPlayCheckBox.IsChecked = false;
                        }
                        else
                        {
                            SdPlayCheckBox.IsEnabled = true;
                        }

                        if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == (int)EquipmentType.CAMERA
                            || _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID == 0)
                        {
                            EasyPlayButton.IsEnabled = true;
                            // The latest-video button is enabled only while SD play is unchecked;
                            // when SD play is checked this code leaves it as it was.
                            if (SdPlayCheckBox.IsChecked == false)
                            {
                                LatestVideoButton.IsEnabled = true;
                            }
                            // For the HD300, ASR500 and VI icon types the manual alarm grid and
                            // setup grid B are hidden.
                            if (_commonData._areaInfo[_commonData._selectArea].imageInfo.iconType == "HD300"  || _commonData._areaInfo[_commonData._selectArea].imageInfo.iconType == "ASR500" || _commonData._areaInfo[_commonData._selectArea].imageInfo.iconType == "VI")
                            {
                                // SDカメラはアラーム情報機能がない
                                ManualAlarmGrid.Visibility = Visibility.Collapsed;
                                TimeLine.SetBtnSetupGridBVisible(false);
                            }
                            else
                            {
                                // For other icon types the manual alarm grid depends on either
                                // alarm licence option, while setup grid B is shown regardless of
                                // the licence.
                                if (FW.Common.ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ALARM) || FW.Common.ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ALARM_NEO))
                                {
                                    ManualAlarmGrid.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    ManualAlarmGrid.Visibility = Visibility.Collapsed;
                                }
                                TimeLine.SetBtnSetupGridBVisible(true);
                            }
                            //NV300以上対応
                            if (PermissionController.Instance.QueryCommandCategory("manualRecording") && (_commonData._areaInfo[_commonData._selectArea].imageInfo.iconType == "NV200"
                                || _commonData._areaInfo[_commonData._selectArea].imageInfo.iconType == "ASR500" || _commonData._areaInfo[_commonData._selectArea].imageInfo.iconType == "VI"))
                            {
                                // With manualRecording permission and an NV200, ASR500 or VI icon
                                // type, the recording border and the timeline recording grid are
                                // hidden; this method never sets them back to visible.
                                HddRecBorder.Visibility = Visibility.Hidden;
                                TimeLine.SetRecordingGridVisible(false);
                            }
                        }
                        else
                        {
                            EasyPlayButton.IsEnabled = false;
                            LatestVideoButton.IsEnabled = false;
                        }
                    }

                    // For camera areas the flags follow the permissions: cam is the control
                    // category, hdd is the play category and sd is always false. For example,
                    // control without play gives (true, false, false).
                    if (_commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType == (int)EquipmentType.CAMERA
                        || _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID == 0)
                    {
                        // With both control and play, the call is (true, true, false) whichever
                        // way the inner test turns out.
                        if (PermissionController.Instance.QueryCommandCategory("control") && PermissionController.Instance.QueryCommandCategory("play"))
                        {
                            if (ControlCameraTabItem.IsEnabled || CameraSettingGrid.IsEnabled == true || _commonData.cameraControlPanelPage == (int)CameraPanelConsts.cameraActionPanelID)
                            {
                                ChangeOperationPanelVisible(true, true, false);
                            }
                            else
                            {
                                ChangeOperationPanelVisible(true, true, false);
                            }
                        }
                        else if (PermissionController.Instance.QueryCommandCategory("control") && !PermissionController.Instance.QueryCommandCategory("play"))
                        {
                            ChangeOperationPanelVisible(true, false, false);
                        }
                        else if (!PermissionController.Instance.QueryCommandCategory("control") && PermissionController.Instance.QueryCommandCategory("play"))
                        {
                            ChangeOperationPanelVisible(false, true, false);
                        }
                        else
                        {
                            ChangeOperationPanelVisible(false, false, false);
                        }
                    }
                    else
                    {
                        // For other areas an SD tab is possible only when the user has
                        // aiPrivacyGuard, or the camera's guard is Off, and CheckSdOperation
                        // returns true. Then cam follows control, sd follows sdMemoryCardOperation
                        // and hdd is false; for example, sdMemoryCardOperation without control
                        // gives (false, false, true).
                        if ((PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") || (m_modelCamera != null && m_modelCamera.AIPrivacyGuard == (int)Privacy.AIPrivacyGuard.Off)) && CheckSdOperation() == true)
                        {
                            if (PermissionController.Instance.QueryCommandCategory("control") && PermissionController.Instance.QueryCommandCategory("sdMemoryCardOperation"))
                            {
                                if (ControlCameraTabItem.IsEnabled || CameraSettingGrid.IsEnabled == true)
                                {
                                    ChangeOperationPanelVisible(true, false, true);
                                }
                                else
                                {
                                    ChangeOperationPanelVisible(true, false, true);
                                }
                            }
                            else if (PermissionController.Instance.QueryCommandCategory("control") && !PermissionController.Instance.QueryCommandCategory("sdMemoryCardOperation"))
                            {
                                ChangeOperationPanelVisible(true, false, false);
                            }
                            else if (!PermissionController.Instance.QueryCommandCategory("control") && PermissionController.Instance.QueryCommandCategory("sdMemoryCardOperation"))
                            {
                                ChangeOperationPanelVisible(false, false, true);
                            }
                            else
                            {
                                ChangeOperationPanelVisible(false, false, false);
                            }
                        }
                        else
                        {
                            // 2023.07.26 SD遮蔽対応
                            if (PermissionController.Instance.QueryCommandCategory("control"))
                            {
                                // When the SD conditions fail, only the camera tab can appear, and
                                // only with the control permission.
                                ChangeOperationPanelVisible(true, false, false);
                            }
                            else
                            {
                                ChangeOperationPanelVisible(false, false, false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged at error level instead of being rethrown, because the exception
                    // happens inside the dispatcher callback.
                    APLog.PrintEx("ASM300", APLog.LogLevel.E_ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// Control panel display change
        /// </summary>
        /// <param name="cam">Display or not of camera operation panel(true:Display  false:none Display)</param>
        /// <param name="hdd">Display or not of HDD operation panel(true:Display  false:none Display)</param>
        /// <param name="sd">Display or not of SD operation panel(true:Display  false:none Display)</param>
        public void ChangeOperationPanelVisible(bool cam, bool hdd, bool sd)
        {
            // The system setting is fetched before the early return, so it is read even when every
            // flag is false; its TimelinePannelDisp value goes to SetHddPanel.
            SystemSettingModel m_modelSystemSetting = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref m_modelSystemSetting);

            // 3つ共にFalseのときはパネル自体の表示を無効にする
            if (!cam && !hdd && !sd)
            {
                // With all three flags false the whole panel area collapses and the tab states are
                // left unchanged.
                ControlPanelArea.Visibility = Visibility.Collapsed;
                return;
            }
            else
            {
                ControlPanelArea.Visibility = Visibility.Visible;
            }

            // When the camera tab is not selected and the stored panel page is the action or
            // setting page, the camera tab is hidden and disabled even if cam is true.
            if (!ControlCameraTabItem.IsSelected
                && (_commonData.cameraControlPanelPage == (int)CameraPanelConsts.cameraActionPanelID
                 || _commonData.cameraControlPanelPage == (int)CameraPanelConsts.cameraSettingPanelID))
            {
                ControlCameraTabItem.Visibility = Visibility.Hidden;
                ControlCameraTabItem.IsEnabled = false;
            }
            else
            {
                if (cam)
                {
                    ControlCameraTabItem.Visibility = Visibility.Visible;
                }
                else
                {
                    ControlCameraTabItem.Visibility = Visibility.Hidden;
                }
                ControlCameraTabItem.IsEnabled = cam;
            }

            if (hdd)
            {
                ControlHddTabItem.Visibility = Visibility.Visible;
                // SetHddPanel is called once in this block and once in the SD block, and the SD
                // block's call runs last. For example, hdd true and sd true calls
                // (TimelinePannelDisp, true, true) and then (false, true, true); hdd false and sd
                // false calls (false, false, false) and then (TimelinePannelDisp, false, false).
                SetHddPanel(m_modelSystemSetting.TimelinePannelDisp, sd, hdd);
                ControlHddTabItem.IsEnabled = true;
            }
            else
            {
                ControlHddTabItem.Visibility = Visibility.Hidden;
                ControlHddTabItem.IsEnabled = false;
                SetHddPanel(false, sd, hdd);
            }
            // The HDD tab's enabled state ends up equal to hdd on both branches.
            ControlHddTabItem.IsEnabled = hdd;

            if (sd)
            {
                ControlSdTabItem.Visibility = Visibility.Visible;
                ControlSdTabItem.IsEnabled = true;
                SetHddPanel(false, sd, hdd);
            }
            else
            {
                ControlSdTabItem.Visibility = Visibility.Hidden;
                ControlSdTabItem.IsEnabled = false;
                SetHddPanel(m_modelSystemSetting.TimelinePannelDisp, sd, hdd);
            }
            ControlSdTabItem.IsEnabled = sd;

            // Reaching this point means at least one flag is set, because the all-false case has
            // already returned.
            if (cam || hdd || sd)
            {
                // The panel is re-shown and the menu and operation displays are refreshed only
                // when a sequence timer exists, is not running, and the main window is not in
                // fullscreen mode.
                if (displayControl.SequenceTimer != null)
                {
                    if (!displayControl.SequenceTimer.IsEnabled)
                    {
                        // The application's main window is cast to MasterWindow to read its
                        // fullscreen flag.
                        if (!((MasterWindow)Application.Current.MainWindow).IsFullscreenMode)
                        {
                            ControlPanelArea.Visibility = Visibility.Visible;
                            userLevelResourceControl.ControlPanelDisplayMenu();
                            userLevelResourceControl.ControlPanelDisplayOperation();
                        }
                    }
                }
            }
            else
            {
                ControlPanelArea.Visibility = Visibility.Hidden;
                RegistryAssistant.Instance.OpeData.MainFormOperationPanelVisible = false;
                userLevelResourceControl.ControlPanelDisplayMenu();
                userLevelResourceControl.ControlPanelDisplayOperation();
            }
        }

        /// <summary>
        /// MicSetupControlEnable()
        /// </summary>
        /// <param name="enable"></param>
        public void MicSetupControlEnable(bool enable)
        {
            // Queued on the dispatcher like DisplayPartialHddPanel; exceptions are logged inside
            // the callback.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // While a MOR state change is running, the call returns without touching any
                    // control.
                    if (_commonData._morStateExec)
                    {
                        APLog.Print("MainForm", APLog.LogLevel.W_TRACE, "MicSetupControlEnable() MOR state change.");
                        return;
                    }

                    // Without the extractionAudio permission the controls are hidden even if the
                    // caller passed true.
                    if (!PermissionController.Instance.QueryCommandCategory("extractionAudio"))
                    {
                        enable = false;
                    }

                    APLog.Print("MainForm", APLog.LogLevel.W_TRACE, "MicSetupControlEnable() enable = " + enable.ToString());
                    // The grid, the button and its label always change together, and timeline
                    // setup grid A follows the same value.
                    if (enable)
                    {
                        MicSetGrid.Visibility = Visibility.Visible;
                        MicSetupButton.Visibility = Visibility.Visible;
                        MicSetupTextBlock.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        MicSetGrid.Visibility = Visibility.Collapsed;
                        MicSetupButton.Visibility = Visibility.Collapsed;
                        MicSetupTextBlock.Visibility = Visibility.Collapsed;
                    }
                    TimeLine.SetBtnSetupGridAVisible(enable);
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.E_ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        // 2016.09.30 モーション情報表示 >>  
        /// <summary>
        /// Toggle the display of MD detection frame in live screen
        /// </summary>
        private void mnuAvmdFrame_CheckedChanged()
        {
            APLog.Print("TRACE", APLog.LogLevel.W_TRACE, "LiveMainForm.mnuAvmdFrame_CheckedChanged");

            // Sends value 1 when checked and 0 when unchecked; if the assistant or its WCF control
            // is null, nothing is sent and no error is raised.
            if (_mnuAvmdFrame_Checked)
            {
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AVMDFRAME, 1);
            }
            else
            {
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AVMDFRAME, 0);
            }
        }
        /// <summary>
        /// Toggle the display of MD detection frame in live 2 screens
        /// </summary>
        private void mnuAvmdFrame2_CheckedChanged()
        {
            APLog.Print("TRACE", APLog.LogLevel.W_TRACE, "LiveMainForm.mnuAvmdFrame2_CheckedChanged");

            // The two-screen toggle sends 2 when checked, and 0 when unchecked, which is the same
            // value the single-screen toggle sends.
            if (_mnuAvmdFrame2_Checked)
            {
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AVMDFRAME, 2);
            }
            else
            {
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AVMDFRAME, 0);
            }
        }
        // Ver 2.1.0.0 >>
        /// <summary>
        /// Toggle the display of MD guide lines in live screen
        /// </summary>
        private void mnuAvmdTraceLine_CheckedChanged()
        {
            APLog.Print("TRACE", APLog.LogLevel.W_TRACE, "LiveMainForm.mnuAvmdTraceLine_CheckedChanged");
            SvMoniCheckNtyData svMoniCheckNtyData = new SvMoniCheckNtyData();

            // Uses AVMDTRACELINE with 1 or 0, with the same null-conditional chain as the frame
            // toggles.
            if (_mnuAvmdTraceLine_Checked)
            {
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AVMDTRACELINE, 1);
            }
            else
            {
                _liveIP_Assist?.WcfCtl?.MoniCheckNty(SvMoniCheckNtyData.MoniCheckType.AVMDTRACELINE, 0);
            }
        }
        // 2016.09.30 モーション情報表示 <<  

        // Ver 2.3.1.0 >>
        public void StopImageArea()
        {
            // Clearing is delegated entirely to the display control.
            _displayControl.ClearImageArea();
        }
        // Ver 2.3.1.0 <<

        #region Video download stuff
        /// <summary>
        /// ダウンロード実行ボタンの活性状態を更新します。
        /// </summary>
        /// <param name="value">value</param>
        public void SetDownloadEnabled(bool value)
        {
            // IsDownloadingForm returns false here, so the check below always runs.
            if (IsDownloadingForm())
            {
                return;
            }

            // Exceptions are swallowed, so when a date picker has no date (Value throws) or a
            // combo box has no selection, the button keeps its previous state.
            try
            {
                CheckDownloadCondition();
            }
            catch
            {
            }
        }

        /// <summary>
        /// ビデオダウンロード設定画面の設定値によって実行ボタンの活性非活性を切り替えます
        /// </summary>
        private void CheckDownloadCondition()
        {
            // The moment is built from the picked date plus the hour, minute and second combo
            // values; a date with 13, 5 and 30 gives 13:05:30 on that day.
            DateTime startDate = DLStartDatePicker.SelectedDate.Value;
            startDate = startDate.AddHours(int.Parse(DLStartHourComboBox.SelectedValue.ToString()));
            startDate = startDate.AddMinutes(int.Parse(DLStartMinComboBox.SelectedValue.ToString()));
            startDate = startDate.AddSeconds(int.Parse(DLStartSecComboBox.SelectedValue.ToString()));

            DateTime endDate = DLEndDatePicker.SelectedDate.Value;
            endDate = endDate.AddHours(int.Parse(DLEndHourComboBox.SelectedValue.ToString()));
            endDate = endDate.AddMinutes(int.Parse(DLEndMinComboBox.SelectedValue.ToString()));
            endDate = endDate.AddSeconds(int.Parse(DLEndSecComboBox.SelectedValue.ToString()));

            //is there a camera device that selected?	no	:skip this program	yes : to next step
            bool isSelectedCameraItem = false;
            // Only top-level tree items are checked, and the first checked one ends the search.
            foreach (CheckTreeViewModel cvm in DownloadTreeView.ItemsSource)
            {
                if (cvm.IsChecked)
                {
                    isSelectedCameraItem = true;
                    break;
                }
            }
            if (isSelectedCameraItem)
            {
                //if start date > end date - execute button disable //
                if (startDate < endDate)
                {
                    DownloadBtn.IsEnabled = true;
                }
                else
                {
                    DownloadBtn.IsEnabled = false;
                }
            }
            else
            {
                DownloadBtn.IsEnabled = true;
            }
        }

        /// <summary>
        /// ビデオダウンロード設定の日時系コンボボックスの項目が変更になった時のイベントハンドラです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">event</param>
        private void DLComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The handler is shared with the date pickers; a cleared date is set back to today's
            // short date text so that SelectedDate has a value before DLButtonIsValidCheck reads
            // it.
            DatePicker dp = sender as DatePicker;
            if (dp != null)
            {
                if (dp.SelectedDate == null)
                {
                    dp.Text = DateTime.Now.ToShortDateString();
                }
            }

            // The button's state is taken from DLButtonIsValidCheck, which checks both the camera
            // selection and the date order.
            if (DLButtonIsValidCheck())
            {
                DownloadBtn.IsEnabled = true;
            }
            else
            {
                DownloadBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// ビデオダウンロード実行ボタンの有効、無効チェック
        /// </summary>
        /// <returns></returns>
        private bool DLButtonIsValidCheck()
        {
            // Walks the top-level tree items and stops at the first one that yields a usable
            // camera. A usable camera is one whose info can be read and that is not
            // Partial-guarded while the reserved SD checkbox is ticked.
            bool isCamera = false;
            foreach (var vi in DownloadTreeView.ItemsSource)
            {
                CheckTreeViewModel treeViewModel = vi as CheckTreeViewModel;
                if (treeViewModel.IsChecked)
                {
                    // A nonzero EquipmentID marks a device or camera node; a zero EquipmentID is
                    // handled further down as a grouping node whose cameras are collected
                    // recursively.
                    if (treeViewModel.EquipmentID != 0)
                    {
                        // カメラのみ選択した場合
                        if (treeViewModel.EquipmentID != 0 && treeViewModel.CameraID == 0)
                        {
                            // For a device node only its direct children are inspected, so cameras
                            // nested deeper under it are not reached.
                            foreach (var vv in treeViewModel.Items)
                            {
                                var vs = vv as CheckTreeViewModel;
                                if (vs.IsChecked && vs.EquipmentID != 0 && vs.CameraID != 0)
                                {
                                    // 遮蔽中のSD画像を含む場合、ダウンロード対象外に変更
                                    CameraModel cam = null;
                                    // The return value is not checked; a camera that could not
                                    // be read is skipped.
                                    ASDBRemoteObjectWrapper.GetCameraInfo(vs.CameraID, ref cam);
                                    // For example, a checked child with AIPrivacyGuard Partial
                                    // while DLReservedSDCheckBox is ticked is skipped; if it is
                                    // the only camera, isCamera stays false and the method returns
                                    // false.
                                    if (cam == null || (cam.AIPrivacyGuard == (int)Privacy.AIPrivacyGuard.Partial && DLReservedSDCheckBox.IsChecked == true))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        isCamera = true;
                                    }
                                }
                            }
                        }
                        // カメラの1つを選択した場合
                        if (treeViewModel.IsChecked && treeViewModel.EquipmentID != 0 && treeViewModel.CameraID != 0)
                        {
                            // A directly checked camera node counts without the privacy-guard
                            // lookup.
                            isCamera = true;
                        }
                    }
                    else
                    {
                        Collection<CheckTreeViewModel> checkedItems = new Collection<CheckTreeViewModel>();
                        // Collects the checked cameras below a grouping node; the collection
                        // starts empty for each top-level item.
                        GetCheckedHierarchyCameraItem(treeViewModel, ref checkedItems);
                        if (checkedItems.Count > 0)
                        {
                            foreach (var vv in checkedItems)
                            {
                                if (vv.CameraID > 0)
                                {
                                    // 遮蔽中のSD画像を含む場合、ダウンロード対象外に変更
                                    CameraModel cam = null;
                                    // Same privacy-guard rule as for device children: unreadable
                                    // or Partial-guarded cameras with reserved SD ticked are
                                    // skipped.
                                    ASDBRemoteObjectWrapper.GetCameraInfo(vv.CameraID, ref cam);
                                    if (cam == null || (cam.AIPrivacyGuard == (int)Privacy.AIPrivacyGuard.Partial && DLReservedSDCheckBox.IsChecked == true))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        isCamera = true;
                                    }
                                }
                            }
                        }
                    }

                    if (isCamera)
                        break;
                }
            }

            // Without a usable camera the result is false before any date controls are read.
            if (!isCamera)
                return false;

            // 開始日時が終了日時以降の場合
            DateTime startDate = DLStartDatePicker.SelectedDate.Value;
            startDate = startDate.AddHours(int.Parse(DLStartHourComboBox.SelectedValue.ToString()));
            startDate = startDate.AddMinutes(int.Parse(DLStartMinComboBox.SelectedValue.ToString()));
            startDate = startDate.AddSeconds(int.Parse(DLStartSecComboBox.SelectedValue.ToString()));

            DateTime endDate = DLEndDatePicker.SelectedDate.Value;
            endDate = endDate.AddHours(int.Parse(DLEndHourComboBox.SelectedValue.ToString()));
            endDate = endDate.AddMinutes(int.Parse(DLEndMinComboBox.SelectedValue.ToString()));
            endDate = endDate.AddSeconds(int.Parse(DLEndSecComboBox.SelectedValue.ToString()));

            // Start at or after end gives false; for example, 10:00:00 to 10:00:00 on the same day
            // disables the button.
            if (startDate >= endDate)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// CheckTreeViewのチェック状態のカメラを取得
        /// </summary>
        /// <param name="prtv"></param>
        /// <param name="checkedItems"></param>
        private void GetCheckedHierarchyCameraItem(CheckTreeViewModel prtv, ref Collection<CheckTreeViewModel> checkedItems)
        {
            // Use this method to recursively process the nodes.
            if (prtv.IsChecked)
            {
                // The first checked node with a nonzero EquipmentID and CameraID is collected, and
                // its children are not visited.
                if (prtv.EquipmentID != 0 && prtv.CameraID != 0)
                {
                    // Checked nodes without both IDs are only passed through, and an unchecked
                    // node stops the descent even if its children are checked.
                    checkedItems.Add(prtv);
                }
                else
                {
                    // If the node has child nodes, call the GetCheckedHierarchyCameraItem method recursively.
                    foreach (CheckTreeViewModel selTree in prtv.Items)
                    {
                        GetCheckedHierarchyCameraItem(selTree, ref checkedItems);
                    }
                }
            }
        }

        /// <summary>
        /// チェックが入っているカメラが選択されているかどうかを確認します
        /// </summary>
        /// <param name="vi">ツリー項目</param>
        /// <returns></returns>
        private static bool SreachDownloadCamera(CheckTreeViewModel vi)
        {
            // Returns true at the first checked node that has a nonzero CameraID or EquipmentID.
            // It descends only through checked nodes whose IDs are both zero, and an unchecked
            // node returns false without looking at its children.
            bool ret = false;
            if (vi.IsChecked)
            {
                if (vi.CameraID == 0 && vi.EquipmentID == 0)
                {
                    foreach (var item in vi.Items)
                    {
                        // The assignment inside the condition keeps the child's result and stops
                        // the loop at the first true.
                        if (ret = SreachDownloadCamera(item))
                        {
                            break;
                        }
                    }
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion // Video download stuff

        public bool CheckPosNotesState()
        {
            // Writes a debug log entry and always returns true.
            APLog.Print("MainForm", APLog.LogLevel.W_DEBUG, $"CheckPosNotesState()");
            return true;
        }
        public bool IsDownloadingForm()
        {
            // Always returns false, so SetDownloadEnabled never returns early.
            return false;
        }
        public bool IsDownloadingFormForPos()
        {
            // Always returns false.
            return false;
        }
    }
}
