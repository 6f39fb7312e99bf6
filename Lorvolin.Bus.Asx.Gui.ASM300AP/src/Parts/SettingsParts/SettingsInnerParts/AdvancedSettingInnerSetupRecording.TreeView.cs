/*
 * Rebuilds the recording-settings tree and the per-camera option lists behind its combo boxes from
 * a list of recorders and stand-alone devices. SetTreeView copies each device node and its
 * children, gives every copy a NodeID from one counter, and derives compression, stream type,
 * resolution, frame rate, quality, rotation and authentication lists for each non-mic child,
 * narrowing capability lists where the capability managers allow it. A second pass over the copies
 * fills linked-camera lists for microphones, and live, SSL, cipher and MOR lists for recorder
 * children whose catalog name starts with "IND_". A third pass points every view model's change
 * callbacks at this control's handlers. It then records each shown node's SmartCoding value in
 * _smartCodingDic, keeps all copies in _registEquipmentList and binds the shown ones to
 * RegistTree.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerSetupRecording.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerSetupRecording : UserControl
    {
        /// <summary>
        /// ツリービューにNodeをセットする
        /// </summary>
        /// <param name="eqList">機器一覧</param>
        public void SetTreeView(List<AdvancedSettingTreeNodeViewModel> treeInfoList
            , Dictionary<string, RecorderBinModel> binInfo
            ,List<AdvancedSettingTreeNodeViewModel> eqList
            ,Window window)
        {
            // Start marker for the debug log; the matching "End" entry is written as the method's
            // last step, so the pair brackets the whole rebuild.
            APLog.PrintEx("ASM300"
                , APLog.LogLevel.DEBUG
                , "Start");
            // The item style and both item sources are cleared before anything is built. The tree
            // gets its new source and then its style back only at the end of the method; the
            // equipment grid is left with no source.
            RegistTree.ItemContainerStyle = null;
            DataGridEquipmentList.ItemsSource = null;
            RegistTree.ItemsSource = null;
            // Keeps the recorder bin data in a field for this control's other members; this method
            // does not read it again.
            _recorderPropertieDic = binInfo;

            // equipmentList receives every copied top-level node, shown or not, and ends up in
            // _registEquipmentList, while treeViewSource holds only the nodes that go into the
            // tree.
            List<AdvancedSettingTreeNodeViewModel> equipmentList = new List<AdvancedSettingTreeNodeViewModel>();
            ObservableCollection<AdvancedSettingTreeNodeViewModel> treeViewSource = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
            // Stored in a field for use elsewhere in the control; this method only saves it.
            _window = window;

            // Parents and children share one counter, numbered depth first from 1. With recorder A
            // holding two cameras and recorder B holding one, A gets 1, its cameras 2 and 3, B
            // gets 4 and its camera 5.
            int loopCnt = 1;
            foreach (AdvancedSettingTreeNodeViewModel node in eqList)
            {
                // The copy's Nodes list is cleared and then refilled with copies of the source
                // node's children. The inner loop below therefore reads node.Nodes, not
                // nodeInfo.Nodes.
                AdvancedSettingTreeNodeViewModel nodeInfo = node.GetCopy();
                nodeInfo.NodeID = loopCnt++;
                nodeInfo.Nodes.Clear();

                // The recorder model ID is worked out once per parent from its display catalog
                // name. It is reused by every child's compression, resolution and quality lookups.
                int regModelId = DeviceSettingAssistant.GetRecorderModelIDForSetBin(nodeInfo.RecorderInfo.DispCatalogName);

                foreach (AdvancedSettingTreeNodeViewModel camera in node.Nodes)
                {
                    // Each child is copied and numbered before any of its settings are derived, so
                    // its NodeID is already set when later passes put it into linked-camera lists.
                    AdvancedSettingTreeNodeViewModel registCameraInfo = camera.GetCopy();
                    registCameraInfo.NodeID = loopCnt++;

                    /*
                     * 装置項目
                     */
                    APLog.PrintEx("ASM300"
                        , APLog.LogLevel.DEBUG
                        , "SearchModelName=" + registCameraInfo.AdvancedViewModel?.SearchModelName + ", BaseModelName=" + registCameraInfo.AdvancedViewModel?.BaseModelName + "　");
                    // Non-mic children get their option lists built from the camera's
                    // capabilities; microphone children fall to the else branch, which drops those
                    // lists.
                    if (registCameraInfo.EquipmentType != EquipmentSettingType.MIC)
                    {
                        // Width and height stay 0 when no resolution matches Stream1Resolution.
                        // They are passed to GetCamInfo as the current stream size, with the width
                        // held in resolutionId and the height in rezoneId.
                        int resolutionId = 0;
                        int rezoneId = 0;
                        // Looks up the resolution entry for the current Stream 1 resolution ID.
                        resolution oResolution = CameraSettingManager.Instance.GetResolutionByID(registCameraInfo.AdvancedViewModel.Stream1Resolution);
                        if (oResolution != null)
                        {
                            resolutionId = oResolution.width;
                            rezoneId = oResolution.height;
                        }
                        // camCapability may be null. Every later use reads its lists through ?.,
                        // so a missing entry passes null lists on to the resolution, rate and
                        // quality builders.
                        CameraSettingManager.CamInfo camCapability = CameraSettingManager.Instance.GetCamInfo(
                                                                    registCameraInfo.AdvancedViewModel.SearchModelName
                                                                    , registCameraInfo.AdvancedViewModel.CompressionTechnology
                                                                    , resolutionId
                                                                    , rezoneId
                                                                    , registCameraInfo.AdvancedViewModel.SmartCoding
                                                                    , camera.AdvancedViewModel.BaseModelName);

                        // RecCapabilityInfo.tsvの対象区分以外に絞り込む（対応CH以外に間引き）
                        if (camCapability != null && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(registCameraInfo.AdvancedViewModel.SearchModelName)
                            && RecCapabilityInfoManager.Instance.IsRecCapabilityName(registCameraInfo.AdvancedViewModel.BaseModelName))
                        {
                            // The narrowing runs only when a capability entry was found, the
                            // search model name itself is not a capability name, and the base
                            // model name is one.
                            APLog.PrintEx("ASM300"
                                , APLog.LogLevel.DEBUG
                                , "RecCapability対応カメラ間引き SearchModelName=" + registCameraInfo.AdvancedViewModel.SearchModelName + ", BaseModelName=" + registCameraInfo.AdvancedViewModel.BaseModelName + "　");

                            // RecCapability対応したxfpsだけ表示する
                            bool isRadarCh = false;

                            // FV-MB1701-IP、FV-MB1701IP-AIR はレーダー有無判定
                            if (RadarCommon.IsMillimeterWaveRadar(registCameraInfo.AdvancedViewModel.SearchModelName))
                            {
                                // DeviceInfoがnullは異常状態だがチェックはしない
                                if ( registCameraInfo.AdvancedViewModel.DeviceInfo != null && registCameraInfo.AdvancedViewModel.DeviceInfo.EncChannelId > 0)
                                {   // CH値不明だとエラー
                                    // The radar channel check is made only when DeviceInfo exists
                                    // and EncChannelId is positive. In every other case isRadarCh
                                    // stays false and the camera frame-rate list is narrowed.
                                    isRadarCh = RadarCommon.IsRadarCh(registCameraInfo.AdvancedViewModel.DeviceInfo.EncChannelId);
                                    APLog.PrintEx("ASM300"
                                    , APLog.LogLevel.DEBUG
                                    , string.Format("レーダーCH={0}", isRadarCh));
                                }
                                else
                                {
                                    APLog.PrintEx("ASM300"
                                    , APLog.LogLevel.DEBUG
                                    , "レーダーだがCH不明な為、カメラ用フレームレートを作成");
                                }
                            }
                            // The rate, quality and resolution lists in camCapability are replaced
                            // in place. The narrowed lists are the ones handed to
                            // GetMpegH264Resolution, GetRate and GetQuality below.
                            camCapability.rate = CapabilityInfoCommon.NarrowDownFrameRateList(registCameraInfo.AdvancedViewModel.SearchModelName, camCapability.rate ,isRadarCh);

                            // Quality entries are narrowed by search model name only.
                            camCapability.quality = CapabilityInfoCommon.NarrowDownQualityList(registCameraInfo.AdvancedViewModel.SearchModelName, camCapability.quality);
                            // Resolution entries are narrowed by search model name and the current
                            // compression setting.
                            camCapability.resolution = CapabilityInfoCommon.NarrowDownResolutionList(registCameraInfo.AdvancedViewModel.SearchModelName, camCapability.resolution,registCameraInfo.AdvancedViewModel.CompressionTechnology, 1, "") ;
                        }
                        // C# cannot pass a property by ref, so each ref-style lookup copies the
                        // property into a local, lets the helper adjust it, and writes it back.
                        // The same pattern repeats for stream type, resolutions, rate, quality and
                        // rotation.
                        int compressTech = registCameraInfo.AdvancedViewModel.CompressionTechnology;
                        // The compression list depends on the recorder's version, catalog name and
                        // offline flag. compressTech comes back possibly changed, and every later
                        // lookup in this branch reads the written-back value, so this step must
                        // stay first.
                        registCameraInfo.AdvancedViewModel.CompressionTechnologyItem = DeviceSettingAssistant.GetCompressType(registCameraInfo.AdvancedViewModel.SearchModelName, regModelId, nodeInfo.RecorderInfo.VersionNo, nodeInfo.RecorderInfo.DispCatalogName, nodeInfo.OffLineFlag, ref compressTech,registCameraInfo.AdvancedViewModel.DeviceInfo);
                        registCameraInfo.AdvancedViewModel.CompressionTechnology = compressTech;

                        // Seeds the ref argument with the current Stream 1 resolution so the
                        // helper can keep or replace it.
                        int resolution = registCameraInfo.AdvancedViewModel.Stream1Resolution;

                        // Same ref round trip for the stream type.
                        int stramType = registCameraInfo.AdvancedViewModel.StreamType;
                        // The CompressionTechnology int is cast through byte before becoming
                        // CompressType, which keeps only its low 8 bits: 257 would become 1. The
                        // parent type here is read from ParentDeviceInfo as it stands on the child
                        // copy, which is re-pointed to the new parent only at the end of this
                        // iteration.
                        registCameraInfo.AdvancedViewModel.StreamTypeItem = DeviceSettingAssistant.GetStreamType(registCameraInfo.AdvancedViewModel.DeviceInfo
                            , registCameraInfo.AdvancedViewModel.ParentDeviceInfo.EquipmentType
                            , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                            , (AdvancedSettingViewModel.LiveTargetType)registCameraInfo.AdvancedViewModel.Live
                            , ref stramType);
                        registCameraInfo.AdvancedViewModel.StreamType = stramType;
                        // The image mode is computed once and shared by the Stream 1 list and the
                        // Stream 2 to 4 lists below.
                        string setDataImageMode = DeviceSettingAssistant.GetSetDataImageMode(registCameraInfo.AdvancedViewModel.SearchModelName, registCameraInfo.SetDataDic,
                                                                                                registCameraInfo.AdvancedViewModel.FourStreamMode,
                                                                                                registCameraInfo.AdvancedViewModel.FourStreamModeDefault);
                        // Builds the Stream 1 resolution list from the narrowed capability
                        // resolutions, the parent's version and offline flag, and the recorder
                        // model. resolution returns the chosen ID.
                        registCameraInfo.AdvancedViewModel.Stream1ResolutionItem = DeviceSettingAssistant.GetMpegH264Resolution(registCameraInfo.AdvancedViewModel.SearchModelName
                                                                                                    , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                                                                                                    , 0, 0
                                                                                                    , registCameraInfo.AdvancedViewModel
                                                                                                    , registCameraInfo.AdvancedViewModel.ParentDeviceInfo.Version
                                                                                                    , registCameraInfo.AdvancedViewModel.ParentDeviceInfo.OffLineFlag
                                                                                                    , regModelId
                                                                                                    , ref resolution
                                                                                                    , camCapability?.resolution
                                                                                                    , registCameraInfo.AdvancedViewModel.BaseModelName
                                                                                                    , setDataImageMode) ;

                        // JPEGのときはResolution変更が後段で行われるのでセットしない
                        if (registCameraInfo.AdvancedViewModel.CompressionTechnology != 1)
                        {
                            // When CompressionTechnology is 1, the ID returned at the Stream 1
                            // lookup is discarded and Stream1Resolution keeps its earlier value.
                            registCameraInfo.AdvancedViewModel.Stream1Resolution = resolution;
                        }


                        // The selected rate is logged before and after GetRate so a change made by
                        // the helper shows up in the debug log.
                        var selectedRate = registCameraInfo.AdvancedViewModel.Rate;
                        APLog.PrintEx("ASM300"
                                , APLog.LogLevel.DEBUG
                                , string.Format("GetRate前 selectedRate={0}", selectedRate));
                        // The rate list is built from the narrowed capability rates and the
                        // RateLimit. selectedRate may come back changed.
                        registCameraInfo.AdvancedViewModel.RateItem = DeviceSettingAssistant.GetRate(registCameraInfo.AdvancedViewModel.SearchModelName
                            , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                            , 0, 0, ref selectedRate ,camCapability?.rate,false, registCameraInfo.AdvancedViewModel.BaseModelName,registCameraInfo.AdvancedViewModel.RateLimit, registCameraInfo.AdvancedViewModel);
                        registCameraInfo.AdvancedViewModel.Rate = selectedRate;
                        APLog.PrintEx("ASM300"
                                , APLog.LogLevel.DEBUG
                                , string.Format("GetRate後 selectedRate={0}", selectedRate));

                        // CheckRate tests the written-back rate against the new list. On failure
                        // the rate becomes -1 and the list is dropped, so that camera's rate combo
                        // has no choices.
                        if( DeviceSettingAssistant.CheckRate(registCameraInfo.AdvancedViewModel.Rate, registCameraInfo.AdvancedViewModel.RateItem) == false)
                        {   // 値がリストのFPSにない場合は強制クリアする
                            APLog.PrintEx("ASM300"
                                , APLog.LogLevel.DEBUG
                                , string.Format("選択値がリストに含まれない為、リストをクリアする rate={0}", selectedRate));
                            registCameraInfo.AdvancedViewModel.Rate = -1;
                            registCameraInfo.AdvancedViewModel.RateItem = null;
                        }
                        // Quality follows the same ref pattern, using the recorder model and the
                        // narrowed quality list.
                        int quality = registCameraInfo.AdvancedViewModel.ImageQuality;
                        registCameraInfo.AdvancedViewModel.ImageQualityItem = DeviceSettingAssistant.GetQuality(registCameraInfo.AdvancedViewModel.SearchModelName
                            , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                            , 0, 0, regModelId,ref quality,camCapability?.quality
                            , registCameraInfo.AdvancedViewModel.BaseModelName);
                        registCameraInfo.AdvancedViewModel.ImageQuality = quality;

                        // One maxStramResolution variable is passed by ref to the Stream 2, 3 and
                        // 4 lookups in turn. Whatever the Stream 2 call leaves in it is the
                        // starting value for the Stream 3 call, and so on.
                        int maxStramResolution = 0;


                        // An extra stream is rebuilt only if it already has an item list; streams
                        // whose list is null are left as they are. Each list is built against
                        // Stream1Resolution, so these blocks must run after the Stream 1
                        // write-back.
                        if (registCameraInfo.AdvancedViewModel.Stream2ResolutionItem != null)
                        {
                            // The 2 selects the stream; the result's resolutionlist and the
                            // updated maximum feed the table built next.
                            var resolutioninfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(
                                            registCameraInfo.AdvancedViewModel.SearchModelName
                                            , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                                            , 0, 0
                                            , registCameraInfo.AdvancedViewModel
                                            , regModelId
                                            , registCameraInfo.AdvancedViewModel.Stream1Resolution
                                            , ref maxStramResolution
                                            , registCameraInfo.AdvancedViewModel.BaseModelName
                                            , 2
                                            ,setDataImageMode);

                            var stream2Resolution = registCameraInfo.AdvancedViewModel.Stream2Resolution;
                            // The flag is true only when both the Stream 1 resolution and the
                            // four-stream mode equal their defaults. It is passed with this
                            // stream's default and the maximum, and the chosen ID comes back in
                            // stream2Resolution.
                            registCameraInfo.AdvancedViewModel.Stream2ResolutionItem
                                = DeviceSettingAssistant.GetResolutionTableImagePattern(resolutioninfo.resolutionlist,
                                (registCameraInfo.AdvancedViewModel.Stream1Resolution == registCameraInfo.AdvancedViewModel.Stream1ResolutionDefault) &&
                                 (registCameraInfo.AdvancedViewModel.FourStreamMode == registCameraInfo.AdvancedViewModel.FourStreamModeDefault),
                                registCameraInfo.AdvancedViewModel.Stream2ResolutionDefault,
                                maxStramResolution,
                                ref stream2Resolution);
                            registCameraInfo.AdvancedViewModel.Stream2Resolution = stream2Resolution;
                        }
                        // Same steps as Stream 2, with stream index 3 and the Stream 3 default.
                        if (registCameraInfo.AdvancedViewModel.Stream3ResolutionItem != null)
                        {
                            var resolutioninfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(
                                            registCameraInfo.AdvancedViewModel.SearchModelName
                                            , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                                            , 0, 0
                                            , registCameraInfo.AdvancedViewModel
                                            , regModelId
                                            , registCameraInfo.AdvancedViewModel.Stream1Resolution
                                            , ref maxStramResolution
                                            , registCameraInfo.AdvancedViewModel.BaseModelName
                                            , 3
                                            , setDataImageMode);

                            var stream3Resolution = registCameraInfo.AdvancedViewModel.Stream3Resolution;
                            registCameraInfo.AdvancedViewModel.Stream3ResolutionItem
                                = DeviceSettingAssistant.GetResolutionTableImagePattern(resolutioninfo.resolutionlist,
                                (registCameraInfo.AdvancedViewModel.Stream1Resolution == registCameraInfo.AdvancedViewModel.Stream1ResolutionDefault) &&
                                 (registCameraInfo.AdvancedViewModel.FourStreamMode == registCameraInfo.AdvancedViewModel.FourStreamModeDefault),
                                registCameraInfo.AdvancedViewModel.Stream3ResolutionDefault,
                                maxStramResolution,
                                ref stream3Resolution);
                            registCameraInfo.AdvancedViewModel.Stream3Resolution = stream3Resolution;
                        }
                        // Same steps again for Stream 4, with index 4.
                        if (registCameraInfo.AdvancedViewModel.Stream4ResolutionItem != null)
                        {
                            var resolutioninfo = DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(
                                            registCameraInfo.AdvancedViewModel.SearchModelName
                                            , (CompressType)(byte)registCameraInfo.AdvancedViewModel.CompressionTechnology
                                            , 0, 0
                                            , registCameraInfo.AdvancedViewModel
                                            , regModelId
                                            , registCameraInfo.AdvancedViewModel.Stream1Resolution
                                            , ref maxStramResolution
                                            , registCameraInfo.AdvancedViewModel.BaseModelName
                                            , 4
                                            , setDataImageMode);

                            var stream4Resolution = registCameraInfo.AdvancedViewModel.Stream4Resolution;
                            registCameraInfo.AdvancedViewModel.Stream4ResolutionItem
                                = DeviceSettingAssistant.GetResolutionTableImagePattern(resolutioninfo.resolutionlist,
                                (registCameraInfo.AdvancedViewModel.Stream1Resolution == registCameraInfo.AdvancedViewModel.Stream1ResolutionDefault) &&
                                 (registCameraInfo.AdvancedViewModel.FourStreamMode == registCameraInfo.AdvancedViewModel.FourStreamModeDefault),
                                registCameraInfo.AdvancedViewModel.Stream4ResolutionDefault,
                                maxStramResolution,
                                ref stream4Resolution);
                            registCameraInfo.AdvancedViewModel.Stream4Resolution = stream4Resolution;
                        }

                        // Rotation choices depend on the Stream 1 resolution and are rebuilt only
                        // when a rotation list already exists.
                        if (registCameraInfo.AdvancedViewModel.ImageRotationItem != null)
                        {
                            // The selection is set to -1 while the list is replaced, then the ID
                            // returned through ref is written back.
                            int orgRotationId = registCameraInfo.AdvancedViewModel.ImageRotation;
                            registCameraInfo.AdvancedViewModel.ImageRotation = -1;
                            registCameraInfo.AdvancedViewModel.ImageRotationItem = DeviceSettingAssistant.CreateImageRotationItems(registCameraInfo.AdvancedViewModel.Stream1Resolution, ref orgRotationId);
                            registCameraInfo.AdvancedViewModel.ImageRotation = orgRotationId;
                        }

                        ///モード
                        if (registCameraInfo.AdvancedViewModel.InterNetMode != 1
                            && registCameraInfo.AdvancedViewModel.InterNetMode != 2)
                        {
                            // Any mode other than 1 or 2 is normalised to 2; for example, a loaded
                            // 0 becomes 2.
                            registCameraInfo.AdvancedViewModel.InterNetMode = 2;
                        }
                    }
                    else
                    {
                        // Microphones get no resolution, compression, rate or quality lists, and
                        // fixed resolution and compression values.
                        registCameraInfo.AdvancedViewModel.Stream1ResolutionItem = null;
                        registCameraInfo.AdvancedViewModel.Stream1Resolution = 1;
                        registCameraInfo.AdvancedViewModel.CompressionTechnologyItem = null;
                        registCameraInfo.AdvancedViewModel.CompressionTechnology = 4;
                        registCameraInfo.AdvancedViewModel.RateItem = null;
                        registCameraInfo.AdvancedViewModel.ImageQualityItem = null;
                    }


                    // Authentication choices are built only for children of a recorder node.
                    if (nodeInfo.EquipmentType == EquipmentSettingType.Recorder)
                    {
                        ///カメラ認証
                        {
                            // dispEnable is an output of GetAuthenticationItem and ends up in
                            // AuthenticationIsEnabled.
                            int dispEnable = 0;     //0：非表示，1：表示
                            int default_authentication = (int)registCameraInfo.AdvancedViewModel.DeviceInfo.Authentication;

                            // The fourth argument is true when the camera model has a non-zero
                            // CameraId.
                            registCameraInfo.AdvancedViewModel.AuthenticationItem = DeviceSettingAssistant.GetAuthenticationItem(
                                registCameraInfo.EquipmentType
                                , registCameraInfo.CamModel.DispCatalogName
                                , registCameraInfo.CamModel.CatalogName
                                , !registCameraInfo.CamModel.CameraId.Equals(0)
                                , registCameraInfo.OffLineFlag
                                , ref dispEnable
                                , ref default_authentication
                                , registCameraInfo.CamModel.BaseCatalogName);
                            // The selected value is taken straight from DeviceInfo.Authentication.
                            registCameraInfo.AdvancedViewModel.Authentication = (int)registCameraInfo.AdvancedViewModel.DeviceInfo.Authentication;
                            registCameraInfo.AdvancedViewModel.AuthenticationIsEnabled = dispEnable;
                        }
                    }

                    // All three parent links point at the copied parent, not the source node, so
                    // later lookups through Parent or ParentDeviceInfo see the copy that is shown
                    // and edited.
                    registCameraInfo.Parent = nodeInfo;
                    registCameraInfo.ParentNodeID = nodeInfo.NodeID;
                    registCameraInfo.AdvancedViewModel.ParentDeviceInfo = nodeInfo;
                    nodeInfo.Nodes.Add(registCameraInfo);
                }

                /*
                 * 表示項目create
                 */
                foreach (AdvancedSettingTreeNodeViewModel nodeSecond in treeInfoList)
                {
                    // Each entry of treeInfoList is tested only for IsChecked, not compared with
                    // nodeInfo. If any entry is checked, the node is added once and the loop
                    // stops; if none is checked, the node stays out of the tree but is still kept
                    // in equipmentList.
                    if (nodeSecond.IsChecked)
                    {

                        // For camera-type top-level nodes the title is synced from CameraName, and
                        // CamModel is updated too when present.
                        if (nodeInfo.RecorderInfo.EquipmentType == (int)EquipmentSettingType.Camera)
                        {
                            nodeInfo.AdvancedViewModel.AsmCameraTitle = nodeInfo.CameraName;
                            if (nodeInfo.CamModel != null)
                            {
                                nodeInfo.CamModel.CameraName = nodeInfo.CameraName;
                            }
                        }

                        treeViewSource.Add(nodeInfo);
                        break;
                    }
                }
                // Every copy is kept here whether or not it is shown, which is why the passes
                // below see hidden nodes as well.
                equipmentList.Add(nodeInfo);
            }
            // The delegate, if set, gets the display collection before the remaining passes. Nodes
            // it adds are shown and included in the SmartCoding snapshot, but they are not in
            // equipmentList, so the link and callback passes below do not touch them.
            _delegateSetNonRegistCameraForRecorderCameraList?.Invoke(treeViewSource, null);


            // The second pass builds linked-camera lists for microphones and extra option lists
            // for recorder children. It runs only after all copies exist, so any camera can be
            // listed for any microphone.
            foreach (AdvancedSettingTreeNodeViewModel nodeViewModel in equipmentList)
            {
                // A top-level microphone may be linked to any top-level fisheye camera in
                // equipmentList, whether shown or not.
                if (nodeViewModel.EquipmentType == EquipmentSettingType.MIC)
                {
                    // Each list is a two-column table of text and value, starting with a "--" row
                    // whose value is 0.
                    nodeViewModel.AdvancedViewModel.LinkedCameraItem = new DataTable();
                    nodeViewModel.AdvancedViewModel.LinkedCameraItem.Columns.Add("Text", typeof(string));       // コンボボックス文字列
                    nodeViewModel.AdvancedViewModel.LinkedCameraItem.Columns.Add("Value", typeof(int));         // コンボボックス値

                    nodeViewModel.AdvancedViewModel.LinkedCameraItem.Rows.Add("--", 0);

                    // Only the first camera whose CameraId matches a microphone model's
                    // LinkageCameraId sets LinkedCamera and AVTimingCorrection. Later matching
                    // cameras are still added as rows.
                    bool isOverWriteMicModel = false;
                    foreach (AdvancedSettingTreeNodeViewModel item in equipmentList)
                    {
                        // Here the catalog name must equal "IND_FISHEYE_CAMERA" exactly, whereas
                        // the recorder branch below only needs it to contain "FISHEYE_CAMERA".
                        // Cameras with a capability base name or with mode 9 or 13 are skipped.
                        if(item.EquipmentType == EquipmentSettingType.Camera
                                && item.CamModel.CatalogName == "IND_FISHEYE_CAMERA"
                                && item.AdvancedViewModel.FourStreamMode != 9
                                && item.AdvancedViewModel.FourStreamMode != 13
                                && FishEyeCameraManager.Instance.IsMicLinkableCamera( item.CamModel.DispCatalogName )
                                && !RecCapabilityInfoManager.Instance.IsRecCapabilityName( item.CamModel.BaseCatalogName )

                            )//  9: Quad×2+AreaZoom、13: Quad+AreaZoom+RegionOfInterest
                        {
                            // Top-level rows use CameraName as the text and NodeID as the value,
                            // so LinkedCamera stores a NodeID and not a camera ID.
                            nodeViewModel.AdvancedViewModel.LinkedCameraItem.Rows.Add(item.CameraName, item.NodeID);

                            if (isOverWriteMicModel == false)
                            {
                                // Matches any microphone model of this node whose LinkageCameraId
                                // equals the camera's CameraId.
                                foreach (NetworkMicModel micModel in nodeViewModel.DicChMicModel.Values)
                                {
                                    if (micModel.LinkageCameraId == item.CamModel.CameraId)
                                    {
                                        // AVTimingCorrection becomes 1 when the model's
                                        // AVTimingRevision is true and 2 otherwise.
                                        nodeViewModel.AdvancedViewModel.LinkedCamera = item.NodeID;

                                        //AVタイミング補正 (値は後でセットし直すのでバインドは行わない)
                                        nodeViewModel.AdvancedViewModel.AVTimingCorrection = micModel.AVTimingRevision ? 1 : 2;    

                                        // Setting the flag ends the search for this microphone, so
                                        // later matching cameras cannot replace the link.
                                        isOverWriteMicModel = true;
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                else if (nodeViewModel.EquipmentType == EquipmentSettingType.Recorder)
                {
                    // Network microphones under a recorder may link only to fisheye cameras under
                    // the same recorder.
                    foreach (AdvancedSettingTreeNodeViewModel camera in nodeViewModel.Nodes)
                    {
                        // Children whose display catalog name marks them as network microphones
                        // get a linked-camera list; all other children go on to the "IND_" branch.
                        if (DeviceSettingAssistant.IsNetworkMic(camera.CamModel.DispCatalogName))
                        {//NmIsLinkedToCamera
                            // Same table layout as the top-level case, again starting with "--"
                            // valued 0.
                            camera.AdvancedViewModel.LinkedCameraItem = new DataTable();
                            camera.AdvancedViewModel.LinkedCameraItem.Columns.Add("Text", typeof(string));       // コンボボックス文字列
                            camera.AdvancedViewModel.LinkedCameraItem.Columns.Add("Value", typeof(int));         // コンボボックス値

                            camera.AdvancedViewModel.LinkedCameraItem.Rows.Add("--", 0);

                            foreach (AdvancedSettingTreeNodeViewModel item in nodeViewModel.Nodes)
                            {
                                if (item.EquipmentType == EquipmentSettingType.Camera
                                        && item.CamModel.CatalogName.Contains("FISHEYE_CAMERA")
                                        && item.AdvancedViewModel.FourStreamMode != 9
                                        && item.AdvancedViewModel.FourStreamMode != 13
                                        && FishEyeCameraManager.Instance.IsMicLinkableCamera(item.CamModel.DispCatalogName)
                                        && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.CamModel.BaseCatalogName)
                                        )//  9: Quad×2+AreaZoom、13: Quad+AreaZoom+RegionOfInterest
                                {

                                    // Recorder rows use the node's Text rather than CameraName.
                                    camera.AdvancedViewModel.LinkedCameraItem.Rows.Add(item.Text, item.NodeID);
                                    // DicMicChannelCh maps the microphone's channel to a camera
                                    // channel. For example, if microphone channel 5 maps to 2, the
                                    // camera with ChannelId 2 is linked, provided DicChMicModel
                                    // has an entry for 2. The loop does not stop at a match, so if
                                    // several cameras share that channel, the last one wins.
                                    if (nodeViewModel.DicMicChannelCh.ContainsKey(camera.CamModel.ChannelId)
                                        && nodeViewModel.DicMicChannelCh[camera.CamModel.ChannelId] == item.CamModel.ChannelId
                                        && nodeViewModel.DicChMicModel.ContainsKey(item.CamModel.ChannelId))
                                    {
                                        //リンク先を保持
                                        item.AdvancedViewModel.LiveIsEnabled = 0;//カメラを撮影不可にする
                                        // LiveIsEnabled is cleared only while a microphone is
                                        // being processed. A camera that comes before its
                                        // microphone in Nodes has already been through the "IND_"
                                        // branch with its earlier LiveIsEnabled value.
                                        camera.AdvancedViewModel.LinkedCamera = item.NodeID;

                                        //AVタイミング補正 (値は後でセットし直すのでバインドは行わない)
                                        camera.AdvancedViewModel.AVTimingCorrection = nodeViewModel.DicChMicModel[item.CamModel.ChannelId].AVTimingRevision ? 1 : 2;

                                    }
                                }

                            }
                            continue;
                        }
                        else if (camera.CamModel.CatalogName.StartsWith("IND_"))
                        {
                            // Live choices are rebuilt with the values 1 and 2, and Live is set to
                            // 1 on every rebuild, replacing any loaded value.
                            camera.AdvancedViewModel.LiveItem = new DataTable();
                            camera.AdvancedViewModel.LiveItem.Columns.Add("Text", typeof(string));       // コンボボックス文字列
                            camera.AdvancedViewModel.LiveItem.Columns.Add("Value", typeof(int));         // コンボボックス値
                            camera.AdvancedViewModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_1, 1);
                            camera.AdvancedViewModel.LiveItem.Rows.Add(SettingMessageResource.EQP_CTL_GETTARGET_20, 2);
                            camera.AdvancedViewModel.Live = 1;

                            // The recorder model is recomputed from the parent recorder for the
                            // cipher and MOR checks below.
                            int regModelId = DeviceSettingAssistant.GetRecorderModelIDForSetBin(nodeViewModel.RecorderInfo.DispCatalogName);

                            if (nodeViewModel.EquipmentType == EquipmentSettingType.Recorder || nodeViewModel.EquipmentType == EquipmentSettingType.Camera)
                            {
                                // SSL
                                if (camera.AdvancedViewModel.LiveIsEnabled == 1)
                                {
                                    // The SSL list is built only while LiveIsEnabled is 1.
                                    // Otherwise SSLItem keeps whatever it held before, and no SSL
                                    // value is set here.
                                    camera.AdvancedViewModel.SSLItem = new DataTable();
                                    camera.AdvancedViewModel.SSLItem.Columns.Add("Text", typeof(string));
                                    camera.AdvancedViewModel.SSLItem.Columns.Add("Value", typeof(int));
                                    camera.AdvancedViewModel.SSLItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0);
                                    camera.AdvancedViewModel.SSLItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                                }
                            }
                            // 暗号化通信
                            if (regModelId == (int)DeviceSettingAssistant.RecorderModel.RU ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RV ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RX ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RY ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RZ ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RR ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RS ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RT ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.RW ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.WJ ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.WK ||
                                regModelId == (int)DeviceSettingAssistant.RecorderModel.WL)
                            {
                                // The cipher list uses the same two resource strings as SSL,
                                // valued 0 and 1, and is built only for the listed recorder
                                // models; the selection is reset to 0.
                                camera.AdvancedViewModel.CipherItem = new DataTable();
                                camera.AdvancedViewModel.CipherItem.Columns.Add("Text", typeof(string));
                                camera.AdvancedViewModel.CipherItem.Columns.Add("Value", typeof(int));
                                camera.AdvancedViewModel.CipherItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0);
                                camera.AdvancedViewModel.CipherItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
                                camera.AdvancedViewModel.Cipher = 0;
                            }

                            // MOR対応
                            if (regModelId == (int)DeviceSettingAssistant.RecorderModel.R198 || regModelId == (int)DeviceSettingAssistant.RecorderModel.RU)
                            {

                                // The MOR list uses the same two strings but with the values 2 and
                                // 1, and defaults to 1. This differs from the 0 and 1 used by SSL
                                // and cipher.
                                camera.AdvancedViewModel.MORItem = new DataTable();
                                camera.AdvancedViewModel.MORItem.Columns.Add("Text", typeof(string));
                                camera.AdvancedViewModel.MORItem.Columns.Add("Value", typeof(int));
                                camera.AdvancedViewModel.MORItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 2);
                                camera.AdvancedViewModel.MORItem.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);

                                camera.AdvancedViewModel.MOR = 1;

                                // The initial-learning list depends on PcMorFrameRate: 1 gives
                                // five rows, 5 gives three rows, and any other value a single row.
                                // No initial selection is set here.
                                camera.AdvancedViewModel.MORInitItem = new DataTable();
                                camera.AdvancedViewModel.MORInitItem.Columns.Add("Text", typeof(string));
                                camera.AdvancedViewModel.MORInitItem.Columns.Add("Value", typeof(int));
                                if (PCMORComponent.Instance.PcMorFrameRate == 1)
                                {
                                    // Each row's text is a number followed by the unit resource
                                    // string, with the value column holding the code stored for
                                    // that choice.
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "30" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        4); //300ms
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "60" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        7); //500ms
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        13); //900ms
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "200" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        26); //1900ms
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "300" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        38); //2900ms
                                }
                                else if (PCMORComponent.Instance.PcMorFrameRate == 5)
                                {
                                    // Frame-rate 5 set of initial-learning rows.
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "30" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        20); //400ms
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "60" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        38); //700ms
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        65); //1200ms
                                }
                                else
                                {
                                    // Fallback single row for any other frame rate.
                                    camera.AdvancedViewModel.MORInitItem.Rows.Add(
                                        "33" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        65); //1000ms
                                }

                                // The normal-learning list follows the same rule: 1 gives eight
                                // rows, 5 gives four rows, and any other value a single row. No
                                // selection is set here either.
                                camera.AdvancedViewModel.MORNormalItem = new DataTable();
                                camera.AdvancedViewModel.MORNormalItem.Columns.Add("Text", typeof(string));
                                camera.AdvancedViewModel.MORNormalItem.Columns.Add("Value", typeof(int));
                                if (PCMORComponent.Instance.PcMorFrameRate == 1)
                                {
                                    // Frame-rate 1 set of normal-learning rows.
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        4); //900ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "180" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        7); //1500ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "240" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        10); //1900ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "300" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        13); //2500ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "600" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        26); //4900ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "900" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        38); //7400ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "1200" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        52); //9900ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "1500" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        65); //12400ms
                                }
                                else if (PCMORComponent.Instance.PcMorFrameRate == 5)
                                {
                                    // Frame-rate 5 set of normal-learning rows.
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        20); //1200ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "180" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        38); //2100ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "240" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        52); //2900ms
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "300" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        65); //3800ms
                                }
                                else
                                {
                                    // Fallback single row for any other frame rate.
                                    camera.AdvancedViewModel.MORNormalItem.Rows.Add(
                                        "100" + SettingMessageResource.EQP_CTL_PC_MOR_LERAN_UNIT_TITLE,
                                        65); //2000ms
                                }
                            }
                        }
                    }
                }
            }


            // The third pass connects change callbacks. Recorders and any node with children have
            // each child wired, but not the parent's own view model; childless nodes are wired
            // themselves.
            foreach (AdvancedSettingTreeNodeViewModel nodeViewModel in equipmentList)
            {
                if (nodeViewModel.EquipmentType == EquipmentSettingType.Recorder
                    || nodeViewModel.Nodes.Count > 0)
                {
                    foreach (AdvancedSettingTreeNodeViewModel node in nodeViewModel.Nodes)
                    {
                        // Both blocks assign the same 24 handlers of this control and must be
                        // changed together, or children and childless nodes will react differently
                        // to edits.
                        node.AdvancedViewModel.Rate_ValueChanged = RateComboBox_SelectionChanged;
                        node.AdvancedViewModel.JpegResolution_ValueChanged = JpegResolutionComboBox_SelectionChanged;
                        node.AdvancedViewModel.StreamType_ValueChanged = StreamComboBox_SelectionChanged;
                        node.AdvancedViewModel.InternetMode_ValueChanged = InternetModeComboBox_SelectionChanged;
                        node.AdvancedViewModel.Ssl_ValueChanged = SslComboBox_SelectionChanged;
                        node.AdvancedViewModel.Cipher_ValueChanged = CipherComboBox_SelectionChanged;
                        node.AdvancedViewModel.AutoTracking_ValueChanged = AutoTrackingComboBox_SelectionChanged;
                        node.AdvancedViewModel.Zentelix_ValueChanged = ZentelixComboBox_SelectionChanged;
                        node.AdvancedViewModel.ImageQuality_ValueChanged = ImageQualityComboBox_SelectionChanged;
                        node.AdvancedViewModel.AudioRecording_ValueChanged = AudioRecordingComboBox_SelectionChanged;
                        node.AdvancedViewModel.LinkedCamera_PreviewValueChange = LinkedCameraComboBox_PreviewSelectionChange;
                        node.AdvancedViewModel.LinkedCamera_ValueChanged = LinkedCameraComboBox_SelectionChanged;
                        node.AdvancedViewModel.AVTimingCorrection_ValueChanged = AVTimingCorrectionComboBox_SelectionChanged;
                        node.AdvancedViewModel.SmartCoding_ValueChanged = SmartCodingComboBox_SelectionChanged;
                        node.AdvancedViewModel.MOR_ValueChanged = MORComboBox_SelectionChanged;
                        node.AdvancedViewModel.MORInit_ValueChanged = MORInitComboBox_SelectionChanged;
                        node.AdvancedViewModel.MORNormal_ValueChanged = MORNormalComboBox_SelectionChanged;
                        node.AdvancedViewModel.LiveTarget_ValueChanged = LiveTargetComboBox_SelectionChanged;
                        node.AdvancedViewModel.Compression_ValueChanged = CompressionComboBox_SelectionChanged;
                        node.AdvancedViewModel.Authentication_ValueChanged = Authentication_SelectionChanged;
                        node.AdvancedViewModel.IPAddress_ValueChanged = IPAddress_SelectionChanged;
                        node.AdvancedViewModel.PortNumber_ValueChanged = PortNumber_SelectionChanged;
                        node.AdvancedViewModel.CameraType_ValueChanged = CameraType_SelectionChanged;
                        node.AdvancedViewModel.Check_ValueChanged = CheckBox_CheckChanged;
                    }
                }
                else
                {
                    // Childless nodes, such as a camera registered on its own, receive the same
                    // set of handlers on their own view model.
                    nodeViewModel.AdvancedViewModel.Rate_ValueChanged = RateComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.JpegResolution_ValueChanged = JpegResolutionComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.StreamType_ValueChanged = StreamComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.InternetMode_ValueChanged = InternetModeComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.Ssl_ValueChanged = SslComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.Cipher_ValueChanged = CipherComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.AutoTracking_ValueChanged = AutoTrackingComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.Zentelix_ValueChanged = ZentelixComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.ImageQuality_ValueChanged = ImageQualityComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.LinkedCamera_PreviewValueChange = LinkedCameraComboBox_PreviewSelectionChange;
                    nodeViewModel.AdvancedViewModel.AudioRecording_ValueChanged = AudioRecordingComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.LinkedCamera_ValueChanged = LinkedCameraComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.AVTimingCorrection_ValueChanged = AVTimingCorrectionComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.SmartCoding_ValueChanged = SmartCodingComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.MOR_ValueChanged = MORComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.MORInit_ValueChanged = MORInitComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.MORNormal_ValueChanged = MORNormalComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.LiveTarget_ValueChanged = LiveTargetComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.Compression_ValueChanged = CompressionComboBox_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.Authentication_ValueChanged = Authentication_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.IPAddress_ValueChanged = IPAddress_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.PortNumber_ValueChanged = PortNumber_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.CameraType_ValueChanged = CameraType_SelectionChanged;
                    nodeViewModel.AdvancedViewModel.Check_ValueChanged = CheckBox_CheckChanged;
                }
            }

            // The SmartCoding snapshot is cleared and rebuilt from the shown tree, including nodes
            // added by the delegate.
            _smartCodingDic.Clear();
            foreach (AdvancedSettingTreeNodeViewModel tree in treeViewSource)
            {
                // Nodes with children contribute their children's values; childless nodes
                // contribute their own. Entries without a view model are skipped. Dictionary.Add
                // throws on a repeated key, so every NodeID in the tree must be unique; the
                // loopCnt numbering above guarantees this for the copies made here.
                if (tree.Nodes.Count > 0)
                {
                    foreach (AdvancedSettingTreeNodeViewModel subTree in tree.Nodes)
                    {
                        if (subTree.AdvancedViewModel != null)
                        {
                            // Keyed by NodeID, the same key used for rows in the linked-camera
                            // lists.
                            _smartCodingDic.Add(subTree.NodeID, subTree.AdvancedViewModel.SmartCoding);
                        }
                    }
                }
                else
                {
                    if (tree.AdvancedViewModel != null)
                    {
                        _smartCodingDic.Add(tree.NodeID, tree.AdvancedViewModel.SmartCoding);
                    }
                }
            }

            // Holds every copy, including nodes not shown in the tree.
            _registEquipmentList = equipmentList;
            // The new source is bound first, then the tree item style cleared at the start is
            // reapplied from resources.
            RegistTree.ItemsSource = treeViewSource;
            RegistTree.ItemContainerStyle = ResourceAssistant.GetResources("SettingTreeViewItemStyle") as Style;

            // Clearing the schedule area's context leaves it empty until something sets a new one;
            // this method does not.
            ScheduleArea.DataContext = null;

            // SDカード録画設定(リサイクル録画機能使用設定) はここでは非表示とする
            NXRecordingTable.Visibility = Visibility.Collapsed;

            // Closes the Start/End pair in the debug log.
            APLog.PrintEx("ASM300"
                , APLog.LogLevel.DEBUG
                , "End");
        }
    }
}
