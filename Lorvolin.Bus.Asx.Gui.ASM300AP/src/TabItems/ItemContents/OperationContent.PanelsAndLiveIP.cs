/*
 * Drives the collapsible panels of the operation and live tab content and starts the external live
 * image process that draws into it. The menu column, the control row and the camera and mic
 * setting columns all follow one pattern: a handler flips a bool field and turns off hit testing
 * on its own control. It then animates a GridLength from the current size to the target, and a
 * Completed handler removes the animation, writes the final size as a local value and turns hit
 * testing back on. Menu and OPE control panel states are written to RegistryAssistant only when a
 * user action triggered the change. CreateLiveIP works out the user's monitor limits, claims a
 * slot in LiveIpIndex and binds a new LiveIpProcessAssistant to the window handle; StartLive later
 * queues work on that assistant's WcfCtl.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using logic = Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class OperationContent : Border
    {
        public void LiveTabInitialize(bool settingsChang=false)
        {
            // For a settings change the menu keeps its current state; only the first
            // initialisation forces it closed, without animation.
            if (settingsChang == false)
            {
                this._isMenuOpen = false;
                // The previous width is kept in _fromMenuWidth, so the fields match what
                // MenuSepalatorOperation leaves after a close.
                this._fromMenuWidth = this.MenuPanel.Width;
                this._toMenuWidth = new GridLength(0);
                this.MenuPanel.Width = this._toMenuWidth;
                // ChangeAllow is posted at Loaded priority so it runs after layout has processed
                // the new width; exceptions in the posted delegate are caught and logged rather
                // than thrown from the dispatcher callback.
                this.MenuSepalator.Dispatcher.BeginInvoke(new Action(delegate
                {
                    try
                    {
                        this.MenuSepalator.ChangeAllow(this._isMenuOpen);
                    }
                    catch (Exception e)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + e.ToString());
                    }
                }), DispatcherPriority.Loaded);
            }

            // Removing the separator and panel area from the grid and setting MaxHeight to 0 keeps
            // the control panel hidden; an open animation in ControlSepalator_MouseLeftButtonDown
            // would then target a height of 0.
            this.ControlGrid.Children.Remove(this.ControlSepalator);
            this.ControlGrid.Children.Remove(this.ControlPanelArea);
            this.ControlPanel.MaxHeight = 0;
            // The sequence, security, alarm, error, SD, audio, playback, recorder, clock and
            // device tree elements are collapsed whatever settingsChang is.
            this.SequenceIconGrid.Visibility = Visibility.Collapsed;
            this.SEC_OFF.Visibility = Visibility.Collapsed;
            this.SEC_ON.Visibility = Visibility.Collapsed;
            this.AlarmButtonOffGrid.Visibility = Visibility.Collapsed;
            this.ErrButtonGrid.Visibility = Visibility.Collapsed;
            this.SdGrid.Visibility = Visibility.Collapsed;
            this.SpeakerButtonGrid.Visibility = Visibility.Collapsed;
            this.MicrophoneButtonGrid.Visibility = Visibility.Collapsed;
            this.PlayStatusGrid.Visibility = Visibility.Collapsed;
            this.RecordGrid.Visibility = Visibility.Collapsed;
            this.RecorderStatusGrid.Visibility = Visibility.Collapsed;
            this.DateTimeStatusGrid.Visibility = Visibility.Collapsed;
            this.DeviceTreeExpander.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// A user click toggles the menu, notifies the live process on LIVE tabs and saves the new
        /// state, because isParentTrigger is true and stateKeep is false.
        /// </summary>
        private void MenuSepalator_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.MenuSepalatorOperation(!this._isMenuOpen, true, false);
        }

        /// <summary>
        /// menuOpen is the target state. isParentTrigger decides whether a LIVE tab forwards the
        /// change over WcfCtl, and stateKeep skips the registry write; SetMenuPanelState passes
        /// stateKeep true, so changes made from outside are not saved.
        /// </summary>
        private void MenuSepalatorOperation(bool menuOpen, bool isParentTrigger, bool stateKeep)
        {
            GridLengthAnimation gridLengthAnimation = new GridLengthAnimation();
            if (!menuOpen)
            {
                this._isMenuOpen = false;
                // Closing starts from the current Width value, which the last completion set as a
                // local GridLength, and ends at 0.
                this._fromMenuWidth = this.MenuPanel.Width;
                this._toMenuWidth = new GridLength(0);
                gridLengthAnimation.EasingFunction = this._easeClose;
                this.MenuSepalator.ToolTip = Properties.Resources.OPERATION_CONTENT_MAXIMIZE;
            }
            else
            {
                this._isMenuOpen = true;
                // Opening starts from ActualWidth because Width is 0 after a close. It ends at
                // MaxWidth, so the fully open width is whatever MaxWidth the column carries.
                this._fromMenuWidth = new GridLength(this.MenuPanel.ActualWidth);
                this._toMenuWidth = new GridLength(this.MenuPanel.MaxWidth);
                gridLengthAnimation.EasingFunction = this._easeOpen;
                this.MenuSepalator.ToolTip = Properties.Resources.OPERATION_CONTENT_MINIMIZE;
            }
            if (!stateKeep)
            {
                // The saved flag holds _isMenuOpen, so true means the menu is open. For LIVE tabs
                // only TabId 1 to 4 map to Live1Data to Live4Data; any other TabId is not saved.
                switch (this.TabName)
                {
                    case TabNameType.OPE:
                        RegistryAssistant.Instance.OpeData.ControlPanelCloseFlag = this._isMenuOpen;
                        break;
                    case TabNameType.LIVE:
                        if (TabId == 1)
                        {
                            RegistryAssistant.Instance.Live1Data.LiveCtrlPanelCloseFlag = this._isMenuOpen;
                        }
                        else if (TabId == 2)
                        {
                            RegistryAssistant.Instance.Live2Data.LiveCtrlPanelCloseFlag = this._isMenuOpen;
                        }
                        else if (TabId == 3)
                        {
                            RegistryAssistant.Instance.Live3Data.LiveCtrlPanelCloseFlag = this._isMenuOpen;
                        }
                        else if (TabId == 4)
                        {
                            RegistryAssistant.Instance.Live4Data.LiveCtrlPanelCloseFlag = this._isMenuOpen;
                        }
                        break;
                }
            }
            if (isParentTrigger && this.TabName == TabNameType.LIVE)
            {
                // The null-conditional calls do nothing when no live process assistant or WCF
                // control exists yet.
                this.LiveIPAssist?.WcfCtl?.MenuPanelNty(this._isMenuOpen);
            }
            // Hit testing stays off until MenuAnimation_Completed runs, so a second click cannot
            // start a competing animation partway through.
            this.MenuSepalator.IsHitTestVisible = false;
            gridLengthAnimation.Completed += this.MenuAnimation_Completed;
            gridLengthAnimation.Duration = this._duration;
            // HoldEnd keeps the To value in effect after the animation ends, until the completion
            // handler replaces it with a local value.
            gridLengthAnimation.FillBehavior = FillBehavior.HoldEnd;
            gridLengthAnimation.From = this._fromMenuWidth;
            gridLengthAnimation.To = this._toMenuWidth;
            this.MenuPanel.BeginAnimation(ColumnDefinition.WidthProperty, gridLengthAnimation);
        }

        private void MenuAnimation_Completed(object sender, EventArgs e)
        {
            // Passing null removes the held animation; otherwise the HoldEnd value would keep
            // overriding the Width set on the next line and any later direct assignment.
            this.MenuPanel.BeginAnimation(ColumnDefinition.WidthProperty, null);
            this.MenuPanel.Width = this._toMenuWidth;
            // The separator is updated for the new state before it becomes clickable again.
            this.MenuSepalator.ChangeAllow(this._isMenuOpen);
            this.MenuSepalator.IsHitTestVisible = true;
        }

        /// <summary>
        /// sender is null when SetControlPanelState calls this, and then the OPE registry flag is
        /// left as it is. The handler always toggles _isControlOpen, so programmatic callers set
        /// the opposite state first.
        /// </summary>
        private void ControlSepalator_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridLengthAnimation gridLengthAnimation = new GridLengthAnimation();
            if (this._isControlOpen)
            {
                this._isControlOpen = false;
                this._fromControlHeight = this.ControlPanel.Height;
                this._toControlHeight = new GridLength(0);
                gridLengthAnimation.EasingFunction = this._easeClose;
                this.ControlSepalator.ToolTip = Properties.Resources.OPERATION_CONTENT_MAXIMIZE;
                if (sender != null)
                {
                    switch (this.TabName)
                    {
                        case TabNameType.OPE:
                            // For OPE the flag is written false on close and true on open; LIVE
                            // tabs save nothing here.
                            RegistryAssistant.Instance.OpeData.OperationPanelCloseFlag = false;
                            break;
                        case TabNameType.LIVE:
                            break;
                    }
                }
            }
            else
            {
                this._isControlOpen = true;
                // As with the menu, opening runs from ActualHeight to MaxHeight; after
                // LiveTabInitialize has set MaxHeight to 0, this animates to zero height.
                this._fromControlHeight = new GridLength(this.ControlPanel.ActualHeight);
                this._toControlHeight = new GridLength(this.ControlPanel.MaxHeight);
                gridLengthAnimation.EasingFunction = this._easeOpen;
                this.ControlSepalator.ToolTip = Properties.Resources.OPERATION_CONTENT_MINIMIZE;
                if (sender != null)
                {
                    switch (this.TabName)
                    {
                        case TabNameType.OPE:
                            RegistryAssistant.Instance.OpeData.OperationPanelCloseFlag = true;
                            break;
                        case TabNameType.LIVE:
                            break;
                    }
                }
            }
            // Hit testing is restored in ControlAnimation_Completed, so clicks during the
            // animation do not reach the separator.
            this.ControlSepalator.IsHitTestVisible = false;
            gridLengthAnimation.Completed += this.ControlAnimation_Completed;
            gridLengthAnimation.Duration = this._duration;
            gridLengthAnimation.FillBehavior = FillBehavior.HoldEnd;
            gridLengthAnimation.From = this._fromControlHeight;
            gridLengthAnimation.To = this._toControlHeight;
            this.ControlPanel.BeginAnimation(RowDefinition.HeightProperty, gridLengthAnimation);
        }

        private void ControlAnimation_Completed(object sender, EventArgs e)
        {
            // The HoldEnd animation is cleared before the final Height is written, for the same
            // reason as in MenuAnimation_Completed.
            this.ControlPanel.BeginAnimation(RowDefinition.HeightProperty, null);
            this.ControlPanel.Height = this._toControlHeight;
            this.ControlSepalator.ChangeAllow(this._isControlOpen);
            this.ControlSepalator.IsHitTestVisible = true;
        }

        /// <summary>
        /// Switching tabs closes any open camera or mic setting pane by calling the same toggle
        /// handlers with null arguments, then refreshes the partial HDD panel. If a setting
        /// animation is still running, the toggle handler returns at its hit-test guard and the
        /// pane stays open.
        /// </summary>
        private void ControlTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._isCameraSettingOpen) this.CameraSetupButton_Click(null, null);
            if (this._isMicSettingOpen)
            {
                this.MicSetupButton_Click(null, null);
                // _cameraControl is also told to close its mic setup panel, so both sides show the
                // mic pane as closed.
                this._cameraControl.MicSetupPanelClose(null, null);
            }
            this.DisplayPartialHddPanel();

        }

        /// <summary>
        /// Swaps the camera control area and the camera setting area within one grid row. The
        /// button's IsHitTestVisible works as a busy flag: it is cleared here and restored only in
        /// CameraSetupAnimation_Completed, so calls made during an animation return at once.
        /// </summary>
        private void CameraSetupButton_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CameraSettingBtn.IsHitTestVisible) return;
            GridLengthAnimation anim = new GridLengthAnimation();
            this.CameraSettingBtn.IsHitTestVisible = false;
            ColumnDefinition startCol;
            GridLength endWidth;
            GridLength startWidth;
            // Closing settings makes the control grid visible with its column at 1*, then animates
            // the setting column from its pixel ActualWidth to 1*; the completion handler later
            // sets the setting column to 0.
            if (this._isCameraSettingOpen) {
                this._isCameraSettingOpen = false;
                // cameraControlPanelPage in the shared _commonData records which page is showing;
                // the mic pane writes the same field.
                this._commonData.cameraControlPanelPage = (int)DisplayDef.CAMERA_CONTROLPANEL_PAGE.CAMERA_CONTROL_PAGE;
                startWidth = new GridLength(this.CameraSettingColumn.ActualWidth);
                endWidth = new GridLength(1, GridUnitType.Star);
                anim.EasingFunction = this._easeOpen;
                this.CameraControlGrid.Visibility = Visibility.Visible;
                this.CameraControlColumn.Width = new GridLength(1, GridUnitType.Star);
                startCol = this.CameraSettingColumn;
            }
            else {
                // Opening settings shows the setting grid at 1* and shrinks the control column
                // from its actual width to 40 pixels, so the close easing is used here.
                this._isCameraSettingOpen = true;
                this._commonData.cameraControlPanelPage = (int)DisplayDef.CAMERA_CONTROLPANEL_PAGE.CAMERA_SETTING_PAGE;
                startWidth = new GridLength(this.CameraControlColumn.ActualWidth);
                endWidth = new GridLength(40);
                anim.EasingFunction = this._easeClose;
                this.CameraSettingGrid.Visibility = Visibility.Visible;
                this.CameraSettingColumn.Width = new GridLength(1, GridUnitType.Star);
                startCol = this.CameraControlColumn;
            }
            anim.Completed += this.CameraSetupAnimation_Completed;
            anim.Duration = this._duration;
            anim.FillBehavior = FillBehavior.HoldEnd;
            anim.From = startWidth;
            anim.To = endWidth;
            // Only one column is animated; the other was already given its final star width above.
            startCol.BeginAnimation(ColumnDefinition.WidthProperty, anim);
        }

        /// <summary>
        /// Clears the animated column, writes the final sizes as local values and collapses the
        /// pane that is now hidden. When open, the control column is left as a 40-pixel strip; when
        /// closed, it takes all the space and the setting column is set to 0.
        /// </summary>
        private void CameraSetupAnimation_Completed(object sender, EventArgs e) {
            if (this._isCameraSettingOpen) {
                this.CameraControlColumn.BeginAnimation(ColumnDefinition.WidthProperty, null);
                this.CameraControlColumn.Width = new GridLength(40);
                this.CameraSettingColumn.Width = new GridLength(1, GridUnitType.Star);
                this.CameraControlGrid.Visibility = Visibility.Collapsed;
            }
            else {
                this.CameraSettingColumn.BeginAnimation(ColumnDefinition.WidthProperty, null);
                this.CameraControlColumn.Width = new GridLength(1, GridUnitType.Star);
                this.CameraSettingColumn.Width = new GridLength(0);
                this.CameraSettingGrid.Visibility = Visibility.Collapsed;
            }
            this.CameraSettingBtn.IsHitTestVisible = true;
        }
        
        /// <summary>
        /// Public close request that is posted to the dispatcher and toggles only while the mic
        /// setting grid is visible, so calling it when the pane is closed does nothing instead of
        /// opening it.
        /// </summary>
        public void MicSetupPanelClose(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                try
                {
                    if (this.MicSettingGrid.IsVisible)
                    {
                        this.MicSetupButton_Click(sender, e);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// Works like CameraSetupButton_Click for the mic setting pane. It shares
        /// CameraControlColumn, CameraControlGrid and cameraControlPanelPage with the camera pane
        /// and uses MicSettingBtn's hit-test flag as its busy guard.
        /// </summary>
        private void MicSetupButton_Click(object sender, RoutedEventArgs e)
        {
            if (!this.MicSettingBtn.IsHitTestVisible) return;
            GridLengthAnimation anim = new GridLengthAnimation();
            this.MicSettingBtn.IsHitTestVisible = false;
            ColumnDefinition startCol;
            GridLength endWidth;
            GridLength startWidth;
            if (this._isMicSettingOpen)
            {
                this._isMicSettingOpen = false;
                this._commonData.cameraControlPanelPage = (int)DisplayDef.CAMERA_CONTROLPANEL_PAGE.CAMERA_CONTROL_PAGE;
                startWidth = new GridLength(this.MicSettingColumn.ActualWidth);
                endWidth = new GridLength(1, GridUnitType.Star);
                anim.EasingFunction = this._easeOpen;
                this.CameraControlGrid.Visibility = Visibility.Visible;
                this.CameraControlColumn.Width = new GridLength(1, GridUnitType.Star);
                startCol = this.MicSettingColumn;
            }
            else
            {
                this._isMicSettingOpen = true;
                // While the mic pane is open the page is MIC_SETTING_PAGE; closing it always sets
                // CAMERA_CONTROL_PAGE.
                this._commonData.cameraControlPanelPage = (int)DisplayDef.CAMERA_CONTROLPANEL_PAGE.MIC_SETTING_PAGE;
                startWidth = new GridLength(this.CameraControlColumn.ActualWidth);
                endWidth = new GridLength(40);
                anim.EasingFunction = this._easeClose;
                this.MicSettingGrid.Visibility = Visibility.Visible;
                this.MicSettingColumn.Width = new GridLength(1, GridUnitType.Star);
                startCol = this.CameraControlColumn;
            }
            anim.Completed += this.MicSetupAnimation_Completed;
            anim.Duration = this._duration;
            anim.FillBehavior = FillBehavior.HoldEnd;
            anim.From = startWidth;
            anim.To = endWidth;
            startCol.BeginAnimation(ColumnDefinition.WidthProperty, anim);

        }

        /// <summary>
        /// Leaves the same final layout as CameraSetupAnimation_Completed, with MicSettingColumn in
        /// place of the camera setting column: a 40-pixel control strip when open, and 0 for the
        /// mic column when closed.
        /// </summary>
        private void MicSetupAnimation_Completed(object sender, EventArgs e)
        {
            if (this._isMicSettingOpen)
            {
                this.CameraControlColumn.BeginAnimation(ColumnDefinition.WidthProperty, null);
                this.CameraControlColumn.Width = new GridLength(40);
                this.MicSettingColumn.Width = new GridLength(1, GridUnitType.Star);
                this.CameraControlGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.MicSettingColumn.BeginAnimation(ColumnDefinition.WidthProperty, null);
                this.CameraControlColumn.Width = new GridLength(1, GridUnitType.Star);
                this.MicSettingColumn.Width = new GridLength(0);
                this.MicSettingGrid.Visibility = Visibility.Collapsed;
            }
            this.MicSettingBtn.IsHitTestVisible = true;
        }

        public void AdjustLiveIpSize()
        {
            this._displayControl.liveMainFormIP_resize();
        }

        /// <summary>
        /// Queues a live start on the live process's WCF control instead of running it directly.
        /// Without a WcfCtl nothing starts and only a trace line is written.
        /// </summary>
        public void StartLive(int equipmentID, int cameraID, ConstantManager.CallControls callControl, int relatedOperation = -1)
        {
            APLog.PrintEx("TRACE", APLog.LogLevel.DEBUG, $"ライブ開始 StartLive equipmentID={equipmentID}, cameraID={cameraID}");
            var wcfCtrl = this._liveIP_Assist?.WcfCtl;
            if (wcfCtrl == null)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.DEBUG, $"ライブ開始不可 StartLive equipmentID={equipmentID}, cameraID={cameraID}");
                return;
            }
            LiveIpProcessAssistant.GetProcessDisplayArea(Window.GetWindow(this), this.ImageAreaGrid, out var workWidth, out var workHeight);
            Action task = () =>
            {
                // _bWaitStartLive is true while the queued action runs; it is reset after the try
                // block, so an exception logged in the catch still clears it.
                this._bWaitStartLive = true;
                try
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.DEBUG, $"ライブ開始(キュー) StartLive equipmentID={equipmentID}, cameraID={cameraID}");
                    var thread = " [" + System.Threading.Thread.CurrentThread.ManagedThreadId + "]";
                    APLog.Print("TRACE", APLog.LogLevel.DEBUG, "→SplitDisplay Action開始" + thread);
                    // The queued steps switch the controller mode and set SD play mode to live.
                    // They then look up the camera channel, equipment name and type, and camera
                    // name from the IDs, start the live view with CallControls.Caption, and apply
                    // the current area mode again with the caller's callControl and
                    // relatedOperation.
                    this._cu950Control.CuController_selectModeChange(false, false, true);
                    commonControl.SetDisplaySdPlayMode(SdSearchStatus.LivePlay);
                    int cameraCh = DisplayControl.GetCameraCh(cameraID);
                    string equipmentName = DisplayControl.GetEquipmentName(equipmentID);
                    int equipmentType = DisplayControl.GetEquipmentType(equipmentID);
                    string cameraName = DisplayControl.GetCameraName(cameraID);
                    this._displayControl.EquipmentsLive(cameraID, cameraCh, equipmentID, equipmentName, equipmentType, cameraName, ConstantManager.CallControls.Caption);
                    this.imageArea_AreaModeChange(this._commonData._areaMode, callControl, relatedOperation);
                }
                catch (Exception e)
                {
                    APLog.Print("ERROR", APLog.LogLevel.DEBUG, "WCFサービスでエラー発生。" + e);
                }
                this._bWaitStartLive = false;
            };
            // Any relatedOperation other than the -1 default sends the action through
            // SetActionForCameraSelect; otherwise SetAction is used.
            if (relatedOperation != -1)
            {
                wcfCtrl.SetActionForCameraSelect(task);
            }
            else
            {
                wcfCtrl.SetAction(task);
            }
        }

        /// <summary>
        /// Applies a menu state from outside without saving it, since stateKeep is true;
        /// isParentTrigger still decides whether a LIVE tab notifies over WcfCtl.
        /// </summary>
        public void SetMenuPanelState(bool isOpen, bool isParentTrigger)
        {
            this.MenuSepalatorOperation(isOpen, isParentTrigger, true);
        }

        public void SetControlPanelState(bool isOpen)
        {
            // The handler toggles _isControlOpen, so it is first set to the opposite value. For
            // isOpen true it becomes false, the handler takes its open branch and ends with
            // _isControlOpen true. The null sender leaves the registry flag unchanged, and an
            // animation runs even when the panel already has the requested state.
            this._isControlOpen = !isOpen;
            this.ControlSepalator_MouseLeftButtonDown(null, null);
        }

        public void SetDownloadQueueWindowScaleChange(double scale)
        {
            _downloadCommonControl.ChangeDownloadQueueDisplaySize(scale);
        }

        /// <summary>
        /// Only tab group 0 applies the user-level initial display settings; other groups do
        /// nothing.
        /// </summary>
        private void SetOpeInitDisplay()
        {
            switch (this._tabGrpId)
            {
                case 0:
                    this._userLevelResourceControl.SetOpeInitDisplay();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reports whether the current tab group has a positive monitor limit. Admins get the
        /// global max-monitor setting. Other users get their own MaxMonitorInfo when the
        /// ALLOW_USE_OPE_MAX_MONITOR_SETTING option is licensed, and the global setting when it is
        /// not.
        /// </summary>
        public bool CheckMaxMonitor()
        {
            bool boolResult = false;
            MaxMonitorSettingModel maxMonitorSettingModel = new MaxMonitorSettingModel();
            UserDataModel userData = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);
            if (userData.AdminFlag == (int)ConstantManager.UserType.ADMIN)
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorSettingModel);
            }
            else
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ALLOW_USE_OPE_MAX_MONITOR_SETTING))
                {
                    maxMonitorSettingModel = userData.MaxMonitorInfo;
                }
                else
                {
                    ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorSettingModel);
                }
            }
            // Group 0 maps to OpeMonitorMax, and groups 1 to 4 map to LiveMonitorMax,
            // Live1MonitorMax, Live2MonitorMax and Live3MonitorMax; any other group id returns
            // false.
            switch (this._tabGrpId)
            {
                case 0:
                    if (maxMonitorSettingModel.OpeMonitorMax > 0)
                    {
                        boolResult = true;
                    }
                    break;
                case 1:
                    if (maxMonitorSettingModel.LiveMonitorMax > 0)
                    {
                        boolResult = true;
                    }
                    break;
                case 2:
                    if (maxMonitorSettingModel.Live1MonitorMax > 0)
                    {
                        boolResult = true;
                    }
                    break;
                case 3:
                    if (maxMonitorSettingModel.Live2MonitorMax > 0)
                    {
                        boolResult = true;
                    }
                    break;
                case 4:
                    if (maxMonitorSettingModel.Live3MonitorMax > 0)
                    {
                        boolResult = true;
                    }
                    break;
            }
            return boolResult;
        }

        /// <summary>
        /// Builds the live image process for this content. It returns at once when the tab is
        /// closed, and re-posts itself to the UI thread when called from another thread.
        /// </summary>
        public void CreateLiveIP(TabNameType tabName, bool reboot, int tabId, bool clear = true)
        {
            if (!this.IsShown)
            {
                APLog.Print("DEBUG", APLog.LogLevel.DEBUG, "RebootChildControl Tab closed.");
                return;
            }

            // IsLiveIpCreated is cleared before the thread check, so it is false on both paths.
            this.IsLiveIpCreated = false;
            if (!this.Dispatcher.CheckAccess())
            {
                // The re-posted call passes false for clear, so InitializeToolbar receives clear
                // false on that path whatever the original caller passed.
                this.Dispatcher.BeginInvoke(new DelegateCreateLiveIP(this.CreateLiveIP), tabName, reboot, tabId, false);
                return;
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            InitializeToolbar(tabName, SettingsType.INI, clear);
            // The limits are resolved as in CheckMaxMonitor: the global setting for admins,
            // per-user MaxMonitorInfo for other users when the option is licensed, and the global
            // setting otherwise.
            MaxMonitorSettingModel maxMonitorSettingModel = new MaxMonitorSettingModel();
            UserDataModel userData = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);
            if (userData.AdminFlag == (int)ConstantManager.UserType.ADMIN)
            {
                ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorSettingModel);
            }
            else
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.ALLOW_USE_OPE_MAX_MONITOR_SETTING))
                {
                    maxMonitorSettingModel = userData.MaxMonitorInfo;
                }
                else
                {
                    ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref maxMonitorSettingModel);
                }
            }
            // _tabNameTem stays empty for a tabName other than OPE or LIVE, and an empty name
            // skips the creation step at the end.
            this._tabNameTem = string.Empty;
            this._isTimeline = false;
            this._tabName = tabName;
            switch (tabName)
            {

                case TabNameType.OPE:
                    this._tabGrpId = 0;
                    break;
                case TabNameType.LIVE:
                    {
                        // Live slots are assigned only when the registry allows at least one live
                        // screen and the live monitor option is licensed. Otherwise _tabGrpId
                        // keeps its value from before this call, and the live-only panels are not
                        // hidden.
                        if (RegistryAssistant.Instance.LiveMaxScreenNumber > 0 && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.CAN_USE_LIVE_MONITOR))
                        {
                            // A negative tabId picks the first free slot with a positive limit.
                            // For example, with LiveMonitorMax 0, Live1MonitorMax 4 and slot 1
                            // free, index 2 is chosen, _tabGrpId becomes 2 and LiveIpIndex[1] is
                            // set. Index 5 has no case, so its limit stays 0 and it is never
                            // chosen.
                            if (tabId < 0)
                            {
                                for (var index = 1; index <= 5; index++)
                                {
                                    if (index > 1 && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.CAN_USE_LIVE_MONITOR)) { break; }
                                    var newMaxScreen = 0;
                                    switch (index)
                                    {
                                        case 1:
                                            newMaxScreen = maxMonitorSettingModel.LiveMonitorMax;
                                            break;
                                        case 2:
                                            newMaxScreen = maxMonitorSettingModel.Live1MonitorMax;
                                            break;
                                        case 3:
                                            newMaxScreen = maxMonitorSettingModel.Live2MonitorMax;
                                            break;
                                        case 4:
                                            newMaxScreen = maxMonitorSettingModel.Live3MonitorMax;
                                            break;
                                    }
                                    if (newMaxScreen > 0 && !LiveIpIndex[index -1])
                                    {
                                        this._tabGrpId = index;
                                        LiveIpIndex[index -1] = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A non-negative tabId is a zero-based slot: tabId 0 reads
                                // LiveMonitorMax and maps to group 1. A slot whose limit is 0 or
                                // less ends the method without creating anything.
                                if (tabId > 0 && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.CAN_USE_LIVE_MONITOR))
                                {
                                    return;
                                }
                                var newMaxScreen = 0;
                                switch (tabId + 1)
                                {
                                    case 1:
                                        newMaxScreen = maxMonitorSettingModel.LiveMonitorMax;
                                        break;
                                    case 2:
                                        newMaxScreen = maxMonitorSettingModel.Live1MonitorMax;
                                        break;
                                    case 3:
                                        newMaxScreen = maxMonitorSettingModel.Live2MonitorMax;
                                        break;
                                    case 4:
                                        newMaxScreen = maxMonitorSettingModel.Live3MonitorMax;
                                        break;
                                }
                                if (newMaxScreen <= 0) return;
                                // If the slot is already claimed, _tabGrpId is not reassigned and
                                // keeps its earlier value.
                                if (!LiveIpIndex[tabId])
                                {
                                    this._tabGrpId = tabId + 1;
                                    LiveIpIndex[tabId] = true;
                                }
                            }
                            // Live tabs hide the toolbar, the menu separator and all the
                            // expanders.
                            ToolBarGrid.Visibility = Visibility.Collapsed;
                            MenuSeparator.Visibility = Visibility.Collapsed;
                            this.DeviceTreeExpander.Visibility = Visibility.Collapsed;
                            this.QuickPlayExpanader.Visibility = Visibility.Collapsed;
                            this.SearchExpander.Visibility = Visibility.Collapsed;
                            this.DownloadExpander.Visibility = Visibility.Collapsed;
                            this.AlarmLogExpander.Visibility = Visibility.Collapsed;
                            this.HardwareErrorExpander.Visibility = Visibility.Collapsed;
                            this.NetworkErrorExpander.Visibility = Visibility.Collapsed;
                        }
                        break;
                    }
            }
            switch (tabName)
            {
                case TabNameType.OPE:
                    this._tabNameTem = TabNameType.OPE.DisplayName();
                    break;
                case TabNameType.LIVE:
                    // Live tab names carry the group number; group 2, for example, gives the LIVE
                    // display name followed by 2.
                    this._tabNameTem = TabNameType.LIVE.DisplayName() + this._tabGrpId;
                    break;
            }
            this.SetExpanderGroupName(this._tabGrpId);
            // OpeMonitorMax is the default limit. Groups 1 to 4 replace it with their own limit
            // and bind a shared memory area named for that group.
            this._maxScreen = maxMonitorSettingModel.OpeMonitorMax;

            switch (this._tabGrpId)
            {
                case 1:
                    {
                        this._maxScreen = maxMonitorSettingModel.LiveMonitorMax;
                        // Each SharedMemoryManager is created only while its field is still null,
                        // so repeated calls reuse it; _memName records which area this content
                        // uses.
                        if (_sharedMemoryManager1 == null) _sharedMemoryManager1 = new SharedMemoryManager(SharedMemoryName.Live1, 1024);
                        this._memName = SharedMemoryName.Live1;
                    }
                    break;
                case 2:
                    {
                        this._maxScreen = maxMonitorSettingModel.Live1MonitorMax;
                        if (_sharedMemoryManager2 == null) _sharedMemoryManager2 = new SharedMemoryManager(SharedMemoryName.Live2, 1024);
                        this._memName = SharedMemoryName.Live2;
                    }
                    break;
                case 3:
                    {
                        this._maxScreen = maxMonitorSettingModel.Live2MonitorMax;
                        if (_sharedMemoryManager3 == null) _sharedMemoryManager3 = new SharedMemoryManager(SharedMemoryName.Live3, 1024);
                        this._memName = SharedMemoryName.Live3;
                    }
                    break;
                case 4:
                    {
                        this._maxScreen = maxMonitorSettingModel.Live3MonitorMax;
                        if (_sharedMemoryManager4 == null) _sharedMemoryManager4 = new SharedMemoryManager(SharedMemoryName.Live4, 1024);
                        this._memName = SharedMemoryName.Live4;
                    }
                    break;
                case 0:
                    this._maxScreen = maxMonitorSettingModel.OpeMonitorMax;
                    break;
            }
            if ((this._tabGrpId >= 0) && (this._tabNameTem != string.Empty))
            {
                System.Action invokeAction = () =>
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
                    try
                    {
                        // Sets up exclusion control for the group, then passes the host window's
                        // HWND, the screen limit, the tab name and the group to a new
                        // LiveIpProcessAssistant.
                        ExclusionControlManage.Instance.CreateExclusionControl(this._tabGrpId);
                        var hWnd = (PresentationSource.FromVisual(Window.GetWindow(this)) as System.Windows.Interop.HwndSource).Handle;
                        this._liveIP_Assist = new LiveIpProcessAssistant();
                        this._liveIP_Assist?.CreateLiveIP(hWnd, this._maxScreen, this._tabNameTem, this._tabGrpId, this, reboot);
                    }
                    catch (Exception ex)
                    {
                        // On failure the claimed live slot is released so a later call can take it
                        // again; group 0 has no slot in LiveIpIndex.
                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Error : " + ex);
                        if (this._tabGrpId > 0)
                        {
                            LiveIpIndex[this._tabGrpId - 1] = false;
                        }
                    }
                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
                };
                // The handle comes from the hosting window, so when the content is not yet in a
                // window the action is deferred through the dispatcher at Normal priority.
                if (Window.GetWindow(this) != null)
                {
                    invokeAction();
                }
                else
                {
                    this.Dispatcher.BeginInvoke(invokeAction, DispatcherPriority.Normal);
                }
            }
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
        }
    }
}
