/*
 * Opens and tracks the secondary windows and outside programs reached from the operation view: the
 * decoder form, the reporting form or window, the heatmap program, the POS panel and the face
 * monitor window. Each window is held in a field that is set when it opens and cleared by its
 * close handler, so a repeat click focuses the open instance instead of creating another. Entering
 * the POS panel saves each toolbar button's enabled state and then disables it, and HomeClickSub
 * writes those saved values back. A face-matching play request takes an exclusion lock, maps the
 * requested camera GUID to image info, and starts playback in the main image area; the lock is
 * released unless it was refused or playback started.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    public partial class OperationContent : Border
    {
        /// <summary>
        /// Clearing both the form reference and the flag is what lets DispDecoderForm build a new
        /// form on the next click.
        /// </summary>
        private void DecoderControlFormClosedHandler(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Info, "DecoderControlFormClosedHandler()");
            this._decoderForm = null;
            this._flgDecoderControlForm = false;
        }

        private void decordercontrolButton_Click(object sender, RoutedEventArgs e)
        {
            this.DispDecoderForm(0);
        }

        /// <summary>
        /// Allows only one decoder form at a time, because the flag is set here and cleared only by
        /// DecoderControlFormClosedHandler. The wait cursor covers form construction, and the
        /// finally block puts the arrow back even when an exception propagates.
        /// </summary>
        private void DispDecoderForm(int equipmentId)
        {
            if (!this._flgDecoderControlForm)
            {
                try
                {
                    base.Cursor = Cursors.Wait;
                    this._flgDecoderControlForm = true;
                    Collection<int> collection = new Collection<int>();
                    Collection<int> collection2 = new Collection<int>();
                    // GetDisconnectedDevices fills both collections by ref from the device tree's
                    // view models, and both go to the form constructor. If ItemsSource is not an
                    // IEnumerable<AsmTreeViewModel>, the as-cast passes null.
                    this.GetDisconnectedDevices(this.DeviceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, ref collection, ref collection2);
                    this._decoderForm = new DecoderForm(equipmentId, collection, collection2);
                    // The handler is attached before Show so that closing the form resets the
                    // reference and the flag.
                    this._decoderForm.FormClosed += this.DecoderControlFormClosedHandler;
                    this._decoderForm.Show();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    base.Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Both reporting variants share this Closed handler. It tests the licence options in the
        /// same order as reportingButton_Click. With REPORTING, the WinForms form is disposed and
        /// forgotten. Otherwise, with Tohoku, the WPF window reference is cleared. Clearing the
        /// reference makes the next button click create a new instance rather than focus a closed
        /// one.
        /// </summary>
        private void ReportEntryForm_FormClosedHandler(object sender, EventArgs e)
        {
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.REPORTING))
            {
                this._reportEntryForm?.Dispose();
                this._reportEntryForm = null;
                return;
            }
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Tohoku))
            {
                this._reportingWindow = null;
            }
        }

        /// <summary>
        /// Saves the closing window's position, size and state into _reportingState, which
        /// reportingButton_Click reads when it opens the next ReportingWindow. Only the most recent
        /// close is kept, and only in memory.
        /// </summary>
        private void ReportingWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Window window = sender as Window;
            if (window != null)
            {
                this._reportingState = new WindowStateInfo();
                this._reportingState.Top = window.Top;
                this._reportingState.Left = window.Left;
                // The WindowState enum is stored as an int and cast back to WindowState in the
                // queued restore below.
                this._reportingState.WindowStatus = (int)window.WindowState;
                this._reportingState.Width = window.Width;
                this._reportingState.Height = window.Height;
            }
        }

        /// <summary>
        /// The licence options choose the reporting UI. REPORTING opens a WinForms ReportEntryForm;
        /// failing that, Tohoku opens a WPF ReportingWindow; with neither option, only the
        /// operation log entry is written. If the chosen UI is already open, it is only focused.
        /// </summary>
        public void reportingButton_Click(object sender, RoutedEventArgs e)
        {
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_DISP_REPORTING", false, false, false, this._commonData, false);
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.REPORTING))
            {
                if (this._reportEntryForm != null)
                {
                    this._reportEntryForm.Focus();
                    return;
                }
                ReportEntryForm reportEntryForm = new ReportEntryForm(this);
                this._reportEntryForm = reportEntryForm;
                // With a Manual start position, the form uses its own Location rather than a
                // position the system picks.
                reportEntryForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                reportEntryForm.Closed += this.ReportEntryForm_FormClosedHandler;
                reportEntryForm.Show();
                reportEntryForm.Focus();
                return;
            }
            else
            {
                if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Tohoku))
                {
                    if (this._reportingWindow != null)
                    {
                        this._reportingWindow.Focus();
                        return;
                    }
                    // The non-null case has already returned, so reportingWindow is always null
                    // here and a new window is always built.
                    ReportingWindow reportingWindow = this._reportingWindow;
                    if (reportingWindow == null)
                    {
                        reportingWindow = new ReportingWindow(this);
                        Window parentWindow = Window.GetWindow(this);
                        reportingWindow.DataContext = parentWindow.DataContext;
                        // The minimum size scales a 1280x800 base by the parent view model's
                        // factors. For example, ScaleX 1.5 and ScaleY 1.25 give 1920x1000, and the
                        // window opens at that minimum. Without an AsmWindowViewModel, the window
                        // keeps its own default sizes.
                        AsmWindowViewModel asmvm = parentWindow.DataContext as AsmWindowViewModel;
                        if (asmvm != null)
                        {
                            reportingWindow.MinWidth = 1280.0 * asmvm.ScaleX;
                            reportingWindow.MinHeight = 800.0 * asmvm.ScaleY;
                            reportingWindow.Width = reportingWindow.MinWidth;
                            reportingWindow.Height = reportingWindow.MinHeight;
                        }

                        // The saved location is applied at once. The saved state and size are
                        // applied in a dispatcher call queued at Render priority. That call runs
                        // after this click handler returns, so it acts on a window that Show has
                        // already displayed.
                        if(this._reportingState != null)
                        {
                            reportingWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                            reportingWindow.Top = this._reportingState.Top;
                            reportingWindow.Left = this._reportingState.Left;

                            reportingWindow.Dispatcher.BeginInvoke(
                                new Action(() =>
                                {
                                    try
                                    {
                                        reportingWindow.WindowState = (WindowState)this._reportingState.WindowStatus;
                                        reportingWindow.Width = this._reportingState.Width;
                                        reportingWindow.Height = this._reportingState.Height;
                                    }
                                    catch (Exception exc)
                                    {
                                        // A failure while restoring is only logged at Debug level,
                                        // and the window keeps the size it was shown with.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Debug, "非同期の例外発生 ex = " + exc.ToString());
                                    }


                                }),
                                System.Windows.Threading.DispatcherPriority.Render, null);

                        }
                        else
                        {
                            reportingWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                            // Centres the window on the parent. For example, parent Top 100 with
                            // ActualHeight 1000 and window Height 800 gives 100 + 500 - 400 = 200.
                            // The calculation uses the window's Height, which is the scaled
                            // minimum when a view model was found.
                            reportingWindow.Top = parentWindow.Top + (parentWindow.ActualHeight / 2.0) - (reportingWindow.Height / 2.0);
                            reportingWindow.Left = parentWindow.Left + (parentWindow.ActualWidth / 2.0) - (reportingWindow.Width / 2.0);
                        }
                        // The reference is stored before Show so that a repeat click focuses this
                        // window. Closing records its geometry, and Closed clears the reference
                        // through the shared handler.
                        this._reportingWindow = reportingWindow;
                        reportingWindow.Closing += this.ReportingWindow_Closing;
                        reportingWindow.Closed += this.ReportEntryForm_FormClosedHandler;
                        reportingWindow.Show();
                        reportingWindow.Focus();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// The launch happens only when no process named DataVisualizer is running, so a click
        /// while it runs only writes the logs. HeatmapManager writes its data before the program
        /// starts. Afterwards the UI thread sleeps 3000 ms and then lets pending WinForms messages
        /// run through DoEvents.
        /// </summary>
        private void heatmapButton_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("MainForm", APLog.LogLevel.Info, "mnuHeatmap_Click()");
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_START_HEATMAP", false, false, false, this._commonData, false);
            if (Process.GetProcessesByName("DataVisualizer").Length == 0)
            {
                HeatmapManager.Instance.WriteData();
                this.StartExternalApplication("HeatmapName", "HeatmapWaitTime", "HeatmapArguments", false);
                Thread.Sleep(3000);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The path joins the executable's folder with the file name configured under the name key.
        /// The wait defaults to 10000 ms if reading its key throws. The arguments stay null if
        /// their key throws, and null or empty arguments select the Start overload without
        /// arguments. The Start result only chooses a log line. Any other exception, including a
        /// missing name key, is logged and not rethrown.
        /// </summary>
        private void StartExternalApplication(string name, string wait, string arguments, bool limited)
        {
            try
            {
                string fileName = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + ConstantManager.Instance.GetAsString(name);
                int milliseconds = 10000;
                try
                {
                    milliseconds = ConstantManager.Instance.GetAsInt(wait);
                }
                catch
                {
                }
                string args = null;
                try
                {
                    args = ConstantManager.Instance.GetAsString(arguments);
                }
                catch
                {
                }

                bool flag = false;
                if (String.IsNullOrEmpty(args))
                {
                    // 通常実行
                    flag = LimitedProcess.Start(fileName, milliseconds, limited);
                }
                else
                {
                    // 引数付き実行
                    flag = LimitedProcess.Start(fileName, milliseconds, limited, args);
                }


                if (!flag)
                {
                    APLog.Print("MainForm", APLog.LogLevel.Info, "StartExternalApplication() ★起動失敗");
                }
                APLog.Print("MainForm", APLog.LogLevel.Info, "StartExternalApplication() 起動成功 pass=" + fileName);
            }
            catch (Exception ex)
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "StartExternalApplication() ★ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// Unlike the start path, nothing here has a default, so a failed key lookup goes straight
        /// to the catch and no process is stopped. The process name is the configured file name
        /// without its extension, so Tool.exe becomes Tool.
        /// </summary>
        private void StopExternalApplication(string name, string waitTime, bool directlyTerminate)
        {
            try
            {
                string fileName = ConstantManager.Instance.GetAsString(name);
                int num = ConstantManager.Instance.GetAsInt(waitTime);
                LimitedProcess.Stop(System.IO.Path.GetFileNameWithoutExtension(fileName), num, directlyTerminate);
            }
            catch (Exception ex)
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "StopExternalApplication() ★ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// Switches the view to the POS panel. Open reporting UI is closed first, cu950Control
        /// changes mode, and the side menu's open state is saved in posLastFlyoutState so
        /// HomeClickSub can reopen it; then the menu is closed.
        /// </summary>
        private async void Pos_Click(object sender, RoutedEventArgs e)
        {
            //posボタン押下でレポーティングを閉じる
            if(ReportEntryForm != null)
            {
                ReportEntryForm.FrmClosingFlg = true;
                ReportEntryForm.Close();
            }
            if (ReportingWindow != null)
            {
                ReportingWindow.Close();
            }

            this.cu950Control.CuController_selectModeChange(false, false, true);
            CommonControlEvent.OperationLogWriterLap("POS Server,OPE_LOG_POS_MONITOR_MOVE", false, false, false, this._commonData, false);
            posLastFlyoutState = _isMenuOpen;
            if (_isMenuOpen == true)
            {
                MenuSepalatorOperation(!_isMenuOpen, true, true);
            }


            // The panel opens only when a POS control exists, the grid is not already visible and
            // Initialize succeeds. In every other case, the menu has still been closed above.
            // Hiding the live IP child windows runs on a thread-pool task, and after the await the
            // code resumes on the UI dispatcher's context, so the control updates below run on the
            // UI thread.
            if (this._posControl != null && !this.PosGrid.IsVisible && this._posControl.Initialize())
            {
                await Task.Run(delegate ()
                {
                    if (this._liveIP_Assist?.LiveIP != null)
                    {
                        foreach (Process process in this._liveIP_Assist.LiveIP)
                        {
                            this._liveIP_Assist?.HideChildProcess(process.MainWindowHandle);
                        }
                    }
                });
                this.PosGrid.Visibility = Visibility.Visible;
                this.ToolbarPos.IsEnabled = false;
                this.ToolbarHome.IsEnabled = true;
                this.AdjustLiveIpSize();
                this.MenuPanelGrid.IsEnabled = false;
                this.ControlPanelArea.IsEnabled = false;
                // Each toolbar button's current IsEnabled is saved into its pos field before being
                // disabled, and HomeClickSub restores from these fields. If the disabling came
                // first, the restore would bring back false for every button.
                this.posToolbarCropping05 = this.ToolbarCropping05.IsEnabled;
                this.posToolbarCropping01 = this.ToolbarCropping01.IsEnabled;
                this.posToolbarDecorder = this.ToolbarDecorder.IsEnabled;
                this.posToolbarReporting = this.ToolbarReporting.IsEnabled;
                this.posToolbarFullScreen = this.ToolbarFullScreen.IsEnabled;
                this.posToolbarPicturePreservation = this.ToolbarPicturePreservation.IsEnabled;
                this.posToolbarPrint = this.ToolbarPrint.IsEnabled;
                this.posTopToolBarTray = this.TopToolBarTray.IsEnabled;
                this.ToolbarCropping05.IsEnabled = false;
                this.ToolbarCropping01.IsEnabled = false;
                this.ToolbarDecorder.IsEnabled = false;
                this.ToolbarReporting.IsEnabled = false;
                this.ToolbarFullScreen.IsEnabled = false;
                this.ToolbarPicturePreservation.IsEnabled = false;
                this.ToolbarPrint.IsEnabled = false;
                this.TopToolBarTray.IsEnabled = false;
                this._isPosVisible = true;
            }
        }

        private void Home_Click(object sender, RoutedEventArgs e)
        {
            this.HomeClickSub();
        }

        /// <summary>
        /// Leaves the POS view. The POS image area's image and time are read before ReturnMainForm
        /// stops that area, so the main area can resume playback at that point. The side menu is
        /// reopened only if it was open on entering POS and is closed now, and this happens even if
        /// the return is then refused.
        /// </summary>
        public void HomeClickSub()
        {
            ImageInfo? imageInfo;
            AsDateTime asDateTime;
            this._posControl.GetImageAreaInfo(out imageInfo, out asDateTime);
            if (_isMenuOpen == false && posLastFlyoutState == true)
            {
                MenuSepalatorOperation(!_isMenuOpen, true, true);
            }

            // ReturnMainForm returns false when the unsaved-note check refuses. In that case the
            // POS view and all toolbar states stay as they are.
            if (this.ReturnMainForm())
            {
                this.ToolbarPos.IsEnabled = true;
                this.ToolbarHome.IsEnabled = false;
                this.MenuPanelGrid.IsEnabled = true;
                this.ControlPanelArea.IsEnabled = true;
                this.MenuPanelGrid.IsEnabled = true;
                this.ControlPanelArea.IsEnabled = true;
                this.ToolbarCropping05.IsEnabled = this.posToolbarCropping05;
                this.ToolbarCropping01.IsEnabled = this.posToolbarCropping01;
                this.ToolbarDecorder.IsEnabled = this.posToolbarDecorder;
                this.ToolbarReporting.IsEnabled = this.posToolbarReporting;
                this.ToolbarFullScreen.IsEnabled = this.posToolbarFullScreen;
                this.ToolbarPicturePreservation.IsEnabled = this.posToolbarPicturePreservation;
                this.ToolbarPrint.IsEnabled = this.posToolbarPrint;
                this.TopToolBarTray.IsEnabled = this.posTopToolBarTray;
                this._isPosVisible = false;
                this._posControl.StopImageArea();
                // Playback resumes in the main area only when both the image info and the time
                // came back non-null.
                if (imageInfo != null && asDateTime != null)
                {
                    this._commonControl.OneStrokePlay(imageInfo.Value, asDateTime, SdSearchStatus.GetMonitorImage, 0);
                }
                this.cu950Control.CuController_selectModeChange(false, false, true);
                this.imageArea_AreaClick();
            }
        }

        /// <summary>
        /// Refuses, returning false, only when a POS control exists, _changePosSetting is false and
        /// CheckNoteUnsaved returns false. Otherwise it stops the POS image area, collapses the
        /// grid, resizes the live IP area and enables the POS button only when a POS control
        /// exists. A caller can tell whether the switch happened from the return value or from
        /// ToolbarPos.IsEnabled.
        /// </summary>
        private bool ReturnMainForm()
        {
            APLog.Print("MainForm", APLog.LogLevel.Trace, "ReturnMainForm_Click()");
            if (this._posControl != null && !this._changePosSetting && !this._posControl.CheckNoteUnsaved())
            {
                return false;
            }
            if (this._posControl != null)
            {
                this._posControl.OperationLogWriterLap("POS Server,OPE_LOG_POS_MAIN_MONITOR_MOVE", false, false, false, 0);
                this._posControl.StopImageArea();
                this.PosGrid.Visibility = Visibility.Collapsed;
            }
            this.AdjustLiveIpSize();
            if (this._posControl != null)
            {
                this.ToolbarPos.IsEnabled = true;
            }
            else
            {
                this.ToolbarPos.IsEnabled = false;
            }
            this.ToolbarHome.IsEnabled = false;
            return true;
        }

        /// <summary>
        /// When playback starts, the image area of whichever reporting UI is open is stopped. The
        /// licence option decides which of the two can be open.
        /// </summary>
        private void PlayStarted()
        {
            APLog.Print("MainForm", APLog.LogLevel.Debug, "PlayStarted()");
            if (this._reportEntryForm != null)
            {
                this._reportEntryForm.StopImageArea();
            }
            if (this._reportingWindow != null)
            {
                this._reportingWindow.StopImageArea();
            }
        }

        /// <summary>
        /// A call from a non-UI thread queues a re-call on the dispatcher and returns at once,
        /// logging End. The face monitor window is created only once, and its events and initial
        /// settings are wired only at creation. It is shown again when it is hidden or flagged
        /// IsClose, then activated.
        /// </summary>
        public void FM_Show()
        {
            try
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "FM_Show() Start");
                CommonControlEvent.OperationLogWriterLap("OPE_LOG_FORMNAME_FACEMATCHING", false, false, false, this._commonData, false);
                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(new Action(this.FM_Show), new object[0]);
                }
                else
                {
                    if (this._faceMonitor == null)
                    {
                        this._faceMonitor = new ASM970.control.GUI.ASM300Ap.FromMain.FMWindow(this._fmWinPrevTab);
                        this._faceMonitor.Closed += this.FMWindow_Closed;
                        this.FM_SetupEvent();
                        this.FM_InitialSetup();
                    }
                    if (!this._faceMonitor.IsVisible)
                    {
                        this._faceMonitor.Show(true, 1024);
                        this._faceMonitor.IsClose = false;
                        this._faceMonitor.SetWindowState();
                    }
                    else if (this._faceMonitor != null && this._faceMonitor.IsClose)
                    {
                        this._faceMonitor.Show(true, 1024);
                        this._faceMonitor.IsClose = false;
                        this._faceMonitor.SetWindowState();
                    }
                    this._faceMonitor.Activate();
                }
            }
            catch (Exception ex)
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "FM_Show() ★起動失敗 : " + ex);
            }
            APLog.Print("MainForm", APLog.LogLevel.Info, "FM_Show() End");
        }

        private void FaceMonitor_Click(object sender, RoutedEventArgs e)
        {
            this.FM_Show();
        }

        /// <summary>
        /// Keeps the face window's selected tab in _fmWinPrevTab, which is the value FM_Show passes
        /// to the FMWindow constructor.
        /// </summary>
        public void FMWindow_Closed(object sender, EventArgs e)
        {
            this._fmWinPrevTab = this._faceMonitor.uc_Face.GetSelectedTab();
        }

        /// <summary>
        /// FM_Show calls this only when it creates the window, so VideoControl gets one
        /// subscription per window.
        /// </summary>
        public void FM_SetupEvent()
        {
            APLog.Print("MainForm", APLog.LogLevel.Info, "FM_SetupEvent()");
            if (this._faceMonitor == null)
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "XMLServerSetup() ★起動失敗");
                return;
            }
            this._faceMonitor.VideoControl += this.FaceMatchingForm_VideoControl;
        }

        public void FM_InitialSetup()
        {
            APLog.Print("MainForm", APLog.LogLevel.Info, "FM_InitialSetup()");
            if (this._faceMonitor == null)
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "FM_InitialSetup() ★起動失敗");
                return;
            }
            // Maps the registry culture to the face monitor's culture index. Any culture not
            // listed gets the same index as ja, which is 2.
            string culture1 = RegistryAssistant.Instance.Culture;
            if (culture1 == "en")
            {
                this._faceMonitor.SetCulture(0);
            }
            else if (culture1 == "zh-CN")
            {
                this._faceMonitor.SetCulture(1);
            }
            else if (culture1 == "ja")
            {
                this._faceMonitor.SetCulture(2);
            }
            else if (culture1 == "de")
            {
                this._faceMonitor.SetCulture(3);
            }
            else if (culture1 == "es")
            {
                this._faceMonitor.SetCulture(4);
            }
            else if (culture1 == "fr")
            {
                this._faceMonitor.SetCulture(5);
            }
            else if (culture1 == "it")
            {
                this._faceMonitor.SetCulture(6);
            }
            else if (culture1 == "ru")
            {
                this._faceMonitor.SetCulture(7);
            }
            else if (culture1 == "th")
            {
                this._faceMonitor.SetCulture(8);
            }
            else
            {
                this._faceMonitor.SetCulture(2);
            }

            // Renumbers the registry date format for the face monitor: 0 to 4, 1 to 2, 2 to 3, 3
            // to 0 and 4 to 1. Because the branches are else-if, each one tests the original
            // value, and values outside 0 to 4 pass through unchanged.
            int num = (int)RegistryAssistant.Instance.DateFormat;
            if (num == 0)
            {
                num = 4;
            }
            else if (num == 1)
            {
                num = 2;
            }
            else if (num == 2)
            {
                num = 3;
            }
            else if (num == 3)
            {
                num = 0;
            }
            else if (num == 4)
            {
                num = 1;
            }

            // TimeNotation true maps to time mode 0, and false maps to 1.
            bool timeNotation = Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.TimeNotation;
            int timeMode = 0;
            if (timeNotation == true)
            {
                timeMode = 0;
            }
            else
            {
                timeMode = 1;
            }
            this._faceMonitor.SetDayFormat(num, timeMode);

            this._faceMonitor.SetupDataFromASM200(this.m_lstEntities);
        }

        /// <summary>
        /// flag records that the requested camera was found. flag2 means the finally block must not
        /// release the exclusion lock, either because the lock was refused or because playback
        /// started.
        /// </summary>
        private void FaceMatchingForm_VideoControl(object sender, ASM970.control.GUI.FMPanel.FaceMatching.Pages.clsVideoControlEventArgs e)
        {
            bool flag = false;
            ImageInfo imageInfo = default(ImageInfo);
            bool flag2 = false;
            try
            {
                if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.FaceMatch, this))
                {
                    flag2 = true;
                }
                else
                {
                    APLog.RnoteOverUSER("顔検索 再生");
                    OperationLogWriter.Write("OPE_LOG_FACEMATCHING_CLICK_PLAY", 0, 0, "OPE_LOG_FORMNAME_FACEWINDOW");
                    APLog.Print("MainForm", APLog.LogLevel.Info, "FaceMatchingForm_VideoControl()\r\nStackTrace=\r\n" + System.Environment.StackTrace + "\r\nEquipmentId=" + e.EquipmentId + "\r\nGuid=" + e.GuId + "\r\nPlayTime=" + e.PlayTime + "\r\nCamId=" + e.CamId + "\r\n");
                    string type = "NW";

                    // Finds the FM servers whose EquipmentID matches the request, then the camera
                    // whose GUID matches. The break leaves only the camera loop, so if server
                    // entries repeat an id, a later match overwrites imageInfo.
                    foreach (FMServerDataManager.FMSERVER_INFO_INTERFACE fmserver_INFO_INTERFACE in FMServerDataManager.Instance.GetFMServerInfo())
                    {
                        if (e.EquipmentId == fmserver_INFO_INTERFACE.EquipmentID)
                        {
                            foreach (FMServerDataManager.FMSERVER_CAM_INFO_INTERFACE fmserver_CAM_INFO_INTERFACE in FMServerDataManager.Instance.GetFMServerCameraInfo(fmserver_INFO_INTERFACE.EquipmentID))
                            {
                                if (e.GuId == fmserver_CAM_INFO_INTERFACE.GUID)
                                {
                                    int cameraCH = fmserver_CAM_INFO_INTERFACE.ChannelID;
                                    int cameraID = fmserver_CAM_INFO_INTERFACE.CameraID;
                                    string cameraName = fmserver_CAM_INFO_INTERFACE.CameraName;
                                    imageInfo.equipmentID = fmserver_CAM_INFO_INTERFACE.EquipmentID;
                                    imageInfo.equipmentName = fmserver_CAM_INFO_INTERFACE.EquipmentName;
                                    imageInfo.equipmentType = fmserver_CAM_INFO_INTERFACE.EquipmentType;
                                    imageInfo.cameraCH = cameraCH;
                                    imageInfo.cameraID = cameraID;
                                    imageInfo.cameraName = cameraName;
                                    imageInfo.type = type;
                                    imageInfo.iconType = EquipmentManager.Instance.GetInfo(fmserver_CAM_INFO_INTERFACE.EquipmentID, "IconType");
                                    imageInfo.additionImageInfo.alarmMessage = "";
                                    imageInfo.getTarget = 0;
                                    flag = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (flag)
                    {
                        // Playback continues only for equipment type 0. Any other type is logged,
                        // and the finally block releases the lock.
                        if (imageInfo.equipmentType != 0)
                        {
                            APLog.Print("MainForm", APLog.LogLevel.Info, "FaceMatchingForm_VideoControl() ★再生失敗(レコーダーでない)");
                        }
                        else
                        {
                            AsDateTime asDateTime = null;
                            DateTime now = DateTime.Now;
                            if (e.PlayTime != null)
                            {
                                // Playback starts FaceMatchingPrePlayTime seconds before PlayTime,
                                // and a setting outside 0 to 86400 becomes 5. For example,
                                // PlayTime 10:00:30 with a setting of 10 starts at 10:00:20.
                                // Without a PlayTime, the current local time is used unchanged.
                                int asInt = ConstantManager.Instance.GetAsInt("FaceMatchingPrePlayTime");
                                if (asInt < 0 || asInt > 86400)
                                {
                                    APLog.Print("MainForm", APLog.LogLevel.Info, "FaceMatchingForm_VideoControl() ★再生開始時間範囲外エラー");
                                    asInt = 5;
                                }
                                now = (DateTime)e.PlayTime;
                                now = now.AddSeconds((double)(asInt * -1));
                                asDateTime = EquipmentManager.ToAsDateTime(imageInfo.equipmentID, now);
                            }
                            else
                            {
                                asDateTime = new AsDateTime(now);
                            }
                            // If POS is showing, it is left first. ToolbarPos stays disabled when
                            // ReturnMainForm refuses, and the early return then lets finally
                            // release the lock.
                            if (this.PosGrid.IsVisible)
                            {
                                this.ReturnMainForm();
                                if (!this.ToolbarPos.IsEnabled)
                                {
                                    return;
                                }
                            }
                            // The reporting image area stops, the main area plays, and the area
                            // mode returns to Normal for FaceMatch. Setting flag2 keeps the lock
                            // held after this handler finishes.
                            this.StopImageAreaReportEntry();
                            this._commonControl.OneStrokePlay(imageInfo, asDateTime, SdSearchStatus.GetMonitorImage, 0);
                            this.imageArea_AreaModeChange(AreaModeType.Normal, ConstantManager.CallControls.FaceMatch, -1);
                            flag2 = true;
                            // Main window activation is queued at Render priority, so it runs
                            // after this handler returns.
                            this.Dispatcher.BeginInvoke(new Action(delegate ()
                            {
                                Window.GetWindow(this).Activate();
                            }), DispatcherPriority.Render, new object[0]);
                        }
                    }
                    else
                    {
                        APLog.Print("MainForm", APLog.LogLevel.Info, "FaceMatchingForm_VideoControl() ★再生失敗(該当カメラ無し)");
                    }
                }
            }
            catch
            {
                APLog.Print("MainForm", APLog.LogLevel.Info, "FaceMatchingForm_VideoControl() ★再生失敗(例外発生)");
            }
            finally
            {
                // Reached with flag2 false when the camera was not found, the equipment type was
                // not 0, the POS return was refused or an exception occurred. In each of these
                // cases the lock is released.
                if (!flag2)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.FaceMatch, this);
                }
            }
        }
    }

}
