using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBサービスのリモートオブジェクト（ASDBRemoteObjectWrapper.HddAndEnterpriseMode の呼び出し先）
    /// </summary>
    public partial class ASDBRemoteObject
    {
        #region GetControllerCustomizeKeySetting
        /// <summary>
        /// Get ControllerCustomizeKeySetting（ASDBサービス側の処理）
        /// </summary>
        public delegate int GetControllerCustomizeKeySettingRemoteHandler(ref List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel);

        /// <summary>
        /// Get ControllerCustomizeKeySetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetControllerCustomizeKeySettingRemoteHandler GetControllerCustomizeKeySettingRemote;

        /// <summary>
        /// Get ControllerCustomizeKeySetting
        /// </summary>
        public int GetControllerCustomizeKeySetting(ref List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            return this.GetControllerCustomizeKeySettingRemote(ref controllerCustomizeKeySettingModel);
        }
        #endregion

        #region SetControllerCustomizeKeySetting
        /// <summary>
        /// Set ControllerCustomizeKeySetting（ASDBサービス側の処理）
        /// </summary>
        public delegate int SetControllerCustomizeKeySettingRemoteHandler(List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel);

        /// <summary>
        /// Set ControllerCustomizeKeySetting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetControllerCustomizeKeySettingRemoteHandler SetControllerCustomizeKeySettingRemote;

        /// <summary>
        /// Set ControllerCustomizeKeySetting
        /// </summary>
        public int SetControllerCustomizeKeySetting(List<ControllerCustomizeKeySettingModel> controllerCustomizeKeySettingModel)
        {
            return this.SetControllerCustomizeKeySettingRemote(controllerCustomizeKeySettingModel);
        }
        #endregion

        #region GetHDDGetInfoSetting
        /// <summary>
        /// Get HDD Get Info Setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetHDDGetInfoSettingRemoteHandler(out HDDGetInfoSettingModel hddGetInfoSettingModel);

        /// <summary>
        /// Get HDD Get Info Setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHDDGetInfoSettingRemoteHandler GetHDDGetInfoSettingRemote;

        /// <summary>
        /// Get HDD Get Info Setting
        /// </summary>
        public void GetHDDGetInfoSetting(out HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            this.GetHDDGetInfoSettingRemote(out hddGetInfoSettingModel);
        }
        #endregion

        #region UpdateHDDGetInfoSetting
        /// <summary>
        /// Update HDD Get Info Setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void UpdateHDDGetInfoSettingRemoteHandler(HDDGetInfoSettingModel hddGetInfoSettingModel);

        /// <summary>
        /// Update HDD Get Info Setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event UpdateHDDGetInfoSettingRemoteHandler UpdateHDDGetInfoSettingRemote;

        /// <summary>
        /// Update HDD Get Info Setting
        /// </summary>
        public void UpdateHDDGetInfoSetting(HDDGetInfoSettingModel hddGetInfoSettingModel)
        {
            this.UpdateHDDGetInfoSettingRemote(hddGetInfoSettingModel);
        }
        #endregion

        #region SetHDDThresholdMessageSetting
        /// <summary>
        /// Set HDD Threshold Message Setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void SetHDDThresholdMessageSettingRemoteHandler(List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList);

        /// <summary>
        /// Set HDD Threshold Message Setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetHDDThresholdMessageSettingRemoteHandler SetHDDThresholdMessageSettingRemote;

        /// <summary>
        /// Set HDD Threshold Message Setting
        /// </summary>
        public void SetHDDThresholdMessageSetting(List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            this.SetHDDThresholdMessageSettingRemote(hddThresholdMsgSettingModelList);
        }
        #endregion

        #region GetHDDThresholdMessageSetting
        /// <summary>
        /// Get HDD Threshold Message Setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetHDDThresholdMessageSettingRemoteHandler(out List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList);

        /// <summary>
        /// Get HDD Threshold Message Setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHDDThresholdMessageSettingRemoteHandler GetHDDThresholdMessageSettingRemote;

        /// <summary>
        /// Get HDD Threshold Message Setting
        /// </summary>
        public void GetHDDThresholdMessageSetting(out List<HDDThresholdMessageSettingModel> hddThresholdMsgSettingModelList)
        {
            this.GetHDDThresholdMessageSettingRemote(out hddThresholdMsgSettingModelList);
        }
        #endregion

        #region SetHDDAdvancedSetting
        /// <summary>
        /// Set HDD Advanced Setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void SetHDDAdvancedSettingRemoteHandler(List<HDDAdvancedSettingModel> hddAdvancedSettingModelList);

        /// <summary>
        /// Set HDD Advanced Setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event SetHDDAdvancedSettingRemoteHandler SetHDDAdvancedSettingRemote;

        /// <summary>
        /// Set HDD Advanced Setting
        /// </summary>
        public void SetHDDAdvancedSetting(List<HDDAdvancedSettingModel> hddAdvancedSettingModelList)
        {
            this.SetHDDAdvancedSettingRemote(hddAdvancedSettingModelList);
        }
        #endregion

        #region GetHDDAdvancedSetting
        /// <summary>
        /// Get HDD Advanced Setting（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetHDDAdvancedSettingRemoteHandler(out Dictionary<string, List<HDDAdvancedSettingModel>> hddAdvancedSettingModelList);

        /// <summary>
        /// Get HDD Advanced Setting（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHDDAdvancedSettingRemoteHandler GetHDDAdvancedSettingRemote;

        /// <summary>
        /// Get HDD Advanced Setting
        /// </summary>
        public void GetHDDAdvancedSetting(out Dictionary<string, List<HDDAdvancedSettingModel>> hddAdvancedSettingModelList)
        {
            this.GetHDDAdvancedSettingRemote(out hddAdvancedSettingModelList);
        }
        #endregion

        #region DeleteNotInXmlHDDAvdancedSetting
        /// <summary>
        /// Delete HDD Advaced Setting which not exist in XML（ASDBサービス側の処理）
        /// </summary>
        public delegate void DeleteNotInXmlHDDAvdancedSettingRemoteHandler(Dictionary<string, List<int>> xmlHDDModelHasIDListDic);

        /// <summary>
        /// Delete HDD Advaced Setting which not exist in XML（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DeleteNotInXmlHDDAvdancedSettingRemoteHandler DeleteNotInXmlHDDAvdancedSettingRemote;

        /// <summary>
        /// Delete HDD Advaced Setting which not exist in XML
        /// </summary>
        public void DeleteNotInXmlHDDAvdancedSetting(Dictionary<string, List<int>> xmlHDDModelHasIDListDic)
        {
            this.DeleteNotInXmlHDDAvdancedSettingRemote(xmlHDDModelHasIDListDic);
        }
        #endregion

        #region GetHDDSmartInfoMatchesTheSearchConditions
        /// <summary>
        /// Get HDD SmartInfo that meets the search conditions.（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetHDDSmartInfoMatchesTheSearchConditionsRemoteHandler(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate, out List<HDDSmartInfoDataModel> hddSmartInfoDataList);

        /// <summary>
        /// Get HDD SmartInfo that meets the search conditions.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHDDSmartInfoMatchesTheSearchConditionsRemoteHandler GetHDDSmartInfoMatchesTheSearchConditionsRemote;

        /// <summary>
        /// Get HDD SmartInfo that meets the search conditions.
        /// </summary>
        public void GetHDDSmartInfoMatchesTheSearchConditions(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate, out List<HDDSmartInfoDataModel> hddSmartInfoDataList)
        {
            this.GetHDDSmartInfoMatchesTheSearchConditionsRemote(equipmentIDList, targetHDD, startDate, endDate, out hddSmartInfoDataList);
        }
        #endregion

        #region GetHDDRecordingInfoMatchesTheSearchConditions
        /// <summary>
        /// Get HDD RecordingInfo that meets the search conditions.（ASDBサービス側の処理）
        /// </summary>
        public delegate void GetHDDRecordingInfoMatchesTheSearchConditionsRemoteHandler(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate, out List<HDDRecordingInfoDataModel> hddRecordingInfoDataList);

        /// <summary>
        /// Get HDD RecordingInfo that meets the search conditions.（ASDBサービス側で購読するイベント）
        /// </summary>
        public event GetHDDRecordingInfoMatchesTheSearchConditionsRemoteHandler GetHDDRecordingInfoMatchesTheSearchConditionsRemote;

        /// <summary>
        /// Get HDD RecordingInfo that meets the search conditions.
        /// </summary>
        public void GetHDDRecordingInfoMatchesTheSearchConditions(List<int> equipmentIDList, int targetHDD, DateTime? startDate, DateTime? endDate, out List<HDDRecordingInfoDataModel> hddRecordingInfoDataList)
        {
            this.GetHDDRecordingInfoMatchesTheSearchConditionsRemote(equipmentIDList, targetHDD, startDate, endDate, out hddRecordingInfoDataList);
        }
        #endregion

        #region LoadEnterpriseModeSiteList
        /// <summary>
        /// Load Enterprise Mode Site List（ASDBサービス側の処理）
        /// </summary>
        public delegate void LoadEnterpriseModeSiteListRemoteHandler();

        /// <summary>
        /// Load Enterprise Mode Site List（ASDBサービス側で購読するイベント）
        /// </summary>
        public event LoadEnterpriseModeSiteListRemoteHandler LoadEnterpriseModeSiteListRemote;

        /// <summary>
        /// Load Enterprise Mode Site List
        /// </summary>
        public void LoadEnterpriseModeSiteList()
        {
            this.LoadEnterpriseModeSiteListRemote();
        }
        #endregion

        #region AddEnterpriseModeSiteList
        /// <summary>
        /// Add Enterprise Mode Site List（ASDBサービス側の処理）
        /// </summary>
        public delegate bool AddEnterpriseModeSiteListRemoteHandler(string url, string compatMode, string openIn);

        /// <summary>
        /// Add Enterprise Mode Site List（ASDBサービス側で購読するイベント）
        /// </summary>
        public event AddEnterpriseModeSiteListRemoteHandler AddEnterpriseModeSiteListRemote;

        /// <summary>
        /// Add Enterprise Mode Site List
        /// </summary>
        public bool AddEnterpriseModeSiteList(string url, string compatMode, string openIn)
        {
            return this.AddEnterpriseModeSiteListRemote(url, compatMode, openIn);
        }
        #endregion

        #region DelEnterpriseModeSiteList
        /// <summary>
        /// Delete Enterprise Mode Site List（ASDBサービス側の処理）
        /// </summary>
        public delegate void DelEnterpriseModeSiteListRemoteHandler(string url);

        /// <summary>
        /// Delete Enterprise Mode Site List（ASDBサービス側で購読するイベント）
        /// </summary>
        public event DelEnterpriseModeSiteListRemoteHandler DelEnterpriseModeSiteListRemote;

        /// <summary>
        /// Delete Enterprise Mode Site List
        /// </summary>
        public void DelEnterpriseModeSiteList(string url)
        {
            this.DelEnterpriseModeSiteListRemote(url);
        }
        #endregion

        #region WriteEnterpriseModeSiteList
        /// <summary>
        /// Write Enterprise Mode Site List（ASDBサービス側の処理）
        /// </summary>
        public delegate bool WriteEnterpriseModeSiteListRemoteHandler();

        /// <summary>
        /// Write Enterprise Mode Site List（ASDBサービス側で購読するイベント）
        /// </summary>
        public event WriteEnterpriseModeSiteListRemoteHandler WriteEnterpriseModeSiteListRemote;

        /// <summary>
        /// Write Enterprise Mode Site List
        /// </summary>
        public bool WriteEnterpriseModeSiteList()
        {
            return this.WriteEnterpriseModeSiteListRemote();
        }
        #endregion
    }
}
