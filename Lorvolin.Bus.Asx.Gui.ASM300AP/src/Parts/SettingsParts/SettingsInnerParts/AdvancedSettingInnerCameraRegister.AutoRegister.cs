/*
 * Places cameras from the camera tree under compatible registered recorders in the registration
 * tree, one camera per free channel. AutoRegistCamera first records which channels of each
 * registered recorder are taken, keyed by MAC address. It then flattens the camera tree into a
 * candidate list, splitting dual- or triple-channel recorders and encoders into one node per
 * channel. Each RECORDER or ENC candidate goes to the first compatible recorder that doesn't
 * already hold it and has a free channel, where it is inserted at that channel's position. That
 * recorder's children are then rebuilt and their combo box item lists recomputed. LatestNodeID is
 * read into a local counter at the start and written back at the end, so node IDs keep increasing
 * across calls.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlTypes;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerCameraRegister.xaml の相互作用ロジック
    /// </summary>
    public partial class AdvancedSettingInnerCameraRegister : UserControl
    {
        /// <summary>
        /// 子Nodeを親Nodeにつけて追加する
        /// </summary>
        /// <param name="nodeParent"></param>
        /// <param name="nodeChild"></param>
        /// <param name="childNodeID"></param>
        private void AddTreeChildNode(AdvancedSettingTreeNodeViewModel nodeParent, AdvancedSettingTreeNodeViewModel nodeChild, int childNodeID)
        {
            // The caller supplies the ID; nothing here advances LatestNodeID, so the caller must
            // pass an ID no other node uses.
            nodeChild.NodeID = childNodeID;
            nodeChild.ParentNodeID = nodeParent.ParentNodeID;
            // 親Nodeは、子Nodeの親を参照する
            nodeChild.Parent = nodeParent;

            //ChildNodeを親Nodeに追加する
            nodeParent.Nodes.Add(nodeChild);
        }

        /// <summary>
        /// カメラリストは、ソート処理がなくても、DBから取ってくるこの段階では一応、(エンコーダCH)の優先順位で入ってくる想定。
        /// </summary>
        private void AutoRegistCamera()
        {
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Start");
            // Each placed camera takes the next value of this local counter. The final value is
            // stored back into LatestNodeID at the end, including when nothing is placed.
            var tmpID = LatestNodeID;

            // ①登録済みの機器リスト
            if ((RegistTree.ItemsSource != null) && (CameraTree.ItemsSource != null))
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Empty);

                // Both ItemsSource values must be ObservableCollection of
                // AdvancedSettingTreeNodeViewModel; any other type makes the cast throw
                // InvalidCastException.
                ObservableCollection<AdvancedSettingTreeNodeViewModel> registed_nodes = 
                    (ObservableCollection<AdvancedSettingTreeNodeViewModel>)RegistTree.ItemsSource; //登録前のツリー
                ObservableCollection<AdvancedSettingTreeNodeViewModel> camera_nodes =
                    (ObservableCollection<AdvancedSettingTreeNodeViewModel>)CameraTree.ItemsSource; //一番左のリスト

                //使用状態情報
                // 使用状態：登録済みの機器 ①
                Dictionary<string, List<bool>> recorder_usage = new Dictionary<string, List<bool>>();
                // recorder_usage maps a recorder's MAC address to one flag per channel, where true
                // means occupied. channel_usage is reused: first as the list being built for each
                // recorder, later as the list fetched for the target recorder.
                List<bool> channel_usage = null;

                {        
                    //親機の情報を登録
                    foreach (var item in registed_nodes)
                    {
                        //使用状態の初期化
                        if (recorder_usage.ContainsKey(item.MacAddress) == false)
                        {
                            // maxCh sets the list length. For example, maxCh 4 with cameras on
                            // channels 1 and 3 gives [true, false, true, false].
                            int maxCh = item.MaxCh;
                            APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Format("Recorder. IPAddr:{0} ModelName:{1} maxCh:{2}", item.IpAddress, item.ModelName, maxCh));
                            System.Diagnostics.Trace.WriteLine(string.Format("Recorder. IPAddr:{0} ModelName:{1} maxCh:{2}", item.IpAddress, item.ModelName, maxCh));

                            channel_usage = new List<bool>();
                            
                            for(int i=0; i<maxCh; i++)
                            {
                                channel_usage.Add(false);
                            }
                            foreach (var targetCamera in item.RecorderInfo.CameraList.Values)
                            {
                                // ChannelId is 1-based, so it maps to index ChannelId - 1. A
                                // ChannelId of 0 or above maxCh makes the indexer throw
                                // ArgumentOutOfRangeException.
                                channel_usage[targetCamera.ChannelId - 1] = true;
                            }

                            // The key is RecorderInfo.MacAddress, the same key used below when the
                            // target recorder's usage is fetched.
                            recorder_usage.Add(item.RecorderInfo.MacAddress, channel_usage);
                        }
                    }
                }

                //② MacAddress毎にカメラは纏める
                // 特にエンコーダを纏める（子Nodeを小ツリーの子Nodeの参照を避けるため新しいObservableCollectionを作成） 
                ObservableCollection<AdvancedSettingTreeNodeViewModel> newCameraNodes = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
                // Candidates are gathered into a new collection, so the nodes placed below are not
                // the camera tree's own child nodes.
                foreach (AdvancedSettingTreeNodeViewModel camInfo in CameraTree.ItemsSource)
                {
                    // A RECORDER in any other mode is not split. It falls through to the final
                    // else branch and becomes a candidate itself.
                    if (camInfo.EquipmentType == EquipmentSettingType.RECORDER) //ビデオシステム
                    {
                        if (camInfo.AdvancedViewModel.FourStreamMode == (int)Recorder.RecorderMode.DUAL_CHANNEL ||
                            camInfo.AdvancedViewModel.FourStreamMode == (int)Recorder.RecorderMode.TRIPLE_CHANNEL)
                        {
                            foreach (var item in camInfo.Nodes)
                            {
                                // Each channel child of a dual- or triple-channel recorder becomes
                                // a separate candidate through GetCopy, so the camera tree's
                                // children are not moved.
                                newCameraNodes.Add(item.GetCopy());
                            }
                            // Skips the encoder and fallback branches, so the split recorder is
                            // not itself a candidate.
                            continue;
                        }
                    }
                    if (camInfo.EquipmentType == EquipmentSettingType.ENC) //エンコーダー
                    {
                        // DefaultIfEmpty(null).First() yields null when no setting entry has the
                        // encoder's MAC address, instead of throwing.
                        EquipmentSettingDataModel parentInfo = _eqSettingInfoList.Where(
                            parm => parm.MacAddress == camInfo.MacAddress).DefaultIfEmpty(null).First();
                        if (parentInfo == null)
                        {
                            // An encoder with no matching setting entry stops the whole
                            // auto-registration with an exception.
                            throw new Exception(string.Format("Coding miss. Device is not found. MAC:{0}", camInfo.MacAddress));
                        }
                        foreach (var item in camInfo.RecorderInfo.CameraList.Values)
                        {
                            // Produces one candidate per camera in the encoder's CameraList, built
                            // from the encoder's setting entry, its recorder info and that camera.
                            newCameraNodes.Add(CreateTreeNodeEncorderChItem(parentInfo, camInfo.RecorderInfo, item));
                        }
                    }
                    else
                    {
                        // Other devices are added as the same instance, not as a copy.
                        newCameraNodes.Add(camInfo); //非親機
                    }
                }

                // ③カメラNodeツリーの一番上のノードのインスタンスを残す
                //   登録する側
                foreach (var camInfo in newCameraNodes)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Format("Registed Camera. IPAddr:{0} ModelName:{1}", camInfo.IpAddress, camInfo.ModelName));
                    System.Diagnostics.Trace.WriteLine(string.Format("Registed Camera. IPAddr:{0} ModelName:{1}", camInfo.IpAddress, camInfo.ModelName));
                    // Only RECORDER or ENC candidates are placed. Other candidates are logged but
                    // never attached to a recorder.
                    if (((int)camInfo.EquipmentType == (int)EquipmentSettingType.RECORDER) || (int)camInfo.EquipmentType == (int)EquipmentSettingType.ENC) 
                    //ビデオシステム or エンコーダー
                    {
                        //カメラNodeは、独立のカメラと、エンコーダNodeでまとめてる複数カメラの場合とがある
                        //親① 親=ユーザーが左の列から選択することによって絞り込まれるビデオシステム
                        foreach (AdvancedSettingTreeNodeViewModel chInfo in registed_nodes)
                        {
                            // A pair is compatible when the recorder supports the camera's display
                            // catalog name. It is also compatible when the camera's base catalog
                            // name is a RecCapability name and the recorder supports that base
                            // name. The empty true branch just proceeds to the checks below.
                            if (RecorderSettingManager.Instance.IsSupportModel(
                                chInfo.RecorderInfo.DispCatalogName,
                                chInfo.RecorderInfo.VersionNo,
                                camInfo.RecorderInfo.DispCatalogName)
                                || (RecCapabilityInfoManager.Instance.IsRecCapabilityName(camInfo.RecorderInfo.BaseCatalogName)
                                    && RecorderSettingManager.Instance.IsSupportModel(
                                        chInfo.RecorderInfo.DispCatalogName,
                                        chInfo.RecorderInfo.VersionNo,
                                        camInfo.RecorderInfo.BaseCatalogName))) //DispCatalogNameを比較すると 登録済みのビデオシステムと追加するカメラ系のモデルの組み合わせ可否を判定
                            {
                            }
                            else
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Format("Recorder[{0}] was not supported to camera[{1}].",
                                    chInfo.RecorderInfo.DispCatalogName, camInfo.RecorderInfo.DispCatalogName));
                                // An incompatible recorder is skipped and the next registered
                                // recorder is tried.
                                continue;
                            }

                            //⑤ use recorder_usage searched chNo
                            // 重複登録チェック
                            if (CheckNodeSameItem(chInfo, camInfo))
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Format("{1}({2}) is already registered in {0}.",
                                    chInfo.RecorderInfo.DispCatalogName, camInfo.RecorderInfo.DispCatalogName,camInfo.RecorderInfo.IPAddress));
                                // A duplicate ends the search for this camera. It is not tried on
                                // any later recorder, so it stays only where it already is.
                                break;
                            }

                            //使用状態の取得
                            if (!recorder_usage.ContainsKey(chInfo.RecorderInfo.MacAddress))
                            {
                                //注意
                                APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Format("Recorder usage state Invalid."));
                                // A recorder with no usage entry is skipped.
                                continue;
                            }

                            // The list is fetched by reference, so marking a channel below updates
                            // the dictionary entry. Later candidates therefore see that channel as
                            // taken.
                            channel_usage = recorder_usage[chInfo.RecorderInfo.MacAddress];

                            // 空いているch探索
                            int nextCh = -1;
                            // Takes the lowest free channel index. With [true, false, true,
                            // false], nextCh becomes 1, meaning channel 2.
                            for (int i = 0; i<channel_usage.Count; i++)
                            {
                                if (channel_usage[i] == false)
                                {
                                    nextCh = i;
                                    break;
                                }
                            }

                            if (nextCh < 0)
                            {
                                //想定外
                                APLog.PrintEx("ASM300", APLog.LogLevel.TRACE, string.Format("This recorder[{0}] was channel full.", chInfo.IpAddress));
                                // A full recorder is skipped and the next recorder is tried for
                                // this camera.
                                continue;
                            }

                            // ⑥ use recorder_usage_searched chNo
                            camInfo.NodeID = tmpID++;

                            // Children are copied out so the new camera can be inserted by
                            // position and the whole list re-added. The camera's position then
                            // follows its channel order, as long as each occupied channel has one
                            // child.
                            List<AdvancedSettingTreeNodeViewModel> tempList = new List<AdvancedSettingTreeNodeViewModel>();

                            foreach (var item in chInfo.Nodes)
                            {
                                tempList.Add(item);
                            }
                            // List.Insert throws if nextCh exceeds the child count. Since nextCh
                            // equals the number of occupied channels before it, this holds when
                            // every occupied channel has a child.
                            tempList.Insert(nextCh, camInfo);

                            // Must be set before the next candidate runs; otherwise two cameras
                            // could receive the same channel.
                            channel_usage[nextCh] = true;

                            // Clear all nodes.
                            chInfo.Nodes.Clear();

                            // The recorder model ID feeds the compression, resolution and quality
                            // lists. A value of 0 also clears the audio list below.
                            var recorderID = DeviceSettingAssistant.GetRecorderModelIDForSetBin(chInfo.RecorderInfo.DispCatalogName);

                            // Re-add all nodes.
                            foreach (var item in tempList)
                            {
                                //エンコーダ単体
                                if (chInfo.EquipmentType == EquipmentSettingType.ENCODER
                                    && item.EquipmentType == EquipmentSettingType.ENC) 
                                {
                                    // Only new, unregistered encoder channels under an ENCODER
                                    // parent get a channel suffix; already registered children
                                    // keep their name.
                                    if (item.IsRegisted == false)
                                    {
                                        //非対象
                                        if (recorderID == 20000 || !item.CamModel.DispCatalogName.Contains( "GXE100"))
                                        {
                                            // The EndsWith check prevents a second suffix when the
                                            // name already ends in one. For example, display name
                                            // "X" on channel 2 becomes "X-2".
                                            if (!item.AdvancedViewModel.SearchModelName.EndsWith("-"+item.CamModel.EncChannelId.ToString()))
                                            {
                                                item.AdvancedViewModel.SearchModelName = item.CamModel.DispCatalogName + "-"+ item.CamModel.EncChannelId.ToString();
                                            }
                                        }
                                    }
                                }

                                //GXE100系はビデオシステムを登録可能にしたのでカメラがビデオシステムを知る必要が出てきた
                                if (chInfo.EquipmentType == EquipmentSettingType.ENCODER && !item.IsRegisted)
                                {
                                    // This runs after the suffix step, so a suffixed
                                    // SearchModelName is copied into the camera model's display
                                    // name. It applies only in stream mode 0, dual or triple
                                    // channel.
                                    if (item.AdvancedViewModel.FourStreamMode == 0
                                        || item.AdvancedViewModel.FourStreamMode == (int)Recorder.RecorderMode.DUAL_CHANNEL
                                        || item.AdvancedViewModel.FourStreamMode == (int)Recorder.RecorderMode.TRIPLE_CHANNEL)
                                    {
                                        item.CamModel.DispCatalogName = item.AdvancedViewModel.SearchModelName;
                                    }
                                }

                                // 録音の場合以外
                                if (item.EquipmentType != EquipmentSettingType.AUDIO_RECORDING)
                                {
                                    // 登録時にComboboxの初期値を正しく設定する
                                    int imageW = 0;
                                    int imageH = 0;
                                    // The Stream1 resolution ID is turned into width and height
                                    // for the capability lookup. An unknown ID leaves both at 0.
                                    var resolutionInfo = CameraSettingManager.Instance.GetResolutionByID(item.AdvancedViewModel.Stream1Resolution);
                                    if (resolutionInfo != null)
                                    {
                                        imageW = resolutionInfo.width;
                                        imageH = resolutionInfo.height;
                                    }
                                    // camSettingInfo can be null; each list call below then
                                    // receives null instead of a capability list.
                                    var camSettingInfo = CameraSettingManager.Instance.GetCamInfo(item.AdvancedViewModel.SearchModelName,
                                            item.AdvancedViewModel.CompressionTechnology,
                                            imageW,
                                            imageH,
                                            item.AdvancedViewModel.SmartCoding,
                                            item.AdvancedViewModel.BaseModelName);
                                    //RecCapabilityInfoの場合、Recorderからも間引く
                                    if ((camSettingInfo != null)
                                        && !RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.AdvancedViewModel.SearchModelName)
                                        && RecCapabilityInfoManager.Instance.IsRecCapabilityName(item.AdvancedViewModel.BaseModelName))
                                    {
                                        // Narrowing applies only when the base model is a
                                        // RecCapability name but the search model is not.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "RecCapability対応カメラ間引き SearchModelName=" + item.AdvancedViewModel.SearchModelName +", BaseModelName=" + item.AdvancedViewModel.BaseModelName + "　");
                                        // Stays false unless the device is a millimeter-wave radar
                                        // with a known positive encoder channel that IsRadarCh
                                        // accepts. In that case the rate list is built as a radar
                                        // channel list.
                                        bool isNotStreetRadarGXR100 = false;

                                        if (RadarCommon.IsMillimeterWaveRadar(item.AdvancedViewModel.SearchModelName))
                                        {
                                            if ((item.AdvancedViewModel.DeviceInfo != null) && (item.AdvancedViewModel.DeviceInfo.EncChannelId > 0))
                                            {
                                                isNotStreetRadarGXR100 = RadarCommon.IsRadarCh(item.AdvancedViewModel.DeviceInfo.EncChannelId);
                                                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("レーダーCH={0}", isNotStreetRadarGXR100));
                                            }
                                            else
                                            {
                                                //カメラが先にスキャンされるとエンコ情報不明でこっち。
                                                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "レーダーだがCH不明な為、カメラ用フレームレートを作成");
                                            }
                                        }
                                        // The narrowed rate, quality and resolution lists replace
                                        // the ones in camSettingInfo, and the combo lists below
                                        // are built from them.
                                        camSettingInfo.rate = CapabilityInfoCommon.NarrowDownFrameRateList(item.AdvancedViewModel.SearchModelName, camSettingInfo.rate,isNotStreetRadarGXR100);
                                        camSettingInfo.quality = CapabilityInfoCommon.NarrowDownQualityList(item.AdvancedViewModel.SearchModelName, camSettingInfo.quality);
                                        camSettingInfo.resolution = CapabilityInfoCommon.NarrowDownResolutionList(item.AdvancedViewModel.SearchModelName, camSettingInfo.resolution, 
                                            item.AdvancedViewModel.CompressionTechnology, 1, "");
                                    }

                                    // Each setting follows the same pattern: copy the current
                                    // selection, let the list builder adjust it by ref, then write
                                    // it back. Compression comes first because the resolution,
                                    // rate and quality lists use the compression just chosen.
                                    int selectedCompressionTechnology = item.AdvancedViewModel.CompressionTechnology;
                                    item.AdvancedViewModel.CompressionTechnologyItem =
                                        DeviceSettingAssistant.GetCompressType(item.AdvancedViewModel.SearchModelName, 
                                        recorderID, 
                                        chInfo.RecorderInfo.VersionNo, 
                                        chInfo.RecorderInfo.DispCatalogName,
                                        chInfo.OffLineFlag,
                                        ref selectedCompressionTechnology, item.AdvancedViewModel.DeviceInfo);
                                    item.AdvancedViewModel.CompressionTechnology = selectedCompressionTechnology;
                                    // This image-mode string is passed to every resolution list
                                    // builder below.
                                    string SetDataImageMode = DeviceSettingAssistant.GetSetDataImageMode(item.AdvancedViewModel.SearchModelName, item.SetDataDic, item.AdvancedViewModel.FourStreamMode, item.AdvancedViewModel.FourStreamModeDefault);

                                    int selectedResolution = item.AdvancedViewModel.Stream1Resolution;
                                    item.AdvancedViewModel.Stream1ResolutionItem = DeviceSettingAssistant.GetMpegH264Resolution(item.AdvancedViewModel.SearchModelName, (CompressType)(byte)item.AdvancedViewModel.CompressionTechnology,
                                        0, 0, item.AdvancedViewModel,
                                        chInfo.RecorderInfo.VersionNo, chInfo.OffLineFlag, recorderID,
                                        ref selectedResolution,
                                        camSettingInfo == null ? null : camSettingInfo.resolution,
                                        item.AdvancedViewModel.BaseModelName, SetDataImageMode);
                                    item.AdvancedViewModel.Stream1Resolution = selectedResolution;

                                    int selectedRate = item.AdvancedViewModel.Rate;
                                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("GetRate前 selectedRate={0}", selectedRate));
                                    // The rate list depends on the compression type, the rate
                                    // limit and the whole view model.
                                    item.AdvancedViewModel.RateItem = DeviceSettingAssistant.GetRate(item.AdvancedViewModel.SearchModelName, (CompressType)(byte)item.AdvancedViewModel.CompressionTechnology, 0, 0, 
                                        ref selectedRate,
                                        camSettingInfo == null ? null : camSettingInfo.rate,
                                        false,
                                        item.AdvancedViewModel.BaseModelName, item.AdvancedViewModel.RateLimit,
                                        item.AdvancedViewModel);
                                    item.AdvancedViewModel.Rate = selectedRate;
                                    APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("GetRate後 selectedRate={0}", selectedRate));
                                    
                                    // A rate that is not in the new list is cleared to -1 with the
                                    // list set to null, rather than left as a value the combo box
                                    // cannot show.
                                    if (DeviceSettingAssistant.CheckRate(item.AdvancedViewModel.Rate, item.AdvancedViewModel.RateItem) == false)
                                    {
                                        APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, string.Format("選択値がリストに含まれない為、リストをクリアする rate={0}", selectedRate));
                                        item.AdvancedViewModel.Rate = -1;
                                        item.AdvancedViewModel.RateItem = null;
                                    }

                                    int selectedQuality = item.AdvancedViewModel.ImageQuality;
                                    // The quality list depends on the compression type and the
                                    // recorder model ID.
                                    item.AdvancedViewModel.ImageQualityItem = DeviceSettingAssistant.GetQuality(item.AdvancedViewModel.SearchModelName, 
                                        (CompressType)(byte)item.AdvancedViewModel.CompressionTechnology, 0, 0, 
                                        recorderID, ref selectedQuality,
                                        camSettingInfo == null ? null : camSettingInfo.quality,item.AdvancedViewModel.BaseModelName);
                                    item.AdvancedViewModel.ImageQuality = selectedQuality;

                                    // StreamMode is passed by ref to the stream 2, 3 and 4 lookups
                                    // in turn. Each later stream starts from the value the
                                    // previous lookup left.
                                    int StreamMode = 0;
                                    // Streams 2 to 4 are rebuilt only when their item list already
                                    // exists. A null list means the stream is not offered and is
                                    // left alone.
                                    if (item.AdvancedViewModel.Stream2ResolutionItem != null)
                                    {
                                        CameraSettingManager.ResolutionInfo resolutionInfo1 =
                                            DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(item.AdvancedViewModel.SearchModelName, (CompressType)(byte)item.AdvancedViewModel.CompressionTechnology, 0, 0,
                                            item.AdvancedViewModel,
                                            recorderID, item.AdvancedViewModel.Stream1Resolution,
                                            ref StreamMode, item.AdvancedViewModel.BaseModelName, 2, SetDataImageMode);

                                        int selectedResolutionOther = item.AdvancedViewModel.Stream2Resolution;
                                        // The table uses stream defaults only when both the
                                        // Stream1 resolution and the four-stream mode are still at
                                        // their defaults.
                                        item.AdvancedViewModel.Stream2ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(resolutionInfo1.resolutionlist,
                                            item.AdvancedViewModel.Stream1Resolution == item.AdvancedViewModel.Stream1ResolutionDefault && item.AdvancedViewModel.FourStreamMode == item.AdvancedViewModel.FourStreamModeDefault,
                                            item.AdvancedViewModel.Stream2ResolutionDefault, StreamMode, ref selectedResolutionOther);
                                        item.AdvancedViewModel.Stream2Resolution = selectedResolutionOther;
                                    }
                                    if (item.AdvancedViewModel.Stream3ResolutionItem != null)
                                    {
                                        CameraSettingManager.ResolutionInfo resolutionInfo1 =
                                            DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(item.AdvancedViewModel.SearchModelName, (CompressType)(byte)item.AdvancedViewModel.CompressionTechnology, 0, 0,
                                            item.AdvancedViewModel,
                                            recorderID, item.AdvancedViewModel.Stream1Resolution,
                                            ref StreamMode, item.AdvancedViewModel.BaseModelName, 3, SetDataImageMode);

                                        int selectedResolutionOther = item.AdvancedViewModel.Stream3Resolution;
                                        item.AdvancedViewModel.Stream3ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(resolutionInfo1.resolutionlist, 
                                            item.AdvancedViewModel.Stream1Resolution == item.AdvancedViewModel.Stream1ResolutionDefault && item.AdvancedViewModel.FourStreamMode == item.AdvancedViewModel.FourStreamModeDefault,
                                            item.AdvancedViewModel.Stream3ResolutionDefault, StreamMode, ref selectedResolutionOther);
                                        item.AdvancedViewModel.Stream3Resolution = selectedResolutionOther;
                                    }
                                    if (item.AdvancedViewModel.Stream4ResolutionItem != null)
                                    {
                                        CameraSettingManager.ResolutionInfo resolutionInfo1 =
                                            DeviceSettingAssistant.GetMpegH264ResolutionListImagePattern(item.AdvancedViewModel.SearchModelName, (CompressType)(byte)item.AdvancedViewModel.CompressionTechnology, 0, 0,
                                            item.AdvancedViewModel,
                                            recorderID, item.AdvancedViewModel.Stream1Resolution,
                                            ref StreamMode, item.AdvancedViewModel.BaseModelName, 4, SetDataImageMode);

                                        int selectedResolutionOther = item.AdvancedViewModel.Stream4Resolution;
                                        item.AdvancedViewModel.Stream4ResolutionItem = DeviceSettingAssistant.GetResolutionTableImagePattern(resolutionInfo1.resolutionlist, 
                                            item.AdvancedViewModel.Stream1Resolution == item.AdvancedViewModel.Stream1ResolutionDefault && item.AdvancedViewModel.FourStreamMode == item.AdvancedViewModel.FourStreamModeDefault,
                                            item.AdvancedViewModel.Stream4ResolutionDefault, StreamMode, ref selectedResolutionOther);
                                        item.AdvancedViewModel.Stream4Resolution = selectedResolutionOther;
                                    }
                                    if (item.AdvancedViewModel.ImageRotationItem != null)
                                    {
                                        int imageRotation = item.AdvancedViewModel.ImageRotation;
                                        item.AdvancedViewModel.ImageRotation = -1; // 初期化してからリストを作る
                                        // The rotation list is built from the Stream1 resolution
                                        // chosen above, so it must follow the Stream1 step.
                                        item.AdvancedViewModel.ImageRotationItem = DeviceSettingAssistant.CreateImageRotationItems(item.AdvancedViewModel.Stream1Resolution, ref imageRotation);
                                        item.AdvancedViewModel.ImageRotation = imageRotation;
                                    }
                                    // The audio list is built only for a non-zero recorder model
                                    // ID. The previous audio selection is restored after the list
                                    // is replaced.
                                    if (recorderID != 0)
                                    {
                                        int selectAudio = item.AdvancedViewModel.AudioRecording;
                                        item.AdvancedViewModel.AudioRecordingItem = DeviceSettingAssistant.CreateAudioRecordingItems(false, recorderID);
                                        item.AdvancedViewModel.AudioRecording = selectAudio;
                                    }
                                    else
                                    {
                                        item.AdvancedViewModel.AudioRecordingItem = null;
                                    }
                                }
                                else
                                {
                                    // Audio recording nodes get no resolution, compression, rate
                                    // or quality lists, only the fixed resolution and compression
                                    // values below.
                                    item.AdvancedViewModel.Stream1ResolutionItem = null; 
                                    item.AdvancedViewModel.Stream1Resolution = (int)CameraSettingManager.ResolutionId.RESOLUTION_2048_1536;
                                    item.AdvancedViewModel.CompressionTechnologyItem = null;
                                    item.AdvancedViewModel.CompressionTechnology = (int)CompressType.H265_VERTUEL;
                                    item.AdvancedViewModel.RateItem = null; 
                                    item.AdvancedViewModel.ImageQualityItem = null; 
                                }
                                // Every child, old and new, is re-parented to the recorder and
                                // re-added in tempList order, keeping the channel order.
                                item.Parent = chInfo;
                                item.ParentNodeID = chInfo.NodeID;
                                item.AdvancedViewModel.ParentDeviceInfo = chInfo;
                                chInfo.Nodes.Add(item);
                            }
                            // A placed camera goes to one recorder only; the search moves on to
                            // the next candidate.
                            break;
                        }
                    }
                }
            }
            // Saves the advanced counter so later node IDs continue after the ones assigned here.
            LatestNodeID = tmpID;
            APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "End");
        }

        /// <summary>
        /// 親ノードの子に同じ機器(ノードIDが同じ、または IP アドレスと HTTP ポートが同じ)があるか(重複登録チェック)
        /// </summary>
        /// <param name="parent">親ノード(登録先)</param>
        /// <param name="item">登録するノード</param>
        private bool CheckNodeSameItem(AdvancedSettingTreeNodeViewModel parent, AdvancedSettingTreeNodeViewModel item)
        {
            // This runs before the candidate gets a new NodeID, so the ID comparison uses the ID
            // it already carries. With no children the method returns false.
            foreach (AdvancedSettingTreeNodeViewModel child in parent.Nodes)
            {
                // A match on either the node ID, or on both IP address and HTTP port, counts as
                // the same device. The same IP on a different port does not.
                if (child.NodeID == item.NodeID || (child.IpAddress == item.IpAddress && child.HttpPort == item.HttpPort))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
