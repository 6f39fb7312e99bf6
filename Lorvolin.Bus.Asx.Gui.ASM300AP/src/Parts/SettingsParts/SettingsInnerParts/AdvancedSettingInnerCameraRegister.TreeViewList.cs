/*
 * Builds the two device trees of the camera-registration settings view from the cached equipment
 * list in _eqSettingInfoList, checking registered entries against the fresh list passed in. Each
 * recorder becomes a node with a recording-schedule view and one child per camera channel,
 * including offline cameras stored under the recorder's MAC address. Encoders and single or
 * multi-stream cameras are split into a registered and an unregistered variant according to
 * whether entries are saved in the database. Unregistered variants go to the left tree, and
 * registered ones go under the fixed all-devices root of the right tree. Placed nodes are also
 * indexed by ID in _allDeviceDic, and IDs come from one counter whose final value is stored in
 * LatestNodeID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Bus = Lorvolin.Bus;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// AdvancedSettingInnerCameraRegister.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancedSettingInnerCameraRegister : UserControl
    {
        /// <summary>
        /// Rebuilds both trees from scratch on each call: _allDeviceDic is cleared, new collections
        /// replace the ItemsSource of CameraTree and RegistTree, and node IDs restart at 1.
        /// getEqInfoList is consulted only for registered, online entries, to detect a MAC change
        /// at the same IP and to drop entries that no longer appear in it; the nodes themselves are
        /// built from _eqSettingInfoList.
        /// </summary>
        private void CreateTreeViewList(List<EquipmentSettingDataInfo> getEqInfoList)
        {
            APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Trace, "Start");
            // Cleared first because the dictionary is keyed by NodeID and IDs restart below, so
            // stale entries from an earlier build would collide on Dictionary.Add.
            _allDeviceDic.Clear();
            // Left tree source; it receives only the unregistered variants of encoders and
            // cameras, listed at top level, and never a recorder.
            ObservableCollection<AdvancedSettingTreeNodeViewModel> cameraTreeList = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
            // Right tree source in normal mode; it holds just the single all-devices root.
            ObservableCollection<AdvancedSettingTreeNodeViewModel> registTreeList = new ObservableCollection<AdvancedSettingTreeNodeViewModel>();
            // Fixed root of the right tree. The three fixed nodes use the negative IDs -1, -2 and
            // -3, which cannot clash with device IDs because those start at 1 and only grow.
            AdvancedSettingTreeNodeViewModel allDevicesTreeNode = new AdvancedSettingTreeNodeViewModel()
            {
                Text = Properties.SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0010,
                Parent = null,
                NodeID = -1,
                Icon = ResourceAssistant.GetAllDevicesIcon(),
                IconSelected = ResourceAssistant.GetAllDevicesSelectedIcon(),
                IsExpanded = true,
                EquipmentType = EquipmentSettingType.CAMERA
            };
            // Group node under which every recorder node is placed; its Nodes collection doubles
            // as the easy-mode right tree.
            AdvancedSettingTreeNodeViewModel allRecordersTreeNode = new AdvancedSettingTreeNodeViewModel()
            {
                Text = Properties.SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0011,
                Parent = allDevicesTreeNode,
                NodeID = -2,
                Icon = ResourceAssistant.GetAllRecoredersIcon(),
                IconSelected = ResourceAssistant.GetAllRecoredersSelectedIcon(),
                IsExpanded = true,
                EquipmentType = EquipmentSettingType.CAMERA
            };
            // Group node that collects the registered variants of encoders and cameras.
            AdvancedSettingTreeNodeViewModel allCamerasTreeNode = new AdvancedSettingTreeNodeViewModel()
            {
                Text = Properties.SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0012,
                Parent = allDevicesTreeNode,
                NodeID = -3,
                Icon = ResourceAssistant.GetAllCamerasIcon(),
                IconSelected = ResourceAssistant.GetAllCamerasSelectedIcon(),
                IsExpanded = true,
                EquipmentType = EquipmentSettingType.CAMERA
            };

            registTreeList.Add(allDevicesTreeNode);
            allDevicesTreeNode.Nodes.Add(allRecordersTreeNode);
            allDevicesTreeNode.Nodes.Add(allCamerasTreeNode);
            // An alias, not a copy: adding recorders here fills allRecordersTreeNode.Nodes, and in
            // easy mode this same collection becomes the right tree source without the two group
            // levels above it.
            ObservableCollection<AdvancedSettingTreeNodeViewModel> registCameraTreeList = allRecordersTreeNode.Nodes;

            _allDeviceDic.Add(allDevicesTreeNode.NodeID, allDevicesTreeNode);
            _allDeviceDic.Add(allRecordersTreeNode.NodeID, allRecordersTreeNode);
            _allDeviceDic.Add(allCamerasTreeNode.NodeID, allCamerasTreeNode);

            AdvancedSettingTreeNodeViewModel node = null;
            // Shared by all devices in this build: it is handed by ref to each bin-file
            // GetSchedule call and to every GetRecorderSettingDataModel call, and it is never
            // reset between devices, so whatever an earlier recorder put in stays visible to later
            // ones.
            Dictionary<int, bool> iDRlimitchlist = new Dictionary<int, bool>();
            // Next free ID for recorder, channel, camera and encoder-parent nodes; each hand-out
            // uses a post-increment, and the final value becomes LatestNodeID.
            int nodeID = 1;

            Collection<Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel> offLineEqCatalogList = new Collection<Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel>();
            // The result code of this fetch is not checked; the MAC dictionary below is built from
            // whatever the collection holds afterwards.
            ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref offLineEqCatalogList);

            // MacAddressをキーとしたディクショナリを生成
            Dictionary<string, Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel> offLineMacAddressDic = new Dictionary<string, Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel>();
            // Only recorder entries with a non-empty MAC are kept. For a repeated MAC the first
            // entry wins, because later ones fail the ContainsKey test, so Dictionary.Add never
            // meets a duplicate here.
            foreach (var eqCatalog in offLineEqCatalogList)
            {
                if (!string.IsNullOrEmpty(eqCatalog.MacAddress) &&
                    !offLineMacAddressDic.ContainsKey(eqCatalog.MacAddress) &&
                    eqCatalog.EquipmentType == (int)DBEquipmentType.Recorder)
                {
                    // Recorderのみオフライン登録情報を追加
                    offLineMacAddressDic.Add(eqCatalog.MacAddress, eqCatalog);
                }
            }

            // Iterates the cached setting list, not getEqInfoList; entries without RecorderInfo
            // are skipped entirely and get no node.
            foreach (var eqListinfo in this._eqSettingInfoList)
            {
                if (eqListinfo.RecorderInfo != null)
                {
                    //IPｱﾄﾞﾚｽが違う場合に、機器情報が更新されなかった場合MACｺﾝﾌﾘｸｽ
                    if (eqListinfo.IsRegistered && !eqListinfo.OffLineFlag)
                    {
                        // A MAC conflict exists when some fresh entry has the same IP and a
                        // display catalog name containing this model name but a different MAC.
                        // Such an entry is reported with RETRY_MACADDRESS_DIFF, shown in the error
                        // colour and left out of both trees. Otherwise an entry whose MAC appears
                        // nowhere in getEqInfoList is also left out.
                        if (getEqInfoList.Where((x) => (x.RecorderInfo.IPAddress == eqListinfo.IpAddress && x.RecorderInfo.DispCatalogName.Contains(eqListinfo.ModelName) && x.RecorderInfo.MacAddress != eqListinfo.MacAddress)).Count() > 0)
                        {
                            DeviceSettingAssistant.ConnectionCompleted(eqListinfo, Bus.Asx.Logic.Setting.EquipmentCatalogSetting.ResultType.RETRY_MACADDRESS_DIFF);
                            eqListinfo.ErrorColor = true;
                            continue;
                        }
                        else if (getEqInfoList.Where((x) => (x.RecorderInfo.MacAddress == eqListinfo.MacAddress)).Count() == 0)
                        {
                            //削除データはスキップ
                            continue;
                        }
                    }

                    // In easy mode, recorders whose FailoverMode is UR200 or V210_200 are skipped.
                    // Outside easy mode, and for every non-recorder, the block always runs. For
                    // example, an easy-mode recorder with FailoverMode UR200 fails all three tests
                    // and gets no node.
                    if (!_isEasy || eqListinfo.EquipmentType != EquipmentSettingType.RECORDER || (eqListinfo.RecorderInfo.FailoverMode != (int)FailOverStatus.UR200 && eqListinfo.RecorderInfo.FailoverMode != (int)FailOverStatus.V210_200))
                    {
                        // A new EquipmentModel wraps RecorderInfo; its CameraList supplies the
                        // child nodes, and for recorders the offline cameras are merged into it
                        // below.
                        Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel recoder = new Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel(eqListinfo.RecorderInfo);
                        // Starting node for every device type. Recorders and single cameras keep
                        // it, and a single camera's copy becomes its registered variant; the
                        // encoder branch reads only its RecorderInfo and builds new parents.
                        node = new AdvancedSettingTreeNodeViewModel(eqListinfo).GetCopy();
                        node.Version = eqListinfo.RecorderInfo.VersionNo;

                        if (recoder != null)
                        {
                            if (eqListinfo.EquipmentType == EquipmentSettingType.RECORDER)
                            {
                                // Recorders always hang under the all-recorders group, through
                                // both the object link and the ID link.
                                node.Parent = allRecordersTreeNode;

                                node.ParentNodeID = allRecordersTreeNode.NodeID;

                                // Offline recorders keep the icons the copied node already has;
                                // only online ones get icons chosen by catalog, failover mode,
                                // equipment ID and display catalog name.
                                if (!eqListinfo.OffLineFlag)
                                {
                                    node.Icon = ResourceAssistant.GetEquipmentIcon(eqListinfo.RecorderInfo.CatalogName, (FailOverStatus)eqListinfo.RecorderInfo.FailoverMode, eqListinfo.RecorderInfo.EquipmentId, eqListinfo.RecorderInfo.DispCatalogName);
                                    node.IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(eqListinfo.RecorderInfo.CatalogName, (FailOverStatus)eqListinfo.RecorderInfo.FailoverMode, eqListinfo.RecorderInfo.EquipmentId, eqListinfo.RecorderInfo.DispCatalogName);
                                }

                                node.Text = eqListinfo.CameraName;
                                // The recorder node itself is never shown as registered. CamModel
                                // and SetDataDic are cleared because those belong to its channel
                                // children.
                                node.IsRegisted = false;
                                node.EquipmentType = eqListinfo.EquipmentType;
                                node.CamModel = null;
                                node.SetDataDic = null;
                                node.OffLineFlag = eqListinfo.OffLineFlag;
                                // The recorder takes its ID before any of its cameras, and nothing
                                // else draws from the counter in between. A recorder with ID n
                                // therefore has channel children numbered n+1, n+2 and so on.
                                node.NodeID = nodeID++;

                                this._allDeviceDic.Add(node.NodeID, node);
                                Bus.AdminConsole.AcDocument.RecProperties recorderDefProperties = null;

                                // Default bin-file properties are looked up by the recorder's MAC.
                                // When none exist, recorderDefProperties stays null, which selects
                                // the built-in time lists below and is passed on as null to each
                                // channel's setting model.
                                if (this._eqCatalogListSetteing.RecorderPropertieDic.ContainsKey(node.RecorderInfo.MacAddress))
                                {
                                    recorderDefProperties = this._eqCatalogListSetteing.RecorderPropertieDic[node.RecorderInfo.MacAddress].BinProperties;
                                }

                                // 接続を行わずに情報取得を行った場合にマックスCh数が初期化されないので、XMLからマックスCh数を持ってくる
                                if (node.MaxCh == -1)
                                {
                                    APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Trace, string.Format("Recorder {0} was not connection. Max channel is set from XML.", node.IpAddress));
                                    // A count of -1 marks one that was never filled. The value
                                    // comes from the MaxCameraConnection info of the equipment
                                    // type found by catalog name and version, and int.Parse throws
                                    // if that info is not an integer, ending the whole build.
                                    node.MaxCh = int.Parse(EquipmentManager.Instance.GetEquipmentType(recoder.CatalogName, recoder.VersionNo).GetInfo("MaxCameraConnection"));
                                }

                                // The command port type drives the schedule handling; NONE means
                                // no schedule view is built here and CheckSchedule is not called
                                // for this recorder.
                                int cmdPortNo = DeviceSettingAssistant.GetRecorderModelIDForSetBin(node.ModelName);
                                // 録画スケジュール設定の設定
                                if (cmdPortNo != (int)SetCommandPortType.NONE)
                                {
                                    ScheduleDataModel schdule = new ScheduleDataModel();
                                    if (recorderDefProperties != null)
                                    {
                                        RecorderBinFileComponent recBinFile = new RecorderBinFileComponent();
                                        // With bin-file properties the schedule is read from them
                                        // for this port type, and the shared iDRlimitchlist is
                                        // passed along by ref.
                                        recBinFile.GetSchedule(cmdPortNo, ref schdule, recorderDefProperties, ref iDRlimitchlist);
                                    }
                                    else
                                    {
                                        // Without bin properties, only ND400 gets the ND400
                                        // pre-recording list. Every other port type, listed or
                                        // not, reaches the default code and gets the NV300 list,
                                        // so the listed cases behave exactly like default.
                                        switch (cmdPortNo)
                                        {
                                            case (int)SetCommandPortType.ND400:
                                                schdule.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList();
                                                schdule.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_ND400();
                                                break;

                                            case (int)SetCommandPortType.NX300:
                                            case (int)SetCommandPortType.NX400:
                                            case (int)SetCommandPortType.NX610:
                                            case (int)SetCommandPortType.NX620:
                                            case (int)SetCommandPortType.NX800:
                                            case (int)SetCommandPortType.NX300_2:
                                            case (int)SetCommandPortType.NX4_300:
                                            case (int)SetCommandPortType.NX5_300:
                                            case (int)SetCommandPortType.WJ_ND400:
                                            case (int)SetCommandPortType.NX4_300_V1:
                                            case (int)SetCommandPortType.NX4_4M_NA:
                                            case (int)SetCommandPortType.NX2_600_4M:
                                            case (int)SetCommandPortType.NX300PLUS:
                                            case (int)SetCommandPortType.NX300PLUS_V1:
                                            case (int)SetCommandPortType.NX310:
                                            case (int)SetCommandPortType.NX4_300_V2:
                                            case (int)SetCommandPortType.NX2_600_4M_V2:
                                            case (int)SetCommandPortType.ASE40:
                                            case (int)SetCommandPortType.ASE100:
                                            case (int)SetCommandPortType.ASE400:
                                            case (int)SetCommandPortType.ASE800:
                                            default:
                                                schdule.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList();
                                                schdule.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_NV300();
                                                break;
                                        }
                                    }

                                    double versionNum;
                                    // The adjusted version string is parsed with the invariant
                                    // culture, so the decimal separator does not depend on the
                                    // machine's locale. On failure the version counts as 1.0 and
                                    // an error is logged; versionNum is used only in the threshold
                                    // tests below.
                                    if(!double.TryParse(EquipmentManager.AdjustVersion(node.RecorderInfo.VersionNo),
                                                   System.Globalization.NumberStyles.Any,
                                                   System.Globalization.CultureInfo.InvariantCulture, out versionNum))
                                    {
                                        versionNum = 1.0;
                                        APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Error, "バージョン変換失敗のため、バージョン1.0として録画スケジュール処理を実行 ver=" + node.RecorderInfo.VersionNo);
                                    }
                                    // Two thresholds apply: the ASE models compare against the
                                    // HD40 Vn4.00 value, and the listed NX models compare against
                                    // the HD4040 Vn4.00 value.
                                    double recVersionDoubleHD4040Vn4_00 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.HD4040_Vn4_00);
                                    double recVersionDoubleHD40Vn4_00 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.HD40_Vn4_00);
                                    // スケジュールビューを作成する（スケジュール)
                                    node.SchView = schdule.GetScheduleViewModel();
                                    // The view's event-recording list is replaced whichever way
                                    // the schedule was built. ND400 gets the standard list, the
                                    // listed ASE and NX models at or above their Vn4.00 threshold
                                    // get the new list, and everything else gets the standard
                                    // list. For example, an NX310 whose version parses to at least
                                    // the HD4040 Vn4.00 value gets MakeEventRecTimeList_New, and
                                    // below it gets MakeEventRecTimeList.
                                    if (cmdPortNo == (int)SetCommandPortType.ND400)
                                    {
                                        node.SchView.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList();
                                    }
                                    else if    
                                    (
                                        (cmdPortNo == (int)SetCommandPortType.ASE400 && versionNum >= recVersionDoubleHD40Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.ASE100 && versionNum >= recVersionDoubleHD40Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.ASE40 && versionNum >= recVersionDoubleHD40Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.ASE800 && versionNum >= recVersionDoubleHD40Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.NX2_600_4M_V2 && versionNum >= recVersionDoubleHD4040Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.NX4_300_V2 && versionNum >= recVersionDoubleHD4040Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.NX310 && versionNum >= recVersionDoubleHD4040Vn4_00)
                                        || (cmdPortNo == (int)SetCommandPortType.NX300PLUS_V1 && versionNum >= recVersionDoubleHD4040Vn4_00)
                                    )
                                    {
                                        node.SchView.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList_New();
                                    }
                                    else
                                    {
                                        // スケジュールビューを作成する（イベント記録保存時間）
                                        node.SchView.EventRecordingTimeList = DeviceSettingAssistant.MakeEventRecTimeList();
                                    }

                                    // Same pattern for pre-recording times, but against the Vn6.10
                                    // thresholds. The event choice and the pre-recording choice
                                    // are made independently, each against its own threshold.
                                    double recVersionDoubleHD4040Vn6_10 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.HD4040_Vn6_10);
                                    double recVersionDoubleHD40Vn6_10 = DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.HD40_Vn6_10);
                                    // ND400 always uses its own pre-recording list, whatever its
                                    // version.
                                    if (cmdPortNo == (int)SetCommandPortType.ND400)
                                    {
                                        node.SchView.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_ND400();
                                    }
                                    else if (
                                        (cmdPortNo == (int)SetCommandPortType.ASE400 && versionNum >= recVersionDoubleHD40Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.ASE100 && versionNum >= recVersionDoubleHD40Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.ASE40 && versionNum >= recVersionDoubleHD40Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.ASE800 && versionNum >= recVersionDoubleHD40Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.NX2_600_4M_V2 && versionNum >= recVersionDoubleHD4040Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.NX4_300_V2 && versionNum >= recVersionDoubleHD4040Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.NX310 && versionNum >= recVersionDoubleHD4040Vn6_10)
                                        || (cmdPortNo == (int)SetCommandPortType.NX300PLUS_V1 && versionNum >= recVersionDoubleHD4040Vn6_10)
                                    )
                                    {
                                        node.SchView.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_NV300_New();
                                    }
                                    else
                                    {
                                        // スケジュールビューを作成する（事前記録保存時間）
                                        node.SchView.PreRecordingTimeList = DeviceSettingAssistant.MakePreRecTimeList_NV300();
                                    }
                                    // スケジュールビューを作成する（コンビニ(On or Off))
                                    node.SchView.RecOnOffTable = DeviceSettingAssistant.MakeRecOnOffTable();

                                    // オフラインの場合データベースから情報を取得する
                                    if (node.OffLineFlag && node.OffLineEquipmentId != 0)
                                    {
                                        ScheduleDataModel schedule = null;
                                        // The stored schedule is requested by
                                        // RecorderInfo.EquipmentId. If nothing comes back,
                                        // schedule stays null and the view keeps the lists and
                                        // values computed above.
                                        ASDBRemoteObjectWrapper.GetScheduleSetting(node.RecorderInfo.EquipmentId, ref schedule);

                                        if (schedule != null)
                                        {
                                            // Only the fields copied here are overwritten; the
                                            // time lists and the on/off table chosen above stay as
                                            // they are.
                                            node.SchView.IsScheInput = schedule.IsScheInput;
                                            node.SchView.EventRecordingTime = schedule.EventRecordingTime;
                                            node.SchView.PreRecordingTime = schedule.PreRecordingTime;
                                            
                                            // RecordingDay is read at indexes 1 to 7 for Monday to
                                            // Sunday; index 0 is not read here.
                                            node.SchView.RecordingMonday = schedule.RecordingDay[1];
                                            node.SchView.RecordingTuesday = schedule.RecordingDay[2];
                                            node.SchView.RecordingWednesday = schedule.RecordingDay[3];
                                            node.SchView.RecordingThursday = schedule.RecordingDay[4];
                                            node.SchView.RecordingFriday = schedule.RecordingDay[5];
                                            node.SchView.RecordingSaturday = schedule.RecordingDay[6];
                                            node.SchView.RecordingSunday = schedule.RecordingDay[7];

                                            // Each of the three schedule ranges and the three
                                            // event ranges maps array index 0, 1 and 2 to view
                                            // slots 1, 2 and 3. Only the hour and minute of each
                                            // start and end time are copied.
                                            node.SchView.ScheduleRecordRange1StartHour = schedule.ScheduleRecordRange[0].StTime.Hour;
                                            node.SchView.ScheduleRecordRange1StartMinute = schedule.ScheduleRecordRange[0].StTime.Minute;
                                            node.SchView.ScheduleRecordRange1EndHour = schedule.ScheduleRecordRange[0].EdTime.Hour;
                                            node.SchView.ScheduleRecordRange1EndMinute = schedule.ScheduleRecordRange[0].EdTime.Minute;

                                            node.SchView.ScheduleRecordRange2StartHour = schedule.ScheduleRecordRange[1].StTime.Hour;
                                            node.SchView.ScheduleRecordRange2StartMinute = schedule.ScheduleRecordRange[1].StTime.Minute;
                                            node.SchView.ScheduleRecordRange2EndHour = schedule.ScheduleRecordRange[1].EdTime.Hour;
                                            node.SchView.ScheduleRecordRange2EndMinute = schedule.ScheduleRecordRange[1].EdTime.Minute;

                                            node.SchView.ScheduleRecordRange3StartHour = schedule.ScheduleRecordRange[2].StTime.Hour;
                                            node.SchView.ScheduleRecordRange3StartMinute = schedule.ScheduleRecordRange[2].StTime.Minute;
                                            node.SchView.ScheduleRecordRange3EndHour = schedule.ScheduleRecordRange[2].EdTime.Hour;
                                            node.SchView.ScheduleRecordRange3EndMinute = schedule.ScheduleRecordRange[2].EdTime.Minute;

                                            node.SchView.EventRecordRange1StartHour = schedule.EventRecordRange[0].StTime.Hour;
                                            node.SchView.EventRecordRange1StartMinute = schedule.EventRecordRange[0].StTime.Minute;
                                            node.SchView.EventRecordRange1EndHour = schedule.EventRecordRange[0].EdTime.Hour;
                                            node.SchView.EventRecordRange1EndMinute = schedule.EventRecordRange[0].EdTime.Minute;

                                            node.SchView.EventRecordRange2StartHour = schedule.EventRecordRange[1].StTime.Hour;
                                            node.SchView.EventRecordRange2StartMinute = schedule.EventRecordRange[1].StTime.Minute;
                                            node.SchView.EventRecordRange2EndHour = schedule.EventRecordRange[1].EdTime.Hour;
                                            node.SchView.EventRecordRange2EndMinute = schedule.EventRecordRange[1].EdTime.Minute;

                                            node.SchView.EventRecordRange3StartHour = schedule.EventRecordRange[2].StTime.Hour;
                                            node.SchView.EventRecordRange3StartMinute = schedule.EventRecordRange[2].StTime.Minute;
                                            node.SchView.EventRecordRange3EndHour = schedule.EventRecordRange[2].EdTime.Hour;
                                            node.SchView.EventRecordRange3EndMinute = schedule.EventRecordRange[2].EdTime.Minute;
                                        }
                                    }
                                    //Maxch数とスケジュールビューが設定されてからチェックをする
                                    DeviceSettingAssistant.CheckSchedule(node.SchView);
                                }

                                // Offline cameras stored for this MAC are placed on channels the
                                // recorder does not already use, in ascending order. For example,
                                // with MaxCh 4 and channels 1 and 3 taken, the free list is 2 and
                                // 4. The first two offline cameras land there, and any further
                                // ones are dropped. node.MaxCh is used here, not eqListinfo.MaxCh.
                                if (offLineMacAddressDic.ContainsKey(recoder.MacAddress))
                                {
                                    // Candidate channels run from 1 to MaxCh. With MaxCh at or
                                    // below 0 the list stays empty, and the loop below breaks
                                    // before adding any offline camera.
                                    List<int> macCh = new List<int>();
                                    for (int i = 1; i <= node.MaxCh; i++)
                                    {
                                        macCh.Add(i);
                                    }

                                    // Channels already present on the recorder are removed. Keys
                                    // above MaxCh are not in the list, so Remove does nothing for
                                    // them.
                                    foreach (var key in recoder.CameraList.Keys)
                                    {
                                        macCh.Remove(key);
                                    }

                                    // Offline cameras are taken in the enumeration order of the
                                    // stored entry's CameraList.
                                    foreach (var camera in offLineMacAddressDic[recoder.MacAddress].CameraList.Values)
                                    {
                                        if (macCh.Count == 0)//繰り返し用
                                        {
                                            break;
                                        }

                                        // The smallest free channel is used and then removed, so
                                        // each key is added at most once and never matches an
                                        // existing channel.
                                        recoder.CameraList.Add(macCh[0], camera);
                                        macCh.RemoveAt(0);
                                    }
                                }

                                // Every channel, including the merged offline ones, becomes one
                                // child node of the recorder.
                                foreach (var recorderCameraNodes in recoder.CameraList)
                                {
                                    Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel camera = recorderCameraNodes.Value;
                                    AdvancedSettingTreeNodeViewModel cameraNode = new AdvancedSettingTreeNodeViewModel();
                                    // Icons depend on each camera's pan-tilt type and its
                                    // AIPrivacyGuard value.
                                    cameraNode.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                                    cameraNode.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);

                                    cameraNode.Text = camera.CameraName;
                                    // Channel nodes are marked registered only on an online
                                    // recorder; on an offline one IsRegisted keeps the value the
                                    // new node was created with.
                                    if (!eqListinfo.OffLineFlag)
                                    {
                                        cameraNode.IsRegisted = true;
                                    }
                                    cameraNode.CamModel = camera;
                                    // The channel's equipment type comes from the camera's own
                                    // catalog name and version through _eqDataConvert, not from
                                    // the recorder.
                                    cameraNode.EquipmentType = (EquipmentSettingType)this._eqDataConvert.GetEquipmentHardwareType(camera.CatalogName, camera.VersionNo);
                                    // Per-channel setting data is keyed by ChannelId. A channel
                                    // without an entry leaves SetDataDic unset, which also skips
                                    // the encoder title lookup below.
                                    if (eqListinfo.SetDataList.ContainsKey(camera.ChannelId))
                                    {
                                        cameraNode.SetDataDic = eqListinfo.SetDataList[camera.ChannelId];
                                    }
                                    cameraNode.FtpPort = camera.FtpPortNo;
                                    cameraNode.HttpPort = camera.HttpPortNo;
                                    cameraNode.IpAddress = camera.IPAddress;
                                    cameraNode.UserName = camera.CameraLogId;
                                    cameraNode.Password = camera.CameraLogPass;
                                    cameraNode.Version = camera.VersionNo;
                                    cameraNode.Parent = node;
                                    // The setting model combines the recorder's type, version and
                                    // model name with its default bin properties (possibly null),
                                    // the easy-mode flag and the shared iDRlimitchlist.
                                    cameraNode.AdvancedViewModel = DeviceSettingAssistant.GetRecorderSettingDataModel(node.EquipmentType, cameraNode, recorderDefProperties, cameraNode.OffLineFlag, iDRlimitchlist, _isEasy, node.Version, node.ModelName);
                                    // Encoders only: when SetDataDic is present, the per-channel
                                    // camera title replaces the one from
                                    // GetRecorderSettingDataModel.
                                    if (DeviceSettingAssistant.IsEncoder(cameraNode.CamModel.DispCatalogName) && cameraNode.SetDataDic != null)
                                    {
                                        //エンコーダはch毎のカメラ名を取得する
                                        string text = GetEncoderChCameraTitle(cameraNode);
                                        cameraNode.AdvancedViewModel.CameraTitle = text;
                                    }
                                    if (cameraNode.IsRegisted)
                                    {
                                        cameraNode.AdvancedViewModel.FourStreamModeItem = null;//登録機器はnullにセットする
                                    }
                                    cameraNode.ParentNodeID = node.NodeID;
                                    // IDs continue consecutively after the recorder's own ID.
                                    cameraNode.NodeID = nodeID++;
                                    this._allDeviceDic.Add(cameraNode.NodeID, cameraNode);
                                    // OffLineFlag follows the recorder, and it is set after the
                                    // setting model is built; the database check below can still
                                    // switch it to true.
                                    cameraNode.OffLineFlag = eqListinfo.OffLineFlag;

                                    // A channel with a non-zero CameraId is refreshed from stored
                                    // data. When SetAdvancedDataFromDB returns true, the node is
                                    // shown as offline and unregistered and takes the stored model
                                    // name. A CameraId of 0 skips the lookup.
                                    if (cameraNode.CamModel.CameraId != 0)
                                    {
                                        AdvancedSettingViewModel advancedViewModel = cameraNode.AdvancedViewModel;
                                        if (DeviceSettingAssistant.SetAdvancedDataFromDB(ref advancedViewModel, (int)cameraNode.CamModel.CameraId, cameraNode.CamModel))
                                        {
                                            cameraNode.OffLineFlag = true;
                                            cameraNode.IsRegisted = false;
                                            cameraNode.ModelName = advancedViewModel.Model;
                                        }
                                    }

                                    node.Nodes.Add(cameraNode);
                                }
                                // The finished recorder is added under the all-recorders group,
                                // which is also the easy-mode right tree.
                                registCameraTreeList.Add(node);
                            }
                            else
                            {
                                // Non-recorders with no camera entry are skipped. The node made
                                // above is discarded, and no ID has been consumed for it.
                                if (recoder.CameraList.Count == 0)
                                {
                                    continue;
                                }
                                if (eqListinfo.EquipmentType == EquipmentSettingType.ENCODER)
                                {
                                    // Encoder parents are keyed by IsSavedDB: true holds the
                                    // channels stored in the database, and false holds every
                                    // channel. For example, with channels 1 and 3 saved and 2 and
                                    // 4 not, the true parent gets 1 and 3 and the false parent
                                    // gets 1 to 4.
                                    Dictionary<bool, AdvancedSettingTreeNodeViewModel> nodes = new Dictionary<bool, AdvancedSettingTreeNodeViewModel>();
                                    // One ID is reserved for the encoder parent before its
                                    // channels, and both parents receive it; the two items of a
                                    // saved channel also share that channel's ID.
                                    int encoderCameraNodeID = nodeID++;
                                    foreach (var camera in recoder.CameraList.Values)
                                    {
                                        int encoderChNodeId = nodeID++;

                                        if (!nodes.ContainsKey(camera.IsSavedDB))
                                        {
                                            // Each parent is built from channel 1 of the list,
                                            // whichever camera triggered its creation.
                                            nodes.Add(camera.IsSavedDB, this.CreateTreeNodeEncorderParentItem(eqListinfo, recoder, recoder.CameraList[1], iDRlimitchlist));
                                            nodes[camera.IsSavedDB].NodeID = encoderCameraNodeID;
                                        }
                                        AdvancedSettingTreeNodeViewModel nodeItem = this.CreateTreeNodeEncorderChItem(eqListinfo, node.RecorderInfo, camera);

                                        AdvancedSettingTreeNodeViewModel node1 = nodes[camera.IsSavedDB];//Add
                                        // AddTreeChildNode attaches the channel item to the parent
                                        // matching its IsSavedDB flag, using the reserved ID.
                                        AddTreeChildNode(nodes[camera.IsSavedDB], nodeItem, encoderChNodeId);

                                        // A saved channel also gets a fresh item in the
                                        // unregistered parent, which is created here if no unsaved
                                        // channel has created it yet.
                                        if (camera.IsSavedDB)
                                        {
                                            if (!nodes.ContainsKey(false))
                                            {
                                                nodes.Add(false, this.CreateTreeNodeEncorderParentItem(eqListinfo, recoder, recoder.CameraList[1], iDRlimitchlist));
                                                nodes[false].NodeID = encoderCameraNodeID;
                                            }
                                            node1 = nodes[false]; //Add
                                            nodeItem = this.CreateTreeNodeEncorderChItem(eqListinfo, node.RecorderInfo, camera);
                                            AddTreeChildNode(node1, nodeItem, encoderChNodeId);
                                        }
                                    }

                                    //登録済みのノードデータ
                                    if (nodes.ContainsKey(true))
                                    {
                                        // Any saved channel makes the registered parent appear
                                        // under the all-cameras group.
                                        APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Trace, "Reged Camera -> Right tree");
                                        node = nodes[true];
                                        node.Parent = allCamerasTreeNode;
                                        node.ParentNodeID = allCamerasTreeNode.NodeID;
                                        allCamerasTreeNode.Nodes.Add(node);
                                    }

                                    //未登録のノードデータ
                                    if (eqListinfo.DeviceStatus == DeviceStatus.NEGIGISTERED || node.OffLineFlag)
                                    {
                                        // The unregistered parent goes to the left tree only for a
                                        // not-registered status or an offline node. node may
                                        // already be the registered parent at this point, so it is
                                        // that parent's OffLineFlag that is tested.
                                        if (nodes.ContainsKey(false))
                                        {
                                            APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Trace, "Unreged Camera -> Left tree");
                                            node = nodes[false];
                                            cameraTreeList.Add(node);

                                        }
                                    }

                                    // Only one parent and its children are indexed: the
                                    // unregistered one if it was just placed in the left tree,
                                    // otherwise the registered one if it exists. Both parents, and
                                    // both items of a channel, share IDs, so indexing both would
                                    // make Dictionary.Add throw on a duplicate key.
                                    this._allDeviceDic.Add(node.NodeID, node);

                                    foreach (var item in node.Nodes)
                                    {
                                        this._allDeviceDic.Add(item.NodeID, item);
                                    }
                                }
                                else
                                {
                                    // Single-device branch: the device's own model is a copy of
                                    // channel 1 with EncChannelId set to 0. When channel 1 is
                                    // missing, camera stays null.
                                    CameraModel camera = null;
                                    if (recoder.CameraList.ContainsKey(1))
                                    {
                                        camera = new CameraModel(recoder.CameraList[1]);
                                        camera.EncChannelId = 0;
                                    }

                                    Dictionary<string, string> setDataList = null;
                                    // The setting data likewise comes from channel 1, or stays
                                    // null.
                                    if (eqListinfo.SetDataList.ContainsKey(1))
                                    {
                                        setDataList = eqListinfo.SetDataList[1];
                                    }

                                    // Online devices get icons from channel 1's pan-tilt and
                                    // AIPrivacyGuard values; offline devices have both icons
                                    // cleared.
                                    if (!eqListinfo.OffLineFlag)
                                    {
                                        node.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                                        node.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                                    }
                                    else
                                    {
                                        node.Icon = null;
                                        node.IconSelected = null;
                                    }

                                    node.Text = eqListinfo.CameraName;
                                    node.IsRegisted = false;
                                    node.EquipmentType = eqListinfo.EquipmentType;
                                    node.CamModel = camera;
                                    node.SetDataDic = setDataList;
                                    node.OffLineFlag = eqListinfo.OffLineFlag;
                                    // Unlike channel nodes, this model gets no default properties
                                    // and an empty model name.
                                    node.AdvancedViewModel = DeviceSettingAssistant.GetRecorderSettingDataModel(node.EquipmentType,
                                        node, null, node.OffLineFlag, iDRlimitchlist, _isEasy, node.Version, "");
                                    // A device already saved in the database has
                                    // FourStreamModeItem cleared.
                                    if (node.CamModel.IsSavedDB)
                                    {
                                        node.AdvancedViewModel.FourStreamModeItem = null;//登録機器はnullにセットする
                                    }


                                    // オフラインの機器編集の場合
                                    if (node.OffLineEquipmentId > 0 && node.OffLineFlag)
                                    {
                                        Collection<Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel> offLineCatalogList = null;
                                        // The offline list is fetched again, and only a return
                                        // value of 0 counts as success. The entry whose
                                        // EquipmentId equals OffLineEquipmentId supplies the
                                        // stored data.
                                        if (ASDBRemoteObjectWrapper.GetOffLineEquipmentInfoAllList(ref offLineCatalogList) == 0)
                                        {
                                            var selectList = offLineCatalogList.Where(data => {
                                                return data.EquipmentId == node.OffLineEquipmentId;
                                            }).ToList();

                                            if (selectList != null && selectList.Count > 0)
                                            {
                                                // The node's own CameraId is the fallback, and
                                                // channel 1 of the first matching stored entry takes
                                                // precedence when present. The boolean result of
                                                // SetAdvancedDataFromDB is not used in this branch.
                                                int cameraId = node.CamModel.CameraId;
                                                if (selectList[0].CameraList.ContainsKey(1))
                                                {
                                                    cameraId = 
                                                        selectList[0].CameraList[1].CameraId;
                                                }

                                                AdvancedSettingViewModel advancedViewModel = node.AdvancedViewModel;
                                                DeviceSettingAssistant.SetAdvancedDataFromDB(ref advancedViewModel, cameraId, node.CamModel);
                                            }

                                        }
                                    }
                                    // The ID is assigned before the copy below, so the registered
                                    // and unregistered variants carry the same NodeID.
                                    node.NodeID = nodeID++;


                                    Dictionary<bool, AdvancedSettingTreeNodeViewModel> nodes =
                                        new Dictionary<bool, AdvancedSettingTreeNodeViewModel>();
                                    // nodes[true] is the registered variant, a copy, and
                                    // nodes[false] is this very node. After the channel loop
                                    // below, node again refers to nodes[false].
                                    nodes.Add(true, node.GetCopy());
                                    nodes.Add(false, node);

                                    //4streamMode初期化（編集でパラメータ受け渡しに使用しているのを　クリアするため）
                                    if (node.RecorderInfo.CatalogName.Contains("CAMERA_4K2K") && _isEasy)
                                    {
                                        // In easy mode, a 4K2K camera is reset to mode 1 on the
                                        // unregistered node, after the registered copy was taken.
                                        node.AdvancedViewModel.FourStreamMode = 1;
                                        node.CamModel.FourStreamMode = 1;
                                    }

                                    // Multi-stream catalogs (fisheye, 4K2K, multi-sensor and
                                    // radar, matched by substring) get one child per camera entry.
                                    // They are split by IsSavedDB as with encoder channels: saved
                                    // entries go under both variants, and unsaved ones only under
                                    // the unregistered one.
                                    if (node.RecorderInfo.CatalogName.Contains("FISHEYE_CAMERA")
                                        || node.RecorderInfo.CatalogName.Contains("CAMERA_4K2K")
                                        || node.RecorderInfo.CatalogName.Contains("MULTISENSOR_CAMERA")
                                        || node.RecorderInfo.CatalogName.Contains("RADAR"))
                                    {
                                        foreach (var cameraItem in recoder.CameraList)
                                        {
                                            // One ID per camera entry, shared by both items of a
                                            // saved entry.
                                            int recoderCameraNodeName1 = nodeID++;
                                            // node is nodes[false] at the start of every pass, so
                                            // that variant's FourStreamMode is used to build the
                                            // child.
                                            AdvancedSettingTreeNodeViewModel camViewNode = this.CreateTreeNodeFourStreamChItem(eqListinfo, node.RecorderInfo, cameraItem.Value, node.CamModel.FourStreamMode);
                                            // The child is placed by its own IsSavedDB flag.
                                            // FourStreamModeItem is cleared when the chosen
                                            // parent's camera is saved in the database.
                                            node = nodes[camViewNode.CamModel.IsSavedDB];
                                            AddTreeChildNode(node, camViewNode, recoderCameraNodeName1);
                                            //登録済みの場合はnullに設定をする
                                            if (node.CamModel.IsSavedDB)
                                            {
                                                camViewNode.AdvancedViewModel.FourStreamModeItem = null;
                                            }
                                            if (camViewNode.CamModel.IsSavedDB)
                                            {
                                                // A saved child gets a second item in the
                                                // unregistered variant, and node is reset to
                                                // nodes[false]; this keeps node on nodes[false] for
                                                // the next pass and after the loop.
                                                node = nodes[false]; //Add

                                                camViewNode = this.CreateTreeNodeFourStreamChItem(eqListinfo, node.RecorderInfo, cameraItem.Value, node.CamModel.FourStreamMode);
                                                AddTreeChildNode(node, camViewNode, recoderCameraNodeName1);
                                                //登録済みの場合はnullに設定をする
                                                if (node.CamModel.IsSavedDB)
                                                {
                                                    camViewNode.AdvancedViewModel.FourStreamModeItem = null;
                                                }
                                            }
                                        }
                                    }

                                    // node is nodes[false] here, so its FourStreamMode decides for
                                    // both variants. Values 9 and 13 switch both variants to the
                                    // catalog's own icons and show the children; any other value
                                    // hides the children of both.
                                    if (node.AdvancedViewModel.FourStreamMode == 9 || node.AdvancedViewModel.FourStreamMode == 13)
                                    {
                                        //機器のアイコンを4Streamに変更する
                                        if (node.RecorderInfo.CatalogName.Contains("FISHEYE_CAMERA"))
                                        {
                                            // The icons follow the first catalog substring that
                                            // matches, in the order fisheye, 4K2K, multi-sensor,
                                            // radar, with a fixed failover value and equipment ID
                                            // 0. A catalog matching none keeps its earlier icons
                                            // but still shows its children.
                                            nodes[true].Icon = ResourceAssistant.GetEquipmentIcon("FishEyeCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[true].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("FishEyeCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].Icon = ResourceAssistant.GetEquipmentIcon("FishEyeCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("FishEyeCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                        }
                                        else if (node.RecorderInfo.CatalogName.Contains("CAMERA_4K2K"))
                                        {
                                            nodes[true].Icon = ResourceAssistant.GetEquipmentIcon("Camera4K2K", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[true].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("Camera4K2K", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].Icon = ResourceAssistant.GetEquipmentIcon("Camera4K2K", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("Camera4K2K", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                        }
                                        else if (node.RecorderInfo.CatalogName.Contains("MULTISENSOR_CAMERA"))
                                        {
                                            nodes[true].Icon = ResourceAssistant.GetEquipmentIcon("MultisensorCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[true].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("MultisensorCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].Icon = ResourceAssistant.GetEquipmentIcon("MultisensorCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("MultisensorCamera", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                        }
                                        else if (node.RecorderInfo.CatalogName.Contains("RADAR"))
                                        {
                                            nodes[true].Icon = ResourceAssistant.GetEquipmentIcon("Radar", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[true].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("Radar", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].Icon = ResourceAssistant.GetEquipmentIcon("Radar", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                            nodes[false].IconSelected = ResourceAssistant.GetEquipmentSelectedIcon("Radar", (FailOverStatus)1, 0, node.RecorderInfo.DispCatalogName);
                                        }
                                        nodes[true].IsChildVisible = true;
                                        nodes[false].IsChildVisible = true;
                                    }
                                    else
                                    {
                                        nodes[true].IsChildVisible = false;
                                        nodes[false].IsChildVisible = false;
                                    }

                                    // IsChildVisible is forced to true while the children are
                                    // enumerated and indexed, then restored to the value chosen
                                    // just above.
                                    bool isChildVisible = node.IsChildVisible;
                                    node.IsChildVisible = true;

                                    // Only the unregistered variant and its children are indexed.
                                    // The registered copy shares their IDs and could not be added
                                    // without a duplicate-key exception.
                                    this._allDeviceDic.Add(node.NodeID, node);
                                    foreach (var item in node.Nodes)
                                    {
                                        this._allDeviceDic.Add(item.NodeID, item);
                                    }
                                    node.IsChildVisible = isChildVisible;

                                    //未登録のノードにデータを追加
                                    if (eqListinfo.DeviceStatus == DeviceStatus.NEGIGISTERED || node.OffLineFlag)
                                    {
                                        // The unregistered variant goes to the left tree for a
                                        // not-registered status or an offline device.
                                        APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Trace, "Unreged Camera -> Left tree");
                                        cameraTreeList.Add(nodes[false]);

                                    }

                                    //登録済みのノードにデータを追加
                                    if (node.RecorderInfo != null && node.RecorderInfo.EquipmentId > 0)  //登録済みのみ
                                    {
                                        // The registered variant goes under all-cameras whenever
                                        // RecorderInfo has a positive EquipmentId, independent of
                                        // the left-tree test, so one device can appear in both
                                        // trees.
                                        APLog.PrintEx(APLog.APP_ID.ASM300, APLog.LogLevel.Trace, "Reged Camera -> Right tree");
                                        node = nodes[true];
                                        node.Parent = allCamerasTreeNode;
                                        node.ParentNodeID = allCamerasTreeNode.NodeID;
                                        allCamerasTreeNode.Nodes.Add(node);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The left tree is bound the same way in both modes.
            this.CameraTree.ItemsSource = cameraTreeList;
            // Normal mode shows the full right tree under all devices. Easy mode shows only the
            // recorder nodes, so registered encoders and cameras under all-cameras do not appear
            // there.
            if (!_isEasy)
            {
                this.RegistTree.ItemsSource = registTreeList;
            }
            else
            {
                this.RegistTree.ItemsSource = registCameraTreeList;
            }
            this.SetCameraTreeNodeState();

            // nodeID is one past the last ID handed out, for example 7 after IDs 1 to 6, so nodes
            // created later can continue from it without clashing.
            LatestNodeID = nodeID;
        }
    }
}
