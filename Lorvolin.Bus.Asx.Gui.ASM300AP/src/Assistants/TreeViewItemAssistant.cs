/*
 * Builds the tree-view models for the equipment, group, sequence, map, category and area trees,
 * and provides helpers that search, hit-test, find the selected item and auto-scroll trees that
 * are already built. Each builder that returns an ObservableCollection creates a root collection
 * wired to Items_CollectionChanged. It then reads settings and the logged-on user's record through
 * ASDBRemoteObjectWrapper and PermissionController, and fills the collection either inline or
 * through private Set… methods; the hierarchical ones call themselves once per folder and pass
 * that folder's Items as the next target. Filtering combines licence options from ConstantManager,
 * per-user allowed lists (where null means unrestricted), camera partition checks and the AI
 * privacy permission. CheckEnableGroup and the sequence builders change the group and sequence
 * models they are given, so a later build over the same objects starts from the narrowed data.
 */
using Microsoft.VisualBasic;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Extensions;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using EquipmentType = Lorvolin.Bus.Asx.Logic.Equipments.DBEquipmentType;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// TreeViewItemを操作するクラス
    /// </summary>
    public static class TreeViewItemAssistant
    {
        #region TreeViewItem表示設定関連

        /// <summary>
        /// 種別ツリービューに表示するアイテムを取得する
        /// </summary>
        /// <param name="targetEquipmentTypeList"></param>
        /// <param name="isHierarchy"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        /// <returns></returns>
        public static ObservableCollection<AsmTreeViewModel> GetDeviceTreeViewItems(List<DBEquipmentType> targetEquipmentTypeList, bool isHierarchy, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, Dictionary<DBEquipmentType, bool> childList = null, Dictionary<DBEquipmentType, string> catalogList=null, bool isIgnoreFailoverAltRec=false, Collection<EquipmentModel> equipmentList = null, bool isSpeakerCamera = false)
        {
            // This collection becomes the root level returned to the caller. Nodes created below
            // attach themselves to it or to a folder's Items, and the search and selection helpers
            // later in this class walk the result through each node's Items.
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            // Each top-level item gets its Owner from this list through the handler. Items added
            // to a node's own Items collection do not pass through this handler.
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // With isHierarchy false, equipment is listed flat by type, with cameras under their
            // recorders. With true, folders are built from the camera hierarchy, recorders are
            // dropped, and their cameras sit directly in the folders. The optional filters
            // childList, catalogList, isIgnoreFailoverAltRec, equipmentList and isSpeakerCamera
            // are passed only to the flat layout and have no effect on the hierarchy.
            if (isHierarchy == false)
            {
                // 1段設置の場合
                SetDeviceTreeViewItem(targetTreeViewItems, targetEquipmentTypeList, fontSize, mouseLeftButtonDown, mouseLeftButtonUp, childList, catalogList, isIgnoreFailoverAltRec:isIgnoreFailoverAltRec, equipmentList: equipmentList, isSpeakerCamera: isSpeakerCamera);
            }
            else
            {
                // 2段設定の場合
                int GetHierarchyID = 0;
                // Hierarchy ID 0 with a null parent node stands for the top level. The recursion
                // in SetHierarchyTreeViewItem then passes each folder's own HierarchyID and node
                // downward.
                AsmTreeViewModel GetParentNodeData = null;
                SetHierarchyTreeViewItem(GetHierarchyID, GetParentNodeData, targetTreeViewItems, targetEquipmentTypeList, fontSize, mouseLeftButtonDown, mouseLeftButtonUp);
            }
            return targetTreeViewItems;
        }

        /// <summary>
        /// グループツリービューに表示するアイテムを取得する
        /// </summary>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <returns></returns>
        public static ObservableCollection<AsmTreeViewModel> GetGroupTreeViewItems(int maxScreenCount, double fontSize = 0, MouseButtonEventHandler mouseLeftButtonDown = null, bool isAllGroups = false, bool isIndividualGroup = false)
        {
            // When the user record enables individual groups and isIndividualGroup is set, the
            // individual groups are added first as a single folder. The shared group hierarchy
            // follows it in the same root collection, so that folder is always the first root
            // entry.
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // カメラグループ設定を取得する
            Collection<CameraGroupModel> GetCameraGroupData = null;
            // GetGroupList fills the full camera-group list by ref. This list is the source for
            // every group node below, and in the flat branch of SetGroupHierarchyTreeViewItem a
            // null list adds nothing.
            ASDBRemoteObjectWrapper.GetGroupList(ref GetCameraGroupData);

            // 階層を加味した設定値を取得する
            List<HierarchyGroupModel> GetGroupData = new List<HierarchyGroupModel>();
            // Only the count of this list is used here. Zero hierarchy entries, together with no
            // folders at the top level, makes the group builder list all groups flat instead of in
            // folders.
            ASDBRemoteObjectWrapper.GetAllGroupHierarchyInfo(ref GetGroupData);

            // ユーザの許可グループを取得する
            Collection<int> GetAllowedGroupList = null;

            // ユーザー管理（階層管理）の情報を取得する
            UserDataModel GetUserInfoData = null;
            // The logged-on user's sequence number selects the user record. Its two admin flags
            // decide whether the allowed list is looked up, and its IndividualGroupSetting decides
            // whether the individual folder is shown.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref GetUserInfoData);
            // Administrators, and callers passing isAllGroups, skip the per-user lookup. The
            // allowed list then stays null, which later code treats as no restriction.
            if (GetUserInfoData.AdminFlag != 1 && !isAllGroups && GetUserInfoData.AdminFlagDirect != 1)
            {
                Collection<UserSettingDataModel> GetUserData = null;
                // A nonzero return from the user list leaves the allowed lists null, and every
                // group is then permitted.
                if (ASDBRemoteObjectWrapper.GetUserList(ref GetUserData, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    // First throws InvalidOperationException if the logged-in user is missing from
                    // the returned list.
                    UserSettingDataModel CurrentUserData = GetUserData.Where(data => data.UserSeq == GetUserInfoData.UserSeq).First();
                    // With AllGroupEnabledFlag false, the user's GroupPartInfo becomes the allowed
                    // list, whose entries are later compared with each group's GroupSeq. With it
                    // true, the list stays null and no group restriction applies.
                    if (CurrentUserData.AllGroupEnabledFlag == false)
                    {
                        GetAllowedGroupList = CurrentUserData.GroupPartInfo;
                    }
                }
            }

            // 個別グループ設定
            if ((GetUserInfoData.IndividualGroupSetting == 1) && (isIndividualGroup == true)) SetIndividualGroupTreeViewItem(targetTreeViewItems, maxScreenCount, fontSize, mouseLeftButtonDown, isAllGroups);

            // グループ設定
            SetGroupHierarchyTreeViewItem(0, null, targetTreeViewItems, maxScreenCount, fontSize, mouseLeftButtonDown, GetCameraGroupData, isAllGroups, GetGroupData.Count, GetAllowedGroupList);

            return targetTreeViewItems;
        }

        /// <summary>
        /// シーケンスツリービューに表示するアイテムを取得する
        /// </summary>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <returns></returns>
        public static ObservableCollection<AsmTreeViewModel> GetSequenceTreeViewItems(int maxScreenCount, double fontSize = 0, MouseButtonEventHandler mouseLeftButtonDown = null, bool isAllGroups = false, BehaviorModes behaviorMode = BehaviorModes.Operation)
        {
            // The permission logic matches the group builder, but with a second allowed list for
            // sequences. Each of the two lists is left null, meaning no restriction of that kind,
            // unless the user record limits it.
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // 全てのシーケンス情報を取得する
            Collection<SequenceListModel> GetSequenceListData = null;
            // GetSequenceList supplies every sequence with its camera groups. The hierarchy
            // builder later narrows each sequence's SeqCameraGroupData in place to the groups that
            // pass filtering.
            ASDBRemoteObjectWrapper.GetSequenceList(ref GetSequenceListData);

            // 全てのシーケンス階層情報を取得する
            List<HierarchySequenceModel> GetSequenceData = new List<HierarchySequenceModel>();
            // Only the count is used. It chooses between the flat sequence list and the folder
            // hierarchy in SetSequenceHierarchyTreeViewItem.
            ASDBRemoteObjectWrapper.GetAllSequenceHierarchyInfo(ref GetSequenceData);

            // ユーザの許可グループを取得する
            Collection<int> GetAllowedGroupList = null;

            // ユーザの許可シーケンスを取得する
            Collection<int> GetAllowedSequenceList = null;

            // ユーザー管理（階層管理）の情報を取得する
            UserDataModel GetUserInfoData = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref GetUserInfoData);
            // Administrators by either flag, and callers passing isAllGroups, leave both the group
            // and sequence allowed lists null. Only other users have their record searched for
            // partial permissions.
            if (GetUserInfoData.AdminFlag != 1 && !isAllGroups && GetUserInfoData.AdminFlagDirect != 1)
            {
                Collection<UserSettingDataModel> GetUserData = null;
                if (ASDBRemoteObjectWrapper.GetUserList(ref GetUserData, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    UserSettingDataModel CurrentUserData = GetUserData.Where(data => data.UserSeq == GetUserInfoData.UserSeq).First();
                    if (CurrentUserData.AllGroupEnabledFlag == false)
                    {
                        GetAllowedGroupList = CurrentUserData.GroupPartInfo;
                    }
                    // The sequence flag is checked independently of the group flag, so a user can
                    // be limited in groups, in sequences, in both or in neither. Each restriction
                    // is applied to its own kind of item in the builder.
                    if (CurrentUserData.AllSequenceEnabledFlag == false)
                    {
                        GetAllowedSequenceList = CurrentUserData.SequencePartInfo;
                    }
                }
            }

            // シーケンス設定
            SetSequenceHierarchyTreeViewItem(0, null, targetTreeViewItems, maxScreenCount, fontSize, mouseLeftButtonDown, GetSequenceListData, isAllGroups, behaviorMode, GetSequenceData.Count, GetAllowedGroupList, GetAllowedSequenceList);

            return targetTreeViewItems;
        }

        /// <summary>
        /// Builds the sequence tree from the stored sequence settings rather than from the live
        /// sequence list. Each setting becomes a SequenceListModel whose groups are taken from the
        /// live list where they match, and rebuilt from setting data where they do not. The result
        /// then goes through the same hierarchy builder as GetSequenceTreeViewItems, so folders,
        /// allowed lists and screen filters apply the same way.
        /// </summary>
        public static ObservableCollection<AsmTreeViewModel> GetSettingSequenceTreeViewItems(int maxScreenCount, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, bool isAllGroups = false, BehaviorModes behaviorMode = BehaviorModes.Operation)
        {
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // シーケンス設定を取得する
            Collection<SequenceSettingModel> GetSequenceSettingListData = null;
            // GetSequenceListSetting fills the stored settings. Each entry carries a sequence
            // number and name, plus per-group settings in ColSequenceSetting that include the
            // group's camera entries.
            ASDBRemoteObjectWrapper.GetSequenceListSetting(ref GetSequenceSettingListData);

            // シーケンスリストを取得する
            Collection<SequenceListModel> GetSequenceListData = null;
            ASDBRemoteObjectWrapper.GetSequenceList(ref GetSequenceListData);

            // SequenceList collects the rebuilt sequences, one for each setting entry that matched
            // a listed sequence, in setting order. It is what the hierarchy builder receives
            // instead of the live list.
            Collection<SequenceListModel> SequenceList = new Collection<SequenceListModel>();

            // A null sequence list becomes empty. Every setting entry then fails the match below
            // and no sequence is listed.
            if (GetSequenceListData == null) GetSequenceListData = new Collection<SequenceListModel>();
            foreach (SequenceSettingModel model in GetSequenceSettingListData)
            {
                // SequenceListModel
                SequenceListModel SeqListModel = new SequenceListModel();
                // A fresh SequenceListModel is built for each setting entry, and only the number
                // and name are copied, so the live sequence objects are not replaced. Matched
                // groups added below are the live list's own objects, however, and are shared with
                // it.
                SeqListModel.SequenceSeq = model.SequenceSeq;
                SeqListModel.SequenceName = model.SequenceName;

                Collection<CameraGroupModel> CameraGroupList = new Collection<CameraGroupModel>();
                // A setting is used only when both its sequence number and its name match a listed
                // sequence. Otherwise the whole sequence is skipped.
                SequenceListModel GetListModel = GetSequenceListData.Where((prm) => { return prm.SequenceSeq == model.SequenceSeq; }).Where((prm) => { return prm.SequenceName == model.SequenceName; }).DefaultIfEmpty( null).First();
                // DefaultIfEmpty(null).First() yields null, instead of throwing, when no listed
                // sequence has both the same number and the same name.
                if (GetListModel != null)
                {

                    foreach (SequenceSettingInfoModel info in model.ColSequenceSetting)
                    {
                        // Groups that are not in the listed sequence are rebuilt from the setting
                        // data, so the result keeps the order of the setting entries.
                        CameraGroupModel CameraGroupData = GetListModel.SeqCameraGroupData.Where((prm) => (prm.GroupSeq == info.CameraGroupSeq)).Where((prm) => (prm.GroupName == info.GroupName)).DefaultIfEmpty(null).First();
                        // Example: a setting with groups A then B, where only A exists in the
                        // listed sequence, gives A taken from the list, followed by a B rebuilt
                        // from the setting data.
                        if (CameraGroupData != null)
                        {
                            CameraGroupList.Add(CameraGroupData);
                        }
                        else
                        {
                            // The rebuilt group carries only the seq, name, screen count and
                            // detail. Each of its camera entries carries only a name, equipment
                            // ID, camera ID and area number, so other CameraGroupDataModel fields
                            // stay at their defaults.
                            CameraGroupModel CameraGroupModel = new CameraGroupModel();
                            CameraGroupModel.GroupSeq = info.CameraGroupSeq;
                            CameraGroupModel.GroupName = info.GroupName;
                            CameraGroupModel.ScreenCount = info.ScreenCount;
                            CameraGroupModel.GroupDetail = info.GroupDetail;
                            Collection<CameraGroupDataModel> List = new Collection<CameraGroupDataModel>();
                            foreach (GroupSettingInfoModel item in info.SettingInfoCollection)
                            {
                                CameraGroupDataModel model1 = new CameraGroupDataModel();
                                model1.CameraName = item.CameraName;
                                model1.EquipmentId = item.EquipmentId;
                                model1.CameraId = item.CameraId;
                                model1.AreaNo = item.AreaNo;
                                List.Add(model1);
                            }
                            CameraGroupModel.CameraGroupData = List;
                            CameraGroupList.Add(CameraGroupModel);
                        }
                    }
                    // The setting's groups replace the empty list of the new model, so the
                    // sequence lists exactly the groups named in the setting, in the setting's
                    // order.
                    SeqListModel.SeqCameraGroupData = CameraGroupList;
                    SequenceList.Add(SeqListModel);
                }
            }

            // 階層を加味した設定値を取得する
            List<HierarchySequenceModel> GetSequenceData = new List<HierarchySequenceModel>();
            // As in GetSequenceTreeViewItems, only the count is used, here to choose between the
            // flat and the folder layout.
            ASDBRemoteObjectWrapper.GetAllSequenceHierarchyInfo(ref GetSequenceData);

            // ユーザの許可グループを取得する
            Collection<int> GetAllowedGroupList = null;

            // ユーザの許可シーケンスを取得する
            Collection<int> GetAllowedSequenceList = null;

            // ユーザー管理（階層管理）の情報を取得する
            UserDataModel GetUserInfoData = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref GetUserInfoData);
            // isAllGroups does not bypass the user restrictions here, unlike in the operation-side
            // builders.
            if (GetUserInfoData.AdminFlag != 1 && GetUserInfoData.AdminFlagDirect != 1)
            {
                Collection<UserSettingDataModel> GetUserData = null;
                if (ASDBRemoteObjectWrapper.GetUserList(ref GetUserData, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    UserSettingDataModel CurrentUserData = GetUserData.Where(data => data.UserSeq == GetUserInfoData.UserSeq).First();
                    if (CurrentUserData.AllGroupEnabledFlag == false)
                    {
                        GetAllowedGroupList = CurrentUserData.GroupPartInfo;
                    }
                    if (CurrentUserData.AllSequenceEnabledFlag == false)
                    {
                        GetAllowedSequenceList = CurrentUserData.SequencePartInfo;
                    }
                }
            }

            // シーケンス設定
            SetSequenceHierarchyTreeViewItem(0, null, targetTreeViewItems, maxScreenCount, fontSize, mouseLeftButtonDown, SequenceList, isAllGroups, behaviorMode, GetSequenceData.Count, GetAllowedGroupList, GetAllowedSequenceList);


            return targetTreeViewItems;
        }

        /// <summary>
        /// 地図ツリービューに表示するアイテムを取得する
        /// </summary>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <returns></returns>
        public static ObservableCollection<AsmTreeViewModel> GetMapTreeViewItems(double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, bool isMapShown = false, bool isCameraShown = true)
        {
            // Maps are first collected in temporaryTreeViewItems, which has no collection handler.
            // They are then moved into targetTreeViewItems sorted by MapOrder, so each root map
            // gets its Owner set once and in display order.
            ObservableCollection<AsmTreeViewModel> temporaryTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // ユーザの許可地図を取得する
            Collection<int> GetAllowedMapList = null;

            // ユーザー管理（階層管理）の情報を取得する
            UserDataModel GetUserInfoData = null;
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref GetUserInfoData);
            // Unlike the group and sequence builders, there is no isAllGroups-style bypass here.
            // Only the two admin flags lift the map restriction.
            if (GetUserInfoData.AdminFlag != 1 && GetUserInfoData.AdminFlagDirect != 1)
            {
                Collection<UserSettingDataModel> GetUserData = null;
                if (ASDBRemoteObjectWrapper.GetUserList(ref GetUserData, ConstantManager.Instance.GetAsInt("MaxUser")) == 0)
                {
                    UserSettingDataModel CurrentUserData = GetUserData.Where(data => data.UserSeq == GetUserInfoData.UserSeq).First();
                    if (CurrentUserData.AllMapEnabledFlag == false)
                    {
                        // MapPartInfo holds map sequence numbers. They are compared with
                        // MapSequence for maps, and with MapIconSeq for the linked-map icons
                        // further down.
                        GetAllowedMapList = CurrentUserData.MapPartInfo;
                    }
                }
            }

            //地図設定
            Collection<MapMonitorInfoModel> GetMapData = new Collection<MapMonitorInfoModel>();
            ASDBRemoteObjectWrapper.GetMapList(ref GetMapData);
            // If GetMapList sets the list to null through ref, no maps are built and an empty root
            // collection is returned.
            if (GetMapData != null)
            {
                // Each allowed map becomes one root node. Its children are its linked-map icons
                // and its cameras, each set included or left out through isMapShown and
                // isCameraShown.
                foreach (MapMonitorInfoModel EquipmentData in GetMapData)
                {
                    // ユーザ別のフィルターを適応
                    if (GetAllowedMapList != null)
                    {
                        if (!GetAllowedMapList.Contains(EquipmentData.MapSequence)) { continue; }
                    }
                    //地図アイコンと地図カメラの並び順
                    if (EquipmentData.MapIconData != null && EquipmentData.MapIconData.Count > 0)
                    {
                        // Example: icons stored with MapDisplayOrder 3, 1, 2 are written back to
                        // the map model in the order 1, 2, 3.
                        Collection<MapIconDataModel> orderByData = new Collection<MapIconDataModel>();
                        // The sorted icon and camera lists replace the originals on the model, so
                        // the map's own data carries the display order as well.
                        foreach (MapIconDataModel data in EquipmentData.MapIconData.OrderBy(x => x.MapDisplayOrder))
                        {
                            orderByData.Add(data);
                        }
                        EquipmentData.MapIconData = orderByData;
                    }
                    // Cameras are sorted and written back the same way by CameraDisplayOrder. The
                    // sorted collections then feed both the node's data properties and its child
                    // items.
                    if (EquipmentData.MapCameraData != null && EquipmentData.MapCameraData.Count > 0)
                    {
                        Collection<MapMonitorInfoCameraModel> orderByData = new Collection<MapMonitorInfoCameraModel>();
                        foreach (MapMonitorInfoCameraModel data in EquipmentData.MapCameraData.OrderBy(x => x.CameraDisplayOrder))
                        {
                            orderByData.Add(data);
                        }
                        EquipmentData.MapCameraData = orderByData;
                    }

                    //地図データ
                    AsmTreeViewModel MapData = new AsmTreeViewModel
                    {
                        //アイコン
                        Icon = ResourceAssistant.GetMapIcon(),
                        IconSelected = ResourceAssistant.GetMapSelectedIcon(),
                        IconExpanded = ResourceAssistant.GetMapIcon(),
                        IconSelectionExpanded = ResourceAssistant.GetMapSelectedIcon(),
                        //表示名
                        Title = EquipmentData.MapName,
                        TitleDetail = EquipmentData.MapDetail,
                        //ID情報
                        MapID = EquipmentData.MapSequence,
                        MapCameraID = 0,
                        MapCameraIconID = 0,
                        EquipmentID = 0,
                        CameraID = 0,
                        //配置
                        Position = new Point(0, 0),
                        //フォントサイズ
                        FontSize = fontSize,
                        //フォント強調
                        FontWeight = System.Windows.FontWeights.Normal,
                        //SubItemにより追加した地図アイコンと地図カメラを格納
                        MapIconData = EquipmentData.MapIconData,
                        MapCameraData = EquipmentData.MapCameraData,
                        MapCameraScale = EquipmentData.CameraScale,
                        MapOrder = EquipmentData.MapOrder,
                        RegistFlg = 1,
                    };

                    // The map node keeps the complete sorted icon and camera lists in MapIconData
                    // and MapCameraData, whichever of them become child items below. A null
                    // handler leaves the matching event property unset.
                    if (mouseLeftButtonDown != null)
                    {
                        //左クリックの登録
                        MapData.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                    }
                    if (mouseLeftButtonUp != null)
                    {
                        //左クリック&ドラッグエンドの登録
                        MapData.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
                    }

                    #region 地図アイコンをSubItemに登録
                    // With isMapShown, each icon becomes a child that stands for the map it links
                    // to. Its MapID is the icon's MapIconSeq, its title is ParentMapName, and its
                    // Position is the icon's X and Y place on this map.
                    if (isMapShown)
                    {
                        foreach (MapIconDataModel dataIconData in EquipmentData.MapIconData)
                        {
                            // ユーザ別のフィルターを適応
                            if (GetAllowedMapList != null)
                            {
                                // Map icons are matched against the same allowed-map list by their
                                // MapIconSeq. An icon linking to a map the user may not see is
                                // therefore left out.
                                if (!GetAllowedMapList.Contains(dataIconData.MapIconSeq)) { continue; }
                            }

                            AsmTreeViewModel dataIcon = new AsmTreeViewModel
                            {
                                Icon = ResourceAssistant.GetMapIcon(),
                                IconSelected = ResourceAssistant.GetMapSelectedIcon(),
                                IconExpanded = ResourceAssistant.GetMapIcon(),
                                IconSelectionExpanded = ResourceAssistant.GetMapSelectedIcon(),
                                Title = dataIconData.ParentMapName,
                                MapID = dataIconData.MapIconSeq,
                                MapCameraID = 0,
                                MapCameraIconID = 0,
                                EquipmentID = 0,
                                CameraID = 0,
                                Position = new Point(dataIconData.MapXPosition, dataIconData.MapYPosition),
                                FontSize = fontSize,
                                FontWeight = System.Windows.FontWeights.Normal,
                                MapIconData = null,
                                MapCameraData = null,
                                RegistFlg = 1,
                            };

                            // Icon and camera children register only the button-down handler. Only
                            // the map root also takes mouseLeftButtonUp.
                            if (mouseLeftButtonDown != null)
                            {
                                //左クリックの登録
                                dataIcon.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                            }

                            //親子の登録
                            dataIcon.Parent = MapData;
                            MapData.Items.Add(dataIcon);
                        }
                    }
                    #endregion

                    #region カメラをSubItemに登録
                    // With isCameraShown, a camera is added only when both its equipment ID
                    // (category 0) and its camera ID (category 1) are enabled in the user's camera
                    // partition.
                    if (isCameraShown)
                    {
                        foreach (MapMonitorInfoCameraModel dataCameraData in EquipmentData.MapCameraData)
                        {
                            //ユーザ権限でカメラが選択出来たら
                            if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, dataCameraData.EquipmentId)
                                && PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, dataCameraData.CameraId))
                            {
                                //機器情報を取得
                                EquipmentModel GetEquipmentmentInfo = null;
                                // Equipment info is needed for the face-recognition licence check
                                // and for the equipment type used by the privacy rule. A camera
                                // whose equipment cannot be read is skipped.
                                ASDBRemoteObjectWrapper.GetEquipmentInfo(dataCameraData.EquipmentId, ref GetEquipmentmentInfo);
                                if (GetEquipmentmentInfo != null)
                                {
                                    // もしカメラが顔照合カメラで、かつライセンスが有効でなければ、弾く
                                    if ((GetEquipmentmentInfo.CatalogName == "VI") && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceRecognition)) { continue; }

                                    //カメラ情報を取得
                                    CameraModel GetCameraInfo = null;
                                    ASDBRemoteObjectWrapper.GetCameraInfo(dataCameraData.CameraId, ref GetCameraInfo);
                                    // If camera info is missing, icon variant 0 is used and no
                                    // privacy filtering is applied.
                                    int cameraAiPrivacyGuard = (GetCameraInfo != null) ? GetCameraInfo.AIPrivacyGuard : 0;

                                    //一般ユーザー（AI非表示権限を持たないユーザー）の場合
                                    // カメラ情報[AIプライバシープロテクション設置方法]が設定されている機器はカメラを表示しない
                                    if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                    {
                                        // This applies to users without the aiPrivacyGuard
                                        // permission and cameras with a guard value of 1 or more.
                                        // On equipment type 0, a camera with AIPrivacyGuardCh 0 is
                                        // hidden, while a nonzero channel keeps its own guard
                                        // value. Equipment type 1 keeps the camera but forces icon
                                        // variant 2. Example: guard 1 on type 1 equipment shows
                                        // the camera with variant 2.
                                        if ((GetCameraInfo != null) && (GetCameraInfo.AIPrivacyGuard >= 1))
                                        {
                                            //レコーダーの場合はカメラ情報[AIプライバシープロテクション対象ch]を参照する
                                            if ((GetEquipmentmentInfo.EquipmentType == 0) && (GetCameraInfo.AIPrivacyGuardCh == 0)) continue;

                                            if (GetEquipmentmentInfo.EquipmentType == 1)
                                            {
                                                cameraAiPrivacyGuard = 2;
                                            }
                                        }
                                    }
                                    //地図カメラデータ
                                    AsmTreeViewModel dataCamera = new AsmTreeViewModel
                                    {
                                        //アイコン
                                        Icon = ResourceAssistant.GetCameraIcon(dataCameraData.PanTiltType, cameraAiPrivacyGuard),
                                        IconSelected = ResourceAssistant.GetCameraSelectedIcon(dataCameraData.PanTiltType, cameraAiPrivacyGuard),
                                        IconExpanded = ResourceAssistant.GetCameraIcon(dataCameraData.PanTiltType, cameraAiPrivacyGuard),
                                        IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(dataCameraData.PanTiltType, cameraAiPrivacyGuard),
                                        //表示名
                                        Title = dataCameraData.CameraName,
                                        //ID情報
                                        MapID = EquipmentData.MapSequence,
                                        MapCameraID = dataCameraData.CameraArrangeSeq,
                                        MapCameraIconID = dataCameraData.CameraIcon,
                                        EquipmentID = dataCameraData.EquipmentId,
                                        CameraID = dataCameraData.CameraId,
                                        //配置
                                        Position = new Point(dataCameraData.XPosition, dataCameraData.YPosition),
                                        //フォントサイズ
                                        FontSize = fontSize,
                                        //フォント強調
                                        FontWeight = System.Windows.FontWeights.Normal,
                                        MapIconData = null,
                                        MapCameraData = null,
                                        RegistFlg = 1,
                                    };

                                    // The camera child carries its map's MapID, MapCameraID from
                                    // CameraArrangeSeq and MapCameraIconID from CameraIcon. Its
                                    // Position is the camera's place on the map, and all four
                                    // icons use the privacy variant worked out above.
                                    if (mouseLeftButtonDown != null)
                                    {
                                        //左クリックの登録
                                        dataCamera.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                                    }

                                    //親子の登録
                                    dataCamera.Parent = MapData;
                                    MapData.Items.Add(dataCamera);
                                }
                            }
                        }
                    }
                    #endregion
                    // A map is added even when all its children were filtered out, so every map
                    // that passes the allowed-map check appears in the tree.
                    temporaryTreeViewItems.Add(MapData);
                }
            }

            // OrderBy is a stable sort, so maps with equal MapOrder keep the order the database
            // returned them in.
            foreach (AsmTreeViewModel eachData in temporaryTreeViewItems.OrderBy(x => x.MapOrder))
            {
                targetTreeViewItems.Add(eachData);
            }

            return targetTreeViewItems;
        }

        /// <summary>
        /// カテゴリツリービューに表示するアイテムを取得する
        /// </summary>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <returns></returns>
        public static ObservableCollection<AsmTreeViewModel> GetCategoryTreeViewItem(double fontSize, MouseButtonEventHandler mouseLeftButtonDown)
        {
            // Each category from GetCategorySetting becomes one root item without an icon. A
            // SortedList enumerates in ascending key order, so categories appear by ascending
            // CategoryID.
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // カテゴリ情報テーブルから情報を取得する
            SortedList<int, string> GetCategoryData = new SortedList<int, string>();
            ASDBRemoteObjectWrapper.GetCategorySetting(ref GetCategoryData);
            if (GetCategoryData != null)
            {
                // CategoryID holds the key and Title the stored name, so a click handler can
                // identify the category by its key.
                foreach (KeyValuePair<int, string> GetData in GetCategoryData)
                {
                    // カテゴリデータ
                    AsmTreeViewModel TreeData = new AsmTreeViewModel
                    {
                        // アイコン
                        Icon = null,
                        // 表示名
                        Title = GetData.Value,
                        // カテゴリID
                        CategoryID = GetData.Key,
                        // フォントサイズ
                        FontSize = fontSize,
                        // フォント強調
                        FontWeight = System.Windows.FontWeights.Normal,
                    };

                    // 左クリック
                    TreeData.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;

                    // 親子の登録
                    TreeData.Parent = null;
                    // Unlike the other builders, the down handler is assigned without a null
                    // check, so a null argument simply leaves the property null.
                    targetTreeViewItems.Add(TreeData);
                }
            }

            return targetTreeViewItems;
        }

        /// <summary>
        /// エリアツリービューに表示するアイテムを取得する
        /// </summary>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <returns></returns>
        public static ObservableCollection<AsmTreeViewModel> GetAreaTreeViewItem(double fontSize, MouseButtonEventHandler mouseLeftButtonDown)
        {
            // Area names come from the first face-recognition equipment's server, and only when
            // that server reports major version 2 or later and an OperationMode other than 0. The
            // tree always starts with a "-" entry and then lists the areas.
            ObservableCollection<AsmTreeViewModel> targetTreeViewItems = new ObservableCollection<AsmTreeViewModel>();
            targetTreeViewItems.CollectionChanged += Items_CollectionChanged;

            // 設定の取得
            SortedList<int, string> areaList = null;
            Collection<EquipmentModel> equipmentList = null;
            // Only equipment of the face-recognition type is requested. An empty or null list
            // skips the loop, and the tree then holds only the "-" entry.
            ASDBRemoteObjectWrapper.GetEquipmentInfoList((short)EquipmentType.FaceRecognitionCamera, ref equipmentList);
            if (equipmentList != null)
            {
                foreach (EquipmentModel equipmentModel in equipmentList)
                {
                    // サーバー情報が取得できない場合は終了
                    FMServerInfoModel FMServerInfoModel = null;
                    ASDBRemoteObjectWrapper.GetFMServerNodeList(equipmentModel.EquipmentId, ref FMServerInfoModel);
                    if (FMServerInfoModel == null)
                    {
                        // Every branch of this loop ends with break, so only the first
                        // face-recognition equipment is ever examined. If it yields no list, the
                        // tree shows only the "-" entry.
                        break;
                    }

                    // If the version string cannot be parsed, the server counts as 1.0 and is
                    // treated as an old-format server.
                    Version serverVersion = new Version(1, 0);
                    try
                    {
                        serverVersion = new Version(FMServerInfoModel.ServerVersion);
                    }
                    catch
                    {
                        //バージョン取得失敗の場合は「1.00」扱いとする
                    }
                    // Example: ServerVersion "2.1" parses to major 2 and reaches the area lookup
                    // if OperationMode is not 0. "1.9" or unparsable text gives major 1, and the
                    // search ends here.
                    if (serverVersion.Major < 2 || FMServerInfoModel.OperationMode == 0)
                    {
                        // 旧形式サーバーは対象外とする or 勤怠管理モードの設備は対象外とする
                        break;
                    }
                    else
                    {
                        //見つかったらリストを取得
                        CameraInfo.GetAreaNameList(equipmentModel.IPAddress, equipmentModel.HttpPortNo, ref areaList, true);
                        break;
                    }
                }
            }

            // Every path that did not fill areaList reaches this point with null. The empty list
            // put in its place means the "-" entry still appears and the loop below adds nothing.
            if (areaList == null)
            {
                areaList = new SortedList<int, string>();
            }

            // "-"を設定する
            {
                // エリアデータ
                AsmTreeViewModel TreeData = new AsmTreeViewModel
                {
                    // アイコン
                    Icon = null,
                    // 表示名
                    Title = "-",
                    // エリアID
                    AreaID = 255,
                    // フォントサイズ
                    FontSize = fontSize,
                    // フォント強調
                    FontWeight = System.Windows.FontWeights.Normal,
                    // 左クリック
                    ItemMouseLeftButtonDownEvent = mouseLeftButtonDown,
                    // 親子の登録
                    Parent = null
                };
                // The "-" item gets AreaID 255 and is always the first root entry, ahead of every
                // area returned by the server.
                targetTreeViewItems.Add(TreeData);
            }

            // SortedList enumerates by ascending key, so areas follow "-" in ascending AreaID
            // order, each with its name as title.
            foreach (KeyValuePair<int, string> GetData in areaList)
            {
                // エリアデータ
                AsmTreeViewModel TreeData = new AsmTreeViewModel
                {
                    // アイコン
                    Icon = null,
                    // 表示名
                    Title = GetData.Value,
                    // エリアID
                    AreaID = GetData.Key,
                    // フォントサイズ
                    FontSize = fontSize,
                    // フォント強調
                    FontWeight = System.Windows.FontWeights.Normal,
                };

                // 左クリック
                TreeData.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;

                // 親子の登録
                TreeData.Parent = null;
                targetTreeViewItems.Add(TreeData);
            }

            return targetTreeViewItems;
        }

        /// <summary>
        /// TreeViewModelContoolの表示をを制御する
        /// </summary>
        /// <param name="visible"></param>
        /// <param name="bindingSouceList"></param>
        public static void SetTreeViewModelVisible(bool visible, IEnumerable<AsmTreeViewModel> bindingSouceList)
        {
            // Only the given level is changed, and children keep their own Visibility. false uses
            // Hidden, which in WPF keeps the item's layout space, unlike the Collapsed state set
            // by the search helpers.
            foreach(AsmTreeViewModel treeViewModel in bindingSouceList)
            {
                if(visible == true)
                {
                    treeViewModel.Visibility = Visibility.Visible;
                }
                else
                {
                    treeViewModel.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 指定文字でTreeViewModelをフィルタする
        /// </summary>
        /// <param name="searchStr"></param>
        /// <param name="bindingSouceList"></param>
        public static bool SearchTreeViewModel(string searchStr, IEnumerable<AsmTreeViewModel> bindingSouceList)
        {
            // result tells the caller whether anything at this level or below matched. The parent
            // call uses it to show and expand the ancestors of a match.
            bool result = false;

            if (bindingSouceList != null)
            {
                // Children are searched before the item itself is judged. The child result
                // therefore decides whether this item stays visible as an ancestor, whatever its
                // own title is.
                foreach (AsmTreeViewModel treeViewModel in bindingSouceList)
                {
                    //アイテムのテキストがある
                    bool isItemsTextFound = SearchTreeViewModel(searchStr, treeViewModel.Items);

                    // An empty search string makes every item visible again at every level,
                    // through the recursion.
                    if (!String.IsNullOrEmpty(searchStr))
                    {
                        if (!isItemsTextFound)
                        {
                            // A folder never matches by its own title. It stays visible only when
                            // a descendant matches.
                            if (!treeViewModel.IsFolder)
                            {
                                //アイテムタイトルのテキストがある
                                string itemsTitle;
                                string searchText;
                                //半角全角を区別しない検索をするにはIsChar(char)を使うが
                                //カタカナにはIsCharを使えないためVBの文字列変換を使用する

                                try
                                {
                                    // Both strings are upper-cased and converted to narrow width,
                                    // so full-width and half-width forms of the same character
                                    // compare equal. Both strings fall back together, so the
                                    // comparison stays consistent.
                                    itemsTitle = Strings.StrConv(treeViewModel.Title.ToUpper(), VbStrConv.Narrow, 0);
                                    searchText = Strings.StrConv(searchStr.ToUpper(), VbStrConv.Narrow, 0);
                                }
                                catch (ArgumentException)
                                {
                                    //漢字はVbStrConv使えないのでそのまま
                                    itemsTitle = treeViewModel.Title.ToUpper();
                                    searchText = searchStr.ToUpper();
                                }

                                // Example: a title written in full-width letters and a search
                                // typed as half-width lower case both become the same half-width
                                // upper-case text, so Contains finds the match.
                                if (itemsTitle.Contains(searchText))
                                {
                                    treeViewModel.Visibility = Visibility.Visible;
                                    // A matching leaf is collapsed, and its direct children are
                                    // made visible.
                                    treeViewModel.IsExpanded = false;

                                    // This undoes the Collapsed state that the recursive call just
                                    // above may have set on children that did not match
                                    // themselves.
                                    foreach(AsmTreeViewModel subTreeViewModel in treeViewModel.Items)
                                    {
                                        subTreeViewModel.Visibility = Visibility.Visible;
                                    }

                                    result = true;
                                }
                                else
                                {
                                    // A leaf whose title and descendants both fail to match is
                                    // collapsed, which removes it from layout.
                                    treeViewModel.Visibility = Visibility.Collapsed;
                                }
                            }
                            else
                            {
                                treeViewModel.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            treeViewModel.Visibility = Visibility.Visible;
                            // A match below expands this item so that the match can be seen.
                            treeViewModel.IsExpanded = true;
                            result = true;
                        }
                    }
                    else
                    {
                        treeViewModel.Visibility = Visibility.Visible;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 指定文字で親構造を残してフィルタ(地図アイコン・地図カメラ)
        /// </summary>
        /// <param name="searchStr"></param>
        /// <param name="bindingSouceList"></param>
        /// <returns></returns>
        public static bool SearchParentTreeViewModel(string searchStr, IEnumerable<AsmTreeViewModel> bindingSouceList)
        {
            // This search checks titles only at the given level. An empty search string makes
            // Contains true for every title, so all items become visible and unexpanded.
            bool result = false;

            if (bindingSouceList != null)
            {
                foreach (AsmTreeViewModel treeViewModel in bindingSouceList)
                {
                    //アイテムタイトルのテキストがある
                    string itemsTitle;
                    string searchText;
                    //半角全角を区別しない検索をするにはIsChar(char)を使うが
                    //カタカナにはIsCharを使えないためVBの文字列変換を使用する
                    try
                    {
                        // The same upper-casing and narrow-width conversion as SearchTreeViewModel
                        // is used, with the same fallback when conversion throws, so the two
                        // searches agree on what counts as a match.
                        itemsTitle = Strings.StrConv(treeViewModel.Title.ToUpper(), VbStrConv.Narrow, 0);
                        searchText = Strings.StrConv(searchStr.ToUpper(), VbStrConv.Narrow, 0);
                    }
                    catch (ArgumentException)
                    {
                        //漢字はVbStrConv使えないのでそのまま
                        itemsTitle = treeViewModel.Title.ToUpper();
                        searchText = searchStr.ToUpper();
                    }

                    // Only this level is checked; child items are not searched.
                    if (itemsTitle.Contains(searchText))
                    {
                        // A matching item is shown unexpanded. Its children are not touched, so
                        // they keep whatever Visibility they had before.
                        treeViewModel.Visibility = Visibility.Visible;
                        treeViewModel.IsExpanded = false;
                        result = true;
                    }
                    else
                    {
                        treeViewModel.Visibility = Visibility.Collapsed;
                    }
                }
            }
            return result;
        }


        #region 設定項目
        /// <summary>
        /// ポイントからTreeViewItemを取得する
        /// </summary>
        /// <param name="targetTree"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static AsmTreeViewModel GetTreeViewItemFromPoint(TreeView targetTree, Point pos)
        {
            bool isDummy = false;
            // The device-name flag is not needed by callers of this overload and is discarded.
            return GetTreeViewItemFromPointIncudingClickPoint(targetTree, pos, ref isDummy);
        }

        /// <summary>
        /// ポイントからTreeViewItemおよびクリックOn座標を取得する
        /// </summary>
        /// <param name="targetTree"></param>
        /// <param name="pos">マウスポイント</param>
        /// <param name="deviceNameClick">機器名クリックの場合TRUE</param>
        /// <returns></returns>
        public static AsmTreeViewModel GetTreeViewItemFromPointIncudingClickPoint(TreeView targetTree, Point pos
            , ref bool deviceNameClick)
        {
            // ret stays null when nothing is hit, when the hit element is not visible, or when
            // neither the hit element nor any of its templated parents has an AsmTreeViewModel as
            // DataContext.
            AsmTreeViewModel ret = null;

            // pos must be in targetTree's own coordinates, because the WPF hit test is run with
            // the TreeView as the reference visual.
            HitTestResult htr = VisualTreeHelper.HitTest(targetTree, pos);
            if (htr != null)
            {
                FrameworkElement hitFe = htr.VisualHit as FrameworkElement;
                // pHtr supplies the exact hit point, which is later translated into the expander's
                // or the content border's coordinates.
                PointHitTestResult pHtr = htr as PointHitTestResult;

                APLog.Print(
                    "TreeViewItemAssistant"
                    , APLog.LogLevel.DEBUG
                    , "pos:("+pos.X.ToString()+","+pos.Y.ToString()+") hitFE:" + hitFe.IsVisible.ToString()
                        + " hitFE.Type():" + hitFe.GetType().ToString()
                );

                // Items that are not visible are never returned, even when hit testing hits them.
                if (hitFe.IsVisible) // 自信がないので、isVisibleから取得
                {
                    // The check compares exact types, so a DataContext of a type derived from
                    // AsmTreeViewModel takes the templated-parent path instead of this one.
                    if (hitFe.DataContext.GetType() == typeof(AsmTreeViewModel))
                    {
                        //VisibleなTreeViewModelの場合
                        ret = (AsmTreeViewModel)hitFe.DataContext;

                        //クリックイベント発生の要素をサイズ取得
                        ToggleButton toggleBtn = hitFe.FindFromAncestor<ToggleButton>();
                        // Size and point are recorded relative to the expander button when the hit
                        // is inside it, and otherwise relative to the ContentGrid border. Any
                        // other hit leaves them unchanged.
                        if (
                            toggleBtn != null && 
                            toggleBtn.Name == "Expander"
                        )
                        {
                            APLog.Print("TreeViewItemAssistant", APLog.LogLevel.DEBUG, "toggleBtn=Expander");
                            // ItemSize and MousePoint are written onto the model itself, so
                            // callers read them from the returned item after this call.
                            ret.ItemSize = new Size(toggleBtn.ActualWidth, toggleBtn.ActualHeight);
                            ret.MousePoint = hitFe.TranslatePoint(
                                new Point(pHtr.PointHit.X, pHtr.PointHit.Y)
                                , toggleBtn
                            );
                        }
                        else
                        {
                            // The border search runs only when no ancestor ToggleButton named
                            // Expander was found, so a hit inside the expander never uses the
                            // ContentGrid border.
                            Border border = hitFe.FindFromAncestor<Border>();
                            if (
                                border != null && 
                                border.Name == "ContentGrid"
                            )
                            {
                                APLog.Print("TreeViewItemAssistant", APLog.LogLevel.DEBUG, "toggleBtn=ContentGrid");
                                ret.ItemSize = new Size(border.ActualWidth, border.ActualHeight);
                                ret.MousePoint = hitFe.TranslatePoint(
                                    new Point(pHtr.PointHit.X, pHtr.PointHit.Y)
                                    , border
                                );
                            }
                        }
                    }
                    else
                    {
                        //DataContextは異なる→親をたどり、サイズ取得。
                        FrameworkElement parentControl = (htr.VisualHit as FrameworkElement);
                        // When the hit element's DataContext is not a tree model, the search walks
                        // up through templated parents until one is found.
                        ret = GetTemplateParentTreeViewItem(parentControl);
                    }

                    //デバイス名クリックか判定
                    if (
                        hitFe.GetType() == typeof(TextBlock) ||
                        hitFe.GetType() == typeof(Grid) ||
                        hitFe.GetType() == typeof(System.Windows.Shapes.Ellipse)
                    )
                    {
                        //デバイス名クリック
                        APLog.Print(
                            "TreeViewItemAssistant"
                            , APLog.LogLevel.DEBUG
                            , "deviceNameClick"
                        );
                        // The flag depends only on the hit element's type, even when ret turned
                        // out null. It is only ever set to true and never reset here, so callers
                        // must pass it in as false.
                        deviceNameClick = true;
                    }
                }
            }
            else
            {
                // A null hit result is logged as a warning. The method then returns null and
                // leaves deviceNameClick as it was.
                APLog.Print(
                    "TreeViewItemAssistant"
                    , APLog.LogLevel.WARN
                    , "ret:null"
                );
            }

            return ret;
        }

        /// <summary>
        /// Walks up the TemplatedParent chain from fe and returns the first DataContext whose exact
        /// type is AsmTreeViewModel, or null when the chain ends. Only templated parents are
        /// followed, not the visual or logical parent.
        /// </summary>
        private static AsmTreeViewModel GetTemplateParentTreeViewItem(FrameworkElement fe)
        {
            if (fe != null && fe.TemplatedParent != null)
            {
                FrameworkElement templatedParent = (fe.TemplatedParent as FrameworkElement);
                if (templatedParent.DataContext.GetType() == typeof(AsmTreeViewModel))
                {
                    return templatedParent.DataContext as AsmTreeViewModel;
                }
                // The recursion is given the templated parent just checked, so the next step looks
                // at that element's own TemplatedParent.
                return GetTemplateParentTreeViewItem(fe.TemplatedParent as FrameworkElement);
            }
            return null;
        }

        /// <summary>
        /// 選択アイテムを再帰的に取得する
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static AsmTreeViewModel GetSelectedItem(ObservableCollection<AsmTreeViewModel> source)
        {
            // Returns null for a null source, or when no item at any depth has IsSelected set. An
            // item's children are searched only when the item itself is not selected.
            AsmTreeViewModel result = null;

            if (source != null)
            {
                foreach (AsmTreeViewModel item in source)
                {
                    // The search is depth-first in list order, so the first selected item found
                    // wins.
                    if (item.IsSelected == true)
                    {
                        result = item;
                        break;
                    }
                    else
                    {
                        // The result from a child subtree is kept only when it is non-null,
                        // because the loop breaks at once on it. Otherwise the search moves on to
                        // the next sibling.
                        result = GetSelectedItem(item.Items);

                        if (result != null)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 選択アイテムをソースコレクション中から再帰的にチェックする
        /// </summary>
        /// <param name="target">チェック対象のアイテム</param>
        /// <param name="source">対象が含まれるか判定する対象のソース</param>
        /// <returns>含まれていたら true を返す。</returns>
        public static bool Contains(AsmTreeViewModel target, ObservableCollection<AsmTreeViewModel> source)
        {
            // The given level is checked first, then each item's subtree in list order, stopping
            // at the first subtree that holds target.
            bool ret = false;

            //----------
            // ソースコレクション中から探す
            //----------
            ret = source.Contains(target);
            if (ret == false && source != null)
            {
                //--------
                // 子アイテムがあればそちらを再帰探索
                //--------
                foreach (AsmTreeViewModel item in source)
                {
                    ret = Contains(target, item.Items);
                    if (ret)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Auto-scrolls the tree while something is dragged near its edges. pt is taken in the
        /// tree's coordinates and compared with fifths of its actual size, and each call moves each
        /// axis by at most 8 pixels.
        /// </summary>
        public static void SetScrollOffset(Point pt, TreeView treeView)
        {
            try
            {
                // The ScrollViewer is looked up by the name _tv_scrollviewer_ in the TreeView's
                // template. FindName gives null when the template has no part with that name, and
                // then no scrolling happens.
                ScrollViewer sv = treeView.Template.FindName("_tv_scrollviewer_", treeView) as ScrollViewer;
                if(sv != null)
                {
                    // Dragging within the outer fifth of the view scrolls 8 pixels toward that
                    // edge per call. For a 500-wide view that means X below 100 or above 400.
                    if(treeView.ActualWidth * 1/5 > pt.X)
                    {
                        sv.ScrollToHorizontalOffset(sv.ContentHorizontalOffset - 8);
                    }
                    if (treeView.ActualWidth * 4 / 5  < pt.X)
                    {
                        sv.ScrollToHorizontalOffset(sv.ContentHorizontalOffset + 8);
                    }

                    // The vertical checks work the same way as the horizontal ones. Example: for
                    // ActualHeight 300, Y below 60 scrolls up by 8 and Y above 240 scrolls down by
                    // 8.
                    if (treeView.ActualHeight * 1/5 > pt.Y)
                    {
                        sv.ScrollToVerticalOffset(sv.ContentVerticalOffset - 8);
                    }
                    if (treeView.ActualHeight * 4/5 < pt.Y)
                    {
                        sv.ScrollToVerticalOffset(sv.ContentVerticalOffset + 8);
                    }
                }
            }
            catch(Exception e)
            {
                // A failure here is only logged, so a missed scroll step does not end the drag.
                APLog.PrintEx("ASM300", APLog.LogLevel.DEBUG, "Error:" + e);
            }
        }
        #endregion
        #endregion

        #region Privateプロパティ
        /// <summary>
        /// グループ情報を保持するリスト
        /// </summary>
        private static Collection<GroupSettingModel> _groupInfoList = new Collection<GroupSettingModel>();
        #endregion

        #region プライベートメソッド

        #region TreeViewItem追加処理
        /// <summary>
        /// 機器ツリーのTreeViewItemを設定する
        /// </summary>
        /// <param name="items"></param>
        /// <param name="targetEquipmentTypeList"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        /// <param name="childList"></param>
        /// <param name="catalogList"></param>
        /// <param name="isIgnoreFailoverAltRec"></param>
        private static void SetDeviceTreeViewItem(ObservableCollection<AsmTreeViewModel> items, List<DBEquipmentType> targetEquipmentTypeList, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, Dictionary<DBEquipmentType, bool> childList = null, Dictionary<DBEquipmentType, string> catalogList = null, bool isIgnoreFailoverAltRec = false, Collection<EquipmentModel> equipmentList = null, bool isSpeakerCamera = false)
        {
            // Reflection supplies the class and method name used as the log tag for the start
            // message and the early-exit warning.
            MethodBase methodInf = System.Reflection.MethodBase.GetCurrentMethod();
            APLog.Print
                (
                methodInf.ReflectedType.Name + "." + methodInf.Name
                , APLog.LogLevel.None
                , "Start"
                );

            // 機器リストを取得する
            Collection<EquipmentModel> GetEquipmentData = equipmentList;
            // A caller-supplied equipmentList is used as given, and the full equipment list is
            // read from the database only when it is null.
            if (GetEquipmentData == null) ASDBRemoteObjectWrapper.GetEquipmentInfoAllList(ref GetEquipmentData);
            if (GetEquipmentData == null)
            {
                APLog.Print
                    (
                    methodInf.ReflectedType.Name + "." + methodInf.Name
                    , APLog.LogLevel.WARN
                    , "equipmentList is null; return"
                    );
                return;
            }

            // Each equipment passes these gates in order: type in targetEquipmentTypeList, catalog
            // filter, licence checks, the failover check, then the user's equipment permission.
            // The first gate that fails skips it.
            foreach (EquipmentModel equipmentData in GetEquipmentData)
            {
                if (targetEquipmentTypeList.Contains((DBEquipmentType)equipmentData.EquipmentType))
                {
                    #region 指定機器種別用の仕分け(カタログ等)
                    //指定のカタログでなければスキップ
                    if (catalogList != null && catalogList.ContainsKey((DBEquipmentType)equipmentData.EquipmentType))
                    {
                        string catalog = catalogList[(DBEquipmentType)equipmentData.EquipmentType];
                        // An empty catalog string in catalogList means no catalog restriction for
                        // that type.
                        if (catalog != "" && equipmentData.CatalogName != catalog)
                        {
                            continue;
                        }
                    }

                    //ASF900ライセンス無しの場合ASF900はリストから削除する
                    if (equipmentData.CatalogName == "ASF900" && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.HighSpeedPlayback))
                    {
                        continue;
                    }
                    //顔照合カメラライセンス無しの場合顔照合カメラ(VI)はリストから削除する
                    if ((equipmentData.CatalogName == "VI") && (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceRecognition)))
                    {
                        continue;
                    }

                    //FailOver受信レコーダにはアクセス出来ないフラグがたっていてFailOver代替レコーダである場合スキップ
                    if (isIgnoreFailoverAltRec && FailOverManager.Instance.GetStatus(equipmentData.EquipmentId) == FailOverStatus.Alt)
                    {
                        // Because of &&, the failover status is looked up only when
                        // isIgnoreFailoverAltRec is set, and only equipment whose status is Alt is
                        // skipped.
                        continue;
                    }
                    #endregion

                    //子要素を表示するか
                    bool dispChild = true;
                    // Types not listed in childList show their children by default.
                    if (childList != null && childList.ContainsKey((DBEquipmentType)equipmentData.EquipmentType))
                    {
                        dispChild = childList[(DBEquipmentType)equipmentData.EquipmentType];
                    }
                    // このユーザーが機器を選択を出来るなら
                    if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, equipmentData.EquipmentId))
                    {
                        //レコーダもしくはOTHERサーバーの場合
                        if (equipmentData.EquipmentType == (int)EquipmentType.Recorder || equipmentData.EquipmentType == (int)EquipmentType.OtherServer)
                        {
                            //子要素を含むツリービューを追加する
                            AsmTreeViewModel hasChildTree = GetHasChildTreeViewItem(equipmentData, fontSize, mouseLeftButtonDown, mouseLeftButtonUp, dispChild, isSpeakerCamera);
                            // With isSpeakerCamera set, a recorder with no audio-capable cameras
                            // left is dropped entirely.
                            if (isSpeakerCamera)
                            {
                                if (hasChildTree.Items.Count > 0)
                                {
                                    //子要素がある場合のみツリーに追加する
                                    items.Add(hasChildTree);
                                }
                            }
                            else
                            {
                                // Without isSpeakerCamera, a recorder or other server is added
                                // even when no camera child passed the filters, so it can appear
                                // as a parent with no children.
                                items.Add(hasChildTree);
                            }
                        }
                        //IP CAMERAレコーダーの場合そしてオプションが有効な場合
                        else if (equipmentData.EquipmentType == (int)EquipmentType.IPCameraRecorder)
                        {
                            //GXD400以降のライセンスならば
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.GXD400))
                            {
                                //ただし、GXD100,200,300ではライセンス確認によりGXD400と統合されたため機種名判定する
                                if (equipmentData.DispCatalogName.Contains("GXD400"))
                                {
                                    //子要素を含むツリービューを追加する
                                    items.Add(GetHasChildTreeViewItem(equipmentData, fontSize, mouseLeftButtonDown, mouseLeftButtonUp, dispChild));
                                }
                            }
                            else if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.GXD300))
                            {
                                //機種名は「IP-CameraRecorder[GXD300]」も存在するが
                                //「GXD400以降のライセンス無しのGXD300の機種名」のため
                                //ライセンス有無を確認して表示することとする。
                                if (equipmentData.DispCatalogName.Contains("GXD300"))
                                {
                                    //子要素を含むツリービューを追加する
                                    items.Add(GetHasChildTreeViewItem(equipmentData, fontSize, mouseLeftButtonDown, mouseLeftButtonUp, dispChild));
                                }
                            }
                        }
                        //顔照合カメラの場合
                        else if (equipmentData.EquipmentType == (int)EquipmentType.FaceRecognitionCamera)
                        {
                            // Face-recognition equipment gets its children from its own server
                            // through GetFaceMatchingTreeViewItem. isSpeakerCamera is not applied
                            // to it.
                            items.Add(GetFaceMatchingTreeViewItem(equipmentData, fontSize, mouseLeftButtonDown, mouseLeftButtonUp, dispChild));
                        }
                        //単体カメラの場合
                        else if (equipmentData.EquipmentType == (int)EquipmentType.Camera)
                        {
                            //音声対応指定かつ、対応音声対応カメラ以外の場合はリストに追加しない
                            if (!isSpeakerCamera || CapabilityInfoCommon.CheckAudioFileCamera(equipmentData.DispCatalogName, equipmentData.VersionNo))
                            {
                                // Single cameras go through GetSingleTreeViewItem, which also sets
                                // the node's title and ids from the stream mode. With
                                // isSpeakerCamera false the audio check is never made. With it
                                // true, a camera that fails CheckAudioFileCamera is left out.
                                items.Add(GetSingleTreeViewItem(equipmentData, fontSize, mouseLeftButtonDown, mouseLeftButtonUp));
                            }
                        }
                        else
                        {
                            //ほかの機器は未対応
                        }
                    }
                }
            }

            //HS-MODEの設定が有効になっている場合はATM用のDVR情報もリストに渡す
            if (1 == ConstantManager.Instance.GetAsInt("HSMode") && isSpeakerCamera == false)
            {
                // These entries are built only from the DVR table and are added after all regular
                // equipment. They are never added in speaker-camera mode.
                foreach (KeyValuePair<int, TalvatoDvrData> dvrData in TalvatoDvrManager.Instance.TalvatoDvrDataTable)
                {
                    EquipmentModel dummyData = new EquipmentModel();
                    // Each DVR entry becomes an EquipmentModel carrying only its id, name,
                    // recorder type, host and port. The table key becomes EquipmentId, so these
                    // ids come from the DVR table and not from the equipment table.
                    dummyData.EquipmentId = dvrData.Key;
                    dummyData.EquipmentName = dvrData.Value.Name;
                    dummyData.EquipmentType = (int)EquipmentType.Recorder;
                    dummyData.IPAddress = dvrData.Value.HostName;
                    dummyData.HttpPortNo = dvrData.Value.Port;
                    items.Add(GetTalvatoTreeViewItem(dummyData, fontSize, mouseLeftButtonDown, mouseLeftButtonUp));
                }
            }
        }

        /// <summary>
        /// 子要素付き機器のTreeViewItemを生成する
        /// </summary>
        /// <param name="eq"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        /// <returns></returns>
        private static AsmTreeViewModel GetHasChildTreeViewItem(EquipmentModel eq, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, bool dispChild=true, bool isSpeakerCamera = false)
        {
            AsmTreeViewModel asmTreeViewModel = new AsmTreeViewModel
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
                // フォントサイズ
                FontSize = fontSize,
                // フォント強調
                FontWeight = System.Windows.FontWeights.Normal,
                // DRAG機能用のGUIDは空
                GUID = string.Empty
            };

            if (mouseLeftButtonDown != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
            }

            if (mouseLeftButtonUp != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
            }

            // With dispChild false the node is returned without children. Otherwise cameras are
            // visited in CameraList value order, and each is kept only if it passes the audio
            // filter, is not a network microphone, passes the privacy rule and is enabled in the
            // user's camera partition.
            if (dispChild)
            {
                foreach (CameraModel child in eq.CameraList.Values)
                {
                    //音声対応指定かつ、対応音声対応カメラ以外の場合はリストに追加しない
                    if (isSpeakerCamera && (CapabilityInfoCommon.CheckAudioFileCamera(child.DispCatalogName, child.VersionNo) == false))
                    {
                        continue;
                    }

                    //IPCameraRecorderの場合にはカメラの子要素は出さない
                    if (eq.EquipmentType == (int)EquipmentType.IPCameraRecorder)
                    {
                        // For an IP camera recorder the loop ends at the first camera, so no
                        // camera children are ever produced.
                        break;
                    }

                    //ネットワークマイクの場合
                    if (MicInfoManager.Instance.CheckNetworkMic(child.CatalogName, child.VersionNo))
                    {
                        continue;
                    }

                    //AI非表示権限を持たないユーザーの場合
                    //レコーダーのカメラ情報[AIプライバシープロテクション設置方法]が[On]のカメラは除く
                    if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                    {
                        // Only recorders are filtered here, and only when AIPrivacyGuard is
                        // exactly 1.
                        if ((eq.EquipmentType == (int)EquipmentType.Recorder) && (child.AIPrivacyGuard == 1))
                        {
                            continue;
                        }
                    }

                    // ユーザーがカメラを選択出来る場合のみ登録する
                    if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, child.CameraId))
                    {
                        // Children keep the camera's own AIPrivacyGuard as their icon variant.
                        // Unlike in GetSingleTreeViewItem, no forced variant is used here, because
                        // the strict privacy case was already filtered out above.
                        AsmTreeViewModel childTree = new AsmTreeViewModel
                        {
                            Icon = ResourceAssistant.GetCameraIcon(child.PanTiltType, child.AIPrivacyGuard),
                            IconSelected = ResourceAssistant.GetCameraSelectedIcon(child.PanTiltType, child.AIPrivacyGuard),
                            IconExpanded = ResourceAssistant.GetCameraIcon(child.PanTiltType, child.AIPrivacyGuard),
                            IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(child.PanTiltType, child.AIPrivacyGuard),
                            Title = child.CameraName,
                            EquipmentID = child.EquipmentId,
                            CameraID = child.CameraId,
                            CatalogName = child.CatalogName,
                            GroupID = 0,
                            SequenceID = 0,
                            MapID = 0,
                            // フォントサイズ
                            FontSize = fontSize,
                            // フォント強調
                            FontWeight = System.Windows.FontWeights.Normal,
                            // DRAG機能用のGUIDは空
                            GUID = string.Empty
                        };

                        if (mouseLeftButtonDown != null)
                        {
                            childTree.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                        }

                        if (mouseLeftButtonUp != null)
                        {
                            childTree.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
                        }

                        childTree.Parent = asmTreeViewModel;
                        asmTreeViewModel.Items.Add(childTree);
                    }
                }
            }

            return asmTreeViewModel;
        }

        /// <summary>
        /// 単体カメラのTreeViewItemを生成する
        /// </summary>
        /// <param name="eq"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        /// <returns></returns>
        private static AsmTreeViewModel GetSingleTreeViewItem(EquipmentModel eq, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp)
        {
            // The node starts out as the equipment. The loop over CameraList may then replace its
            // title, ids and icons with those of a camera, depending on FourStreamMode.
            AsmTreeViewModel asmTreeViewModel = new AsmTreeViewModel
            {
                Icon = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelected = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconExpanded = ResourceAssistant.GetEquipmentIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                IconSelectionExpanded = ResourceAssistant.GetEquipmentSelectedIcon(eq.EquipmentId, (FailOverStatus)eq.FailoverMode, eq.DispCatalogName),
                Title = eq.EquipmentName,

                EquipmentID = eq.EquipmentId,
                CameraID = 0,
                CatalogName = eq.CatalogName,
                GroupID = 0,
                SequenceID = 0,
                MapID = 0,
                // フォントサイズ
                FontSize = fontSize,
                // フォント強調
                FontWeight = System.Windows.FontWeights.Normal,
                // DRAG機能用のGUIDは空
                GUID = string.Empty
            };

            if (mouseLeftButtonDown != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
            }

            if (mouseLeftButtonUp != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
            }

            //4ストリームモードに応じてカメラの情報を設定する
            foreach (CameraModel camera in eq.CameraList.Values)
            {
                //AI非表示権限を持たないユーザーの場合はアイコンを変更
                int cameraAiPrivacyGuard = camera.AIPrivacyGuard;
                if (!PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                {
                    if(camera.AIPrivacyGuard >= 1)
                    {
                        // Users without the aiPrivacyGuard permission see icon variant 2 for any
                        // camera whose guard value is 1 or more.
                        cameraAiPrivacyGuard = 2;
                    }
                }

                // With mode 0 every camera overwrites the node, so the last camera in CameraList
                // decides its title, ids and icon. Mode 2 takes only the camera on encoder channel
                // 1.
                switch (eq.FourStreamMode)
                {
                    case 0: // 高効率モード
                        asmTreeViewModel.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                        asmTreeViewModel.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                        asmTreeViewModel.IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                        asmTreeViewModel.IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                        asmTreeViewModel.Title = camera.CameraName;
                        asmTreeViewModel.EquipmentID = camera.EquipmentId;
                        asmTreeViewModel.CameraID = camera.CameraId;
                        asmTreeViewModel.GroupID = 0;
                        asmTreeViewModel.SequenceID = 0;
                        asmTreeViewModel.MapID = 0;
                        break;
                    case 1: // 帯域優先モード
                        // Mode 1 handles only cameras enabled in the user's camera partition.
                        // Modes 0 and 2 do not check the partition in this method.
                        if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId))
                        {
                            // For cropping, fisheye, multisensor and radar devices, each permitted
                            // camera becomes a child item, and the parent title becomes the
                            // four-stream channel name.
                            if ((camera.StreamType == (int)StreamType.Four) && CapabilityInfoCommon.CheckCroppingModeFunction(camera.DispCatalogName, camera.VersionNo) ||
                                EquipmentManager.Instance.GetInfo(eq.EquipmentId, "IconType") == "FishEyeCamera" ||
                                EquipmentManager.Instance.GetInfo(eq.EquipmentId, "IconType") == "MultisensorCamera" ||
                                EquipmentManager.Instance.GetInfo(eq.EquipmentId, "IconType") == "Radar")
                            {
                                //4分割モードの場合は常にチャンネル名を設定する
                                asmTreeViewModel.Title = camera.FourStreamChName;

                                // Example: a fisheye unit with three permitted cameras gives a
                                // parent titled with the last camera's FourStreamChName and three
                                // children, one per camera. The parent keeps its equipment icon
                                // and EquipmentID.
                                AsmTreeViewModel subItem = new AsmTreeViewModel
                                {
                                    Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, cameraAiPrivacyGuard),
                                    IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, cameraAiPrivacyGuard),
                                    IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, cameraAiPrivacyGuard),
                                    IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, cameraAiPrivacyGuard),
                                    Title = camera.CameraName,
                                    EquipmentID = camera.EquipmentId,
                                    CameraID = camera.CameraId,
                                    CatalogName = camera.CatalogName,
                                    GroupID = 0,
                                    SequenceID = 0,
                                    MapID = 0,
                                    // フォントサイズ
                                    FontSize = fontSize,
                                    // フォント強調
                                    FontWeight = System.Windows.FontWeights.Normal,
                                    // DRAG機能用のGUIDは空
                                    GUID = string.Empty
                                };

                                if (mouseLeftButtonDown != null)
                                {
                                    subItem.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                                }

                                if (mouseLeftButtonUp != null)
                                {
                                    subItem.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
                                }

                                subItem.Parent = asmTreeViewModel;
                                asmTreeViewModel.Items.Add(subItem);
                            }
                            else if (camera.EncChannelId == 1)
                            {
                                //エンコーダチャンネル1のカメラ名を設定する
                                asmTreeViewModel.Title = camera.CameraName;
                                // Encoder channel 1 changes only the title and CameraID. The icon
                                // and EquipmentID stay those of the equipment.
                                asmTreeViewModel.CameraID = camera.CameraId;
                            }
                        }
                        break;
                    case 2: // ネットワーク帯域重視モード
                        if (camera.EncChannelId == 1)
                        {
                            asmTreeViewModel.Icon = ResourceAssistant.GetCameraIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                            asmTreeViewModel.IconSelected = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                            asmTreeViewModel.IconExpanded = ResourceAssistant.GetCameraIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                            asmTreeViewModel.IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(camera.PanTiltType, cameraAiPrivacyGuard);
                            asmTreeViewModel.Title = camera.CameraName;
                            asmTreeViewModel.EquipmentID = camera.EquipmentId;
                            asmTreeViewModel.CameraID = camera.CameraId;
                            asmTreeViewModel.GroupID = 0;
                            asmTreeViewModel.SequenceID = 0;
                            asmTreeViewModel.MapID = 0;
                        }
                        break;
                }
            }

            // With a FourStreamMode other than 0, 1 or 2, or an empty CameraList, the node is
            // returned exactly as built from the equipment.
            return asmTreeViewModel;
        }

        /// <summary>
        /// 顔照合カメラのTreeViewItemを生成する
        /// </summary>
        /// <param name="eq"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        /// <returns></returns>
        private static AsmTreeViewModel GetFaceMatchingTreeViewItem(EquipmentModel eq, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp, bool dispChild = true)
        {
            AsmTreeViewModel asmTreeViewModel = new AsmTreeViewModel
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
                // フォントサイズ
                FontSize = fontSize,
                // フォント強調
                FontWeight = System.Windows.FontWeights.Normal,
                // DRAG機能用のGUIDは空
                GUID = string.Empty
            };

            if (mouseLeftButtonDown != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
            }

            if (mouseLeftButtonUp != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
            }

            if (dispChild)
            {
                //Fmサーバに接続して登録されたカメラを取得する
                ServerNodeInfoData svNodeInfoData = null;
                // The clone is filled with the server's camera list so that eq itself is left
                // unchanged.
                EquipmentModel fmEqModelWithCamInfo = eq.Clone() as EquipmentModel;
                // Both arguments are passed by ref, so the call may replace the clone. The null
                // check below covers it coming back null, in which case the node has no children.
                ASDBRemoteObjectWrapper.GetFMServerCameraInfo(ref fmEqModelWithCamInfo, ref svNodeInfoData);

                if (fmEqModelWithCamInfo != null)
                {
                    foreach (CameraModel fmCamModel in fmEqModelWithCamInfo.CameraList.Values)
                    {
                        //顔照合デバイスのカメラ名と、システム全体のカメラ一覧にあるカメラ名は異なる場合があるので、カメラ情報を再取得して更新する
                        CameraModel cameraModel = null;
                        // A camera reported by the face server that is missing from the system
                        // camera table is skipped.
                        ASDBRemoteObjectWrapper.GetCameraInfo(fmCamModel.CameraId, ref cameraModel);
                        if (cameraModel != null)
                        {
                            // Names and pan-tilt type come from the system camera table. The face
                            // server's own names can differ from it.
                            fmCamModel.CameraName = cameraModel.CameraName;
                            fmCamModel.PanTiltType = cameraModel.PanTiltType;

                            // Each child's icon uses the system table's pan-tilt type with the
                            // face server's AIPrivacyGuard. Its GUID is the camera's IPAddress
                            // from the face server, unlike the other builders, which leave GUID
                            // empty.
                            AsmTreeViewModel childTree = new AsmTreeViewModel
                            {
                                Icon = ResourceAssistant.GetCameraIcon(cameraModel.PanTiltType, fmCamModel.AIPrivacyGuard),
                                IconSelected = ResourceAssistant.GetCameraSelectedIcon(cameraModel.PanTiltType, fmCamModel.AIPrivacyGuard),
                                IconExpanded = ResourceAssistant.GetCameraIcon(cameraModel.PanTiltType, fmCamModel.AIPrivacyGuard),
                                IconSelectionExpanded = ResourceAssistant.GetCameraSelectedIcon(cameraModel.PanTiltType, fmCamModel.AIPrivacyGuard),
                                Title = cameraModel.CameraName,
                                EquipmentID = cameraModel.EquipmentId,
                                CameraID = cameraModel.CameraId,
                                GroupID = 0,
                                SequenceID = 0,
                                MapID = 0,
                                // フォントサイズ
                                FontSize = fontSize,
                                // フォント強調
                                FontWeight = System.Windows.FontWeights.Normal,
                                // DRAG機能用のGUID
                                GUID = fmCamModel.IPAddress
                            };

                            if (mouseLeftButtonDown != null)
                            {
                                childTree.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                            }

                            if (mouseLeftButtonUp != null)
                            {
                                childTree.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
                            }

                            childTree.Parent = asmTreeViewModel;
                            asmTreeViewModel.Items.Add(childTree);
                        }
                    }
                }
            }

            return asmTreeViewModel;
        }

        /// <summary>
        /// Talvato DVRのTreeViewItemを生成する
        /// </summary>
        /// <param name="eq"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        /// <returns></returns>
        private static AsmTreeViewModel GetTalvatoTreeViewItem(EquipmentModel eq, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp)
        {
            // DVR nodes have no children and use fixed icon resources looked up by key. The cast
            // with as gives a null icon for any resource that is not a Brush.
            AsmTreeViewModel asmTreeViewModel = new AsmTreeViewModel
            {
                Icon = ResourceAssistant.GetResources("ICON_TYPE_TALVATO_DVR") as System.Windows.Media.Brush,
                IconSelected = ResourceAssistant.GetResources("ICON_TYPE_TALVATO_DVR_SELECTED") as System.Windows.Media.Brush,
                IconExpanded = ResourceAssistant.GetResources("ICON_TYPE_TALVATO_DVR") as System.Windows.Media.Brush,
                IconSelectionExpanded = ResourceAssistant.GetResources("ICON_TYPE_TALVATO_DVR_SELECTED") as System.Windows.Media.Brush,
                Title = eq.EquipmentName,
                EquipmentID = eq.EquipmentId,
                CameraID = 0,
                GroupID = 0,
                SequenceID = 0,
                MapID = 0,
                // フォントサイズ
                FontSize = fontSize,
                // フォント強調
                FontWeight = System.Windows.FontWeights.Normal,
                // DRAG機能用のGUIDは空
                GUID = string.Empty,
                //Sanyoデバイス用のフラグをONにする
                Talvato = true
            };

            if (mouseLeftButtonDown != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
            }

            if (mouseLeftButtonUp != null)
            {
                asmTreeViewModel.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
            }

            return asmTreeViewModel;
        }

        /// <summary>
        /// 種別毎の階層表示テキストのTreeViewItemを生成する
        /// </summary>
        /// <param name="hierarchyID"></param>
        /// <param name="parentNode"></param>
        /// <param name="targetTreeViewItems"></param>
        /// <param name="targetEquipmentTypeList"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="mouseLeftButtonUp"></param>
        private static void SetHierarchyTreeViewItem(int hierarchyID, AsmTreeViewModel parentNode, ObservableCollection<AsmTreeViewModel> targetTreeViewItems, List<DBEquipmentType> targetEquipmentTypeList, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, MouseButtonEventHandler mouseLeftButtonUp)
        {
            // Both lists start empty, and GetHierarchyInfo fills in the folders and cameras that
            // sit directly under hierarchyID.
            List<HierarchySettingModel> hierarchySettingList = new List<HierarchySettingModel>();
            List<HierarchyCameraModel> hierarchyCameraList = new List<HierarchyCameraModel>();

            // 選択階層中の階層設定とカメラ設定を取得する
            ASDBRemoteObjectWrapper.GetHierarchyInfo(hierarchyID, ref hierarchySettingList, ref hierarchyCameraList);
            // A missing result ends this level without error. Folders already added above it keep
            // whatever children they got.
            if (hierarchySettingList == null || hierarchyCameraList == null)
            {
                return;
            }

            // 直下にある階層のTreeViewItemを設定する
            foreach (HierarchySettingModel data in hierarchySettingList)
            {
                // Folder nodes carry zero for every equipment, camera, group, sequence and map ID,
                // and all four icon states come from the folder icon set.
                AsmTreeViewModel node = new AsmTreeViewModel
                {
                    Icon = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.Close),
                    IconSelected = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.CloseSelected),
                    IconExpanded = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.Open),
                    IconSelectionExpanded = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.OpenSelected),
                    Title = data.NodeName,
                    EquipmentID = 0,
                    CameraID = 0,
                    GroupID = 0,
                    SequenceID = 0,
                    MapID = 0,
                    // フォントサイズ
                    FontSize = fontSize,
                    // フォント強調
                    FontWeight = System.Windows.FontWeights.Normal,
                    // DRAG機能用のGUIDは空
                    GUID = string.Empty
                };

                if (mouseLeftButtonDown != null)
                {
                    node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                }

                if (mouseLeftButtonUp != null)
                {
                    node.ItemMouseLeftButtonUpEvent = mouseLeftButtonUp;
                }

                node.Parent = parentNode;
                // Each folder is added before its subtree is built. The recursion therefore fills
                // node.Items with nested folders first and that level's cameras after them, depth
                // first.
                targetTreeViewItems.Add(node);

                // 再帰呼び出しを行い、子にある階層を追加する
                SetHierarchyTreeViewItem(data.HierarchyID, node, node.Items, targetEquipmentTypeList, fontSize, mouseLeftButtonDown, mouseLeftButtonUp);
            }

            // 直下にあるカメラのTreeViewItemを設定する
            foreach (HierarchyCameraModel data in hierarchyCameraList)
            {
                // カメラ情報を取得する
                CameraModel cameraInfo = null;
                // A camera entry whose camera info or equipment info cannot be read is skipped,
                // without a log entry.
                ASDBRemoteObjectWrapper.GetCameraInfo(data.CameraID, ref cameraInfo);

                // カメラ情報から設備情報を取得する
                EquipmentModel EquipmentInfo = null;
                if (cameraInfo != null) ASDBRemoteObjectWrapper.GetEquipmentInfo(cameraInfo.EquipmentId, ref EquipmentInfo);
                if (cameraInfo != null && EquipmentInfo != null)
                {
                    //指定された機器種別以外は対象外とする
                    if (!targetEquipmentTypeList.Contains((DBEquipmentType)EquipmentInfo.EquipmentType))
                    {
                        continue;
                    }

                    // ユーザーがカメラを選択出来なかったら
                    if (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, cameraInfo.EquipmentId))
                    {
                        //続ける
                        continue;
                    }
                    if (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraInfo.CameraId))
                    {
                        //続ける
                        continue;
                    }

                    //顔照合カメラライセンスが無い場合は顔照合カメラ(VI)は除く
                    if ((EquipmentInfo.CatalogName == "VI") && (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceRecognition)))
                    {
                        continue;
                    }

                    // カメラチャンネル情報を設備情報に追加する
                    EquipmentInfo.CameraList.Add(cameraInfo.ChannelId, cameraInfo);

                    // The camera was added to the fetched equipment's CameraList under its
                    // ChannelId just above, so the builders below work from that list when they
                    // create children.
                    if ((EquipmentInfo.EquipmentType == (int)EquipmentType.Recorder) || (EquipmentInfo.EquipmentType == (int)EquipmentType.OtherServer))
                    {
                        // 子要素を外したツリーを設定する
                        AsmTreeViewModel node = GetHasChildTreeViewItem(EquipmentInfo, fontSize, mouseLeftButtonDown, mouseLeftButtonUp);

                        // 親がいない状態でツリービューに登録される機器ツリービューの子要素を外して追加させる
                        List<AsmTreeViewModel> dummyItems = new List<AsmTreeViewModel>();
                        foreach (AsmTreeViewModel dummyTree in node.Items)
                        {
                            dummyItems.Add(dummyTree);
                        }
                        // The equipment node is thrown away. Only its camera children are moved up
                        // under the folder, so hierarchy trees show cameras without their
                        // recorder.
                        node.Items.Clear();
                        foreach (AsmTreeViewModel dummyTree in dummyItems)
                        {
                            dummyTree.Parent = parentNode;
                            targetTreeViewItems.Add(dummyTree);
                        }
                    }
                    else if (EquipmentInfo.EquipmentType == (int)EquipmentType.IPCameraRecorder)
                    {
                        // GXD400以降のライセンスならば
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.GXD400))
                        {
                            // ただし、GXD100,200,300ではライセンス確認によりGXD400と統合されたため機種名判定する
                            if (EquipmentInfo.DispCatalogName.Contains("GXD400"))
                            {
                                // 子要素を追加して設備情報からボタンを生成する
                                AsmTreeViewModel node = GetHasChildTreeViewItem(EquipmentInfo, fontSize, mouseLeftButtonDown, mouseLeftButtonUp);

                                // 親がいない状態でツリービューに登録される機器ツリービューの子要素を外して追加させる
                                List<AsmTreeViewModel> dummyItems = new List<AsmTreeViewModel>();
                                foreach (AsmTreeViewModel dummyTree in node.Items)
                                {
                                    dummyItems.Add(dummyTree);
                                }
                                node.Items.Clear();
                                foreach (AsmTreeViewModel dummyTree in dummyItems)
                                {
                                    dummyTree.Parent = parentNode;
                                    targetTreeViewItems.Add(dummyTree);
                                }
                            }
                        }
                        else if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.GXD300))
                        {
                            // 機種名は「IP-CameraRecorder[GXD300]」も存在するが
                            // 「GXD400以降のライセンス無しのGXD300の機種名」のため
                            // ライセンス有無を確認して表示することとする。
                            if (EquipmentInfo.DispCatalogName.Contains("GXD300"))
                            {
                                // 子要素を追加して設備情報からボタンを生成する
                                AsmTreeViewModel node = GetHasChildTreeViewItem(EquipmentInfo, fontSize, mouseLeftButtonDown, mouseLeftButtonUp);

                                // 親がいない状態でツリービューに登録される機器ツリービューの子要素を外して追加させる
                                List<AsmTreeViewModel> dummyItems = new List<AsmTreeViewModel>();
                                foreach (AsmTreeViewModel dummyTree in node.Items)
                                {
                                    dummyItems.Add(dummyTree);
                                }
                                node.Items.Clear();
                                foreach (AsmTreeViewModel dummyTree in dummyItems)
                                {
                                    dummyTree.Parent = parentNode;
                                    targetTreeViewItems.Add(dummyTree);
                                }
                            }
                        }
                    }
                    else if (EquipmentInfo.EquipmentType == (int)EquipmentType.Camera)
                    {
                        //単体カメラ用のTreeViewItemを生成する
                        AsmTreeViewModel node = GetSingleTreeViewItem(EquipmentInfo, fontSize, mouseLeftButtonDown, mouseLeftButtonUp);

                        // For a single camera without sub-channels the equipment node itself
                        // stands for the camera and is kept whole.
                        if (node.Items.Count > 0)
                        {
                            // 子要素がある場合は子要素を外して追加させる
                            List<AsmTreeViewModel> dummyItems1 = new List<AsmTreeViewModel>();
                            foreach (AsmTreeViewModel dummyTree in node.Items)
                            {
                                dummyItems1.Add(dummyTree);
                            }
                            node.Items.Clear();
                            foreach (AsmTreeViewModel dummyTree in dummyItems1)
                            {
                                dummyTree.Parent = parentNode;
                                targetTreeViewItems.Add(dummyTree);
                            }
                        }
                        else
                        {
                            node.Parent = parentNode;
                            // A single-camera node without children is kept whole. Its title and
                            // ids come from GetSingleTreeViewItem, and it is placed under the
                            // current folder.
                            targetTreeViewItems.Add(node);
                        }
                    }
                }
            }
        }
        #endregion

        #region グループツリービュー設定関連

        /// <summary>
        /// 個別グループツリーのTreeViewItemを設定する
        /// </summary>
        /// <param name="targetTreeViewItems">TreeViewに設定するアイテム</param>
        /// <param name="maxScreen">分割画面数の最大数</param>
        /// <param name="fontSize">フォントサイズ</param>
        /// <param name="mouseLeftButtonDown">マウスクリックイベント</param>
        /// <param name="isAllGroups">全てのグループ情報を表示するか</param>
        private static void SetIndividualGroupTreeViewItem(ObservableCollection<AsmTreeViewModel> targetTreeViewItems, int maxScreen, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, bool isAllGroups)
        {
            //個人のグループ情報を表示
            Collection<IndividualGroupModel> DataList = null;
            // Individual groups are read only for the logged-on user's sequence number.
            ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref DataList);

            // 「個別グループ情報」と表示するItemを作る
            AsmTreeViewModel folderTreeViewModel = new AsmTreeViewModel();
            // The folder item is always added, even when the user has no individual groups or none
            // pass the filters, so an empty folder can appear. Its IsFolder flag means
            // SearchTreeViewModel never matches it by its own title.
            folderTreeViewModel.Title = SettingResource.INDIVIDUAL_GROUP_SETTING_0002;
            folderTreeViewModel.FontSize = fontSize;
            folderTreeViewModel.RegistFlg = 1;
            folderTreeViewModel.IsFolder = true;
            folderTreeViewModel.IndividualGroupFlag = true;

            if (mouseLeftButtonDown != null)
            {
                folderTreeViewModel.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
            }
            folderTreeViewModel.Parent = null;
            targetTreeViewItems.Add(folderTreeViewModel);

            //データがあったら
            if (DataList.Count > 0)
            {
                //個別グループをOrderプロパティの順序でソートして回す
                foreach (IndividualGroupModel data in DataList.OrderBy(x => x.Order))
                {
                    //個別グループのTreeViewModelを作る
                    AsmTreeViewModel treeViewModel = new AsmTreeViewModel();
                    // Groups are visited in ascending Order. OrderBy is stable, so groups with
                    // equal Order keep the order in which they were read.
                    treeViewModel.Title = data.GroupName;
                    // All four icon states use the same group icon, chosen by the group's
                    // ScreenCount.
                    treeViewModel.Icon = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                    treeViewModel.IconSelected = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                    treeViewModel.IconExpanded = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                    treeViewModel.IconSelectionExpanded = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                    treeViewModel.FontSize = fontSize;
                    treeViewModel.RegistFlg = 1;
                    treeViewModel.TitleDetail = data.GroupDetail;

                    //左クリックの登録
                    if (mouseLeftButtonDown != null)
                    {
                        treeViewModel.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                    }

                    treeViewModel.GroupID = data.GroupSeq;
                    treeViewModel.GroupInfo = data;
                    treeViewModel.IndividualGroupFlag = true;

                    //全てのグループ情報を表示するフラグがtrueもしくは、表示できるグループかどうか
                    if (isAllGroups || CheckEnableGroup(data))
                    {
                        //分割数が表示可能かどうか
                        if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount(data.ScreenCount), maxScreen))
                        {
                            // A group is added only if isAllGroups is set or CheckEnableGroup
                            // finds a usable camera, and its screen count fits maxScreen. Because
                            // of ||, isAllGroups skips CheckEnableGroup, so the group's camera
                            // entries are then left unchanged.
                            treeViewModel.Parent = folderTreeViewModel;
                            folderTreeViewModel.Items.Add(treeViewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グループ用の階層表示テキストのTreeViewItemを生成する
        /// </summary>
        /// <param name="hierarchyID"></param>
        /// <param name="parentNode"></param>
        /// <param name="targetTreeViewItems"></param>
        /// <param name="maxScreen"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="groups"></param>
        /// <param name="isAllGroups"></param>
        private static void SetGroupHierarchyTreeViewItem(int hierarchyID, AsmTreeViewModel parentItem, ObservableCollection<AsmTreeViewModel> targetTreeViewItems, int maxScreen, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, Collection<CameraGroupModel> groups, bool isAllGroups, int groupAllCount, Collection<int> allowedGroups)
        {
            // Both lists start empty, and GetGroupHierarchyInfo fills in the folders and groups
            // that sit directly under hierarchyID.
            List<HierarchySettingModel> hierarchySettingList = new List<HierarchySettingModel>();
            List<HierarchyGroupModel> hierarchyGroupList = new List<HierarchyGroupModel>();

            // 選択階層中の階層設定とカメラ設定を取得する
            ASDBRemoteObjectWrapper.GetGroupHierarchyInfo(hierarchyID, ref hierarchySettingList, ref hierarchyGroupList);

            int addCount = 0;

            //階層設定が無い場合はグループ一覧をそのまま表示する
            if ((groupAllCount == 0) && (hierarchySettingList.Count == 0))
            {
                // In the flat case, the screen count is checked first, then isAllGroups, or
                // CheckEnableGroup together with the allowed list. Example: allowedGroups {3, 5},
                // and groups 3, 4 and 5 that all fit and have usable cameras, give nodes for 3 and
                // 5, in the group list's order.
                if (groups != null)
                {
                    foreach (CameraGroupModel data in groups)
                    {
                        if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount(data.ScreenCount), maxScreen))
                        {
                            //全てのグループ情報を表示するフラグがtrueもしくは、表示を許可しているグループかどうか
                            if (isAllGroups || (CheckEnableGroup(data) && (allowedGroups == null || allowedGroups.Contains(data.GroupSeq))))
                            {
                                AsmTreeViewModel node = new AsmTreeViewModel
                                {
                                    Icon = ResourceAssistant.GetGroupIcon(data.ScreenCount),
                                    IconSelected = ResourceAssistant.GetGroupIcon(data.ScreenCount),
                                    IconExpanded = ResourceAssistant.GetGroupIcon(data.ScreenCount),
                                    IconSelectionExpanded = ResourceAssistant.GetGroupIcon(data.ScreenCount),
                                    Title = data.GroupName,
                                    TitleDetail = data.GroupDetail,
                                    GroupID = data.GroupSeq,
                                    GroupInfo = data,
                                    FontSize = fontSize,
                                    FontWeight = System.Windows.FontWeights.Normal,
                                    RegistFlg=1,
                                };

                                if (mouseLeftButtonDown != null)
                                {
                                    node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                                }

                                addCount++;
                                node.Parent = parentItem;
                                targetTreeViewItems.Add(node);
                            }
                        }
                    }
                }
                // The flat case ends here, and the hierarchy lists fetched above are not used.
                return;
            }

            if (hierarchySettingList == null || hierarchyGroupList == null) return;

            // 直下にある階層のTreeViewItemを設定する
            foreach (HierarchySettingModel data in hierarchySettingList)
            {
                // 新しい設定値を作る
                AsmTreeViewModel node = new AsmTreeViewModel();
                // Folder nodes keep their HierarchySettingModel in Tag and have no GroupID. They
                // show the node name and node detail.
                node.Title = data.NodeName;
                node.Icon = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.Close);
                node.IconSelected = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.CloseSelected);
                node.IconExpanded = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.Open);
                node.IconSelectionExpanded = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.OpenSelected);
                node.Tag = data;
                node.FontSize = fontSize;
                node.RegistFlg = 1;
                node.TitleDetail = data.NodeDetail;

                if (mouseLeftButtonDown != null)
                {
                    node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                }
                addCount++;
                node.Parent = parentItem;
                // As in the equipment hierarchy, each folder's subtree is built right after the
                // folder is added, so nested folders come before that level's groups.
                targetTreeViewItems.Add(node);

                // 再帰呼び出しを行い、子にある階層を追加する
                SetGroupHierarchyTreeViewItem(data.HierarchyID, node, node.Items, maxScreen, fontSize, mouseLeftButtonDown, groups, isAllGroups, groupAllCount, allowedGroups);
            }

            // 直下にあるグループのTreeViewItemを設定する
            foreach (HierarchyGroupModel data in hierarchyGroupList)
            {
                // 新しい設定値を作る
                AsmTreeViewModel node = new AsmTreeViewModel();
                // All icon states use the group icon for the hierarchy entry's ScreenCount, not
                // for the matched group's.
                node.Title = data.GroupName;
                node.Icon = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                node.IconSelected = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                node.IconExpanded = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                node.IconSelectionExpanded = ResourceAssistant.GetGroupIcon(data.ScreenCount);
                node.FontSize = fontSize;
                node.RegistFlg = 1;
                node.TitleDetail = data.GroupDetail;

                if (mouseLeftButtonDown != null)
                {
                    node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                }

                addCount++;

                // The node is added once for each group whose GroupSeq matches. It is not added
                // when nothing matches or when the group is filtered out. The group's GroupDetail
                // is overwritten with the detail from the hierarchy.
                foreach (CameraGroupModel inData in groups)
                {
                    if(inData.GroupSeq == data.GroupID)
                    {
                        //階層のグループ詳細をグループ情報に反映する
                        inData.GroupDetail = data.GroupDetail;
                        // Example: with isAllGroups false and group seq 7 not in allowedGroups,
                        // GroupID and GroupInfo are still set on the node and the group's
                        // GroupDetail is still overwritten, but the node is not added.
                        node.GroupID = inData.GroupSeq;
                        node.GroupInfo = inData;

                        //全てのグループ情報を表示するフラグがtrueもしくは、表示を許可しているグループかどうか
                        if (isAllGroups || (CheckEnableGroup(inData) && (allowedGroups == null || allowedGroups.Contains(inData.GroupSeq))))
                        {
                            //分割数が表示可能かチェックして表示する
                            if (LayoutAssistant.CheckScreenCount(LayoutAssistant.GetScreenCount(data.ScreenCount), maxScreen))
                            {
                                // The screen-count check uses the hierarchy entry's ScreenCount,
                                // while CheckEnableGroup runs on the matched group's camera
                                // entries.
                                node.Parent = parentItem;
                                targetTreeViewItems.Add(node);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region シーケンスツリービュー設定関連
        /// <summary>
        /// シーケンス用の階層表示テキストのTreeViewItemを生成する
        /// </summary>
        /// <param name="hierarchyID"></param>
        /// <param name="parentNode"></param>
        /// <param name="targetTreeViewItems"></param>
        /// <param name="maxScreen"></param>
        /// <param name="fontSize"></param>
        /// <param name="mouseLeftButtonDown"></param>
        /// <param name="groups"></param>
        /// <param name="isAllGroups"></param>
        private static void SetSequenceHierarchyTreeViewItem(int hierarchyID, AsmTreeViewModel parentItem, ObservableCollection<AsmTreeViewModel> targetTreeViewItems, int maxScreen, double fontSize, MouseButtonEventHandler mouseLeftButtonDown, Collection<SequenceListModel> seqs, bool isAllSeqs, BehaviorModes behaviorMode, int sequenceAllCount, Collection<int> allowedGroups, Collection<int> allowedSequences)
        {
            // Both lists start empty, and GetSequenceHierarchyInfo fills in the folders and
            // sequences that sit directly under hierarchyID.
            List<HierarchySettingModel> hierarchySettingList = new List<HierarchySettingModel>();
            List<HierarchySequenceModel> hierarchySequenceList = new List<HierarchySequenceModel>();

            // 選択階層中の階層設定とカメラ設定を取得する
            ASDBRemoteObjectWrapper.GetSequenceHierarchyInfo(hierarchyID, ref hierarchySettingList, ref hierarchySequenceList);

            int addCount = 0;

            //階層設定が無い場合はシーケンス一覧をそのまま表示する
            if ((sequenceAllCount == 0) && (hierarchySettingList.Count == 0))
            {
                // In the flat case, each sequence's groups are filtered first. The sequence is
                // then shown only if isAllSeqs is set, or if at least one group survives and the
                // sequence is allowed. behaviorMode is not consulted in this branch.
                if (seqs != null)
                {
                    foreach (SequenceListModel data in seqs)
                    {
                        Collection<CameraGroupModel> scgData = new Collection<CameraGroupModel>();
                        foreach (CameraGroupModel inData in data.SeqCameraGroupData)
                        {
                            // When isAllSeqs is set, every group is kept unfiltered, including
                            // groups beyond the licence and screen limits.
                            if (!isAllSeqs)
                            {
                                // Example: a group whose screen count resolves to 25 is skipped
                                // unless the required licence option is present and the
                                // IsOverSixteenSequnece setting is 1. A group resolving to 16 is
                                // not subject to this rule.
                                int ScreenCount = LayoutAssistant.GetScreenCount(inData.ScreenCount);

                                //16分割を超えるグループはライセンスと設定が有効な場合のみ表示する
                                if (ScreenCount > 16
                                    && (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.BusinessEnterprise)
                                    || ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") != 1)
                                )
                                {
                                    continue;
                                }

                                //分割数が表示不可、表示できるカメラが無い、もしくは許可されていないグループは除く
                                if (!LayoutAssistant.CheckScreenCount(ScreenCount, maxScreen)
                                    || !CheckEnableGroup(inData)
                                    || (allowedGroups != null && !allowedGroups.Contains(inData.GroupSeq))
                                )
                                {
                                    continue;
                                }
                            }
                            scgData.Add(inData);
                        }

                        // 全シーケンス表示対象あるいは対象シーケンスにグループを含む場合
                        if (isAllSeqs == true
                            || (scgData.Count != 0
                            && (allowedSequences == null || allowedSequences.Contains(data.SequenceSeq)) == true)
                        )
                        {
                            // The sequence's group list is replaced by the filtered list. Models
                            // passed in are therefore permanently narrowed, and a later build from
                            // the same objects starts from the reduced list.
                            data.SeqCameraGroupData = scgData;
                            // Flat sequence nodes get no icon and no TitleDetail, only the
                            // sequence name, number and model.
                            AsmTreeViewModel node = new AsmTreeViewModel
                            {
                                Title = data.SequenceName,
                                SequenceID = data.SequenceSeq,
                                SequenceInfo = data,
                                FontSize = fontSize,
                                FontWeight = System.Windows.FontWeights.Normal,
                                RegistFlg=1,
                            };

                            if (mouseLeftButtonDown != null)
                            {
                                node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                            }

                            addCount++;
                            node.Parent = parentItem;
                            targetTreeViewItems.Add(node);
                        }
                    }
                }
                return;
            }

            if (hierarchySettingList == null || hierarchySequenceList == null) return;

            // 直下にある階層のTreeViewItemを設定する
            foreach (HierarchySettingModel data in hierarchySettingList)
            {
                // 新しい設定値を作る
                AsmTreeViewModel node = new AsmTreeViewModel();
                // Sequence folders are built like group folders, with the HierarchySettingModel
                // kept in Tag and the node detail shown as TitleDetail.
                node.Title = data.NodeName;
                node.Icon = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.Close);
                node.IconSelected = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.CloseSelected);
                node.IconExpanded = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.Open);
                node.IconSelectionExpanded = ResourceAssistant.GetFolderIcon((int)DBGroupFolderIconTypes.OpenSelected);
                node.Tag = data;
                node.FontSize = fontSize;
                node.RegistFlg = 1;
                node.TitleDetail = data.NodeDetail;

                if (mouseLeftButtonDown != null)
                {
                    node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                }

                addCount++;
                node.Parent = parentItem;
                targetTreeViewItems.Add(node);

                // 再帰呼び出しを行い、子にある階層を追加する
                SetSequenceHierarchyTreeViewItem(data.HierarchyID, node, node.Items, maxScreen, fontSize, mouseLeftButtonDown, seqs, isAllSeqs, behaviorMode, sequenceAllCount, allowedGroups, allowedSequences);
            }

            // 直下にあるシーケンスのTreeViewItemを設定する
            foreach (HierarchySequenceModel data in hierarchySequenceList)
            {
                //IDの符合するシーケンスを探す
                foreach (SequenceListModel inData in seqs)
                {
                    // Sequences are matched by number only. The displayed title and detail come
                    // from the hierarchy entry, not from the sequence list.
                    if (data.SequenceID == inData.SequenceSeq)
                    {
                        Collection<CameraGroupModel> scgData = new Collection<CameraGroupModel>();
                        foreach (CameraGroupModel cameraGroupModel in inData.SeqCameraGroupData)
                        {
                            // Group filtering here is the same as in the flat case: a rule for
                            // more than 16 screens, the screen limit, CheckEnableGroup and the
                            // allowed-group list, all skipped when isAllSeqs is set.
                            if (isAllSeqs == false)
                            {
                                int screenCount = LayoutAssistant.GetScreenCount(cameraGroupModel.ScreenCount);

                                //16分割を超えるグループはライセンスと設定が有効な場合のみ表示する
                                if (screenCount > 16
                                    && (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.BusinessEnterprise)
                                    || ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") != 1)
                                )
                                {
                                    continue;
                                }

                                //分割数が表示不可、表示できるカメラが無い、もしくは許可されていないグループは除く
                                if (!LayoutAssistant.CheckScreenCount(screenCount, maxScreen)
                                    || !CheckEnableGroup(cameraGroupModel)
                                    || (allowedGroups != null && !allowedGroups.Contains(cameraGroupModel.GroupSeq)))
                                {
                                    continue;
                                }
                            }
                            scgData.Add(cameraGroupModel);
                        }

                        //設定系の場合はグループが無くても表示する
                        if (behaviorMode == BehaviorModes.Setting || scgData.Count != 0)
                        {
                            // A sequence must be allowed in both modes. Operation mode also needs
                            // at least one surviving group. Example: a sequence whose two groups
                            // both fail CheckEnableGroup appears with an empty group list in
                            // Setting mode and is dropped in Operation mode.
                            if (allowedSequences == null || allowedSequences.Contains(inData.SequenceSeq))
                            {
                                // The filtered list is written back before the node is created, so
                                // SequenceInfo carries only the groups that passed.
                                inData.SeqCameraGroupData = scgData;
                                AsmTreeViewModel node = new AsmTreeViewModel();
                                node.Title = data.SequenceName;
                                node.SequenceID = inData.SequenceSeq;
                                node.SequenceInfo = inData;
                                node.FontSize = fontSize;
                                node.RegistFlg = 1;
                                node.TitleDetail = data.SequenceDetail;

                                if (mouseLeftButtonDown != null)
                                {
                                    node.ItemMouseLeftButtonDownEvent = mouseLeftButtonDown;
                                }

                                addCount++;
                                node.Parent = parentItem;
                                targetTreeViewItems.Add(node);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region その他設定関連
        /// <summary>
        /// グループ内のカメラを精査し、表示対象となるカメラが存在するか判定する
        /// </summary>
        /// <param name="group"></param>
        /// <returns>基準を満たした場合はtrueを返す</returns>
        private static bool CheckEnableGroup(CameraGroupModel group)
        {
            // The result is true when at least one entry with nonzero equipment and camera IDs
            // passes all three checks. A group without such entries, including an empty group,
            // returns false.
            bool enableViewGroup = false;
            // This check changes the group it is given. Every entry that fails is blanked to zero
            // ids and empty strings. A second call on the same group then skips those entries, so
            // a group that failed once keeps failing.
            foreach (CameraGroupDataModel data in group.CameraGroupData)
            {
                //機器IDとカメラIDが設定されている場合のみ判定する
                if (data.EquipmentId != 0 && data.CameraId != 0)
                {
                    EquipmentModel equipmentModel = null;
                    ASDBRemoteObjectWrapper.GetEquipmentInfo(data.EquipmentId, ref equipmentModel);
                    // The equipment check fails only for equipment with the face-recognition
                    // catalog name when the FaceRecognition licence option is missing. Equipment
                    // info that cannot be read counts as enabled.
                    bool isEnabledByEquipment = true;
                    if (equipmentModel != null && equipmentModel.CatalogName == "VI"
                        && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.FaceRecognition))
                    {
                        isEnabledByEquipment = false;
                    }

                    // AI非表示権限を持たないユーザーの場合、
                    // 設備がレコーダーかつAIプライバシープロテクション設置方法=ONなら不許可とする
                    bool isEnabledByLicense = true;
                    CameraModel camModel = null;
                    // Camera info is read for every checked entry, but it is used only by the
                    // privacy rule below, where missing info lets the entry pass.
                    ASDBRemoteObjectWrapper.GetCameraInfo(data.CameraId, ref camModel);

                    // && binds tighter than ||. The ASX300 permission check and the ASX290
                    // registry check are therefore separate alternatives, one per lineup.
                    if (ConstantManager.Lineup == ConstantManager.LineupValue.ASM300 && !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard")
                        || ConstantManager.Lineup == ConstantManager.LineupValue.ASM30 && RegistryAssistant.Instance.AiPrivacyGuardOffDisplay == 0
                    )
                    {
                        //AI非表示権限を持たないユーザー
                        if ((equipmentModel != null)
                            && (equipmentModel.EquipmentType == (int)EquipmentType.Recorder)
                            && (camModel != null)
                            && (camModel.AIPrivacyGuard == 1))
                        {
                            isEnabledByLicense = false;
                        }
                    }

                    // Both the equipment ID (category 0) and the camera ID (category 1) must be
                    // enabled in the user's camera partition for the entry to be permitted.
                    bool isPermitted = true;
                    // カメラの選択権限がない場合
                    if (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, data.EquipmentId)
                        || !PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, data.CameraId)
                    )
                    {
                        isPermitted = false;
                    }

                    //グループ情報を一部更新する
                    if (isPermitted == false
                        || isEnabledByEquipment == false
                        || isEnabledByLicense == false
                    )
                    {
                        //制約に該当する場合
                        data.EquipmentId = 0;
                        data.ChannelId = 0;
                        data.CameraId = 0;
                        data.CameraName = string.Empty;
                        data.CatalogName = string.Empty;
                        data.CompressType = 0;
                        data.GetTarget = 0;
                        data.PanTiltType = 0;
                        data.VersionNo = string.Empty;
                        // UnavailableAICamera is set only when the user may select the camera and
                        // the privacy rule alone removed it. Entries removed for permission or
                        // licence reasons stay unflagged.
                        if (isPermitted == true && isEnabledByLicense == false)
                        {
                            data.UnavailableAICamera = true;
                        }
                    }
                    else
                    {
                        //制約に該当しない場合、基準を満たしている
                        enableViewGroup = true;
                    }
                }
            }

            return enableViewGroup;
        }

        /// <summary>
        /// コレクションの変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // オーナーを取得する
            ObservableCollection<AsmTreeViewModel> ownerList = sender as ObservableCollection<AsmTreeViewModel>;

            // 通知の内容によって処理を変える
            switch (e.Action)
            {
                // 要素を追加・削除・置換された場合
                case NotifyCollectionChangedAction.Add:
                // Remove and Replace go through the same code. A Replace fills both NewItems and
                // OldItems, so the incoming item is attached and the outgoing one detached.
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    {
                        // Add fills only NewItems and Remove fills only OldItems, so each null
                        // check picks the part that applies to the action.
                        if (e.NewItems != null)
                        {
                            // オーナーとペアレントを初期化する
                            foreach (AsmTreeViewModel newItem in e.NewItems)
                            {
                                // For collections that carry this handler, any Parent set before
                                // Add is cleared here. Root entries therefore always end up with
                                // no parent, and Owner records the collection that holds them.
                                newItem.Parent = null;
                                newItem.Owner = ownerList;
                            }
                        }
                        if (e.OldItems != null)
                        {
                            // オーナーとペアレントを初期化する
                            foreach (AsmTreeViewModel oldItem in e.OldItems)
                            {
                                // Removed items lose both links, so an item taken out of a root
                                // list no longer points at that list as its Owner.
                                oldItem.Parent = null;
                                oldItem.Owner = null;
                            }
                        }
                        break;
                    }
                // Move and Reset are ignored. Moved items keep their Owner, and after Clear the
                // old items keep their Owner and Parent, because a Reset notification carries no
                // OldItems.
                default:
                    {
                        break;
                    }
            }
        }
        #endregion

        #endregion

        #region Publicメンバ
        /// <summary>
        /// 操作系に使用するか設定系に使用するかを判定するための列挙型
        /// Operation:操作系
        /// Setting:設定系
        /// </summary>
        public enum BehaviorModes
        {
            /// <summary>
            /// Operation filters out sequences without visible groups. Setting keeps them in the
            /// hierarchy view.
            /// </summary>
            Operation,
            Setting
        }


        #endregion
    }
}
