/*
 * Relays equipment registration, external numbering, display-text and download-setting requests to
 * handlers attached to its public events. Each public method invokes one event and passes its
 * parameters through. The caller gets results back in two ways: the int return value, and ref
 * parameters that a handler may overwrite. Most methods hand back the handler's int result
 * directly, and the void ones report only through ref arguments. None of the methods checks for a
 * null event, so the matching handler has to be attached to an event before its method is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.EquipmentRegistration の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region UpdateControllerCamera
        /// <summary>
        /// UpdateControllerCamera（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateControllerCameraRemoteHandler(Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel);

        /// <summary>
        /// UpdateControllerCamera（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateControllerCameraRemoteHandler UpdateControllerCameraRemote;

        /// <summary>
        /// UpdateControllerCamera
        /// </summary>
        public int UpdateControllerCamera(Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel)
        {
            // Invoking the event runs every attached handler in subscription order. Because the
            // delegate returns int, the value returned here comes from the last handler, and the
            // results of earlier handlers are discarded.
            return this.UpdateControllerCameraRemote(colControllerCameraSettingModel);
        }
        #endregion

        #region GetExternalGroup
        /// <summary>
        /// GetExternalGroup（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalGroupRemoteHandler(ref Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel);

        /// <summary>
        /// GetExternalGroup（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalGroupRemoteHandler GetExternalGroupRemote;

        /// <summary>
        /// GetExternalGroup
        /// </summary>
        public int GetExternalGroup(ref Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel)
        {
            // The collection is passed by ref, so the handler can assign a new collection and the
            // caller's variable then points to it. With several handlers attached, each one
            // receives whatever collection the previous handler left in the parameter.
            return this.GetExternalGroupRemote(ref colExternalGroupSettingModel);
        }
        #endregion

        #region GetExternalSequence
        /// <summary>
        /// GetExternalSequence（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalSequenceRemoteHandler(ref Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel);

        /// <summary>
        /// GetExternalSequence（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalSequenceRemoteHandler GetExternalSequenceRemote;

        /// <summary>
        /// GetExternalSequence
        /// </summary>
        public int GetExternalSequence(ref Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel)
        {
            // Follows the same read pattern as GetExternalGroup. After the call, the caller must
            // read the filled or replaced collection from the variable it passed, in addition to
            // checking the int result.
            return this.GetExternalSequenceRemote(ref colExternalSequenceSettingModel);
        }
        #endregion

        #region GetExternalCamera
        /// <summary>
        /// GetExternalCamera（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetExternalCameraRemoteHandler(ref Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel);

        /// <summary>
        /// GetExternalCamera（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetExternalCameraRemoteHandler GetExternalCameraRemote;

        /// <summary>
        /// GetExternalCamera
        /// </summary>
        public int GetExternalCamera(ref Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel)
        {
            // The collection is passed by ref, as in the other two external getters. A handler can
            // replace the caller's collection outright or fill the existing one, and the caller
            // sees either outcome through its own variable.
            return this.GetExternalCameraRemote(ref colExternalCameraSettingModel);
        }
        #endregion

        #region SetExternalGroup
        /// <summary>
        /// SetExternalGroup（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExternalGroupRemoteHandler(Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel);

        /// <summary>
        /// SetExternalGroup（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExternalGroupRemoteHandler SetExternalGroupRemote;

        /// <summary>
        /// SetExternalGroup
        /// </summary>
        public int SetExternalGroup(Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel)
        {
            // The collection is not passed by ref, so the handler cannot swap the caller's
            // collection for another one. It can only read the instance passed in or change its
            // items, and the caller still holds that same instance.
            return this.SetExternalGroupRemote(colExternalGroupSettingModel);
        }
        #endregion

        #region SetExternalSequence
        /// <summary>
        /// SetExternalSequence（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExternalSequenceRemoteHandler(Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel);

        /// <summary>
        /// SetExternalSequence（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExternalSequenceRemoteHandler SetExternalSequenceRemote;

        /// <summary>
        /// SetExternalSequence
        /// </summary>
        public int SetExternalSequence(Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel)
        {
            // Raises SetExternalSequenceRemote with the caller's collection unchanged. The int
            // result is passed straight back to the caller, with no interpretation at this level.
            return this.SetExternalSequenceRemote(colExternalSequenceSettingModel);
        }
        #endregion

        #region SetExternalCamera
        /// <summary>
        /// SetExternalCamera（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetExternalCameraRemoteHandler(Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel);

        /// <summary>
        /// SetExternalCamera（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetExternalCameraRemoteHandler SetExternalCameraRemote;

        /// <summary>
        /// SetExternalCamera
        /// </summary>
        public int SetExternalCamera(Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel)
        {
            // Raises SetExternalCameraRemote, which is a separate event from
            // SetExternalGroupRemote and SetExternalSequenceRemote. Each of the three setters
            // needs its own subscriber.
            return this.SetExternalCameraRemote(colExternalCameraSettingModel);
        }
        #endregion

        #region GetDispTextSetting
        /// <summary>
        /// GetDispTextSetting（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetDispTextSettingRemoteHandler(ref DispTextSettingModel dispTextSettingModel);

        /// <summary>
        /// GetDispTextSetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetDispTextSettingRemoteHandler GetDispTextSettingRemote;

        /// <summary>
        /// GetDispTextSetting
        /// </summary>
        public int GetDispTextSetting(ref DispTextSettingModel dispTextSettingModel)
        {
            // The model is passed by ref, so after the call the caller's variable holds whatever
            // model the handler left in it. That may be a different instance from the one that was
            // passed in.
            return this.GetDispTextSettingRemote(ref dispTextSettingModel);
        }
        #endregion

        #region GetPcMorDispTextSetting
        /// <summary>
        /// GetPcMorDispTextSetting（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetPcMorDispTextSettingRemoteHandler(ref DispTextSettingModel dispTextSettingModel);

        /// <summary>
        /// GetPcMorDispTextSetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPcMorDispTextSettingRemoteHandler GetPcMorDispTextSettingRemote;

        /// <summary>
        /// GetPcMorDispTextSetting
        /// </summary>
        public int GetPcMorDispTextSetting(ref DispTextSettingModel dispTextSettingModel)
        {
            // This call goes to its own event, separate from GetDispTextSettingRemote, even though
            // both take the same DispTextSettingModel parameter type. Attaching a handler to one
            // event does not serve calls to the other.
            return this.GetPcMorDispTextSettingRemote(ref dispTextSettingModel);
        }
        #endregion

        #region UpdateDispTextSetting
        /// <summary>
        /// UpdateDispTextSetting（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateDispTextSettingRemoteHandler(DispTextSettingModel dispTextSettingModel);

        /// <summary>
        /// UpdateDispTextSetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateDispTextSettingRemoteHandler UpdateDispTextSettingRemote;

        /// <summary>
        /// UpdateDispTextSetting
        /// </summary>
        public int UpdateDispTextSetting(DispTextSettingModel dispTextSettingModel)
        {
            // The model is passed by value. The handler can therefore change the object's
            // contents, but it cannot replace the caller's reference to it.
            return this.UpdateDispTextSettingRemote(dispTextSettingModel);
        }
        #endregion

        #region UpdatePcMorDispTextSetting
        /// <summary>
        /// UpdatePcMorDispTextSetting（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdatePcMorDispTextSettingRemoteHandler(DispTextSettingModel dispTextSettingModel);

        /// <summary>
        /// UpdatePcMorDispTextSetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdatePcMorDispTextSettingRemoteHandler UpdatePcMorDispTextSettingRemote;

        /// <summary>
        /// UpdatePcMorDispTextSetting
        /// </summary>
        public int UpdatePcMorDispTextSetting(DispTextSettingModel dispTextSettingModel)
        {
            // This call raises UpdatePcMorDispTextSettingRemote, not UpdateDispTextSettingRemote.
            // Updates made through this method reach only the handler subscribed to this event.
            return this.UpdatePcMorDispTextSettingRemote(dispTextSettingModel);
        }
        #endregion

        #region GetDownLoadSetting
        /// <summary>
        /// GetDownLoadSetting（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetDownLoadSettingRemoteHandler(ref DownLoadSettingModel downLoadSettingModel);

        /// <summary>
        /// GetDownLoadSetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetDownLoadSettingRemoteHandler GetDownLoadSettingRemote;

        /// <summary>
        /// GetDownLoadSetting
        /// </summary>
        public void GetDownLoadSetting(ref DownLoadSettingModel downLoadSettingModel)
        {
            // The delegate returns void, so the only result the caller receives is the model
            // written back through the ref parameter. No status value is returned.
            this.GetDownLoadSettingRemote(ref downLoadSettingModel);
        }
        #endregion

        #region UpdateDownLoadSetting
        /// <summary>
        /// UpdateDownLoadSetting（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateDownLoadSettingRemoteHandler(DownLoadSettingModel downLoadSettingModel);

        /// <summary>
        /// UpdateDownLoadSetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateDownLoadSettingRemoteHandler UpdateDownLoadSettingRemote;

        /// <summary>
        /// UpdateDownLoadSetting
        /// </summary>
        public void UpdateDownLoadSetting(DownLoadSettingModel downLoadSettingModel)
        {
            // Nothing is returned, so this method gives the caller no result value for the update.
            // A failure reaches the caller only as an exception thrown from the handler.
            this.UpdateDownLoadSettingRemote(downLoadSettingModel);
        }
        #endregion

        #region GetEquipmentAccessLevelInfoList
        /// <summary>
        /// GetEquipmentAccessLevelInfoList（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetEquipmentAccessLevelInfoListRemoteHandler(ref SortedList<int, AccessLevelInfo> accessLevels);

        /// <summary>
        /// GetEquipmentAccessLevelInfoList（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentAccessLevelInfoListRemoteHandler GetEquipmentAccessLevelInfoListRemote;

        /// <summary>
        /// GetEquipmentAccessLevelInfoList
        /// </summary>
        public void GetEquipmentAccessLevelInfoList(ref SortedList<int, AccessLevelInfo> accessLevels)
        {
            // The list is passed by ref and may be replaced by the handler. A SortedList keeps its
            // entries in ascending order of their int keys, whichever instance ends up in the
            // caller's variable.
            this.GetEquipmentAccessLevelInfoListRemote(ref accessLevels);
        }
        #endregion

        #region GetEquipmentInfoList
        /// <summary>
        /// GetEquipmentInfoList（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetEquipmentInfoListRemoteHandler(short equipmentType, ref Collection<EquipmentModel> equipments);

        /// <summary>
        /// GetEquipmentInfoList（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentInfoListRemoteHandler GetEquipmentInfoListRemote;

        /// <summary>
        /// GetEquipmentInfoList
        /// </summary>
        public int GetEquipmentInfoList(short equipmentType, ref Collection<EquipmentModel> equipments)
        {
            // The equipmentType value is passed to the handler unchanged. This overload and the
            // one-argument overload below raise different events, so each overload needs its own
            // subscriber.
            return this.GetEquipmentInfoListRemote(equipmentType, ref equipments);
        }
        #endregion

        #region GetEquipmentInfoList
        /// <summary>
        /// GetEquipmentInfoList（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetEquipmentInfoList2RemoteHandler(ref Collection<EquipmentModel> equipments);

        /// <summary>
        /// GetEquipmentInfoList（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentInfoList2RemoteHandler GetEquipmentInfoList2Remote;

        /// <summary>
        /// GetEquipmentInfoList
        /// </summary>
        public int GetEquipmentInfoList(ref Collection<EquipmentModel> equipments)
        {
            // This overload raises GetEquipmentInfoList2Remote, not GetEquipmentInfoListRemote.
            // The C# compiler chooses between the overloads by their argument lists, so a call
            // made without equipmentType arrives here.
            return this.GetEquipmentInfoList2Remote(ref equipments);
        }
        #endregion

        #region GetEquipmentInfoAllList
        /// <summary>
        /// GetEquipmentInfoAllList（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetEquipmentInfoAllListRemoteHandler(ref Collection<EquipmentModel> equipmentsData);

        /// <summary>
        /// GetEquipmentInfoAllList（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetEquipmentInfoAllListRemoteHandler GetEquipmentInfoAllListRemote;

        /// <summary>
        /// GetEquipmentInfoAllList
        /// </summary>
        public int GetEquipmentInfoAllList(ref Collection<EquipmentModel> equipmentsData)
        {
            // Raises GetEquipmentInfoAllListRemote, whose handler fills or replaces the collection
            // through ref. This event is kept separate from the one behind
            // GetOffLineEquipmentInfoAllList.
            return this.GetEquipmentInfoAllListRemote(ref equipmentsData);
        }
        #endregion

        #region GetOffLineEquipmentInfoAllList
        /// <summary>
        /// GetOffLineEquipmentInfoAllList（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetOffLineEquipmentInfoAllListRemoteHandler(ref Collection<EquipmentModel> equipmentsData);

        /// <summary>
        /// GetOffLineEquipmentInfoAllList（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetOffLineEquipmentInfoAllListRemoteHandler GetOffLineEquipmentInfoAllListRemote;

        /// <summary>
        /// GetOffLineEquipmentInfoAllList
        /// </summary>
        public int GetOffLineEquipmentInfoAllList(ref Collection<EquipmentModel> equipmentsData)
        {
            // Takes the same parameter shape as GetEquipmentInfoAllList but raises a different
            // event. A handler attached to GetEquipmentInfoAllListRemote never answers calls made
            // through this method.
            return this.GetOffLineEquipmentInfoAllListRemote(ref equipmentsData);
        }
        #endregion

        #region GetFMServerCameraInfo
        /// <summary>
        /// GetFMServerCameraInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetFMServerCameraInfoRemoteHandler(ref EquipmentModel eqModel, ref Equipments.ServerNodeInfoData svrInfo);

        /// <summary>
        /// GetFMServerCameraInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetFMServerCameraInfoRemoteHandler GetFMServerCameraInfoRemote;

        /// <summary>
        /// GetFMServerCameraInfo
        /// </summary>
        public int GetFMServerCameraInfo(ref EquipmentModel eqModel, ref Equipments.ServerNodeInfoData svrInfo)
        {
            // Both arguments are passed by ref, so one handler call can hand back a new
            // EquipmentModel and a new ServerNodeInfoData at once. The int result is returned
            // alongside them.
            return this.GetFMServerCameraInfoRemote(ref eqModel, ref svrInfo);
        }
        #endregion

        #region GetPOSInfo
        /// <summary>
        /// GetPOSInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetPOSInfoRemoteHandler(int eqID, ref Dictionary<int, POSLinkageCameraModel> posLinkCamList);

        /// <summary>
        /// GetPOSInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetPOSInfoRemoteHandler GetPOSInfoRemote;

        /// <summary>
        /// GetPOSInfo
        /// </summary>
        public int GetPOSInfo(int eqID, ref Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            // eqID is passed by value and the dictionary by ref. The handler can therefore return
            // a newly built Dictionary keyed by int, which replaces the one the caller passed.
            return this.GetPOSInfoRemote(eqID, ref posLinkCamList);
        }
        #endregion

        #region AddEquipmentInfo
        /// <summary>
        /// AddEquipmentInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddEquipmentInfoRemoteHandler(ref EquipmentModel newEquipment);

        /// <summary>
        /// AddEquipmentInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddEquipmentInfoRemoteHandler AddEquipmentInfoRemote;

        /// <summary>
        /// AddEquipmentInfo
        /// </summary>
        public int AddEquipmentInfo(ref EquipmentModel newEquipment)
        {
            // newEquipment is passed by ref, so after the call the caller's variable may point to
            // a different EquipmentModel. The caller should read the model from that variable, not
            // from a reference it saved before the call.
            return this.AddEquipmentInfoRemote(ref newEquipment);
        }
        #endregion

        #region AddOffLineEquipmentInfo
        /// <summary>
        /// AddOffLineEquipmentInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddOffLineEquipmentInfoRemoteHandler(ref EquipmentModel newEquipment, ScheduleDataModel sch, TimeSyncSettingDataModel timeSync, Dictionary<int, AdvancedSettingDataModel> advDic);

        /// <summary>
        /// AddOffLineEquipmentInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddOffLineEquipmentInfoRemoteHandler AddOffLineEquipmentInfoRemote;

        /// <summary>
        /// AddOffLineEquipmentInfo
        /// </summary>
        public int AddOffLineEquipmentInfo(ref EquipmentModel newEquipment, ScheduleDataModel sch, TimeSyncSettingDataModel timeSync, Dictionary<int, AdvancedSettingDataModel> advDic)
        {
            // Only newEquipment is passed by ref. sch, timeSync and advDic are passed by value, so
            // if the handler reassigns them the caller does not see it, although the caller does
            // see changes made to the objects themselves.
            return this.AddOffLineEquipmentInfoRemote(ref newEquipment, sch, timeSync, advDic);
        }
        #endregion

        #region AddIndependentEquipmentInfo
        /// <summary>
        /// AddIndependentEquipmentInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddIndependentEquipmentInfoRemoteHandler(EquipmentModel newEquipment);

        /// <summary>
        /// AddIndependentEquipmentInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddIndependentEquipmentInfoRemoteHandler AddIndependentEquipmentInfoRemote;

        /// <summary>
        /// AddIndependentEquipmentInfo
        /// </summary>
        public int AddIndependentEquipmentInfo(EquipmentModel newEquipment)
        {
            // Unlike in AddEquipmentInfo, the model is not passed by ref here, so the caller keeps
            // the instance it passed. This overload and the three-argument overload below are
            // wired to different events.
            return this.AddIndependentEquipmentInfoRemote(newEquipment);
        }
        #endregion

        #region AddOffLineIndependentEquipmentInfo
        /// <summary>
        /// AddOffLineIndependentEquipmentInfo
        /// </summary>
        public int AddOffLineIndependentEquipmentInfo(EquipmentModel newEquipment, Dictionary<int, AdvancedSettingDataModel> advancedDic)
        {
            // 採番された装置ID・カメラIDを返さない呼び出し
            int equipmentID = 0;
            // Both IDs start at 0 and exist only inside this method. The handler may write to
            // them, but those values are lost when this method returns. A caller that needs them
            // must use the four-argument overload.
            int cameraID = 0;
            // This overload raises the same event as the four-argument overload declared below; C#
            // allows a member to be used before its declaration. The handler attached to that
            // event therefore serves both overloads.
            return this.AddOffLineIndependentEquipmentInfoRemote(newEquipment, advancedDic, ref equipmentID, ref cameraID);
        }
        #endregion

        #region AddOffLineIndependentEquipmentInfo
        /// <summary>
        /// AddOffLineIndependentEquipmentInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddOffLineIndependentEquipmentInfoRemoteHandler(EquipmentModel newEquipment, Dictionary<int, AdvancedSettingDataModel> advancedDic, ref int equipmentID, ref int cameraID);

        /// <summary>
        /// AddOffLineIndependentEquipmentInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddOffLineIndependentEquipmentInfoRemoteHandler AddOffLineIndependentEquipmentInfoRemote;

        /// <summary>
        /// AddOffLineIndependentEquipmentInfo
        /// </summary>
        public int AddOffLineIndependentEquipmentInfo(EquipmentModel newEquipment, Dictionary<int, AdvancedSettingDataModel> advancedDic, ref int equipmentID, ref int cameraID)
        {
            // The handler receives equipmentID and cameraID with the values the caller passed and
            // can overwrite them. After the call, the caller's variables hold whatever the handler
            // wrote, and the int result is returned separately.
            return this.AddOffLineIndependentEquipmentInfoRemote(newEquipment, advancedDic, ref equipmentID, ref cameraID);
        }
        #endregion

        #region AddIndependentEquipmentInfo
        /// <summary>
        /// AddIndependentEquipmentInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddIndependentEquipmentInfo2RemoteHandler(EquipmentModel newEquipment, ref int equipmentId, ref int cameraId);

        /// <summary>
        /// AddIndependentEquipmentInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddIndependentEquipmentInfo2RemoteHandler AddIndependentEquipmentInfo2Remote;

        /// <summary>
        /// AddIndependentEquipmentInfo
        /// </summary>
        public int AddIndependentEquipmentInfo(EquipmentModel newEquipment, ref int equipmentId, ref int cameraId)
        {
            // Raises AddIndependentEquipmentInfo2Remote. The compiler selects this overload when
            // the two ref ints are supplied, and the caller reads both values back from its own
            // variables after the call.
            return this.AddIndependentEquipmentInfo2Remote(newEquipment, ref equipmentId, ref cameraId);
        }
        #endregion

        #region AddFMServerInfo
        /// <summary>
        /// AddFMServerInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddFMServerInfoRemoteHandler(EquipmentModel newEquipment, ServerNodeInfoData svrInfo);

        /// <summary>
        /// AddFMServerInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddFMServerInfoRemoteHandler AddFMServerInfoRemote;

        /// <summary>
        /// AddFMServerInfo
        /// </summary>
        public int AddFMServerInfo(EquipmentModel newEquipment, ServerNodeInfoData svrInfo)
        {
            // newEquipment and svrInfo are passed by value, so if the handler reassigns either
            // parameter, the caller does not see it. The int returned by the last attached handler
            // is the only result this method reports.
            return this.AddFMServerInfoRemote(newEquipment, svrInfo);
        }
        #endregion

        #region AddPOSInfo
        /// <summary>
        /// AddPOSInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int AddPOSInfoRemoteHandler(EquipmentModel newEquipment, Dictionary<int, POSLinkageCameraModel> posLinkCamList);

        /// <summary>
        /// AddPOSInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddPOSInfoRemoteHandler AddPOSInfoRemote;

        /// <summary>
        /// AddPOSInfo
        /// </summary>
        public int AddPOSInfo(EquipmentModel newEquipment, Dictionary<int, POSLinkageCameraModel> posLinkCamList)
        {
            // The dictionary is passed by value here, unlike in GetPOSInfo where it goes by ref.
            // The handler cannot hand a different dictionary back to the caller.
            return this.AddPOSInfoRemote(newEquipment, posLinkCamList);
        }
        #endregion

        #region UpdateEquipmentInfo
        /// <summary>
        /// UpdateEquipmentInfo（ASDBサービス側の処理）
        /// </summary>
        public delegate int UpdateEquipmentInfoRemoteHandler(ref EquipmentModel equipment);

        /// <summary>
        /// UpdateEquipmentInfo（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateEquipmentInfoRemoteHandler UpdateEquipmentInfoRemote;

        /// <summary>
        /// UpdateEquipmentInfo
        /// </summary>
        public int UpdateEquipmentInfo(ref EquipmentModel equipment)
        {
            // The handler may replace the caller's EquipmentModel through ref. After the update,
            // the caller should read the model from the variable it passed rather than from an
            // earlier reference.
            return this.UpdateEquipmentInfoRemote(ref equipment);
        }
        #endregion
    }
}
