using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MahApps.Metro.Controls;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;

using Lorvolin.Bus.Asx.FW.Account;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// Window for the POS register linkage camera settings
    /// </summary>
    public partial class POSCameraSettingWindow : MetroWindow
    {
        /// <summary>
        /// ID of the linkage camera currently selected in the Window
        /// </summary>
        private int _cameraID;

        /// <summary>
        /// Get the camera ID that the user selects.
        /// </summary>
        public int CameraID
        {
            get { return _cameraID; }
        }


        /// <summary>
        /// Device information view module between recorder, camera and stream
        /// A device here refers to a recorder, camera and stream
        /// </summary>
        private Collection<EquipmentModel> _equipments = new Collection<EquipmentModel>();

        /// <summary>
        /// Font size Small
        /// </summary>
        private readonly double FONT_SIZE_S = 12;

        /// <summary>
        /// Font size Medium
        /// </summary>
        private readonly double FONT_SIZE_M = 14.666;

        /// <summary>
        /// Constructor for the POSCameraSettingWindow class
        /// </summary>
        /// <param name="camID">The ID of the automatically mapped camera</param>
        public POSCameraSettingWindow(int camID)
        {
            APLog.Print("ASM300Ap", APLog.LogLevel.Trace, "POSCameraSettingWindow.POSCameraSettingWindow()");
            InitializeComponent();
            // The ID must be stored before InitializeSetting, which looks it up to show the
            // current link.
            _cameraID = camID;
            InitializeSetting();
        }

        /// <summary>
        /// Set button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("ASM300Ap", APLog.LogLevel.Trace, "POSCameraSettingWindow.btnSet_Click()");

            // ユーザ情報を取得
            UserDataModel userInfo = null;
            // Rights are read from the server at the moment Set is pressed, not from the cached
            // logon data. userInfo stays null if the call does not fill it.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            // AdminFlag 0 marks a non-administrator, who cannot confirm; the dialog stays open
            // with the selection unchanged.
            if (userInfo == null || userInfo.AdminFlag == 0)
            {
                MessageBox.Show(Properties.Resources.COMMON_0008, Properties.Resources.COMMON_0006, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
                return;
            }
            // The caller reads CameraID only after a true DialogResult; a cleared link is returned
            // as 0.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Clear button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearBtn_Click(object sender, RoutedEventArgs e)
        {
            APLog.Print("SetupAp", APLog.LogLevel.Trace, "POSCameraSettingWindow.ClearBtn_Click()");
            // 0 means no linkage camera; passing it to the lookup empties the name box.
            _cameraID = 0;
            DispLinkageCamAndRecName(_cameraID);
            ClearBtn.IsEnabled = false;
        }

        /// <summary>
        /// Update camera name when the camera is changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Mouse event</param>
        private void DeviceTreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The item is found from the click point in the tunnelling preview event, so a camera
            // is picked up before the TreeView handles the click itself.
            AsmTreeViewModel item = TreeViewItemAssistant.GetTreeViewItemFromPoint(DeviceTreeView, e.GetPosition(DeviceTreeView));

            if (item != null)
            {
                // Select the item
                item.IsSelected = true;

                // Recorder nodes have CameraID 0, so clicking a recorder changes neither the
                // chosen camera nor the Clear button; both IDs must be non-zero before a node
                // counts as a camera.
                if (!(item.CameraID == 0 || item.EquipmentID == 0))
                {
                    DispLinkageCamAndRecName(item.CameraID);
                    _cameraID = item.CameraID;
                    ClearBtn.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Initial setup of the display
        /// </summary>
        private void InitializeSetting()
        {
            APLog.Print("ASM300Ap", APLog.LogLevel.Trace, "POSCameraSettingWindow.POSCameraSettingWindow()");

            //Populate camera list of the tree view
            DispCameraList();

            // This also decides whether Clear stays enabled: when the name lookup finds no camera,
            // the text is empty and the button is disabled below.
            DispLinkageCamAndRecName(_cameraID);

            // When no linkage camera name is displayed, disable the clear camera button
            if (string.IsNullOrEmpty(CameraNameTxt.Text))
            {
                ClearBtn.IsEnabled = false;
            }
        }
        /// <summary>
        /// Populate camera list of the tree view
        /// </summary>
        private void DispCameraList()
        {
            APLog.Print("ASM300Ap", APLog.LogLevel.Trace, "POSCameraSettingWindow.DispCameraList()");
            // Clearing the source first means a failed fetch shows an empty tree instead of stale
            // items.
            DeviceTreeView.ItemsSource = null;

            // Type of equipment displayed on the camera list
            List<DBEquipmentType> dispTypeList = new List<DBEquipmentType>
                                      {
                                          DBEquipmentType.RECORDER
                                          , DBEquipmentType.CAMERA
                                      };
            // If any of the following options are valid
            if (ConstantManager.OptionList.Contains(OptionFunction.IMEXPORT) 
                || ConstantManager.OptionList.Contains(OptionFunction.EXPORT_ADVANCED))
            {
                // Stream settings will also be added
                dispTypeList.Add(DBEquipmentType.STREAM);
            }

            // Get all devices that the user has permissions
            if (GetEquipmentList())
            {
                // Every recorder node is built with the small font, and top-level nodes are then
                // raised to the medium bold font below. Failover alternate spare recorders are
                // left out.
                DeviceTreeView.ItemsSource = GetDeviceTreeViewItems(FONT_SIZE_S, null, null, true);
            }

            // When the fetch fails, ItemsSource stays null and Items is empty, so this loop does
            // nothing.
            foreach (AsmTreeViewModel item in DeviceTreeView.Items)
            {
                item.FontSize = FONT_SIZE_M;
                item.FontWeight = FontWeights.Bold;
            }
        }
        /// <summary>
        /// Send an request to the recorder to fetch all devices that the user currently have permission to.
        /// </summary>
        /// <returns>
        /// Is fetching all devices successful?
        /// </returns>
        private bool GetEquipmentList()
        {
            APLog.Print("SetupAp", APLog.LogLevel.Trace, "MiddleItemPOSCameraSettingForm.GetEquipmentList()");

            // Only a return code of 0 from the remote call counts as success.
            bool bRet = false;        // Fetching all devices
            // Fetch all devices
            if (ASDBRemoteObjectWrapper.GetEquipmentInfoList(ref _equipments) == 0)
            {
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Generate Tree View item collection
        /// </summary>
        /// <param name="fontSize">Font size pattern</param>
        /// <param name="mouseLeftButtonDown">Mouse left button down*</param>
        /// <param name="mouseLeftButtonUp">Mouse left button up*</param>
        private ObservableCollection<AsmTreeViewModel> GetDeviceTreeViewItems(double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, bool isIgnoreFailoverAltRec = false)
        {
            var result = new ObservableCollection<AsmTreeViewModel>();

            // Devices
            foreach (var recorder in _equipments)
            {
                // Get icon type
                string iconType = EquipmentManager.Instance.GetInfo(recorder.EquipmentId, "IconType", null);

                // Do not display the recorders with the following icon types
                // IconType HD300 => HD300
                // IconType ASR500 => ASR500
                // IconType VI => Viigart400

                if (recorder.EquipmentType == (int)DBEquipmentType.RECORDER &&
                     iconType != "HD300" &&
                     iconType != "ASR500" &&
                     iconType != "VI")        //* Viigart400
                {
                    // Unless failover alternate recorders are to be ignored and this recorder is one
                    if (!isIgnoreFailoverAltRec ||
                        FailOverManager.Instance.GetStatus(recorder.EquipmentId) != FailOverStatus.AltSpareRec)
                    {
                        // Generate a Tree View item from Recorder object
                        AsmTreeViewModel item = GetHasChildTreeViewItem(recorder, fontSize, mouseLeftButtonDown, mouseLeftButtonUp, true);

                        result.Add(item);    //Add items
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Get a tree view item with child items.
        /// </summary>
        /// <param name="recorder">Recorder information</param>
        /// <param name="fontSize">Font size pattern</param>
        /// <param name="mouseLeftButtonDown">Mouse left button down*</param>
        /// <param name="mouseLeftButtonUp">Mouse left button up*</param>
        /// <param name="dispChild">Whether to classify the child items or not.*(default:true)</param>
        /// <returns>AsmTreeViewModel object with child items</returns>
        private static AsmTreeViewModel GetHasChildTreeViewItem(EquipmentModel recorder, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, bool dispChild = true)
        {
            //Tree Recorder
            AsmTreeViewModel result = new AsmTreeViewModel
            {
                Icon = ResourceAssistant.GetEquipmentIcon(recorder.EquipmentId, (FailOverStatus)recorder.FailoverMode, recorder.DispCatalogName),
                IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(recorder.EquipmentId, (FailOverStatus)recorder.FailoverMode, recorder.DispCatalogName),
                IconExpanded = ResourceAssistant.GetEquipmentIcon(recorder.EquipmentId, (FailOverStatus)recorder.FailoverMode, recorder.DispCatalogName),
                IconSelectionExpanded = ResourceAssistant.GetEquipmentSelectedIcon(recorder.EquipmentId, (FailOverStatus)recorder.FailoverMode, recorder.DispCatalogName),
                Title = recorder.EquipmentName,
                EquipmentID = recorder.EquipmentId,
                CameraID = 0,
                GroupID = 0,
                SequenceID = 0,
                MapID = 0,
                FontSize = fontSize,
                FontWeight = FontWeights.Normal,
                GUID = string.Empty,
                Tag = recorder as object,
            };
            // The handlers are only attached when given; this window passes null for both and
            // handles clicks through PreviewMouseLeftButtonDown instead.
            if (mouseLeftButtonDown != null)
            {
                result.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
            }
            if (mouseLeftButtonUp != null)
            {
                result.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
            }

            // If displayChild is true
            if (dispChild)
            {
                foreach (KeyValuePair<int, CameraModel> keyPair in recorder.CameraList)
                {
                    // Do not display the Network MIC or AI privacy guard cameras
                    if (MicInfoManager.Instance.CheckNetworkMic(keyPair.Value.CatalogName, keyPair.Value.VersionNo)
                        || keyPair.Value.AIPrivacyGuard >= 1)
                    {
                        continue;
                    }

                    //The child elements of the tree
                    AsmTreeViewModel tvi = new AsmTreeViewModel
                    {
                        Icon = ResourceAssistant.GetCameraIcon(keyPair.Value.PanTiltType, keyPair.Value.AIPrivacyGuard),
                        IconSelected = ResourceAssistant.GetCameraSelectedIcon(keyPair.Value.PanTiltType, keyPair.Value.AIPrivacyGuard),
                        IconExpanded = ResourceAssistant.GetCameraIcon(keyPair.Value.PanTiltType, keyPair.Value.AIPrivacyGuard),
                        IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(keyPair.Value.PanTiltType, keyPair.Value.AIPrivacyGuard),
                        Title = keyPair.Value.CameraName,
                        EquipmentID = keyPair.Value.EquipmentId,
                        CameraID = keyPair.Value.CameraId,
                        FontSize = fontSize,
                        FontWeight = FontWeights.Normal,
                        GUID = string.Empty,
                        Tag = keyPair.Value as object,
                    };
                    if (mouseLeftButtonDown != null)
                    {
                        tvi.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                    }
                    if (mouseLeftButtonUp != null)
                    {
                        tvi.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
                    }
                    switch (recorder.FourStreamMode)
                    {
                        case 0: // 非4ストリームの場合

                            // An empty recorder name lets the first camera take the recorder
                            // node's place; any later camera of the same recorder then becomes a
                            // child of that camera node.
                            if (result.Title.Equals(""))    // 親ノードが存在しない場合、結果を子ノードで置き換える
                            {
                                result = tvi;
                            }
                            else
                            {
                                tvi.Parent = result;
                                //the child element into the parent element
                                result.Items.Add(tvi);
                            }
                            break;
                        case 1: // 4ストリーム(mode=1)

                            // In mode 1 each camera is shown with the recorder's icon rather than
                            // a camera icon, yet it keeps its own camera and equipment IDs.
                            tvi.Icon = ResourceAssistant.GetEquipmentIcon(recorder.EquipmentId, (FailOverStatus)recorder.FailoverMode, recorder.DispCatalogName);
                            tvi.Title = keyPair.Value.CameraName;
                            tvi.Parent = result;
                            result.Items.Add(tvi);
                            break;
                        case 2: // 4ストリーム(mode=2)

                            // 2番目のカメラ情報でTreeNodeオブジェクトを作り替える
                            if (keyPair.Key == 1)
                            {
                                // In mode 2 only the camera stored under key 1 becomes the node,
                                // replacing the recorder node outright, so the returned item has
                                // no children and carries that camera's IDs.
                                result = tvi;
                            }
                            break;
                        default:
                            // Any FourStreamMode other than 0, 1 or 2 throws here, which aborts
                            // building the whole tree and so the window's construction.
                            throw new Exception(SettingMessageResource.POS_CAMERA_SETTING_WINDOW_0001);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Display the selected linkage camera and the name of the recorder that has the camera.
        /// </summary>
        /// <param name="cameraID">The camera ID of the linkage camera</param>
        private void DispLinkageCamAndRecName(int cameraID)
        {
            APLog.Print("ASM300Ap", APLog.LogLevel.Trace, "POSCameraSettingWindow.DispLinkageCamAndRecName()");
            // The list is fetched again, so both the name lookup and any later tree build use what
            // the server returns now; the return code is ignored, and a failed fetch leaves the
            // current list as it was.
            ASDBRemoteObjectWrapper.GetEquipmentInfoList(ref _equipments);   // オールデバイスを取得
            CameraNameTxt.Text = null;

            // 接続レコーダを走査
            foreach (EquipmentModel recorder in _equipments)
            {
                if (recorder.EquipmentType != (int)DBEquipmentType.RECORDER)
                {
                    // Non-recorder entries are skipped, and the text is reset to keep it empty
                    // until a match is found.
                    CameraNameTxt.Text = null;
                    continue;
                }

                // カメラを走査
                foreach (KeyValuePair<int, CameraModel> keyPair in recorder.CameraList)
                {
                    // 該当カメラIDがあれば表示
                    if (cameraID == keyPair.Value.CameraId)
                    {
                        // 台帳名：カメラ名の表示
                        CameraNameTxt.Text = recorder.EquipmentName + " : " + keyPair.Value.CameraName;
                        // The first matching camera wins; when there is no match, including for ID
                        // 0, the text box stays empty.
                        return;
                    }
                }
            }
        }
    }
}
