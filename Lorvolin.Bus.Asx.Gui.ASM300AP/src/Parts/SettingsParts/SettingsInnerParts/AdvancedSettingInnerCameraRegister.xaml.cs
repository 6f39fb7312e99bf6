/*
 * Hosts the WPF step where the user moves devices from a camera tree into a registration tree and
 * then passes the checked ones on to recording setup. SetEquipmentInfo counts devices that are
 * already registered, starts catalog retrieval on a BackgroundWorker and blocks on a modal
 * progress dialog that bw_ProgressChanged updates. The Create*Item methods turn equipment data
 * into tree node view models: they add PC recording settings and, for offline devices, values read
 * from the database. Dragging is tracked in _dragNode, which mouse-down sets and mouse-up, the end
 * of DoDragDrop, Register or AbortDragingBackgroundChange clear. NextBtn_Click collects the
 * checked nodes and, in easy mode, builds CGI lists before calling the host-supplied delegate.
 */
using System;
using ASM300PluginSDK.CustomControl;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerCameraResist.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerCameraRegister : UserControl, ITreeDragAware
    {
        #region ローカル変数
        private delegateNoticeCompletedGoToCameraRegistScreen _delegateNoticeCompletedGoToCameraRegistScreen;

        private const int LICENCE_CAMERA_COUNT = 256;
        private const int LICENCE_ENCODER_COUNT = 64;
        private const int LICENCE_MIC_COUNT = 256;
        #endregion

        #region コード読み込み変数
        /// <summary>
        /// Modal progress dialog created by ShowProgressBar; it stays null until the first
        /// SetEquipmentInfo call, which is why bw_ProgressChanged checks it before use.
        /// </summary>
        EquipmentProgressView _progress;
        #endregion

        #region アクセサ宣言
        /// <summary>
        /// Text shown in the progress dialog while equipment information is being fetched.
        /// </summary>
        private readonly string GET_EQUIPMENT_INFO_MESSAGE = SettingMessageResource.ADVANCED_SETTING_INNER_ADD_DEVICE_0023;
        #endregion

        #region メンバ変数

        /// <summary>
        /// Catalog helper that runs the equipment retrieval; NextBtn_Click later reads its
        /// RecorderPropertieDic, so this same instance must outlive the retrieval started in
        /// SetEquipmentInfo.
        /// </summary>
        EquipmentCatalogListSetting _eqCatalogListSetteing = new EquipmentCatalogListSetting();
        /// <summary>
        /// Maps a catalog name and version to a hardware type for four-stream channel nodes.
        /// </summary>
        EquipmentSettingDataConvert _eqDataConvert = new EquipmentSettingDataConvert();
        /// <summary>
        /// Holds the list reference passed to the latest SetEquipmentInfo call; the list itself is
        /// not copied here.
        /// </summary>
        List<EquipmentSettingDataModel> _eqSettingInfoList = new List<EquipmentSettingDataModel>();
        Dictionary<int, AdvancedSettingTreeNodeViewModel> _allDeviceDic = new Dictionary<int, AdvancedSettingTreeNodeViewModel>();

        /// <summary>
        /// Owner for the progress dialog; when it is null, ShowProgressBar falls back to the window
        /// that contains this control.
        /// </summary>
        Window _window;
        bool _needChildReboot;
        Point _prevDownPoint;
        /// <summary>
        /// Fixed at construction: easy mode hides the search box and the camera setting button, and
        /// makes NextBtn_Click build CGI lists for each selected device.
        /// </summary>
        readonly bool _isEasy;

        /// <summary>
        /// Preview target (address, title, HTTP port) filled in by CameraTree_SelectedItemChanged
        /// from the selected camera-tree node.
        /// </summary>
        private string _PreviewTargetIPAddress = string.Empty;
        private string _PreviewTargetTitle = string.Empty;
        private int _PreviewTargetPort = 0;

        /// <summary>
        /// Registered counts are rebuilt from scratch on every SetEquipmentInfo call; the matching
        /// maximums are set once in the constructor.
        /// </summary>
        private int _RegisteredCamera = 0;
        private int _LicenceCameraMax = 0;

        private int _RegisteredEncoder = 0;
        private int _LicenceEncoderMax = 0;

        private int _RegisteredMic = 0;
        private int _LicenceMicMax = 0;

        #endregion

        #region 公開プロパティ
        /// <summary>カメラ登録画面への移動完了を通知するデリゲート</summary>
        public delegate void delegateNoticeCompletedGoToCameraRegistScreen();

        public delegate void GoToAddDevice();

        GoToAddDevice _delegateGoToAddDeviceDisplay;

        public GoToAddDevice DelegateGoToAddDeviceDisplay
        {
            get { return _delegateGoToAddDeviceDisplay; }
            set { _delegateGoToAddDeviceDisplay = value; }
        }

        /// <summary>
        /// Receives the checked top-level registration-tree items, the recorder properties keyed by
        /// string, and the checked device list gathered separately.
        /// </summary>
        public delegate void GoToSetUpRecording(List<AdvancedSettingTreeNodeViewModel> itemList, Dictionary<string, RecorderBinModel> recorderBinList, List<AdvancedSettingTreeNodeViewModel> deviceList);

        GoToSetUpRecording _delegateGoToSetUpRecordingDisplay;

        public GoToSetUpRecording DelegateGoToSetUpRecordingDisplay
        {
            get { return _delegateGoToSetUpRecordingDisplay; }
            set { _delegateGoToSetUpRecordingDisplay = value; }
        }

        public bool NeedChildReboot
        {
            get { return _needChildReboot; }
            set { _needChildReboot = value; }
        }

        private int LatestNodeID { get; set; }

        public AdvancedSettingInnerCameraRegister.delegateNoticeCompletedGoToCameraRegistScreen DelegateNoticeCompletedGoToCameraRegistScreen
        {
            get { return _delegateNoticeCompletedGoToCameraRegistScreen; }
            set { _delegateNoticeCompletedGoToCameraRegistScreen = value; }
        }

        #endregion

        #region コンストラクタ
        public AdvancedSettingInnerCameraRegister(bool isEasy)
        {
            // Must run first, because the named XAML elements used below are null until the
            // component is initialised.
            InitializeComponent();

            _isEasy = isEasy;
            if (_isEasy)
            {
                SearchText.Visibility = Visibility.Collapsed;
                BtnCameraSetting.Visibility = Visibility.Collapsed;
            }

            BtnCameraSetting.Click += BtnCameraSetting_Click;

            BackBtn.Click += BackBtn_Click;
            NextBtn.Click += NextBtn_Click;

            // Passing true for handledEventsToo lets these handlers run even when a TreeViewItem
            // has already marked the mouse event handled during its own selection handling.
            CameraTree.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(CameraView_MouseLeftButtonDown), true);
            CameraTree.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(Camera_MouseLeftButtonUp), true);
            CameraTree.MouseMove += CameraTree_MouseMove;
            RegistTree.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(RegistTree_MouseLeftButtonDown), true);
            RegistTree.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(RegistTree_MouseLeftButtonUp), true);
            RegistTree.AddHandler(MouseRightButtonDownEvent, new MouseButtonEventHandler(RegistTree_MouseRightButtonDown), true);
            RegistTree.AllowDrop = true;
            // DragEnter and DragOver share one handler so the allowed effect is recomputed on
            // every move over the tree, not just on entry.
            RegistTree.PreviewDragEnter += new DragEventHandler(TreeViewItem_DragEnterAndOver);
            RegistTree.PreviewDragOver += new DragEventHandler(TreeViewItem_DragEnterAndOver);
            RegistTree.Drop += new DragEventHandler(RegistTree_Drop);

            // The recorder maximum is read only because the licence call below needs a ref slot
            // for it; the three device maximums start from the configured constants.
            int dmyMaxRecorder = ConstantManager.Instance.GetAsInt("MaxRecorder");
            _LicenceCameraMax = ConstantManager.Instance.GetAsInt("MaxIndependenceCamera");
            _LicenceEncoderMax = ConstantManager.Instance.GetAsInt("MaxIndependenceEncoder");
            _LicenceMicMax = ConstantManager.Instance.GetAsInt("MaxIndependenceNetworkMic");
            // The ref arguments let the licence manager overwrite the constant defaults with the
            // counts granted by the registered licence options.
            LicenceKeyManage.Instance.GetOptionInfoCountFromRegistKeyInfoOptionList(ref dmyMaxRecorder, ref _LicenceCameraMax, ref _LicenceEncoderMax, ref _LicenceMicMax);
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 機器情報を取得して表示
        /// </summary>
        public void SetEquipmentInfo(List<EquipmentSettingDataModel> eqModelList, List<EquipmentSettingDataModel> eqAllList, Window targetWindow)
        {
            // Clears any preview left over from an earlier call before new data arrives.
            PreviewImage.Source = null;
            _window = targetWindow;
            _eqSettingInfoList = eqModelList;
            // Counters are reset so that repeated calls do not accumulate counts.
            _RegisteredCamera = 0;
            _RegisteredEncoder = 0;
            _RegisteredMic = 0;

            // Counts only entries flagged IsRegistered in the full list, and only cameras,
            // encoders and network mics; for example 3 registered cameras, 1 unregistered camera
            // and 1 registered encoder give camera 3, encoder 1, mic 0.
            foreach (var _item in eqAllList)
            {
                if (_item.IsRegistered == true)
                {
                    switch (_item.EquipmentType)
                    {
                        case EquipmentSettingType.Camera:
                            _RegisteredCamera++;
                            break;

                        case EquipmentSettingType.Encoder:
                            _RegisteredEncoder++;
                            break;
                        
                        case EquipmentSettingType.NetworkMic:
                            _RegisteredMic++;
                            break;
                    }
                }
            }

            // A new list holding the same item references, so the retrieval works on its own
            // collection even if eqModelList is changed afterwards.
            List<EquipmentSettingDataModel> eqSettingInfoListCopy = new List<EquipmentSettingDataModel>();
            foreach (EquipmentSettingDataModel eqSettingInfo in eqModelList)
            {
                eqSettingInfoListCopy.Add(eqSettingInfo);
            }

            // A BackgroundWorker created on the UI thread raises ProgressChanged and
            // RunWorkerCompleted back on that thread, so the handlers can touch WPF controls
            // directly.
            BackgroundWorker bw = new BackgroundWorker();

            bw.ProgressChanged += bw_ProgressChanged;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;

            _eqCatalogListSetteing.GetEquipmentCatalogListSetting(
                bw,
                eqSettingInfoListCopy,false,
                EquipmentCatalogSetting.EditType.NoEdit, true,
                Assistants.DeviceSettingAssistant.ConnectionCompleted,
                false);

            // ShowProgressBar opens the dialog with ShowDialog, so this method does not return
            // until the dialog is closed; the retrieval request is issued first so its progress
            // can reach the dialog while it is open.
            ShowProgressBar(GET_EQUIPMENT_INFO_MESSAGE);
       }

        #endregion

        #region メソッド

        /// <summary>
        /// エンコーダ親（本体）Treeノード作成
        /// </summary>
        /// <param name="eqSettingInfo"></param>
        /// <param name="parent"></param>
        /// <param name="encoderChInfo"></param>
        /// <returns></returns>
        public AdvancedSettingTreeNodeViewModel CreateTreeNodeEncorderParentItem(EquipmentSettingDataModel eqSettingInfo, EquipmentModel parent, CameraModel encoderChInfo, Dictionary<int, bool> audioDic)
        {
            // Starts from a channel node, which is null when encoderChInfo.EncChannelId is not in
            // the recorder's CameraList; callers must pass a channel that exists.
            AdvancedSettingTreeNodeViewModel node = this.CreateTreeNodeEncorderChItem(eqSettingInfo, parent, encoderChInfo);

            // 親に表示はCHなし
            node.Text = eqSettingInfo.CameraName;

            // Channel 1 settings stand for the whole encoder body when they exist.
            node.IsRegisted = false;
            if (eqSettingInfo.SetDataList.ContainsKey(1))
            {
                node.SetDataDic = eqSettingInfo.SetDataList[1];
            }
            node.OffLineFlag = eqSettingInfo.OffLineFlag;
            // Unlike the channel node, which keys its single entry by CameraId, the body keys PC
            // recording settings by ChannelId for each camera with a nonzero CameraId; for example
            // channel 1 with id 10 and channel 2 with id 0 give one entry under key 1.
            node.PcMORInfoList.Clear();
            foreach (var cam in eqSettingInfo.RecorderInfo.CameraList.Values)
            {
                if (cam.CameraId != 0)
                {
                    List<PCMORSettingModel> pcmorInfoCh1 = new List<PCMORSettingModel>();
                    ASDBRemoteObjectWrapper.GetPCMORSettingData(ref pcmorInfoCh1, cam.CameraId);
                    node.PcMORInfoList.Add(cam.ChannelId, pcmorInfoCh1);
                }
            }
            // The body node gets the caller's audio dictionary, while channel nodes are built with
            // null.
            node.AdvancedViewModel = DeviceSettingAssistant.GetRecorderSettingDataModel(node.EquipmentType, node, null, node.OffLineFlag, audioDic, _isEasy, node.Version);
            // Dropping CamModel makes the body node carry no single channel, so
            // GetEncoderChCameraTitle returns an empty string for it.
            node.CamModel = null;

            return node;
        }

        /// <summary>
        /// エンコーダCHTreeノード作成
        /// </summary>
        /// <param name="eqSettingInfo"></param>
        /// <param name="parent"></param>
        /// <param name="encoderChInfo"></param>
        /// <returns></returns>
        public AdvancedSettingTreeNodeViewModel CreateTreeNodeEncorderChItem(EquipmentSettingDataModel eqSettingInfo, EquipmentModel parent, CameraModel encoderChInfo)
        {
            AdvancedSettingTreeNodeViewModel node;
            EquipmentModel encoder;
            string camTitle;

            APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "Start");
            // Rebuilt from RecorderInfo so that channel cameras can be looked up by encoder
            // channel number.
            encoder = new EquipmentModel(eqSettingInfo.RecorderInfo);
            // The node is a copy of the freshly built view model, so later edits here do not reach
            // the object made from eqSettingInfo.
            node = new AdvancedSettingTreeNodeViewModel(eqSettingInfo).GetCopy();
            // Online devices take their icon from channel 1's pan-tilt type, which requires key 1
            // in CameraList; offline devices keep the default icon.
            if (eqSettingInfo.OffLineFlag == false)
            {
                node.Icon = ResourceAssistant.GetCameraIcon(encoder.CameraList[1].PanTiltType, 0);
                node.IconSelected = ResourceAssistant.GetCameraSelectedIcon(encoder.CameraList[1].PanTiltType, 0);
            }
            // An unknown channel is logged and yields null, and no node is built for it.
            if (encoder.CameraList.ContainsKey(encoderChInfo.EncChannelId) == false)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Warning, "Invalid EncCh:" + encoderChInfo.EncChannelId.ToString());
                return null;
            }
            node.CamModel = encoder.CameraList[encoderChInfo.EncChannelId];
            // 基本データ更新
            if (eqSettingInfo.SetDataList.ContainsKey(encoderChInfo.EncChannelId))
            {
                node.SetDataDic = eqSettingInfo.SetDataList[encoderChInfo.EncChannelId];
            }
            node.EquipmentType = eqSettingInfo.EquipmentType;

            // 【ア-故-04】オフライン状態をNode情報に設定
            node.OffLineFlag = eqSettingInfo.OffLineFlag;

            // ＰＣ提供録画の認識
            node.PcMORInfoList.Clear();
            // A CameraId of 0 means no camera record, so the PC recording list stays empty;
            // otherwise the list has one entry keyed by CameraId.
            if (encoderChInfo.CameraId != 0)
            {
                List<PCMORSettingModel> pcmorInfo = new List<PCMORSettingModel>();
                ASDBRemoteObjectWrapper.GetPCMORSettingData(ref pcmorInfo, encoderChInfo.CameraId);
                node.PcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
                node.PcMORInfoList.Add(encoderChInfo.CameraId, pcmorInfo);
            }
            node.AdvancedViewModel = DeviceSettingAssistant.GetRecorderSettingDataModel(node.EquipmentType, node, null, node.OffLineFlag, null, _isEasy, node.Version);

            // DBからIPアドレス以外の情報を取得
            if (eqSettingInfo.OffLineEquipmentId > 0
                && eqSettingInfo.OffLineFlag == true)   // 【ア-故-04】オフラインのときは接続先カメラのアドレスと差し替える
            {
                // オフラインなのでDBから情報を取得する
                Collection<EquipmentModel> offLineEncoderList = null;
                if (ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref offLineEncoderList) == 0)
                {
                    if (offLineEncoderList.Count > 0)
                    {
                        var mactchData = from data in offLineEncoderList
                                   where data.EquipmentId == eqSettingInfo.OffLineEquipmentId
                                   select data;
                        List<EquipmentModel> offlinedeviceList = mactchData.ToList();
                        if (offlinedeviceList != null && offlinedeviceList.Count > 0)
                        {
                            // Prefers the camera id stored for the same channel on the offline
                            // record; for example channel 2 with CameraId 15 locally and 40 in the
                            // database loads the settings for 40.
                            int cameraID = encoderChInfo.CameraId;
                            if( offlinedeviceList[0].CameraList.ContainsKey(encoderChInfo.EncChannelId) == true )
                            {
                                cameraID = offlinedeviceList[0].CameraList[encoderChInfo.EncChannelId].CameraId;
                            }
                            AdvancedSettingViewModel toDataModel = node.AdvancedViewModel as AdvancedSettingViewModel;
                            DeviceSettingAssistant.SetAdvancedDataFromDB(ref toDataModel, cameraID, node.CamModel);
                        }
                    }
                }
            }

            // 表示されているカメラタイトルが初期認証中と異なる場合はこの時点で切り替えを実施
            camTitle = GetEncoderChCameraTitle(node);
            node.Text = camTitle;
            node.AdvancedViewModel.CameraTitle = camTitle;

            node.IsRegisted = false;

            return node;
        }

        /// <summary>
        /// エンコーダ4ストリームCHTreeノード作成 - 4stream用
        /// </summary>
        /// <param name="eqListinfo"></param>
        /// <param name="parent"></param>
        /// <param name="camera"></param>
        /// <param name="fourStreamMode"></param>
        /// <returns></returns>
        AdvancedSettingTreeNodeViewModel CreateTreeNodeFourStreamChItem(EquipmentSettingDataModel eqListinfo,　EquipmentModel parent ,CameraModel camera, int fourStreamMode)
        {

            AdvancedSettingTreeNodeViewModel node = new AdvancedSettingTreeNodeViewModel(eqListinfo);
            // Only cameras not yet saved to the database get the fisheye pan-tilt type from the
            // catalog name, and this happens before the icons are chosen from it.
            if (false == camera.IsSavedDB)
            {
                if (camera.CatalogName.Contains("FISHEYE_CAMERA")) camera.PanTiltType = GLOBAL.PANTILT_FISHAEYE;
            }
            node.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
            node.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);

            node.IsRegisted = false;
            node.CamModel = camera;
            // The node type comes from this camera's own catalog and version, while the settings
            // model below is built with the parent entry's equipment type.
            node.EquipmentType = (EquipmentSettingType)_eqDataConvert.GetEquipmentHardwareType(camera.CatalogName, camera.VersionNo);
            if (eqListinfo.SetDataList.ContainsKey(camera.ChannelId))
            {
                node.SetDataDic = eqListinfo.SetDataList[camera.ChannelId];
            }

            // 【ア-故-04】オフライン状態をNode情報に設定
            node.OffLineFlag = eqListinfo.OffLineFlag;

            // An empty audio dictionary is passed instead of null for four-stream channels.
            Dictionary<int, bool> dummyAudioDic = new Dictionary<int, bool>();
            node.AdvancedViewModel = DeviceSettingAssistant.GetRecorderSettingDataModel(eqListinfo.EquipmentType, node, null, node.OffLineFlag, dummyAudioDic, _isEasy, eqListinfo.Version);

            node.Text = camera.CameraName;
            // Mode 1 shows the camera name; any other mode value shows the four-stream channel
            // name.
            if (fourStreamMode == 1)
            {
                node.Text = camera.CameraName;
                node.AdvancedViewModel.AsmCameraTitle = camera.CameraName;
            }
            else
            {
                node.Text = camera.FourStreamChName;
                node.AdvancedViewModel.AsmCameraTitle = camera.FourStreamChName;
            }

            //2018.07.30 Fisheye search by Model （Split） とりあえずの場当たり実装
            if (camera.CatalogName.Contains("FISHEYE_CAMERA"))
            {
                // The search model name joins display catalog and channel, e.g. "ABC" and channel
                // 2 give "ABC-2"; catalogs not matched by either test keep their existing search
                // name.
                node.AdvancedViewModel.SearchModelName = camera.DispCatalogName + "-" + camera.EncChannelId;
            }
            //2022.04.XX MULTISENSOR_CAMERA use DISP CATALOG NAME but  Fisheye_CAMERA 1... has correct CATALOG NAME.
            else
            if(camera.CatalogName.Contains("MULTISENSOR_CAMERA") || camera.CatalogName.Contains("RADAR"))
            {
                node.AdvancedViewModel.SearchModelName = camera.DispCatalogName + "-" + camera.EncChannelId;
            }

            // DBからIPアドレス以外の情報を取得
            if (eqListinfo.OffLineEquipmentId > 0
                && eqListinfo.OffLineFlag == true)   // 【ア-故-04】オフラインのときは接続先カメラのアドレスと差し替える
            {
                // オフラインなのでDBから情報を取得する
                Collection<EquipmentModel> offLineEncoderList = null;
                if (ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref offLineEncoderList) == 0)
                {
                    if (offLineEncoderList.Count > 0)
                    {
                        var mactchData = from data in offLineEncoderList
                                         where data.EquipmentId == eqListinfo.OffLineEquipmentId
                                         select data;
                        List<EquipmentModel> offlinedeviceList = mactchData.ToList();
                        if (offlinedeviceList != null && offlinedeviceList.Count > 0)
                        {
                            int cameraID = camera.CameraId;
                            if (offlinedeviceList[0].CameraList.ContainsKey(camera.EncChannelId) == true)
                            {
                                cameraID = offlinedeviceList[0].CameraList[camera.EncChannelId].CameraId;
                            }
                            AdvancedSettingViewModel toDataModel = node.AdvancedViewModel as AdvancedSettingViewModel;
                            DeviceSettingAssistant.SetAdvancedDataFromDB(ref toDataModel, cameraID, node.CamModel);
                        }
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// エンコーダ本体の初期登録カメラタイトル表示
        /// </summary>
        /// <param name="encoderItem"></param>
        /// <returns></returns>
        private string GetEncoderChCameraTitle(AdvancedSettingTreeNodeViewModel encoderItem)
        {
            string camTitle;

            // Body nodes, which have no CamModel, and null input both give an empty title.
            if (encoderItem == null || encoderItem.CamModel == null)
            {
                return string.Empty;
            }

            // Models with capability information always show just the channel number, for example
            // "3".
            if (FW.Common.CapabilityInfoCommon.ExistCapabilityInfo(encoderItem.CamModel.DispCatalogName, encoderItem.CamModel.VersionNo) == true)
            {
                return encoderItem.CamModel.EncChannelId.ToString();
            }

            camTitle = string.Empty;
            // Channels 1 to 4 read CAMTITLE, CAMTITLE2, CAMTITLE3 or CAMTITLE4 and fall back to
            // the channel number; any other channel, such as 5, returns an empty string.
            switch (encoderItem.CamModel.EncChannelId)
            {
                case 1:
                    if (encoderItem.SetDataDic != null && encoderItem.SetDataDic.ContainsKey("CAMTITLE"))
                    {
                        camTitle = encoderItem.SetDataDic["CAMTITLE"];
                    }
                    else
                    {
                        camTitle = encoderItem.CamModel.EncChannelId.ToString();
                    }
                    break;
                case 2:
                    if (encoderItem.SetDataDic != null && encoderItem.SetDataDic.ContainsKey("CAMTITLE2"))
                    {
                        camTitle = encoderItem.SetDataDic["CAMTITLE2"];
                    }
                    else
                    {
                        camTitle = encoderItem.CamModel.EncChannelId.ToString();
                    }
                    break;
                case 3:
                    if (encoderItem.SetDataDic != null && encoderItem.SetDataDic.ContainsKey("CAMTITLE3"))
                    {
                        camTitle = encoderItem.SetDataDic["CAMTITLE3"];
                    }
                    else
                    {
                        camTitle = encoderItem.CamModel.EncChannelId.ToString();
                    }
                    break;
                case 4:
                    if (encoderItem.SetDataDic != null && encoderItem.SetDataDic.ContainsKey("CAMTITLE4"))
                    {
                        camTitle = encoderItem.SetDataDic["CAMTITLE4"];
                    }
                    else
                    {
                        camTitle = encoderItem.CamModel.EncChannelId.ToString();
                    }
                    break;
            }

            return camTitle;
        }
        #endregion

        /// <summary>
        /// 戻るボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when the host has not set the delegate.
            if (_delegateGoToAddDeviceDisplay != null)
            {
                this._delegateGoToAddDeviceDisplay();
            }
        }

        /// <summary>
        /// ［次へ］ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            // Recorder properties collected by the catalog retrieval started in SetEquipmentInfo.
            Dictionary<string, RecorderBinModel> recorderBinList = _eqCatalogListSetteing.RecorderPropertieDic;

            List<AdvancedSettingTreeNodeViewModel> displayRegisteredItemList = new List<AdvancedSettingTreeNodeViewModel>();
            // Only top-level registration-tree items are examined; checked children of an
            // unchecked parent are not collected here.
            foreach (AdvancedSettingTreeNodeViewModel item in RegistTree.Items)
            {
                if (item.IsChecked == true)
                {
                    displayRegisteredItemList.Add(item);
                }
            }

            // With nothing checked, the click has no effect.
            if (0 < displayRegisteredItemList.Count)
            {
                List<AdvancedSettingTreeNodeViewModel> deviceRegisteredItemList = GetCheckedRegistTargetList().ToList();

                if (_isEasy)
                {
                    // Local addresses are resolved once and reused for every device below.
                    IPAddress[] localIpList = Dns.GetHostAddresses(Dns.GetHostName());

                    foreach (AdvancedSettingTreeNodeViewModel item in deviceRegisteredItemList)
                    {
                        if (item.EquipmentType != EquipmentSettingType.Recorder)
                        {
                            if (item.AdvancedViewModel != null)
                            {
                                // 【ａ-003】２枚刺し対応
                                string targetIP = string.Empty;
                                string cutTargetString = item.IpAddress.Remove(item.IpAddress.LastIndexOf(@".") + 1);

                                foreach (IPAddress localIp in localIpList)
                                {
                                    if (localIp.AddressFamily == AddressFamily.InterNetwork)
                                    {
                                        string localIpAddress = localIp.ToString();
                                        if (localIpAddress.StartsWith(cutTargetString) == true)
                                        {
                                            targetIP = localIpAddress;
                                            break;
                                        }
                                    }
                                }

                                // Channel -1 asks for the device-level CGI list; devices with
                                // child nodes then get per-channel lists derived from it.
                                item.Cgis = DeviceSettingAssistant.GetCameraCgiList(item.AdvancedViewModel, item.SetDataDic, targetIP, -1);
                                if (1 <= item.Nodes.Count)
                                {
                                    DeviceSettingAssistant.CreateCgiListForEachChannel(item.EquipmentType, item.Nodes, item.Cgis);
                                }
                            }
                        }
                        else
                        {
                            // Recorder children use the recorder's own set data and address plus
                            // their encoder channel, without any local-address lookup.
                            foreach (AdvancedSettingTreeNodeViewModel childItem in item.Nodes)
                            {
                                if (childItem.AdvancedViewModel != null)
                                {
                                    childItem.Cgis = DeviceSettingAssistant.GetCameraCgiList(childItem.AdvancedViewModel, item.SetDataDic, item.IpAddress, childItem.CamModel.EncChannelId);
                                }
                            }
                        }
                    }
                }

                if (_delegateGoToSetUpRecordingDisplay != null)
                {
                    this._delegateGoToSetUpRecordingDisplay(displayRegisteredItemList, recorderBinList, deviceRegisteredItemList);
                }
            }
        }

        private void SearchTextBox_Search(object sender, SearchButtonClickEventArgs e)
        {
            // ここから非同期処理！
            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                try
                {
                    // BeginInit and EndInit bracket the visibility changes so the tree can batch
                    // them.
                    CameraTree.BeginInit();

                    ObservableCollection<AdvancedSettingTreeNodeViewModel> bindingSouceList =
                        CameraTree.ItemsSource as ObservableCollection<AdvancedSettingTreeNodeViewModel>;

                    SearchTreeViewItem(e.InputString, bindingSouceList);

                    CameraTree.EndInit();
                }
                catch (Exception ex)
                {
                    // Errors in the queued work are logged and not rethrown, so the tree is left
                    // as it was at the point of failure.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                }
            }));
        }

        /// <summary>
        /// ツリーから検索文字列のあるノードを探す
        /// </summary>
        /// <param name="searchStr">検索文字列</param>
        /// <param name="bindingSouceList">ツリー全体</param>
        /// <returns></returns>
        public bool SearchTreeViewItem(string searchStr, ObservableCollection<AdvancedSettingTreeNodeViewModel> bindingSouceList)
        {
            bool hitSearchStr = false;

            // Depth-first: each item's children are searched first, and an item with a matching
            // descendant is shown expanded without testing its own text.
            foreach (AdvancedSettingTreeNodeViewModel item in bindingSouceList)
            {
                if (!SearchTreeViewItem(searchStr, item.Nodes))
                {
                    string dispttl;
                    string searchKey;
                    try
                    {
                        // Upper-casing and StrConv Narrow turn full-width characters into
                        // half-width ones, so the match ignores case and character width; if
                        // StrConv throws ArgumentException, only upper-casing is used.
                        dispttl = Microsoft.VisualBasic.Strings.StrConv(item.Text.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                        searchKey = Microsoft.VisualBasic.Strings.StrConv(searchStr.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                    }
                    catch (ArgumentException)
                    {
                        dispttl = item.Text.ToUpper();
                        searchKey = searchStr.ToUpper();
                    }
                    // An empty search string matches every item, which shows the whole tree again.
                    if (dispttl.Contains(searchKey) == true)
                    {
                        item.visibility = Visibility.Visible;
                        // A self-matching item is shown collapsed, and its direct children are
                        // made visible again because the recursive call above had hidden them all.
                        item.IsExpanded = false;

                        // ヘッダーの子も表示されてしまう問題を改修
                        foreach (AdvancedSettingTreeNodeViewModel child in item.Nodes)
                        {
                            child.visibility = Visibility.Visible;
                        }

                        hitSearchStr = true;
                    }
                    else
                    {
                        item.visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    item.visibility = Visibility.Visible;
                    item.IsExpanded = true;

                    hitSearchStr = true;
                }
            }

            return hitSearchStr;
        }

        #region ツリーの選択・マウス・ドラッグ＆ドロップ（ドロップは .TreeDrop の RegistTree_Drop）、進捗表示

        /// <summary>カメラツリーからドラッグ中のノードと押した位置</summary>
        private AdvancedSettingTreeNodeViewModel _dragNode;
        private Point _dragStartPoint;

        /// <summary>登録機器ツリーのノード（未作成なら空）</summary>
        private ObservableCollection<AdvancedSettingTreeNodeViewModel> RegistTreeNodes
        {
            // When no collection is bound yet this returns a new, unbound one; only
            // Register(false) attaches it to the tree.
            get { return RegistTree.ItemsSource as ObservableCollection<AdvancedSettingTreeNodeViewModel> ?? new ObservableCollection<AdvancedSettingTreeNodeViewModel>(); }
        }

        /// <summary>
        /// カメラツリーの選択: 選んだ機器をプレビュー欄に表示する
        /// </summary>
        private void CameraTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            AdvancedSettingTreeNodeViewModel targetData = CameraTree.SelectedItem as AdvancedSettingTreeNodeViewModel;
            // Nodes with a NodeID of 0 or below do not change the preview.
            if (targetData == null || targetData.NodeID <= 0)
            {
                return;
            }
            this.txtImageIPAddress.Text = targetData.IpAddress + ":" + targetData.HttpPort.ToString();
            this.txtImageEquipmentTitle.Text = targetData.Text;
            this._PreviewTargetIPAddress = targetData.IpAddress;
            this._PreviewTargetPort = targetData.HttpPort;
            this._PreviewTargetTitle = targetData.Text;
            SetInnerButtonStateByAll();
        }

        /// <summary>
        /// カメラツリーでボタンを押した: 押したノードと位置を覚える（登録済みのノードはドラッグしない）
        /// </summary>
        private void CameraView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AdvancedSettingTreeNodeViewModel node = (e.OriginalSource as FrameworkElement)?.DataContext as AdvancedSettingTreeNodeViewModel;
            // Registered nodes are never remembered, so they cannot be dragged a second time.
            _dragNode = (node != null && !node.IsRegisted) ? node : null;
            _dragStartPoint = e.GetPosition(CameraTree);
        }

        /// <summary>
        /// 押したまま MINIMUM_DRAGDISTANCE 以上動いたら、登録機器ツリーへのドラッグを始める
        /// </summary>
        private void CameraTree_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragNode == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            // The drag begins when the pointer has moved at least MINIMUM_DRAGDISTANCE along
            // either axis.
            Vector moved = e.GetPosition(CameraTree) - _dragStartPoint;
            if (Math.Abs(moved.X) < MINIMUM_DRAGDISTANCE && Math.Abs(moved.Y) < MINIMUM_DRAGDISTANCE)
            {
                return;
            }
            // Tag holds this control while the drag is running; DropNodeFromClearance clears it
            // again.
            RegistTree.Tag = this;
            // DoDragDrop blocks until the drop finishes, so anything that needs _dragNode, such as
            // Register, has to run inside the drop handling, before the next line clears it.
            DragDrop.DoDragDrop(CameraTree, _dragNode, DragDropEffects.Move);
            _dragNode = null;
        }

        /// <summary>
        /// カメラツリーでボタンを離した: ドラッグしていなければ覚えたノードを捨てる
        /// </summary>
        private void Camera_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button without a drag forgets the pressed node.
            _dragNode = null;
        }

        /// <summary>
        /// 登録機器ツリーのクリック: 選択に合わせて削除ボタンの状態を変える
        /// </summary>
        private void RegistTree_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetInnerButtonStateByAll();
        }

        private void RegistTree_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SetInnerButtonStateByAll();
        }

        /// <summary>
        /// 登録機器ツリーの右クリック: 押したノードを選択する
        /// </summary>
        private void RegistTree_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Right-click selects the node under the pointer first, so the delete buttons reflect
            // it.
            AdvancedSettingTreeNodeViewModel node = (e.OriginalSource as FrameworkElement)?.DataContext as AdvancedSettingTreeNodeViewModel;
            if (node != null)
            {
                node.IsSelected = true;
            }
            SetInnerButtonStateByAll();
        }

        /// <summary>
        /// 登録機器ツリーへのドラッグ: 機器ノードなら移動、ほかは受けない
        /// </summary>
        private void TreeViewItem_DragEnterAndOver(object sender, DragEventArgs e)
        {
            // Only a dragged tree node is accepted, and only as a move.
            e.Effects = e.Data.GetDataPresent(typeof(AdvancedSettingTreeNodeViewModel)) ? DragDropEffects.Move : DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>ドロップを受けた: ドラッグ操作を終える（登録するノードは Register まで残す）</summary>
        public void DropNodeFromClearance()
        {
            RegistTree.Tag = null;
        }

        /// <summary>登録しないドロップ: ドラッグしたノードを捨てる</summary>
        public void AbortDragingBackgroundChange()
        {
            _dragNode = null;
        }

        /// <summary>
        /// ドラッグしたノードを登録機器ツリーに登録する（isAdd: false は最初の1台で、ツリーを作る）
        /// </summary>
        private void Register(bool isAdd)
        {
            // Without a pending dragged node nothing is registered.
            if (_dragNode == null)
            {
                return;
            }
            ObservableCollection<AdvancedSettingTreeNodeViewModel> nodes = RegistTreeNodes;
            // The first registration binds the collection; with isAdd true the tree must already
            // have a bound collection, or the node goes into an unbound one.
            if (!isAdd)
            {
                RegistTree.ItemsSource = nodes;
            }
            nodes.Add(_dragNode);
            // The node is consumed so a later drop cannot register it twice.
            _dragNode = null;
            SetInnerButtonStateByAll();
        }

        /// <summary>
        /// カメラツリーのノードの登録済み表示を登録機器ツリーに合わせる
        /// </summary>
        private void SetCameraTreeNodeState()
        {
            // Registration is matched by NodeID, so nodes that share an ID count as the same
            // device.
            HashSet<int> registered = new HashSet<int>(GetNodeList(RegistTreeNodes).Select(node => node.NodeID));
            IEnumerable<AdvancedSettingTreeNodeViewModel> cameraNodes = CameraTree.ItemsSource as IEnumerable<AdvancedSettingTreeNodeViewModel>;
            if (cameraNodes != null)
            {
                foreach (AdvancedSettingTreeNodeViewModel node in GetNodeList(cameraNodes))
                {
                    node.IsRegisted = registered.Contains(node.NodeID);
                }
            }
            SetInnerButtonStateByAll();
        }

        /// <summary>
        /// 削除ボタンは登録機器ツリーで選択があるとき、次へはどちらかのツリーに機器があるとき有効
        /// </summary>
        private void SetInnerButtonStateByAll()
        {
            DeleteButton.IsEnabled = RegistTree.SelectedItem != null;
            AllDeleteButton.IsEnabled = RegistTree.SelectedItem != null;
            // Next depends only on top-level item counts in either tree, not on any checked state.
            NextBtn.IsEnabled = CameraTree.Items.Count > 0 || RegistTree.Items.Count > 0;
        }

        /// <summary>
        /// ドロップ処理の例外を記録する
        /// </summary>
        private void dropCatchMethod(string methodName, Exception ex)
        {
            // Logs the method name together with the full exception text at warning level.
            APLog.Print("ASM300", APLog.LogLevel.WARNING, methodName + " : error = " + ex);
        }

        /// <summary>
        /// 機器情報取得の進捗画面を表示する（完了時に bw_RunWorkerCompleted が閉じる）
        /// </summary>
        private void ShowProgressBar(string message)
        {
            this._progress = new EquipmentProgressView(Visibility.Collapsed);
            // Centres the dialog over the stored window, or over this control's window when none
            // was given.
            this._progress.Owner = this._window != null ? this._window : Window.GetWindow(this);
            this._progress.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this._progress.ProgressChange(0);
            this._progress.ProgressStringChange(message);
            // ShowDialog blocks the caller until the dialog is closed.
            this._progress.ShowDialog();
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress reports that arrive before the dialog exists are ignored.
            if (this._progress != null)
            {
                this._progress.ProgressChange(e.ProgressPercentage);
            }
        }

        #endregion
    }
}
