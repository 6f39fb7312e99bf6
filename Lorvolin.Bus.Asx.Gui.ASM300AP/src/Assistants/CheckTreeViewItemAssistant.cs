/*
 * Builds the item trees behind checkable tree views for devices, camera groups, sequences and
 * maps, and filters an existing tree by a search string. Each public builder reads equipment,
 * hierarchy, user and permission data through ASDBRemoteObjectWrapper and PermissionController. It
 * then creates CheckTreeViewModel nodes and attaches the caller's check-changed and mouse-down
 * handlers whenever they are given. Device, group and sequence trees come out either flat or
 * following the stored folder hierarchy, which private methods walk recursively from hierarchy id
 * 0, adding folders before the leaves of each level. CheckEnableGroup decides whether a camera
 * group may be shown and, as a side effect, blanks the camera entries it rejects. The map and
 * sequence builders likewise replace the camera and group collections on the models they hand to
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using CameraGroupModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraGroupModel;
using SequenceListModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SequenceListModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// チェックができるTreeViewItemのアシスタントクラス
    /// </summary>
    public static class CheckTreeViewItemAssistant
    {
        #region publicメソッド

        /// <summary>
        /// 録画設定用
        /// </summary>
        public static ObservableCollection<CheckTreeViewModel> GetDeviceTreeViewItems(List<DBEquipmentType> targetEquipmentTypeList, bool isHierarchy, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler itemMouseDown = null, bool isAllDevices = false, bool isIgnoreFailoverAltRec = false)
        {
            // Both paths fill the same collection. The flat path lists each accepted device with
            // its cameras as children, while the hierarchy path starts at hierarchy id 0 with no
            // parent and nests folders. isIgnoreFailoverAltRec is passed only to the flat path, so
            // the hierarchy path applies no failover filtering.
            ObservableCollection<CheckTreeViewModel> items = new ObservableCollection<CheckTreeViewModel>();
            if (!isHierarchy)
            {
                SetCheckTreeViewItem(items, targetEquipmentTypeList, fontSize, checkChanged, itemMouseDown, isAllDevices, isIgnoreFailoverAltRec);
            }
            else
            {
                SetHierarchyTreeViewItem(0, null, items, targetEquipmentTypeList, fontSize, checkChanged, itemMouseDown, isAllDevices);
            }
            return items;
        }

        /// <summary>
        /// グループ表示用
        /// </summary>
        public static ObservableCollection<CheckTreeViewModel> GetGroupTreeViewItems(
            int maxScreenCount,
            double fontSize,
            RoutedEventHandler checkChanged,
            bool isRecorderContains = true,
            bool isAllGroups = false,
            MouseButtonEventHandler itemMouseDown = null)
        {
            // Every group and the full group hierarchy list are loaded up front. Only
            // treeInfo.Count is used later, to tell the recursive builder whether any hierarchy
            // entries exist at all. The groups collection is searched when hierarchy leaves are
            // matched to their group data.
            ObservableCollection<CheckTreeViewModel> items = new ObservableCollection<CheckTreeViewModel>();
            Collection<CameraGroupModel> groups = null;
            // GetGroupList fills groups by reference. That same collection is passed down the
            // whole recursion, and its CameraGroupModel objects become the GroupInfo of tree
            // items.
            ASDBRemoteObjectWrapper.GetGroupList(ref groups);
            List<HierarchyGroupModel> treeInfo = new List<HierarchyGroupModel>();
            ASDBRemoteObjectWrapper.GetAllGroupHierarchyInfo(ref treeInfo);
            Collection<int> allowedGroups = null;
            UserDataModel userInfo = null;
            // allowedGroups stays null, meaning no per-user group restriction, unless the user is
            // admin by neither AdminFlag nor AdminFlagDirect and isAllGroups is false. Example: a
            // user with a non-admin AdminFlag and an admin AdminFlagDirect keeps null, so every
            // group that passes the other checks is shown.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (userInfo.AdminFlag != (int)PermissionController.LEVEL.ADMIN && !isAllGroups && userInfo.AdminFlagDirect != (int)PermissionController.LEVEL.ADMIN)
            {
                Collection<UserSettingDataModel> userList = null;
                // The restriction is read only when GetUserList returns 0; any other result leaves
                // allowedGroups null. The size of the list requested is the MaxUser constant.
                if(ASDBRemoteObjectWrapper.GetUserList(ref userList, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    var  targetUserList = userList.Where(data => data.UserSeq == userInfo.UserSeq);
                    // First throws InvalidOperationException if the returned list holds no entry
                    // with the logged-on user's UserSeq.
                    var userData = targetUserList.First(data => data.UserSeq == userInfo.UserSeq);
                    // A user with AllGroupEnabledFlag set keeps allowedGroups null. Otherwise only
                    // the group sequence numbers in GroupPartInfo pass the later filtering.
                    if(!userData.AllGroupEnabledFlag)
                    {
                        allowedGroups = userData.GroupPartInfo;
                    }
                }
            }

            // Recursion starts at hierarchy id 0 with a null parent, so top-level nodes have
            // Parent null.
            SetGroupHierarchyTreeViewItem(0, items, null, maxScreenCount, fontSize, checkChanged, itemMouseDown, groups, isRecorderContains, isAllGroups, treeInfo.Count, allowedGroups);
            return items;
        }

        /// <summary>
        /// シーケンス表示用
        /// </summary>
        public static ObservableCollection<CheckTreeViewModel> GetSequenceTreeViewItems(
            int maxScreenCount,
            double fontSize,
            RoutedEventHandler checkChanged,
            bool isRecorderContains,
            bool isAllSeqs = false,
            MouseButtonEventHandler itemMouseDown = null)
        {
            // Sequences are built like groups, but two restriction lists are gathered here.
            // allowedSequences filters which sequences appear, and allowedGroups filters the
            // camera groups kept inside each sequence.
            ObservableCollection<CheckTreeViewModel> items = new ObservableCollection<CheckTreeViewModel>();
            Collection<SequenceListModel> seqs = null;
            ASDBRemoteObjectWrapper.GetSequenceList(ref seqs);
            List<HierarchySequenceModel> treeInfo = new List<HierarchySequenceModel>();
            ASDBRemoteObjectWrapper.GetAllSequenceHierarchyInfo(ref treeInfo);
            Collection<int> allowedGroups = null;
            Collection<int> allowedSequences = null;
            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            if (userInfo.AdminFlag != (int)PermissionController.LEVEL.ADMIN && !isAllSeqs && userInfo.AdminFlagDirect != (int)PermissionController.LEVEL.ADMIN)
            {
                Collection<UserSettingDataModel> userList = null;
                if(ASDBRemoteObjectWrapper.GetUserList(ref userList, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    var targetUserList = userList.Where(data => data.UserSeq == userInfo.UserSeq);
                    var userData = targetUserList.First(data => data.UserSeq == userInfo.UserSeq);
                    // The two flags are independent. A user limited in groups but not in sequences
                    // keeps allowedSequences null, so every sequence is listed while the groups
                    // inside each one are still trimmed.
                    if(!userData.AllGroupEnabledFlag)
                    {
                        allowedGroups = userData.GroupPartInfo;
                    }
                    if(!userData.AllSequenceEnabledFlag)
                    {
                        allowedSequences = userData.SequencePartInfo;
                    }
                }
            }

            // treeInfo.Count tells the recursive builder whether to fall back to a flat list of
            // every sequence.
            SetSequenceHierarchyTreeViewItem(0, items, null, maxScreenCount, fontSize, checkChanged, itemMouseDown, seqs, isRecorderContains, isAllSeqs, treeInfo.Count, allowedGroups, allowedSequences);
            return items;
        }

        /// <summary>
        /// マップ表示用
        /// </summary>
        public static ObservableCollection<CheckTreeViewModel> GetMapTreeViewItems(
            double fontSize,
            RoutedEventHandler checkChanged,
            bool isRecorderContains = true,
            MouseButtonEventHandler itemMouseDown = null,
            bool isCamRequired = true,
            bool isAllMaps = false)
        {
            // items collects the maps in the order GetMapList returns them. targetList receives
            // them re-sorted by MapOrder, and that is what the caller gets.
            ObservableCollection<CheckTreeViewModel> items = new ObservableCollection<CheckTreeViewModel>();
            ObservableCollection<CheckTreeViewModel> targetList = new ObservableCollection<CheckTreeViewModel>();
            Collection<int> allowedMaps = null;
            UserDataModel userInfo = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            // This is the same admin test as the group builder. allowedMaps is set from
            // MapPartInfo only for a non-admin user whose AllMapEnabledFlag is off, and only when
            // GetUserList returns 0.
            if (userInfo.AdminFlag != (int)PermissionController.LEVEL.ADMIN && !isAllMaps && userInfo.AdminFlagDirect != (int)PermissionController.LEVEL.ADMIN)
            {
                Collection<UserSettingDataModel> userList = null;
                if(ASDBRemoteObjectWrapper.GetUserList(ref userList, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    var targetUserList = userList.Where(data => data.UserSeq == userInfo.UserSeq);
                    var userData = targetUserList.First(data => data.UserSeq == userInfo.UserSeq);
                    if(!userData.AllMapEnabledFlag)
                    {
                        allowedMaps = userData.MapPartInfo;
                    }
                }
            }
            Collection<MapMonitorInfoModel> mapList = new Collection<MapMonitorInfoModel>();
            ASDBRemoteObjectWrapper.GetMapList(ref mapList);
            // A null map list from GetMapList yields an empty result.
            if (mapList != null)
            {
                foreach (MapMonitorInfoModel mapInfo in mapList)
                {
                    // With isAllMaps true every map is listed unfiltered, with its icon and camera
                    // collections left as loaded. All of the permission filtering, sorting and
                    // camera trimming below happens only when isAllMaps is false.
                    if (!isAllMaps)
                    {
                        if (allowedMaps != null)
                        {
                            if (!allowedMaps.Contains(mapInfo.MapSequence))
                                continue;
                        }
                        // Icons and cameras are copied into new Collections sorted by their
                        // display order and written back onto mapInfo. The returned MapInfo
                        // therefore exposes them in that order.
                        if (mapInfo.MapIconData != null && mapInfo.MapIconData.Count > 0)
                        {
                            Collection<MapIconDataModel> icons = new Collection<MapIconDataModel>();
                            foreach (MapIconDataModel data in mapInfo.MapIconData.OrderBy(x => x.MapDisplayOrder))
                            {
                                icons.Add(data);
                            }
                            mapInfo.MapIconData = icons;
                        }
                        if (mapInfo.MapCameraData != null && mapInfo.MapCameraData.Count > 0)
                        {
                            Collection<MapMonitorInfoCameraModel> cameras = new Collection<MapMonitorInfoCameraModel>();
                            foreach (MapMonitorInfoCameraModel data in mapInfo.MapCameraData.OrderBy(x => x.CameraDisplayOrder))
                            {
                                cameras.Add(data);
                            }
                            mapInfo.MapCameraData = cameras;
                        }
                        // camData keeps, in display order, only the cameras that pass every check,
                        // and it then replaces MapCameraData. isAvailableMap records whether at
                        // least one camera survived.
                        Collection<MapMonitorInfoCameraModel> camData = new Collection<MapMonitorInfoCameraModel>();
                        bool isAvailableMap = false;
                        foreach (MapMonitorInfoCameraModel camera in mapInfo.MapCameraData)
                        {
                            // A camera must be enabled for the user on both keys: key 0 against
                            // its equipment id and key 1 against its camera id. A camera that
                            // fails this, or whose equipment record cannot be read, is dropped
                            // without further checks.
                            if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, camera.EquipmentId) &&
                                PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId))
                            {
                                EquipmentModel eqInfo = null;
                                ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref eqInfo);
                                if (eqInfo != null)
                                {
                                    // Equipment whose catalog name is VI is dropped unless
                                    // OptionFunction.VI is in the option list.
                                    if (eqInfo.CatalogName == "VI" && !ConstantManager.OptionList.Contains(OptionFunction.VI))
                                    {
                                        continue;
                                    }
                                    // With isRecorderContains true, only cameras whose equipment
                                    // type is Recorder survive. For example, a Camera-type device
                                    // on the map is dropped.
                                    if (isRecorderContains)
                                    {
                                        if (eqInfo.EquipmentType != (int)DBEquipmentType.Recorder)
                                        {
                                            continue;
                                        }
                                    }

                                    CameraModel cameraData = null;
                                    ASDBRemoteObjectWrapper.GetCameraInfo(camera.CameraId, ref cameraData);

                                    // Without the aiPrivacyGuard command category, a Camera-type
                                    // device whose camera record has AIPrivacyGuard equal to 1 is
                                    // hidden. Other AIPrivacyGuard values, other equipment types
                                    // and a missing camera record all pass.
                                    if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                    {
                                        if (eqInfo.EquipmentType == (int)DBEquipmentType.Camera && cameraData != null && cameraData.AIPrivacyGuard == 1)
                                        {
                                            continue;
                                        }
                                    }
                                    isAvailableMap = true;
                                    camData.Add(camera);
                                }
                            }
                        }
                        mapInfo.MapCameraData = camData;
                        // With isCamRequired true, a map left with no cameras is omitted. With it
                        // false, the map is listed even when its MapCameraData is empty.
                        if (isCamRequired && !isAvailableMap)
                            continue;
                    }
                    // Map nodes carry the MapMonitorInfoModel itself. When isAllMaps is false, its
                    // camera list has already been trimmed and re-sorted above.
                    CheckTreeViewModel tempItem = new CheckTreeViewModel
                    {
                        Icon = ResourceAssistant.GetMapIcon(),
                        IconSelected = ResourceAssistant.GetMapSelectedIcon(),
                        IconExpanded = ResourceAssistant.GetMapIcon(),
                        IconSelectionExpanded = ResourceAssistant.GetMapSelectedIcon(),
                        Title = mapInfo.MapName,
                        MapInfo = mapInfo,
                        FontSize = fontSize,
                        FontWeight = FontWeights.Normal
                    };

                    if (itemMouseDown != null)
                    {
                        tempItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
                    }
                    if (checkChanged != null)
                    {
                        tempItem.CheckChangeEvent = checkChanged;
                    }
                    // MapID mirrors MapSequence, the same number that allowedMaps is matched
                    // against.
                    if(tempItem.MapInfo != null)
                    {
                        tempItem.MapID = tempItem.MapInfo.MapSequence;
                    }
                    // Map nodes are always top level, with no parent.
                    tempItem.Parent = null;
                    items.Add(tempItem);
                }
            }
            // OrderBy is a stable sort, so maps sharing a MapOrder keep the order in which they
            // were added.
            foreach (CheckTreeViewModel value in items.OrderBy(x => x.MapInfo.MapOrder))
            {
                targetList.Add(value);
            }
            return targetList;
        }

        /// <summary>
        /// ツリーの検索を行う
        /// </summary>
        /// <param name="searchStr"></param>
        /// <param name="bindingSouceList"></param>
        /// <returns></returns>
        public static bool SearchCheckTreeViewItem(string searchStr, IEnumerable<CheckTreeViewModel> bindingSouceList)
        {
            // The search is depth-first: each item's children are searched first, and the item's
            // own title is compared only when no descendant matched. garbage becomes true when any
            // item at this level is shown, which tells the caller one level up to show and expand
            // itself. An empty child list returns false, so leaves always reach the title
            // comparison.
            bool garbage = false;
            foreach (CheckTreeViewModel item in bindingSouceList)
            {
                if (!SearchCheckTreeViewItem(searchStr, item.Items))
                {
                    string title;
                    string keyword;
                    try
                    {
                        // Both strings are upper-cased and passed through StrConv with Narrow,
                        // which turns full-width characters into their half-width forms. Example:
                        // a search for full-width ＣＡＭ against the title Camera01 compares CAM with
                        // CAMERA01 and matches. When StrConv throws ArgumentException, only
                        // upper-casing is used.
                        title = Microsoft.VisualBasic.Strings.StrConv(item.Title.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow);
                        keyword = Microsoft.VisualBasic.Strings.StrConv(searchStr.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow);
                    }
                    catch (ArgumentException)
                    {
                        title = item.Title.ToUpper();
                        keyword = searchStr.ToUpper();
                    }
                    // Contains is a plain substring test, so an empty searchStr matches every
                    // title and every item ends up visible.
                    if (title.Contains(keyword))
                    {
                        //マッチしたものはVisibleにする
                        item.Visibility = Visibility.Visible;
                        // A direct match is shown collapsed. Its direct children are made visible
                        // again even if the recursive call had collapsed the non-matching ones,
                        // while grandchildren keep the visibility the recursion gave them.
                        item.IsExpanded = false;
                        foreach (CheckTreeViewModel child in item.Items)
                        {
                            child.Visibility = Visibility.Visible;
                        }
                        garbage = true;
                    }
                    else
                    {
                        // A non-matching item with no matching descendant is hidden. The
                        // visibility of its subtree was already set by the recursive call.
                        item.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    //子の中にマッチする項目があったら表示する
                    item.Visibility = Visibility.Visible;
                    // Here the item's own title is not checked. The item is shown and expanded so
                    // that the matching descendant becomes reachable.
                    item.IsExpanded = true;
                    garbage = true;
                }
            }

            return garbage;
        }

        /// <summary>
        /// Sets IsExpanded to false on every item and, recursively, on every descendant. Visibility
        /// is left as it is.
        /// </summary>
        public static void CollapseAllItems(IEnumerable<CheckTreeViewModel> bindingSourceList)
        {
            foreach (CheckTreeViewModel item in bindingSourceList)
            {
                item.IsExpanded = false;
                CollapseAllItems(item.Items);
            }
        }
        #endregion

        #region privateメソッド

        /// <summary>
        /// シンプル表示用
        /// </summary>
        /// <param name="targetTreeViewItems"></param>
        /// <param name="targetEquipmentTypeList"></param>
        /// <param name="fontSize"></param>
        /// <param name="checkChanged"></param>
        /// <param name="itemMouseDown"></param>
        /// <param name="isAllDevices"></param>
        /// <param name="isIgnoreFailoverAltRec"></param>
        private static void SetCheckTreeViewItem(
            ObservableCollection<CheckTreeViewModel> targetTreeViewItems,
            List<DBEquipmentType> targetEquipmentTypeList,
            double fontSize,
            RoutedEventHandler checkChanged,
            MouseButtonEventHandler itemMouseDown,
            bool isAllDevices,
            bool isIgnoreFailoverAltRec)
        {
            // Reads every equipment record once and appends one top-level item per accepted
            // device. A null list leaves the target collection unchanged.
            Collection<EquipmentModel> equipments = null;
            ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref equipments);
            if (equipments == null)
            {
                return;
            }

            //機器情報の件数分ループ
            foreach (EquipmentModel equipment in equipments)
            {
                // A device is taken only if its type is in targetEquipmentTypeList. It then passes
                // these filters in order: the VI option, the equipment-level permission on key 0
                // (skipped when isAllDevices is true), and, when isIgnoreFailoverAltRec is set, a
                // failover status other than Alt.
                if (targetEquipmentTypeList.Contains((DBEquipmentType)equipment.EquipmentType))
                {
                    if (equipment.CatalogName == "VI" && !ConstantManager.OptionList.Contains(OptionFunction.VI))
                    {
                        continue;
                    }
                    // Only the equipment-level key is checked here. The per-camera permission on
                    // key 1 is applied by the item builders.
                    if (!isAllDevices && !(PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, equipment.EquipmentId)))
                    {
                        continue;
                    }
                    if (isIgnoreFailoverAltRec)
                    {
                        if (FailOverManager.Instance.GetStatus(equipment.EquipmentId) == FailOverStatus.Alt)
                        {
                            continue;
                        }
                    }
                    // The item shape depends on the type. Camera and RadarCamera become a device
                    // node with camera children, FaceMatchAnalysis a node with children from the
                    // face-matching server, Edge a single node, and Encoder a device node without
                    // camera children. Listed types outside these branches add nothing.
                    if (equipment.EquipmentType == (int)DBEquipmentType.Camera || equipment.EquipmentType == (int)DBEquipmentType.RadarCamera)
                    {
                        targetTreeViewItems.Add(GetHasChildTreeViewItem(equipment, fontSize, checkChanged, itemMouseDown, isAllDevices));
                    }
                    else if (equipment.EquipmentType == (int)DBEquipmentType.Encoder)
                    {
                        // Encoders are listed only when a microphone option is on. With
                        // OptionFunction.MIC, only display catalog names containing GXD400
                        // qualify. ExtentedMic is consulted only when MIC is absent, and it
                        // requires GXD300.
                        if (ConstantManager.OptionList.Contains(OptionFunction.MIC))
                        {
                            if (equipment.DispCatalogName.Contains("GXD400"))
                            {
                                targetTreeViewItems.Add(GetHasChildTreeViewItem(equipment, fontSize, checkChanged, itemMouseDown, isAllDevices));
                            }
                        }
                        else if (ConstantManager.OptionList.Contains(OptionFunction.ExtentedMic))
                        {
                            if (equipment.DispCatalogName.Contains("GXD300"))
                            {
                                targetTreeViewItems.Add(GetHasChildTreeViewItem(equipment, fontSize, checkChanged, itemMouseDown, isAllDevices));
                            }
                        }
                    }
                    else if (equipment.EquipmentType == (int)DBEquipmentType.FaceMatchAnalysis)
                    {
                // dispChild is passed as true, so face-matching devices always have their camera
                // children loaded.
                targetTreeViewItems.Add(GetFaceMatchingTreeViewItem(equipment, fontSize, checkChanged, itemMouseDown,true, isAllDevices));
                    }
                    else if(equipment.EquipmentType == (int)DBEquipmentType.Edge)
                    {
                        targetTreeViewItems.Add(GetSingleTreeViewItem(equipment, fontSize, checkChanged, itemMouseDown, isAllDevices));
                    }
                }
            }
        }

        /// <summary>
        /// 機器の配下に１ / ２CH分のカメラが表示されるタイプの
        /// CheckTreeViewModelデータを取得
        /// </summary>
        /// <param name="eq">機器情報</param>
        /// <param name="fontSize">表示文字のサイズ</param>
        /// <param name="checkChanged">チェック変更時のイベント</param>
        /// <param name="itemMouseDown">マウスクリック時のイベント</param>
        /// <returns>CheckTreeViewModelデータ</returns>
        private static CheckTreeViewModel GetHasChildTreeViewItem(EquipmentModel eq, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler itemMouseDown, bool isAllDevices)
        {
            // The device node carries the equipment id with CameraID, GroupID, SequenceID and
            // MapID all zero, which sets it apart from its camera children, whose CameraID is set.
            // Its icons depend on the equipment id, failover mode and display catalog name.
            CheckTreeViewModel targetTreeViewItem = new CheckTreeViewModel
            {
                Icon = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconExpanded = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelectionExpanded = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                Title = eq.EquipmentName,
                EquipmentID = eq.EquipmentId,
                CameraID = 0,
                GroupID = 0,
                SequenceID = 0,
                MapID = 0,
                FontSize = fontSize,
                FontWeight = FontWeights.Normal
            };
            if (itemMouseDown != null)
            {
                targetTreeViewItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
            }
            if (checkChanged != null)
            {
                targetTreeViewItem.CheckChangeEvent = checkChanged;
            }
            // Builds a channel-to-camera map for cameras whose AIPrivacyGuardCh is above 0, with
            // both the linked channel and the camera's own channel mapping to that camera's id.
            // Example: camera 10 on channel 1 with AIPrivacyGuardCh 3 adds 3→10 and 1→10, so the
            // child on channel 3 later gets AiPrivacyGuardChain 10. Dictionary.Add throws
            // ArgumentException if two such cameras produce the same channel key.
            Dictionary<int, int> aiPrivacyGuardChannels = new Dictionary<int, int>();
            foreach (CameraModel camera in eq.CameraList.Values)
            {
                if (camera.AIPrivacyGuardCh > 0)
                {
                    aiPrivacyGuardChannels.Add(camera.AIPrivacyGuardCh, camera.CameraId);
                    aiPrivacyGuardChannels.Add(camera.ChannelId, camera.CameraId);
                }
            }
            //２CH分ループ
            foreach (CameraModel camera in eq.CameraList.Values)
            {
                // An Encoder device leaves the loop before any child is added, so it is returned
                // as a node without camera children.
                if (eq.EquipmentType == (int)DBEquipmentType.Encoder)
                {
                    break;
                }
                // Cameras that MicInfoManager identifies as network microphones from their catalog
                // name and version are skipped.
                if (MicInfoManager.Instance.CheckNetworkMic(camera.CatalogName, camera.VersionNo))
                {
                    continue;
                }
                // Without the aiPrivacyGuard command category, a camera with AIPrivacyGuard 1 on
                // Camera-type equipment is hidden. On RadarCamera equipment such a camera stays.
                if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                {
                    if (eq.EquipmentType == (int)DBEquipmentType.Camera && camera.AIPrivacyGuard == 1)
                    {
                        continue;
                    }
                }

                // The per-camera permission uses key 1 against the camera id, and isAllDevices
                // bypasses it. A device whose cameras are all filtered out is still returned, with
                // an empty Items list.
                if (!isAllDevices && !(PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId)))
                {
                    continue;
                }

                // AiPrivacyGuardChain is the camera id linked to this channel through the map
                // built above, or 0 when the channel has no link.
                CheckTreeViewModel childItem = new CheckTreeViewModel
                {
                    Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                    IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                    IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                    IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                    Title = camera.CameraName,
                    EquipmentID = camera.EquipmentId,
                    CameraID = camera.CameraId,
                    GroupID = 0,
                    SequenceID = 0,
                    MapID = 0,
                    FontSize = fontSize,
                    FontWeight = FontWeights.Normal,
                    AiPrivacyGuardChain = (aiPrivacyGuardChannels.ContainsKey(camera.ChannelId)) ? aiPrivacyGuardChannels[camera.ChannelId] : 0,
                };

                if (itemMouseDown != null)
                {
                    childItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
                }
                if (checkChanged != null)
                {
                    childItem.CheckChangeEvent = checkChanged;
                }
                // Parent is set on each child so that the child points back to its device node.
                childItem.Parent = targetTreeViewItem;
                targetTreeViewItem.Items.Add(childItem);
            }
            return targetTreeViewItem;
        }

        /// <summary>
        /// シングル
        /// </summary>
        /// <param name="eq"></param>
        /// <param name="fontSize"></param>
        /// <param name="checkChanged"></param>
        /// <param name="itemMouseDown"></param>
        private static CheckTreeViewModel GetSingleTreeViewItem(EquipmentModel eq, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler itemMouseDown, bool isAllDevices)
        {
            // The item starts as a device node. Then, for each camera, it may have its title,
            // icons and ids overwritten according to FourStreamMode, so it can end up describing a
            // camera rather than the device. When several cameras reach an overwriting branch, the
            // last one wins.
            CheckTreeViewModel targetTreeViewItem = new CheckTreeViewModel
            {
                Icon = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconExpanded = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelectionExpanded = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                Title = eq.EquipmentName,
                EquipmentID = eq.EquipmentId,
                CameraID = 0,
                GroupID = 0,
                SequenceID = 0,
                MapID = 0,
                FontSize = fontSize,
                FontWeight = FontWeights.Normal,
            };
            if (itemMouseDown != null)
            {
                targetTreeViewItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
            }
            if (checkChanged != null)
            {
                targetTreeViewItem.CheckChangeEvent = checkChanged;
            }
            foreach (CameraModel camera in eq.CameraList.Values)
            {
                // add is the AIPrivacyGuard value used for icons in mode 0. It is forced to 2 when
                // the value is 1 or more and the user lacks the aiPrivacyGuard category. Example:
                // AIPrivacyGuard 1 without the category gives 2, and with the category it stays 1;
                // 0 stays 0 either way. Modes 1 and 2 use camera.AIPrivacyGuard directly.
                int add = camera.AIPrivacyGuard;
                if (camera.AIPrivacyGuard >= 1 && (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard")))
                {
                    add = 2;
                }
                switch (eq.FourStreamMode)
                {
                    // In mode 0 every camera overwrites the node, with no permission check and no
                    // children. The node therefore ends up as the last camera in
                    // CameraList.Values.
                    case 0:         //シングルストリーム for standard camera
                        targetTreeViewItem.Title = camera.CameraName;
                        targetTreeViewItem.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, add);
                        targetTreeViewItem.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, add);
                        targetTreeViewItem.IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, add);
                        targetTreeViewItem.IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, add);
                        targetTreeViewItem.EquipmentID = camera.EquipmentId;
                        targetTreeViewItem.CameraID = camera.CameraId;
                        targetTreeViewItem.GroupID = 0;
                        targetTreeViewItem.SequenceID = 0;
                        targetTreeViewItem.MapID = 0;
                        break;
                    case 1:         //４ストリーム for 360 camera
                        // Mode 1 checks per-camera permission first. A denied camera neither
                        // becomes a child nor overwrites the node.
                        if (!isAllDevices && !(PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId)))  //if no permission, no show on Stream
                        {
                            continue;
                        }
                        //roi
                        if ((camera.StreamType == (int)StreamType.Four && CapabilityInfoCommon.CheckCroppingModeFunction(camera.DispCatalogName, camera.VersionNo))
                            || ((EquipmentManager.Instance.GetInfo(eq.EquipmentId, "IconType", null) == "FishEyeCamera") || (EquipmentManager.Instance.GetInfo(eq.EquipmentId, "IconType", null) == "MultisensorCamera") || (EquipmentManager.Instance.GetInfo(eq.EquipmentId, "IconType", null) == "Radar")))  //Roi
                        {
                            // A camera becomes a child when its StreamType is Four and
                            // CheckCroppingModeFunction accepts its catalog name and version, or
                            // when the equipment's IconType is FishEyeCamera, MultisensorCamera or
                            // Radar. Each such camera also sets the node title to its own
                            // FourStreamChName, so the last one wins. This branch leaves the
                            // node's ids unchanged.
                            targetTreeViewItem.Title = camera.FourStreamChName;
                            CheckTreeViewModel childItem = new CheckTreeViewModel
                            {
                                Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                                IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                                IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                                IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard),
                                Title = camera.CameraName,
                                EquipmentID = camera.EquipmentId,
                                CameraID = camera.CameraId,
                                GroupID = 0,
                                SequenceID = 0,
                                MapID = 0,
                                FontSize = fontSize,
                                FontWeight = FontWeights.Normal
                            };
                            if (itemMouseDown != null)
                            {
                                childItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
                            }
                            if (checkChanged != null)
                            {
                                childItem.CheckChangeEvent = checkChanged;
                            }
                            childItem.Parent = targetTreeViewItem;
                            targetTreeViewItem.Items.Add(childItem);
                        }
                        else if (camera.EncChannelId == 1)
                        {
                            // Otherwise, only the camera on encoder channel 1 changes the node.
                            // The node takes that camera's name, CameraID and icons but keeps its
                            // EquipmentID and its zero group, sequence and map ids.
                            targetTreeViewItem.Title = camera.CameraName;
                            targetTreeViewItem.CameraID = camera.CameraId;
                            targetTreeViewItem.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                        }
                        break;
                    case 2:
                        // In mode 2 only the camera on encoder channel 1 turns the node into that
                        // camera; other cameras are ignored and no children are created. Any other
                        // FourStreamMode value leaves the device node as first built.
                        if (camera.EncChannelId == 1)
                        {
                            targetTreeViewItem.Title = camera.CameraName;
                            targetTreeViewItem.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, camera.AIPrivacyGuard);
                            targetTreeViewItem.EquipmentID = camera.EquipmentId;
                            targetTreeViewItem.CameraID = camera.CameraId;
                            targetTreeViewItem.GroupID = 0;
                            targetTreeViewItem.SequenceID = 0;
                            targetTreeViewItem.MapID = 0;
                        }
                        break;
                }
            }
            return targetTreeViewItem;
        }

        /// <summary>
        /// Builds a face-matching device node with an empty GUID. When dispChild is true, it calls
        /// GetFMServerCameraInfo on eq.Clone() rather than on eq to get the server's camera list.
        /// It then adds one child per permitted camera with a non-empty name, setting each child's
        /// GUID to that camera's IPAddress. A child's EquipmentID is the face-matching device's id,
        /// not the id of the camera's own equipment.
        /// </summary>
        private static CheckTreeViewModel GetFaceMatchingTreeViewItem(EquipmentModel eq, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler itemMouseDown,bool dispChild=true, bool isAllDevices = false)
        {
            CheckTreeViewModel targetTreeViewItem = new CheckTreeViewModel
            {
                Icon = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconExpanded = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelectionExpanded = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                Title = eq.EquipmentName,
                EquipmentID = eq.EquipmentId,
                CameraID = 0,
                GroupID = 0,
                SequenceID = 0,
                MapID = 0,
                FontSize = fontSize,
                FontWeight = FontWeights.Normal,
                GUID = string.Empty
            };
            if (itemMouseDown != null)
            {
                targetTreeViewItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
            }
            if (checkChanged != null)
            {
                targetTreeViewItem.CheckChangeEvent = checkChanged;
            }
            if(dispChild)
            {
                ServerNodeInfoData nodeInfoData = null;
                EquipmentModel equipmentInfo = eq.Clone() as EquipmentModel;
                ASDBRemoteObjectWrapper.GetFMServerCameraInfo(ref equipmentInfo, ref nodeInfoData);
                if (equipmentInfo != null)
                {
                    foreach(CameraModel cera in equipmentInfo.CameraList.Values)
                    {
                        CameraModel camera = null;
                        // Each camera entry from the server takes CameraName and PanTiltType from
                        // the camera table when that record exists. Otherwise it keeps its own
                        // values.
                        ASDBRemoteObjectWrapper.GetCameraInfo(cera.CameraId, ref camera);
                        if(camera != null)
                        {
                            cera.CameraName = camera.CameraName;
                            cera.PanTiltType = camera.PanTiltType;
                        }               
                        // Without isAllDevices, a child requires the camera record to exist and to
                        // be enabled on key 0 for its equipment id and on key 1 for its camera id.
                        // With isAllDevices, even a camera missing from the camera table can
                        // appear, as long as its server entry has a name.
                        if (isAllDevices || (camera != null && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, camera.EquipmentId) && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId)))
                        {
                            // Entries that still have no name after the refresh are skipped.
                            if (!string.IsNullOrEmpty(cera.CameraName))
                            {
                                CheckTreeViewModel childItem = new CheckTreeViewModel
                                {
                                    Icon = ResourceAssistant.GetCameraIcon(cera.PanTiltType, cera.AIPrivacyGuard),
                                    IconSelected = ResourceAssistant.GetCameraSelectedIcon(cera.PanTiltType, cera.AIPrivacyGuard),
                                    IconExpanded = ResourceAssistant.GetCameraIcon(cera.PanTiltType, cera.AIPrivacyGuard),
                                    IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(cera.PanTiltType, cera.AIPrivacyGuard),
                                    Title = cera.CameraName,
                                    EquipmentID = eq.EquipmentId,
                                    CameraID = cera.CameraId,
                                    GroupID = 0,
                                    SequenceID = 0,
                                    MapID = 0,
                                    FontSize = fontSize,
                                    FontWeight = FontWeights.Normal,
                                    GUID = cera.IPAddress
                                };

                                if (itemMouseDown != null)
                                {
                                    childItem.ItemMouseLeftButtonDownEvent = itemMouseDown;
                                }
                                if (checkChanged != null)
                                {
                                    childItem.CheckChangeEvent = checkChanged;
                                }
                                childItem.Parent = targetTreeViewItem;
                                targetTreeViewItem.Items.Add(childItem);
                            }				
                        }                     
                    }					
                }
            }
            return targetTreeViewItem;
        }
        /// <summary>
        /// 階層表示用
        /// </summary>
        /// <param name="hierarchyID"></param>
        /// <param name="parentNode"></param>
        /// <param name="targetTreeViewItems"></param>
        /// <param name="targetEquipmentTypeList"></param>
        /// <param name="fontSize"></param>
        /// <param name="checkChanged"></param>
        /// <param name="itemMouseDown"></param>
        /// <param name="isAllDevices"></param>
        private static void SetHierarchyTreeViewItem(int hierarchyID, CheckTreeViewModel parentNode, ObservableCollection<CheckTreeViewModel> targetTreeViewItems, List<DBEquipmentType> targetEquipmentTypeList, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler itemMouseDown, bool isAllDevices)
        {
            // Loads one hierarchy level: nodeList holds the sub-folders and cameraList holds the
            // cameras placed directly in this folder. If either comes back null, the level is left
            // empty.
            List<HierarchySettingModel> nodeList = new List<HierarchySettingModel>();
            List<HierarchyCameraModel> cameraList = new List<HierarchyCameraModel>();
            ASDBRemoteObjectWrapper.GetHierarchyInfo(hierarchyID, ref nodeList, ref cameraList);
            if (nodeList == null || cameraList == null)
            {
                return;
            }
            int i = 0;
            foreach (HierarchySettingModel model in nodeList)
            {
                // Folder icons use variants 0 to 3, one for each of the four icon properties.
                CheckTreeViewModel tempItem = new CheckTreeViewModel
                {
                    Icon = ResourceAssistant.GetFolderIcon(0),
                    IconSelected = ResourceAssistant.GetFolderIcon(1),
                    IconExpanded = ResourceAssistant.GetFolderIcon(2),
                    IconSelectionExpanded = ResourceAssistant.GetFolderIcon(3),
                    Title = model.NodeName,
                    EquipmentID = 0,
                    CameraID = 0,
                    GroupID = 0,
                    SequenceID = 0,
                    MapID = 0,
                    ID = i,
                    FontSize = fontSize,
                    FontWeight = FontWeights.Normal,
                };


                if (itemMouseDown != null)
                {
                    tempItem.ItemMouseLeftButtonDownEvent += itemMouseDown;
                }
                if (checkChanged != null)
                {
                    tempItem.CheckChangeEvent = checkChanged;
                }
                tempItem.Parent = parentNode;
                targetTreeViewItems.Add(tempItem);

                // The recursion descends into each folder right after adding it. The subtree is
                // therefore built depth-first, and folders come before the cameras of the same
                // level.
                SetHierarchyTreeViewItem(model.HierarchyID, tempItem, tempItem.Items, targetEquipmentTypeList, fontSize, checkChanged, itemMouseDown, isAllDevices);
            }

            // Each camera placed in this folder is looked up together with its equipment. The
            // camera is skipped if its camera or equipment record is missing, its equipment type
            // is not requested, the user may not see it (unless isAllDevices is true), or its
            // catalog name is VI without the VI option.
            foreach (HierarchyCameraModel item in cameraList)
            {
                CameraModel cameraData = null;
                ASDBRemoteObjectWrapper.GetCameraInfo(item.CameraID, ref cameraData);
                EquipmentModel equipmentData = null;
                if (cameraData != null)
                {
                    ASDBRemoteObjectWrapper.GetEquipmentInfo(cameraData.EquipmentId, ref equipmentData);
                }
                if (cameraData != null && equipmentData != null)
                {
                    if (targetEquipmentTypeList.Contains((DBEquipmentType)equipmentData.EquipmentType))
                    {
                        if (isAllDevices || (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, cameraData.EquipmentId) && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraData.CameraId)))
                        {
                            if (equipmentData.CatalogName == "VI" && !ConstantManager.OptionList.Contains(OptionFunction.VI))
                            {
                                continue;
                            }
                            // The camera is added to the freshly fetched equipment's CameraList
                            // under its channel id. The item builders iterate CameraList, so they
                            // see this camera.
                            equipmentData.CameraList.Add(cameraData.ChannelId, cameraData);
                            if (equipmentData.EquipmentType == (int)DBEquipmentType.Camera || equipmentData.EquipmentType == (int)DBEquipmentType.RadarCamera)
                            {
                                // The device node is built only to reuse its child-building rules.
                                // Its children are moved out, given this folder as parent and
                                // added directly, while the device node itself is dropped. In
                                // hierarchy mode, cameras therefore appear without a device level.
                                CheckTreeViewModel itemTemp = GetHasChildTreeViewItem(equipmentData, fontSize, checkChanged, itemMouseDown, isAllDevices);

                                // The copy holds the children while Items is cleared, so the
                                // discarded device node keeps no reference to them.
                                List<CheckTreeViewModel> itemTempAlready = new List<CheckTreeViewModel>();
                                foreach (CheckTreeViewModel tt in itemTemp.Items)
                                {
                                    itemTempAlready.Add(tt);
                                }
                                itemTemp.Items.Clear();
                                foreach (CheckTreeViewModel checkTree in itemTempAlready)
                                {
                                    checkTree.Parent = parentNode;
                                    targetTreeViewItems.Add(checkTree);
                                }
                            }
                            else if (equipmentData.EquipmentType == (int)DBEquipmentType.Encoder)
                            {
                                // Encoders follow the same option rules as in the flat path:
                                // GXD400 under MIC, otherwise GXD300 under ExtentedMic.
                                if (ConstantManager.OptionList.Contains(OptionFunction.MIC))
                                {
                                    if (equipmentData.DispCatalogName.Contains("GXD400"))
                                    {
                                        CheckTreeViewModel itemTemp = GetHasChildTreeViewItem(equipmentData, fontSize, checkChanged, itemMouseDown, isAllDevices);
                                        List<CheckTreeViewModel> itemTempAlready = new List<CheckTreeViewModel>();
                                        foreach (CheckTreeViewModel tt in itemTemp.Items)
                                        {
                                            itemTempAlready.Add(tt);
                                        }
                                        itemTemp.Items.Clear();
                                        foreach (CheckTreeViewModel checkTree in itemTempAlready)
                                        {
                                            checkTree.Parent = parentNode;
                                            targetTreeViewItems.Add(checkTree);
                                        }
                                    }
                                }
                                else if (ConstantManager.OptionList.Contains(OptionFunction.ExtentedMic))
                                {
                                    if (equipmentData.DispCatalogName.Contains("GXD300"))
                                    {
                                        CheckTreeViewModel itemTemp = GetHasChildTreeViewItem(equipmentData, fontSize, checkChanged, itemMouseDown, isAllDevices);
                                        List<CheckTreeViewModel> itemTempAlready = new List<CheckTreeViewModel>();
                                        foreach (CheckTreeViewModel tt in itemTemp.Items)
                                        {
                                            itemTempAlready.Add(tt);
                                        }
                                        itemTemp.Items.Clear();
                                        foreach (CheckTreeViewModel checkTree in itemTempAlready)
                                        {
                                            checkTree.Parent = parentNode;
                                            targetTreeViewItems.Add(checkTree);
                                        }
                                    }
                                }
                            }
                            else if (equipmentData.EquipmentType == (int)DBEquipmentType.Edge)
                            {
                                // Edge devices follow GetSingleTreeViewItem. When it produced
                                // children, through the mode 1 stream branch, those children are
                                // lifted into this folder. Otherwise the single node itself is
                                // added, carrying whatever camera identity its FourStreamMode gave
                                // it.
                                CheckTreeViewModel itemTemp = GetSingleTreeViewItem(equipmentData, fontSize, checkChanged, itemMouseDown, isAllDevices);
                                if (itemTemp.Items.Count > 0)
                                {
                                    List<CheckTreeViewModel> itemTempAlready = new List<CheckTreeViewModel>();
                                    foreach (CheckTreeViewModel tt in itemTemp.Items)
                                    {
                                        itemTempAlready.Add(tt);
                                    }
                                    itemTemp.Items.Clear();
                                    foreach (CheckTreeViewModel checkTree in itemTempAlready)
                                    {
                                        checkTree.Parent = parentNode;
                                        targetTreeViewItems.Add(checkTree);
                                    }
                                }
                                else
                                {
                                    itemTemp.Parent = parentNode;
                                    targetTreeViewItems.Add(itemTemp);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グループ設定用
        /// </summary>
        /// <param name="hierarchyID"></param>
        /// <param name="targetTreeViewItems"></param>
        private static void SetGroupHierarchyTreeViewItem(int hierarchyID, ObservableCollection<CheckTreeViewModel> targetTreeViewItems, CheckTreeViewModel parent, int maxScreen, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler mouseLeftButtonDown, Collection<CameraGroupModel> groups, bool isRecorderContains, bool isAllGroups, int allFolderCount, Collection<int> allowedGroups)
        {
            // Loads the sub-folders and group entries of one group-hierarchy level. A null result
            // for either leaves the level empty.
            List<HierarchySettingModel> folders = new List<HierarchySettingModel>();
            List<HierarchyGroupModel> targetGroups = new List<HierarchyGroupModel>();

            ASDBRemoteObjectWrapper.GetGroupHierarchyInfo(hierarchyID, ref folders, ref targetGroups);
            if (folders == null || targetGroups == null)
            {
                return;
            }

            int i = 0;

            // Flat fallback: when the whole group hierarchy is empty (allFolderCount is 0) and
            // this level has no folders, every group from the groups list is added directly and
            // the method returns. Example: with no hierarchy defined at all, the result is a flat
            // list of all groups. A folderless level inside a non-empty hierarchy uses its own
            // group entries below instead.
            if (allFolderCount == 0 && folders.Count == 0)
            {
                //フォルダが無く全件描画の場合
                if (groups != null)
                {
                    foreach (CameraGroupModel group in groups)
                    {
                        // A group must fit maxScreen according to
                        // LayoutAssistant.CheckScreenCount. This screen test applies even when
                        // isAllGroups is true.
                        if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount(group.ScreenCount), maxScreen))
                        {
                            // Unless isAllGroups is true, the group must have at least one usable
                            // camera according to CheckEnableGroup, which also blanks unusable
                            // entries. When a restriction list exists, the group's GroupSeq must
                            // also be in allowedGroups. Because of the short-circuit,
                            // CheckEnableGroup does not run when isAllGroups is set, so the camera
                            // entries stay intact.
                            if (isAllGroups || (CheckEnableGroup(group, isRecorderContains) && (allowedGroups == null || allowedGroups.Contains(group.GroupSeq))))
                            {
                                CheckTreeViewModel tempItem1 = new CheckTreeViewModel
                                {
                                    Icon = ResourceAssistant.GetGroupIcon(group.ScreenCount),
                                    IconSelected = ResourceAssistant.GetGroupIcon(group.ScreenCount),
                                    IconExpanded = ResourceAssistant.GetGroupIcon(group.ScreenCount),
                                    IconSelectionExpanded = ResourceAssistant.GetGroupIcon(group.ScreenCount),
                                    Title = group.GroupName,
                                    GroupInfo = group,
                                    FontSize = fontSize,
                                    ID = i,
                                    FontWeight = FontWeights.Normal
                                };

                                if (mouseLeftButtonDown != null)
                                {
                                    tempItem1.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                                }
                                if (checkChanged != null)
                                {
                                    tempItem1.CheckChangeEvent = checkChanged;
                                }
                                if(tempItem1.GroupInfo != null)
                                {
                                    tempItem1.GroupID = tempItem1.GroupInfo.GroupSeq;
                                }
                                // In this branch i counts only the groups that are added, so IDs
                                // run 0, 1, 2 over the visible groups.
                                i++;
                                targetTreeViewItems.Add(tempItem1);
                            }
                        }
                    }
                }
                return;
            }
            // Folder nodes take their IDs from the same counter as the groups after them. Example:
            // with two folders and three group entries, the folders get 0 and 1 and the groups 2,
            // 3 and 4. The folder model is kept in Tag. A folder is added even if its subtree ends
            // up empty.
            foreach (HierarchySettingModel folder in folders)
            {
                CheckTreeViewModel tempItem = new CheckTreeViewModel();
                tempItem.Title = folder.NodeName;
                tempItem.Icon = ResourceAssistant.GetFolderIcon(0);
                tempItem.IconSelected = ResourceAssistant.GetFolderIcon(1);
                tempItem.IconExpanded = ResourceAssistant.GetFolderIcon(2);
                tempItem.IconSelectionExpanded = ResourceAssistant.GetFolderIcon(3);
                tempItem.ID = i;
                tempItem.Tag = folder;
                tempItem.FontSize = fontSize;
                if (mouseLeftButtonDown != null)
                {
                    tempItem.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                }
                if (checkChanged != null)
                {
                    tempItem.CheckChangeEvent = checkChanged;
                }
                i++;
                tempItem.Parent = parent;
                targetTreeViewItems.Add(tempItem);

                // The method recurses into the folder before handling this level's groups.
                // allFolderCount is passed down unchanged, so the flat fallback never triggers
                // below a non-empty hierarchy.
                SetGroupHierarchyTreeViewItem(folder.HierarchyID, tempItem.Items, tempItem, maxScreen, fontSize, checkChanged, mouseLeftButtonDown, groups, isRecorderContains, isAllGroups, allFolderCount, allowedGroups);
            }

            // Each hierarchy group entry is matched to the CameraGroupModel whose GroupSeq equals
            // its GroupID. That model becomes GroupInfo and decides, through the same checks as
            // the flat path, whether the entry is shown. An entry with no matching group is not
            // shown.
            foreach (HierarchyGroupModel group in targetGroups)
            {
                CheckTreeViewModel tempItem1 = new CheckTreeViewModel();
                tempItem1.Title = group.GroupName;
                tempItem1.Icon = ResourceAssistant.GetGroupIcon(group.ScreenCount);
                tempItem1.IconSelected = ResourceAssistant.GetGroupIcon(group.ScreenCount);
                tempItem1.IconExpanded = ResourceAssistant.GetGroupIcon(group.ScreenCount);
                tempItem1.IconSelectionExpanded = ResourceAssistant.GetGroupIcon(group.ScreenCount);
                tempItem1.FontSize = fontSize;
                tempItem1.ID = i;
                if (mouseLeftButtonDown != null)
                {
                    tempItem1.ItemMouseLeftButtonDownEvent += mouseLeftButtonDown;
                }
                if (checkChanged != null)
                {
                    tempItem1.CheckChangeEvent = checkChanged;
                }
                bool isEnableGroup = false;
				foreach (CameraGroupModel cgModel in groups)
				{
					if (cgModel.GroupSeq == group.GroupID)
					{
						tempItem1.GroupInfo = cgModel;
                        // The enable and permission checks run before the screen test here.
                        // CheckEnableGroup may therefore blank camera entries on a group that is
                        // then rejected for its screen count. The screen count tested is the
                        // hierarchy entry's own.
                        if (isAllGroups || (CheckEnableGroup(cgModel, isRecorderContains) && (allowedGroups == null || allowedGroups.Contains(cgModel.GroupSeq))))
                        {
                            if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount(group.ScreenCount), maxScreen))
                            {
                                isEnableGroup = true;
                            }
                        }
					}
				}

                if (tempItem1.GroupInfo != null)
                {
                    tempItem1.GroupID = tempItem1.GroupInfo.GroupSeq;
                }
                // The counter advances even for entries that are not added, so the IDs of visible
                // entries can skip numbers. Parent is set on every entry, but only enabled entries
                // join the collection.
                i++;
                tempItem1.Parent = parent;
                if (isEnableGroup)
                {
                    targetTreeViewItems.Add(tempItem1);
                }
            }
        }
        /// <summary>
        /// シーケンス設定
        /// </summary>
        /// <param name="hierarchyID"></param>
        /// <param name="targetTreeViewItems"></param>
        private static void SetSequenceHierarchyTreeViewItem(int hierarchyID, ObservableCollection<CheckTreeViewModel> targetTreeViewItems, CheckTreeViewModel parent, int maxScreen, double fontSize, RoutedEventHandler checkChanged, MouseButtonEventHandler mouseLeftButtonDown, Collection<SequenceListModel> seqs, bool isRecorderContains, bool isAllSeqs, int hieSequenceAllCount, Collection<int> allowedGroups, Collection<int> allowedSequences)
        {
            // This is the same level-by-level walk as the group builder, but the leaves are
            // sequences. Each sequence's SeqCameraGroupData is trimmed to the camera groups the
            // user may use.
            List<HierarchySettingModel> folders = new List<HierarchySettingModel>();
            List<HierarchySequenceModel> targetSeqs = new List<HierarchySequenceModel>();
            ASDBRemoteObjectWrapper.GetSequenceHierarchyInfo(hierarchyID, ref folders, ref targetSeqs);
            int i = 0;
            if (folders == null || targetSeqs == null)
            {
                return;
            }

            // Flat fallback: when no sequence hierarchy exists and this level has no folders, each
            // sequence in seqs becomes a top-level item and the method returns.
            if (hieSequenceAllCount == 0 && folders.Count == 0)
            {
                if (seqs != null)
                {
                    // In flat mode, sequences outside allowedSequences are skipped.
                    foreach (SequenceListModel sequence in seqs)
                    {
                        if(allowedSequences != null)
                        {
                            if(!allowedSequences.Contains(sequence.SequenceSeq))
                                continue;
                        }
                        // A new group list is built and assigned back to the sequence, so the
                        // shared SequenceListModel in seqs keeps only the surviving groups after
                        // this call. With isAllSeqs true, every group is copied unchanged.
                        Collection<CameraGroupModel> newCamGroupData = new Collection<CameraGroupModel>();
                        foreach (CameraGroupModel camGroup in sequence.SeqCameraGroupData)
                        {
                            if (!isAllSeqs)
                            {
                                int screenCount = LayoutAssistant.GetScreenCount(camGroup.ScreenCount);
                                // A group with more than 16 screens is kept only when
                                // OptionFunction.SixteenSequence is present and the
                                // IsOverSixteenSequnece constant is 1. Example: a group whose
                                // screen count works out to 25 is dropped unless both conditions
                                // hold, while a 16-screen group passes this test regardless.
                                if (screenCount > 16 && !(ConstantManager.OptionList.Contains(OptionFunction.SixteenSequence) && ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") == 1))
                                {
                                    continue;
                                }
                                // Next, the group must fit maxScreen and contain a usable camera
                                // according to CheckEnableGroup, which blanks unusable entries in
                                // place. When allowedGroups exists, the group must also be in it.
                                if (!LayoutAssistant.CheckScreenCount(screenCount, maxScreen) || !CheckEnableGroup(camGroup, isRecorderContains))
                                {
                                    continue;
                                }
                                if (allowedGroups != null)
                                {
                                    if (!allowedGroups.Contains(camGroup.GroupSeq))
                                        continue;
                                }
                            }
                            newCamGroupData.Add(camGroup);
                        }
                        sequence.SeqCameraGroupData = newCamGroupData;

                        // A sequence is listed even when all of its groups were removed, in which
                        // case it carries an empty SeqCameraGroupData.
                        CheckTreeViewModel tempItem2 = new CheckTreeViewModel
                        {
                            Title = sequence.SequenceName,
                            SequenceInfo = sequence,
                            FontSize = fontSize,
                            FontWeight = FontWeights.Normal
                        };
                        if (mouseLeftButtonDown != null)
                        {
                            tempItem2.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                        }
                        if (checkChanged != null)
                        {
                            tempItem2.CheckChangeEvent = checkChanged;
                        }
                        if(tempItem2.SequenceInfo != null)
                        {
                            tempItem2.SequenceID = tempItem2.SequenceInfo.SequenceSeq;
                        }
                        i++;
                        targetTreeViewItems.Add(tempItem2);
                    }
                }
                return;
            }
            // Folder nodes keep their model in Tag and recurse with the same restriction lists
            // before this level's sequences are handled.
            foreach (HierarchySettingModel folder in folders)
            {
                CheckTreeViewModel tempItem = new CheckTreeViewModel();
                tempItem.Title = folder.NodeName;
                tempItem.Icon = ResourceAssistant.GetFolderIcon(0);
                tempItem.IconSelected = ResourceAssistant.GetFolderIcon(1);
                tempItem.IconExpanded = ResourceAssistant.GetFolderIcon(2);
                tempItem.IconSelectionExpanded = ResourceAssistant.GetFolderIcon(3);
                tempItem.Tag = folder;
                tempItem.FontSize = fontSize;
                if (mouseLeftButtonDown != null)
                {
                    tempItem.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                }
                if (checkChanged != null)
                {
                    tempItem.CheckChangeEvent = checkChanged;
                }
                i++;
                tempItem.Parent = parent;
                targetTreeViewItems.Add(tempItem);

                SetSequenceHierarchyTreeViewItem(folder.HierarchyID, tempItem.Items, tempItem, maxScreen, fontSize, checkChanged, mouseLeftButtonDown, seqs, isRecorderContains, isAllSeqs, hieSequenceAllCount, allowedGroups, allowedSequences);
            }

            // Each hierarchy entry is matched against seqs by SequenceID. Every match has its
            // group list trimmed by the same rules as the flat path.
            foreach (HierarchySequenceModel seq in targetSeqs)
            {
                foreach (SequenceListModel sequence in seqs)
                {
                    if (seq.SequenceID == sequence.SequenceSeq)
                    {
                        Collection<CameraGroupModel> newCamGroupData = new Collection<CameraGroupModel>();
                        foreach (CameraGroupModel camGroup in sequence.SeqCameraGroupData)
                        {
                            if (!isAllSeqs)
                            {
                                int screenCount = LayoutAssistant.GetScreenCount(camGroup.ScreenCount);
                                if (screenCount > 16 && !(ConstantManager.OptionList.Contains(OptionFunction.SixteenSequence) && ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") == 1))
                                {
                                    continue;
                                }
                                if (!LayoutAssistant.CheckScreenCount(screenCount, maxScreen) || !CheckEnableGroup(camGroup, isRecorderContains))
                                {
                                    continue;
                                }
                                if (allowedGroups != null)
                                {
                                    if (!allowedGroups.Contains(camGroup.GroupSeq))
                                        continue;
                                }
                            }
                            newCamGroupData.Add(camGroup);
                        }
                        // The allowedSequences check comes after the group loop. For a sequence
                        // skipped here, CheckEnableGroup has already run and may have blanked
                        // camera entries inside its groups, although the trimmed list itself is
                        // not assigned.
                        if(allowedSequences != null)
                        {
                            if(!allowedSequences.Contains(sequence.SequenceSeq))
                                continue;
                        }
                        sequence.SeqCameraGroupData = newCamGroupData;

                        CheckTreeViewModel tempItem = new CheckTreeViewModel();
                        // The title comes from the hierarchy entry's SequenceName, whereas the
                        // flat path uses the sequence model's own name.
                        tempItem.Title = seq.SequenceName;
                        tempItem.SequenceInfo = sequence;
                        tempItem.FontSize = fontSize;
                        if (mouseLeftButtonDown != null)
                        {
                            tempItem.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                        }
                        if (checkChanged != null)
                        {
                            tempItem.CheckChangeEvent = checkChanged;
                        }
                        if(tempItem.SequenceInfo != null)
                        {
                            tempItem.SequenceID = tempItem.SequenceInfo.SequenceSeq;
                        }
                        i++;
                        tempItem.Parent = parent;
                        targetTreeViewItems.Add(tempItem);
                    }
                }
            }
        }

        /// <summary>
        /// グループが、組み合わせ可能かどうかのチェック
        /// </summary>
        /// <param name="group"></param>
        /// <param name="isRecorderContains"></param>
        /// <returns></returns>
        private static bool CheckEnableGroup(CameraGroupModel group, bool isRecorderContains)
        {
            // Returns true when at least one camera slot with non-zero equipment and camera ids
            // passes all four checks; slots with a zero id are ignored. Each failing slot is
            // blanked in place, which changes the group model for every holder of it. A second
            // call on the same model finds those slots empty and ignores them.
            bool isEnable = false;
            foreach (CameraGroupDataModel camera in group.CameraGroupData)
            {
                if (camera.EquipmentId != 0 && camera.CameraId != 0)
                {
                    EquipmentModel equipment = null;
                    ASDBRemoteObjectWrapper.GetEquipmentInfo((int)camera.EquipmentId, ref equipment);
                    bool is360Enable = true;
                    // VI equipment fails unless the VI option is present. An equipment record that
                    // cannot be read passes both this check and the recorder check.
                    if (equipment != null && equipment.CatalogName == "VI" && !ConstantManager.OptionList.Contains(OptionFunction.VI))
                    {
                        is360Enable = false;
                    }
                    bool isRecEnable = true;
                    // With isRecorderContains true, a slot whose equipment is not of Recorder type
                    // fails.
                    if (isRecorderContains && equipment != null && equipment.EquipmentType != (int)DBEquipmentType.Recorder)
                    {
                        isRecEnable = false;
                    }

                    CameraModel cameraData = null;
                    ASDBRemoteObjectWrapper.GetCameraInfo((int)camera.CameraId, ref cameraData);
                    bool isAICamEnable = true;
                    // The AI privacy guard test applies on the xBUS lineup when the user lacks the
                    // aiPrivacyGuard category, and on the xSMART_Basic lineup when the registry's
                    // AiPrivacyGuardOffDisplay is 0. When it applies, a Camera-type device whose
                    // camera has AIPrivacyGuard 1 fails.
                    if ((ConstantManager.Lineup == ConstantManager.LineupType.xBUS && !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                        || (ConstantManager.Lineup == ConstantManager.LineupType.xSMART_Basic && RegistryAssistant.Instance.AiPrivacyGuardOffDisplay == 0))
                    {
                        if (equipment != null && equipment.EquipmentType == (int)DBEquipmentType.Camera && cameraData != null && cameraData.AIPrivacyGuard == 1)
                        {
                            isAICamEnable = false;
                        }
                    }
                    bool isCamEnable = true;
                    // The slot must be enabled for the user on key 0 with its equipment id and on
                    // key 1 with its camera id.
                    if (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, camera.EquipmentId)
                        || !PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId))
                    {
                        isCamEnable = false;
                    }

                    if (!isCamEnable || !is360Enable || !isRecEnable || !isAICamEnable)
                    {
                        // A rejected slot has its ids, channel, names, catalog, compression type,
                        // target, pan-tilt type and version reset to zero or empty.
                        camera.EquipmentId = 0;
                        camera.ChannelId = 0;
                        camera.CameraId = 0;
                        camera.CameraName = string.Empty;
                        camera.CatalogName = string.Empty;
                        camera.CompressType = 0;
                        camera.GetTarget = 0;
                        camera.PanTiltType = 0;
                        camera.VersionNo = string.Empty;
                        // UnavailableAICamera is set when the slot passed the permission check but
                        // failed the AI privacy guard check, whatever the VI and recorder results
                        // were. A slot rejected for permission does not get the flag. Example: a
                        // permitted camera with AIPrivacyGuard 1 on xBUS, for a user without the
                        // category, is blanked and flagged.
                        if (isCamEnable && !isAICamEnable)
                            camera.UnavailableAICamera = true;
                    }
                    else
                    {
                        isEnable = true;
                    }
                }
            }
            // isEnable stays false for a group with no slots, or with only zero or blanked slots.
            return isEnable;
        }
        #endregion
    }
}
