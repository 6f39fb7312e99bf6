using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.EquipmentUpdateAndExDevice の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region UpdateOffLineEquipmentInfo
        /// <summary>
        /// Updates the off-line equipment info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateOffLineEquipmentInfoRemoteHandler(ref Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel equipment, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.ScheduleDataModel sch, Lorvolin.Bus.Asx.Logic.Setting.TimeSyncSettingDataModel timeSync, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingDataModel> advDic);

        /// <summary>
        /// Updates the off-line equipment info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateOffLineEquipmentInfoRemoteHandler UpdateOffLineEquipmentInfoRemote;

        /// <summary>
        /// Updates the off-line equipment info.
        /// </summary>
        public int UpdateOffLineEquipmentInfo(ref Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel equipment, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.ScheduleDataModel sch, Lorvolin.Bus.Asx.Logic.Setting.TimeSyncSettingDataModel timeSync, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingDataModel> advDic)
        {
            return this.UpdateOffLineEquipmentInfoRemote(ref equipment, sch, timeSync, advDic);
        }
        #endregion

        #region UpdateIndependentEquipmentInfo
        /// <summary>
        /// Updates the independent equipment info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateIndependentEquipmentInfoRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Updates the independent equipment info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateIndependentEquipmentInfoRemoteHandler UpdateIndependentEquipmentInfoRemote;

        /// <summary>
        /// Updates the independent equipment info.
        /// </summary>
        public int UpdateIndependentEquipmentInfo(EquipmentModel equipment)
        {
            return this.UpdateIndependentEquipmentInfoRemote(equipment);
        }
        #endregion

        #region UpdateOffLineIndependentEquipmentInfo
        /// <summary>
        /// Updates the off-line independent equipment info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateOffLineIndependentEquipmentInfoRemoteHandler(EquipmentModel equipment, Dictionary<int,Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingDataModel> advancedDic);

        /// <summary>
        /// Updates the off-line independent equipment info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateOffLineIndependentEquipmentInfoRemoteHandler UpdateOffLineIndependentEquipmentInfoRemote;

        /// <summary>
        /// Updates the off-line independent equipment info.
        /// </summary>
        public int UpdateOffLineIndependentEquipmentInfo(EquipmentModel equipment, Dictionary<int,Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.AdvancedSettingDataModel> advancedDic)
        {
            return this.UpdateOffLineIndependentEquipmentInfoRemote(equipment, advancedDic);
        }
        #endregion

        #region UpdateIndependentEquipmentInfo
        /// <summary>
        /// Updates the independent equipment info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateIndependentEquipmentInfo2RemoteHandler(EquipmentModel equipment, ref int cameraId);

        /// <summary>
        /// Updates the independent equipment info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateIndependentEquipmentInfo2RemoteHandler UpdateIndependentEquipmentInfo2Remote;

        /// <summary>
        /// Updates the independent equipment info.
        /// </summary>
        public int UpdateIndependentEquipmentInfo(EquipmentModel equipment, ref int cameraId)
        {
            return this.UpdateIndependentEquipmentInfo2Remote(equipment, ref cameraId);
        }
        #endregion

        #region UpdateFMServerInfo
        /// <summary>
        /// Updates the FM server info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateFMServerInfoRemoteHandler(EquipmentModel equipment, ServerNodeInfoData svrInfo);

        /// <summary>
        /// Updates the FM server info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateFMServerInfoRemoteHandler UpdateFMServerInfoRemote;

        /// <summary>
        /// Updates the FM server info.
        /// </summary>
        public int UpdateFMServerInfo(EquipmentModel equipment, ServerNodeInfoData svrInfo)
        {
            return this.UpdateFMServerInfoRemote(equipment, svrInfo);
        }
        #endregion

        #region UpdatePOSInfo
        /// <summary>
        /// Updates the POS info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdatePOSInfoRemoteHandler(EquipmentModel equipment, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.POSLinkageCameraModel> posLinkageCameraInfo);

        /// <summary>
        /// Updates the POS info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdatePOSInfoRemoteHandler UpdatePOSInfoRemote;

        /// <summary>
        /// Updates the POS info.
        /// </summary>
        public int UpdatePOSInfo(EquipmentModel equipment, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.POSLinkageCameraModel> posLinkageCameraInfo)
        {
            return this.UpdatePOSInfoRemote(equipment, posLinkageCameraInfo);
        }
        #endregion

        #region DeleteEquipmentsInfo
        /// <summary>
        /// Deletes the equipments info.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteEquipmentsInfoRemoteHandler(List<EquipmentModel> equipments);

        /// <summary>
        /// Deletes the equipments info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteEquipmentsInfoRemoteHandler DeleteEquipmentsInfoRemote;

        /// <summary>
        /// Deletes the equipments info.
        /// </summary>
        public void DeleteEquipmentsInfo(List<EquipmentModel> equipments)
        {
            this.DeleteEquipmentsInfoRemote(equipments);
        }
        #endregion

        #region DeleteEquipmentInfo
        /// <summary>
        /// Deletes the equipment info.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteEquipmentInfoRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Deletes the equipment info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteEquipmentInfoRemoteHandler DeleteEquipmentInfoRemote;

        /// <summary>
        /// Deletes the equipment info.
        /// </summary>
        public void DeleteEquipmentInfo(EquipmentModel equipment)
        {
            this.DeleteEquipmentInfoRemote(equipment);
        }
        #endregion

        #region DeleteOffLineEquipmentInfo
        /// <summary>
        /// Deletes the off line equipment info.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteOffLineEquipmentInfoRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Deletes the off line equipment info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteOffLineEquipmentInfoRemoteHandler DeleteOffLineEquipmentInfoRemote;

        /// <summary>
        /// Deletes the off line equipment info.
        /// </summary>
        public void DeleteOffLineEquipmentInfo(EquipmentModel equipment)
        {
            this.DeleteOffLineEquipmentInfoRemote(equipment);
        }
        #endregion

        #region ConfirmEquipmentInfoUsage
        /// <summary>
        /// Confirms the equipment info usage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmEquipmentInfoUsageRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Confirms the equipment info usage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmEquipmentInfoUsageRemoteHandler ConfirmEquipmentInfoUsageRemote;

        /// <summary>
        /// Confirms the equipment info usage.
        /// </summary>
        public int ConfirmEquipmentInfoUsage(EquipmentModel equipment)
        {
            return this.ConfirmEquipmentInfoUsageRemote(equipment);
        }
        #endregion

        #region ConfirmCameraInfoUsage
        /// <summary>
        /// Confirms the camera info usage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmCameraInfoUsageRemoteHandler(CameraModel camera);

        /// <summary>
        /// Confirms the camera info usage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmCameraInfoUsageRemoteHandler ConfirmCameraInfoUsageRemote;

        /// <summary>
        /// Confirms the camera info usage.
        /// </summary>
        public int ConfirmCameraInfoUsage(CameraModel camera)
        {
            return this.ConfirmCameraInfoUsageRemote(camera);
        }
        #endregion

        #region ConfirmCameraIdListUsage
        /// <summary>
        /// Confirms the camera id list usage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmCameraIdListUsageRemoteHandler(Collection<int> colCameraId);

        /// <summary>
        /// Confirms the camera id list usage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmCameraIdListUsageRemoteHandler ConfirmCameraIdListUsageRemote;

        /// <summary>
        /// Confirms the camera id list usage.
        /// </summary>
        public int ConfirmCameraIdListUsage(Collection<int> colCameraId)
        {
            return this.ConfirmCameraIdListUsageRemote(colCameraId);
        }
        #endregion

        #region ConfirmEquipmentInfoUsageFromPart
        /// <summary>
        /// Confirms the equipment info usage from part.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmEquipmentInfoUsageFromPartRemoteHandler(EquipmentModel equipment);

        /// <summary>
        /// Confirms the equipment info usage from part.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmEquipmentInfoUsageFromPartRemoteHandler ConfirmEquipmentInfoUsageFromPartRemote;

        /// <summary>
        /// Confirms the equipment info usage from part.
        /// </summary>
        public int ConfirmEquipmentInfoUsageFromPart(EquipmentModel equipment)
        {
            return this.ConfirmEquipmentInfoUsageFromPartRemote(equipment);
        }
        #endregion

        #region DeleteCameraIdListUsageFromTable
        /// <summary>
        /// Deletes the camera id list usage from table.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteCameraIdListUsageFromTableRemoteHandler(Collection<int> colCameraId);

        /// <summary>
        /// Deletes the camera id list usage from table.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteCameraIdListUsageFromTableRemoteHandler DeleteCameraIdListUsageFromTableRemote;

        /// <summary>
        /// Deletes the camera id list usage from table.
        /// </summary>
        public void DeleteCameraIdListUsageFromTable(Collection<int> colCameraId)
        {
            this.DeleteCameraIdListUsageFromTableRemote(colCameraId);
        }
        #endregion

        #region GetExDeviceSetting
        /// <summary>
        /// Gets the ex device setting.（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExDeviceSettingRemoteHandler(ref Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo);

        /// <summary>
        /// Gets the ex device setting.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExDeviceSettingRemoteHandler GetExDeviceSettingRemote;

        /// <summary>
        /// Gets the ex device setting.
        /// </summary>
        public int GetExDeviceSetting(ref Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            return this.GetExDeviceSettingRemote(ref ExDeviceInfo);
        }
        #endregion

        #region SetExDeviceSetting
        /// <summary>
        /// Sets the ex device setting.（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExDeviceSettingRemoteHandler(Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo);

        /// <summary>
        /// Sets the ex device setting.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExDeviceSettingRemoteHandler SetExDeviceSettingRemote;

        /// <summary>
        /// Sets the ex device setting.
        /// </summary>
        public int SetExDeviceSetting(Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel.ExDeviceSetting ExDeviceInfo)
        {
            return this.SetExDeviceSettingRemote(ExDeviceInfo);
        }
        #endregion

        #region GetExDeviceLinkage
        /// <summary>
        /// Gets the ex device linkage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExDeviceLinkageRemoteHandler(ref List<Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel> exDeviceLinkageInfo);

        /// <summary>
        /// Gets the ex device linkage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExDeviceLinkageRemoteHandler GetExDeviceLinkageRemote;

        /// <summary>
        /// Gets the ex device linkage.
        /// </summary>
        public int GetExDeviceLinkage(ref List<Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel> exDeviceLinkageInfo)
        {
            return this.GetExDeviceLinkageRemote(ref exDeviceLinkageInfo);
        }
        #endregion

        #region SetExDeviceLinkage
        /// <summary>
        /// Sets the ex device linkage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExDeviceLinkageRemoteHandler(Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel exDeviceLinkageInfo, bool updateFlg, ref int duplicationID);

        /// <summary>
        /// Sets the ex device linkage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExDeviceLinkageRemoteHandler SetExDeviceLinkageRemote;

        /// <summary>
        /// Sets the ex device linkage.
        /// </summary>
        public int SetExDeviceLinkage(Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel.ExDeviceLinkageModel exDeviceLinkageInfo, bool updateFlg, ref int duplicationID)
        {
            return this.SetExDeviceLinkageRemote(exDeviceLinkageInfo, updateFlg, ref duplicationID);
        }
        #endregion

        #region DeleteExDeviceLinkage
        /// <summary>
        /// Deletes the ex device linkage.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteExDeviceLinkageRemoteHandler(Collection<int> idList);

        /// <summary>
        /// Deletes the ex device linkage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteExDeviceLinkageRemoteHandler DeleteExDeviceLinkageRemote;

        /// <summary>
        /// Deletes the ex device linkage.
        /// </summary>
        public void DeleteExDeviceLinkage(Collection<int> idList)
        {
            this.DeleteExDeviceLinkageRemote(idList);
        }
        #endregion

        #region DeleteExDeviceLinkageFromEquipment
        /// <summary>
        /// Deletes the ex device linkage from equipment.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteExDeviceLinkageFromEquipmentRemoteHandler();

        /// <summary>
        /// Deletes the ex device linkage from equipment.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteExDeviceLinkageFromEquipmentRemoteHandler DeleteExDeviceLinkageFromEquipmentRemote;

        /// <summary>
        /// Deletes the ex device linkage from equipment.
        /// </summary>
        public void DeleteExDeviceLinkageFromEquipment()
        {
            this.DeleteExDeviceLinkageFromEquipmentRemote();
        }
        #endregion

        #region DeleteExDeviceLinkageFromCategoryID
        /// <summary>
        /// Deletes the ex device linkage from category ID.（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteExDeviceLinkageFromCategoryIDRemoteHandler(Collection<int> idList);

        /// <summary>
        /// Deletes the ex device linkage from category ID.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteExDeviceLinkageFromCategoryIDRemoteHandler DeleteExDeviceLinkageFromCategoryIDRemote;

        /// <summary>
        /// Deletes the ex device linkage from category ID.
        /// </summary>
        public void DeleteExDeviceLinkageFromCategoryID(Collection<int> idList)
        {
            this.DeleteExDeviceLinkageFromCategoryIDRemote(idList);
        }
        #endregion

        #region GetExtractionAudioInfo
        /// <summary>
        /// Gets the extraction audio info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExtractionAudioInfoRemoteHandler(ref Dictionary<int, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.ExtractionAudioModel>> exAudioInfo);

        /// <summary>
        /// Gets the extraction audio info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExtractionAudioInfoRemoteHandler GetExtractionAudioInfoRemote;

        /// <summary>
        /// Gets the extraction audio info.
        /// </summary>
        public int GetExtractionAudioInfo(ref Dictionary<int, Dictionary<int, Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.ExtractionAudioModel>> exAudioInfo)
        {
            return this.GetExtractionAudioInfoRemote(ref exAudioInfo);
        }
        #endregion

        #region DeleteExtractionAudioInfo
        /// <summary>
        /// Deletes the extraction audio info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int DeleteExtractionAudioInfoRemoteHandler(Collection<GroupSettingModel> groupSettingModel);

        /// <summary>
        /// Deletes the extraction audio info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteExtractionAudioInfoRemoteHandler DeleteExtractionAudioInfoRemote;

        /// <summary>
        /// Deletes the extraction audio info.
        /// </summary>
        public int DeleteExtractionAudioInfo(Collection<GroupSettingModel> groupSettingModel)
        {
            return this.DeleteExtractionAudioInfoRemote(groupSettingModel);
        }
        #endregion

        #region CheckExtractionAudioInfo
        /// <summary>
        /// Checks the extraction audio info.（ASDBサービス側の処理）
        /// </summary>
        public delegate int CheckExtractionAudioInfoRemoteHandler(int grpSeqId, Collection<GroupSettingModel> groupSettingModel);

        /// <summary>
        /// Checks the extraction audio info.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event CheckExtractionAudioInfoRemoteHandler CheckExtractionAudioInfoRemote;

        /// <summary>
        /// Checks the extraction audio info.
        /// </summary>
        public int CheckExtractionAudioInfo(int grpSeqId, Collection<GroupSettingModel> groupSettingModel)
        {
            return this.CheckExtractionAudioInfoRemote(grpSeqId, groupSettingModel);
        }
        #endregion

        #region GetGroupSetting
        /// <summary>
        /// Gets the group setting.（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetGroupSettingRemoteHandler(ref Collection<GroupSettingModel> groupData);

        /// <summary>
        /// Gets the group setting.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetGroupSettingRemoteHandler GetGroupSettingRemote;

        /// <summary>
        /// Gets the group setting.
        /// </summary>
        public int GetGroupSetting(ref Collection<GroupSettingModel> groupData)
        {
            return this.GetGroupSettingRemote(ref groupData);
        }
        #endregion

        #region AddGroupSetting
        /// <summary>
        /// Adds the group setting.（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddGroupSettingRemoteHandler(GroupSettingModel groupData);

        /// <summary>
        /// Adds the group setting.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddGroupSettingRemoteHandler AddGroupSettingRemote;

        /// <summary>
        /// Adds the group setting.
        /// </summary>
        public int AddGroupSetting(GroupSettingModel groupData)
        {
            return this.AddGroupSettingRemote(groupData);
        }
        #endregion

        #region ConfirmSequenceUsage
        /// <summary>
        /// Confirms the sequence usage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmSequenceUsageRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// Confirms the sequence usage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmSequenceUsageRemoteHandler ConfirmSequenceUsageRemote;

        /// <summary>
        /// Confirms the sequence usage.
        /// </summary>
        public int ConfirmSequenceUsage(Collection<int> cameraGroupSeq)
        {
            return this.ConfirmSequenceUsageRemote(cameraGroupSeq);
        }
        #endregion

        #region UpdateGroupSetting
        /// <summary>
        /// Updates the group setting.（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateGroupSettingRemoteHandler(GroupSettingModel groupData);

        /// <summary>
        /// Updates the group setting.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateGroupSettingRemoteHandler UpdateGroupSettingRemote;

        /// <summary>
        /// Updates the group setting.
        /// </summary>
        public int UpdateGroupSetting(GroupSettingModel groupData)
        {
            return this.UpdateGroupSettingRemote(groupData);
        }
        #endregion

        #region ConfirmUserUsage
        /// <summary>
        /// Confirms the user usage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmUserUsageRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// Confirms the user usage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmUserUsageRemoteHandler ConfirmUserUsageRemote;

        /// <summary>
        /// Confirms the user usage.
        /// </summary>
        public int ConfirmUserUsage(Collection<int> cameraGroupSeq)
        {
            return this.ConfirmUserUsageRemote(cameraGroupSeq);
        }
        #endregion

        #region ConfirmSystemSettingUsage
        /// <summary>
        /// Confirms the system setting usage.（ASDBサービス側の処理）
        /// </summary>
        public delegate int ConfirmSystemSettingUsageRemoteHandler(Collection<int> cameraGroupSeq);

        /// <summary>
        /// Confirms the system setting usage.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event ConfirmSystemSettingUsageRemoteHandler ConfirmSystemSettingUsageRemote;

        /// <summary>
        /// Confirms the system setting usage.
        /// </summary>
        public int ConfirmSystemSettingUsage(Collection<int> cameraGroupSeq)
        {
            return this.ConfirmSystemSettingUsageRemote(cameraGroupSeq);
        }
        #endregion
    }
}
