namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    using MahApps.Metro.Controls;
    using Microsoft.Win32.SafeHandles;
    using Lorvolin.Bus.Asx.FW.Account;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.Common;
    using Lorvolin.Bus.Asx.FW.DateLib;
    using Lorvolin.Bus.Asx.FW.Equipments;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
    using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
    using Lorvolin.Bus.Asx.Gui.GuiLib;
    using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
    using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
    using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
    using Lorvolin.Bus.Asx.Logic.Equipments;
    using Lorvolin.Bus.Asx.Logic.Equipments.Common;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using Forms = System.Windows.Forms;

    /// <summary>
    /// SD Memory Card Record log download window using cgi calls.
    /// Old, distinct window SDLogListDispPortalCGIForm.cs.
    /// </summary>
    public partial class SDLogDisplayPortalCGIWindow : MetroWindow
    {
        #region SDLogListDispPortalCGIForm.cs copy
        // Number of searches
        private const Int32 SEARCH_NUM = 100;

        // SendMessage WM_SETREDRAW
        private const int WM_SETREDRAW = 0xB;

        // Default pre-alarm time
        private const int DEF_PREALM_TIME = 5;

        // Command type SdMemoryCardOperation command
        private const string COMMAND_TYPE_CAMERA_SDDOWNLOAD = "SDMemoryCardOperation";
        /// <summary>
        /// Command name queried in the constructor for the HTTP component. All CGI calls made here
        /// go through the component it returns: setting data, recording summary, search, UID
        /// acquisition and health checks.
        /// </summary>
        private const string COMMAND_TYPE_CAMERA_SDCGIDOWNLOAD = "SDMemoryCardCgiOperation";
        /// <summary>
        /// Queried through PermissionController before each camera-model capability check. Only the
        /// success of the query is tested; the returned command object is not used.
        /// </summary>
        private const string COMMAND_TYPE_CAMERAINFO = "CameraInfo";
        private const string COMMAND_TYPE_EQUIPMENTINFO = "EquipmentInfo";

        // Camera information
        private int _equipmentId;
        /// <summary>
        /// Written to operation logs and network error logs. It is also the camera looked up by
        /// IsMultiSensorCamera.
        /// </summary>
        private int _cameraId;
        /// <summary>
        /// Passed as the channel argument of getSDRecordingSearchResult. It stays 0 unless
        /// IsMultiSensorCamera reports a multi-sensor or radar model, in which case the selected
        /// image's cameraCH is used.
        /// </summary>
        private int _cameraCh;

        // Create ICameraFtpDownload
        private ICameraFtpDownload _downLoadComponent;

        /// <summary>
        /// Same interface as _downLoadComponent, but obtained from the CGI command. It stays null
        /// if that query does not succeed or if the cast throws.
        /// </summary>
        private ICameraFtpDownload _httpDownLoadComponent = null;

        // Log list
        private List<FoFtpFileListInfoDisp> fFileList = new List<FoFtpFileListInfoDisp>();

        /// <summary>
        /// Raw list filled by _downLoadComponent.GetLogFileList. GetLogFileList filters it into
        /// fFileList, which is the list DispFileList shows.
        /// </summary>
        private List<FoFtpFileListInfoDisp> fFtpFileList = new List<FoFtpFileListInfoDisp>();
        /// <summary>
        /// LogListInfo for each row shown, kept in grid order. DownloadButton_Click passes it to
        /// NewSDDownloadProcess together with the grid.
        /// </summary>
        private List<LogListInfo> _logAllListInfo = new List<LogListInfo>();

        private const string AM = "AM";
        private const string PM = "PM";

        // Resource strings
        private string MF_DISP_LOGLIST_NUM;
        /// <summary>
        /// Event-type labels copied from MainAPResource in the constructor. DispFileList picks one
        /// for each row from the row's numeric event type.
        /// </summary>
        private string MF_DISP_LOGLIST_EVENT_TYPE0;
        private string MF_DISP_LOGLIST_EVENT_TYPE1;
        private string MF_DISP_LOGLIST_EVENT_TYPE2;
        private string MF_DISP_LOGLIST_EVENT_TYPE3;
        private string MF_DISP_LOGLIST_EVENT_TYPE5;
        private string MF_DISP_LOGLIST_EVENT_TYPE6;
        private string MF_DISP_LOGLIST_EVENT_TYPE10;
        private string MF_DISP_LOGLIST_EVENT_TYPE11;
        private string MF_DISP_LOGLIST_EVENT_TYPE12;
        private string MF_DISP_LOGLIST_EVENT_TYPE13;
        private string MF_DISP_LOGLIST_EVENT_TYPE14;
        private string MF_DISP_LOGLIST_EVENT_TYPE15;
        private string MF_DISP_LOGLIST_EVENT_TYPE16;
        private string MF_DISP_LOGLIST_EVENT_TYPE17;
        private string MF_DISP_LOGLIST_EVENT_TYPE18;
        private string MF_DISP_LOGLIST_EVENT_TYPE19;
        private string MF_DISP_LOGLIST_EVENT_TYPE20;
        private string MF_DISP_LOGLIST_EVENT_TYPE21;
        private string MF_DISP_LOGLIST_EVENT_TYPE22;
        private string MF_DISP_LOGLIST_EVENT_TYPE23;
        private string MF_DISP_LOGLIST_EVENT_TYPE24;
        private string MF_DISP_LOGLIST_EVENT_TYPE25;
        private string MF_DISP_LOGLIST_EVENT_TYPE27;
        private string MF_DISP_LOGLIST_EVENT_TYPE28;
        private string MF_DISP_LOGLIST_EVENT_TYPE29;
        private string MF_DISP_LOGLIST_EVENT_TYPE30;
        /// <summary>
        /// Message texts chosen by DispErrorMessage from an error number. MF_MSG_CAP_LOGLIST_ERR
        /// below is the caption of that box.
        /// </summary>
        private string MF_MSG_TEXT_LOGLIST_USER_ERR;
        private string MF_MSG_TEXT_LOGLIST_CONNECT_ERR;
        private string MF_MSG_TEXT_LOGLIST_FUNCTION_ERR;
        private string MF_MSG_TEXT_LOGLIST_OTHER_ERR;
        private string MF_MSG_CAP_LOGLIST_ERR;

        /// <summary>
        /// Distinct row times with the TIMEZONE minutes subtracted, and one more hour subtracted
        /// for '*' rows. DispFileList fills it, and dgvAlarm_MouseLeftButtonUp passes it to
        /// EdgeRecording together with the clicked time.
        /// </summary>
        private List<DateTime> _logDispListInfo = new List<DateTime>();
        /// <summary>
        /// Camera setting values keyed by name, such as TIMEZONE, STIME, the STIMES_/STIMEE_ rule
        /// parts and PREALM_TIME, filled by GetSetData. While it is null or empty, every time
        /// conversion in this window is skipped and times are shown as the camera formatted them.
        /// </summary>
        private Dictionary<string, string> _dictSetData = new Dictionary<string, string>();

        // Rows shown in the log list
        private ObservableCollection<sdlogfile> _sdlogfileList = new ObservableCollection<sdlogfile>();

        /// <summary>
        /// Image of the selected area. It supplies the equipment ID, camera ID, channel and camera
        /// name, and is passed on to EdgeRecording and NewSDDownloadProcess.
        /// </summary>
        private ImageInfo _imageInfo;

        // Search period
        private DateTime StartDateTime;
        /// <summary>
        /// StartDateTime and LastDateTime are the search bounds in camera-local time.
        /// SetSearchDateTime rebuilds them from the summary range and the From/To controls, and
        /// SearchStart_Click converts them into _tmpStartDateTime and _tmpLastDateTime.
        /// </summary>
        private DateTime LastDateTime;

        /// <summary>
        /// Recording range reported by the camera's summary, converted to camera-local time when
        /// setting data exists. It falls back to 2005-01-01 00:00:00 – 2034-12-31 23:59:59 whenever
        /// the summary cannot be read.
        /// </summary>
        private DateTime _sumStartDateTime;
        private DateTime _sumLastDateTime;

        /// <summary>
        /// UTC bounds written into the search request, clamped to the 2005–2034 window. They are
        /// assigned only when setting data is present; otherwise they keep the values of the
        /// previous search, or DateTime.MinValue before any search.
        /// </summary>
        private DateTime _tmpStartDateTime;
        private DateTime _tmpLastDateTime;

        /// <summary>
        /// SdControl taken from the main window's operation tab. A row click hands it the chosen
        /// recording time.
        /// </summary>
        private SdControl _sdcontrol;
        /// <summary>
        /// Slot mode given to the constructor. It is passed unchanged to NewSDDownloadProcess.
        /// </summary>
        private int _sdslot_mode;

        // Common data
        private OperationContentData _commonData;

        // Download control
        private DownloadCommonControl _downloadCommonControl;

        // Last selected save folder
        private string _downloadSelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        // Timer of Certificate check
        private DateTime _checkTimerDate = DateTime.MinValue;
        /// <summary>
        /// Result of the previous health check, starting at true. The monitor thread writes a
        /// network error log only when this is true and the new check fails, so a run of
        /// consecutive failures is logged once.
        /// </summary>
        private Boolean _certificate = true;
        /// <summary>
        /// Set by the Closed handler. The monitor loop reads it once per pass, that is about every
        /// second.
        /// </summary>
        private Boolean _checkTimerStopFlag;

        // Timer thread
        private Thread _checkTimerThread;

        /// <summary>
        /// Which paging button started the current search, as an SD_PAGE_CONTROL value.
        /// GetFirstLogList and SetSearchParam read it to choose the page word and then reset it to
        /// START, so the next plain search begins a new query.
        /// </summary>
        private int _pageControl;

        // Search Conditions
        private string prevType;
        /// <summary>
        /// Parameters of the last new search. A paging search reuses every one of them and changes
        /// only the page word, so edits to the filters apply only when a new search runs.
        /// </summary>
        private string prevFrom;
        private string prevDataFrom;
        private string prevTo;
        private string prevDataTo;
        /// <summary>
        /// prevChannel is also what DownloadButton_Click passes to NewSDDownloadProcess, so
        /// downloads use the stream of the last new search rather than the current radio button.
        /// </summary>
        private string prevChannel;
        private string prevDevice;

        // 最後に検索したページのSD検索タイプ(全ログ/アラームログ/ローカルログ)を保持する 
        private int _lastSearchType = (int)SD_LOG_SEARCH_TYPE.ALL_LOG;
        #endregion


        /// <summary>
        /// Gui.ASM300AP.Dialogs.SDLogDisplayPortalCGIWindow.GUI_TYPE
        /// </summary>
        public enum GUI_TYPE
        {
            NEW = 0
            ,OLD = 1
        }

        /// <summary>
        /// Builds the window for the image area selected in operationContentData. It binds the grid
        /// to _sdlogfileList, fills the hour and minute lists, resolves the equipment, camera and
        /// channel, sets the default filters, obtains both download components and copies the
        /// resource strings. mode is the SD slot mode kept for downloads. The first CGI requests
        /// are sent by the Loaded handler, not here.
        /// </summary>
        public SDLogDisplayPortalCGIWindow(OperationContentData operationContentData, DownloadCommonControl downloadCommonControl, int mode)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.SDLogListDispPortalCGIForm()");

            InitializeComponent();

            // G.U.I. hook up closed event
            this.Closed += SDLogDisplayPortalCGIWindow_Closed;

            // The application's main window is cast to MasterWindow without a check. The window
            // therefore has to be created while such a main window exists, or this cast throws.
            _sdcontrol = ((MasterWindow)System.Windows.Application.Current.MainWindow).OpeItem.OperationTabItemContent.sdControl;
            // The grid is bound to this collection once. Later Clear and Add calls on
            // _sdlogfileList change what it shows, and the field itself is never replaced.
            this.dgvAlarm.ItemsSource = _sdlogfileList;

            // Default: add checked sd1 checked box 
            SetComboBox();

            _downloadCommonControl = downloadCommonControl;
            _commonData = operationContentData;
            // _selectArea indexes _areaInfo. The image info of that area supplies every camera
            // identifier used below.
            _imageInfo = _commonData._areaInfo[operationContentData._selectArea].imageInfo;
            _equipmentId = _imageInfo.equipmentID;
            _cameraId = _imageInfo.cameraID;

            _cameraCh = 0;
            // Only multi-sensor and radar models search a specific sensor channel; every other
            // camera keeps channel 0.
            if (this.IsMultiSensorCamera(_cameraId)) 
            {
                _cameraCh = _imageInfo.cameraCH;
            }

            // Get slot count of camera
            _sdslot_mode = mode;

            // Default: Change checkbox to view sd1's searched data
            this.rbtnStream1.Checked -= new RoutedEventHandler(this.rbtnStream1_Checked);

            // The Checked handler is detached around this assignment so that setting the default
            // stream does not call getRecordingSummery before the download components exist. It is
            // attached again below, once the defaults are in place.
            this.rbtnStream1.IsChecked = true;
            // chkAlarmLog_Checked and chkManualLog_Checked are attached only at the end of the
            // constructor, so these default ticks write no operation log.
            this.chkAlarmLog.IsChecked = true;
            this.chkManualLog.IsChecked = true;

            // Date region settings
            this.FromCheckBox.IsChecked = false;
            // From and To start unticked with their pickers disabled, so the first search uses the
            // camera's whole summary range.
            this.FromDatePicker.IsEnabled = false;
            this.FromHourComboBox.IsEnabled = false;
            this.FromMinuteComboBox.IsEnabled = false;

            this.ToCheckBox.IsChecked = false;
            this.ToDatePicker.IsEnabled = false;
            this.ToHourComboBox.IsEnabled = false;
            this.ToMinuteComboBox.IsEnabled = false;

            this.rbtnStream1.Checked += new RoutedEventHandler(this.rbtnStream1_Checked);

            // Default: Disable Save button
            this.SaveButton.IsEnabled = false;

            //SdMemoryCardOperationを取得する
            CommandInfo GetcommandInfo = EquipmentManager.Instance.QueryCommand(_equipmentId, COMMAND_TYPE_CAMERA_SDDOWNLOAD, null);

            // On any other status _downLoadComponent stays null. It is used by GetLogFileList and
            // by the existing-file check in SaveButton_Click.
            if (GetcommandInfo.CommandStatus == CommandStatus.Success)
            {
                try
                {
                    // The cast throws if the command object does not implement ICameraFtpDownload.
                    // That exception is only logged, and the field stays null.
                    _downLoadComponent = ((ICameraFtpDownload)GetcommandInfo.Command);
                }
                catch (Exception ex)
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.SDLogListDispPortalCGIForm() Exception=" + ex.ToString());
                }
            }

            // SdMemoryCardCGIを取得する
            CommandInfo GetHttpcommandInfo = EquipmentManager.Instance.QueryCommand(_equipmentId, COMMAND_TYPE_CAMERA_SDCGIDOWNLOAD, null);

            if (GetHttpcommandInfo.CommandStatus == CommandStatus.Success)
            {
                try
                {
                    // This component carries every CGI call in the window. When the query fails or
                    // the cast throws, it remains null.
                    _httpDownLoadComponent = ((ICameraFtpDownload)GetHttpcommandInfo.Command);
                }
                catch (Exception ex)
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.SDLogListDispPortalCGIForm() Exception=" + ex.ToString());
                }
            }

            // Resources into variables
            this.MF_DISP_LOGLIST_NUM = MainAPResource.MF_DISP_LOGLIST_NUM;
            // Resource values are copied once here. A later change of the resource culture does
            // not reach these fields.
            this.MF_DISP_LOGLIST_EVENT_TYPE0 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE0;
            this.MF_DISP_LOGLIST_EVENT_TYPE1 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE1;
            this.MF_DISP_LOGLIST_EVENT_TYPE2 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE2;
            this.MF_DISP_LOGLIST_EVENT_TYPE3 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE3;
            this.MF_DISP_LOGLIST_EVENT_TYPE5 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE5;
            this.MF_DISP_LOGLIST_EVENT_TYPE6 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE6;
            this.MF_DISP_LOGLIST_EVENT_TYPE10 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE10;
            this.MF_DISP_LOGLIST_EVENT_TYPE11 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE11;
            this.MF_DISP_LOGLIST_EVENT_TYPE12 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE12;
            this.MF_DISP_LOGLIST_EVENT_TYPE13 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE13;
            this.MF_DISP_LOGLIST_EVENT_TYPE14 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE14;
            this.MF_DISP_LOGLIST_EVENT_TYPE15 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE15;
            this.MF_DISP_LOGLIST_EVENT_TYPE16 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE16;
            this.MF_DISP_LOGLIST_EVENT_TYPE17 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE17;
            this.MF_DISP_LOGLIST_EVENT_TYPE18 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE18;
            this.MF_DISP_LOGLIST_EVENT_TYPE19 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE19;
            this.MF_DISP_LOGLIST_EVENT_TYPE20 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE20;
            this.MF_DISP_LOGLIST_EVENT_TYPE21 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE21;
            this.MF_DISP_LOGLIST_EVENT_TYPE22 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE22;
            this.MF_DISP_LOGLIST_EVENT_TYPE23 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE23;
            this.MF_DISP_LOGLIST_EVENT_TYPE24 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE24;
            this.MF_DISP_LOGLIST_EVENT_TYPE25 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE25;
            this.MF_DISP_LOGLIST_EVENT_TYPE27 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE27;
            this.MF_DISP_LOGLIST_EVENT_TYPE28 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE28;
            this.MF_DISP_LOGLIST_EVENT_TYPE29 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE29;
            this.MF_DISP_LOGLIST_EVENT_TYPE30 = MainAPResource.MF_DISP_LOGLIST_EVENT_TYPE30;

            this.MF_MSG_TEXT_LOGLIST_USER_ERR = MainAPResource.MF_MSG_TEXT_LOGLIST_USER_ERR;
            this.MF_MSG_TEXT_LOGLIST_CONNECT_ERR = MainAPResource.MF_MSG_TEXT_LOGLIST_CONNECT_ERR;
            this.MF_MSG_TEXT_LOGLIST_FUNCTION_ERR = MainAPResource.MF_MSG_TEXT_LOGLIST_FUNCTION_ERR;
            this.MF_MSG_TEXT_LOGLIST_OTHER_ERR = MainAPResource.MF_MSG_TEXT_LOGLIST_OTHER_ERR;

            this.MF_MSG_CAP_LOGLIST_ERR = MainAPResource.MF_MSG_CAP_LOGLIST_ERR;

            // The camera name is appended to the title set in XAML.
            this.Title = this.Title + "(" + _imageInfo.cameraName + ")";

            // Added for: 0000903443
            chkAlarmLog.Checked += new RoutedEventHandler(this.chkAlarmLog_Checked);
            // The alarm and manual checkboxes write an operation log entry when ticked; unticking
            // writes nothing.
            chkManualLog.Checked += new RoutedEventHandler(this.chkManualLog_Checked);
        }

        /// <summary>
        /// SDLogDisplayPortalCGIWindow_Closed()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SDLogDisplayPortalCGIWindow_Closed(object sender, EventArgs e)
        {
            // The wait cursor covers the thread join and the final UID call, both of which can
            // block.
            this.Cursor = Cursors.Wait;

            // Stop monitor
            _checkTimerStopFlag = true;
            // Join waits for the monitor loop to see the flag and to finish its own closing health
            // check. The loop sleeps one second per pass, so the wait lasts at least that long.
            if (_checkTimerThread != null)
            {
                _checkTimerThread.Join();
            }

            // Release uid
            try
            {
                int errCode = 0;
                // Called with true once more after the monitor has stopped. Any exception is only
                // logged, so closing always completes.
                bool ret = this._httpDownLoadComponent.getCameraUIDHealthCheck(AsmMutex.Mutex, AsmMutex.MemName, true, out errCode);
            }
            catch (Exception ex)
            {
                APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.SDLogListDispPortalCGIForm_FormClosed() ：" + ex.Message);
            }

            this.Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Handles the Loaded event of the SDLogDisplayPortalCGIWindow control.
        /// Old physically separate window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SDLogDisplayPortalCGIWindow_Loaded(Object sender, RoutedEventArgs e)
        {
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.SDLogListDispPortalCGIForm_Load()");

            // Loaded runs once the window has its HWND, so FromVisual returns the HwndSource used
            // here. Rendering for this window alone is then switched to software only.
            PresentationSource source = PresentationSource.FromVisual(this);
            HwndSource hwndSource = source as HwndSource;
            HwndTarget target = hwndSource.CompositionTarget;
            if (target.RenderMode != RenderMode.SoftwareOnly)
            {
                target.RenderMode = RenderMode.SoftwareOnly;
            }

            // No data message
            MainAPResource.MF_DISP_LOGLIST_NUM.Replace("XXX", "0");

            // Initialize start/end dates.
            StartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
            LastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);

            // Don't enable stream2 radio button if stream2 is unimplemented.
            if (!checkSDStream2())
            {
                this.rbtnStream2.IsEnabled = false;
            }

            // Don't enable sd2 checkbox if camera only has 1 slot.
            if (!checkSD2Slot())
            {
                this.chkSd2.IsEnabled = false;
                this.chkSd1.IsChecked = true;
                this.chkSd1.IsEnabled = false;
            }
            else
            {
                this.chkSd1.IsChecked = true;
                this.chkSd2.IsChecked = true;
            }

            // Reads the setting data and the stream 1 summary. Its result decides below whether
            // the first search runs automatically.
            bool bRet = getRecordingSummery(false);

            // チェック箇所を表示
            SetMarkAtDateTime();

            // 年・月・日・時・分を入力する
            SetDisplayDateTimeNow();

            // Added for CR 0000725150
            FromDatePicker.SelectedDateChanged += DatePicker_SelectedDateChanged;
            // The date-change handlers are attached only after getRecordingSummery and
            // SetDisplayDateTimeNow have set the pickers, so those programmatic changes do not run
            // SetSearchButton.
            ToDatePicker.SelectedDateChanged += DatePicker_SelectedDateChanged;

            // bRet is false when the setting read returned a non-OK status, when the camera
            // answered 503 or when the summary call threw. A summary that only failed to parse
            // still counts as success here.
            if (bRet)
            {
                SearchStart_Click(null, null);
            }
        }

        /// <summary>
        /// Event handler for changing the from what datepicker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // sender is cast with 'as', so a sender that is not a DatePicker skips straight to
            // SetSearchButton.
            DatePicker datePicker = sender as DatePicker;

            if (datePicker != null)
            {
                // A cleared picker gets today's date back as text, so SetSearchDateTime still
                // finds a selected date to read.
                if (!datePicker.SelectedDate.HasValue)
                {
                    datePicker.Text = DateTime.Now.ToShortDateString();
                }
            }
            
            SetSearchButton();
        }

        /// <summary>
        /// Enable or disable search button.
        /// </summary>
        private void SetSearchButton()
        {
            // SetSearchDateTime is consulted only when both From and To are ticked. Calling it
            // also refreshes StartDateTime and LastDateTime from the controls.
            if (this.FromCheckBox.IsChecked == true)
            {
                if (this.ToCheckBox.IsChecked == true)
                {
                    if (!SetSearchDateTime())
                    {
                        this.SearchBtn.IsEnabled = false;
                        return;
                    }
                    else
                    {
                        this.SearchBtn.IsEnabled = true;
                        return;
                    }
                }
            }

            this.SearchBtn.IsEnabled = true;
        }

        /// <summary>
        /// Check if Stream 2 implemented.
        /// </summary>
        /// <returns></returns>
        private bool checkSDStream2()
        {
            // Capability check for stream 2. It returns true only when the camera info command
            // succeeds, the equipment's camera list is read and the first camera's display name
            // and version pass CheckSDStream2.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.checkSDStream2()");

            CommandInfo commandInfo;
            bool bRet = false;
            string dispModelName = "";
            string version = "";

            // Get CameraInfo
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);
            // commandInfo is an out value and may be null. Both null and a non-success status
            // leave bRet false.
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                System.Collections.ObjectModel.Collection<CameraModel> cameraInfo = new System.Collections.ObjectModel.Collection<CameraModel>();
                // Get Camera Info
                int ret = ASDBRemoteObjectWrapper.GetCameraList(_equipmentId, ref cameraInfo);
                if (ret == (int)ConstantManager.ReturnValue.NORMAL)
                {
                    // Only the first camera in the list is examined: both branches break after it,
                    // so later cameras never affect the result.
                    foreach (CameraModel cam in cameraInfo)
                    {
                        dispModelName = cam.DispCatalogName;
                        version = cam.VersionNo;

                        // stream2実装済み？
                        if (!CapabilityInfoCommon.CheckSDStream2(dispModelName, version))
                        {
                            break;
                        }

                        bRet = true;
                        break;
                    }
                }
            }

            // The model and version in the log entry are those of the first camera, or empty
            // strings if no camera was read.
            if (!bRet)
            {
                APLog.Print("MainForm", APLog.LogLevel.INFORM, "checkSDStream2() Stream2 Nothing. " + dispModelName + ", Version = " + version);
            }

            return bRet;
        }

        /// <summary>
        /// Check if S2Amba implemented.
        /// </summary>
        /// <returns></returns>
        private bool checkFarmS2Amba()
        {
            CommandInfo commandInfo;
            bool bRet = false;
            string dispModelName = "";
            string version = "";

            // Get CameraInfo
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);
            // Same first-camera pattern as checkSDStream2, tested against CheckS2AmbaFunction. Any
            // failed query leaves the result false.
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                System.Collections.ObjectModel.Collection<CameraModel> cameraInfo = new System.Collections.ObjectModel.Collection<CameraModel>();
                // Get Camera Info
                int ret = ASDBRemoteObjectWrapper.GetCameraList(_equipmentId, ref cameraInfo);
                if (ret == (int)ConstantManager.ReturnValue.NORMAL)
                {
                    // The loop ends after the first camera whatever the capability result.
                    foreach (CameraModel cam in cameraInfo)
                    {
                        dispModelName = cam.DispCatalogName;
                        version = cam.VersionNo;

                        // S2/Ambaのいずれか実装済み？
                        if (!CapabilityInfoCommon.CheckS2AmbaFunction(dispModelName, version))
                        {
                            break;
                        }

                        bRet = true;
                        break;
                    }
                }
            }

            if (!bRet)
            {
                APLog.Print("MainForm", APLog.LogLevel.INFORM, "checkFarmS2Amba() Not S2/Ambarella. " + dispModelName + ", Version = " + version);
            }

            return bRet;
        }

        /// <summary>
        /// Dispay resource message.
        /// </summary>
        /// <param name="errorNo"></param>
        internal void DispErrorMessage(int errorNo)
        {
            // Maps an SD_SEARCH_RET error number to one message text under the log-list error
            // caption.
            string strMsg = string.Empty;
            string strTitle = string.Empty;

            // E721 = DALE_ERR_LOGDISP_WEBAPI_401, 
            // E722 = DALE_ERR_LOGDISP_WEBAPI_412, 
            // E723 = DALE_ERR_LOGDISP_WEBAPI_503, 
            // E724 = DALE_ERR_LOGDISP_WEBAPI_NON_SUPPORTED, 
            // E725 = DALE_ERR_LOGDISP_WEBAPI_CMD_ERR 
            switch (errorNo)
            {
                // 401 maps to the user-name/password text and 503 to the connection text. 412,
                // not-supported and command error share the function text, and any other number,
                // including 0, falls to the generic text.
                case (int)SD_SEARCH_RET.DALE_ERR_LOGDISP_WEBAPI_401:
                    strMsg = this.MF_MSG_TEXT_LOGLIST_USER_ERR;
                    break;
                case (int)SD_SEARCH_RET.DALE_ERR_LOGDISP_WEBAPI_503:
                    strMsg = this.MF_MSG_TEXT_LOGLIST_CONNECT_ERR;
                    break;
                case (int)SD_SEARCH_RET.DALE_ERR_LOGDISP_WEBAPI_412:
                case (int)SD_SEARCH_RET.DALE_ERR_LOGDISP_WEBAPI_NON_SUPPORTED:
                case (int)SD_SEARCH_RET.DALE_ERR_LOGDISP_WEBAPI_CMD_ERR:
                    strMsg = this.MF_MSG_TEXT_LOGLIST_FUNCTION_ERR;
                    break;
                default:
                    strMsg = this.MF_MSG_TEXT_LOGLIST_OTHER_ERR;
                    break;
            }

            strTitle = this.MF_MSG_CAP_LOGLIST_ERR;

            // The box shows only an OK button with an exclamation icon, so the caller simply
            // continues once it closes.
            System.Windows.MessageBox.Show(strMsg,
                strTitle,
                MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.No, MessageBoxOptions.None);
        }

        /// <summary>
        /// Get Recording summary
        /// </summary>
        /// <returns></returns>
        private bool getRecordingSummery(bool stream2)
        {
            // Fills _dictSetData, reads the recording summary for the chosen stream, and sets
            // _sumStartDateTime/_sumLastDateTime, the two pickers and the range labels. It returns
            // false when the setting read is not OK, when the camera answers 503 or when the
            // summary call throws. Those paths show a message box and reset the range to
            // 2005-01-01 – 2034-12-31.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.getRecordingSummery()");

            bool bret = true;
            bool setDetectionData = false;

            // Process SetData
            int errCode = 0;
            // GetSetData runs first because the dictionary it fills is needed at the end to
            // convert the summary times to camera-local time. Its errCode chooses the certificate
            // message when the status is not OK.
            HttpStatusCode restStatus = _httpDownLoadComponent.GetSetData(ref _dictSetData, out errCode);
            if (restStatus == HttpStatusCode.OK)
            {
                // Get Recording Summary Info
                GetRecordingSummaryInfoCommon rsInfo = new GetRecordingSummaryInfoCommon();
                try
                {
                    // Process GetRecordingSummary
                    bool result = _httpDownLoadComponent.getRecordingSummary(ref rsInfo, stream2);
                    if (result)
                    {
                        // The camera may answer 503 inside an otherwise successful call. That case
                        // gets the connection message, the full range and a false return value.
                        if (rsInfo.StatusCode == HttpStatusCode.ServiceUnavailable)
                        {
                            // Displays the error dialog below. 
                            // Failed to display SD memory card recording log list
                            System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                                MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation,
                                MessageBoxResult.OK,
                                MessageBoxOptions.None);

                            // NULL handling variables
                            _sumStartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                            _sumLastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);

                            bret = false;
                        }
                        else
                        {
                            try
                            {
                                // DataFrom and DataTo are read at fixed offsets. Year is taken
                                // from 0–3, month from 4–5 and day from 6–7; the character at 8 is
                                // skipped, then hour, minute and second come from 9–14. For
                                // example, '20150309T142530' gives 2015-03-09 14:25:30. Any parse
                                // or range error drops into the catch below.
                                _sumStartDateTime = new DateTime(int.Parse(rsInfo.DataFrom.Substring(0, 4)), int.Parse(rsInfo.DataFrom.Substring(4, 2)), int.Parse(rsInfo.DataFrom.Substring(6, 2)), int.Parse(rsInfo.DataFrom.Substring(9, 2)), int.Parse(rsInfo.DataFrom.Substring(11, 2)), int.Parse(rsInfo.DataFrom.Substring(13, 2)));
                                _sumLastDateTime = new DateTime(int.Parse(rsInfo.DataTo.Substring(0, 4)), int.Parse(rsInfo.DataTo.Substring(4, 2)), int.Parse(rsInfo.DataTo.Substring(6, 2)), int.Parse(rsInfo.DataTo.Substring(9, 2)), int.Parse(rsInfo.DataTo.Substring(11, 2)), int.Parse(rsInfo.DataTo.Substring(13, 2)));
                                // Set only when both ends parsed. It is the condition for writing
                                // the range labels further down.
                                setDetectionData = true;
                            }
                            catch
                            {
                                // NULL handling variables
                                _sumStartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                                // Null, short or non-numeric summary strings land here. The method
                                // still returns true, but the range labels stay as they were
                                // because setDetectionData is false.
                                _sumLastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);
                            }
                        }
                    }
                    else
                    {
                        // CR 0000605768 NULL handling
                        _sumStartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                        _sumLastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);
                    }
                }
                catch (Exception ex)
                {
                    // The component can attach an 'errcode' entry to the exception's Data to say
                    // which certificate or connection check failed. Without that entry, the
                    // generic connection message is shown.
                    if (ex?.Data.Contains("errcode") == true)
                    {
                        // errcode: 1 = certificate missing, 2 = expired, 4 = name mismatch, 16 = connection failure
                        int errcode = (int)ex?.Data["errcode"];

                        if (errcode == 1)
                        {
                            // Failed to verify server certificate
                            System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE,
                                MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation,
                                    MessageBoxResult.OK,
                                    MessageBoxOptions.None);
                        }
                        else if (errcode == 2)
                        {
                            // Failed to verify server certificate
                            System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE,
                                MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation,
                                    MessageBoxResult.OK,
                                    MessageBoxOptions.None);
                        }
                        else if (errcode == 4)
                        {
                            // Failed to verify server certificate
                            System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH,
                                MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation,
                                    MessageBoxResult.OK,
                                    MessageBoxOptions.None);
                        }
                        else if (errcode == 16)
                        {
                            // Failed to verify server certificate
                            System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CONNECTION_REFUSED,
                                MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation,
                                    MessageBoxResult.OK,
                                    MessageBoxOptions.None);
                        }
                        else
                        {
                            // SD Memory Card Recording List display error
                            System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                            MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation,
                            MessageBoxResult.OK,
                            MessageBoxOptions.None);

                        }
                    } else
                    {
                        System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.OK,
                        MessageBoxOptions.None);
                    }
                    // NULL handling variables
                    _sumStartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    _sumLastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);

                    // Every exception path resets the range and reports failure, so the Loaded
                    // handler does not start an automatic search.
                    bret = false;
                }
            }
            else
            {
                // For a non-OK status, 401 is reported first as a user-name/password error.
                // Otherwise errCode selects one of the certificate or connection messages, and
                // anything else gets a generic text.
                APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.getRecordingSummery() CGI送信エラー：" + restStatus.ToString());

                // Displays the error dialog below
                if (restStatus == HttpStatusCode.Unauthorized)
                {
                    // Failed to verify user name or password
                    System.Windows.MessageBox.Show(MainAPResource.MF_MSG_TEXT_LOGLIST_USER_ERR,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.OK,
                        MessageBoxOptions.None);
                }
                else if(errCode == (int) (ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_MISSING))
                {
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation,
                            MessageBoxResult.OK,
                            MessageBoxOptions.None);
                }
                else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_EXPIRED))
                {
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation,
                            MessageBoxResult.OK,
                            MessageBoxOptions.None);
                }
                else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_COMMON_NAME_MISSTMATCH))
                {
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation,
                            MessageBoxResult.OK,
                            MessageBoxOptions.None);
                }
                else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.E_CONNECTION_FAILURE))
                {
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CONNECTION_REFUSED,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation,
                            MessageBoxResult.OK,
                            MessageBoxOptions.None);
                }
                else
                {
                    // SD Memory Card Recording List display error
                    System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK,
                    MessageBoxOptions.None);
                }

                // The setting data is cleared on this failure. The conversion below and every
                // later conversion are therefore skipped until GetSetData fills the dictionary
                // again.
                bret = false;

                if (_dictSetData != null)
                {
                    _dictSetData.Clear();
                }

                // NULL handling variables
                _sumStartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                _sumLastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);
            }

            // The pickers receive the date part of the summary range before the local-time
            // conversion below is applied.
            FromDatePicker.SelectedDate = _sumStartDateTime.Date;
            ToDatePicker.SelectedDate = _sumLastDateTime.Date;

            AsDateTime startAsDateTime = null;
            AsDateTime lastAsDatetime = null;
            // Display format and 12/24-hour notation come from the registry settings, so the
            // labels follow the user's configured style rather than the machine culture.
            AsDateFormatter asDateFormatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);

            // Convert Time Summery start and end datetime to local datetime
            if (_dictSetData != null && _dictSetData.Count > 0)
            {
                // Both ends go through utcDTToCamLocalDT. For example, a start of 2015-03-09 00:00
                // with TIMEZONE 540 becomes 09:00, or 10:00 if isDSTbyUTC reports summer time.
                _sumStartDateTime = utcDTToCamLocalDT(_sumStartDateTime, _dictSetData);
                startAsDateTime = new AsDateTime(_sumStartDateTime, 0, false);

                _sumLastDateTime = utcDTToCamLocalDT(_sumLastDateTime, _dictSetData);
                lastAsDatetime = new AsDateTime(_sumLastDateTime, 0, false);

                // If Time Summery found and succeeded, set overall start and end time period
                if (setDetectionData == true)
                {
                    // The range labels are written only when the summary was parsed and setting
                    // data exists. In every other case they keep their previous text.
                    FromRangeTextBlock.Text = asDateFormatter.FormatDateTime(startAsDateTime);
                    ToRangeTextBlock.Text = asDateFormatter.FormatDateTime(lastAsDatetime);
                }
            }

            return bret;
        }

        /// <summary>
        /// Get specific date
        /// ex) 2014/03/第2日曜の02時 -> 2014/03/09 02:00:00 (2nd second Sunday)
        /// </summary>
        private DateTime getSpecificDate(int year, int month, int week, int day, int hour)
        {
            // The parameter week is used as the day-of-week index (0 = Sunday … 6 = Saturday), and
            // day as the ordinal within the month. Callers pass the DOTW value as week and the
            // WEEK value as day. A week value outside 0–6 throws IndexOutOfRangeException.
            DayOfWeek[] dayOfWeek = { DayOfWeek.Sunday, DayOfWeek.Monday,
                DayOfWeek.Tuesday, DayOfWeek.Wednesday,
                DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday };

            DateTime retDateTime;

            List<DateTime> dateTimeList = new List<DateTime>();

            DayOfWeek wb_dayForWeek = dayOfWeek[week];

            // Collects each date of the month that falls on that weekday, which gives four or five
            // dates.
            for (DateTime wb_date = new DateTime(year, month, 1); wb_date.Month == month; wb_date = wb_date.AddDays(1))
            {
                if (wb_date.DayOfWeek == wb_dayForWeek)
                {
                    dateTimeList.Add(wb_date);
                }
            }

            // An ordinal beyond the last occurrence selects the last one, so 5 acts as 'last'. For
            // example, February 2015 has Sundays 1, 8, 15 and 22, so day 5 gives February 22. A
            // day below 1 would index −1 and throw.
            if (dateTimeList.Count < day)
            {
                retDateTime = dateTimeList[dateTimeList.Count - 1];
            }
            else
            {
                retDateTime = dateTimeList[day - 1];
            }

            // Adjust time
            retDateTime = retDateTime.AddHours(hour);

            // The hour is added to midnight of the chosen date. The result carries no time zone;
            // the caller decides whether it is local or UTC.
            return retDateTime;
        }
        
        /// <summary>
        /// UTC時刻からサマータイムかどうか確認します
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private bool isDSTbyUTC(DateTime dateTime, Dictionary<string, string> dic)
        {
            // Decides whether a UTC instant falls inside the camera's summer-time period, using
            // the rule stored in the setting data.
            bool ret = false;
            // All twelve keys must be present, or the answer is false. Values are read with
            // int.Parse, so a non-numeric value throws to the caller.
            if (dic != null &&
                dic.ContainsKey("TIMEZONE") && dic.ContainsKey("STIME") &&
                dic.ContainsKey("STIMES_MON") && dic.ContainsKey("STIMES_WEEK") && dic.ContainsKey("STIMES_DOTW") &&
                dic.ContainsKey("STIMES_HOUR") && dic.ContainsKey("STIMES_AMPM") &&
                dic.ContainsKey("STIMEE_MON") && dic.ContainsKey("STIMEE_WEEK") && dic.ContainsKey("STIMEE_DOTW") &&
                dic.ContainsKey("STIMEE_HOUR") && dic.ContainsKey("STIMEE_AMPM"))
            {
                // STIME chooses the rule kind. 0 means off, 1 defers to a Windows time zone, 2
                // uses the month/week/weekday/hour rule, and any other value means no summer time.
                switch (int.Parse(dic["STIME"]))
                {
                    case 0: // 無効
                        ret = false;
                        break;
                    case 1: // DST
                        if (dic.ContainsKey("PCTIMEZONEID"))
                        {
                            // Mode 1 asks the Windows time zone named by PCTIMEZONEID. An unknown
                            // ID makes FindSystemTimeZoneById throw, and a missing key returns
                            // false.
                            ret = TimeZoneInfo.FindSystemTimeZoneById(dic["PCTIMEZONEID"]).IsDaylightSavingTime(dateTime);
                        }
                        else
                        {
                            ret = false;
                        }
                        break;
                    case 2: // 週を指定
                        int wk_start_mon = int.Parse(dic["STIMES_MON"]);
                        int wk_start_week = int.Parse(dic["STIMES_WEEK"]);
                        int wk_start_dotw = int.Parse(dic["STIMES_DOTW"]);
                        int wk_start_hour = int.Parse(dic["STIMES_HOUR"]);
                        // The hour is converted from 12-hour to 24-hour form. With AMPM 1, 12 is
                        // added unless the hour is 12; with AMPM 0, an hour of 12 becomes 0. For
                        // example, 2 PM gives 14, 12 AM gives 0 and 12 PM gives 12.
                        if (int.Parse(dic["STIMES_AMPM"]) == 1)
                        {
                            if (wk_start_hour != 12)
                            {
                                wk_start_hour += 12;
                            }
                        }
                        else
                        {
                            if (wk_start_hour == 12)
                            {
                                wk_start_hour = 0;
                            }
                        }

                        int wk_end_mon = int.Parse(dic["STIMEE_MON"]);
                        int wk_end_week = int.Parse(dic["STIMEE_WEEK"]);
                        int wk_end_dotw = int.Parse(dic["STIMEE_DOTW"]);
                        int wk_end_hour = int.Parse(dic["STIMEE_HOUR"]);
                        // The end hour is converted the same way as the start hour above.
                        if (int.Parse(dic["STIMEE_AMPM"]) == 1)
                        {
                            if (wk_end_hour != 12)
                            {
                                wk_end_hour += 12;
                            }
                        }
                        else
                        {
                            if (wk_end_hour == 12)
                            {
                                wk_end_hour = 0;
                            }
                        }

                        // 開始日付取得
                        DateTime wk_start_date = this.getSpecificDate(dateTime.Year, wk_start_mon, wk_start_dotw, wk_start_week, wk_start_hour);
                        // タイムゾーン値取得
                        int wk_tmz = int.Parse(dic["TIMEZONE"]);
                        // 時差分を追加
                        wk_start_date = wk_start_date.AddMinutes((wk_tmz * -1));

                        // 終了日付取得
                        int wk_year = dateTime.Year;
                        // The start is built in camera-local time and shifted by −TIMEZONE minutes
                        // so it can be compared with the UTC argument. When the start month is
                        // later than the end month, the period crosses New Year and the end is
                        // taken from the next year. For example, an October start and March end in
                        // 2015 give an October 2015 – March 2016 window.
                        if (wk_start_mon > wk_end_mon)
                        {// サマータイム期間が年を跨ぐ場合は年足す
                            wk_year++;
                        }
                        // The end is shifted by −TIMEZONE as well and then moved one hour earlier
                        // before the comparison.
                        DateTime wk_end_date = this.getSpecificDate(wk_year, wk_end_mon, wk_end_dotw, wk_end_week, wk_end_hour);
                        // 時差分を追加
                        wk_end_date = wk_end_date.AddMinutes((wk_tmz * -1));
                        // 終了日付は終了時刻の1時間前であること
                        wk_end_date = wk_end_date.AddHours(-1);

                        // Both bounds are exclusive. An instant exactly at the start, or exactly
                        // at the adjusted end, counts as standard time.
                        if (wk_start_date < dateTime && dateTime < wk_end_date)
                        {
                            ret = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// サマータイムかどうか確認して時刻を変換する必要があるのかを見る
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private bool isDST(DateTime dateTime, Dictionary<string, string> dic)
        {
            // Decides whether a camera-local time falls inside the summer-time period. Unlike
            // isDSTbyUTC, it does not shift by TIMEZONE and does not move the end one hour
            // earlier.
            bool ret = false;
            // The same twelve keys are required; a missing key means no summer time.
            if (dic != null &&
                dic.ContainsKey("TIMEZONE") && dic.ContainsKey("STIME") &&
                dic.ContainsKey("STIMES_MON") && dic.ContainsKey("STIMES_WEEK") && dic.ContainsKey("STIMES_DOTW") &&
                dic.ContainsKey("STIMES_HOUR") && dic.ContainsKey("STIMES_AMPM") &&
                dic.ContainsKey("STIMEE_MON") && dic.ContainsKey("STIMEE_WEEK") && dic.ContainsKey("STIMEE_DOTW") &&
                dic.ContainsKey("STIMEE_HOUR") && dic.ContainsKey("STIMEE_AMPM"))
            {
                // The STIME modes match isDSTbyUTC: 0 off, 1 Windows time zone, 2 week rule.
                switch (int.Parse(dic["STIME"]))
                {
                    case 0: // 無効
                        ret = false;
                        break;
                    case 1: // DST
                        if (dic.ContainsKey("PCTIMEZONEID"))
                        {
                            ret = TimeZoneInfo.FindSystemTimeZoneById(dic["PCTIMEZONEID"]).IsDaylightSavingTime(dateTime);
                        }
                        else
                        {
                            ret = false;
                        }
                        break;
                    case 2: // 週を指定
                        int wk_start_mon = int.Parse(dic["STIMES_MON"]);
                        int wk_start_week = int.Parse(dic["STIMES_WEEK"]);
                        int wk_start_dotw = int.Parse(dic["STIMES_DOTW"]);
                        int wk_start_hour = int.Parse(dic["STIMES_HOUR"]);
                        // This is the same 12-hour to 24-hour conversion as in isDSTbyUTC, for
                        // example 11 PM → 23.
                        if (int.Parse(dic["STIMES_AMPM"]) == 1)
                        {
                            if (wk_start_hour != 12)
                            {
                                wk_start_hour += 12;
                            }
                        }
                        else
                        {
                            if (wk_start_hour == 12)
                            {
                                wk_start_hour = 0;
                            }
                        }

                        int wk_end_mon = int.Parse(dic["STIMEE_MON"]);
                        int wk_end_week = int.Parse(dic["STIMEE_WEEK"]);
                        int wk_end_dotw = int.Parse(dic["STIMEE_DOTW"]);
                        int wk_end_hour = int.Parse(dic["STIMEE_HOUR"]);
                        if (int.Parse(dic["STIMEE_AMPM"]) == 1)
                        {
                            if (wk_end_hour != 12)
                            {
                                wk_end_hour += 12;
                            }
                        }
                        else
                        {
                            if (wk_end_hour == 12)
                            {
                                wk_end_hour = 0;
                            }
                        }

                        // The rule times are compared directly with the camera-local argument,
                        // with no TIMEZONE shift.
                        DateTime wk_start_date = this.getSpecificDate(dateTime.Year, wk_start_mon, wk_start_dotw, wk_start_week, wk_start_hour);

                        int wk_year = dateTime.Year;
                        if (wk_start_mon > wk_end_mon)
                        {// サマータイム期間が年を跨ぐ場合は年足す
                            wk_year++;
                        }
                        DateTime wk_end_date = this.getSpecificDate(wk_year, wk_end_mon, wk_end_dotw, wk_end_week, wk_end_hour);

                        // Both bounds are exclusive, so the exact switch-over instants count as
                        // standard time.
                        if (wk_start_date < dateTime && dateTime < wk_end_date)
                        {
                            ret = true;
                        }

                        // サマータイム期間が年を跨ぐ場合は年扱いする
                        if (wk_start_mon > wk_end_mon)
                        {
                            // 前年用の時刻
                            DateTime wk_start_date2 = this.getSpecificDate((dateTime.Year - 1), wk_start_mon, wk_start_dotw, wk_start_week, wk_start_hour);
                            // 今年用の時刻
                            wk_year = dateTime.Year;
                            // For a period crossing New Year, the window from the previous year's
                            // start to this year's end is also tested. That way, a date early in
                            // the year is caught by the period that began the autumn before; for
                            // example, February 2016 under an October–March rule falls in October
                            // 2015 – March 2016.
                            wk_end_date = this.getSpecificDate(wk_year, wk_end_mon, wk_end_dotw, wk_end_week, wk_end_hour);
                            if (wk_start_date2 < dateTime && dateTime < wk_end_date)
                            {
                                ret = true;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Convert UTC time to camera-local time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="dic"></param>
        /// <returns>Camera's timezone</returns>
        private DateTime utcDTToCamLocalDT(DateTime dateTime, Dictionary<string, string> dic)
        {
            DateTime ret = dateTime;
            // Without the full set of rule keys, the value is returned unchanged.
            if (dic != null &&
                dic.ContainsKey("TIMEZONE") && dic.ContainsKey("STIME") &&
                dic.ContainsKey("STIMES_MON") && dic.ContainsKey("STIMES_WEEK") && dic.ContainsKey("STIMES_DOTW") &&
                dic.ContainsKey("STIMES_HOUR") && dic.ContainsKey("STIMES_AMPM") &&
                dic.ContainsKey("STIMEE_MON") && dic.ContainsKey("STIMEE_WEEK") && dic.ContainsKey("STIMEE_DOTW") &&
                dic.ContainsKey("STIMEE_HOUR") && dic.ContainsKey("STIMEE_AMPM"))
            {
                APLog.Print("CapabilityCamera", APLog.LogLevel.INFORM, "CameraHttpDownloadComponent.utcDTToCamLocalDT() : TIMEZONE = " + dic["TIMEZONE"]
                            + ", STIME = " + dic["STIME"]);
                // TIMEZONE is a minute offset and is added as it is, so 540 turns 00:00 into
                // 09:00. The summer-time test then receives this already shifted value, and a
                // positive answer adds one more hour.
                int tz = int.Parse(dic["TIMEZONE"]);
                // サマータイムの状態を見ずにタイムゾーン値を足す
                ret = ret.AddMinutes(tz);

                // サマータイム状態を見て時刻を変換する
                if (isDSTbyUTC(ret, dic))
                {
                    APLog.Print("CapabilityCamera", APLog.LogLevel.INFORM, "SDPlayComponent.GoToDate() : SUMMER TIME IN");
                    ret = ret.AddMinutes(60);
                }
            }
            return ret;
        }

        /// <summary>
        /// Calendar marks are not displayed.
        /// </summary>
        private void SetMarkAtDateTime()
        {
        }

        /// <summary>
        /// 年・月・日・時・分を入力する
        /// </summary>
        private void SetDisplayDateTimeNow()
        {
            // If the PC clock lies outside 2005-01-01 – 2034-12-31, the controls fall back to
            // 00:00 on 2005-01-01. That is the same window SearchStart_Click clamps to.
            DateTime startDate = new DateTime(2005, 1, 1, 0, 0, 0);
            DateTime endDate = new DateTime(2034, 12, 31, 23, 59, 59);
            if (System.DateTime.Now < startDate || System.DateTime.Now > endDate)
            {
                FromHourComboBox.SelectedIndex = 0;
                ToHourComboBox.SelectedIndex = 0;

                FromMinuteComboBox.SelectedIndex = 0;
                ToMinuteComboBox.SelectedIndex = 0;

                FromDatePicker.SelectedDate = new DateTime(2005, 1, 1);
                ToDatePicker.SelectedDate = new DateTime(2005, 1, 1);
                return;
            }

            // CR 0000573796
            {
                // SelectedIndex equals the hour or minute value because SetComboBox lists 0–23 and
                // 0–59 in order. These assignments replace the dates getRecordingSummery put into
                // the pickers with today's date.
                FromHourComboBox.SelectedIndex = System.DateTime.Now.Hour;
                ToHourComboBox.SelectedIndex = System.DateTime.Now.Hour;

                FromMinuteComboBox.SelectedIndex = System.DateTime.Now.Minute;
                ToMinuteComboBox.SelectedIndex = System.DateTime.Now.Minute;

                FromDatePicker.SelectedDate = System.DateTime.Now.Date;
                ToDatePicker.SelectedDate = System.DateTime.Now.Date;
            }
        }

        /// <summary>
        /// Search.
        /// </summary>
        private void SearchStart_Click(object sender, RoutedEventArgs e)
        {
            // Runs one search synchronously on the UI thread. It clears the grid, disables the
            // action and paging buttons, acquires the camera UID, rebuilds the bounds, converts
            // them to UTC and calls GetLogList. Paging buttons reach this method with _pageControl
            // already set, and the Loaded handler calls it for the first search; sender and e are
            // not read.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.btnSearchStart_Click()");

            this.DownloadButton.IsEnabled = false;          // Disable Download button
            this.SaveButton.IsEnabled = false;              // Disable Save button

            // Rows and row times are cleared first, so a search that fails or is refused leaves an
            // empty list.
            _logDispListInfo.Clear();                       //Initilize _logDispListInfo

            _sdlogfileList.Clear();

            // No data message
            MainAPResource.MF_DISP_LOGLIST_NUM.Replace("XXX", "0");

            // Disable Search button
            this.SearchBtn.IsEnabled = false;

            // Pressing the button to view next item will disable others
            this.BackButton.IsEnabled = false;
            this.BottomButton.IsEnabled = false;
            this.NextButton.IsEnabled = false;
            this.TopButton.IsEnabled = false;

            // Check timer execution and get uid
            bool check = this.checkTimerEnableAndGetUID();

            // Set search dates
            if (this.SetSearchDateTime())
            {
                // The camera is queried only when the UID was acquired. A failed acquisition has
                // already shown its message, and the else branch re-enables the buttons.
                if (check)
                {
                    // Operation log
                    OperationLogWriter.Write("OPE_LOG_SD_DOWNLOAD_ALARM_CHECK", _equipmentId, _cameraId, "OPE_LOG_FORMNAME_MAIN");

                    // Without setting data there is no time zone to apply. In that case the _tmp
                    // bounds keep the values of the previous search.
                    if (_dictSetData != null && _dictSetData.Count > 0)
                    {
                        // Clamp the search period to 2005-01-01 / 2034-12-31
                        DateTime storeStartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                        DateTime storeEndDateTime = new DateTime(2034, 12, 31, 23, 59, 59);
                        // For example, StartDateTime 2005-01-01 05:00 with TIMEZONE 540 and no
                        // summer time gives 2004-12-31 20:00 UTC, which the clamp below raises to
                        // 2005-01-01 00:00.
                        _tmpStartDateTime = camLocalDTToUtcDT(StartDateTime, _dictSetData);
                        _tmpLastDateTime  = camLocalDTToUtcDT(LastDateTime, _dictSetData);
                        if (_tmpStartDateTime < storeStartDateTime)
                        {
                            _tmpStartDateTime = storeStartDateTime;
                        }
                        if (_tmpLastDateTime > storeEndDateTime)
                        {
                            _tmpLastDateTime = storeEndDateTime;
                        }
                    }

                    // Get log list
                    this.GetLogList();
                }
                else
                {
                    //Enable the Searcg button
                    this.SearchBtn.IsEnabled = true;

                    // Button if camera is determined to be non-conforming
                    this.BackButton.IsEnabled = true;
                    this.BottomButton.IsEnabled = true;
                    this.NextButton.IsEnabled = true;
                    this.TopButton.IsEnabled = true;
                }
            }
            else
            {
                //Enable the Searcg button
                this.SearchBtn.IsEnabled = true;

                // Button if camera is determined to be non-conforming
                this.BackButton.IsEnabled = true;
                this.BottomButton.IsEnabled = true;
                this.NextButton.IsEnabled = true;
                this.TopButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Get log list.
        /// </summary>
        private void GetLogList()
        {
            // Calls wpdSDSearch_DoWork directly on the calling thread, so the UI is blocked until
            // the search and the display finish.
            wpdSDSearch_DoWork();
        }

        /// <summary>
        /// Convert camera-local time to UTC time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private DateTime camLocalDTToUtcDT(DateTime dateTime, Dictionary<string, string> dic)
        {
            // Inverse of utcDTToCamLocalDT. Here, the summer-time test is applied to the original
            // camera-local value rather than the shifted one.
            DateTime ret = dateTime;
            if (dic != null &&
                dic.ContainsKey("TIMEZONE") && dic.ContainsKey("STIME") &&
                dic.ContainsKey("STIMES_MON") && dic.ContainsKey("STIMES_WEEK") && dic.ContainsKey("STIMES_DOTW") &&
                dic.ContainsKey("STIMES_HOUR") && dic.ContainsKey("STIMES_AMPM") &&
                dic.ContainsKey("STIMEE_MON") && dic.ContainsKey("STIMEE_WEEK") && dic.ContainsKey("STIMEE_DOTW") &&
                dic.ContainsKey("STIMEE_HOUR") && dic.ContainsKey("STIMEE_AMPM"))
            {
                APLog.Print("CapabilityCamera", APLog.LogLevel.INFORM, "CameraHttpDownloadComponent.camLocalDTToUtcDT() : TIMEZONE = " + dic["TIMEZONE"]
                            + ", STIME = " + dic["STIME"]);
                // Subtracts TIMEZONE minutes, and subtracts one more hour if isDST reports summer
                // time. For example, 2015-07-01 10:00 with TIMEZONE 540 gives 01:00, or 00:00
                // during summer time.
                int tz = int.Parse(dic["TIMEZONE"]);
                // タイムゾーン値を足す
                ret = ret.AddMinutes((tz * -1));
                // サマータイムの状態を見て時刻を変換する
                if (isDST(dateTime, dic))
                {
                    APLog.Print("CapabilityCamera", APLog.LogLevel.INFORM, "SDPlayComponent.GoToDate() : SUMMER TIME IN");
                    ret = ret.AddMinutes(-60);
                }
            }
            return ret;
        }

        /// <summary>
        /// Set search date time boundary
        /// </summary>
        /// <returns></returns>
        private bool SetSearchDateTime()
        {
            // The bounds start from the summary range. An unticked From or To therefore means from
            // the first or to the last recording the camera reported.
            StartDateTime = _sumStartDateTime;
            LastDateTime = _sumLastDateTime;

            // From
            if (this.FromCheckBox.IsChecked == true)
            {
                // SelectedDate.Value throws when the picker is empty;
                // DatePicker_SelectedDateChanged refills a cleared picker with today. Hour and
                // minute come from the Value column of the combo boxes, parsed with the invariant
                // culture, so 2015-03-09 with 14 and 5 gives 2015-03-09 14:05.
                StartDateTime = this.FromDatePicker.SelectedDate.Value.Date;
                StartDateTime = StartDateTime.AddHours(double.Parse(FromHourComboBox.SelectedValue.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                StartDateTime = StartDateTime.AddMinutes(double.Parse(FromMinuteComboBox.SelectedValue.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
            }

            // To
            if (this.ToCheckBox.IsChecked == true)
            {
                LastDateTime = this.ToDatePicker.SelectedDate.Value.Date;
                LastDateTime = LastDateTime.AddHours(double.Parse(ToHourComboBox.SelectedValue.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
                LastDateTime = LastDateTime.AddMinutes(double.Parse(ToMinuteComboBox.SelectedValue.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
            }

            // When FROM and TO are the same, search all logs
            if (StartDateTime == LastDateTime)
            {
                // Equal bounds, such as From and To both set to 14:05 on the same day, are widened
                // to the full 2005-01-01 – 2034-12-31 window instead of searching an empty span.
                StartDateTime = new DateTime(2005, 1, 1, 0, 0, 0);
                LastDateTime = new DateTime(2034, 12, 31, 23, 59, 59);
            }

            return true;
        }

        /// <summary>
        /// Log list retrieval.
        /// </summary>
        private void wpdSDSearch_DoWork()
        {
            // Get log list
            this.GetFirstLogList();

            // Enable Save button
            if (this.dgvAlarm.Items.Count > 0)
            {
                // Save is enabled only when the grid has rows. Download stays disabled until
                // Checked_Click or the select-all box finds a ticked row.
                this.SaveButton.IsEnabled = true;
            }

            // Enable Search button
            this.SearchBtn.IsEnabled = true;

            // Enable Top  button
            this.BackButton.IsEnabled = true;
            // Search and the paging buttons come back on after the search, whether it succeeded or
            // not.
            this.BottomButton.IsEnabled = true;
            this.NextButton.IsEnabled = true;
            this.TopButton.IsEnabled = true;
        }

        /// <summary>
        /// Get log list.
        /// </summary>
        public void GetLogFileList()
        {
            // Alternative listing path through _downLoadComponent. It fetches alarm logs (argument
            // 0) and/or local logs (argument 1) according to the checkboxes, keeps entries inside
            // StartDateTime–LastDateTime, drops consecutive repeats of the same date text and
            // shows them through DispFileList.
            int ret = 0;

            // Both lists are emptied first, so a failed fetch does not show rows from the previous
            // call.
            this.fFtpFileList.Clear();
            this.fFileList.Clear();

            string strDateTime = "";

            // When both boxes are ticked, both fetches run. ret becomes −1 only when both fail, so
            // a single failure still leads to a display.
            if (this.chkAlarmLog.IsChecked == true && this.chkManualLog.IsChecked == true)
            {
                int retAlarm = 0;   //アラームログ取得
                int retManual = 0;   //ローカルログ取得

                //アラームログ取得(Get log list)
                retAlarm = this._downLoadComponent.GetLogFileList(0, ref fFtpFileList);

                // Remove duplicates from list after retrieving log list
                foreach (FoFtpFileListInfoDisp wkLogList in fFtpFileList)
                {
                    if (wkLogList.cAlarmDate != strDateTime)
                    {
                        this.fFileList.Add(wkLogList);
                        strDateTime = wkLogList.cAlarmDate;
                    }
                }

                //ローカルログ取得(Get local log)
                fFileList.Clear();
                retManual = this._downLoadComponent.GetLogFileList(1, ref fFtpFileList);

                // A non-zero return value from either fetch counts as a failure for that log type.
                if (retAlarm != 0 && retManual != 0)
                {
                    //どちらもエラー
                    ret = -1;
                }
                else
                {
                    ret = 0;
                }

                //全ログtypeセット
                _lastSearchType = (int)SD_LOG_SEARCH_TYPE.ALL_LOG;
            }
            else if (this.chkAlarmLog.IsChecked == true)    // ALARM log only
            {
                //アラームログ取得(Get log list)
                ret = this._downLoadComponent.GetLogFileList(0,
                    ref fFtpFileList);

                //アラームログtypeセット
                _lastSearchType = (int)SD_LOG_SEARCH_TYPE.ALARM_LOG;
            }
            else if (this.chkManualLog.IsChecked == true)   // MANUAL log only
            {
                //ローカルログ取得(Get local log)
                ret = this._downLoadComponent.GetLogFileList(1,
                    ref fFtpFileList);

                //ローカルログtyepセット
                _lastSearchType = (int)SD_LOG_SEARCH_TYPE.MANUAL_LOG;
            }

            //log list must be unique
            foreach (FoFtpFileListInfoDisp CgiLog in fFtpFileList)
            {
                FoFtpFileListInfoDisp logInfo = CgiLog;

                // Entries whose date cannot be parsed are kept. Entries with a parsable date must
                // lie inside StartDateTime–LastDateTime, bounds included.
                DateTime endDateTime;
                // log timing end 
                if (!DateTime.TryParse(CgiLog.cAlarmDate, out endDateTime) || (endDateTime >= StartDateTime && endDateTime <= LastDateTime))
                {
                    // Only consecutive repeats are dropped, because strDateTime holds just the
                    // last kept date. Dates A, A, B, A therefore keep A, B, A.
                    if (CgiLog.cAlarmDate != strDateTime)
                    {
                        strDateTime = CgiLog.cAlarmDate;

                        // The setting data is fetched here only if it is still missing, for
                        // example after a failed summary read cleared it.
                        if (_dictSetData == null || _dictSetData.Count == 0)
                        {
                            int errCode = 0;
                            this._httpDownLoadComponent.GetSetData(ref _dictSetData, out errCode);
                        }

                        // Convert endDateTime to camera's local time
                        if (_dictSetData != null && _dictSetData.Count > 0)
                        {
                            // The date is rewritten with the registry date and time formats, so
                            // these rows match the ones formatted by GetFirstLogList.
                            AsDateTime adt = new AsDateTime(endDateTime, 0, false);
                            AsDateFormatter formatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);
                            logInfo.cAlarmDate = formatter.FormatDateTime(adt);
                        }

                        this.fFileList.Add(logInfo);
                    }
                }
            }

            //アラームログ取得
            if (ret == 0)
            {
                //Clearing logs before they are displayed on the list
                this._logDispListInfo.Clear();

                //検索結果がnullでない場合
                if (fFileList.Count > 0)
                {
                    // Getting log list sd memory card results, This is the part that displays the list.
                    this.DispFileList(0);
                }
                else
                {
                    // Nothing matched, so the rows are cleared and the grid is refreshed to show
                    // an empty list.
                    _sdlogfileList.Clear();
                    dgvAlarm.Items.Refresh();
                }
            }
        }

        /// <summary>
        ///  Display search results in list.
        /// </summary>
        /// <param name="dir"></param>
        private void DispFileList(int dir)
        {
            // Rebuilds the visible rows from fFileList; dir is not read. At most 30 entries are
            // shown, always taken from the start of fFileList, so paging depends on the camera
            // returning a different page rather than on an offset here.
            try
            {
                if (this.fFileList.Count == 0)
                {
                    return;
                }

                // The three lists are cleared together. Row i of _sdlogfileList and entry i of
                // _logAllListInfo always describe the same recording; _logDispListInfo holds only
                // distinct times.
                _sdlogfileList.Clear();
                _logDispListInfo.Clear();
                _logAllListInfo.Clear();

                int j = 0;
                int i = 0;

                // i and j advance together, so the only limit is 30 rows or the end of fFileList,
                // whichever comes first.
                for (i = 0, j = 0; i < this.fFileList.Count && j < 30; i++, j++)
                {
                    LogListInfo logInfo = new LogListInfo();

                    logInfo.FileName = this.fFileList[i].cFilePath;
                    logInfo.AlarmDate = this.fFileList[i].cAlarmDate;
                    logInfo.RecStartDate = this.fFileList[i].cCreateTD;
                    logInfo.RecEndDate = this.fFileList[i].cLastWriteTD;
                    logInfo.SendCGIAlarmType = this.fFileList[i].cSendCGIAlarmtype;
                    logInfo.RecTime = this.fFileList[i].cRecTime;
                    logInfo.sdDevice = this.fFileList[i].sdDevice;

                    // The numeric event type set by GetFirstLogList picks the label. The
                    // user-defined case shows the raw identifier from ivmdUserDeined, and any
                    // value without a case is shown as 'unknown'.
                    switch (this.fFileList[i].lEventType)
                    {
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_RETAIN:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE0;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_START:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE1;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_END:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE2;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE3;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_MANUALCAPTURE:      //add for shortcut
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE5;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_AUTOCAPTURE:        //add for M2D-ATC_NW
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE6;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_NETWARNING:                 //add for M2D-ADJ_Security
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE10;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_1:              //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE11;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_2:              //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE12;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_3:              //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE13;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_4:              //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE14;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_5:              //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE15;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_1:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE16;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_2:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE17;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_3:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE18;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_4:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE19;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_5:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE20;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_6:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE21;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_7:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE22;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_8:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE23;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_9:     //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE24;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_10:    //add for M2D-ADJ_Face
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE25;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_USERDEFINED:        //AS
                            // For user-defined detections the label is the identifier string
                            // itself, not a resource text.
                            logInfo.EventType = this.fFileList[i].ivmdUserDeined;
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_ATTRACK:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE27;     // At-a-glance
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_IMPACT:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE28;     // IMPACT
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_CASING:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE29;     // CASING
                            break;
                        case (int)EVENT_STATE_TYPE.EVENT_STATE_INSTALL:
                            logInfo.EventType = this.MF_DISP_LOGLIST_EVENT_TYPE30;     // INSTALL
                            break;
                        default:
                            logInfo.EventType = "unknown";      // Added for CR0000540400
                            break;
                    }

                    // Adding to _logAllListInfo and to _sdlogfileList in the same step keeps the
                    // grid and the detail list aligned by index.
                    _logAllListInfo.Add(logInfo);
                    //Log added event until camera local time
                    _sdlogfileList.Add(new sdlogfile
                    {
                        check = false,
                        TimeDate = logInfo.AlarmDate,
                        Duration = logInfo.RecTime,
                        Event = logInfo.EventType
                    });

                    // Date of the log
                    var date = logInfo.AlarmDate;
                    var isTime = false;
                    // A '*' in the displayed time marks summer time. It is removed before parsing
                    // and remembered in isTime.
                    if (date.Contains("*"))
                    {
                        date = date.Replace("*", "");
                        isTime = true;
                    }

                    DateTime cellDatetime;

                    // If the text cannot be parsed, the row stays in the grid but no time is added
                    // to _logDispListInfo.
                    if (DateTime.TryParse(date, out cellDatetime))
                    {
                        //Record-displayed log information
                        if (_dictSetData != null && _dictSetData.Count > 0)
                        {
                            // Convert display from UTC time to camera local time
                            int tz = int.Parse(_dictSetData["TIMEZONE"]);
                            // This is the same arithmetic as the row click, without the pre-alarm
                            // step. For example, '2015/03/09 *14:25:30' with TIMEZONE 540 becomes
                            // 05:25:30, then 04:25:30 because of the '*'.
                            cellDatetime = cellDatetime.AddMinutes(tz * -1);    // マイナス値がタイムゾーンなので逆算
                        }
                        if (isTime)
                        {
                            // The '*' hour is subtracted even without setting data, because this
                            // step sits outside the TIMEZONE block.
                            cellDatetime = cellDatetime.AddMinutes(-60);
                        }

                        // Not duplicated, isn't empty
                        if (!_logDispListInfo.Contains(cellDatetime) && !string.IsNullOrEmpty(logInfo.AlarmDate))
                        {
                            // Contains scans a list that holds at most 30 times. Rows with an
                            // empty alarm text never add a time.
                            _logDispListInfo.Add(cellDatetime);

                            APLog.Print("SDLogListDispPortalCGIForm", APLog.LogLevel.INFORM, "DispFileList() アラームログ " + logInfo.AlarmDate);
                        }
                    }
                }
            }
            catch
            {
                // Any exception stops the filling. Rows added so far stay, and the finally block
                // still refreshes the grid.
                APLog.Print("SDLogListDispPortalCGIForm", APLog.LogLevel.INFORM, "DispFileList() Error");
            }
            finally
            {
                // The refresh makes the grid re-read its rows, including the check values changed
                // elsewhere.
                dgvAlarm.Items.Refresh();
            }
        }

        /// <summary>
        /// Convert a CGI date string (yyMMddHHmmss) to a UTC DateTime
        /// </summary>
        /// <param name="cgiDate"></param>
        /// <returns></returns>
        private DateTime CGIDateToDateTime(string cgiDate)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            int hh = 0;
            int mm = 0;
            int ss = 0;

            try
            {
                // Expects at least 12 characters in yyMMddHHmmss form, with the two-digit year
                // counted from 2000, so '150309142530' gives 2015-03-09 14:25:30 UTC. Characters
                // after the twelfth are ignored. Null or shorter input, or any parse or range
                // error, returns default(DateTime), which is 0001-01-01 00:00:00.
                if (cgiDate != null && cgiDate.Length >= 12)
                {
                    year += (int.Parse(cgiDate.Substring(0, 2)) + 2000);
                    month = int.Parse(cgiDate.Substring(2, 2));
                    day = int.Parse(cgiDate.Substring(4, 2));
                    hh = int.Parse(cgiDate.Substring(6, 2));
                    mm = int.Parse(cgiDate.Substring(8, 2));
                    ss = int.Parse(cgiDate.Substring(10, 2));

                    return (new DateTime(year, month, day, hh, mm, ss, DateTimeKind.Utc));
                }
                else
                {
                    return default(DateTime);
                }
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Convert DateTime to a CGI date string
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string DateTimeToCGIDate(DateTime dt)
        {
            // Builds yyyyMMddTHHmmss.ffZ, with the hundredths taken as Millisecond / 10. For
            // example, 2015-03-09 14:25:30.456 gives '20150309T142530.45Z'. The value is formatted
            // as it is, with no UTC conversion here.
            return (dt.Year.ToString("D4") + dt.Month.ToString("D2") + dt.Day.ToString("D2")
                + "T" + dt.Hour.ToString("D2") + dt.Minute.ToString("D2") + dt.Second.ToString("D2")
                + "." + (dt.Millisecond / 10).ToString("D2") + "Z");
        }

        /// <summary>
        /// Convert a CGI date string to the display string ("*" marks summer time)
        /// </summary>
        /// <param name="cgiDate"></param>
        /// <returns></returns>
        private string CGIDateToDispDate(string cgiDate, string cgiDst)
        {
            string str = "";

            try
            {
                // Only input of exactly 12 characters is accepted. Anything else, or any parse or
                // range error, returns an empty string.
                if (cgiDate != null && cgiDate.Length == 12)
                {
                    DateTime dt;
                    int year = 0;
                    int month = 0;
                    int day = 0;
                    int hh = 0;
                    int mm = 0;
                    int ss = 0;

                    year += int.Parse(cgiDate.Substring(0, 2));
                    month = int.Parse(cgiDate.Substring(2, 2));
                    day = int.Parse(cgiDate.Substring(4, 2));
                    hh = int.Parse(cgiDate.Substring(6, 2));
                    mm = int.Parse(cgiDate.Substring(8, 2));
                    ss = int.Parse(cgiDate.Substring(10, 2));

                    dt = new DateTime(year, month, day, hh, mm, ss, DateTimeKind.Utc);

                    // adjust datetime"*" based on actual corresponding summer time of camera.
                    if (!string.IsNullOrEmpty(cgiDst) && cgiDst == "ON")
                    {
                        // When the DST flag is 'ON', a literal '*' is placed before the hour; the
                        // backslash escapes it in the custom format, giving text like '15/03/09
                        // *14:25:30'. Later code strips this '*' before parsing and treats it as
                        // one extra hour.
                        str = new AsDateTime(dt, 0, true).LocalTime.ToString("yy/MM/dd \\*HH:mm:ss");
                    }
                    else
                    {
                        str = new AsDateTime(dt, 0, false).LocalTime.ToString("yy/MM/dd HH:mm:ss");
                    }
                }
            }
            catch (Exception)
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// Datetime of row clicked in download log list.
        /// Note Triggered from left mouse button up.
        /// </summary>
        private void dgvAlarm_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Turns the clicked row's displayed time back into the camera's base time and passes
            // it to SdControl.EdgeRecording, with the stream number taken from the radio buttons.
            // A click with no selected row does nothing.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.dgvLog_CellClick()");

            int tz = 0;

            // SelectedItem is null when no row is selected; the null check below covers that case.
            sdlogfile row = (sdlogfile)dgvAlarm.SelectedItem;

            if (row != null)
            {
                var date = row.TimeDate;
                var isTime = false;
                if (date.Contains("*"))
                {
                    date = date.Replace("*", "");
                    isTime = true;
                }

                DateTime cellDatetime;
                // A row whose text cannot be parsed is only logged, and nothing is sent to
                // SdControl.
                if (DateTime.TryParse(date, out cellDatetime))
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.dgvLog_CellClick() Success CellTime = " + date.ToString() + ", DateTime = " + cellDatetime.ToString());

                    if (_dictSetData != null && _dictSetData.Count > 0)
                    {
                        // For example, '2015/03/09 *14:25:30' with TIMEZONE 540 and PREALM_TIME 3
                        // becomes 05:25:30, then 04:25:30 because of the '*', then 04:25:27 after
                        // the pre-alarm seconds are subtracted.
                        tz = int.Parse(_dictSetData["TIMEZONE"]);
                        cellDatetime = cellDatetime.AddMinutes(tz * -1);    // Reverse calculate because the minus value is the time zone

                        if (isTime == true)
                        {
                            cellDatetime = cellDatetime.AddMinutes(-60);
                        }

                        // Choose the pre-alarm time that fits the logging time.
                        // Jump 5 seconds when the video length is 5 seconds and 0 seconds.
                        if (row.Event != "MN/SC")
                        {
                            int iPreAlarmTime = 0;

                            // When SDREC264_SIZE1 is present and equal to 0, DEF_PREALM_TIME (5
                            // seconds) is used instead of PREALM_TIME.
                            if (_dictSetData.ContainsKey("SDREC264_SIZE1") && int.Parse(_dictSetData["SDREC264_SIZE1"]) == 0)
                            {
                                iPreAlarmTime = DEF_PREALM_TIME;
                            }
                            else 
                            {
                                iPreAlarmTime = int.Parse(_dictSetData["PREALM_TIME"]);
                            }

                            cellDatetime = cellDatetime.AddSeconds(-iPreAlarmTime);
                        }
                    }

                    // tz stays 0 when there is no setting data, so the time is then passed on
                    // without a shift.
                    AsDateTime asDateTime = new AsDateTime(cellDatetime, tz, false);

                    // Stream selected by the radio buttons
                    if (rbtnStream2.IsChecked == true)
                    {
                        // Stream 2 is sent as 2 and otherwise 1. _logDispListInfo goes along as
                        // the list of all visible row times.
                        _sdcontrol.EdgeRecording(_imageInfo, asDateTime, SdSearchStatus.DOWNLOAD, _logDispListInfo, 2, 1);
                    }
                    else
                    {
                        _sdcontrol.EdgeRecording(_imageInfo, asDateTime, SdSearchStatus.DOWNLOAD, _logDispListInfo, 1, 1);
                    }
                }
                else
                {
                    APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.dgvLog_CellClick() Failed CellTime = " + date.ToString());
                }
            }
        }

        /// <summary>
        ///  Window closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MetroWindow_Closed(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Download button(SD download)
        /// </summary>
        private void DownloadButton_Click(object sender, RoutedEventArgs e)
        {
            int ret = 0;

            // Hands the grid, the row details in _logAllListInfo, the slot mode, the image and the
            // channel of the last new search to the shared download control.
            ret = _downloadCommonControl.NewSDDownloadProcess(this.dgvAlarm, _logAllListInfo, _sdslot_mode, _imageInfo, this.prevChannel);

            // ret=0 : OK, 
            //       : Not Exist Checked
            //       : Not 1File Checked
            //       : Exist Check is Unknow(Not Supported)
            if (ret == 2)
            {
                // Return values 2 and 3 each show an information box. Any other value shows
                // nothing here.
                System.Windows.MessageBox.Show(MainAPResource.SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0001,
                    MainAPResource.SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0002,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
            else if (ret == 3)
            {
                System.Windows.MessageBox.Show(MainAPResource.SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0003,
                    MainAPResource.SD_LOG_DISPLAY_PORTAL_CGI_WINDOW_0002,
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Save button(Log save)
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Loops so that declining the overwrite prompt reopens the folder browser. Cancelling
            // the browser ends the loop, and the folder of a successful save becomes the starting
            // folder next time.
            bool loop = true;

            while (loop)
            {
                // Get the save destination
                System.Windows.Forms.FolderBrowserDialog folderDlg = new Forms.FolderBrowserDialog();
                folderDlg.Description = MainAPResource.MF_ETC_FTPDOWNLOAD_FOLDER;
                folderDlg.SelectedPath = _downloadSelectedPath;

                if (folderDlg.ShowDialog() == Forms.DialogResult.OK)
                {
                    // get save directory path.
                    Collection<string> strErrFileList = new Collection<string>();

                    string strFileName = string.Empty;

                    //検索結果により出力ファイル名を設定
                    switch (this._lastSearchType)
                    {
                        // The file name follows the kind of the last search, so an alarm-only
                        // search saves m_alarm.csv. A type without a case leaves the name empty.
                        case (int)SD_LOG_SEARCH_TYPE.ALL_LOG:
                            strFileName = "m_alllog.csv";
                            break;
                        case (int)SD_LOG_SEARCH_TYPE.ALARM_LOG:
                            strFileName = "m_alarm.csv";
                            break;
                        case (int)SD_LOG_SEARCH_TYPE.MANUAL_LOG:
                            strFileName = "m_local.csv";
                            break;
                    }

                    strErrFileList.Add(strFileName);

                    // Check if the saved file exists in the directory
                    int ret = 0;
                    // Per the branches below, 1 means the file already exists and −1 that the
                    // folder cannot be written; any other value saves straight away.
                    ret = this._downLoadComponent.CheckFileNameINFolder(strErrFileList, folderDlg.SelectedPath);
                    if (ret == 1)
                    {
                        // Display a overwrite confirmation dialog
                        if (MessageBox.Show(MainAPResource.MF_MSG_DOWNLOAD_REPETITION_ERR,
                            MainAPResource.CID_MSG_REG_TITLE,
                            MessageBoxButton.OKCancel,
                            MessageBoxImage.Question,
                            MessageBoxResult.Cancel, MessageBoxOptions.None) == MessageBoxResult.OK)
                        {
                            // Confirmed overwrite: the file is written, and this folder becomes
                            // the default for the next save.
                            this.StartFtpLogFileSave(strFileName, folderDlg.SelectedPath);
                            _downloadSelectedPath = folderDlg.SelectedPath;
                            return;
                        }
                    }
                    else if (ret == -1)
                    {
                        // Not write to write-protected media
                        MessageBox.Show(MainAPResource.BURN_FAILES,
                        MainAPResource.CID_MSG_REG_TITLE,
                        MessageBoxButton.OK,
                        MessageBoxImage.Error,
                        MessageBoxResult.No, MessageBoxOptions.None);
                        return;
                    }
                    else
                    {
                        // No file
                        this.StartFtpLogFileSave(strFileName, folderDlg.SelectedPath);

                        _downloadSelectedPath = folderDlg.SelectedPath;
                        return;
                    }
                }
                else
                {
                    loop = false;
                }

                // Reached only after a declined overwrite. The dialog is disposed before the loop
                // shows a new one.
                folderDlg.Dispose();
                folderDlg = null;
            }
        }

        /// <summary>
        ///Save log file
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="path"></param>
        private void StartFtpLogFileSave(string strFileName, string path)
        {
            //Save log file
            OperationLogWriter.Write("OPE_LOG_SD_DOWNLOAD_SAVE_LOG", _equipmentId, _cameraId, "OPE_LOG_FORMNAME_MAIN");

            // The CSV is written in Shift_JIS encoding.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

            StreamWriter streamWriter = null;
            try
            {
                // The second argument false makes StreamWriter overwrite an existing file instead
                // of appending to it.
                streamWriter = new StreamWriter(path + "\\" + strFileName, false, enc);

                // Column 0 is skipped. With 4 columns, headers 1–3 are written and commas follow
                // only 1 and 2, because a comma is written only while i is below cnt − 1.
                int cnt = dgvAlarm.Columns.Count;
                int len = cnt - 1;

                //ヘッダの書き込みはヘッダカラムを飛ばして行う
                for (int i = 1; i < cnt; i++)
                {
                    // Each header column after the first is cast to DataGridTextColumn; any other
                    // column type throws into the catch below.
                    String field = ((DataGridTextColumn)dgvAlarm.Columns[i]).Header.ToString();

                    // Quote the field if needed
                    if (field.IndexOf('"') > -1 ||
                        field.IndexOf(',') > -1 ||
                        field.IndexOf('\r') > -1 ||
                        field.IndexOf('\n') > -1 ||
                        field.StartsWith(" ") ||
                        field.StartsWith("\t") ||
                        field.EndsWith(" ") ||
                        field.EndsWith("\t"))
                    {
                        // Quoting follows common CSV practice: inner quotes are doubled and the
                        // field is wrapped, so a"b becomes "a""b".
                        if (field.IndexOf('"') > -1)
                        {
                            field = field.Replace("\"", "\"\"");
                        }
                        field = "\"" + field + "\"";
                    }

                    streamWriter.Write(field);
                    if (len > i)
                    {
                        streamWriter.Write(',');
                    }
                }
                streamWriter.Write("\r\n");

                // Output rows
                foreach (sdlogfile item in dgvAlarm.Items)
                {
                    // 書きdate
                    Write(item.TimeDate, streamWriter);
                    // Rows come from dgvAlarm.Items, the up to 30 rows currently shown. Each line
                    // has time, duration and event in that order and ends with CRLF.
                    streamWriter.Write(',');
                    Write(item.Duration, streamWriter);
                    streamWriter.Write(',');
                    Write(item.Event, streamWriter);

                    streamWriter.Write("\r\n");
                }

                streamWriter.Close();
            }
            catch (Exception ex)
            {
                // On failure the writer is closed so the partly written file is released, then the
                // save-failed box is shown.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }

                APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.StartFtpLogFileSave() ：" + ex.Message);
                MessageBox.Show(MainAPResource.BURN_FAILES,
                    MainAPResource.CID_MSG_REG_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error,
                    MessageBoxResult.No, MessageBoxOptions.None);
            }
        }

        /// <summary>
        /// Writes one CSV field. It quotes the field when it holds a quote, comma, CR or LF, or
        /// starts or ends with a space or tab, and doubles any inner quotes, so x, y is written as
        /// "x, y".
        /// </summary>
        private void Write(string field, StreamWriter streamWriter)
        {
            if (field.IndexOf('"') > -1 ||
                        field.IndexOf(',') > -1 ||
                        field.IndexOf('\r') > -1 ||
                        field.IndexOf('\n') > -1 ||
                        field.StartsWith(" ") ||
                        field.StartsWith("\t") ||
                        field.EndsWith(" ") ||
                        field.EndsWith("\t"))
            {
                if (field.IndexOf('"') > -1)
                {
                    field = field.Replace("\"", "\"\"");
                }
                field = "\"" + field + "\"";
            }

            streamWriter.Write(field);
        }

        /// <summary>
        /// clock Set up label.
        /// </summary>
        private void SetComboBox()
        {
            // 
            // FromHourComboBox
            //

            DataTable fromHourDataTable = new DataTable();
            // Each list is a DataTable with Text and Value columns. SelectedValuePath points at
            // Value, which SetSearchDateTime parses back into a number.
            fromHourDataTable.Columns.Add("Text", typeof(string));
            fromHourDataTable.Columns.Add("Value", typeof(int));

            // Hours 0–23 are added in order, so a row's index equals its value.
            for (int i = 0; i < 24; i++)
            {
                fromHourDataTable.Rows.Add(i.ToString(), i);
            }

            FromHourComboBox.DisplayMemberPath = "Text";
            FromHourComboBox.SelectedValuePath = "Value";
            FromHourComboBox.ItemsSource = fromHourDataTable.DefaultView;
            // The initial selection is the current hour; SetDisplayDateTimeNow sets it again on
            // load.
            FromHourComboBox.SelectedIndex = DateTime.Now.Hour;

            // 
            // FromMinuteComboBox
            //

            DataTable fromMinuteDataTable = new DataTable();
            fromMinuteDataTable.Columns.Add("Text", typeof(string));
            fromMinuteDataTable.Columns.Add("Value", typeof(int));

            // Minutes 0–59 are added in order, again so that index equals value.
            for (int i = 0; i < 60; i++)
            {
                fromMinuteDataTable.Rows.Add(i.ToString(), i);
            }

            FromMinuteComboBox.DisplayMemberPath = "Text";
            FromMinuteComboBox.SelectedValuePath = "Value";
            FromMinuteComboBox.ItemsSource = fromMinuteDataTable.DefaultView;
            FromMinuteComboBox.SelectedIndex = DateTime.Now.Minute;

            // 
            // ToHourComboBox
            //

            DataTable toHourDataTable = new DataTable();
            toHourDataTable.Columns.Add("Text", typeof(string));
            toHourDataTable.Columns.Add("Value", typeof(int));

            for (int i = 0; i < 24; i++)
            {
                toHourDataTable.Rows.Add(i.ToString(), i);
            }

            ToHourComboBox.DisplayMemberPath = "Text";
            ToHourComboBox.SelectedValuePath = "Value";
            ToHourComboBox.ItemsSource = toHourDataTable.DefaultView;
            // The To lists are built the same way, so From and To start at the same hour and
            // minute.
            ToHourComboBox.SelectedIndex = DateTime.Now.Hour;

            // 
            // ToMinuteComboBox
            //

            DataTable toMinuteDataTable = new DataTable();
            toMinuteDataTable.Columns.Add("Text", typeof(string));
            toMinuteDataTable.Columns.Add("Value", typeof(int));

            for (int i = 0; i < 60; i++)
            {
                toMinuteDataTable.Rows.Add(i.ToString(), i);
            }

            ToMinuteComboBox.DisplayMemberPath = "Text";
            ToMinuteComboBox.SelectedValuePath = "Value";
            ToMinuteComboBox.ItemsSource = toMinuteDataTable.DefaultView;
            ToMinuteComboBox.SelectedIndex = DateTime.Now.Minute;
        }

        /// <summary>
        /// Switch between stream and display results.
        /// </summary>
        private void rbtnStream1_Checked(object sender, RoutedEventArgs e)
        {
            // Switching streams reloads the setting data and the summary range for that stream.
            // The result is ignored, so no new search starts.
            getRecordingSummery(false);
        }

        /// <summary>
        /// Switch between stream and display results.
        /// </summary>
        private void rbtnStream2_Checked(object sender, RoutedEventArgs e)
        {
            // Stream 2 reloads the summary with stream2 set to true.
            getRecordingSummery(true);
        }

        /// <summary>
        /// 'Go to top' button. Click = go to top of log list index + query.
        /// </summary>
        private void TopButton_Click(object sender, RoutedEventArgs e)
        {
            // Top, Back, Next and Bottom only set _pageControl and rerun the search.
            // GetFirstLogList then reuses the stored prev* parameters with the page word first,
            // prev, next or last.
            this._pageControl = (int)SD_PAGE_CONTROL.TOP;

            SearchStart_Click(null, null);
        }

        /// <summary>
        /// 'Previous' button. Click = go to previous page of the log list + query.
        /// </summary>
        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            this._pageControl = (int)SD_PAGE_CONTROL.PAGE_BACK;

            SearchStart_Click(null, null);
        }

        /// <summary>
        /// 'Next' button. Click = go to next page of the log list + query.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            this._pageControl = (int)SD_PAGE_CONTROL.PAGE_NEXT;

            SearchStart_Click(null, null);
        }

        /// <summary>
        /// 'Go to bottom' button. Click = go to bottom of log list index + query.
        /// </summary>
        private void BottomButton_Click(object sender, RoutedEventArgs e)
        {
            this._pageControl = (int)SD_PAGE_CONTROL.BOTTOM;

            SearchStart_Click(null, null);
        }

        /// <summary>
        /// Check if SD2 implemented.
        /// </summary>
        /// <returns></returns>
        private bool checkSD2Slot()
        {
            // Same first-camera check as checkSDStream2, run against the SD2-slot capability. It
            // returns false when the camera info command or the camera list cannot be read.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.checkSD2Slot()");

            CommandInfo commandInfo;
            bool bRet = false;
            string dispModelName = "";
            string version = "";

            // Get CameraInfo
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                System.Collections.ObjectModel.Collection<CameraModel> cameraInfo = new System.Collections.ObjectModel.Collection<CameraModel>();
                // Get Camera Info
                int ret = ASDBRemoteObjectWrapper.GetCameraList(this._equipmentId, ref cameraInfo);
                if (ret == (int)ConstantManager.ReturnValue.NORMAL)
                {
                    // The loop stops after the first camera whatever its capability, so a second
                    // camera never changes the answer.
                    foreach (CameraModel cam in cameraInfo)
                    {
                        dispModelName = cam.DispCatalogName;
                        version = cam.VersionNo;

                        // SD2拡張を搭載しているか？
                        if (!CapabilityInfoCommon.CheckSD2Slot(dispModelName, version))
                        {
                            break;
                        }

                        bRet = true;
                        break;
                    }
                }
            }

            if (!bRet)
            {
                APLog.Print("MainForm", APLog.LogLevel.INFORM, "checkSD2Slot() Not SD2Slot. " + dispModelName + ", Version = " + version);
            }

            return bRet;
        }

        /// <summary>
        /// Check if timer is enabled and get uid
        /// </summary>
        /// <returns></returns>
        private bool checkTimerEnableAndGetUID()
        {
            // Acquires the camera UID through setCameraUID, using the shared AsmMutex name. It
            // returns that result after showing a message for each failure code; a success without
            // a working file, or with the monitor already running, starts no thread.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.checkTimerEnableAndGetUID()");

            bool bWorkingFile = false;
            int errCode;

            bool bRet = this._httpDownLoadComponent.setCameraUID(AsmMutex.Mutex, AsmMutex.MemName, ref bWorkingFile, out errCode);

            if (bRet)
            {
                // The thread starts only if none is alive, so repeated searches share one monitor.
                // IsBackground keeps it from holding the process open.
                if (bWorkingFile == true && (_checkTimerThread == null || !_checkTimerThread.IsAlive))
                {
                    // camera monitor thread start
                    _checkTimerThread = new Thread
                    (
                        new ThreadStart(CheckTimerThread_Tick)
                    );
                    _checkTimerThread.IsBackground = true;
                    _checkTimerThread.Start();

                    return bRet;
                }
            }
            else
            {
                // Each certificate or connection error code has its own message. Any other failure
                // shows the generic UID error, and every failure path returns false.
                if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_MISSING))
                {
                    // CID_MSG_GET_TD_FAIL
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.No,
                    MessageBoxOptions.None);

                    return bRet;
                }
                else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_EXPIRED))
                {
                    // CID_MSG_GET_TD_FAIL
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_EXPIRED_DATE,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.No,
                    MessageBoxOptions.None);

                    return bRet;
                }
                else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_COMMON_NAME_MISSTMATCH))
                {
                    // CID_MSG_GET_TD_FAIL
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_NAME_MISMATCH,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.No,
                    MessageBoxOptions.None);

                    return bRet;
                }
                else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.E_CONNECTION_FAILURE))
                {
                    // CID_MSG_GET_TD_FAIL
                    // Failed to verify server certificate
                    System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_CERTIFICATE_CONNECTION_REFUSED,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.No,
                    MessageBoxOptions.None);

                    return bRet;
                }
                else {
                    // Failed to get SD memory card recording list
                    System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_GET_UID_ERR,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.No,
                    MessageBoxOptions.None);

                    return bRet;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Monitor sd card responsiveness every 10s.
        /// </summary>
        private void CheckTimerThread_Tick()
        {
            // Polls once a second and sends a health check every 10 seconds. Once
            // _checkTimerStopFlag is set, it sends a final check with true and exits.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.tmInitialSearch_Tick() START");

            while (true)
            {
                // Monitor thread stop
                if (_checkTimerStopFlag == true)
                {
                    int errCode = 0;
                    try
                    {
                        // The closing call passes true. Its result is not read; an exception is
                        // only logged, and the loop ends regardless.
                        bool ret = this._httpDownLoadComponent.getCameraUIDHealthCheck(AsmMutex.Mutex, AsmMutex.MemName, true, out errCode);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.tmInitialSearch_Tick() ：" + ex.Message);
                    }
                    break;
                }

                // Execute timer processing synchronously for each fixed time. 
                if (DateTime.Now > _checkTimerDate)
                {
                    // _checkTimerDate starts at DateTime.MinValue, so the first pass checks at
                    // once and later passes every 10 seconds.
                    int errCode = 0;
                    try
                    {
                        bool ret = this._httpDownLoadComponent.getCameraUIDHealthCheck(AsmMutex.Mutex, AsmMutex.MemName, false, out errCode);
                        // An error is logged only on a change from success to failure. With
                        // results true, false, false, true, false, entries are written after the
                        // second and fifth checks, and only for the four listed error codes.
                        if (_certificate == true && !ret)
                        {
                            if(errCode == (int) (ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_MISSING))
                            {
                                ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR", _equipmentId, _cameraId);
                            }
                            else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_EXPIRED))
                            {
                                ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE", _equipmentId, _cameraId);
                            }
                            else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.PEM_E_SSL_CERT_COMMON_NAME_MISSTMATCH))
                            {
                                ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH", _equipmentId, _cameraId);
                            }
                            else if (errCode == (int)(ConstantManager.PEM_E_SSL_STATUS.E_CONNECTION_FAILURE))
                            {
                                ASDBRemoteObjectWrapper.AddNetworkErrorLog("NW_LOG_HTTPS_CONNECTION_REFUSED", _equipmentId, _cameraId);
                            }
                        }
                        // The result is stored whether or not anything was logged, so the next
                        // check compares against it.
                        _certificate = ret;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are only logged. The next check time still advances, so
                        // failures do not retry faster than every 10 seconds.
                        APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.tmInitialSearch_Tick() ：" + ex.Message);
                    }
                    _checkTimerDate = System.DateTime.Now.AddSeconds(10);  // Adding seconds
                }

                // The one-second sleep bounds how long the Closed handler's Join waits for the
                // loop to see the stop flag.
                Thread.Sleep(1000);
            }

            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.tmInitialSearch_Tick() END");
        }

        #region SDLogListDispPortalCGIForm.cs methods.

        /// <summary>
        /// Enable or disable the From date controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FromCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The From date, hour and minute are enabled or disabled together, then the Search
            // button is re-evaluated.
            if (this.FromCheckBox.IsChecked == true)
            {
                this.FromDatePicker.IsEnabled = true;
                this.FromHourComboBox.IsEnabled = true;
                this.FromMinuteComboBox.IsEnabled = true;
            }
            else
            {
                this.FromDatePicker.IsEnabled = false;
                this.FromHourComboBox.IsEnabled = false;
                this.FromMinuteComboBox.IsEnabled = false;
            }
            SetSearchButton();
        }

        private void ToCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Same switch for the To controls, followed by the same Search button check.
            if (this.ToCheckBox.IsChecked == true)
            {
                this.ToDatePicker.IsEnabled = true;
                this.ToHourComboBox.IsEnabled = true;
                this.ToMinuteComboBox.IsEnabled = true;
            }
            else
            {
                this.ToDatePicker.IsEnabled = false;
                this.ToHourComboBox.IsEnabled = false;
                this.ToMinuteComboBox.IsEnabled = false;
            }
            SetSearchButton();
        }

        private void chkSd_Click(object sender, RoutedEventArgs e)
        {
            // Search is disabled when neither SD slot is ticked, because SetSearchParam has no
            // device value for that case and would keep the sd1 default.
            if ((this.chkSd1.IsChecked == false) && (this.chkSd2.IsChecked == false))
            {
                this.SearchBtn.IsEnabled = false;
            }
            else
            {
                this.SearchBtn.IsEnabled = true;
            }
        }

        /// <summary>
        /// Queries the camera's SD recording list through getSDRecordingSearchResult, turns each
        /// record into a FoFtpFileListInfoDisp, filters by log type and shows the result through
        /// DispFileList. A new search (_pageControl START) builds fresh parameters and stores them;
        /// a paging search reuses the stored ones with another page word.
        /// </summary>
        public bool GetFirstLogList()
        {
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.GetFirstLogList()");

            // The wait cursor is restored at the end of the method, after the results or the
            // no-results message.
            this.Cursor = Cursors.Wait;

            bool bret = false;
            this.fFileList.Clear();
            string first_alarmname = "";
            string first_alarmdata = "";
            string headerDateTime = "";
            string headerEdgeDateTime = "";
            string headerEventType = "";
            string header_barstartp = "";
            string headerSdDevice = "";

            this._logAllListInfo.Clear();

            // new search results class.
            GetRecSeqSearchResultsInfoCommon grssInfo = new GetRecSeqSearchResultsInfoCommon();

            // Search conditions
            //  type
            //  from :（ date special / not specified（default：2005/01/01T00:00:00.00Z））
            //  from date : yyyyMMddTHHmmss.ffZ
            //  to:（ date special / not specified /now（default：2035/12/31T23:59:59.99Z））
            //  to date : yyyyMMddTHHmmss.ffZ
            //  page : first / start_search / prev / next / last / prev_day / prev_hour /next_day / next_hour
            //  channel : 1/2
            //  device : 1/2/both（ both = default = The case of the One-slot camera is remained, for maintenance compatibility that omits it parameter.)

            string type = "all";
            // These are the defaults for a new search; SetSearchParam overwrites the ones the
            // controls decide.
            string from = "first";
            string fromDate = "";
            string to = "";
            string toDate = "";
            string page = "start_search";
            string channel = "1";
            string device = "sd1";

            bool bSdcardError = false;

            // A new search stores its parameters in the prev* fields so the paging buttons can
            // repeat it.
            if (_pageControl == (int)SD_PAGE_CONTROL.START)
            {
                // Set search conditions
                SetSearchParam(ref type, ref from, ref fromDate, ref to, ref toDate, ref page, ref channel, ref device);

                // Retain search conditions
                this.prevType = type;
                this.prevFrom = from;
                this.prevDataFrom = fromDate;
                this.prevTo = to;
                this.prevDataTo = toDate;
                this.prevChannel = channel;
                this.prevDevice = device;
            }
            else
            {
                // Set search conditions
                if ((int)SD_PAGE_CONTROL.TOP == _pageControl)
                {
                    page = "first";
                }
                else if ((int)SD_PAGE_CONTROL.PAGE_BACK == _pageControl)
                {
                    page = "prev";
                }
                else if ((int)SD_PAGE_CONTROL.PAGE_NEXT == _pageControl)
                {
                    page = "next";
                }
                else if ((int)SD_PAGE_CONTROL.BOTTOM == _pageControl)
                {
                    page = "last";
                }
                // Reset so that the next Search click builds new parameters instead of paging.
                _pageControl = (int)SD_PAGE_CONTROL.START;

                // Retain search conditions
                type = this.prevType;
                // The reused parameters include the From/To dates, so edits to the date controls
                // take effect only with the next new search.
                from = this.prevFrom;
                fromDate = this.prevDataFrom;
                to = this.prevTo;
                toDate = this.prevDataTo;
                channel = this.prevChannel;
                device = this.prevDevice;
            }

            // Retain search type
            if (this.chkAlarmLog.IsChecked == true && this.chkManualLog.IsChecked == true)
            {
                //bothアラームtype保
                this._lastSearchType = (int)SD_LOG_SEARCH_TYPE.ALL_LOG;

            }
            else if (this.chkAlarmLog.IsChecked == true)
            {
                //アラームtype保
                this._lastSearchType = (int)SD_LOG_SEARCH_TYPE.ALARM_LOG;
            }
            else if (this.chkManualLog.IsChecked == true)
            {
                //ローカルログtype保
                this._lastSearchType = (int)SD_LOG_SEARCH_TYPE.MANUAL_LOG;
            }

            // iVmdUserDefinedを取得する
            List<IvmdUserDefinedModel> ivmdUserDefinedList = new List<IvmdUserDefinedModel>();
            // User-defined detection definitions are read on every search. Their Id strings are
            // matched against event codes that no fixed case recognises.
            int ivmdUserDefinedModelId = ConstantManager.Instance.GetAsInt("iVmdUserDefined");
            ASDBRemoteObjectWrapper.GetIvmdUserDefined(ref ivmdUserDefinedList, ivmdUserDefinedModelId);


            try
            {
                // Synchronous call on the UI thread. A 503 status or an exception sets
                // bSdcardError, which skips both the record loop and the result display.
                this._httpDownLoadComponent.getSDRecordingSearchResult(type, from, fromDate, to, toDate, page, channel, device, AsmMutex.Mutex, AsmMutex.MemName, _cameraCh, ref grssInfo);
                if (grssInfo.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    bSdcardError = true;

                    // Failed to display SD memory card recording log list
                    System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.No,
                        MessageBoxOptions.None);
                }
            }
            catch (Exception ex)
            {
                bSdcardError = true;

                // The component can attach an 'errcode' entry to the exception's Data; it selects
                // the certificate or connection message shown.
                if (ex?.Data.Contains("errcode") == true)
                {
                    // errcode: 1 = certificate missing, 2 = expired, 4 = name mismatch, 16 = connection failure
                    int errcode = (int)ex?.Data["errcode"];

                    if (errcode == 1)
                    {
                        // Failed to verify server certificate
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE,
                            MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation,
                                MessageBoxResult.No,
                                MessageBoxOptions.None);
                    }
                    else if (errcode == 2)
                    {
                        // Failed to verify server certificate
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_EXPIRED_DATE,
                            MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation,
                                MessageBoxResult.No,
                                MessageBoxOptions.None);
                    }
                    else if (errcode == 4)
                    {
                        // Failed to verify server certificate
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_NAME_MISMATCH,
                            MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation,
                                MessageBoxResult.No,
                                MessageBoxOptions.None);
                    }
                    else if (errcode == 16)
                    {
                        // Failed to verify server certificate
                        System.Windows.MessageBox.Show(SettingMessageResource.COM_MSG_TEXT_GETTING_FAILED_FOR_RESULT_CERTIFICATE_CONNECTION_REFUSED,
                            MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation,
                                MessageBoxResult.No,
                                MessageBoxOptions.None);
                    }
                    else
                    {
                        // Failed to display SD memory card recording log list
                        System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.No,
                        MessageBoxOptions.None);
                    }
                }
                else
                {
                    // Failed to display SD memory card recording log list
                    System.Windows.MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_CONNECT_ERR,
                    MainAPResource.MF_MSG_SD_RECORD_LIST_ERR_TITLE,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.No,
                    MessageBoxOptions.None);
                }
            }

            // Store search results in variables
            for (int i = 0; !bSdcardError && i < grssInfo.StreamNum; i++)
            {
                // Records are read one by one by index up to StreamNum; each produces at most one
                // list entry.
                FoFtpFileListInfoDisp ffFileInfo = new FoFtpFileListInfoDisp();

                // GetRecord fills the strings by reference. A record that leaves one unchanged
                // keeps the previous record's value.
                grssInfo.GetRecord(i, ref first_alarmname, ref headerEdgeDateTime, ref first_alarmdata,
                        ref headerDateTime, ref headerEventType, ref header_barstartp, ref headerSdDevice);

                // Convert local time of the camera result to the viewer screen local time
                if (_dictSetData != null && _dictSetData.Count > 0)
                {
                    // With setting data, the record time is read as UTC, moved back an hour when
                    // its DST flag is 'ON', and formatted with the registry formats. Without
                    // setting data, CGIDateToDispDate formats the raw time instead.
                    DateTime dt = CGIDateToDateTime(first_alarmname);

                    bool dst = false;
                    if (!string.IsNullOrEmpty(first_alarmdata) && first_alarmdata == "ON")
                    {
                        dst = true;
                    }

                    // Do not return the log specified by CGI, less 1 hour due to CGI specifications
                    if (dst == true)
                    {
                        dt = dt.AddHours(-1);
                    }

                    AsDateTime adt = new AsDateTime(dt, 0, dst);

                    AsDateFormatter formatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);
                    ffFileInfo.cAlarmDate = formatter.FormatDateTime(adt);
                }
                else
                {
                    //Datetime until camera local time
                    ffFileInfo.cAlarmDate = CGIDateToDispDate(first_alarmname, first_alarmdata);
                }
                // An empty recording time leaves the duration unset. A present but invalid one,
                // such as '256000', makes RecTimeToDispDate return null, and the record is skipped
                // entirely.
                if (!string.IsNullOrEmpty(header_barstartp))
                {
                    //Preserved recordTime
                    var dateTime = RecTimeToDispDate(header_barstartp);
                    if (dateTime == null)
                    {
                        continue;
                    }
                    ffFileInfo.cRecTime = dateTime?.ToString("HH:mm:ss");
                }
                // The raw alarm time and the edge time are kept unformatted for the download step.
                ffFileInfo.cCreateTD = first_alarmname;
                ffFileInfo.cLastWriteTD = headerEdgeDateTime;

                // Each camera event code maps to an internal event type and a CGI alarm-type
                // string; DispFileList later turns the event type into the label shown.
                if (headerEventType == "MN/SC")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_1;
                    ffFileInfo.cSendCGIAlarmtype = "0";     // 手動検知
                }
                else if (headerEventType == "FTP")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_2;      //add for shortcut
                }
                else if (headerEventType == "NWLST")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_3;        //add for M2D-ADJ_Security
                    ffFileInfo.cSendCGIAlarmtype = "o";      //add for M2D-ADJ_Security
                }
                else if (headerEventType == "TRM1")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_4;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "1";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "TRM2")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_I_O_5;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "5";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "TRM3")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_1;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "6";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "VMD")
                {
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_2;       //add for M2D-ATC_NW
                    ffFileInfo.cSendCGIAlarmtype = "2";      //add for M2D-ATC_NW
                }
                else if (headerEventType == "COM")
                {
                    // 複合検知
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_3;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "3";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "AUD")
                {
                    // 音声判別
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_4;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "9";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "SCD")
                {
                    // シーン
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_5;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "g";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "INT")
                {
                    // 衝撃検知
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_6;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "h";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "LOI")
                {
                    // 通過待野
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_7;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "i";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "DIR")
                {
                    // 進入方向
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_8;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "j";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "OBJ")
                {
                    // 物体残留
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_9;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "k";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "CLD")
                {
                    // 滞留
                    ffFileInfo.lEventType = (int)EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_VIRTUAL_PORT_10;      //add for M2D-ADJ_Face
                    ffFileInfo.cSendCGIAlarmtype = "m";       //add for M2D-ADJ_Face
                }
                else if (headerEventType == "ALM")
                {
                    ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_RETAIN);
                    ffFileInfo.cSendCGIAlarmtype = "3";
                }
                else if (headerEventType == "ATTRK")
                {
                    ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_ATTRACK);    // 一目把握 At-a-glance
                    ffFileInfo.cSendCGIAlarmtype = "8";
                }
                else if (headerEventType == "IMPACT")
                {
                    ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_IMPACT);
                    ffFileInfo.cSendCGIAlarmtype = "q";
                }
                else if (headerEventType == "CASING")
                {
                    ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_CASING);
                    ffFileInfo.cSendCGIAlarmtype = "r";
                }
                else if (headerEventType == "INSTALL")
                {
                    ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_INSTALL);
                    ffFileInfo.cSendCGIAlarmtype = "s";
                }
                else
                {
                    // Search logs to check if a User Defined log exists
                    // There are even cases where multiple user definitions are found!
                    foreach (IvmdUserDefinedModel model in ivmdUserDefinedList)
                    {
                        // A match sets the user-defined type and stops the loop. Each non-matching
                        // model resets the type to unknown, so with an empty list lEventType keeps
                        // its initial value.
                        if (headerEventType == model.Id.ToString())
                        {
                            ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_TRIGGER_USERDEFINED);
                            ffFileInfo.ivmdUserDeined = headerEventType;

                            // Adding for CR : 0000586034
                            // Last Saved Log Type must be same to _lastSearchType
                            // Adding user defined log type.
                            ffFileInfo.cSendCGIAlarmtype = model.Id.ToString();
                            break;
                        }
                        else
                        {
                            ffFileInfo.lEventType = (int)(EVENT_STATE_TYPE.EVENT_STATE_UNKNOWN);
                            ffFileInfo.cSendCGIAlarmtype = "";
                        }
                    }
                }

                // Added lack of device number in CR 0000896330
                if (headerSdDevice.Equals("1"))
                {
                    // '1' and '2' select the slot; any other text becomes SD_DEVICE.DUMMY.
                    ffFileInfo.sdDevice = (int)SD_DEVICE.SD1;
                }
                else if (headerSdDevice.Equals("2"))
                {
                    ffFileInfo.sdDevice = (int)SD_DEVICE.SD2;
                }
                else
                {
                    ffFileInfo.sdDevice = (int)SD_DEVICE.DUMMY;
                }

                // duplicates problem of time search.
                bool bDuplicate = false;
                // A duplicate is a record with the same displayed time and the same event type.
                // Only the first one found is kept.
                foreach (FoFtpFileListInfoDisp store in fFileList)
                {
                    if (store.cAlarmDate == ffFileInfo.cAlarmDate && store.lEventType == ffFileInfo.lEventType)
                    {
                        bDuplicate = true;
                        break;
                    }
                }

                if (!bDuplicate)
                {
                    // Manual: Currently stock = local log + time search
                    if (headerEventType == "MN/SC")
                    {
                        // MN/SC records are kept only for all-log or local searches, and every
                        // other code only for all-log or alarm searches, in line with the type
                        // sent in the request.
                        if (this._lastSearchType == (int)SD_LOG_SEARCH_TYPE.ALL_LOG || this._lastSearchType == (int)SD_LOG_SEARCH_TYPE.MANUAL_LOG)
                        {
                            fFileList.Add(ffFileInfo);
                        }
                    }
                    // Alarm: Currently stocked = Alarm log + Sequence search
                    else
                    {
                        if (this._lastSearchType == (int)SD_LOG_SEARCH_TYPE.ALL_LOG || this._lastSearchType == (int)SD_LOG_SEARCH_TYPE.ALARM_LOG)
                        {
                            fFileList.Add(ffFileInfo);
                        }
                    }
                }
            }

            // Error cases skip this block because their message was already shown.
            if (!bSdcardError)
            {
                // Either the first 30 entries are shown, or a box reports that nothing matched. In
                // the second case the grid stays empty from SearchStart_Click.
                if (fFileList.Count > 0)
                {
                    //Clearing logs before display
                    this._logDispListInfo.Clear();

                    // SD card search results, where log list is displayed.
                    this.DispFileList(0);
                }
                else
                {
                    // No results
                    MessageBox.Show(MainAPResource.MF_MSG_SD_RECORD_LIST_RESULT_0,
                        MainAPResource.MF_MSG_SD_RECORD_LIST_RESULT_TITLE,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.No,
                        MessageBoxOptions.None);
                }
            }

            this.Cursor = Cursors.Arrow;

            return bret;
        }

        /// <summary>
        /// エッジ検索条件を設定
        /// </summary>
        private void SetSearchParam(
            ref string type,
            ref string from,
            ref string fromDate,
            ref string to,
            ref string toDate,
            ref string page,
            ref string channel,
            ref string device)
        {
            // type
            if (chkAlarmLog.IsChecked == true && chkManualLog.IsChecked == true)
            {
                type = "all";
            }
            else if (chkAlarmLog.IsChecked == true)
            {
                type = "alm";
            }
            else if (chkManualLog.IsChecked == true)
            {
                type = "local";
            }
            else
            {
                // When neither log box is ticked, the type falls back to 'all'.
                type = "all";
            }

            // from
            if (FromCheckBox.IsChecked == true)
            {
                // from stays 'first', the caller's default, unless From is ticked.
                from = "date";
            }

            // from date
            if (from == "date")
            {
                // The UTC start prepared in SearchStart_Click is written as yyyyMMddTHHmmss, then
                // '.', the unpadded hundredths and 'Z'. For example, 2015-03-09 00:00:00.000 gives
                // '20150309T000000.0Z'.
                fromDate = _tmpStartDateTime.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "T" + _tmpStartDateTime.ToString("HHmmss", CultureInfo.InvariantCulture) + "." + (_tmpStartDateTime.Millisecond / 10).ToString(CultureInfo.InvariantCulture) + "Z";
            }

            // to
            if (ToCheckBox.IsChecked == true)
            {
                to = "date";
            }
            else
            {
                // An unticked To asks for everything up to the camera's current time.
                to = "now";
            }

            // to date
            if (to == "date")
            {
                // The end bound uses the same format as the start bound, taken from
                // _tmpLastDateTime.
                toDate = _tmpLastDateTime.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "T" + _tmpLastDateTime.ToString("HHmmss", CultureInfo.InvariantCulture) + "." + (_tmpLastDateTime.Millisecond / 10).ToString(CultureInfo.InvariantCulture) + "Z";
            }

            // page
            if (this._pageControl == (int)SD_PAGE_CONTROL.TOP)
            {
                page = "first";
            }
            else if (this._pageControl == (int)SD_PAGE_CONTROL.PAGE_BACK)
            {
                page = "prev";
            }
            else if (this._pageControl == (int)SD_PAGE_CONTROL.START)
            {
                page = "start_search";
            }
            else if (this._pageControl == (int)SD_PAGE_CONTROL.PAGE_NEXT)
            {
                page = "next";
            }
            else if (this._pageControl == (int)SD_PAGE_CONTROL.BOTTOM)
            {
                page = "last";
            }
            // Reset so the next search starts as a new query unless a paging button sets it again.
            this._pageControl = (int)SD_PAGE_CONTROL.START;

            // channel
            if (rbtnStream2.IsChecked == true)
            {
                // Without stream 2 selected, channel keeps the caller's default '1'.
                channel = "2";
            }

            //device
            if ((this.chkSd1.IsChecked == true) && (chkSd2.IsChecked == true))
            {
                // Both slots give 'all' and a single slot gives its own name; neither keeps the
                // caller's 'sd1'.
                device = "all";
            }
            else if (this.chkSd1.IsChecked == true)
            {
                device = "sd1";
            }
            else if (this.chkSd2.IsChecked == true)
            {
                device = "sd2";
            }
        }

        // Convert recording time (HHmmss) to DateTime
        private DateTime? RecTimeToDispDate(string recTime)
        {
            int hour = 0;
            int min = 0;
            int sec = 0;
            DateTime? rtn = null;

            // recTime is HHmmss. Only the time of day matters, and the fixed date 2015-01-01 just
            // carries it. An out-of-range time such as '256000' is caught and gives null.
            hour = int.Parse(recTime.Substring(0, 2));
            min = int.Parse(recTime.Substring(2, 2));
            sec = int.Parse(recTime.Substring(4, 2));

            try
            {
                rtn = new DateTime(2015, 1, 1, hour, min, sec, DateTimeKind.Utc);
            }
            catch (Exception e)
            {
                APLog.Print(nameof(SDLogDisplayPortalCGIWindow), APLog.LogLevel.ERROR, ("SDLogListDispPortalCGIForm.RecTimeToDispDate() " + e.Message));
            }

            return rtn;
        }
        #endregion

        /// <summary>
        /// Checked/Unchecked
        /// </summary>
        private void Checked_Click(object sender, RoutedEventArgs e)
        {
            // Enable Download button
            bool result=false;
            // Download is enabled as soon as one row's check value is true. The values are read
            // from the bound sdlogfile objects.
            for (int i=0;i< dgvAlarm.Items.Count;i++) {
                if(((sdlogfile)dgvAlarm.Items[i]).check) {
                    result = true;
                    break;
                }
            }           
            if (result)
            {
                this.DownloadButton.IsEnabled = true;
            }
            else
            {
                this.DownloadButton.IsEnabled = false;
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The header select-all box ticks every row and enables Download. Items.Refresh makes
            // the grid re-read the changed values.
            for (int i = 0; i < dgvAlarm.Items.Count; i++)
            {
                ((sdlogfile)dgvAlarm.Items[i]).check = true;
            }
            this.DownloadButton.IsEnabled = true;
            dgvAlarm.Items.Refresh();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < dgvAlarm.Items.Count; i++)
            {
                ((sdlogfile)dgvAlarm.Items[i]).check = false;
            }
            // Unticking the select-all box clears every row and disables Download.
            this.DownloadButton.IsEnabled = false;
            dgvAlarm.Items.Refresh();
        }

        private void chkAlarmLog_Checked(object sender, RoutedEventArgs e)
        {
            // Only ticking writes the operation log; unticking has no handler.
            OperationContentData operationContentData = _commonData;
            // Clicking the alarm log log will output  "OPE_LOG_SD_DOWNLOAD_ALARM_CHECK".
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_SD_DOWNLOAD_ALARM_CHECK",
                        false, false, false, operationContentData, false);
        }

        private void chkManualLog_Checked(object sender, RoutedEventArgs e)
        {
            OperationContentData operationContentData = _commonData;
            // Clicking the manual log will output  "OPE_LOG_SD_DOWNLOAD_MANUAL_CHECK".
            CommonControlEvent.OperationLogWriterLap("OPE_LOG_SD_DOWNLOAD_MANUAL_CHECK",
                        false, false, false, operationContentData, false);
        }

        /// <summary>
        /// マルチセンサカメラかどうかの確認
        /// </summary>
        /// <param name="cameraID"></param>
        /// <returns></returns>
        private bool IsMultiSensorCamera(int cameraID)
        {
            // Looks up this single camera. It returns true when its display name or catalog name
            // matches a multi-sensor or millimetre-wave radar model; any failed query returns
            // false, which keeps channel 0.
            APLog.Print("MainAp", APLog.LogLevel.INFORM, "SDLogListDispPortalCGIForm.checkSDStream2()");

            CommandInfo commandInfo;
            bool bRet = false;

            // Get CameraInfo
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);
            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                CameraModel cameraInfo = null;
                // Get Camera Info
                int ret = ASDBRemoteObjectWrapper.GetCameraInfo(cameraID, ref cameraInfo);
                // All four name checks are joined with OR, so either name matching either category
                // is enough.
                if (ret == (int)ConstantManager.ReturnValue.NORMAL)
                {
                    bRet = MultiSensorCameraCommon.IsMultiSensorCamera(cameraInfo.DispCatalogName) || 
                            MultiSensorCameraCommon.IsMultiSensorCatalogName(cameraInfo.CatalogName) || 
                            RadarCommon.IsMillimeterWaveRadar(cameraInfo.DispCatalogName) ||
                            RadarCommon.IsRadarCatalogName(cameraInfo.CatalogName);
                }
            }

            return bRet;
        }
    }
}
