/*
 * Converts a device catalog read from a recorder, standalone camera, encoder or network microphone
 * into the equipment model that is saved, merging it with the saved model when the edit is an
 * update. The public entry eqModelToEqCatalogInfo stores the edit type and fetch target in
 * instance fields, then picks one private builder by the catalog's hardware type. Each builder
 * copies connection fields from the search parameters and device-wide fields from the catalog,
 * then rebuilds the per-channel camera list, carrying over saved IDs, names and stream settings on
 * update. Builders also gather per-channel setting data fetched over CGI, microphone link maps and
 * PCMOR lists, and return them together in one info object. The helpers below supply default
 * camera values, model-change checks and database lookups that these builders call.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器設定EquipmentSetting
    /// </summary>
    public class EquipmentSettingDataConvert
    {
        /// <summary>
        /// 暫定対応：切り替え元の機種情報
        /// </summary>
        private SortedList<int, CameraModel> _datCameras = new SortedList<int, CameraModel>();

        /// <summary>
        /// カタログ名：その他
        /// </summary>
        private const string CATALOG_NAME_OTHER = "other";

        /// <summary>
        /// HDカタログネームリスト
        /// </summary>
        private ArrayList _hdCatalogName = new ArrayList(new string[] { "HD350", "HD350V2", "HD316AS", "HD309", "HD309AS" });

        /// <summary>
        /// HD600カタログネームリスト
        /// </summary>
        private ArrayList _hd600CatalogName = new ArrayList(new string[] { "HD600" });

        /// <summary>
        /// NWカメラ(320万画素)を含むリスト
        /// </summary>
        private ArrayList _dispCatalogNameNW96x = new ArrayList(new string[] { "DG-NW960", "WV-NW960", "WV-NW964" });

        /// <summary>
        /// SetDataリスト追加時のロックオブジェクト
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// Edit mode of the current conversion, written by eqModelToEqCatalogInfo and read by every
        /// builder and by SetCameraData's callers. Add builds every channel from catalog defaults;
        /// update starts from the saved model and keeps saved values where the device is unchanged.
        /// A builder reached without going through the entry method sees whatever mode the previous
        /// call left here.
        /// </summary>
        EquipmentCatalogSetting.EditType _EditType;

        /// <summary>
        /// Setting-fetch target handed to eqModelToEqCatalogInfo. SetCameraData copies it into a
        /// camera's GetTarget only when the camera model is registrable and, for the listed
        /// recorder families, supported by that recorder; every other case falls back to the normal
        /// target. The standalone camera and encoder builders never read it.
        /// </summary>
        int _getTarget;

        #region 共通処理

        /// <summary>
        /// 機種情報から保存用機種情報に変換
        /// </summary>
        /// <returns></returns>
        public EquipmentSettingDataInfo eqModelToEqCatalogInfo(EquipmentSettingDataModel searchParam,
            EquipmentCatalogInfo recorderCatalog, EquipmentCatalogSetting.EditType editType, 
            int getTarget, EquipmentModel dbEquipmentInfo, bool isConnectionCheckOnly,
            RecorderConnectionStatusData recorderStatus)
        {
            // The value logged here is the previous call's edit type, because the field is
            // assigned on the next line.
            APLog.PrintEx("Setting", APLog.LogLevel.Debug, "EditType = " + _EditType.ToString());
            // Both fields must be assigned before the dispatch below, because the builders read
            // _EditType and SetCameraData reads _getTarget from the instance instead of taking
            // them as arguments.
            _EditType = editType;
            _getTarget = getTarget;

            // Placeholder result. The four handled hardware types replace it with the builder's
            // own object; Decoder, FMServer, POS or any other value keeps this empty one.
            EquipmentSettingDataInfo ret = new EquipmentSettingDataInfo();

            #region カメラ処理
            // The catalog's hardware type alone chooses the builder. Every builder returns a new
            // info object holding RecorderInfo, the two microphone maps, the PCMOR map and
            // SetDataList, ready for the caller to save or compare.
            switch (recorderCatalog.EquipmentType)
            {
                case EquipmentHardwareType.Recorder:
                    // The recorder builder is the only one that receives the connection status,
                    // which it uses to limit the per-channel setting fetch to channels the
                    // recorder reports as connected.
                    ret = CreateRecoderInfo(searchParam, recorderCatalog, dbEquipmentInfo, isConnectionCheckOnly, recorderStatus);
                    break;

                case EquipmentHardwareType.Camera:
                    // A standalone camera is queried once for setting data, and that one result is
                    // shared by all of its channels.
                    ret = CreateCameraInfo(searchParam, recorderCatalog, dbEquipmentInfo, isConnectionCheckOnly);
                    break;

                case EquipmentHardwareType.Encoder:
                    // Encoders are also queried once; their channels take their names by position
                    // rather than by channel key on add or when the channel count changed.
                    ret = CreateEncoderInfo(searchParam, recorderCatalog, dbEquipmentInfo, isConnectionCheckOnly);
                    break;

                case EquipmentHardwareType.NetworkMic:
                    // The microphone builder copies the first microphone item into
                    // NetworkMicInfoItemData and fetches setting data separately for each channel.
                    ret = CreateNetWorkMicInfo(searchParam, recorderCatalog, dbEquipmentInfo, isConnectionCheckOnly);
                    break;
            }
            // A type not handled by the switch returns an empty info object carrying only the
            // equipment type.
            ret.EquipmentType = (EquipmentSettingType)recorderCatalog.EquipmentType;           

            #endregion           
            // EquipmentType is set even on the placeholder, so callers can always read the kind of
            // device from the result.
            return ret;
        }

        /// <summary>
        /// 機種情報から機器設定機種情報に変換(レコーダ)
        /// </summary>
        /// <param name="searchParam"></param>
        /// <param name="recorderCatalog"></param>
        /// <param name="dbEquipmentInfo"></param>
        /// <returns></returns>
        private EquipmentSettingDataInfo CreateRecoderInfo(EquipmentSettingDataModel searchParam,
             EquipmentCatalogInfo recorderCatalog, EquipmentModel dbEquipmentInfo, bool isConnectionCheckOnly, RecorderConnectionStatusData status)
        {
            // Recorder flow: load saved cameras, microphone links and PCMOR lists on update;
            // overwrite connection and catalog fields; rebuild CameraList per catalog channel with
            // an optional CGI fetch; flag impact for saved channels that disappeared; then link
            // microphones to cameras and adjust the linked cameras' pan-tilt type.
            APLog.PrintEx("Setting", APLog.LogLevel.Debug, "EditType = " + _EditType.ToString());

            // IsChangeEquipment and IsChangeImpactCamera start false on this object and are only
            // ever set to true, by the changed-channel checks in the loop and by the
            // removed-channel pass after it.
            EquipmentSettingDataInfo retData = new EquipmentSettingDataInfo();
            // A fresh model for add. On update this variable is replaced by the saved model, so
            // the assignments below write into the object the caller passed in.
            EquipmentModel recorderInfo = new EquipmentModel();
            // Copy of the saved cameras keyed by channel, taken so the saved values stay readable
            // after CameraList is cleared and rebuilt from the catalog.
            SortedList<int, CameraModel> datCameras = new SortedList<int, CameraModel>();
            // Saved PCMOR lists per channel, filled only on update. The loop replaces each catalog
            // channel's entry, and the map is returned as PcMORInfoList.
            SortedList<int, List<PCMORSettingModel>> pcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
            // These two maps describe the links found in the current catalog: microphone channel
            // to linked camera channel, and linked camera channel to microphone model. They are
            // filled in the microphone pass after the camera loop.
            SortedList<int, int> dicMicChannelCh = new SortedList<int, int>();
            SortedList<int, NetworkMicModel> dicChMicModel = new SortedList<int, NetworkMicModel>();
            // The same two maps as read from the database on update. They are used only to reuse
            // saved microphone IDs and to reset cameras whose microphone link was removed.
            SortedList<int, int> dbDicMicChannelCh = new SortedList<int, int>();
            SortedList<int, NetworkMicModel> dbDicChMicModel = new SortedList<int, NetworkMicModel>();

            // On update the saved equipment model is edited in place and becomes the result. Saved
            // cameras are copied into datCameras first, because CameraList is cleared further down
            // and rebuilt from the catalog.
            if (_EditType == EquipmentCatalogSetting.EditType.UpdateType)
            {
                recorderInfo = dbEquipmentInfo;
                foreach (KeyValuePair<int, CameraModel> datCamera in dbEquipmentInfo.CameraList)
                {
                    datCameras.Add(datCamera.Key, datCamera.Value);
                }
                // Must run while CameraList still holds the saved cameras, because it resolves
                // saved microphone and linked camera IDs to channels through that list.
                GetMicInfoDic(dbEquipmentInfo, out dbDicMicChannelCh, out dbDicChMicModel);
                // Also walks CameraList and queries PCMOR data by each saved camera ID, so it too
                // has to precede the clear further down.
                pcMORInfoList = GetPcMorInfoList(dbEquipmentInfo);
            }

            // Address, port, proxy flag and login ID from the search screen overwrite the saved
            // values unconditionally, unlike the password just below.
            recorderInfo.IPAddress = searchParam.IpAddress;
            recorderInfo.HttpPortNo = searchParam.HttpPort;
            recorderInfo.UseHttpFlag = searchParam.ProxyFlag;
            recorderInfo.EquipmentLoginId = searchParam.UserName;
            // A null password keeps the saved login password on update. An empty string still
            // overwrites it.
            if (searchParam.Password != null)
            {
                recorderInfo.EquipmentLoginPass = searchParam.Password;
            }

            // An empty or null name from the search falls back to the catalog display name.
            recorderInfo.EquipmentName = (String.IsNullOrEmpty(searchParam.CameraName)) ? recorderCatalog.DispCatalogName : searchParam.CameraName;
            // FTP port and internet-mode flag also come from the search parameters; the
            // internet-mode flag later forces GetTarget 1 on every channel.
            recorderInfo.FtpPortNo = searchParam.FtpPort;
            recorderInfo.UseFtpFlag = searchParam.InterNetMode;
            recorderInfo.Authentication = (HttpConnection.AuthenticationType)searchParam.Authentication;
            recorderInfo.SslFlag = searchParam.SslFlag;
            // The recorder's own auto tracking and four-stream mode are reset to 0 on every build;
            // per-camera values are handled separately in the loop.
            recorderInfo.AutoTracking = 0;
            recorderInfo.FourStreamMode = 0;
            // This runs before CatalogName is overwritten from the catalog below, so it tests the
            // catalog name previously held in the model. On update that is the saved one; on add
            // it is a fresh model.
            if (recorderInfo.CatalogName == "ASR500")
            {
                recorderInfo.TimeZone = 0;
            }
            // Catalog names, display name and hardware type now follow the device that answered,
            // so a replaced recorder model is recorded under its new name.
            recorderInfo.CatalogName = recorderCatalog.CatalogName;
            recorderInfo.DispCatalogName = recorderCatalog.DispCatalogName;
            recorderInfo.BaseCatalogName = recorderCatalog.BaseCatalogName;
            recorderInfo.EquipmentType = (int)recorderCatalog.EquipmentType;

            // Device-wide values reported by the catalog replace saved ones: MAC address,
            // summertime type, summertime switch times, time zone and firmware version.
            recorderInfo.MacAddress = recorderCatalog.MacAddress;
            recorderInfo.TimeZoneType = (Int32)recorderCatalog.SummertimeType;
            // Both arrays are read at indexes 0 to 9 below, so each must hold at least ten entries
            // or an IndexOutOfRangeException is thrown. Null entries are stored as null.
            DateTime?[] serverOnDateTimes = recorderCatalog.GetSummertimeOnDateTimes();
            DateTime?[] serverOffDateTimes = recorderCatalog.GetSummertimeOffDateTimes();
            recorderInfo.SummerOnDateTime1 = serverOnDateTimes[0];
            recorderInfo.SummerOnDateTime2 = serverOnDateTimes[1];
            recorderInfo.SummerOnDateTime3 = serverOnDateTimes[2];
            recorderInfo.SummerOnDateTime4 = serverOnDateTimes[3];
            recorderInfo.SummerOnDateTime5 = serverOnDateTimes[4];
            recorderInfo.SummerOnDateTime6 = serverOnDateTimes[5];
            recorderInfo.SummerOnDateTime7 = serverOnDateTimes[6];
            recorderInfo.SummerOnDateTime8 = serverOnDateTimes[7];
            recorderInfo.SummerOnDateTime9 = serverOnDateTimes[8];
            recorderInfo.SummerOnDateTime10 = serverOnDateTimes[9];
            recorderInfo.SummerOffDateTime1 = serverOffDateTimes[0];
            recorderInfo.SummerOffDateTime2 = serverOffDateTimes[1];
            recorderInfo.SummerOffDateTime3 = serverOffDateTimes[2];
            recorderInfo.SummerOffDateTime4 = serverOffDateTimes[3];
            recorderInfo.SummerOffDateTime5 = serverOffDateTimes[4];
            recorderInfo.SummerOffDateTime6 = serverOffDateTimes[5];
            recorderInfo.SummerOffDateTime7 = serverOffDateTimes[6];
            recorderInfo.SummerOffDateTime8 = serverOffDateTimes[7];
            recorderInfo.SummerOffDateTime9 = serverOffDateTimes[8];
            recorderInfo.SummerOffDateTime10 = serverOffDateTimes[9];
            recorderInfo.TimeZone = recorderCatalog.TimeZone;
            recorderInfo.VersionNo = recorderCatalog.Version;

            // Terminals 1 to 32 each receive the catalog's recording-camera value for that
            // terminal, the enum value being cast to int as the terminal number.
            recorderInfo.Terminal1Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal32);
            // The same 32 terminals again, this time filled from GetTerminalRecordingCameraOver64
            // into the 65_128 properties.
            recorderInfo.Terminal1Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal32);
            recorderInfo.Security = recorderCatalog.Security;

            // Without failover information from the device, failover mode defaults to Auto.
            if (recorderCatalog.FailOverInfo != null && recorderCatalog.FailOverInfo.Item != null)
            {
                // The device's reported failover status is cast straight to the stored integer.
                recorderInfo.FailoverMode = (int)recorderCatalog.FailOverInfo.Item.FailOverStatus;
            }
            else
            {
                recorderInfo.FailoverMode = (int)FailOverMode.Auto;
            }
            recorderInfo.TimeZoneArea = recorderCatalog.TimeZoneArea;

            // Live-view resolution defaults are set only when adding; updates keep the saved
            // values. The HD600 model gets 1 and 2, all others get 0.
            if (_EditType == EquipmentCatalogSetting.EditType.AddType)
            {
                // ArrayList.Contains compares with Equals, so the catalog name must match HD600
                // exactly, including case.
                if (_hd600CatalogName.Contains(recorderCatalog.CatalogName))
                {
                    recorderInfo.LiveResolutionScreen1 = 1;
                    recorderInfo.LiveResolutionScreen4 = 2;
                }
                else
                {
                    recorderInfo.LiveResolutionScreen1 = 0;
                    recorderInfo.LiveResolutionScreen4 = 0;
                }
            }

            // 設定CGI情報
            recorderInfo.CameraList.Clear();
            // Channel to fetched setting data. Keys follow the catalog loop; values may be null or
            // empty for channels that were not fetched or returned nothing.
            SortedList<int, Dictionary<String, String>> getSetDataList = new SortedList<int, Dictionary<String, String>>();

            // One camera model is built per catalog channel. On update, the saved copy in
            // datCameras decides whether the channel is treated as a new or changed device,
            // rebuilt from defaults, or as the same device, which keeps its saved settings.
            foreach (CameraCatalogInfo item in recorderCatalog.CameraCatalogInfoCollection)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Debug, "レコーダー下カメラ情報作成 Start");
                // レコーダー下の機器情報を作成
                CameraModel camera = new CameraModel();
                // Created per channel and used only for the CGI fetch near the end of this loop
                // body.
                CameraAdvancedSetting cameraAdvanceSetting = new CameraAdvancedSetting();

                // Starts empty; replaced only by a same-device update whose channel has a saved
                // PCMOR list.
                List<PCMORSettingModel> recoederPcMorInfoList = new List<PCMORSettingModel>();
                if (_EditType == EquipmentCatalogSetting.EditType.AddType)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Add");
                    // SetCameraData replaces camera with a new model holding fetch target,
                    // compression, resolution, frame rate, stream, four-stream mode and PCMOR
                    // defaults for this catalog item.
                    SetCameraData(recorderInfo, item, out camera);
                    // Only an exact empty title falls back to the channel number, so a null title
                    // stays null here; the same-device branch below tests with IsNullOrEmpty
                    // instead.
                    if (item.CameraTitle == "")
                    {
                        camera.CameraName = Convert.ToString(item.Channel);
                    }
                    else
                    {
                        camera.CameraName = item.CameraTitle;
                    }
                    // After SetCameraData, FtpPortNo is reassigned from the catalog compression
                    // type, so the value chosen by its supported-type check does not survive into
                    // the result.
                    camera.HttpPortNo = item.Port;
                    camera.FtpPortNo = (int)item.CompressType;
                    camera.Authentication = item.Authentication;
                }
                else
                {
                    // A channel absent from the saved cameras also counts as changed here. The
                    // else branch can therefore index datCameras[item.Channel] without a key
                    // check.
                    if (CheckCameraChange(item, datCameras))
                    {
                        // A changed model or a channel missing from the saved data is rebuilt
                        // exactly as on add. No saved camera ID is copied, so the camera is stored
                        // as a new one.
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update New Device");
                        // Example: a channel saved as one model and now reported as a different
                        // model takes fresh defaults from SetCameraData; the checks below may then
                        // mark the result for equipment change or impact review.
                        SetCameraData(recorderInfo, item, out camera);
                        if (item.CameraTitle == "")
                        {
                            camera.CameraName = Convert.ToString(item.Channel);
                        }
                        else
                        {
                            camera.CameraName = item.CameraTitle;
                        }
                        camera.HttpPortNo = item.Port;
                        camera.FtpPortNo = (int)item.CompressType;
                        camera.Authentication = item.Authentication;

                        //DatCamerasに存在するとき
                        if (datCameras.ContainsKey(item.Channel))
                        {
                            // PTZ or Presetがあれば、機器交換対象とする
                            if (ASDBRemoteObjectWrapper.CheckAuxOrPreset(datCameras[item.Channel].CameraId))
                            {
                                // CheckAuxOrPreset is queried with the saved camera ID, so the
                                // flag reflects what the database holds for the camera being
                                // replaced.
                                retData.IsChangeEquipment = true;
                            }

                            // カメラ情報に影響があれば影響確認対象とする
                            if (ASDBRemoteObjectWrapper.ConfirmCameraInfoUsage(datCameras[item.Channel]) != (int)EquipmentUsageStatus.NotUse)
                            {
                                // ConfirmCameraInfoUsage receives the whole saved camera model;
                                // any result other than NotUse marks the recorder for impact
                                // review.
                                retData.IsChangeImpactCamera = true;
                            }
                        }
                    }
                    else
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update Same Device");
                        // The same device keeps its saved camera ID and user-facing settings, so
                        // links to this camera in the database stay valid.
                        int cameraID = datCameras[item.Channel].CameraId;
                        camera.CameraId = cameraID;
                        // A saved name wins over the device title. The title is still kept in
                        // CameraNameGetInfo for comparison. With no saved or device title, the
                        // channel number is used, for example "3".
                        if (String.IsNullOrEmpty(datCameras[item.Channel].CameraName))
                        {
                            if (String.IsNullOrEmpty(item.CameraTitle))
                            {
                                camera.CameraName = Convert.ToString(item.Channel);
                            }
                            else
                            {
                                camera.CameraName = item.CameraTitle;
                            }
                        }
                        else
                        {
                            camera.CameraName = datCameras[item.Channel].CameraName;
                            camera.CameraNameGetInfo = item.CameraTitle;
                        }

                        // Display and stream settings carry over from the saved camera; the
                        // catalog values for these fields are not consulted on this branch.
                        camera.PanTiltType = datCameras[item.Channel].PanTiltType;
                        camera.GetTarget = datCameras[item.Channel].GetTarget;
                        camera.FtpPortNo = datCameras[item.Channel].FtpPortNo;

                        camera.ResolutionType = datCameras[item.Channel].ResolutionType;
                        camera.FrameRate = datCameras[item.Channel].FrameRate;
                        camera.StreamType = datCameras[item.Channel].StreamType;
                        camera.VersionNo = datCameras[item.Channel].VersionNo;
                        camera.FourStreamMode = datCameras[item.Channel].FourStreamMode;
                        camera.PCMOREnableFlag = datCameras[item.Channel].PCMOREnableFlag;
                        // The saved PCMOR list for the channel is taken over and written back into
                        // pcMORInfoList after the camera is added.
                        if (pcMORInfoList.ContainsKey(item.Channel))
                        {
                            recoederPcMorInfoList = pcMORInfoList[item.Channel];
                        }
                        camera.PCMORInitialLearn = datCameras[item.Channel].PCMORInitialLearn;
                        camera.PCMORNormalLearn = datCameras[item.Channel].PCMORNormalLearn;
                        // Internet mode, auto tracking and authentication are kept from the saved
                        // camera, not from the catalog item.
                        camera.InternetModeType = datCameras[item.Channel].InternetModeType;
                        camera.AutoTracking = datCameras[item.Channel].AutoTracking;
                        camera.Authentication = datCameras[item.Channel].Authentication;
                        camera.Ssl = datCameras[item.Channel].Ssl;
                        // SSL有効時は保存済みのポートを使用
                        if (camera.Ssl == 1)
                        {
                            // With SSL on, the saved HTTP port is kept; otherwise the port the
                            // recorder reports replaces it. Example: saved port 443 with Ssl 1
                            // stays 443 even if the catalog lists 80.
                            camera.HttpPortNo = datCameras[item.Channel].HttpPortNo;
                        }
                        else
                        {
                            camera.HttpPortNo = item.Port;
                        }
                    }
                }
                // These identity and connection fields always come from the current catalog,
                // whichever branch built the camera.
                camera.ChannelId = item.Channel;
                camera.CatalogName = item.CatalogName;
                camera.DispCatalogName = item.DispCatalogName;
                camera.BaseCatalogName = item.BaseCatalogName;
                camera.IPAddress = item.IPAddress;
                camera.CompressType = (int)item.CompressType;
                camera.EncChannelId = item.EncoderChannel;
                // The password is stored decoded in the model and re-encoded only when it is
                // passed to GetCameraSetData. A null or empty decode result becomes "".
                string test = SecureStringConverter.Decode(item.Password);
                camera.CameraLogPass = (String.IsNullOrEmpty(test)) ? "" : test;
                camera.TimeZone = item.TimeZone;
                // A null or empty user ID is stored as an empty string, so later requests never
                // pass null as the login ID.
                camera.CameraLogId = string.IsNullOrEmpty(item.UserId) ? "" : item.UserId;
                camera.AudioBitrate = item.AudioBitrate;
                camera.AudionInterval = item.AudioInterval;
                // Allocation ID and AI privacy guard settings come from the catalog on every
                // branch, including same-device updates.
                camera.AllocID = item.AllocID;
                camera.AIPrivacyGuard = item.AIPrivacyGuard;
                camera.AIPrivacyGuardCh = item.AIPrivacyGuardCh;

                // The channel number is the key in CameraList, pcMORInfoList and the setting data
                // list alike.
                int chID = item.Channel;
                // Removes any entry already under this channel so that Add does not throw if the
                // catalog lists a channel twice. The later entry wins.
                if (recorderInfo.CameraList.ContainsKey(chID))
                {
                    recorderInfo.CameraList.Remove(chID);
                }

                // In internet mode GetTarget is forced to 1, overriding the value from
                // SetCameraData or from saved data.
                if (searchParam.InterNetMode == true)
                {
                    camera.GetTarget = 1;
                }
                // Added after the internet-mode override, so the stored model already holds the
                // forced target.
                recorderInfo.CameraList.Add(chID, camera);

                // Every catalog channel gets an entry. Same-device channels carry over their saved
                // PCMOR list; changed or new ones get an empty list. Entries for channels no
                // longer in the catalog stay in the map.
                if (pcMORInfoList.ContainsKey(chID) == false)
                {
                    // A new key is added for a channel with no saved PCMOR list; an existing key
                    // is overwritten, so same-device channels end with their own saved list and
                    // changed channels with an empty one.
                    pcMORInfoList.Add(chID, recoederPcMorInfoList);
                }
                else
                {
                    pcMORInfoList[chID] = recoederPcMorInfoList;
                }

                //レコーダに回転設定に応じてMikami設定
                if (camera.CatalogName != null && camera.VersionNo != null &&
                    EquipmentManager.Instance.GetEquipmentType(camera.CatalogName, camera.VersionNo).GetInfo("SwivelControl") == "True")
                {
                    // Reached only when the camera's model reports SwivelControl as True. A null
                    // catalog name or version skips the lookup and leaves Zentelix at 0 in the
                    // outer else.
                    if (EquipmentManager.Instance.GetEquipmentType(camera.CatalogName, camera.VersionNo).GetInfo("CapabilityInfo") == "False"
                        || CapabilityInfoCommon.CheckZentelixFunction(camera.DispCatalogName, camera.VersionNo))
                    {
                        // Example: a saved Zentelix value of 1 is kept as 1; a saved 0, or a
                        // channel with no saved camera, gives 2.
                        camera.Zentelix = datCameras.ContainsKey(item.Channel) && datCameras[item.Channel].Zentelix != 0 ? datCameras[item.Channel].Zentelix : 2;
                    }
                    else
                    {
                        camera.Zentelix = 0;
                    }
                }
                else
                {
                    camera.Zentelix = 0;
                }

                // A connection-only check skips the per-camera CGI fetch, and SetDataList then
                // stays empty for the recorder.
                if (isConnectionCheckOnly == false)
                {
                    // Every fetched channel logs a start line, then either a success or a failure
                    // line.
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("レコーダー下カメラのSetData取得開始 ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    Dictionary<String, String> data = null;
                    // Settings are fetched only for channels the recorder reports as connected
                    // normally. If status is null or the channel is missing, data stays null and a
                    // null entry is still added, so every channel has a key.
                    if (status?.CamConnectChannel.ContainsKey(chID) == true && status?.CamConnectChannel[chID] == (int)RecorderConnectionStatusData.ConnectionStatus.正常)
                    {
                        // The decoded password kept in the model is encoded again for the request.
                        // The SSL flag comes from the camera's Ssl value, which on a same-device
                        // update is the saved one.
                        data = cameraAdvanceSetting.GetCameraSetData(camera.IPAddress, camera.HttpPortNo, camera.CameraLogId, SecureStringConverter.Encode(camera.CameraLogPass),
                        searchParam.ProxyFlag, (camera.Ssl == 1), camera.Authentication);
                    }
                    else
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("レコーダー下カメラのSetData取得失敗　カメラ未接続のためCGI送信不可　ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    }
                    // A null and an empty result both log as failure, and either is still stored
                    // in the list below.
                    if (data != null && data.Count > 0)
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("レコーダー下カメラのSetData取得成功 ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    }
                    else
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("レコーダー下カメラのSetData取得失敗 ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    }

                    // _lockObj is static, so this lock is shared by all instances. The list itself
                    // is local to this call.
                    lock (_lockObj)
                    {
                        // The list is keyed by channel like CameraList, so the caller can pair
                        // each camera with its fetched setting data.
                        getSetDataList.Add(chID, data);
                    }
                }

                // The end marker is logged whether or not a fetch was attempted for this channel.
                APLog.PrintEx("Setting", APLog.LogLevel.Debug, "レコーダー下カメラ情報作成 End");
            }

            // 削除チェック　影響確認　機器交換
            foreach (var camera in datCameras.Keys)
            {
                // Counts catalog entries for a saved channel. This pass only has entries on
                // update, since datCameras stays empty on add.
                int recorderCatalogCamCount = recorderCatalog.CameraCatalogInfoCollection.Count(data => data.Channel == camera);
                // Zero means the saved camera no longer appears on the recorder, so its usage is
                // checked with the same two database queries used for a changed camera.
                if (recorderCatalogCamCount == 0)
                {
                    // PTZ or Presetがあれば、機器交換対象とする
                    if (ASDBRemoteObjectWrapper.CheckAuxOrPreset(datCameras[camera].CameraId))
                    {
                        retData.IsChangeEquipment = true;
                    }

                    // カメラ情報に影響があれば影響確認対象とする
                    if (ASDBRemoteObjectWrapper.ConfirmCameraInfoUsage(datCameras[camera]) != (int)EquipmentUsageStatus.NotUse)
                    {
                        retData.IsChangeImpactCamera = true;
                    }
                }
            }

            // ネットワークマイク用設定
            foreach (KeyValuePair<int, CameraModel> cameraPair in recorderInfo.CameraList)
            {
                // ネットワークマイク用カメラの場合チェック
                if (cameraPair.Value.CompressType == 4)
                {
                    // A null Items list means no microphone can be linked, so the camera falls
                    // through to the GetTarget 1 assignment below.
                    if (recorderCatalog.NetworkMicInfo.Items != null)
                    {
                        // Each microphone item is compared by its Ch value with this camera's
                        // channel; the first item with a matching channel ends the inner loop
                        // through one of the breaks, whatever the checks decide.
                        foreach (NetworkMicInfoItem micItem in recorderCatalog.NetworkMicInfo.Items)
                        {
                            if (cameraPair.Value.ChannelId == micItem.Ch)
                            {
                                // A linkage channel of 0 means the microphone is linked to no
                                // camera.
                                if (micItem.LinkageCh == 0)
                                {
                                    break;
                                }

                                // Each camera channel holds at most one microphone, and each
                                // microphone links at most once. Later duplicates are ignored, so
                                // the first match in catalog order wins.
                                if (dicChMicModel.ContainsKey(micItem.LinkageCh) || dicMicChannelCh.ContainsKey(cameraPair.Value.ChannelId))
                                {
                                    // 複数マイク連動してしまった場合チェック終了
                                    break;
                                }

                                // 連動カメラのカメラの表示名を取得
                                CameraModel linkedCameraModel = null;
                                // TryGetValue leaves linkedCameraModel null when the linkage
                                // channel is not in the rebuilt CameraList, which the next check
                                // treats as no link.
                                recorderInfo.CameraList.TryGetValue(micItem.LinkageCh, out linkedCameraModel);

                                // 連動カメラが存在しなかったらチェック終了
                                if (linkedCameraModel == null)
                                {
                                    break;
                                }

                                // 連動カメラがAll Direction Camerasで登録したカメラかチェック
                                if (!CheckLinkageCatalogName(linkedCameraModel.DispCatalogName, cameraPair.Value.CatalogName, cameraPair.Value.VersionNo))
                                {
                                    // A linked camera whose display name is not among the models
                                    // listed for this microphone type ends the check without a
                                    // link.
                                    break;
                                }

                                // Recorded only after every check has passed, so any earlier break
                                // leaves this microphone channel unlinked.
                                dicMicChannelCh.Add(cameraPair.Value.ChannelId, micItem.LinkageCh);

                                NetworkMicModel networkMicModel = new NetworkMicModel();
                                networkMicModel.AVTimingRevision = true;
                                // The saved microphone ID, linked camera ID and AV timing are
                                // reused only when the saved map links this same microphone
                                // channel to the same camera channel. Otherwise a new model is
                                // built with AVTimingRevision true.
                                if (dbDicMicChannelCh.ContainsKey(cameraPair.Value.ChannelId) &&
                                    dbDicChMicModel.ContainsKey(micItem.LinkageCh) &&
                                    dbDicMicChannelCh[cameraPair.Value.ChannelId] == micItem.LinkageCh)
                                {
                                    // Example: a saved map linking microphone channel 5 to camera
                                    // channel 2, with a catalog item of Ch 5 and LinkageCh 2,
                                    // reuses the saved IDs and AV timing; LinkageCh 3 builds a new
                                    // model instead.
                                    networkMicModel.NetworkMicId = dbDicChMicModel[micItem.LinkageCh].NetworkMicId;
                                    networkMicModel.LinkageCameraId = dbDicChMicModel[micItem.LinkageCh].LinkageCameraId;
                                    networkMicModel.AVTimingRevision = dbDicChMicModel[micItem.LinkageCh].AVTimingRevision;
                                }

                                // 連動カメラのチャンネルに対するマイク情報を登録
                                dicChMicModel.Add(micItem.LinkageCh, networkMicModel);

                                // Leaves the microphone item loop after the first item for this
                                // channel, linked or not.
                                break;
                            }
                        }
                    }

                    // 連動カメラじゃなければ何もしない(Hidden Camera)
                    if (!dicMicChannelCh.ContainsKey(cameraPair.Value.ChannelId))
                    {
                        // An unlinked microphone-pass camera gets fetch target 1, overriding
                        // whatever the camera loop assigned.
                        cameraPair.Value.GetTarget = 1;
                    }
                }
            }

            // 連動カメラの処理対象
            foreach (KeyValuePair<int, CameraModel> cameraPair in recorderInfo.CameraList)
            {
                // This pass runs after all links are built. Linked cameras become linkage-type
                // with GetTarget 1. A camera whose link was removed is switched back to normal
                // pan-tilt only if it was still marked as linkage.
                if (dicMicChannelCh.ContainsValue(cameraPair.Value.ChannelId))
                {
                    // MICカメラに紐づく連動カメラの場合
                    cameraPair.Value.PanTiltType = (int)PanTiltTypeValueDefine.PAN_TILT_TYPE_LINKAGE_CAMERA;
                    // Forces fetch target 1 on the linked camera, the same value given to unlinked
                    // cameras in the previous pass.
                    cameraPair.Value.GetTarget = 1;
                }
                else if (dbDicMicChannelCh.ContainsValue(cameraPair.Value.ChannelId) &&
                    cameraPair.Value.PanTiltType == (int)PanTiltTypeValueDefine.PAN_TILT_TYPE_LINKAGE_CAMERA)
                {
                    // 連動カメラでなくなった場合は通常に戻す
                    cameraPair.Value.PanTiltType = (int)PanTiltTypeValueDefine.PAN_TILT_TYPE_NORMAL;
                }
            }

            // The returned info holds the same recorderInfo object that was built above; on update
            // that is the saved model passed in.
            retData.RecorderInfo = recorderInfo;
            retData.DicChMicModel = dicChMicModel;
            retData.DicMicChannelCh = dicMicChannelCh;
            retData.PcMORInfoList = pcMORInfoList;
            // SetDataList is empty when isConnectionCheckOnly was true, and otherwise holds one
            // entry per catalog channel.
            retData.SetDataList = getSetDataList;
            return retData;
        }

        /// <summary>
        /// 機種情報から機器設定機種情報に変換(カメラ)
        /// </summary>
        /// <param name="searchParam"></param>
        /// <param name="recorderCatalog"></param>
        /// <param name="dbEquipmentInfo"></param>
        /// <returns></returns>
        private EquipmentSettingDataInfo CreateCameraInfo(EquipmentSettingDataModel searchParam,
            EquipmentCatalogInfo recorderCatalog, EquipmentModel dbEquipmentInfo, bool isConnectionCheckOnly)
        {
            // Standalone camera flow: reuse the saved model on update, copy search and catalog
            // fields, choose the split stream mode, snapshot saved names, fetch setting data once,
            // then rebuild one camera per catalog channel with names decided by the mode.
            APLog.PrintEx("Setting", APLog.LogLevel.Debug, "EditType = " + _EditType.ToString());

            EquipmentSettingDataInfo retData = new EquipmentSettingDataInfo();
            EquipmentModel recorderInfo = new EquipmentModel();
            // Filled only on update and read later for same-device settings and for the saved
            // Zentelix value.
            SortedList<int, CameraModel> datCameras = new SortedList<int, CameraModel>();
            // On update the saved model is reused, so its FourStreamMode and camera names feed the
            // four-stream decision below.
            if (_EditType == EquipmentCatalogSetting.EditType.UpdateType)
            {
                recorderInfo = dbEquipmentInfo;
                foreach (KeyValuePair<int, CameraModel> datCamera in dbEquipmentInfo.CameraList)
                {
                    datCameras.Add(datCamera.Key, datCamera.Value);
                }
            }

            recorderInfo.IPAddress = searchParam.IpAddress;
            recorderInfo.HttpPortNo = searchParam.HttpPort;
            recorderInfo.UseHttpFlag = searchParam.ProxyFlag;
            recorderInfo.EquipmentLoginId = searchParam.UserName;
            // A null password keeps the saved one on update; the same search value is copied into
            // each channel's login password further down.
            if (searchParam.Password != null)
            {
                recorderInfo.EquipmentLoginPass = searchParam.Password;
            }

            // Standalone cameras always get the name "--". The user-visible name is kept per
            // channel instead.
            recorderInfo.EquipmentName = "--";
            // Overwritten again inside the channel loop, where the model's InternetModeType1 info
            // decides whether the search flag applies.
            recorderInfo.UseFtpFlag = searchParam.InterNetMode;
            recorderInfo.Authentication = (HttpConnection.AuthenticationType)searchParam.Authentication;
            recorderInfo.SslFlag = searchParam.SslFlag;
            recorderInfo.CatalogName = recorderCatalog.CatalogName;
            recorderInfo.DispCatalogName = recorderCatalog.DispCatalogName;
            recorderInfo.BaseCatalogName = recorderCatalog.BaseCatalogName;
            recorderInfo.EquipmentType = (int)recorderCatalog.EquipmentType;

            // As in the recorder builder, MAC address, summertime data, time zone and firmware
            // version follow the catalog.
            recorderInfo.MacAddress = recorderCatalog.MacAddress;
            recorderInfo.TimeZoneType = (Int32)recorderCatalog.SummertimeType;
            DateTime?[] serverOnDateTimes = recorderCatalog.GetSummertimeOnDateTimes();
            DateTime?[] serverOffDateTimes = recorderCatalog.GetSummertimeOffDateTimes();
            recorderInfo.SummerOnDateTime1 = serverOnDateTimes[0];
            recorderInfo.SummerOnDateTime2 = serverOnDateTimes[1];
            recorderInfo.SummerOnDateTime3 = serverOnDateTimes[2];
            recorderInfo.SummerOnDateTime4 = serverOnDateTimes[3];
            recorderInfo.SummerOnDateTime5 = serverOnDateTimes[4];
            recorderInfo.SummerOnDateTime6 = serverOnDateTimes[5];
            recorderInfo.SummerOnDateTime7 = serverOnDateTimes[6];
            recorderInfo.SummerOnDateTime8 = serverOnDateTimes[7];
            recorderInfo.SummerOnDateTime9 = serverOnDateTimes[8];
            recorderInfo.SummerOnDateTime10 = serverOnDateTimes[9];
            recorderInfo.SummerOffDateTime1 = serverOffDateTimes[0];
            recorderInfo.SummerOffDateTime2 = serverOffDateTimes[1];
            recorderInfo.SummerOffDateTime3 = serverOffDateTimes[2];
            recorderInfo.SummerOffDateTime4 = serverOffDateTimes[3];
            recorderInfo.SummerOffDateTime5 = serverOffDateTimes[4];
            recorderInfo.SummerOffDateTime6 = serverOffDateTimes[5];
            recorderInfo.SummerOffDateTime7 = serverOffDateTimes[6];
            recorderInfo.SummerOffDateTime8 = serverOffDateTimes[7];
            recorderInfo.SummerOffDateTime9 = serverOffDateTimes[8];
            recorderInfo.SummerOffDateTime10 = serverOffDateTimes[9];
            recorderInfo.TimeZone = recorderCatalog.TimeZone;
            recorderInfo.VersionNo = recorderCatalog.Version;

            recorderInfo.Terminal1Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal32);
            recorderInfo.Terminal1Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal32);
            recorderInfo.Security = recorderCatalog.Security;
            // マルチストリームの分割表示かどうか
            var fourStreamMode = false;

            // Read after CatalogName and VersionNo were updated from the catalog, so the lookup
            // uses the model that answered now.
            var capabilityInfo = EquipmentManager.Instance.GetEquipmentType(recorderInfo.CatalogName, recorderInfo.VersionNo).GetInfo("CapabilityInfo");
            // Fisheye, cropping-mode, next-generation multi-sensor and offline fisheye cameras get
            // a split stream mode. With Crop4Stream it is the 4-split left-priority mode;
            // otherwise it is the division mode.
            if (capabilityInfo == "True" && CapabilityInfoCommon.CheckFishEyeFunction(recorderInfo.DispCatalogName, recorderInfo.VersionNo) ||
               (capabilityInfo == "True" && CapabilityInfoCommon.CheckCroppingModeFunction(recorderInfo.DispCatalogName, recorderInfo.VersionNo) ||
               MultiSensorCameraCommon.IsNextMultiSensorCamera(recorderInfo.DispCatalogName) ||
               FishEyeCameraManager.Instance.IsOfflineFishEyeName(recorderInfo.DispCatalogName)))
            {
                if (recorderCatalog.Crop4Stream)
                {
                    // fourStreamMode is set only when a saved non-default mode differs from the
                    // one now chosen. Default or an unchanged mode leaves the names as they are.
                    if (recorderInfo.FourStreamMode != (int)FourStreamModeType.Default && recorderInfo.FourStreamMode != (int)FourStreamModeType.C4S_4Split_LeftPriority)
                    {
                        fourStreamMode = true;
                    }
                    // Example: saved mode division, new catalog with Crop4Stream: the flag becomes
                    // true and the mode becomes left priority. Saved mode Default: the flag stays
                    // false and only the mode changes.
                    recorderInfo.FourStreamMode = (int)FourStreamModeType.C4S_4Split_LeftPriority;
                }
                else
                {
                    if (recorderInfo.FourStreamMode != (int)FourStreamModeType.Default && recorderInfo.FourStreamMode != (int)FourStreamModeType.Cx4S_DivisionMode)
                    {
                        fourStreamMode = true;
                    }
                    recorderInfo.FourStreamMode = (int)FourStreamModeType.Cx4S_DivisionMode;
                }
            }
            else if (RadarCommon.IsMillimeterWaveRadar(recorderInfo.DispCatalogName) || recorderCatalog.CatalogName == "IND_RADAR")
            {
                // Radar models, by display name check or catalog name, always use left-priority
                // mode, with the same name swap rule when a different split mode was saved.
                if (recorderInfo.FourStreamMode != (int)FourStreamModeType.Default && recorderInfo.FourStreamMode != (int)FourStreamModeType.C4S_4Split_LeftPriority)
                {
                    fourStreamMode = true;
                }
                recorderInfo.FourStreamMode = (int)FourStreamModeType.C4S_4Split_LeftPriority;
            }
            else if (recorderCatalog.CatalogName == "IND_CAMERA_4K2K")
            {
                // The 4K2K catalog name always uses the division mode; a saved left-priority mode
                // triggers the name swap.
                if (recorderInfo.FourStreamMode != (int)FourStreamModeType.Default && recorderInfo.FourStreamMode != (int)FourStreamModeType.Cx4S_DivisionMode)
                {
                    fourStreamMode = true;
                }
                recorderInfo.FourStreamMode = (int)FourStreamModeType.Cx4S_DivisionMode;
            }
            else if (recorderCatalog.CatalogName == "IND_MULTISENSOR_CAMERA")
            {
                // The multi-sensor catalog name always uses left priority. Models matching none of
                // the branches keep the saved FourStreamMode on update.
                if (recorderInfo.FourStreamMode != (int)FourStreamModeType.Default && recorderInfo.FourStreamMode != (int)FourStreamModeType.C4S_4Split_LeftPriority)
                {
                    fourStreamMode = true;
                }
                recorderInfo.FourStreamMode = (int)FourStreamModeType.C4S_4Split_LeftPriority;
            }
            // Saved per-channel names are captured before CameraList is cleared, keyed by channel.
            Dictionary<int, String> dicCameraName = new Dictionary<int, String>();
            foreach (KeyValuePair<int, CameraModel> pair in recorderInfo.CameraList)
            {
                dicCameraName.Add(pair.Key, pair.Value.CameraName);
            }
            // FourStreamChName may be null for saved channels; a null value still counts as
            // present, so it is copied as null below.
            Dictionary<int, String> dicFourStreamCameraName = new Dictionary<int, String>();
            foreach (KeyValuePair<int, CameraModel> pair in recorderInfo.CameraList)
            {
                dicFourStreamCameraName.Add(pair.Key, pair.Value.FourStreamChName);
            }
            // When the split mode changed, the saved main names and four-stream names swap roles.
            // The names a user entered then stay on the field the new mode displays.
            if (fourStreamMode)
            {
                // Example: saved CameraName "Gate" and FourStreamChName "1" under division mode,
                // new mode left priority: the channel ends with CameraName "1" and
                // FourStreamChName "Gate".
                Dictionary<int, String> dicTemp = dicCameraName;
                dicCameraName = dicFourStreamCameraName;
                dicFourStreamCameraName = dicTemp;
            }

            // 設定CGI情報
            recorderInfo.CameraList.Clear();
            SortedList<int, Dictionary<String, String>> getSetDataList = new SortedList<int, Dictionary<String, String>>();
            CameraAdvancedSetting cameraAdvanceSetting = new CameraAdvancedSetting();
            // Starts as an empty dictionary, so a connection-only check stores an empty dictionary
            // for each channel rather than null.
            Dictionary<String, String> data = new Dictionary<String, String>();

            // One CGI fetch serves the whole camera. The same dictionary is stored for every
            // channel, or an empty one when only the connection is checked.
            if (isConnectionCheckOnly == false)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Debug, "カメラのSetData取得開始 dispCatalogname=" + recorderInfo.DispCatalogName + " ip=" + recorderInfo.IPAddress);
                // Uses the equipment-level login and re-encoded password; SSL and authentication
                // come straight from the search parameters.
                data = cameraAdvanceSetting.GetCameraSetData(recorderInfo.IPAddress, recorderInfo.HttpPortNo, recorderInfo.EquipmentLoginId,
                    SecureStringConverter.Encode(recorderInfo.EquipmentLoginPass), searchParam.ProxyFlag, searchParam.SslFlag, (HttpConnection.AuthenticationType)searchParam.Authentication);
                if (data != null && data.Count > 0)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "カメラのSetData取得成功 dispCatalogname=" + recorderInfo.DispCatalogName + " ip=" + recorderInfo.IPAddress);
                }
                else
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "カメラのSetData取得失敗 dispCatalogname=" + recorderInfo.DispCatalogName + " ip=" + recorderInfo.IPAddress);
                }
            }
            // All channels share the device's IP, port and credentials from the search parameters;
            // only identity, names and stream settings differ per channel.
            foreach (CameraCatalogInfo item in recorderCatalog.CameraCatalogInfoCollection)
            {
                // レコーダー下の機器情報を作成
                CameraModel camera = new CameraModel();
                if (_EditType == EquipmentCatalogSetting.EditType.AddType)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Add");
                    // On add, every channel takes the device's defaults, looked up from the
                    // equipment model rather than from the channel item.
                    CreateCameraInformationForBaseAdd(recorderCatalog, recorderInfo, ref camera);
                }
                else
                {
                    // A channel not yet in the database gets catalog defaults and IsSavedDB false,
                    // which marks it for insertion rather than update.
                    if (datCameras.ContainsKey(item.Channel) == false)
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update New Device");
                        CreateCameraInformationForBaseAdd(recorderCatalog, recorderInfo, ref camera);
                        camera.IsSavedDB = false;           // DBに保存していない
                    }
                    else
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update Same Device");
                        camera.IsSavedDB = true;            // DBに保存済み
                        // Saved pan-tilt, target, compression, resolution, frame rate, stream,
                        // camera ID and auto tracking are kept; names are decided below for every
                        // branch.
                        camera.PanTiltType = datCameras[item.Channel].PanTiltType;
                        camera.GetTarget = datCameras[item.Channel].GetTarget;
                        camera.CompressType = datCameras[item.Channel].CompressType;
                        camera.ResolutionType = datCameras[item.Channel].ResolutionType;
                        camera.FrameRate = datCameras[item.Channel].FrameRate;
                        camera.StreamType = datCameras[item.Channel].StreamType;
                        camera.CameraId = datCameras[item.Channel].CameraId;
                        camera.AutoTracking = datCameras[item.Channel].AutoTracking;
                    }
                }
                // Every channel takes the device-wide mode chosen above.
                camera.FourStreamMode = recorderInfo.FourStreamMode;
                camera.ChannelId = item.Channel;
                // A saved name wins. For new channels in left-priority mode the device title goes
                // to FourStreamChName rather than CameraName.
                if (dicCameraName.ContainsKey(camera.ChannelId))
                {
                    camera.CameraName = dicCameraName[camera.ChannelId];
                }
                else
                {
                    // Example: a new channel titled "Lobby" in left-priority mode gets
                    // FourStreamChName "Lobby"; in any other mode it gets CameraName "Lobby".
                    if (camera.FourStreamMode == (int)FourStreamModeType.C4S_4Split_LeftPriority)
                    {
                        camera.FourStreamChName = item.CameraTitle;
                    }
                    else
                    {
                        camera.CameraName = item.CameraTitle;
                    }
                }
                // In any split mode a second name is needed. With no saved one, the encoder
                // channel number fills whichever name field the title did not use.
                if (recorderInfo.FourStreamMode != (int)FourStreamModeType.Default)
                {
                    if (dicFourStreamCameraName.ContainsKey(camera.ChannelId))
                    {
                        camera.FourStreamChName = dicFourStreamCameraName[camera.ChannelId];
                    }
                    else
                    {
                        if (camera.FourStreamMode == (int)FourStreamModeType.C4S_4Split_LeftPriority)
                        {
                            // Example: a new channel with encoder channel 2 in left-priority mode
                            // and no saved four-stream name gets CameraName "2", while its title
                            // went to FourStreamChName above.
                            camera.CameraName = item.EncoderChannel.ToString();
                        }
                        else
                        {
                            camera.FourStreamChName = item.EncoderChannel.ToString();
                        }
                    }
                }
                // Connection values come from the search screen, so every channel of a standalone
                // camera shares one address, port and login.
                camera.IPAddress = searchParam.IpAddress;
                camera.CatalogName = item.CatalogName;
                camera.DispCatalogName = item.DispCatalogName;
                camera.BaseCatalogName = item.BaseCatalogName;
                // A null or empty search password is stored on each channel as an empty string,
                // while the equipment itself keeps its saved password.
                string test = searchParam.Password;
                camera.CameraLogPass = (String.IsNullOrEmpty(test)) ? "" : test;
                camera.HttpPortNo = searchParam.HttpPort;
                camera.TimeZone = item.TimeZone;

                camera.CameraLogId = (String.IsNullOrEmpty(searchParam.UserName)) ? "" : searchParam.UserName;
                camera.VersionNo = recorderInfo.VersionNo;
                camera.EncChannelId = item.EncoderChannel;
                camera.Authentication = (HttpConnection.AuthenticationType)searchParam.Authentication;
                // SSL is stored per channel as 1 or 0 from the search flag.
                camera.Ssl = (searchParam.SslFlag == true) ? 1 : 0;
                camera.AIPrivacyGuard = item.AIPrivacyGuard;
                camera.AIPrivacyGuardCh = item.AIPrivacyGuardCh;

                // UseFtpFlag is taken from the search only when the model's InternetModeType1 is
                // not "0". A missing catalog name or version turns it off. The same value is
                // recomputed on every loop pass.
                if (recorderInfo.CatalogName != null && recorderInfo.VersionNo != null)
                {
                    if (EquipmentManager.Instance.GetEquipmentType(recorderInfo.CatalogName, recorderInfo.VersionNo).GetInfo("InternetModeType1") != "0")
                    {
                        recorderInfo.UseFtpFlag = searchParam.InterNetMode;
                    }
                    else
                    {
                        recorderInfo.UseFtpFlag = false;
                    }
                }
                else
                {
                    recorderInfo.UseFtpFlag = false;
                }

                //カメラに回転設定に応じてMikami設定
                if (recorderInfo.CatalogName != null && recorderInfo.VersionNo != null &&
                    EquipmentManager.Instance.GetEquipmentType(camera.CatalogName, camera.VersionNo).GetInfo("SwivelControl") == "True")
                {
                    // The outer null check is on the equipment's names, while both type lookups
                    // use the channel's catalog name and the equipment version copied into the
                    // channel above.
                    if (EquipmentManager.Instance.GetEquipmentType(camera.CatalogName, camera.VersionNo).GetInfo("CapabilityInfo") == "False"
                       || CapabilityInfoCommon.CheckZentelixFunction(recorderInfo.DispCatalogName, recorderInfo.VersionNo))
                    {
                        // Example: a saved Zentelix of 3 is kept; a saved 0 or a new channel gets
                        // 2.
                        camera.Zentelix = datCameras.ContainsKey(item.Channel) && datCameras[item.Channel].Zentelix != 0 ? datCameras[item.Channel].Zentelix : 2;
                    }
                    else
                    {
                        camera.Zentelix = 0;
                    }
                }
                else
                {
                    camera.Zentelix = 0;
                }

                int chID = item.Channel;
                // There is no prior Remove in this builder, so a channel repeated in the catalog
                // makes Add throw ArgumentException.
                recorderInfo.CameraList.Add(chID, camera);
                // Every channel receives the same dictionary instance from the single fetch.
                getSetDataList.Add(chID, data);
            }

            // On update this is the saved model passed in, now holding the rebuilt CameraList.
            retData.RecorderInfo = recorderInfo;
            // Standalone cameras return empty microphone and PCMOR maps rather than null.
            retData.DicChMicModel = new SortedList<int, NetworkMicModel>();
            retData.DicMicChannelCh = new SortedList<int, int>();
            retData.PcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
            retData.SetDataList = getSetDataList;
            return retData;
        }

        /// <summary>
        /// カメラ基本情報の作成(RecorderCatalogInfoから値取得
        /// </summary>
        /// <param name="recorderCatalog">レコーダカタログ情報</param>
        /// <param name="cameraInfo">機器情報</param>
        /// <param name="camera">カメラ情報</param>
        private void CreateCameraInformationForBaseAdd(EquipmentCatalogInfo recorderCatalog, EquipmentModel cameraInfo, ref CameraModel camera)
        {
            // Capability-info models take defaults by display name; others take them by catalog
            // name. Non-JPEG compression always starts at 3 megapixels.
            if (EquipmentManager.Instance.GetEquipmentType(cameraInfo.CatalogName, cameraInfo.VersionNo).GetInfo("CapabilityInfo") == "True")
            {
                // A fisheye camera in crop four-stream mode is fixed at a normal-fix pan-tilt
                // instead of the capability default.
                if (recorderCatalog.CatalogName == "IND_FISHEYE_CAMERA" && recorderCatalog.Crop4Stream)
                {
                    // Left as normal-fix pan-tilt only for this catalog name in Crop4Stream mode;
                    // all other capability models take the default below.
                    camera.PanTiltType = (int)PanTiltTypeValueDefine.PAN_TILT_TYPE_NORMAL_FIX;
                }
                else
                {
                    camera.PanTiltType = (int)CapabilityInfoCommon.GetDefaultPanTiltType(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                }
                // Compression, stream and frame rate come from capability defaults looked up by
                // display name and version.
                camera.CompressType = (int)CapabilityInfoCommon.GetDefaultCompressType(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                // Example: a default compression of JPEG gives the model's default resolution; any
                // other default gives 3 megapixels.
                if (camera.CompressType == (int)CompressType.JPEG)
                {
                    camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
                }
                else
                {
                    camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_3_MEGAPIXEL;
                }
                camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(cameraInfo.DispCatalogName, cameraInfo.VersionNo);
            }
            else
            {
                // NW960を含めて下条件を設定
                if (_dispCatalogNameNW96x.Contains(cameraInfo.DispCatalogName))
                {
                    // The three listed display names are matched exactly. Other models read
                    // DefaultPanTiltType from type info through Convert.ToInt32, which gives 0 for
                    // null and throws FormatException for non-numeric text.
                    camera.PanTiltType = (int)PanTiltTypeValueDefine.PAN_TILT_TYPE_FIX;
                }
                else
                {
                    camera.PanTiltType = Convert.ToInt32(EquipmentManager.Instance.GetEquipmentType(cameraInfo.CatalogName, cameraInfo.VersionNo).GetInfo("DefaultPanTiltType"));
                }
                // Non-capability models take compression, stream, resolution and frame rate
                // defaults by catalog name and version.
                camera.CompressType = (int)CatalogInfoCommon.GetDefaultCompressType(cameraInfo.CatalogName, cameraInfo.VersionNo);
                camera.StreamType = (int)CatalogInfoCommon.GetDefaultStreamType(cameraInfo.CatalogName, cameraInfo.VersionNo);
                if (camera.CompressType == (int)CompressType.JPEG)
                {
                    camera.ResolutionType = (int)CatalogInfoCommon.GetDefaultResolutionType(cameraInfo.CatalogName, cameraInfo.VersionNo);
                }
                else
                {
                    camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_3_MEGAPIXEL;
                }
                camera.FrameRate = CatalogInfoCommon.GetDefaultFrameRate(cameraInfo.CatalogName, cameraInfo.VersionNo);
            }
            // The fetch target is always normal here; _getTarget does not apply to standalone
            // cameras.
            camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
            camera.IsSavedDB = false;           // DBに保存していない
        }

        /// <summary>
        /// 機器設定機種情報に変換(ネットワークマイク)
        /// </summary>
        /// <param name="searchParam"></param>
        /// <param name="recorderCatalog"></param>
        /// <param name="dbEquipmentInfo"></param>
        /// <returns></returns>
        private EquipmentSettingDataInfo CreateNetWorkMicInfo(EquipmentSettingDataModel searchParam,
            EquipmentCatalogInfo recorderCatalog, EquipmentModel dbEquipmentInfo, bool isConnectionCheckOnly)
        {
            // Microphone flow: reuse the saved model and read the saved microphone link on update,
            // copy search and catalog fields, copy the first microphone item, then rebuild each
            // channel with the name "--" and fetch its setting data.
            APLog.PrintEx("Setting", APLog.LogLevel.Debug, "EditType = " + _EditType.ToString());

            EquipmentSettingDataInfo retData = new EquipmentSettingDataInfo();
            EquipmentModel recorderInfo = new EquipmentModel();
            SortedList<int, CameraModel> datCameras = new SortedList<int, CameraModel>();
            // On update it ends up holding the microphone linked to the last saved camera in
            // CameraList order, and is returned as DicChMicModel.
            SortedList<int, NetworkMicModel> datChMicModel = new SortedList<int, NetworkMicModel>();
            if (_EditType == EquipmentCatalogSetting.EditType.UpdateType)
            {
                recorderInfo = dbEquipmentInfo;
                // Each pass overwrites datChMicModel, so only the last saved camera's microphone
                // link remains. The map is keyed 1.
                foreach (KeyValuePair<int, CameraModel> dbEquipment in dbEquipmentInfo.CameraList)
                {
                    GetMicInfoDic(dbEquipment.Value.CameraId, out datChMicModel);

                    datCameras.Add(dbEquipment.Key, dbEquipment.Value);
                }
            }

            recorderInfo.IPAddress = searchParam.IpAddress;
            recorderInfo.HttpPortNo = searchParam.HttpPort;
            recorderInfo.UseHttpFlag = searchParam.ProxyFlag;
            recorderInfo.EquipmentLoginId = searchParam.UserName;
            if (searchParam.Password != null)
            {
                recorderInfo.EquipmentLoginPass = searchParam.Password;
            }

            // The equipment name is taken from the search as is, with no fallback to the catalog
            // display name as in the recorder builder.
            recorderInfo.EquipmentName = searchParam.CameraName;
            recorderInfo.UseFtpFlag = searchParam.InterNetMode;
            recorderInfo.Authentication = (HttpConnection.AuthenticationType)searchParam.Authentication;
            recorderInfo.SslFlag = searchParam.SslFlag;
            recorderInfo.CatalogName = recorderCatalog.CatalogName;
            recorderInfo.DispCatalogName = recorderCatalog.DispCatalogName;
            recorderInfo.BaseCatalogName = recorderCatalog.BaseCatalogName;
            recorderInfo.EquipmentType = (int)recorderCatalog.EquipmentType;

            recorderInfo.MacAddress = recorderCatalog.MacAddress;
            recorderInfo.TimeZoneType = (Int32)recorderCatalog.SummertimeType;
            DateTime?[] serverOnDateTimes = recorderCatalog.GetSummertimeOnDateTimes();
            DateTime?[] serverOffDateTimes = recorderCatalog.GetSummertimeOffDateTimes();
            recorderInfo.SummerOnDateTime1 = serverOnDateTimes[0];
            recorderInfo.SummerOnDateTime2 = serverOnDateTimes[1];
            recorderInfo.SummerOnDateTime3 = serverOnDateTimes[2];
            recorderInfo.SummerOnDateTime4 = serverOnDateTimes[3];
            recorderInfo.SummerOnDateTime5 = serverOnDateTimes[4];
            recorderInfo.SummerOnDateTime6 = serverOnDateTimes[5];
            recorderInfo.SummerOnDateTime7 = serverOnDateTimes[6];
            recorderInfo.SummerOnDateTime8 = serverOnDateTimes[7];
            recorderInfo.SummerOnDateTime9 = serverOnDateTimes[8];
            recorderInfo.SummerOnDateTime10 = serverOnDateTimes[9];
            recorderInfo.SummerOffDateTime1 = serverOffDateTimes[0];
            recorderInfo.SummerOffDateTime2 = serverOffDateTimes[1];
            recorderInfo.SummerOffDateTime3 = serverOffDateTimes[2];
            recorderInfo.SummerOffDateTime4 = serverOffDateTimes[3];
            recorderInfo.SummerOffDateTime5 = serverOffDateTimes[4];
            recorderInfo.SummerOffDateTime6 = serverOffDateTimes[5];
            recorderInfo.SummerOffDateTime7 = serverOffDateTimes[6];
            recorderInfo.SummerOffDateTime8 = serverOffDateTimes[7];
            recorderInfo.SummerOffDateTime9 = serverOffDateTimes[8];
            recorderInfo.SummerOffDateTime10 = serverOffDateTimes[9];
            recorderInfo.TimeZone = recorderCatalog.TimeZone;
            recorderInfo.VersionNo = recorderCatalog.Version;

            recorderInfo.Terminal1Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal32);
            recorderInfo.Terminal1Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal32);
            recorderInfo.Security = recorderCatalog.Security;

            // Only the first microphone item in the catalog is copied; any others are ignored.
            if (recorderCatalog.NetworkMicInfo != null)
            {
                // カタログファイルにネットワークマイクの情報があるとき
                if (recorderCatalog.NetworkMicInfo.Items != null && recorderCatalog.NetworkMicInfo.Items.Count > 0)
                {
                    // The microphone's address, port, channel, linkage channel and ID go into the
                    // returned item, not into the equipment model.
                    retData.NetworkMicInfoItemData.IPAddress = recorderCatalog.NetworkMicInfo.Items[0].IPAddress;
                    retData.NetworkMicInfoItemData.Port = recorderCatalog.NetworkMicInfo.Items[0].Port;
                    retData.NetworkMicInfoItemData.Ch = recorderCatalog.NetworkMicInfo.Items[0].Ch;
                    retData.NetworkMicInfoItemData.LinkageCh = recorderCatalog.NetworkMicInfo.Items[0].LinkageCh;
                    retData.NetworkMicInfoItemData.ID = recorderCatalog.NetworkMicInfo.Items[0].ID;
                }
            }

            // 設定CGI情報
            recorderInfo.CameraList.Clear();
            SortedList<int, Dictionary<String, String>> getSetDataList = new SortedList<int, Dictionary<String, String>>();
            CameraAdvancedSetting cameraAdvanceSetting = new CameraAdvancedSetting();

            foreach (CameraCatalogInfo item in recorderCatalog.CameraCatalogInfoCollection)
            {
                // レコーダー下の機器情報を作成
                CameraModel camera = new CameraModel();
                // A new microphone channel gets catalog defaults of 0.3 megapixels, frame rate 0
                // and main stream.
                if (_EditType == EquipmentCatalogSetting.EditType.AddType)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Add");
                    // On add, pan-tilt comes from the equipment's DefaultPanTiltType info through
                    // Convert.ToInt32, and compression from the catalog default for the equipment
                    // model.
                    camera.PanTiltType = Convert.ToInt32(EquipmentManager.Instance.GetEquipmentType(recorderInfo.CatalogName, recorderInfo.VersionNo).GetInfo("DefaultPanTiltType"));
                    camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
                    camera.CompressType = (int)CatalogInfoCommon.GetDefaultCompressType(recorderInfo.CatalogName, recorderInfo.VersionNo);
                    camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_0M3_MEGAPIXEL;
                    camera.FrameRate = 0;
                    camera.StreamType = (int)StreamType.MAIN_STREAM;
                }
                else
                {
                    // Update assumes every catalog channel exists in the saved cameras. A missing
                    // channel throws KeyNotFoundException.
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update");
                    // Saved stream settings, camera ID, internet mode and auto tracking are kept
                    // for the channel.
                    camera.PanTiltType = datCameras[item.Channel].PanTiltType;
                    camera.GetTarget = datCameras[item.Channel].GetTarget;
                    camera.CompressType = datCameras[item.Channel].CompressType;
                    camera.ResolutionType = datCameras[item.Channel].ResolutionType;
                    camera.FrameRate = datCameras[item.Channel].FrameRate;
                    camera.StreamType = datCameras[item.Channel].StreamType;
                    camera.CameraId = datCameras[item.Channel].CameraId;
                    camera.InternetModeType = datCameras[item.Channel].InternetModeType;
                    camera.AutoTracking = datCameras[item.Channel].AutoTracking;

                }

                camera.ChannelId = item.Channel;
                // Microphone channels always get the name "--" and no four-stream name.
                camera.CameraName = "--";
                camera.FourStreamChName = null;
                // As with standalone cameras, each channel takes the search screen's address, port
                // and login.
                camera.IPAddress = searchParam.IpAddress;
                camera.CatalogName = item.CatalogName;
                camera.DispCatalogName = item.DispCatalogName;
                camera.BaseCatalogName = item.BaseCatalogName;
                string test = searchParam.Password;
                camera.CameraLogPass = (String.IsNullOrEmpty(test)) ? "" : test;
                camera.HttpPortNo = searchParam.HttpPort;
                camera.TimeZone = item.TimeZone;

                camera.CameraLogId = (String.IsNullOrEmpty(searchParam.UserName)) ? "" : searchParam.UserName;
                camera.VersionNo = recorderInfo.VersionNo;
                camera.EncChannelId = item.EncoderChannel;
                camera.Authentication = (HttpConnection.AuthenticationType)searchParam.Authentication;
                camera.Ssl = (searchParam.SslFlag == true) ? 1 : 0;
                camera.AIPrivacyGuard = item.AIPrivacyGuard;
                camera.AIPrivacyGuardCh = item.AIPrivacyGuardCh;

                // Same InternetModeType1 rule as the camera builder, recomputed on every pass with
                // the same inputs and result.
                if (recorderInfo.CatalogName != null && recorderInfo.VersionNo != null)
                {
                    if (EquipmentManager.Instance.GetEquipmentType(recorderInfo.CatalogName, recorderInfo.VersionNo).GetInfo("InternetModeType1") != "0")
                    {
                        recorderInfo.UseFtpFlag = searchParam.InterNetMode;
                    }
                    else
                    {
                        recorderInfo.UseFtpFlag = false;
                    }
                }
                else
                {
                    recorderInfo.UseFtpFlag = false;
                }

                int chID = item.Channel;
                // No duplicate removal precedes Add, so a channel repeated in the catalog throws
                // ArgumentException.
                recorderInfo.CameraList.Add(chID, camera);
                // Unlike the camera and encoder builders, each channel is fetched separately,
                // though all requests go to the same address with the same login.
                if (isConnectionCheckOnly == false)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("ネットワークマイク用カメラのSetData取得開始 ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    Dictionary<String, String> data = cameraAdvanceSetting.GetCameraSetData(camera.IPAddress, camera.HttpPortNo, camera.CameraLogId, SecureStringConverter.Encode(camera.CameraLogPass),
                        searchParam.ProxyFlag, searchParam.SslFlag, (HttpConnection.AuthenticationType)searchParam.Authentication);
                    if (data != null && data.Count > 0)
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("ネットワークマイク用カメラのSetData取得成功 ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    }
                    else
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, string.Format("ネットワークマイク用カメラのSetData取得失敗 ch={0} dispCatalogname={1} ip={2}", chID, camera.DispCatalogName, camera.IPAddress));
                    }
                    // Null and empty results are stored as well, so every fetched channel has a
                    // key.
                    getSetDataList.Add(chID, data);
                }
            }

            retData.RecorderInfo = recorderInfo;
            // Empty on add; on update the single saved link under key 1.
            retData.DicChMicModel = datChMicModel;
            retData.DicMicChannelCh = new SortedList<int, int>();
            retData.PcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
            retData.SetDataList = getSetDataList;

            return retData;
        }

        /// <summary>
        /// 機種情報から機器設定機種情報に変換(エンコーダ)
        /// </summary>
        /// <param name="searchParam"></param>
        /// <param name="recorderCatalog"></param>
        /// <param name="dbEquipmentInfo"></param>
        /// <returns></returns>
        private EquipmentSettingDataInfo CreateEncoderInfo(EquipmentSettingDataModel searchParam,
            EquipmentCatalogInfo recorderCatalog, EquipmentModel dbEquipmentInfo, bool isConnectionCheckOnly)
        {
            // Encoder flow: reuse the saved model and PCMOR lists on update, copy search and
            // catalog fields, collect channel names by position, fetch setting data once, then
            // build each channel from defaults or saved values.
            APLog.PrintEx("Setting", APLog.LogLevel.Debug, "EditType = " + _EditType.ToString());

            EquipmentSettingDataInfo retData = new EquipmentSettingDataInfo();
            EquipmentModel recorderInfo = new EquipmentModel();
            SortedList<int, CameraModel> datCameras = new SortedList<int, CameraModel>();

            SortedList<int, List<PCMORSettingModel>> pcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
            // Encoders link no microphones; both maps stay empty and are returned as they are.
            SortedList<int, int> dicMicChannelCh = new SortedList<int, int>();
            SortedList<int, NetworkMicModel> dicChMicModel = new SortedList<int, NetworkMicModel>();
            if (_EditType == EquipmentCatalogSetting.EditType.UpdateType)
            {
                recorderInfo = dbEquipmentInfo;
                foreach (KeyValuePair<int, CameraModel> datCamera in dbEquipmentInfo.CameraList)
                {
                    datCameras.Add(datCamera.Key, datCamera.Value);
                }
                // Read while CameraList still holds the saved cameras, keyed by their ChannelId.
                pcMORInfoList = GetPcMorInfoList(dbEquipmentInfo);
            }

            recorderInfo.IPAddress = searchParam.IpAddress;
            recorderInfo.HttpPortNo = searchParam.HttpPort;
            recorderInfo.UseHttpFlag = searchParam.ProxyFlag;
            recorderInfo.EquipmentLoginId = searchParam.UserName;
            if (searchParam.Password != null)
            {
                recorderInfo.EquipmentLoginPass = searchParam.Password;
            }

            // As in the microphone builder, the name comes from the search with no catalog
            // fallback.
            recorderInfo.EquipmentName = searchParam.CameraName;
            recorderInfo.UseFtpFlag = searchParam.InterNetMode;
            recorderInfo.Authentication = (HttpConnection.AuthenticationType)searchParam.Authentication;
            recorderInfo.SslFlag = searchParam.SslFlag;
            recorderInfo.CatalogName = recorderCatalog.CatalogName;
            recorderInfo.DispCatalogName = recorderCatalog.DispCatalogName;
            recorderInfo.BaseCatalogName = recorderCatalog.BaseCatalogName;
            recorderInfo.EquipmentType = (int)recorderCatalog.EquipmentType;

            recorderInfo.MacAddress = recorderCatalog.MacAddress;
            recorderInfo.TimeZoneType = (Int32)recorderCatalog.SummertimeType;
            DateTime?[] serverOnDateTimes = recorderCatalog.GetSummertimeOnDateTimes();
            DateTime?[] serverOffDateTimes = recorderCatalog.GetSummertimeOffDateTimes();
            recorderInfo.SummerOnDateTime1 = serverOnDateTimes[0];
            recorderInfo.SummerOnDateTime2 = serverOnDateTimes[1];
            recorderInfo.SummerOnDateTime3 = serverOnDateTimes[2];
            recorderInfo.SummerOnDateTime4 = serverOnDateTimes[3];
            recorderInfo.SummerOnDateTime5 = serverOnDateTimes[4];
            recorderInfo.SummerOnDateTime6 = serverOnDateTimes[5];
            recorderInfo.SummerOnDateTime7 = serverOnDateTimes[6];
            recorderInfo.SummerOnDateTime8 = serverOnDateTimes[7];
            recorderInfo.SummerOnDateTime9 = serverOnDateTimes[8];
            recorderInfo.SummerOnDateTime10 = serverOnDateTimes[9];
            recorderInfo.SummerOffDateTime1 = serverOffDateTimes[0];
            recorderInfo.SummerOffDateTime2 = serverOffDateTimes[1];
            recorderInfo.SummerOffDateTime3 = serverOffDateTimes[2];
            recorderInfo.SummerOffDateTime4 = serverOffDateTimes[3];
            recorderInfo.SummerOffDateTime5 = serverOffDateTimes[4];
            recorderInfo.SummerOffDateTime6 = serverOffDateTimes[5];
            recorderInfo.SummerOffDateTime7 = serverOffDateTimes[6];
            recorderInfo.SummerOffDateTime8 = serverOffDateTimes[7];
            recorderInfo.SummerOffDateTime9 = serverOffDateTimes[8];
            recorderInfo.SummerOffDateTime10 = serverOffDateTimes[9];
            recorderInfo.TimeZone = recorderCatalog.TimeZone;
            recorderInfo.VersionNo = recorderCatalog.Version;

            recorderInfo.Terminal1Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera164 = recorderCatalog.GetTerminalRecordingCamera((int)ConnectingTerminal.Terminal32);
            recorderInfo.Terminal1Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal1);
            recorderInfo.Terminal2Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal2);
            recorderInfo.Terminal3Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal3);
            recorderInfo.Terminal4Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal4);
            recorderInfo.Terminal5Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal5);
            recorderInfo.Terminal6Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal6);
            recorderInfo.Terminal7Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal7);
            recorderInfo.Terminal8Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal8);
            recorderInfo.Terminal9Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal9);
            recorderInfo.Terminal10Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal10);
            recorderInfo.Terminal11Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal11);
            recorderInfo.Terminal12Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal12);
            recorderInfo.Terminal13Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal13);
            recorderInfo.Terminal14Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal14);
            recorderInfo.Terminal15Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal15);
            recorderInfo.Terminal16Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal16);
            recorderInfo.Terminal17Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal17);
            recorderInfo.Terminal18Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal18);
            recorderInfo.Terminal19Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal19);
            recorderInfo.Terminal20Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal20);
            recorderInfo.Terminal21Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal21);
            recorderInfo.Terminal22Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal22);
            recorderInfo.Terminal23Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal23);
            recorderInfo.Terminal24Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal24);
            recorderInfo.Terminal25Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal25);
            recorderInfo.Terminal26Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal26);
            recorderInfo.Terminal27Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal27);
            recorderInfo.Terminal28Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal28);
            recorderInfo.Terminal29Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal29);
            recorderInfo.Terminal30Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal30);
            recorderInfo.Terminal31Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal31);
            recorderInfo.Terminal32Camera65_128 = recorderCatalog.GetTerminalRecordingCameraOver64((int)ConnectingTerminal.Terminal32);
            recorderInfo.Security = recorderCatalog.Security;

            // 設定CGI情報
            var cameraCount = recorderCatalog.CameraCatalogInfoCollection.Count;
            // With zero catalog cameras the name array stays null, and the loops below do not run.
            string[] cameraChName;
            if (cameraCount > 0)
            {
                cameraChName = new string[cameraCount];
            }
            else
            {
                cameraChName = null;
            }
            int cameraCounter = 0;
            // 新機器を追加
            if ((_EditType == EquipmentCatalogSetting.EditType.AddType) || (recorderCatalog.CameraCatalogInfoCollection.Count != datCameras.Count))
            {
                foreach (CameraCatalogInfo item in recorderCatalog.CameraCatalogInfoCollection)
                {
                    // The lookup key is position plus 1, not item.Channel, so catalog order
                    // decides which saved name a position takes.
                    if (datCameras.ContainsKey(cameraCounter + 1))
                    {
                        cameraChName[cameraCounter] = datCameras[cameraCounter + 1].CameraName;
                    }
                    else
                    {
                        cameraChName[cameraCounter] = item.CameraTitle;
                    }
                    ++cameraCounter;
                }
            }
            else
            {
                // 既存機器を保持
                foreach (CameraModel item in datCameras.Values)
                {
                    cameraChName[cameraCounter] = item.CameraName;
                    ++cameraCounter;
                }
            }

            SortedList<int, Dictionary<String, String>> getSetDataList = new SortedList<int, Dictionary<String, String>>();
            CameraAdvancedSetting cameraAdvanceSetting = new CameraAdvancedSetting();
            // Reset so the channel loop reads names at the same positions the collection loop
            // wrote.
            cameraCounter = 0;
            // Starts empty, so a connection-only check stores an empty dictionary for every
            // channel.
            Dictionary<String, String> data = new Dictionary<String, String>();
            // The encoder is queried once, and the result is stored for every channel.
            if (isConnectionCheckOnly == false)
            {
                APLog.PrintEx("Setting", APLog.LogLevel.Debug, "エンコーダーのSetData取得開始 dispCatalogname=" + recorderInfo.DispCatalogName + " ip=" + recorderInfo.IPAddress);
                // The encoder is queried with its equipment-level login and re-encoded password.
                data = cameraAdvanceSetting.GetCameraSetData(recorderInfo.IPAddress, recorderInfo.HttpPortNo, recorderInfo.EquipmentLoginId,
                    SecureStringConverter.Encode(recorderInfo.EquipmentLoginPass), searchParam.ProxyFlag, searchParam.SslFlag, (HttpConnection.AuthenticationType)searchParam.Authentication);
                if (data != null && data.Count > 0)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "エンコーダーのSetData取得成功 dispCatalogname=" + recorderInfo.DispCatalogName + " ip=" + recorderInfo.IPAddress);
                }
                else
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "エンコーダーのSetData取得失敗 dispCatalogname=" + recorderInfo.DispCatalogName + " ip=" + recorderInfo.IPAddress);
                }
                
            }

            foreach (CameraCatalogInfo item in recorderCatalog.CameraCatalogInfoCollection)
            {
                // レコーダー下の機器情報を作成
                CameraModel camera = new CameraModel();
                List<PCMORSettingModel> recoederPcMorInfoList = new List<PCMORSettingModel>();
                if (_EditType == EquipmentCatalogSetting.EditType.AddType)
                {
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Add");
                    // Defaults per channel come from the channel item's catalog name and version,
                    // plus a PCMOR rule that depends on the encoder model.
                    CreateEncoderInformationForBaseAdd(recorderCatalog, item, ref camera);
                    camera.IsSavedDB = false;
                }
                else
                {
                    if (datCameras.ContainsKey(item.Channel) == false)
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update New Device");
                        CreateEncoderInformationForBaseAdd(recorderCatalog, item, ref camera);
                        camera.IsSavedDB = false;
                    }
                    else
                    {
                        APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Update Same Device");
                        // 既存機器引継ぎ
                        camera.CameraId = datCameras[item.Channel].CameraId;
                        camera.IsSavedDB = true;
                        // True when the catalog display name differs from the saved one. In that
                        // case catalog defaults replace the saved stream settings; otherwise the
                        // saved values are kept.
                        bool isSameDevice = !item.DispCatalogName.Equals(datCameras[item.Channel].DispCatalogName);
                        if (isSameDevice)
                        {
                            // Example: when the saved display name differs from the catalog's,
                            // pan-tilt comes from the catalog item, the target is normal, and
                            // compression, frame rate and stream take catalog defaults; when they
                            // match, all of these stay saved.
                            camera.PanTiltType = (int)item.PanTiltType;
                        }
                        else
                        {
                            camera.PanTiltType = datCameras[item.Channel].PanTiltType;
                        }
                        if (isSameDevice)
                        {
                            camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
                        }
                        else
                        {
                            camera.GetTarget = datCameras[item.Channel].GetTarget;
                        }
                        if (isSameDevice)
                        {
                            // FtpPortNo mirrors the compression type on both branches, as it does
                            // in the add defaults.
                            camera.FtpPortNo = (int)CatalogInfoCommon.GetDefaultCompressType(item.CatalogName, item.Version.ToString());
                            camera.CompressType = (int)CatalogInfoCommon.GetDefaultCompressType(item.CatalogName, item.Version.ToString());
                        }
                        else
                        {
                            camera.FtpPortNo = datCameras[item.Channel].CompressType;
                            camera.CompressType = datCameras[item.Channel].CompressType;
                        }
                        if (isSameDevice)
                        {
                            // GetTarget was just set to normal in this branch, so this condition
                            // is false and the resolution always becomes 3 megapixels.
                            if (camera.GetTarget == (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_PCMOR &&
                                item.CompressType == CompressType.JPEG)
                            {
                                camera.ResolutionType = (int)CatalogInfoCommon.GetDefaultResolutionType(item.CatalogName, item.Version.ToString());
                            }
                            else
                            {
                                camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_3_MEGAPIXEL;
                            }
                        }
                        else
                        {
                            camera.ResolutionType = datCameras[item.Channel].ResolutionType;
                        }
                        if (isSameDevice)
                        {
                            camera.FrameRate = CatalogInfoCommon.GetDefaultFrameRate(item.CatalogName, item.Version.ToString());
                        }
                        else
                        {
                            camera.FrameRate = datCameras[item.Channel].FrameRate;
                        }
                        if (isSameDevice)
                        {
                            camera.StreamType = (int)CatalogInfoCommon.GetDefaultStreamType(item.CatalogName, item.Version);
                        }
                        else
                        {
                            camera.StreamType = datCameras[item.Channel].StreamType;
                        }
                        // PCMOR enablement and learning values always come from the saved camera,
                        // whether or not the display name changed.
                        camera.PCMOREnableFlag = datCameras[item.Channel].PCMOREnableFlag;
                        if (pcMORInfoList.ContainsKey(item.Channel))
                        {
                            recoederPcMorInfoList = pcMORInfoList[item.Channel];
                        }
                        camera.PCMORInitialLearn = datCameras[item.Channel].PCMORInitialLearn;
                        camera.PCMORNormalLearn = datCameras[item.Channel].PCMORNormalLearn;
                        camera.InternetModeType = datCameras[item.Channel].InternetModeType;
                        camera.AutoTracking = datCameras[item.Channel].AutoTracking;
                    }
                }
                camera.ChannelId = item.Channel;
                if (cameraChName == null)
                {
                    camera.CameraName = item.CameraTitle;
                }
                else
                {
                    // Names are read by position, so a channel gets the name collected for its
                    // place in catalog order.
                    camera.CameraName = cameraChName[cameraCounter];
                }
                camera.CatalogName = item.CatalogName;
                camera.DispCatalogName = item.DispCatalogName;
                camera.BaseCatalogName = item.BaseCatalogName;
                camera.EncChannelId = item.EncoderChannel;
                 // The channel password is stored decoded; a null or empty decode result becomes
                 // an empty string.
                 string test = SecureStringConverter.Decode(item.Password);
                camera.CameraLogPass = (String.IsNullOrEmpty(test)) ? "" : test;
                // Encoder channels share the encoder's IP address, HTTP port, authentication and
                // SSL setting.
                camera.HttpPortNo = recorderInfo.HttpPortNo;
                camera.TimeZone = item.TimeZone;
                
                camera.CameraLogId = (String.IsNullOrEmpty(item.UserId)) ? "" : item.UserId;
                // The version comes from the channel item, unlike the camera builder, which copies
                // the equipment version into each channel.
                camera.VersionNo = item.Version;
                camera.IPAddress = recorderInfo.IPAddress;
                camera.Authentication = (HttpConnection.AuthenticationType) searchParam.Authentication;
                camera.Ssl = (searchParam.SslFlag == true) ? 1 : 0;
                camera.AIPrivacyGuard = item.AIPrivacyGuard;
                camera.AIPrivacyGuardCh = item.AIPrivacyGuardCh;

                if (recorderCatalog.CatalogName != null && recorderCatalog.Version != null)
                {
                    // Same InternetModeType1 rule, here read with the catalog's name and version.
                    if (EquipmentManager.Instance.GetEquipmentType(recorderCatalog.CatalogName, recorderCatalog.Version).GetInfo("InternetModeType1") != "0")
                    {
                        recorderInfo.UseFtpFlag = searchParam.InterNetMode;
                    }
                    else
                    {
                        recorderInfo.UseFtpFlag = false;
                    }
                }
                else
                {
                    recorderInfo.UseFtpFlag = false;
                }

               
                int chID = item.Channel;
                // CameraList is not cleared in this builder. Each catalog channel replaces its own
                // entry, and saved channels absent from the catalog remain in the model.
                if (recorderInfo.CameraList.ContainsKey(chID))
                {
                    recorderInfo.CameraList.Remove(chID);
                }
                recorderInfo.CameraList.Add(chID, camera);

                // Same-device channels keep their saved PCMOR list; new channels get an empty one.
                if (pcMORInfoList.ContainsKey(chID) == false)
                {
                    pcMORInfoList.Add(chID, recoederPcMorInfoList);
                }
                else
                {
                    pcMORInfoList[chID] = recoederPcMorInfoList;
                }
                // Every channel stores the same fetched dictionary.
                getSetDataList.Add(chID, data);
                ++cameraCounter;
            }

            retData.RecorderInfo = recorderInfo;
            retData.DicChMicModel = dicChMicModel;
            retData.DicMicChannelCh = dicMicChannelCh;
            retData.PcMORInfoList = pcMORInfoList;
            retData.SetDataList = getSetDataList;

            return retData;
        }

        /// <summary>
        /// カメラ基本情報の作成(RecorderCatalogInfoから値取得
        /// </summary>
        /// <param name="recorderCatalog">レコーダカタログ情報</param>
        /// <param name="item">基本情報</param>
        /// <param name="camera">カメラ情報</param>
        private void CreateEncoderInformationForBaseAdd(EquipmentCatalogInfo recorderCatalog, CameraCatalogInfo item, ref CameraModel camera)
        {
            // All defaults here are read by the channel item's catalog name and version;
            // recorderCatalog only decides whether PCMOR is enabled.
            camera.PanTiltType = Convert.ToInt32(EquipmentManager.Instance.GetEquipmentType(item.CatalogName, item.Version.ToString()).GetInfo("DefaultPanTiltType"));
            camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
            camera.FtpPortNo = (int)CatalogInfoCommon.GetDefaultCompressType(item.CatalogName, item.Version.ToString());
            camera.CompressType = (int)CatalogInfoCommon.GetDefaultCompressType(item.CatalogName, item.Version.ToString());
            // GetTarget was just set to normal, so the resolution here is always 3 megapixels.
            if (camera.GetTarget == (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_PCMOR &&
                item.CompressType == CompressType.JPEG)
            {
                camera.ResolutionType = (int)CatalogInfoCommon.GetDefaultResolutionType(item.CatalogName, item.Version.ToString());
            }
            else
            {
                camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_3_MEGAPIXEL;
            }
            camera.FrameRate = CatalogInfoCommon.GetDefaultFrameRate(item.CatalogName, item.Version.ToString());
            // This overload takes the version value itself, while the calls above pass
            // item.Version.ToString().
            camera.StreamType = (int)CatalogInfoCommon.GetDefaultStreamType(item.CatalogName, item.Version);
            // PCMOR is enabled only for non-JPEG channels on the two listed encoder models.
            if (camera.FtpPortNo != (int)CompressType.JPEG &&
                (recorderCatalog.CatalogName == "IND_GXE500" || recorderCatalog.CatalogName == "IND_GXE100"))
            {
                // Example: an IND_GXE100 channel whose default compression is not JPEG gets PCMOR
                // enabled; a JPEG default, or any other encoder model, leaves it disabled.
                camera.PCMOREnableFlag = true;
            }
            else
            {
                camera.PCMOREnableFlag = false;
            }
            // The PCMOR learning values follow the global PCMOR frame rate. Any other rate falls
            // back to the 30 fps values.
            if (PCMORComponent.Instance.PcMorFrameRate == (int)PCMORFramerateValueDefine.FRAMERATE_1FPS)
            {
                // 1fps
                camera.PCMORInitialLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_1FPS;
                camera.PCMORNormalLearn = (int)PCMORValueDefine.PCMOR_FET_01_07_1FPS;
            }
            else if (PCMORComponent.Instance.PcMorFrameRate == (int)PCMORFramerateValueDefine.FRAMERATE_5FPS)
            {
                // 5fps
                camera.PCMORInitialLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_5FPS;
                camera.PCMORNormalLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_5FPS;
            }
            else
            {
                // Disable設定
                camera.PCMORInitialLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_30FPS;
                camera.PCMORNormalLearn = (int)PCMORValueDefine.PCMOR_FET_01_07_30FPS;
            }
        }

        /// <summary>
        /// The microphone type's Infos keys of the form "AllDirectionCameras_&lt;name&gt;" list
        /// compatible camera names. The check is a substring match against the camera's display
        /// name.
        /// </summary>
        private bool CheckLinkageCatalogName(string camDispCatalogName, string micCatalogName, string micVersion)
        {
            // Walks every Infos key of the microphone model's type; the first key whose suffix
            // occurs in the camera display name returns true. Example: a key
            // "AllDirectionCameras_ABC" matches the display name "XY-ABC100".
            foreach (String key in EquipmentManager.Instance.GetEquipmentType(micCatalogName, micVersion).Infos.Keys)
            {
                // Contains rather than StartsWith, so the marker can appear anywhere in the key.
                if (key.Contains("AllDirectionCameras"))
                {
                    // Replace removes every occurrence of the prefix; a key holding the marker
                    // without the underscore form is searched for whole.
                    string cameraDispName = key.Replace("AllDirectionCameras_", "");
                    if (camDispCatalogName.Contains(cameraDispName))
                    {
                        return true;
                    }
                }
            }
            // No matching key, or a type with no such keys, means the camera cannot take this
            // microphone link.
            return false;
        }

        /// <summary>
        /// Returns true when the channel has no saved camera, or when the saved and detected
        /// display names are treated as different models. A true result makes the caller rebuild
        /// the camera from catalog defaults and check the impact on existing configuration.
        /// </summary>
        private bool CheckCameraChange(CameraCatalogInfo item, SortedList<int, CameraModel> datCameras)
        {
            // Starts as changed, so a channel with no saved camera returns true with no name
            // comparison.
            bool isChange = true;
            if (datCameras.ContainsKey(item.Channel))
            {
                // Strips a leading two-character code plus hyphen, or a leading asterisk, so one
                // model listed under different prefixes compares as equal. For example,
                // "XY-ABC123-E" becomes "ABC123-E".
                Regex ngWord = new Regex("^..-|^\\*", RegexOptions.Singleline);

                // Both names lose the same leading prefix before any comparison. Example:
                // "XY-ABC123-E" and "*ABC123-E" both become "ABC123-E".
                string oldDispCatalogName = ngWord.Replace(datCameras[item.Channel].DispCatalogName, "");
                string newDispCatalogName = ngWord.Replace(item.DispCatalogName, "");

                string oldNumGroup = string.Empty;
                string newNumGroup = string.Empty;

                try
                {
                    // Matches a final hyphen plus one character. "ABC123-E" becomes "ABC123", and
                    // that last suffix is what decides whether the model changed.
                    Regex pattern = new Regex("-.$", RegexOptions.Singleline);

                    // A name without a final hyphen and character is returned unchanged, so its
                    // suffix group becomes empty. Example: "ABC123" keeps "ABC123" and yields an
                    // empty group.
                    string oldTmpCatalogName = pattern.Replace(oldDispCatalogName, "");
                    string newTmpCatalogName = pattern.Replace(newDispCatalogName, "");

                    // 機種間の変更で必要な数字だけ残す
                    oldNumGroup = oldDispCatalogName.Replace(oldTmpCatalogName, "");
                    // string.Replace removes the base wherever it occurs. Example: "ABC123-E"
                    // minus "ABC123" leaves "-E". A name that is only "-E" leaves an empty base,
                    // and Replace with an empty search string throws ArgumentException, which the
                    // catch handles.
                    newNumGroup = newDispCatalogName.Replace(newTmpCatalogName, "");
                }
                catch (Exception)
                {
                    // If the name adjustment throws, the full unadjusted names are compared
                    // instead. Containment still applies, so identical raw names still count as
                    // unchanged.
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug, "カメラ品番調整エラーの為、調整前の品番で比較する old=" + datCameras[item.Channel].DispCatalogName + ", new=" + item.DispCatalogName);

                    oldNumGroup = datCameras[item.Channel].DispCatalogName;
                    newNumGroup = item.DispCatalogName;
                }



                // A camera counts as unchanged only when both suffix groups match and one stripped
                // name contains the other. "ABC123-E" against "ABC123-E" is unchanged. "ABC123-E"
                // against "ABC123-W" is a change.
                if (oldNumGroup == newNumGroup)
                {
                    // new CameraのDispCatalogNameがold CameraのDispCatalogNameに含まれていたら
                    if (oldDispCatalogName.Contains(newDispCatalogName))
                    {
                        // Containment lets one stripped name extend the other. Example:
                        // "DABC123-E" against "ABC123-E" has equal groups "-E" and contains it, so
                        // it counts as unchanged.
                        isChange = false;
                    }
                    // old CameraのDispCatalogNameがnew CameraのDispCatalogNameに含まれていたら
                    else if (newDispCatalogName.Contains(oldDispCatalogName))
                    {
                        isChange = false;
                    }
                }
            }
            return isChange;
        }

        /// <summary>
        /// 機器区分の取得
        /// </summary>
        /// <param name="catalogName"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public EquipmentHardwareType GetEquipmentHardwareType(String catalogName, String version)
        {
            // The model's "Type" info is compared with exact, case-sensitive literals; the literal
            // is the receiver of Equals, so a null type reaches the exception rather than throwing
            // NullReferenceException.
            EquipmentHardwareType equipmentType;
            string type = EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("Type");
            if ("Recorder".Equals(type))
            {
                equipmentType = EquipmentHardwareType.Recorder;
            }
            else if ("Encoder".Equals(type))
            {
                equipmentType = EquipmentHardwareType.Encoder;
            }
            else if ("Camera".Equals(type))
            {
                equipmentType = EquipmentHardwareType.Camera;
            }
            else if ("Decoder".Equals(type))
            {
                equipmentType = EquipmentHardwareType.Decoder;
            }
            else if ("FMServer".Equals(type))
            {
                equipmentType = EquipmentHardwareType.FMServer;
            }
            else if ("NetworkMic".Equals(type))
            {
                equipmentType = EquipmentHardwareType.NetworkMic;
            }
            else if ("POS".Equals(type))
            {
                equipmentType = EquipmentHardwareType.POS;
            }
            else
            {
                // Any type not listed, including null, throws, so callers must handle
                // ArgumentException for unknown models.
                throw new ArgumentException("EquipmentType Error type=" + type);
            }

            return equipmentType;
        }

        /// <summary>
        /// カタログ情報からカメラ情報を作成する。
        /// </summary>
        /// <param name="recorderInfo"></param>
        /// <param name="item"></param>
        /// <param name="camera"></param>
        private void SetCameraData(EquipmentModel recorderInfo, CameraCatalogInfo item, out CameraModel camera)
        {
            // As an out parameter, the caller's variable is replaced by this new model, so
            // anything set on the previous camera is discarded.
            camera = new CameraModel();
            camera.PanTiltType = (int)item.PanTiltType;
            camera.VersionNo = item.Version;

            CompressType compressType;
            // Capability models take defaults by display name and version; other models by catalog
            // name and version. Both paths choose GetTarget, a checked compression in FtpPortNo,
            // resolution, frame rate, stream and four-stream mode.
            if (EquipmentManager.Instance.GetEquipmentType(item.CatalogName, item.Version).GetInfo("CapabilityInfo") == "True")
            {
                if (item.CatalogName.Equals(CATALOG_NAME_OTHER) ||
                    DeviceSettingCommon.IsRegistrableCamera(item.DispCatalogName) == false ||
                    CapabilityInfoCommon.ExistCapabilityInfo(item.DispCatalogName) == false)
                {
                    // The catalog name "other", a display name that is not registrable, or a
                    // display name with no capability info all force the normal target.
                    camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
                }
                else
                {
                    // For these recorder families, the camera model must be in the recorder's
                    // support list under either its display or base name. Otherwise settings fall
                    // back to the normal target and a warning is logged.
                    if (recorderInfo.DispCatalogName.Contains("ND4") ||
                        recorderInfo.DispCatalogName.Contains("NV25") ||
                        recorderInfo.DispCatalogName.Contains("NV3") ||
                        recorderInfo.DispCatalogName.Contains("NX5") ||
                        recorderInfo.DispCatalogName.Contains("NX4") ||
                        recorderInfo.DispCatalogName.Contains("NX2") ||
                        recorderInfo.DispCatalogName.Contains("NX3") ||
                        recorderInfo.DispCatalogName.Contains("NX1") ||
                        recorderInfo.DispCatalogName.Contains("NU1") ||
                        recorderInfo.DispCatalogName.Contains("NU2") ||
                        recorderInfo.DispCatalogName.Contains("NU3") ||
                        recorderInfo.DispCatalogName.Contains("EU1"))
                    {
                        // Both names pass through SplitCameraModelName first; the base catalog
                        // name is tried only when the display name is not supported.
                        if (!RecorderSettingManager.Instance.IsSupportModel(recorderInfo.DispCatalogName, recorderInfo.VersionNo,
                             DeviceSettingCommon.SplitCameraModelName(item.DispCatalogName)) &&
                             !RecorderSettingManager.Instance.IsSupportModel(recorderInfo.DispCatalogName, recorderInfo.VersionNo,
                             DeviceSettingCommon.SplitCameraModelName(item.BaseCatalogName)))
                        {
                            APLog.PrintEx("Setting", APLog.LogLevel.Warn, recorderInfo.DispCatalogName + " : " + recorderInfo.VersionNo + " : " + item.DispCatalogName + " is not support.");
                            camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
                        }
                        else
                        {
                            // Supported cameras take the target given to eqModelToEqCatalogInfo;
                            // recorders outside the listed families always do too.
                            camera.GetTarget = _getTarget;
                        }
                    }
                    else
                    {
                        camera.GetTarget = _getTarget;
                    }
                }
                // JPEG always falls back to the model's default compression. Other types are kept
                // only if the model lists them as supported.
                compressType = item.CompressType;
                if (compressType.Equals(CompressType.JPEG))
                {
                    camera.FtpPortNo = (int)CapabilityInfoCommon.GetDefaultCompressType(item.DispCatalogName, item.Version);
                }
                else
                {
                    // The catalog compression is kept only if the model's list contains it; the
                    // loop stops at the first match.
                    Collection<CompressType> list = CapabilityInfoCommon.GetCompressTypes(item.DispCatalogName, item.Version);
                    bool bFlg = false;
                    foreach (CompressType ctype in list)
                    {
                        if (ctype.Equals(item.CompressType))
                        {
                            bFlg = true;
                            break;
                        }
                    }
                    if (bFlg.Equals(true))
                    {
                        // FtpPortNo(TransMode)はcameraのCompressTypeを設定
                        camera.FtpPortNo = (int)item.CompressType;
                    }
                    else
                    {
                        camera.FtpPortNo = (int)CapabilityInfoCommon.GetDefaultCompressType(item.DispCatalogName, item.Version);
                    }
                }
                // Resolution, frame rate and stream come from model defaults only for the PCMOR
                // target with JPEG. Every other case uses 0.3 megapixels and frame rate 0.
                if (camera.GetTarget == (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_PCMOR)
                {
                    if (camera.FtpPortNo == (int)CompressType.JPEG)
                    {
                        // Example: PCMOR target with JPEG gives the model's default resolution and
                        // frame rate on the main stream; PCMOR with another compression gives 0.3
                        // megapixels, rate 0 and the model's default stream.
                        camera.ResolutionType = (int)CapabilityInfoCommon.GetDefaultResolutionType(item.DispCatalogName, item.Version);
                        camera.FrameRate = CapabilityInfoCommon.GetDefaultFrameRate(item.DispCatalogName, item.Version);
                        camera.StreamType = (int)StreamType.MAIN_STREAM;
                    }
                    else
                    {
                        camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_0M3_MEGAPIXEL;
                        camera.FrameRate = 0;
                        camera.StreamType = (int)CapabilityInfoCommon.GetDefaultStreamType(item.DispCatalogName, item.Version);
                    }
                }
                else
                {
                    camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_0M3_MEGAPIXEL;
                    camera.FrameRate = 0;
                    camera.StreamType = (int)StreamType.MAIN_STREAM;
                }
                // Four-stream-capable models choose their mode by encoder channel. A non-zero
                // channel gets 4-split left priority; channel 0 gets the division mode.
                if ((item.CatalogName == "FISHEYE_CAMERA" &&
                    (CapabilityInfoCommon.CheckFishEyeFunction(item.DispCatalogName, item.Version) ||
                     FishEyeCameraManager.Instance.IsOfflineFishEyeName(item.DispCatalogName))) ||
                    (item.CatalogName == "CAMERA_4K2K" &&
                     CapabilityInfoCommon.CheckCroppingModeFunction(item.DispCatalogName, item.Version)) ||
                     item.CatalogName == "MULTISENSOR_CAMERA" ||
                     item.CatalogName == "RADAR")
                {
                    // Example: a fisheye item with encoder channel 1 gets left priority and one
                    // with channel 0 gets division mode; a 4K2K item without the cropping function
                    // gets division mode from the next branch.
                    if (item.EncoderChannel != 0)
                    {
                        camera.FourStreamMode = (int)FourStreamModeType.C4S_4Split_LeftPriority;
                    }
                    else
                    {
                        camera.FourStreamMode = (int)FourStreamModeType.Cx4S_DivisionMode;
                    }
                }
                else if (item.CatalogName == "CAMERA_4K2K")
                {
                    camera.FourStreamMode = (int)FourStreamModeType.Cx4S_DivisionMode;
                }
                else
                {
                    camera.FourStreamMode = (int)FourStreamModeType.Default;
                }
            }
            else
            {
                // Without capability info, only the catalog name and registrability decide;
                // capability existence is not checked.
                if (item.CatalogName.Equals(CATALOG_NAME_OTHER) || DeviceSettingCommon.IsRegistrableCamera(item.DispCatalogName) == false)
                {
                    camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
                }
                else
                {
                    if (recorderInfo.DispCatalogName.Contains("ND4") ||
                        recorderInfo.DispCatalogName.Contains("NV25") ||
                        recorderInfo.DispCatalogName.Contains("NV3") ||
                        recorderInfo.DispCatalogName.Contains("NX5") ||
                        recorderInfo.DispCatalogName.Contains("NX4") ||
                        recorderInfo.DispCatalogName.Contains("NX2") ||
                        recorderInfo.DispCatalogName.Contains("NX3") ||
                        recorderInfo.DispCatalogName.Contains("NX1") ||
                        recorderInfo.DispCatalogName.Contains("NU1") ||
                        recorderInfo.DispCatalogName.Contains("NU2") ||
                        recorderInfo.DispCatalogName.Contains("NU3") ||
                        recorderInfo.DispCatalogName.Contains("EU1"))
                    {
                        // Only the display name is checked against the recorder's support list on
                        // this path.
                        if (!RecorderSettingManager.Instance.IsSupportModel(recorderInfo.DispCatalogName, recorderInfo.VersionNo,
                             DeviceSettingCommon.SplitCameraModelName(item.DispCatalogName)))
                        {
                            APLog.PrintEx("Setting", APLog.LogLevel.Warn, recorderInfo.DispCatalogName + " : " + recorderInfo.VersionNo + " : " + item.DispCatalogName + " is not support (not use Capability).");
                            camera.GetTarget = (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_NORMAL;
                        }
                        else
                        {
                            camera.GetTarget = _getTarget;
                        }
                    }
                    else
                    {
                        camera.GetTarget = _getTarget;
                    }
                }
                compressType = item.CompressType;
                if (compressType.Equals(CompressType.JPEG))
                {
                    camera.FtpPortNo = (int)CatalogInfoCommon.GetDefaultCompressType(item.CatalogName, item.Version);
                }
                else
                {
                    // The supported-type list is read by catalog name here rather than by display
                    // name.
                    Collection<CompressType> list = CatalogInfoCommon.GetCompressTypes(item.CatalogName, item.Version);
                    bool bFlg = false;
                    foreach (CompressType ctype in list)
                    {
                        if (ctype.Equals(item.CompressType))
                        {
                            bFlg = true;
                            break;
                        }
                    }
                    if (bFlg.Equals(true))
                    {
                        camera.FtpPortNo = (int)item.CompressType;
                    }
                    else
                    {
                        camera.FtpPortNo = (int)CatalogInfoCommon.GetDefaultCompressType(item.CatalogName, item.Version);
                    }
                }
                // Same PCMOR and JPEG rule as the capability branch, with defaults looked up by
                // catalog name.
                if (camera.GetTarget == (int)GetSettingTargetDefine.GET_SERVERSETDATA_TARGET_PCMOR)
                {
                    if (camera.FtpPortNo == (int)CompressType.JPEG)
                    {
                        camera.ResolutionType = (int)CatalogInfoCommon.GetDefaultResolutionType(item.CatalogName, item.Version);
                        camera.FrameRate = CatalogInfoCommon.GetDefaultFrameRate(item.CatalogName, item.Version);
                        camera.StreamType = (int)StreamType.MAIN_STREAM;
                    }
                    else
                    {
                        camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_0M3_MEGAPIXEL;
                        camera.FrameRate = 0;
                        camera.StreamType = (int)CatalogInfoCommon.GetDefaultStreamType(item.CatalogName, item.Version);
                    }
                }
                else
                {
                    camera.ResolutionType = (int)ResolutionDefine.RESOLUTION_0M3_MEGAPIXEL;
                    camera.FrameRate = 0;
                    camera.StreamType = (int)StreamType.MAIN_STREAM;
                }
                // Models without capability info never get a split stream mode.
                camera.FourStreamMode = (int)FourStreamModeType.Default;
            }
            // PCMOR is enabled only on the two listed recorders, for non-JPEG, non-left-priority,
            // non-fisheye-correction cameras, excluding the two listed camera models.
            if (recorderInfo.CatalogName == "ND400" || recorderInfo.CatalogName == "NX400")
            {
                // The fisheye test reads the catalog item's compression, while the JPEG test reads
                // the compression chosen above. Example: an ND400 camera with a non-JPEG choice,
                // division mode and another model name gets PCMOR enabled.
                if (camera.FtpPortNo != (int)CompressType.JPEG && camera.FourStreamMode != (int)FourStreamModeType.C4S_4Split_LeftPriority
                    && item.CatalogName != "NT304" && item.CatalogName != "NT314"
                    && item.CompressType != CompressType.FISHEYE_CORRECTION)
                {
                    camera.PCMOREnableFlag = true;
                }
                else
                {
                    camera.PCMOREnableFlag = false;
                }
            }
            else
            {
                camera.PCMOREnableFlag = false;
            }
            // The 5 fps branch sets normal learning to the 30 fps value.
            if (PCMORComponent.Instance.PcMorFrameRate == (int)PCMORFramerateValueDefine.FRAMERATE_1FPS)
            {
                // 1fps
                camera.PCMORInitialLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_1FPS;
                camera.PCMORNormalLearn = (int)PCMORValueDefine.PCMOR_FET_01_07_1FPS;
            }
            else if (PCMORComponent.Instance.PcMorFrameRate == (int)PCMORFramerateValueDefine.FRAMERATE_5FPS)
            {
                // 5fps
                camera.PCMORInitialLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_5FPS;
                camera.PCMORNormalLearn = (int)PCMORValueDefine.PCMOR_FET_01_07_30FPS;
            }
            else
            {
                // Disable設定
                camera.PCMORInitialLearn = (int)PCMORValueDefine.PCMOR_FET_01_00_30FPS;
                camera.PCMORNormalLearn = (int)PCMORValueDefine.PCMOR_FET_01_07_30FPS;
            }
        }

        #region マイク情報変換
        /// <summary>
        /// マイク情報を取得しDictionaryに変換
        /// </summary>
        /// <param name="equipment">機器情報</param>
        /// <param name="dicMicChannelCh">マイクのチャンネルに対する連動カメラのチャンネルのDictionary</param>
        /// <param name="dicChMicModel">ネットワークマイクチャンネルに対する情報のDictionary</param>
        private void GetMicInfoDic(EquipmentModel equipment, 
            out SortedList<int, int> dicMicChannelCh,
            out SortedList<int, NetworkMicModel> dicChMicModel)
        {
            // Reads every network microphone record, then keeps those whose linked camera belongs
            // to this equipment.
            Collection<NetworkMicModel> network_list = new Collection<NetworkMicModel>();
            SortedList<int, int> slMicChCh = new SortedList<int, int>();
            SortedList<int, NetworkMicModel> slChMic = new SortedList<int, NetworkMicModel>();

            // A result of 0 means the list was read. On any other result both maps are returned
            // empty.
            if (ASDBRemoteObjectWrapper.GetNetworkMicInfoList(ref network_list) == 0)
            {
                // Each record is mapped to channels by comparing IDs with the cameras in this
                // equipment's CameraList.
                foreach (NetworkMicModel networkMicModel in network_list)
                {
                    // A microphone whose camera ID matches no channel in this equipment keeps
                    // channel 0.
                    int micCh = 0;

                    // A microphone's channel is the channel whose camera ID equals its
                    // NetworkMicId.
                    foreach (KeyValuePair<int, CameraModel> cameraPair in equipment.CameraList)
                    {
                        // ネットワークマイク用カメラのカメラIDで一致するチャンネルを取得
                        if (networkMicModel.NetworkMicId == cameraPair.Value.CameraId)
                        {
                            micCh = cameraPair.Value.ChannelId;
                            break;
                        }
                    }

                    // Microphones linked to cameras of other equipment are skipped, since no
                    // channel here matches their linked ID.
                    foreach (KeyValuePair<int, CameraModel> cameraPair in equipment.CameraList)
                    {
                        // マイクに紐づく連動用カメラのカメラIDで一致するチャンネルを取得
                        if (networkMicModel.LinkageCameraId == cameraPair.Value.CameraId)
                        {
                            // Only the first link for a microphone channel is recorded. A camera
                            // channel already holding a microphone keeps the first one.
                            if (!slMicChCh.ContainsKey(micCh))
                            {
                                // Example: microphone ID 10 on channel 5 linked to camera ID 20 on
                                // channel 2 gives slMicChCh {5: 2} and slChMic {2: that
                                // microphone}.
                                slMicChCh.Add(micCh, cameraPair.Value.ChannelId);
                            }

                            // すでにネットワークマイクが登録されている場合はbreakする
                            if (slChMic.IndexOfKey(cameraPair.Value.ChannelId) != -1)
                            {
                                break;
                            }

                            // ネットワークマイク登録チェック用に変換
                            slChMic.Add(cameraPair.Value.ChannelId, networkMicModel);
                            break;
                        }
                    }               
                }
            }

            // Both out parameters are always assigned, empty when the database read fails.
            dicMicChannelCh = slMicChCh;
            dicChMicModel = slChMic;
        }
        /// <summary>
        /// Reads the microphone linked to one camera ID. The microphone builder calls it once per
        /// saved camera and keeps only the last result.
        /// </summary>
        private void GetMicInfoDic(int cameraID,
            out SortedList<int, NetworkMicModel> dicChMicModel)
        {
            NetworkMicModel networkMicModel = new NetworkMicModel();
            SortedList<int, NetworkMicModel> slChMic = new SortedList<int, NetworkMicModel>();

            // A single linked microphone is stored under key 1. If the lookup fails, an empty map
            // is returned.
            if (ASDBRemoteObjectWrapper.GetMicLinkageInfo(cameraID, ref networkMicModel, true) == 0)
            {
                // Stored under key 1 regardless of the camera's channel.
                slChMic.Add(1, networkMicModel);
            }

            dicChMicModel = slChMic;
        }
        #endregion

        #region PCMOR情報設定
        /// <summary>
        /// PCMOR設定情報の取得
        /// </summary>
        /// <param name="dbEquipmentInfo">レコーダ情報</param>
        /// <returns>PCMOR設定情報</returns>
        private SortedList<int, List<PCMORSettingModel>> GetPcMorInfoList(EquipmentModel dbEquipmentInfo)
        {
            // One PCMOR list is read per saved camera, keyed by channel. Duplicate channel IDs in
            // the saved list would throw on Add.
            SortedList<int, List<PCMORSettingModel>> pcMORInfoList = new SortedList<int, List<PCMORSettingModel>>();
            // Keyed by each camera's ChannelId rather than its CameraList key, so the builders
            // look lists up by catalog channel number.
            foreach (KeyValuePair<int, CameraModel> datCamera in dbEquipmentInfo.CameraList)
            {
                List<PCMORSettingModel> recoederPcMorInfoList = new List<PCMORSettingModel>();
                // The list is passed by reference and starts empty, so a camera with no PCMOR rows
                // maps to an empty list.
                ASDBRemoteObjectWrapper.GetPCMORSettingData(ref recoederPcMorInfoList, datCamera.Value.CameraId);

                pcMORInfoList.Add(datCamera.Value.ChannelId, recoederPcMorInfoList);
            }
            return pcMORInfoList;
        }
        #endregion

        #endregion
    }
}
